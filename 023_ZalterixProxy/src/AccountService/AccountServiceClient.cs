/*
 * Exposes each operation of the account service contract as a client method that checks whether
 * the proxy factory is disabled, runs the remote call through Proxy.RetryAction, and repeats that
 * pass while ResetChannelFactory returns true. Each call stores its result in a local that the
 * lambda assigns, so the value returned is the one stored by the last pass that assigned it, or
 * the initial default if none did. Methods taking a DatabaseInfo convert it into the ChromaQA
 * argument the contract expects inside the lambda, so the conversion is repeated on every
 * invocation. AccountActivitySelectLastCountByProdKey departs from this pattern: it raises the
 * binding timeouts and calls the service once without RetryAction.
 */
namespace Zalterix.Proxy.AccountService
{
    using System.Diagnostics;
    using System.ServiceModel;

    /// <summary>
    /// Proxy for Account service.
    /// </summary>
    internal sealed partial class AccountServiceClient : DaldaVex.ProxyFactory.RedundantWcfProxy<AccountServiceClient, IAccountService>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AccountServiceClient"/> class
        /// </summary>
        public AccountServiceClient()
            : base()
        {
        }

        /// <summary>
        /// Returns the id the service assigns to the new account, or -1 when the factory is
        /// disabled at the start of a pass or no call stored a value.
        /// </summary>
        public int Add(Zalterix.Object.DatabaseInfo databaseInfo, Zalterix.Object.Account myAccount)
        {
            // Starts at -1 so a call that never reaches the service still yields a sentinel rather
            // than 0.
            int accountId = -1;
            do
            {
                // Returns the constant -1 rather than accountId, so an id stored by an earlier
                // pass is dropped if the factory is found disabled on a later pass.
                if (this.FactoryDisabled)
                {
                    return -1;
                }

                // The ChromaQA argument is built from the account together with databaseInfo, and
                // the same account is also sent as the second argument.
                Proxy.RetryAction(() => accountId = Proxy.Add(myAccount.ToChromaQA(databaseInfo), myAccount));
            }
            while (this.ResetChannelFactory());

            return accountId;
        }

        /// <summary>
        /// Void, so callers cannot tell whether the delete reached the service or the method
        /// returned early because the factory was disabled.
        /// </summary>
        public void Delete(Zalterix.Object.DatabaseInfo databaseInfo, int accountId)
        {
            do
            {
                if (this.FactoryDisabled)
                {
                    return;
                }

                // Unlike Add, the ChromaQA argument here comes from databaseInfo alone.
                Proxy.RetryAction(() => Proxy.Delete(databaseInfo.ToChromaQA(), accountId));
            }
            while (this.ResetChannelFactory());
        }

        /// <summary>
        /// Builds the ChromaQA argument the same way as Add, from the account plus databaseInfo.
        /// </summary>
        public void Update(Zalterix.Object.DatabaseInfo databaseInfo, Zalterix.Object.Account myAccount)
        {
            do
            {
                if (this.FactoryDisabled)
                {
                    return;
                }

                Proxy.RetryAction(() => Proxy.Update(myAccount.ToChromaQA(databaseInfo), myAccount));
            }
            while (this.ResetChannelFactory());
        }

        public Zalterix.Object.Account Select(Zalterix.Object.DatabaseInfo databaseInfo, int accountId)
        {
            // Returned unchanged when the factory is disabled, so a value from an earlier pass
            // survives. Example: pass one stores an account, ResetChannelFactory returns true,
            // FactoryDisabled is now true, and that account is returned.
            Zalterix.Object.Account myDevice = null;
            do
            {
                if (this.FactoryDisabled)
                {
                    return myDevice;
                }

                Proxy.RetryAction(() => myDevice = Proxy.Select(databaseInfo.ToChromaQA(), accountId));
            }
            while (this.ResetChannelFactory());
            return myDevice;
        }

