/*
 * Wraps each operation of the remote account service in a static method, and every method follows
 * the same sequence. It starts the global time logger under the method's name, builds a fresh
 * ProxyFactory and creates an AccountServiceClient addressed at the caller's Location. It then
 * runs the service call through factory.Invoke with the shared Globals.Headers and a callback that
 * stops the logger. Globals.Headers is the state shared across methods: GetAccountActivation and
 * ActivateMachine copy an incoming Registration header into it, and DeactivateMachine removes it,
 * so later calls send whatever those methods left there. ActivateMachine and DeactivateMachine
 * also call UserProxy to create or delete a generated user alongside the activation.
 */
using System;
using Zalterix.Object;
using Zalterix.Proxy.AccountService;
using Zalterix.Proxy.ProxyTools;
using Zalterix.ProductRegistration.Data;
using Zalterix.Proxy.Tools;

namespace Zalterix.Proxy
{
    /// <summary>
    /// Holds no instance state, and AutoAgentError is its only static member that is not a method,
    /// so what methods share is the Globals.Headers dictionary and the single global time logger.
    /// </summary>
    public static class AccountProxy
    {
        /// <summary>
        /// Returns whatever the service's Select yields for accountId; the context object is sent
        /// to the service as well as supplying the Location for the client.
        /// </summary>
        public static Account Select(ChromaQA myChromaQa, int accountId)
        {
            // Start is given the method name and a fixed source path; the matching Stop is inside
            // the callback handed to Invoke below, so removing that callback leaves this timing
            // open.
            TimeLogger.GlobalTimeLogger.Start("Select", "C:\\Users\\jdoe\\source\\repos\\chromaqa\\ZalterixProxy\\AccountProxy.cs");

            // A new factory for this call only; no factory or client is reused between methods or
            // between calls.
            ProxyFactory<AccountServiceClient, IAccountService> factory = new ProxyFactory<AccountServiceClient, IAccountService>();
            // The second argument is null here and in every method of this class; the last
            // argument is the method name, the same name given to Start and to Invoke.
            AccountServiceClient serviceClient = factory.CreateClient(myChromaQa.Location,null,nameof(Select));

            // Invoke receives the service call as a lambda rather than its result, so the call is
            // made inside Invoke together with Globals.Headers; the third argument is the callback
            // that ends the timing.
            return factory.Invoke(() =>
                serviceClient.Select(myChromaQa, accountId), Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop(), nameof(Select));
        }

        /// <summary>
        /// Same pattern as Select, returning the array the service gives back for the context.
        /// </summary>
        public static Account[] SelectAll(ChromaQA myChromaQa)
        {
            TimeLogger.GlobalTimeLogger.Start("SelectAll", "C:\\Users\\jdoe\\source\\repos\\chromaqa\\ZalterixProxy\\AccountProxy.cs");

            ProxyFactory<AccountServiceClient, IAccountService> factory = new ProxyFactory<AccountServiceClient, IAccountService>();
            AccountServiceClient serviceClient = factory.CreateClient(myChromaQa.Location, null,nameof(SelectAll));

            return factory.Invoke(() =>
                serviceClient.SelectAll(myChromaQa), Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop(), nameof(SelectAll));
        }

        /// <summary>
        /// Same pattern again, returning the AdminSettings the service yields for the context.
        /// </summary>
        public static AdminSettings SelectAdminSettings(ChromaQA myChromaQa)
        {
            TimeLogger.GlobalTimeLogger.Start("SelectAdminSettings", "C:\\Users\\jdoe\\source\\repos\\chromaqa\\ZalterixProxy\\AccountProxy.cs");

            ProxyFactory<AccountServiceClient, IAccountService> factory = new ProxyFactory<AccountServiceClient, IAccountService>();
            AccountServiceClient serviceClient = factory.CreateClient(myChromaQa.Location, null,nameof(SelectAdminSettings));

            return factory.Invoke(() =>
                serviceClient.SelectAdminSettings(myChromaQa), Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop(), nameof(SelectAdminSettings));
        }

