// Stand-in for the colour database server: hosts each service that the program calls, with the
// binding that 023's ProxyFactory builds for an http address (WSHttpBinding without security and
// without reliable sessions), at <url>/<ServiceName>.svc/Soap12.
namespace ColorDatabaseServer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Threading;
    using DaldaVex.Auth.WCF.Faults;
    using Zalterix.Object;

    public sealed class Server : IDisposable
    {
        private readonly List<ServiceHost> _hosts = new List<ServiceHost>();
        private readonly Database _db;
        private readonly Uri _url;

        /// <summary>
        /// url: the base address (http://127.0.0.1:8090/); userName/password: the first user, an
        /// administrator, made when the store holds no user yet; dataFolder: where the records
        /// are kept (null keeps them in memory only).
        /// </summary>
        public Server(string url, string userName, string password, string dataFolder = null)
        {
            _url = new Uri(url.EndsWith("/") ? url : url + "/");
            _db = new Database(dataFolder);
            lock (_db.Sync)
                UserService.AddFirstUser(_db, userName, password);
        }

        public void Start()
        {
            // Mono's HTTP listener of each host keeps a thread-pool thread waiting for requests;
            // with twenty hosts the pool's default minimum leaves the first calls waiting for the
            // pool to grow.
            int workers, ports;
            ThreadPool.GetMinThreads(out workers, out ports);
            ThreadPool.SetMinThreads(Math.Max(workers, 100), Math.Max(ports, 100));

            Host(new AccountService(_db), typeof(Zalterix.Proxy.AccountService.IAccountService));
            Host(new AniloxService(_db), typeof(Zalterix.Proxy.AniloxService.IAniloxService));
            Host(new ColorBarService(_db), typeof(Zalterix.Proxy.ColorBarService.IColorBarService));
            Host(new ColorBookService(_db), typeof(Zalterix.Proxy.ColorBookService.IColorBookService));
            Host(new ColorLibraryService(_db), typeof(Zalterix.Proxy.ColorLibraryService.IColorLibraryService));
            Host(new FieldTypeService(_db), typeof(Zalterix.Proxy.FieldTypeService.IFieldTypeService));
            Host(new GlobalPreferenceService(_db), typeof(Zalterix.Proxy.GlobalPreferenceService.IGlobalPreferenceService));
            Host(new GlobalToleranceService(_db), typeof(Zalterix.Proxy.GlobalToleranceService.IGlobalToleranceService));
            Host(new GroupService(_db), typeof(Zalterix.Proxy.GroupService.IGroupService));
            Host(new InkCorrectionService(_db), typeof(Zalterix.Proxy.InkCorrectionService.IInkCorrectionService));
            Host(new InkCupSizeService(_db), typeof(Zalterix.Proxy.InkCupSizeService.IInkCupSizeService));
            Host(new JobService(_db), typeof(Zalterix.Proxy.JobService.IJobService));
            Host(new NotificationService(_db), typeof(Zalterix.Proxy.NotificationService.INotificationService));
            Host(new OpenColorService(_db), typeof(Zalterix.Proxy.OpenColorService.IOpenColorService));
            Host(new ProcessColorProfileService(_db), typeof(Zalterix.Proxy.ProcessColorProfileService.IProcessColorProfileService));
            Host(new QueryService(_db), typeof(Zalterix.Proxy.QueryService.IQueryService));
            Host(new RoleService(_db), typeof(Zalterix.Proxy.RoleService.IRoleService));
            Host(new ScoreCardService(_db), typeof(Zalterix.Proxy.ScoreCardService.IScoreCardService));
            Host(new UserService(_db), typeof(Zalterix.Proxy.UserService.IUserService));
            Host(new WebAnalyticsUserService(_db), typeof(Zalterix.Proxy.WebAnalyticsUserService.IWebAnalyticsUserService));

            // The first call waits until the pool has grown (several seconds); it is made here,
            // so that the server answers at once when Start returns.
            var factory = new ChannelFactory<Zalterix.Proxy.AccountService.IAccountService>(CreateBinding(),
                new EndpointAddress(new Uri(_url, "AccountService.svc/Soap12")));
            try
            {
                factory.CreateChannel().GetAccountActivation(string.Empty, string.Empty, string.Empty);
            }
            finally
            {
                factory.Abort();
            }
        }

        /// <summary>
        /// The binding of ProxyFactory.GetBinding for an http address, with its message limits.
        /// </summary>
        internal static WSHttpBinding CreateBinding()
        {
            return new WSHttpBinding(SecurityMode.None, false)
            {
                ReaderQuotas =
                {
                    MaxDepth = int.MaxValue,
                    MaxStringContentLength = int.MaxValue,
                    MaxArrayLength = int.MaxValue,
                    MaxBytesPerRead = int.MaxValue,
                    MaxNameTableCharCount = int.MaxValue,
                },
                MaxBufferPoolSize = int.MaxValue,
                MaxReceivedMessageSize = int.MaxValue,
            };
        }

        private void Host(object service, Type contract)
        {
            // The service name is the last segment of the contract's namespace, as in
            // ProxyFactory.GetEndpointAddress.
            string serviceName = contract.Namespace.Split('.').Last();
            var host = new ServiceHost(service, new Uri(_url, serviceName + ".svc"));
            host.AddServiceEndpoint(contract, CreateBinding(), "Soap12");
            host.Description.Behaviors.Find<System.ServiceModel.Description.ServiceDebugBehavior>().IncludeExceptionDetailInFaults = true;
            host.Open();
            _hosts.Add(host);
        }

        public void Dispose()
        {
            foreach (ServiceHost host in _hosts)
            {
                try
                {
                    host.Close();
                }
                catch (Exception)
                {
                    host.Abort();
                }
            }
            _hosts.Clear();
        }
    }

    /// <summary>
    /// What every service of the stand-in shares: the store, and the signed-in user of a call.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    internal abstract class ServiceBase
    {
        protected ServiceBase(Database db)
        {
            Db = db;
        }

        protected Database Db { get; }

        /// <summary>
        /// The token that the client sends back in its "Authentication" request header after
        /// signing in (ProxyFactory sends Globals.Headers as HTTP headers).
        /// </summary>
        protected static string IncomingToken()
        {
            object property;
            if (OperationContext.Current != null &&
                OperationContext.Current.IncomingMessageProperties.TryGetValue(HttpRequestMessageProperty.Name, out property))
            {
                return ((HttpRequestMessageProperty)property).Headers["Authentication"];
            }
            return null;
        }

        /// <summary>
        /// The signed-in user of this call: the user of the session token the call carries
        /// (where the client sends it back), else the ChromaQA's UserId when that user is signed
        /// in (the program sets it at sign-in; Mono's WCF client does not read the reply headers
        /// that carry the token), else, for the calls that carry no ChromaQA, the user who signed
        /// in last. A call without a signed-in user is refused with the UnauthorizedAccessFault
        /// that the contracts name. Call under Db.Sync.
        /// </summary>
        protected User Caller(ChromaQA chromaQa = null)
        {
            string token = IncomingToken();
            int userId;
            User user = null;
            if (token != null && Db.Sessions.TryGetValue(token, out userId))
                user = Db.Users.Get(userId);
            else if (chromaQa != null && Db.Sessions.ContainsValue(chromaQa.UserId))
                user = Db.Users.Get(chromaQa.UserId);
            else if (chromaQa == null && Db.LastSignedIn != null && Db.Sessions.ContainsValue(Db.LastSignedIn.Value))
                user = Db.Users.Get(Db.LastSignedIn.Value);
            if (user == null)
            {
                throw new FaultException<UnauthorizedAccessFault>(new UnauthorizedAccessFault(),
                    new FaultReason("Not signed in"));
            }
            Db.Online[user.Id] = DateTime.UtcNow;
            return user;
        }

        protected static FaultException NotFound(string what, int id)
        {
            return new FaultException(what + " " + id + " does not exist");
        }
    }
}
