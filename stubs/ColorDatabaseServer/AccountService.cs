// Stand-in for the colour database server: the account service. Its activation and licence
// answers always say "not activated": a licence server's stand-in activates nothing, and no
// setting, file or call changes that.
namespace ColorDatabaseServer
{
    using System;
    using System.Linq;
    using Zalterix.Object;
    using Zalterix.ProductRegistration.Data;
    using Zalterix.Proxy.AccountService;

    internal sealed class AccountService : ServiceBase, IAccountService
    {
        /// <summary>
        /// ErrorCode 1: the product key is not known (the program then shows "0 activations left"
        /// and that the key does not exist).
        /// </summary>
        private const int NoSuchProductKey = 1;

        /// <summary>
        /// ErrorCode 6: deactivation failed (nothing was activated).
        /// </summary>
        private const int DeactivationFailed = 6;

        private const string NotActivatedMessage = "This server activates no product.";

        public AccountService(Database db) : base(db)
        {
        }

        private static ProductAccountInfo NotActivated()
        {
            return new ProductAccountInfo { IsError = true, ErrorCode = NoSuchProductKey, Message = NotActivatedMessage };
        }

        public ProductAccountInfo GetAccountActivation(string machineToken, string productKey, string databaseId)
        {
            return NotActivated();
        }

        public ProductAccountInfo GetAccountActivationByDbId(string dbId, string machineToken)
        {
            return NotActivated();
        }

        public ProductAccountInfo GetAccountActivationByProdId(string machineToken, string productKey, int productId)
        {
            return NotActivated();
        }

        public ProductAccountInfo GetAccountActivationByDbIdProdId(string dbId, string machineToken, int productId)
        {
            return NotActivated();
        }

        /// <summary>
        /// Refused: the answer names the key it was asked about, with no activation.
        /// </summary>
        public ProductAccountInfo ActivateMachine(string machineToken, string computerName, string computerDomainName, string productKey)
        {
            ProductAccountInfo info = NotActivated();
            info.ProductAccount = new ProductAccount { ProductKey = productKey };
            return info;
        }

        public ProductAccountInfo ActivateMachineProdId(string machineToken, string computerName, string computerDomainName, string productKey, int productId)
        {
            return ActivateMachine(machineToken, computerName, computerDomainName, productKey);
        }

        /// <summary>
        /// Nothing is activated, so nothing is saved.
        /// </summary>
        public int SaveAccountActivation(ProductAccountInfo pai)
        {
            throw new System.ServiceModel.FaultException(NotActivatedMessage);
        }

        /// <summary>
        /// Nothing is activated: the answer is "deactivation failed", with an empty activation
        /// that holds no generated user.
        /// </summary>
        public ProductAccountInfo DeactivateMachine(string machineToken, string productKey)
        {
            return new ProductAccountInfo
            {
                IsError = true,
                ErrorCode = DeactivationFailed,
                Message = NotActivatedMessage,
                AccountActivation = new AccountActivation { MachineToken = machineToken, ProductKey = productKey, Active = false },
            };
        }

        public ProductAccountInfo DeactivateMachineByProdKey(string machineToken, string productKey, int prodId)
        {
            return DeactivateMachine(machineToken, productKey);
        }

        public ProductAccount SelectProductAccountByDbId(string dbId)
        {
            return null;
        }

        public ProductAccount SelectProductAccountByProdKey(string productKey)
        {
            return null;
        }

        public ProductAccount[] SelectAllProductAccountByDbId(string dbId)
        {
            return new ProductAccount[0];
        }

        public ProductAccount[] SelectFilterByProductId(int prodId, string search)
        {
            return new ProductAccount[0];
        }