        /// <summary>
        /// Turns the integer result of the service's Verify into a bool for the caller.
        /// </summary>
        public static bool Verify(ChromaQA myChromaQa, string accountGuid)
        {
            TimeLogger.GlobalTimeLogger.Start("Verify", "C:\\Users\\jdoe\\source\\repos\\chromaqa\\ZalterixProxy\\AccountProxy.cs");

            ProxyFactory<AccountServiceClient, IAccountService> factory = new ProxyFactory<AccountServiceClient, IAccountService>();
            AccountServiceClient serviceClient = factory.CreateClient(myChromaQa.Location, null,nameof(Verify));

            // Any value above zero counts as verified; for example 1 gives true, while 0 or -1
            // gives false.
            return factory.Invoke(() =>
                serviceClient.Verify(myChromaQa, accountGuid) > 0, Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop(), nameof(Verify));
        }

        /// <summary>
        /// Looks up one device calibration by serial number, passing the context along with it.
        /// </summary>
        public static DeviceCalibration SelectDeviceCalibration(ChromaQA myChromaQa, string serialNum)
        {
            TimeLogger.GlobalTimeLogger.Start("SelectDeviceCalibration", "C:\\Users\\jdoe\\source\\repos\\chromaqa\\ZalterixProxy\\AccountProxy.cs");

            ProxyFactory<AccountServiceClient, IAccountService> factory = new ProxyFactory<AccountServiceClient, IAccountService>();
            AccountServiceClient serviceClient = factory.CreateClient(myChromaQa.Location, null,nameof(SelectDeviceCalibration));

            return factory.Invoke(() =>
                serviceClient.SelectDeviceCalibration(myChromaQa, serialNum), Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop(), nameof(SelectDeviceCalibration));
        }

        /// <summary>
        /// Returns the service's array of calibrations for the context without filtering it here.
        /// </summary>
        public static DeviceCalibration[] SelectAllSpectroCheck(ChromaQA myChromaQa)
        {
            TimeLogger.GlobalTimeLogger.Start("SelectAllSpectroCheck", "C:\\Users\\jdoe\\source\\repos\\chromaqa\\ZalterixProxy\\AccountProxy.cs");

            ProxyFactory<AccountServiceClient, IAccountService> factory = new ProxyFactory<AccountServiceClient, IAccountService>();
            AccountServiceClient serviceClient = factory.CreateClient(myChromaQa.Location, null,nameof(SelectAllSpectroCheck));

            return factory.Invoke(() =>
                serviceClient.SelectAllSpectroCheck(myChromaQa), Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop(), nameof(SelectAllSpectroCheck));
        }

        public static void DeleteDeviceCalibration(ChromaQA myChromaQa, string serialNumber)
        {
            TimeLogger.GlobalTimeLogger.Start("DeleteDeviceCalibration", "C:\\Users\\jdoe\\source\\repos\\chromaqa\\ZalterixProxy\\AccountProxy.cs");

            ProxyFactory<AccountServiceClient, IAccountService> factory = new ProxyFactory<AccountServiceClient, IAccountService>();
            AccountServiceClient serviceClient = factory.CreateClient(myChromaQa.Location, null,nameof(DeleteDeviceCalibration));

            // This void call passes no operation name to Invoke, unlike the value-returning
            // methods; every void method in this class does the same.
            factory.Invoke(() =>
                serviceClient.DeleteDeviceCalibration(myChromaQa, serialNumber), Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop());
        }

        /// <summary>
        /// Deletes by numeric id instead of by serial number, otherwise identical to the method
        /// above.
        /// </summary>
        public static void DeleteDeviceCalibrationById(ChromaQA myChromaQa, int id)
        {
            TimeLogger.GlobalTimeLogger.Start("DeleteDeviceCalibrationById", "C:\\Users\\jdoe\\source\\repos\\chromaqa\\ZalterixProxy\\AccountProxy.cs");

            ProxyFactory<AccountServiceClient, IAccountService> factory = new ProxyFactory<AccountServiceClient, IAccountService>();
            AccountServiceClient serviceClient = factory.CreateClient(myChromaQa.Location, null,nameof(DeleteDeviceCalibrationById));

            factory.Invoke(() =>
                serviceClient.DeleteDeviceCalibrationById(myChromaQa, id), Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop());
        }

