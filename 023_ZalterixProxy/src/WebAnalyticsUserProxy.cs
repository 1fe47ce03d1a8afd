/*
 * Wraps each operation of the web analytics user service in a blocking, timed call that carries
 * the shared client headers. Each method starts the global timer, builds a new ProxyFactory and
 * creates a client for the location held by the given object. It then calls the service through
 * the factory, which sends Globals.Headers as HTTP headers, closes or aborts the client, and stops
 * the timer through the onFinally callback. A duration is therefore logged whether the call
 * returns or throws. If CreateClient throws, for example when no network is available, Invoke is
 * never reached and the timer runs on until the next Start resets it.
 */
using System.Linq;
using Zalterix.Object;

namespace Zalterix.Proxy
{
    using global::Zalterix.Proxy.ProxyTools;
    using global::Zalterix.Proxy.Tools;
    using global::Zalterix.Proxy.WebAnalyticsUserService;

    /// <summary>
    /// Proxy for WebAnalyticsUser
    /// </summary>
    public static class WebAnalyticsUserProxy
    {
        private const string Service = "Isvc/Soap12";

        /// <summary>
        /// Add item
        /// </summary>
        /// <param name="myChromaQa">ChromaQA object</param>
        /// <param name="myUser">user object</param>
        public static void Add(ChromaQA myChromaQa, WebAnalyticsUser myUser)
        {
            // Starting before client creation means the logged time covers setup as well as the
            // call; the caller attributes label this row "WebAnalyticsUserProxy.Add".
            TimeLogger.GlobalTimeLogger.Start();
            // A new factory is needed for each call, because a factory holds a single client and
            // Invoke always closes or aborts that client at the end.
            var factory = new ProxyFactory<WebAnalyticsUserServiceClient, IWebAnalyticsUserService>();
            var serviceClient = factory.CreateClient(myChromaQa.Location);
            // The lambda runs inside the factory's operation context scope, so the headers apply
            // to this call; the factory shows any unauthorized or forbidden fault and then
            // rethrows it.
            factory.Invoke(() => serviceClient.Add(myChromaQa, myUser), Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop());
        }

        /// <summary>
        /// Add a generator user
        /// </summary>
        /// <param name="myChromaQa">parent ChromaQA</param>
        /// <param name="username">username</param>
        /// <param name="password">password</param>
        /// <param name="userType">type of user</param>
        /// <returns></returns>
        public static WebAnalyticsUser AddGenUser(ChromaQA myChromaQa, string username, string password, int userType)
        {
            TimeLogger.GlobalTimeLogger.Start();
            var factory = new ProxyFactory<WebAnalyticsUserServiceClient, IWebAnalyticsUserService>();
            var serviceClient = factory.CreateClient(myChromaQa.Location);
            // Returns the user object that the service sends back.
            return factory.Invoke(() => serviceClient.AddGenUser(myChromaQa, username, password, userType), Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop());
        }

        /// <summary>
        /// Delete item
        /// </summary>
        /// <param name="myChromaQa">ChromaQA object</param>
        /// <param name="userId">user ID</param>
        public static void Delete(ChromaQA myChromaQa, int userId)
        {
            TimeLogger.GlobalTimeLogger.Start();
            var factory = new ProxyFactory<WebAnalyticsUserServiceClient, IWebAnalyticsUserService>();
            var serviceClient = factory.CreateClient(myChromaQa.Location);
            // Passes only the id, so the service picks the record to delete.
            factory.Invoke(() => serviceClient.Delete(myChromaQa, userId), Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop());
        }

        /// <summary>
        /// Reset password for user
        /// </summary>
        /// <param name="myChromaQa">ChromaQA object</param>
        /// <param name="userId">user ID</param>
        /// <param name="password">new password</param>
        public static void ResetPassword(ChromaQA myChromaQa, int userId, string password)
        {
            TimeLogger.GlobalTimeLogger.Start();
            var factory = new ProxyFactory<WebAnalyticsUserServiceClient, IWebAnalyticsUserService>();
            var serviceClient = factory.CreateClient(myChromaQa.Location);
            // The new password goes to the service as given.
            factory.Invoke(() => serviceClient.ResetPassword(myChromaQa, userId, password), Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop());
        }

