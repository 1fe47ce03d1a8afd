// Stand-in for the colour database server: the services of the admin settings (groups, roles,
// score cards, web analytics users, preferences, tolerances, job and colour fields, ink cups,
// anilox tables, OpenColor servers, process colour profiles), notifications and ink correction.
namespace ColorDatabaseServer
{
    using System;
    using System.Linq;
    using System.Net;
    using System.ServiceModel;
    using Zalterix.Object;
    using Zalterix.Object.Notification.Teams;
    using Zalterix.Object.SmartInk;

    internal sealed class GroupService : ServiceBase, Zalterix.Proxy.GroupService.IGroupService
    {
        public GroupService(Database db) : base(db) { }

        public void Add(ChromaQA myChromaQa, Group myGroup)
        {
            lock (Db.Sync) { Caller(myChromaQa); Db.Groups.Add(myGroup); }
        }

        public void Update(ChromaQA myChromaQa, Group myGroup)
        {
            lock (Db.Sync) { Caller(myChromaQa); Db.Groups.Put(myGroup); }
        }

        public void Delete(ChromaQA myChromaQa, int groupId)
        {
            lock (Db.Sync) { Caller(myChromaQa); Db.Groups.Delete(groupId); }
        }

        public Group Select(ChromaQA myChromaQa, int groupId) { throw new NotImplementedException(); }

        public Group[] SelectAll(ChromaQA myChromaQa)
        {
            lock (Db.Sync) { Caller(myChromaQa); return Db.Groups.All.Select(Database.Copy).ToArray(); }
        }
    }

    internal sealed class RoleService : ServiceBase, Zalterix.Proxy.RoleService.IRoleService
    {
        public RoleService(Database db) : base(db) { }

        public int Add(ChromaQA myChromaQa, Role myRole)
        {
            lock (Db.Sync) { Caller(myChromaQa); return Db.Roles.Add(myRole); }
        }

        public void Update(ChromaQA myChromaQa, Role myRole)
        {
            lock (Db.Sync) { Caller(myChromaQa); Db.Roles.Put(myRole); }
        }

        public void Delete(ChromaQA myChromaQa, int roleId)
        {
            lock (Db.Sync) { Caller(myChromaQa); Db.Roles.Delete(roleId); }
        }

        public System.Data.DataSet Select(ChromaQA myChromaQa, int pageIndex, int pageSize, string sortColumn, bool sortAscending) { throw new NotImplementedException(); }