        /// <summary>
        /// Sends the whole calibration object; nothing from the service is returned to the caller.
        /// </summary>
        public static void SaveDeviceCalibration(ChromaQA myChromaQa, DeviceCalibration dc)
        {
            TimeLogger.GlobalTimeLogger.Start("SaveDeviceCalibration", "C:\\Users\\jdoe\\source\\repos\\chromaqa\\ZalterixProxy\\AccountProxy.cs");

            ProxyFactory<AccountServiceClient, IAccountService> factory = new ProxyFactory<AccountServiceClient, IAccountService>();
            AccountServiceClient serviceClient = factory.CreateClient(myChromaQa.Location, null,nameof(SaveDeviceCalibration));

            factory.Invoke(() =>
                serviceClient.SaveDeviceCalibration(myChromaQa, dc), Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop());
        }

        /// <summary>
        /// Returns the integer that the service's SaveSpectroCheck gives back, unchanged.
        /// </summary>
        public static int SaveSpectroCheck(ChromaQA myChromaQa, DeviceCalibration dc)
        {
            TimeLogger.GlobalTimeLogger.Start("SaveSpectroCheck", "C:\\Users\\jdoe\\source\\repos\\chromaqa\\ZalterixProxy\\AccountProxy.cs");

            ProxyFactory<AccountServiceClient, IAccountService> factory = new ProxyFactory<AccountServiceClient, IAccountService>();
            AccountServiceClient serviceClient = factory.CreateClient(myChromaQa.Location, null,nameof(SaveSpectroCheck));

            return factory.Invoke(() =>
                serviceClient.SaveSpectroCheck(myChromaQa, dc), Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop(), nameof(SaveSpectroCheck));
        }

        /// <summary>
        /// Fetches the activation record for a machine token and product key; the account GUID
        /// comes from the context object rather than from a parameter.
        /// </summary>
        public static ProductAccountInfo GetAccountActivation(ChromaQA myChromaQa, string machineToken, string productKey, int productId = 0)
        {
            TimeLogger.GlobalTimeLogger.Start("GetAccountActivation", "C:\\Users\\jdoe\\source\\repos\\chromaqa\\ZalterixProxy\\AccountProxy.cs");

            ProxyFactory<AccountServiceClient, IAccountService> factory = new ProxyFactory<AccountServiceClient, IAccountService>();
            AccountServiceClient serviceClient = factory.CreateClient(myChromaQa.Location, null,nameof(GetAccountActivation));

            // Kept in a local because the response headers must be read before returning.
            ProductAccountInfo pai = factory.Invoke(() =>
                serviceClient.GetAccountActivation(machineToken, productKey, myChromaQa.AccountGUID), Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop(), nameof(GetAccountActivation));

            // Read only after Invoke has returned, from the same factory that ran the call; the
            // Registration value the service sent back is copied into Globals.Headers so later
            // calls through any method here include it.
            string headers = factory.IncomingHeaders.Registration;
            // A missing header leaves any earlier Registration entry in place rather than clearing
            // it.
            if (headers != null)
                Globals.Headers["Registration"] = headers;

            return pai;
        }