        /// <summary>
        /// Select All for admin use as no accountID is necessary.
        /// </summary>
        /// <param name="databaseInfo"></param>
        /// <returns></returns>
        public Zalterix.Object.Account[] SelectionAll(Zalterix.Object.DatabaseInfo databaseInfo)
        {
            // Calls the contract's SelectAll; null here means no array was stored, which callers
            // should keep apart from an empty array the service might return.
            Zalterix.Object.Account[] myDevice = null;
            do
            {
                if (this.FactoryDisabled)
                {
                    return myDevice;
                }

                Proxy.RetryAction(() => myDevice = Proxy.SelectAll(databaseInfo.ToChromaQA()));
            }
            while (this.ResetChannelFactory());
            return myDevice;
        }

        public Zalterix.Object.AdminSettings SelectAdminSettings(Zalterix.Object.DatabaseInfo databaseInfo)
        {
            // Null on return means either a disabled factory or that no pass stored the settings.
            Zalterix.Object.AdminSettings myDevice = null;
            do
            {
                if (this.FactoryDisabled)
                {
                    return myDevice;
                }

                Proxy.RetryAction(() => myDevice = Proxy.SelectAdminSettings(databaseInfo.ToChromaQA()));
            }
            while (this.ResetChannelFactory());
            return myDevice;
        }

        public int Verify(Zalterix.Object.DatabaseInfo databaseInfo, string accountGuid)
        {
            // Same -1 sentinel as Add; the service result is stored in userCount.
            int userCount = -1;
            do
            {
                if (this.FactoryDisabled)
                {
                    return -1;
                }

                Proxy.RetryAction(() => userCount = Proxy.Verify(databaseInfo.ToChromaQA(), accountGuid));
            }
            while (this.ResetChannelFactory());

            return userCount;
        }

        /// <summary>
        /// Removes calibration data keyed by device serial number; DeleteDeviceCalibrationById
        /// below does the same by numeric id.
        /// </summary>
        public void DeleteDeviceCalibration(Zalterix.Object.DatabaseInfo databaseInfo, string serialNumber)
        {
            do
            {
                if (this.FactoryDisabled)
                {
                    return;
                }

                Proxy.RetryAction(() => Proxy.DeleteDeviceCalibration(databaseInfo.ToChromaQA(), serialNumber));
            }
            while (this.ResetChannelFactory());
        }

        /// <summary>
        /// Takes the record id instead of a serial number, otherwise identical to
        /// DeleteDeviceCalibration.
        /// </summary>
        public void DeleteDeviceCalibrationById(Zalterix.Object.DatabaseInfo databaseInfo, int id)
        {
            do
            {
                if (this.FactoryDisabled)
                {
                    return;
                }

                Proxy.RetryAction(() => Proxy.DeleteDeviceCalibrationById(databaseInfo.ToChromaQA(), id));
            }
            while (this.ResetChannelFactory());
        }

        /// <summary>
        /// The calibration object is passed as given; only databaseInfo is converted.
        /// </summary>
        public void SaveDeviceCalibration(Zalterix.Object.DatabaseInfo databaseInfo, Zalterix.Object.DeviceCalibration deviceCalibration)
        {
            do
            {
                if (this.FactoryDisabled)
                {
                    return;
                }

                Proxy.RetryAction(() => Proxy.SaveDeviceCalibration(databaseInfo.ToChromaQA(), deviceCalibration));
            }
            while (this.ResetChannelFactory());
        }

        public Zalterix.Object.DeviceCalibration SelectDeviceCalibration(Zalterix.Object.DatabaseInfo databaseInfo, string serialNumber)
        {
            Zalterix.Object.DeviceCalibration myDevice = null;
            do
            {
                if (this.FactoryDisabled)
                {
                    return myDevice;
                }

                Proxy.RetryAction(() => myDevice = Proxy.SelectDeviceCalibration(databaseInfo.ToChromaQA(), serialNumber));
            }
            while (this.ResetChannelFactory());
            return myDevice;
        }