        public AdminSettings SelectAdminSettings(ChromaQA myChromaQa)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                FieldType[] fields = Db.FieldTypes.All.OrderBy(f => f.Position).Select(Database.Copy).ToArray();
                return new AdminSettings
                {
                    Groups = Db.Groups.All.Select(Database.Copy).ToArray(),
                    Roles = Db.Roles.All.Select(Database.Copy).ToArray(),
                    Users = Db.Users.All.Select(u => UserService.Out(Db, u)).ToArray(),
                    WAUsers = Db.WebAnalyticsUsers.All.Select(WebAnalyticsUserService.Out).ToArray(),
                    Preferences = GlobalPreferenceService.Current(Db),
                    Tolerances = GlobalToleranceService.Current(Db),
                    JobFields = fields.Where(f => f.JobFieldType != JobFieldType.COLORSTANDARD_FIELD).ToArray(),
                    ColorFields = fields.Where(f => f.JobFieldType == JobFieldType.COLORSTANDARD_FIELD).ToArray(),
                    ScoreCards = Db.ScoreCards.All.Select(Database.Copy).ToArray(),
                    ColorDriveData = new JobCustomFieldData
                    {
                        AccountGuid = myChromaQa.AccountGUID,
                        JobCustomFieldMap = Database.Copy(Db.JobCustomFieldMaps.All.FirstOrDefault()),
                        FieldTypes = fields,
                    },
                };
            }
        }

        /// <summary>
        /// The calibration record of a device (one per serial number).
        /// </summary>
        public DeviceCalibration SelectDeviceCalibration(ChromaQA myChromaQa, string serialNum)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                return Database.Copy(Db.DeviceCalibrations.All.FirstOrDefault(d => d.SerialNumber == serialNum));
            }
        }

        /// <summary>
        /// Keeps that the device was calibrated now (the program saves the record after each
        /// calibration it asked for).
        /// </summary>
        public void SaveDeviceCalibration(ChromaQA myChromaQa, DeviceCalibration deviceCalibration)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                DeviceCalibration stored = Db.DeviceCalibrations.All.FirstOrDefault(d => d.SerialNumber == deviceCalibration.SerialNumber);
                deviceCalibration.Id = stored?.Id ?? 0;
                deviceCalibration.LastCalibrationDate = DateTime.Now;
                Db.DeviceCalibrations.Put(deviceCalibration);
            }
        }

        public void DeleteDeviceCalibration(ChromaQA myChromaQa, string serialNumber)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                Db.DeviceCalibrations.DeleteWhere(d => d.SerialNumber == serialNumber);
            }
        }

        /// <summary>
        /// Deletes a spectro check by its id.
        /// </summary>
        public void DeleteDeviceCalibrationById(ChromaQA myChromaQa, int id)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                Db.SpectroChecks.Delete(id);
            }
        }

        /// <summary>
        /// Keeps a spectro check (each check is a record of its own) and returns its id.
        /// </summary>
        public int SaveSpectroCheck(ChromaQA myChromaQa, DeviceCalibration deviceCalibration)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                return Db.SpectroChecks.Put(deviceCalibration);
            }
        }

        public DeviceCalibration[] SelectAllSpectroCheck(ChromaQA myChromaQa)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                return Db.SpectroChecks.All.Select(Database.Copy).ToArray();
            }
        }

        public int Add(ChromaQA myChromaQa, Account myAccount) { throw new NotImplementedException(); }
        public void Delete(ChromaQA myChromaQa, int accountId) { throw new NotImplementedException(); }
        public void Update(ChromaQA myChromaQa, Account myAccount) { throw new NotImplementedException(); }
        public Account Select(ChromaQA myChromaQa, int accountId) { throw new NotImplementedException(); }
        public Account[] SelectAll(ChromaQA myChromaQa) { throw new NotImplementedException(); }
        public int Verify(ChromaQA myChromaQa, string accountGuid) { throw new NotImplementedException(); }
        public void RecordAccountActivationActivity(ProductAccountInfo pai) { throw new NotImplementedException(); }
        public AccountActivity[] AccountActivitySelectLastCountByProdKey(string productKey, int count) { throw new NotImplementedException(); }
        public void AddScriptRunStatus(string step, string note) { throw new NotImplementedException(); }
        public PantoneLiveLicense[] SelectPantoneLiveLicenseAll() { throw new NotImplementedException(); }
        public PantoneLiveLicense SelectPantoneLiveLicenseById(int id) { throw new NotImplementedException(); }
        public PantoneLiveLicense SelectPantoneLiveLicenseByUserId(int userId) { throw new NotImplementedException(); }
        public int SavePantoneLiveLicense(PantoneLiveLicense pantoneLiveLicense) { throw new NotImplementedException(); }
        public void DeletePantoneLiveLicense(int id) { throw new NotImplementedException(); }
        public string ActivateAutoAgent(ChromaQA myChromaQa, string machineToken, string machineName) { throw new NotImplementedException(); }
        public void DeactivateAutoAgent(ChromaQA myChromaQa, string machineToken) { throw new NotImplementedException(); }
    }
}