        /// <summary>
        /// Activates the machine and, when the returned ProductId is 2, also creates a generated
        /// user and records its details on the activation before saving it back.
        /// </summary>
        public static ProductAccountInfo ActivateMachine(ChromaQA myChromaQa, string machineToken, string computerName, string computerDomainName, string productKey, int productId = 0)
        {
            TimeLogger.GlobalTimeLogger.Start("ActivateMachine", "C:\\Users\\jdoe\\source\\repos\\chromaqa\\ZalterixProxy\\AccountProxy.cs");

            ProxyFactory<AccountServiceClient, IAccountService> factory = new ProxyFactory<AccountServiceClient, IAccountService>();
            AccountServiceClient serviceClient = factory.CreateClient(myChromaQa.Location, null,nameof(ActivateMachine));

            // Everything in this block runs inside one Invoke, so the activation, the user
            // creation, the rollback on failure and the final save all happen within the same
            // wrapped call.
            return factory.Invoke(() =>
            {
                ProductAccountInfo pai = serviceClient.ActivateMachine(machineToken, computerName, computerDomainName, productKey);

                // Any other ProductId returns the service's result untouched, with no user created
                // and no second save.
                if (pai.ProductAccount.ProductId != 2)
                {
                    return pai;
                }

                // A fresh GUID string is passed as both of the first two text arguments to
                // AddGenUser, so each activation supplies a distinct value.
                string uname = Guid.NewGuid().ToString();
                User genUser = UserProxy.AddGenUser(myChromaQa, uname, uname, 1);
                // A null user means the generated account was not created; the activation just
                // made is undone with DeactivateMachine before throwing, so the machine is not
                // left activated without its user.
                if (genUser == null)
                {
                    serviceClient.DeactivateMachine(machineToken, productKey);

                    throw new Exception("Failed to create new generated user.");
                }

                // The Id, Name and Password come from the user object AddGenUser returned, not
                // from the GUID string, so the activation records what the user service gave back.
                pai.AccountActivation.GenUserId = genUser.Id;
                pai.AccountActivation.GenUsername = genUser.Name;
                pai.AccountActivation.GenPassword = genUser.Password;

                // Sends the updated activation back so the three Gen fields set above are stored
                // by the service; without it they exist only in the returned object.
                serviceClient.SaveAccountActivation(pai);

                return pai;
            }, Globals.Headers, () =>
            {
                // Here the Registration header is captured inside the Invoke callback, before the
                // logger stops, rather than after Invoke returns as in GetAccountActivation; as
                // there, a null value keeps the existing entry.
                string headers = factory.IncomingHeaders.Registration;
                if (headers != null)
                    Globals.Headers["Registration"] = headers;

                TimeLogger.GlobalTimeLogger.Stop();
            }, nameof(ActivateMachine));
        }

        /// <summary>
        /// Deactivates the machine and then removes what ActivateMachine added: the generated user,
        /// if one was recorded, and the Registration header.
        /// </summary>
        public static ProductAccountInfo DeactivateMachine(ChromaQA myChromaQa, string machineToken, string productKey, int productId)
        {
            TimeLogger.GlobalTimeLogger.Start("DeactivateMachine", "C:\\Users\\jdoe\\source\\repos\\chromaqa\\ZalterixProxy\\AccountProxy.cs");

            ProxyFactory<AccountServiceClient, IAccountService> factory = new ProxyFactory<AccountServiceClient, IAccountService>();
            AccountServiceClient serviceClient = factory.CreateClient(myChromaQa.Location, null,nameof(DeactivateMachine));

            return factory.Invoke(() =>
            {
                // The generated user id is read from this response, so the delete below depends on
                // the service returning the stored activation.
                ProductAccountInfo pai = serviceClient.DeactivateMachine(machineToken, productKey);
                // GenUserId is nullable; when it is null no generated user was recorded and no
                // delete is attempted.
                if (pai.AccountActivation.GenUserId != null)
                    UserProxy.Delete(myChromaQa, pai.AccountActivation.GenUserId.Value);

                // After deactivation, later calls stop sending the Registration value that
                // GetAccountActivation or ActivateMachine stored.
                Globals.Headers.Remove("Registration");

                return pai;
            }, Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop(), nameof(DeactivateMachine));
        }

        /// <summary>
        /// Only dbId reaches the service; the context object supplies just the Location for the
        /// client.
        /// </summary>
        public static ProductAccount SelectProductAccountByDbId(ChromaQA myChromaQa, string dbId)
        {
            TimeLogger.GlobalTimeLogger.Start("SelectProductAccountByDbId", "C:\\Users\\jdoe\\source\\repos\\chromaqa\\ZalterixProxy\\AccountProxy.cs");

            ProxyFactory<AccountServiceClient, IAccountService> factory = new ProxyFactory<AccountServiceClient, IAccountService>();
            AccountServiceClient serviceClient = factory.CreateClient(myChromaQa.Location, null,nameof(SelectProductAccountByDbId));

            return factory.Invoke(() =>
                serviceClient.SelectProductAccountByDbId(dbId), Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop(), nameof(SelectProductAccountByDbId));
        }

        /// <summary>
        /// Same as the single lookup above but returns every product account the service finds for
        /// dbId.
        /// </summary>
        public static ProductAccount[] SelectAllProductAccountByDbId(ChromaQA myChromaQa, string dbId)
        {
            TimeLogger.GlobalTimeLogger.Start("SelectAllProductAccountByDbId", "C:\\Users\\jdoe\\source\\repos\\chromaqa\\ZalterixProxy\\AccountProxy.cs");

            ProxyFactory<AccountServiceClient, IAccountService> factory = new ProxyFactory<AccountServiceClient, IAccountService>();
            AccountServiceClient serviceClient = factory.CreateClient(myChromaQa.Location, null,nameof(SelectAllProductAccountByDbId));

            return factory.Invoke(() =>
                serviceClient.SelectAllProductAccountByDbId(dbId), Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop(), nameof(SelectAllProductAccountByDbId));
        }