        public int SaveSpectroCheck(Zalterix.Object.DatabaseInfo databaseInfo, Zalterix.Object.DeviceCalibration deviceCalibration)
        {
            // Returns -1 when the factory is disabled, and the service's int otherwise.
            int userCount = -1;
            do
            {
                if (this.FactoryDisabled)
                {
                    return -1;
                }

                Proxy.RetryAction(() => userCount = Proxy.SaveSpectroCheck(databaseInfo.ToChromaQA(), deviceCalibration));
            }
            while (this.ResetChannelFactory());

            return userCount;
        }

        public Zalterix.Object.DeviceCalibration[] SelectAllSpectroCheck(Zalterix.Object.DatabaseInfo databaseInfo)
        {
            // Returns whatever array the last assigning pass stored, or null.
            Zalterix.Object.DeviceCalibration[] myDevice = null;
            do
            {
                if (this.FactoryDisabled)
                {
                    return myDevice;
                }

                Proxy.RetryAction(() => myDevice = Proxy.SelectAllSpectroCheck(databaseInfo.ToChromaQA()));
            }
            while (this.ResetChannelFactory());
            return myDevice;
        }
        
        /// <summary>
        /// Takes no DatabaseInfo: the three strings go to the service untouched. Debug.WriteLine
        /// writes the method name only in builds where DEBUG is defined.
        /// </summary>
        public Zalterix.ProductRegistration.Data.ProductAccountInfo GetAccountActivation(string machineToken, string productKey, string databaseId)
        {
            Debug.WriteLine("GetAccountActivation");

            Zalterix.ProductRegistration.Data.ProductAccountInfo pai = null;
            do
            {
                if (this.FactoryDisabled)
                {
                    return null;
                }

                // The contract declares no UnauthorizedAccessFault for this operation, unlike most
                // others.
                Proxy.RetryAction(() => pai = Proxy.GetAccountActivation(machineToken, productKey, databaseId));
            }
            while (this.ResetChannelFactory());
            return pai;
        }

        /// <summary>
        /// Same pattern as GetAccountActivation but looked up by database id and machine token.
        /// </summary>
        public Zalterix.ProductRegistration.Data.ProductAccountInfo GetAccountActivationByDbId(string dbId, string machineToken)
        {
            Debug.WriteLine("GetAccountActivationByDbId");

            Zalterix.ProductRegistration.Data.ProductAccountInfo pai = null;
            do
            {
                if (this.FactoryDisabled)
                {
                    return null;
                }

                Proxy.RetryAction(() => pai = Proxy.GetAccountActivationByDbId(dbId, machineToken));
            }
            while (this.ResetChannelFactory());
            return pai;
        }

        /// <summary>
        /// Looks up by machine token, product key and numeric product id.
        /// </summary>
        public Zalterix.ProductRegistration.Data.ProductAccountInfo GetAccountActivationByProdId(string machineToken, string productKey, int productId)
        {
            Debug.WriteLine("GetAccountActivationByProdId");

            Zalterix.ProductRegistration.Data.ProductAccountInfo pai = null;
            do
            {
                if (this.FactoryDisabled)
                {
                    return null;
                }

                Proxy.RetryAction(() => pai = Proxy.GetAccountActivationByProdId(machineToken, productKey, productId));
            }
            while (this.ResetChannelFactory());
            return pai;
        }

        /// <summary>
        /// Sends the activation info as is; nothing is returned, so a disabled factory is silent.
        /// </summary>
        public void RecordAccountActivationActivity(Zalterix.ProductRegistration.Data.ProductAccountInfo pai)
        {
            Debug.WriteLine("RecordAccountActivationActivity");

            do
            {
                if (this.FactoryDisabled)
                {
                    return;
                }

                Proxy.RetryAction(() => Proxy.RecordAccountActivationActivity(pai));
            }
            while (this.ResetChannelFactory());
        }