        /// <summary>
        /// Select item
        /// </summary>
        /// <param name="myChromaQa">ChromaQA object</param>
        /// <param name="userId">user id</param>
        /// <returns>selected item</returns>
        public static WebAnalyticsUser Select(ChromaQA myChromaQa, int userId)
        {
            TimeLogger.GlobalTimeLogger.Start();
            var factory = new ProxyFactory<WebAnalyticsUserServiceClient, IWebAnalyticsUserService>();
            var serviceClient = factory.CreateClient(myChromaQa.Location);
            // Returns the service's reply for this id.
            return factory.Invoke(() => serviceClient.Select(myChromaQa, userId), Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop());
        }

        /// <summary>
        /// GetUser
        /// </summary>
        /// <param name="myChromaQa">parent ChromaQA</param>
        /// <param name="username">username</param>
        /// <param name="password">password</param>
        /// <param name="showPassword">show password</param>
        /// <returns>user object</returns>
        public static WebAnalyticsUser GetUser(ChromaQA myChromaQa, string username, string password, bool showPassword)
        {
            TimeLogger.GlobalTimeLogger.Start();
            var factory = new ProxyFactory<WebAnalyticsUserServiceClient, IWebAnalyticsUserService>();
            var serviceClient = factory.CreateClient(myChromaQa.Location);
            // Sends the credentials and the showPassword flag, and returns the user the service
            // sends back.
            return factory.Invoke(() => serviceClient.GetUser(myChromaQa, username, password, showPassword), Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop());
        }

        /// <summary>
        /// Select all items
        /// </summary>
        /// <param name="myChromaQa">ChromaQA object</param>
        /// <param name="userType">userType</param>
        /// <returns>array of selected items</returns>
        public static WebAnalyticsUser[] SelectAll(ChromaQA myChromaQa, int userType = 0)
        {
            TimeLogger.GlobalTimeLogger.Start();
            var factory = new ProxyFactory<WebAnalyticsUserServiceClient, IWebAnalyticsUserService>();
            var serviceClient = factory.CreateClient(myChromaQa.Location);
            // The branch is chosen inside the lambda, so either call runs in the same context.
            // With the default 0, or any negative value, SelectAll is called; with 3,
            // SelectAllByUserType is called with 3.
            return factory.Invoke(() => userType > 0 ? serviceClient.SelectAllByUserType(myChromaQa, userType) : serviceClient.SelectAll(myChromaQa), Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop());
        }

        /// <summary>
        /// Select UserId From Login Credentials
        /// </summary>
        /// <param name="myChromaQa">parent ChromaQA</param>
        /// <param name="username">username</param>
        /// <param name="password">password</param>
        /// <returns></returns>
        public static int SelectUserIdFromLoginCredentials(ChromaQA myChromaQa, string username, string password)
        {
            TimeLogger.GlobalTimeLogger.Start();
            var factory = new ProxyFactory<WebAnalyticsUserServiceClient, IWebAnalyticsUserService>();
            var serviceClient = factory.CreateClient(myChromaQa.Location);
            // Returns the id the service gives for these credentials.
            return factory.Invoke(() => serviceClient.SelectUserIdFromLoginCredentials(myChromaQa, username, password), Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop());
        }

        /// <summary>
        /// Updates an item in the database
        /// </summary>
        /// <param name="myChromaQa">parent ChromaQA</param>
        /// <param name="myUser">user object</param>
        public static void Update(ChromaQA myChromaQa, WebAnalyticsUser myUser)
        {
            TimeLogger.GlobalTimeLogger.Start();
            var factory = new ProxyFactory<WebAnalyticsUserServiceClient, IWebAnalyticsUserService>();
            var serviceClient = factory.CreateClient(myChromaQa.Location);
            // Sends the whole user object to the service.
            factory.Invoke(() => serviceClient.Update(myChromaQa, myUser), Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop());
        }
    }
}