        /// <summary>
        /// Despite its name this calls the service's GetAccountActivationByDbId, returning the
        /// activation info for dbId and the machine token.
        /// </summary>
        public static ProductAccountInfo SelectProductAccountInfoByDbId(ChromaQA myChromaQa, string dbId, string machineToken)
        {
            TimeLogger.GlobalTimeLogger.Start("SelectProductAccountInfoByDbId", "C:\\Users\\jdoe\\source\\repos\\chromaqa\\ZalterixProxy\\AccountProxy.cs");

            ProxyFactory<AccountServiceClient, IAccountService> factory = new ProxyFactory<AccountServiceClient, IAccountService>();
            AccountServiceClient serviceClient = factory.CreateClient(myChromaQa.Location, null,nameof(SelectProductAccountInfoByDbId));

            return factory.Invoke(() =>
                serviceClient.GetAccountActivationByDbId(dbId, machineToken), Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop(), nameof(SelectProductAccountInfoByDbId));
        }

        /// <summary>
        /// Only step and note reach the service; the context object is used just for Location.
        /// </summary>
        public static void AddScriptRunStatus(ChromaQA myChromaQa, string step, string note)
        {
            TimeLogger.GlobalTimeLogger.Start("AddScriptRunStatus", "C:\\Users\\jdoe\\source\\repos\\chromaqa\\ZalterixProxy\\AccountProxy.cs");

            ProxyFactory<AccountServiceClient, IAccountService> factory = new ProxyFactory<AccountServiceClient, IAccountService>();
            AccountServiceClient serviceClient = factory.CreateClient(myChromaQa.Location, null, nameof(AddScriptRunStatus));

            factory.Invoke(() =>
                serviceClient.AddScriptRunStatus(step, note), Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop());
        }

        /// <summary>
        /// The license methods from here on pass ids or the license object alone to the service;
        /// the context again only picks the Location.
        /// </summary>
        public static PantoneLiveLicense[] SelectPantoneLiveLicenseAll(ChromaQA myChromaQa)
        {
            TimeLogger.GlobalTimeLogger.Start("SelectPantoneLiveLicenseAll", "C:\\Users\\jdoe\\source\\repos\\chromaqa\\ZalterixProxy\\AccountProxy.cs");

            ProxyFactory<AccountServiceClient, IAccountService> factory = new ProxyFactory<AccountServiceClient, IAccountService>();
            AccountServiceClient serviceClient = factory.CreateClient(myChromaQa.Location, null, nameof(SelectPantoneLiveLicenseAll));

            return factory.Invoke(() =>
                serviceClient.SelectPantoneLiveLicenseAll(), Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop(), nameof(SelectPantoneLiveLicenseAll));
        }

        /// <summary>
        /// Looks up one license by its own id.
        /// </summary>
        public static PantoneLiveLicense SelectPantoneLiveLicenseById(ChromaQA myChromaQa, int id)
        {
            TimeLogger.GlobalTimeLogger.Start("SelectPantoneLiveLicenseById", "C:\\Users\\jdoe\\source\\repos\\chromaqa\\ZalterixProxy\\AccountProxy.cs");

            ProxyFactory<AccountServiceClient, IAccountService> factory = new ProxyFactory<AccountServiceClient, IAccountService>();
            AccountServiceClient serviceClient = factory.CreateClient(myChromaQa.Location, null, nameof(SelectPantoneLiveLicenseById));

            return factory.Invoke(() =>
                serviceClient.SelectPantoneLiveLicenseById(id), Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop(), nameof(SelectPantoneLiveLicenseById));
        }