        /// <summary>
        /// The roles, each with the number of users that hold it.
        /// </summary>
        public Role[] SelectAll(ChromaQA myChromaQa)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                Role[] roles = Db.Roles.All.Select(Database.Copy).ToArray();
                foreach (Role role in roles)
                    role.Users = Db.Users.All.Count(u => u.Roles != null && u.Roles.Any(r => r != null && r.Id == role.Id));
                return roles;
            }
        }
    }

    internal sealed class ScoreCardService : ServiceBase, Zalterix.Proxy.ScoreCardService.IScoreCardService
    {
        public ScoreCardService(Database db) : base(db) { }

        public void Update(ChromaQA myChromaQa, ScoreCard myScoreCard)
        {
            lock (Db.Sync) { Caller(myChromaQa); Db.ScoreCards.Put(myScoreCard); }
        }

        public int Add(ChromaQA myChromaQa, ScoreCard myScoreCard)
        {
            lock (Db.Sync) { Caller(myChromaQa); return Db.ScoreCards.Add(myScoreCard); }
        }

        public void Delete(ChromaQA myChromaQa, int scoreCardId)
        {
            lock (Db.Sync) { Caller(myChromaQa); Db.ScoreCards.Delete(scoreCardId); }
        }

        public ScoreCard[] SelectAll(ChromaQA myChromaQa)
        {
            lock (Db.Sync) { Caller(myChromaQa); return Db.ScoreCards.All.Select(Database.Copy).ToArray(); }
        }

        public ScoreCard Select(ChromaQA myChromaQa, int scoreCardId) { throw new NotImplementedException(); }
    }

    internal sealed class WebAnalyticsUserService : ServiceBase, Zalterix.Proxy.WebAnalyticsUserService.IWebAnalyticsUserService
    {
        public WebAnalyticsUserService(Database db) : base(db) { }

        /// <summary>
        /// A web analytics user as handed out: without its password.
        /// </summary>
        internal static WebAnalyticsUser Out(WebAnalyticsUser stored)
        {
            WebAnalyticsUser user = Database.Copy(stored);
            if (user != null)
                user.Password = null;
            return user;
        }

        public int Add(ChromaQA myChromaQa, WebAnalyticsUser myUser)
        {
            lock (Db.Sync) { Caller(myChromaQa); return Db.WebAnalyticsUsers.Add(myUser); }
        }

        public void Delete(ChromaQA myChromaQa, int userId)
        {
            lock (Db.Sync) { Caller(myChromaQa); Db.WebAnalyticsUsers.Delete(userId); }
        }

        public WebAnalyticsUser[] SelectAll(ChromaQA myChromaQa)
        {
            lock (Db.Sync) { Caller(myChromaQa); return Db.WebAnalyticsUsers.All.Select(Out).ToArray(); }
        }

        public WebAnalyticsUser[] SelectAllByUserType(ChromaQA myChromaQa, int userType)
        {
            lock (Db.Sync) { Caller(myChromaQa); return Db.WebAnalyticsUsers.All.Where(u => u.IsChromaQALite == userType).Select(Out).ToArray(); }
        }

        /// <summary>
        /// Replaces the user; an empty password keeps the stored one.
        /// </summary>
        public void Update(ChromaQA myChromaQa, WebAnalyticsUser myUser)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                WebAnalyticsUser stored = Db.WebAnalyticsUsers.Get(myUser.Id);
                if (stored != null && string.IsNullOrEmpty(myUser.Password))
                    myUser.Password = stored.Password;
                Db.WebAnalyticsUsers.Put(myUser);
            }
        }

        public WebAnalyticsUser AddGenUser(ChromaQA myChromaQa, string userName, string password, int userType) { throw new NotImplementedException(); }
        public WebAnalyticsUser GetUser(ChromaQA myChromaQa, string username, string password, bool showPassword) { throw new NotImplementedException(); }
        public void Online(ChromaQA myChromaQa) { throw new NotImplementedException(); }
        public int SelectUserIdFromLoginCredentials(ChromaQA myChromaQa, string userName, string password) { throw new NotImplementedException(); }
        public void ResetPassword(ChromaQA myChromaQa, int userId, string password) { throw new NotImplementedException(); }
        public WebAnalyticsUser Select(ChromaQA myChromaQa, int userId) { throw new NotImplementedException(); }
    }

    internal sealed class GlobalPreferenceService : ServiceBase, Zalterix.Proxy.GlobalPreferenceService.IGlobalPreferenceService
    {
        public GlobalPreferenceService(Database db) : base(db) { }

        /// <summary>
        /// The stored preferences of the database (one record); a new GlobalPreference until one
        /// is stored.
        /// </summary>
        internal static GlobalPreference Current(Database db)
        {
            return Database.Copy(db.Preferences.All.FirstOrDefault()) ?? new GlobalPreference();
        }

        private void Store(Action<GlobalPreference> change)
        {
            GlobalPreference pref = Current(Db);
            change(pref);
            pref.Id = Db.Preferences.All.FirstOrDefault()?.Id ?? 0;
            Db.Preferences.Put(pref);
        }

        public GlobalPreference Select(ChromaQA myChromaQa)
        {
            lock (Db.Sync) { Caller(myChromaQa); return Current(Db); }
        }

        public GlobalPreference SelectDefault(ChromaQA myChromaQa)
        {
            lock (Db.Sync) { Caller(myChromaQa); return new GlobalPreference(); }
        }

        /// <summary>
        /// Replaces the preferences; the account preferences, which are sent on their own, stay.
        /// </summary>
        public void Update(ChromaQA myChromaQa, GlobalPreference myGlobalPreference)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                GlobalPreference stored = Db.Preferences.All.FirstOrDefault();
                var accountPreferences = typeof(GlobalPreference).GetProperty("AccountPreferences");
                if (accountPreferences != null && stored != null)
                    accountPreferences.SetValue(myGlobalPreference, accountPreferences.GetValue(stored));
                myGlobalPreference.Id = stored?.Id ?? 0;
                Db.Preferences.Put(myGlobalPreference);
            }
        }

        /// <summary>
        /// Keeps the account preferences text (the program reads it back from the preferences'
        /// AccountPreferences where GlobalPreference has that member).
        /// </summary>
        public void UpdateAccountPreferences(ChromaQA myChromaQa, string accountPreferences)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                Store(pref => typeof(GlobalPreference).GetProperty("AccountPreferences")?.SetValue(pref, accountPreferences));
            }
        }

        public void UpdateProcessDeltaEFormula(ChromaQA myChromaQa, DeltaEFormulaInfo info)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                Store(pref =>
                {
                    pref.ProcessDeltaEFormulaType = info.FormulaType;
                    pref.ProcessCMCRatio = info.CMCRatio;
                    pref.ProcessDE2000KFactors = info.DE2000KFactors;
                    pref.ProcessDeltaEFormulaLocked = info.FormulaLocked;
                    pref.ProcessCMCRatioLocked = info.CMCRatioLocked;
                    pref.ProcessDE2000KFactorsLocked = info.DE2000KFactorsLocked;
                });
            }
        }

        public void UpdateSpotDeltaEFormula(ChromaQA myChromaQa, DeltaEFormulaInfo info)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                Store(pref =>
                {
                    pref.SpotDeltaEFormulaType = info.FormulaType;
                    pref.SpotCMCRatio = info.CMCRatio;
                    pref.SpotDE2000KFactors = info.DE2000KFactors;
                    pref.SpotDeltaEFormulaLocked = info.FormulaLocked;
                    pref.SpotCMCRatioLocked = info.CMCRatioLocked;
                    pref.SpotDE2000KFactorsLocked = info.DE2000KFactorsLocked;
                });
            }
        }

        public void UpdateG7DeltaEFormula(ChromaQA myChromaQa, DeltaEFormulaInfo info)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                Store(pref =>
                {
                    pref.G7DeltaEFormulaType = info.FormulaType;
                    pref.G7CMCRatio = info.CMCRatio;
                    pref.G7DE2000KFactors = info.DE2000KFactors;
                    pref.G7DeltaEFormulaLocked = info.FormulaLocked;
                    pref.G7CMCRatioLocked = info.CMCRatioLocked;
                    pref.G7DE2000KFactorsLocked = info.DE2000KFactorsLocked;
                });
            }
        }

        public DeltaEFormulaInfo SelectProcessDeltaEFormula(ChromaQA myChromaQa) { throw new NotImplementedException(); }
        public DeltaEFormulaInfo SelectSpotDeltaEFormula(ChromaQA myChromaQa) { throw new NotImplementedException(); }
        public DeltaEFormulaInfo SelectG7DeltaEFormula(ChromaQA myChromaQa) { throw new NotImplementedException(); }
    }

    internal sealed class GlobalToleranceService : ServiceBase, Zalterix.Proxy.GlobalToleranceService.IGlobalToleranceService
    {
        public GlobalToleranceService(Database db) : base(db) { }

        /// <summary>
        /// The stored tolerances of the database (one record); a new GlobalTolerance until one is
        /// stored.
        /// </summary>
        internal static GlobalTolerance Current(Database db)
        {
            return Database.Copy(db.Tolerances.All.FirstOrDefault()) ?? new GlobalTolerance();
        }

        public void Update(ChromaQA myChromaQa, GlobalTolerance myTolerance)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                myTolerance.Id = Db.Tolerances.All.FirstOrDefault()?.Id ?? 0;
                Db.Tolerances.Put(myTolerance);
            }
        }

        public GlobalTolerance Select(ChromaQA myChromaQa)
        {
            lock (Db.Sync) { Caller(myChromaQa); return Current(Db); }
        }

        public GlobalTolerance SelectDefault(ChromaQA myChromaQa) { throw new NotImplementedException(); }
    }

    /// <summary>
    /// The job fields and colour fields (FieldType), and the map of job fields to the job's
    /// custom field columns.
    /// </summary>
    internal sealed class FieldTypeService : ServiceBase, Zalterix.Proxy.FieldTypeService.IFieldTypeService
    {
        public FieldTypeService(Database db) : base(db) { }

        public int Add(ChromaQA myChromaQa, FieldType myCustomJobField)
        {
            lock (Db.Sync) { Caller(myChromaQa); return Db.FieldTypes.Add(myCustomJobField); }
        }

        public void Update(ChromaQA myChromaQa, FieldType myCustomJobField)
        {
            lock (Db.Sync) { Caller(myChromaQa); Db.FieldTypes.Put(myCustomJobField); }
        }

        public void Delete(ChromaQA myChromaQa, int customJobFieldId)
        {
            lock (Db.Sync) { Caller(myChromaQa); Db.FieldTypes.Delete(customJobFieldId); }
        }

        /// <summary>
        /// The job fields, in their positions.
        /// </summary>
        public FieldType[] SelectAll(ChromaQA myChromaQa)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                return Db.FieldTypes.All.Where(f => f.JobFieldType != JobFieldType.COLORSTANDARD_FIELD)
                    .OrderBy(f => f.Position).Select(Database.Copy).ToArray();
            }
        }

        public FieldType[] SelectAllColorFields(ChromaQA myChromaQa)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                return Db.FieldTypes.All.Where(f => f.JobFieldType == JobFieldType.COLORSTANDARD_FIELD)
                    .OrderBy(f => f.Position).Select(Database.Copy).ToArray();
            }
        }

        /// <summary>
        /// xml: the fields (a FieldType array written by the XmlSerializer) with their new
        /// positions; each stored field named there takes its position.
        /// </summary>
        public void UpdatePositions(ChromaQA myChromaQa, string xml)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                FieldType[] fields = Zalterix.Utility.Utility.FromXml<FieldType[]>(xml);
                if (fields == null)
                    throw new FaultException("The field positions could not be read");
                foreach (FieldType field in fields)
                {
                    FieldType stored = Db.FieldTypes.Get(field.Id);
                    if (stored != null)
                        stored.Position = field.Position;
                }
                Db.FieldTypes.Save();
            }
        }

        /// <summary>
        /// The field map of the database, and the fields with their own value lists. A job's own
        /// values (getValues) are not kept here, so the job's value record stays empty.
        /// </summary>
        public JobCustomFieldData SelectJobCustomFieldData(ChromaQA myChromaQa, bool getValues, int jobId)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                FieldType[] fields = Db.FieldTypes.All.OrderBy(f => f.Position).Select(Database.Copy).ToArray();
                return new JobCustomFieldData
                {
                    AccountGuid = myChromaQa.AccountGUID,
                    JobId = jobId,
                    JobCustomFieldMap = Database.Copy(Db.JobCustomFieldMaps.All.FirstOrDefault()),
                    FieldTypes = fields,
                };
            }
        }

        public void UpdateJobCustomFieldMap(ChromaQA myChromaQa, JobCustomFieldMap jcfm)
        {
            lock (Db.Sync)
            {
                Caller(myChromaQa);
                jcfm.Id = Db.JobCustomFieldMaps.All.FirstOrDefault()?.Id ?? 0;
                jcfm.ModifiedDate = DateTime.Now;
                Db.JobCustomFieldMaps.Put(jcfm);
            }
        }

        public FieldType Select(ChromaQA myChromaQa, int customJobFieldId) { throw new NotImplementedException(); }
        public int AddJobCustomFieldMap(ChromaQA myChromaQa, JobCustomFieldMap jcfm) { throw new NotImplementedException(); }
        public int AddJobCustomFieldValue(ChromaQA myChromaQa, JobCustomFieldValue jcfv) { throw new NotImplementedException(); }
        public void UpdateJobCustomFieldValue(ChromaQA myChromaQa, JobCustomFieldValue jcfv) { throw new NotImplementedException(); }
        public void DeleteJobCustomFieldJob(ChromaQA myChromaQa, int jobId) { throw new NotImplementedException(); }
    }

    internal sealed class InkCupSizeService : ServiceBase, Zalterix.Proxy.InkCupSizeService.IInkCupSizeService
    {
        public InkCupSizeService(Database db) : base(db) { }

        public InkCupSize[] SelectAll()
        {
            lock (Db.Sync) { Caller(); return Db.InkCupSizes.All.Select(Database.Copy).ToArray(); }
        }

        public InkCupSize Add(InkCupSize inkCupSize)
        {
            lock (Db.Sync) { Caller(); Db.InkCupSizes.Add(inkCupSize); return inkCupSize; }
        }

        public InkCupSize Update(InkCupSize inkCupSize)
        {
            lock (Db.Sync) { Caller(); Db.InkCupSizes.Put(inkCupSize); return inkCupSize; }
        }

        public InkCupSize Delete(InkCupSize inkCupSize)
        {
            lock (Db.Sync) { Caller(); Db.InkCupSizes.Delete(inkCupSize.Id); return inkCupSize; }
        }
    }

    internal sealed class AniloxService : ServiceBase, Zalterix.Proxy.AniloxService.IAniloxService
    {
        public AniloxService(Database db) : base(db) { }

        /// <summary>
        /// The anilox tables shared with one of the caller's groups, and those shared with no
        /// group.
        /// </summary>
        public AniloxLookupTable[] SelectForUser()
        {
            lock (Db.Sync)
            {
                User caller = Caller();
                int[] groups = (caller.Groups ?? new Group[0]).Where(g => g != null).Select(g => g.Id).ToArray();
                return Db.AniloxTables.All.Where(t => t.GroupIds == null || t.GroupIds.Length == 0 || t.GroupIds.Intersect(groups).Any())
                    .Select(Database.Copy).ToArray();
            }
        }

        public AniloxLookupTable Add(AniloxLookupTable aniloxLookupTable)
        {
            lock (Db.Sync)
            {
                Caller();
                aniloxLookupTable.CreateDate = DateTime.Now;
                Db.AniloxTables.Add(aniloxLookupTable);
                return aniloxLookupTable;
            }
        }

        public AniloxLookupTable Update(AniloxLookupTable aniloxLookupTable)
        {
            lock (Db.Sync)
            {
                Caller();
                aniloxLookupTable.ModifiedDate = DateTime.Now;
                Db.AniloxTables.Put(aniloxLookupTable);
                return aniloxLookupTable;
            }
        }

        public AniloxLookupTable Delete(AniloxLookupTable aniloxLookupTable)
        {
            lock (Db.Sync) { Caller(); Db.AniloxTables.Delete(aniloxLookupTable.Id); return aniloxLookupTable; }
        }
    }

    internal sealed class OpenColorService : ServiceBase, Zalterix.Proxy.OpenColorService.IOpenColorService
    {
        public OpenColorService(Database db) : base(db) { }

        public OpenColorServerConfig AddConfig(OpenColorServerConfig config)
        {
            lock (Db.Sync) { Caller(); Db.OpenColorConfigs.Add(config); return config; }
        }

        public void DeleteConfigs(int[] configIds)
        {
            lock (Db.Sync)
            {
                Caller();
                foreach (int id in configIds ?? new int[0])
                    Db.OpenColorConfigs.Delete(id);
            }
        }

        public OpenColorServerConfig UpdateConfig(OpenColorServerConfig config)
        {
            lock (Db.Sync) { Caller(); Db.OpenColorConfigs.Put(config); return config; }
        }

        public OpenColorServerConfig[] GetAll()
        {
            lock (Db.Sync) { Caller(); return Db.OpenColorConfigs.All.Select(Database.Copy).ToArray(); }
        }
    }

    internal sealed class ProcessColorProfileService : ServiceBase, Zalterix.Proxy.ProcessColorProfileService.IProcessColorProfileService
    {
        public ProcessColorProfileService(Database db) : base(db) { }

        public int Create(ProcessColorProfile processColorProfile)
        {
            lock (Db.Sync) { Caller(); return Db.ProcessColorProfiles.Add(processColorProfile); }
        }

        public bool Update(ProcessColorProfile processColorProfile)
        {
            lock (Db.Sync)
            {
                Caller();
                if (Db.ProcessColorProfiles.Get(processColorProfile.Id) == null)
                    return false;
                Db.ProcessColorProfiles.Put(processColorProfile);
                return true;
            }
        }

        public ProcessColorProfile[] GetAll()
        {
            lock (Db.Sync) { Caller(); return Db.ProcessColorProfiles.All.Select(Database.Copy).ToArray(); }
        }

        public void Delete(int processColorProfileId)
        {
            lock (Db.Sync) { Caller(); Db.ProcessColorProfiles.Delete(processColorProfileId); }
        }
    }

    /// <summary>
    /// Alerts: the stand-in has no messaging channel to push SmartInk alerts to (it answers
    /// ServiceUnavailable, which the program only logs), and no alerts to deliver.
    /// </summary>
    internal sealed class NotificationService : ServiceBase, Zalterix.Proxy.NotificationService.INotificationService
    {
        public NotificationService(Database db) : base(db) { }

        public AlertMessage[] GetAlerts()
        {
            lock (Db.Sync) { Caller(); return new AlertMessage[0]; }
        }

        public void ReceivedAlert(int deliveryTargetId)
        {
            lock (Db.Sync) Caller();
        }

        public HttpStatusCode PushSmartInkAlert(BaseSmartInkAlertArgs args)
        {
            lock (Db.Sync) { Caller(); return HttpStatusCode.ServiceUnavailable; }
        }

        public HttpStatusCode PushSmartInkColorantVerificationAlert(ColorantSetValidationAlertArgs args)
        {
            lock (Db.Sync) { Caller(); return HttpStatusCode.ServiceUnavailable; }
        }
    }

    /// <summary>
    /// Ink corrections of the colour books and jobs are kept; the SmartInk engine (ink
    /// formulation, colorant validation, spectral estimation) is not part of the stand-in, and
    /// those calls are refused with a fault.
    /// </summary>
    internal sealed class InkCorrectionService : ServiceBase, Zalterix.Proxy.InkCorrectionService.IInkCorrectionService
    {
        private const string NoEngine = "The SmartInk engine is not available on this server";

        public InkCorrectionService(Database db) : base(db) { }

        public SmartInkResponse RunSmartInk(SmartInkRequest smartInkRequest)
        {
            lock (Db.Sync) Caller();
            throw new FaultException(NoEngine);
        }

        public SmartInkColorantValidationResponse ValidateColorants(SmartInkColorantValidationRequest smartInkColorantValidationRequest)
        {
            lock (Db.Sync) Caller();
            throw new FaultException(NoEngine);
        }

        public SpectralEstimationResponse EstimateSpectral(SpectralEstimationRequest spectralEstimationRequest)
        {
            lock (Db.Sync) Caller();
            throw new FaultException(NoEngine);
        }

        private void Replace(string kind, int ownerId, InkCorrection[] inkCorrs)
        {
            Db.Owned.DeleteWhere(r => r.Kind == kind && r.OwnerId == ownerId);
            foreach (InkCorrection correction in inkCorrs ?? new InkCorrection[0])
                Db.Owned.Add(new OwnedRecord { Kind = kind, OwnerId = ownerId, Xml = Database.ToXml(correction) });
        }

        private InkCorrection[] Owned(Func<OwnedRecord, bool> match)
        {
            return Db.Owned.All.Where(match).Select(r => Database.FromXml<InkCorrection>(r.Xml)).ToArray();
        }

        public void UpdateForBook(ChromaQA myChromaQa, int bookId, InkCorrection[] inkCorrs)
        {
            lock (Db.Sync) { Caller(myChromaQa); Replace("InkCorrection.Book", bookId, inkCorrs); }
        }

        public void UpdateForJob(ChromaQA myChromaQa, int jobId, InkCorrection[] inkCorrs)
        {
            lock (Db.Sync) { Caller(myChromaQa); Replace("InkCorrection.Job", jobId, inkCorrs); }
        }

        /// <summary>
        /// The ink corrections of every colour book (the standards).
        /// </summary>
        public InkCorrection[] SelectForStandards(ChromaQA myChromaQa)
        {
            lock (Db.Sync) { Caller(myChromaQa); return Owned(r => r.Kind == "InkCorrection.Book"); }
        }

        public InkCorrection[] SelectForJob(ChromaQA myChromaQa, int jobId)
        {
            lock (Db.Sync) { Caller(myChromaQa); return Owned(r => r.Kind == "InkCorrection.Job" && r.OwnerId == jobId); }
        }

        public void Add(ChromaQA myChromaQa, InkCorrection[] inkCorrs) { throw new NotImplementedException(); }
        public void DeleteForBook(ChromaQA myChromaQa, int bookId) { throw new NotImplementedException(); }
        public void DeleteForJob(ChromaQA myChromaQa, int jobId) { throw new NotImplementedException(); }
        public InkCorrection[] SelectForBook(ChromaQA myChromaQa, int bookId) { throw new NotImplementedException(); }
    }
}