        /// <summary>
        /// Combines database id and product id in one lookup.
        /// </summary>
        public Zalterix.ProductRegistration.Data.ProductAccountInfo GetAccountActivationByDbIdProdId(string dbId, string machineToken, int productId)
        {
            Debug.WriteLine("GetAccountActivationByDbIdProdId");

            Zalterix.ProductRegistration.Data.ProductAccountInfo pai = null;
            do
            {
                if (this.FactoryDisabled)
                {
                    return null;
                }

                Proxy.RetryAction(() => pai = Proxy.GetAccountActivationByDbIdProdId(dbId, machineToken, productId));
            }
            while (this.ResetChannelFactory());
            return pai;
        }

        /// <summary>
        /// Sets all four binding timeouts to three minutes and calls the service directly, outside
        /// RetryAction.
        /// </summary>
        public Zalterix.ProductRegistration.Data.AccountActivity[] AccountActivitySelectLastCountByProdKey(string productKey, int count)
        {
            Debug.WriteLine("AccountActivitySelectLastCountByProdKey");

            // With the factory disabled the method returns null before touching the binding
            // timeouts.
            if ((this.FactoryDisabled))
            {
                return null;
            }

            do
            {
                if (this.FactoryDisabled)
                {
                    return null;
                }
                // The timeouts are written onto the endpoint's binding object and are not restored
                // after the call.
                Proxy.Endpoint.Binding.CloseTimeout = System.TimeSpan.FromMinutes(3);
                Proxy.Endpoint.Binding.OpenTimeout = System.TimeSpan.FromMinutes(3);
                Proxy.Endpoint.Binding.ReceiveTimeout = System.TimeSpan.FromMinutes(3);
                Proxy.Endpoint.Binding.SendTimeout = System.TimeSpan.FromMinutes(3);
                
                // Called once and returned at once, so the while condition is not reached on a
                // normal return; an exception from this call leaves the method uncaught here.
                var ret = Proxy.AccountActivitySelectLastCountByProdKey(productKey, count);

                return ret;
            }
            while (this.ResetChannelFactory());
            return null;
        }

        /// <summary>
        /// The contract declares no fault contract for ActivateMachine; the result is null when the
        /// factory is disabled.
        /// </summary>
        public Zalterix.ProductRegistration.Data.ProductAccountInfo ActivateMachine(string machineToken, string computerName, string computerDomainName, string productKey)
        {
            Debug.WriteLine("ActivateMachine");

            Zalterix.ProductRegistration.Data.ProductAccountInfo pai = null;
            do
            {
                if (this.FactoryDisabled)
                {
                    return null;
                }
                
                Proxy.RetryAction(() => pai = Proxy.ActivateMachine(machineToken, computerName, computerDomainName, productKey));
            }
            while (this.ResetChannelFactory());
            return pai;
        }

        /// <summary>
        /// Adds a product id to ActivateMachine's arguments and, unlike its neighbours, writes no
        /// debug trace.
        /// </summary>
        public Zalterix.ProductRegistration.Data.ProductAccountInfo ActivateMachineProdId(string machineToken, string computerName, string computerDomainName, string productKey, int productId)
        {
            Zalterix.ProductRegistration.Data.ProductAccountInfo pai = null;
            do
            {
                if (this.FactoryDisabled)
                {
                    return null;
                }
                
                Proxy.RetryAction(() => pai = Proxy.ActivateMachineProdId(machineToken, computerName, computerDomainName, productKey, productId));
            }
            while (this.ResetChannelFactory());
            return pai;
        }

        public int SaveAccountActivation(Zalterix.ProductRegistration.Data.ProductAccountInfo pai)
        {
            Debug.WriteLine("SaveAccountActivation");

            // Starts at 0, which is also what a disabled factory returns, so callers see 0 in both
            // cases.
            int id = 0;
            do
            {
                if (this.FactoryDisabled)
                {
                    return 0;
                }

                Proxy.RetryAction(() => id = Proxy.SaveAccountActivation(pai));
            }
            while (this.ResetChannelFactory());
            return id;
        }