        /// <summary>
        /// Looks up the license tied to a user id rather than to the license id.
        /// </summary>
        public static PantoneLiveLicense SelectPantoneLiveLicenseByUserId(ChromaQA myChromaQa, int userId)
        {
            TimeLogger.GlobalTimeLogger.Start("SelectPantoneLiveLicenseByUserId", "C:\\Users\\jdoe\\source\\repos\\chromaqa\\ZalterixProxy\\AccountProxy.cs");

            ProxyFactory<AccountServiceClient, IAccountService> factory = new ProxyFactory<AccountServiceClient, IAccountService>();
            AccountServiceClient serviceClient = factory.CreateClient(myChromaQa.Location, null, nameof(SelectPantoneLiveLicenseByUserId));

            return factory.Invoke(() =>
                serviceClient.SelectPantoneLiveLicenseByUserId(userId), Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop(), nameof(SelectPantoneLiveLicenseByUserId));
        }

        /// <summary>
        /// Returns the integer from the service's save call as is.
        /// </summary>
        public static int SavePantoneLiveLicense(ChromaQA myChromaQa, PantoneLiveLicense pantoneLiveLicense)
        {
            TimeLogger.GlobalTimeLogger.Start("SavePantoneLiveLicense", "C:\\Users\\jdoe\\source\\repos\\chromaqa\\ZalterixProxy\\AccountProxy.cs");

            ProxyFactory<AccountServiceClient, IAccountService> factory = new ProxyFactory<AccountServiceClient, IAccountService>();
            AccountServiceClient serviceClient = factory.CreateClient(myChromaQa.Location, null, nameof(SavePantoneLiveLicense));

            return factory.Invoke(() =>
                serviceClient.SavePantoneLiveLicense(pantoneLiveLicense), Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop(), nameof(SavePantoneLiveLicense));
        }

        /// <summary>
        /// Deletes by license id; nothing is returned to the caller.
        /// </summary>
        public static void DeletePantoneLiveLicense(ChromaQA myChromaQa, int id)
        {
            TimeLogger.GlobalTimeLogger.Start("DeletePantoneLiveLicense", "C:\\Users\\jdoe\\source\\repos\\chromaqa\\ZalterixProxy\\AccountProxy.cs");

            ProxyFactory<AccountServiceClient, IAccountService> factory = new ProxyFactory<AccountServiceClient, IAccountService>();
            AccountServiceClient serviceClient = factory.CreateClient(myChromaQa.Location, null, nameof(DeletePantoneLiveLicense));

            factory.Invoke(() =>
                serviceClient.DeletePantoneLiveLicense(id), Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop());
        }

        public static string AutoAgentError { get; } = string.Empty;

        /// <summary>
        /// Returns the string the service's ActivateAutoAgent gives for this context, machine token
        /// and machine name.
        /// </summary>
        public static string ActivateAutoAgent(ChromaQA myChromaQa, string machineToken, string machineName)
        {
            TimeLogger.GlobalTimeLogger.Start("ActivateAutoAgent", "C:\\Users\\jdoe\\source\\repos\\chromaqa\\ZalterixProxy\\AccountProxy.cs");

            ProxyFactory<AccountServiceClient, IAccountService> factory = new ProxyFactory<AccountServiceClient, IAccountService>();
            AccountServiceClient serviceClient = factory.CreateClient(myChromaQa.Location, null, nameof(ActivateAutoAgent));

            return factory.Invoke(() =>
                serviceClient.ActivateAutoAgent(myChromaQa, machineToken, machineName), Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop(), nameof(ActivateAutoAgent));
        }

        /// <summary>
        /// Counterpart to ActivateAutoAgent for the same machine token; it returns nothing to the
        /// caller.
        /// </summary>
        public static void DeactivateAutoAgent(ChromaQA myChromaQa, string machineToken)
        {
            TimeLogger.GlobalTimeLogger.Start("DeactivateAutoAgent", "C:\\Users\\jdoe\\source\\repos\\chromaqa\\ZalterixProxy\\AccountProxy.cs");

            ProxyFactory<AccountServiceClient, IAccountService> factory = new ProxyFactory<AccountServiceClient, IAccountService>();
            AccountServiceClient serviceClient = factory.CreateClient(myChromaQa.Location, null, nameof(DeactivateAutoAgent));

            factory.Invoke(() =>
                serviceClient.DeactivateAutoAgent(myChromaQa, machineToken), Globals.Headers, () => TimeLogger.GlobalTimeLogger.Stop());
        }
    }
}