        /// <summary>
        /// Returns the account info the service sends back for the deactivated machine.
        /// </summary>
        public Zalterix.ProductRegistration.Data.ProductAccountInfo DeactivateMachine(string machineToken, string productKey)
        {
            Debug.WriteLine("DeactivateMachine");

            Zalterix.ProductRegistration.Data.ProductAccountInfo pai = null;
            do
            {
                if (this.FactoryDisabled)
                {
                    return null;
                }

                Proxy.RetryAction(() => pai = Proxy.DeactivateMachine(machineToken, productKey));
            }
            while (this.ResetChannelFactory());
            return pai;
        }

        /// <summary>
        /// Same as DeactivateMachine with an added product id.
        /// </summary>
        public Zalterix.ProductRegistration.Data.ProductAccountInfo DeactivateMachineByProdKey(string machineToken, string productKey, int prodId)
        {
            Debug.WriteLine("DeactivateMachineByProdKey");

            Zalterix.ProductRegistration.Data.ProductAccountInfo pai = null;
            do
            {
                if (this.FactoryDisabled)
                {
                    return null;
                }

                Proxy.RetryAction(() => pai = Proxy.DeactivateMachineByProdKey(machineToken, productKey, prodId));
            }
            while (this.ResetChannelFactory());
            return pai;
        }

        /// <summary>
        /// Returns one product account for a database id, or null.
        /// </summary>
        public Zalterix.ProductRegistration.Data.ProductAccount SelectProductAccountByDbId(string dbId)
        {
            Debug.WriteLine("SelectProductAccountByDbId");

            Zalterix.ProductRegistration.Data.ProductAccount pai = null;
            do
            {
                if (this.FactoryDisabled)
                {
                    return null;
                }

                Proxy.RetryAction(() => pai = Proxy.SelectProductAccountByDbId(dbId));
            }
            while (this.ResetChannelFactory());
            return pai;
        }

        /// <summary>
        /// Looks up the product account by product key instead of database id.
        /// </summary>
        public Zalterix.ProductRegistration.Data.ProductAccount SelectProductAccountByProdKey(string productKey)
        {
            Debug.WriteLine("SelectProductAccountByProdKey");

            Zalterix.ProductRegistration.Data.ProductAccount pai = null;
            do
            {
                if (this.FactoryDisabled)
                {
                    return null;
                }

                Proxy.RetryAction(() => pai = Proxy.SelectProductAccountByProdKey(productKey));
            }
            while (this.ResetChannelFactory());
            return pai;
        }

        /// <summary>
        /// Returns every product account for a database id as an array, or null.
        /// </summary>
        public Zalterix.ProductRegistration.Data.ProductAccount[] SelectAllProductAccountByDbId(string dbId)
        {
            Debug.WriteLine("SelectAllProductAccountByDbId");

            Zalterix.ProductRegistration.Data.ProductAccount[] pai = null;
            do
            {
                if (this.FactoryDisabled)
                {
                    return null;
                }

                Proxy.RetryAction(() => pai = Proxy.SelectAllProductAccountByDbId(dbId));
            }
            while (this.ResetChannelFactory());
            return pai;
        }

        /// <summary>
        /// Passes product id and search text to the service for filtering; no filtering happens
        /// here.
        /// </summary>
        public Zalterix.ProductRegistration.Data.ProductAccount[] SelectFilterByProductId(int prodId, string search)
        {
            Debug.WriteLine("SelectFilterByProductId");

            Zalterix.ProductRegistration.Data.ProductAccount[] pai = null;
            do
            {
                if (this.FactoryDisabled)
                {
                    return null;
                }

                Proxy.RetryAction(() => pai = Proxy.SelectFilterByProductId(prodId, search));
            }
            while (this.ResetChannelFactory());
            return pai;
        }

        /// <summary>
        /// Sends a step name and a note; void, so nothing is reported back.
        /// </summary>
        public void AddScriptRunStatus(string step, string note)
        {
            do
            {
                if (this.FactoryDisabled)
                {
                    return;
                }

                Proxy.RetryAction(() => Proxy.AddScriptRunStatus(step, note));
            }
            while (this.ResetChannelFactory());
        }

        /// <summary>
        /// Takes no arguments and returns all licences, or null.
        /// </summary>
        public Zalterix.Object.PantoneLiveLicense[] SelectPantoneLiveLicenseAll()
        {
            Zalterix.Object.PantoneLiveLicense[] myPantoneLiveLicense = null;
            do
            {
                if (this.FactoryDisabled)
                {
                    return myPantoneLiveLicense;
                }

                Proxy.RetryAction(() => myPantoneLiveLicense = Proxy.SelectPantoneLiveLicenseAll());
            }
            while (this.ResetChannelFactory());
            return myPantoneLiveLicense;
        }

        /// <summary>
        /// Looks a licence up by its id.
        /// </summary>
        public Zalterix.Object.PantoneLiveLicense SelectPantoneLiveLicenseById(int id)
        {
            Zalterix.Object.PantoneLiveLicense myPantoneLiveLicense = null;
            do
            {
                if (this.FactoryDisabled)
                {
                    return myPantoneLiveLicense;
                }

                Proxy.RetryAction(() => myPantoneLiveLicense = Proxy.SelectPantoneLiveLicenseById(id));
            }
            while (this.ResetChannelFactory());
            return myPantoneLiveLicense;
        }

        /// <summary>
        /// Looks a licence up by user id rather than licence id.
        /// </summary>
        public Zalterix.Object.PantoneLiveLicense SelectPantoneLiveLicenseByUserId(int userId)
        {
            Zalterix.Object.PantoneLiveLicense myPantoneLiveLicense = null;
            do
            {
                if (this.FactoryDisabled)
                {
                    return myPantoneLiveLicense;
                }

                Proxy.RetryAction(() => myPantoneLiveLicense = Proxy.SelectPantoneLiveLicenseByUserId(userId));
            }
            while (this.ResetChannelFactory());
            return myPantoneLiveLicense;
        }

        public int SavePantoneLiveLicense(Zalterix.Object.PantoneLiveLicense pantoneLiveLicense)
        {
            // Returns 0 when the factory is disabled, otherwise the service's int.
            int ret = 0;
            do
            {
                if (this.FactoryDisabled)
                {
                    return 0;
                }

                Proxy.RetryAction(() => ret = Proxy.SavePantoneLiveLicense(pantoneLiveLicense));
            }
            while (this.ResetChannelFactory());
            return ret;
        }

        /// <summary>
        /// Deletes a licence by id and reports nothing back.
        /// </summary>
        public void DeletePantoneLiveLicense(int id)
        {
            do
            {
                if (this.FactoryDisabled)
                {
                    return;
                }
                
                Proxy.RetryAction(() => Proxy.DeletePantoneLiveLicense(id));
            }
            while (this.ResetChannelFactory());
            return;
        }

        public string ActivateAutoAgent(Zalterix.Object.DatabaseInfo databaseInfo, string machineToken, string machineName)
        {
            // Starts as an empty string, but a disabled factory returns null instead, so null
            // means disabled and empty means no pass stored a value.
            string ret = string.Empty;
            do
            {
                if (this.FactoryDisabled)
                {
                    return null;
                }

                Proxy.RetryAction(() => ret = Proxy.ActivateAutoAgent(databaseInfo.ToChromaQA(), machineToken, machineName));
            }
            while (this.ResetChannelFactory());
            return ret;
        }

        /// <summary>
        /// Converts databaseInfo like the other ChromaQA calls and returns nothing.
        /// </summary>
        public void DeactivateAutoAgent(Zalterix.Object.DatabaseInfo databaseInfo, string machineToken)
        {
            do
            {
                if (this.FactoryDisabled)
                {
                    return;
                }

                Proxy.RetryAction(() => Proxy.DeactivateAutoAgent(databaseInfo.ToChromaQA(), machineToken));
            }
            while (this.ResetChannelFactory());
        }
    }
}
