// Stand-in for the colour database server: the store that every service of the stand-in shares.
// Each kind of record is a table of its own; every change is written to <folder>/<table>.xml when
// the server was given a data folder, and read back from there when it starts.
namespace ColorDatabaseServer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Xml;
    using Zalterix.Object;

    /// <summary>
    /// One table of records, keyed by the id that the table hands out.
    /// </summary>
    internal sealed class Table<T> where T : class
    {
        private readonly Database _db;
        private readonly string _name;
        private readonly Func<T, int> _getId;
        private readonly Action<T, int> _setId;
        private readonly SortedDictionary<int, T> _rows = new SortedDictionary<int, T>();
        private int _nextId = 1;

        public Table(Database db, string name, Func<T, int> getId, Action<T, int> setId)
        {
            _db = db;
            _name = name;
            _getId = getId;
            _setId = setId;
            foreach (T row in db.Load<List<T>>(name) ?? new List<T>())
            {
                _rows[getId(row)] = row;
                _nextId = Math.Max(_nextId, getId(row) + 1);
            }
        }

        public IEnumerable<T> All => _rows.Values;

        /// <summary>
        /// Stores a new record under the next id and returns that id.
        /// </summary>
        public int Add(T row)
        {
            int id = _nextId++;
            _setId(row, id);
            _rows[id] = row;
            Save();
            return id;
        }

        public T Get(int id)
        {
            T row;
            return _rows.TryGetValue(id, out row) ? row : null;
        }

        /// <summary>
        /// Replaces the record with the same id; a record the table does not hold is added.
        /// </summary>
        public int Put(T row)
        {
            int id = _getId(row);
            if (id <= 0 || !_rows.ContainsKey(id))
                return Add(row);
            _rows[id] = row;
            Save();
            return id;
        }

        public bool Delete(int id)
        {
            bool removed = _rows.Remove(id);
            if (removed)
                Save();
            return removed;
        }

        public int DeleteWhere(Func<T, bool> match)
        {
            int[] ids = _rows.Where(r => match(r.Value)).Select(r => r.Key).ToArray();
            foreach (int id in ids)
                _rows.Remove(id);
            if (ids.Length > 0)
                Save();
            return ids.Length;
        }

        public void Save()
        {
            _db.Store(_name, _rows.Values.ToList());
        }
    }

    /// <summary>
    /// A lock that a user holds on a job, colour book, colour bar or colour library.
    /// </summary>
    [DataContract]
    internal sealed class LockEntry
    {
        [DataMember] public int Id { get; set; }
        [DataMember] public string Kind { get; set; }
        [DataMember] public int ItemId { get; set; }
        [DataMember] public string UserName { get; set; }
    }

    /// <summary>
    /// A record that belongs to one owner (a job or book) and is stored as it came.
    /// </summary>
    [DataContract]
    internal sealed class OwnedRecord
    {
        [DataMember] public int Id { get; set; }
        [DataMember] public string Kind { get; set; }
        [DataMember] public int OwnerId { get; set; }
        [DataMember] public string Xml { get; set; }
    }

    internal sealed class Database
    {
        private readonly string _folder;

        /// <summary>
        /// Every service call runs under this lock, so the tables see one call at a time.
        /// </summary>
        public readonly object Sync = new object();

        public Database(string folder)
        {
            _folder = folder;
            if (_folder != null)
                Directory.CreateDirectory(_folder);

            Users = new Table<User>(this, "Users", r => r.Id, (r, id) => r.Id = id);
            Groups = new Table<Group>(this, "Groups", r => r.Id, (r, id) => r.Id = id);
            Roles = new Table<Role>(this, "Roles", r => r.Id, (r, id) => r.Id = id);
            WebAnalyticsUsers = new Table<WebAnalyticsUser>(this, "WebAnalyticsUsers", r => r.Id, (r, id) => r.Id = id);
            Jobs = new Table<Job>(this, "Jobs", r => r.Id, (r, id) => r.Id = id);
            ColorBooks = new Table<ColorBook>(this, "ColorBooks", r => r.Id, (r, id) => r.Id = id);
            Colors = new Table<MainColor>(this, "Colors", r => r.Id, (r, id) => r.Id = id);
            LibraryBooks = new Table<LibraryBook>(this, "LibraryBooks", r => r.Id, (r, id) => r.Id = id);
            ColorLibraries = new Table<ColorLibrary>(this, "ColorLibraries", r => r.Id, (r, id) => r.Id = id);
            ColorBars = new Table<ColorBar>(this, "ColorBars", r => r.Id, (r, id) => r.Id = id);
            Locks = new Table<LockEntry>(this, "Locks", r => r.Id, (r, id) => r.Id = id);
            FieldTypes = new Table<FieldType>(this, "FieldTypes", r => r.Id, (r, id) => r.Id = id);
            JobCustomFieldMaps = new Table<JobCustomFieldMap>(this, "JobCustomFieldMaps", r => r.Id, (r, id) => r.Id = id);
            ScoreCards = new Table<ScoreCard>(this, "ScoreCards", r => r.Id, (r, id) => r.Id = id);
            InkCupSizes = new Table<InkCupSize>(this, "InkCupSizes", r => r.Id, (r, id) => r.Id = id);
            AniloxTables = new Table<AniloxLookupTable>(this, "AniloxTables", r => r.Id, (r, id) => r.Id = id);
            OpenColorConfigs = new Table<OpenColorServerConfig>(this, "OpenColorConfigs", r => r.Id, (r, id) => r.Id = id);
            ProcessColorProfiles = new Table<ProcessColorProfile>(this, "ProcessColorProfiles", r => r.Id, (r, id) => r.Id = id);
            DeviceCalibrations = new Table<DeviceCalibration>(this, "DeviceCalibrations", r => r.Id, (r, id) => r.Id = id);
            SpectroChecks = new Table<DeviceCalibration>(this, "SpectroChecks", r => r.Id, (r, id) => r.Id = id);
            Queries = new Table<Query>(this, "Queries", r => r.Id, (r, id) => r.Id = id);
            PatchRefs = new Table<JobPatchRef>(this, "PatchRefs", r => r.Id, (r, id) => r.Id = id);
            ScanPatches = new Table<JobScanPatch>(this, "ScanPatches", r => r.Id ?? 0, (r, id) => r.Id = id);
            SpotRefs = new Table<JobSpotReference>(this, "SpotRefs", r => r.Id, (r, id) => r.Id = id);
            SpotSamples = new Table<JobSpotSample>(this, "SpotSamples", r => r.Id ?? 0, (r, id) => r.Id = id);
            Owned = new Table<OwnedRecord>(this, "Owned", r => r.Id, (r, id) => r.Id = id);
            Preferences = new Table<GlobalPreference>(this, "Preferences", r => r.Id, (r, id) => r.Id = id);
            Tolerances = new Table<GlobalTolerance>(this, "Tolerances", r => r.Id, (r, id) => r.Id = id);
        }

        public Table<User> Users { get; }
        public Table<Group> Groups { get; }
        public Table<Role> Roles { get; }
        public Table<WebAnalyticsUser> WebAnalyticsUsers { get; }
        public Table<Job> Jobs { get; }
        public Table<ColorBook> ColorBooks { get; }
        public Table<MainColor> Colors { get; }
        public Table<LibraryBook> LibraryBooks { get; }
        public Table<ColorLibrary> ColorLibraries { get; }
        public Table<ColorBar> ColorBars { get; }
        public Table<LockEntry> Locks { get; }
        public Table<FieldType> FieldTypes { get; }
        public Table<JobCustomFieldMap> JobCustomFieldMaps { get; }
        public Table<ScoreCard> ScoreCards { get; }
        public Table<InkCupSize> InkCupSizes { get; }
        public Table<AniloxLookupTable> AniloxTables { get; }
        public Table<OpenColorServerConfig> OpenColorConfigs { get; }
        public Table<ProcessColorProfile> ProcessColorProfiles { get; }
        public Table<DeviceCalibration> DeviceCalibrations { get; }
        public Table<DeviceCalibration> SpectroChecks { get; }
        public Table<Query> Queries { get; }
        public Table<JobPatchRef> PatchRefs { get; }
        public Table<JobScanPatch> ScanPatches { get; }
        public Table<JobSpotReference> SpotRefs { get; }
        public Table<JobSpotSample> SpotSamples { get; }
        public Table<OwnedRecord> Owned { get; }
        public Table<GlobalPreference> Preferences { get; }
        public Table<GlobalTolerance> Tolerances { get; }

        /// <summary>
        /// Signed-in sessions: the token handed out at sign-in, and the user it belongs to.
        /// </summary>
        public Dictionary<string, int> Sessions { get; } = new Dictionary<string, int>();

        /// <summary>
        /// The user who signed in last.
        /// </summary>
        public int? LastSignedIn { get; set; }

        /// <summary>
        /// Users seen online, with the time of their last sign of life.
        /// </summary>
        public Dictionary<int, DateTime> Online { get; } = new Dictionary<int, DateTime>();

        /// <summary>
        /// A copy of a record, made by writing and reading it with the DataContractSerializer, so
        /// that what is handed out never shares objects with what is stored.
        /// </summary>
        public static T Copy<T>(T value) where T : class
        {
            if (value == null)
                return null;
            return FromXml<T>(ToXml(value));
        }

        public static string ToXml<T>(T value)
        {
            var serializer = new DataContractSerializer(typeof(T));
            using (var writer = new StringWriter())
            {
                using (XmlWriter xml = XmlWriter.Create(writer))
                    serializer.WriteObject(xml, value);
                return writer.ToString();
            }
        }

        public static T FromXml<T>(string xml)
        {
            var serializer = new DataContractSerializer(typeof(T));
            using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
                return (T)serializer.ReadObject(reader);
        }

        internal T Load<T>(string name) where T : class
        {
            if (_folder == null)
                return null;
            string path = Path.Combine(_folder, name + ".xml");
            return File.Exists(path) ? FromXml<T>(File.ReadAllText(path)) : null;
        }

        internal void Store<T>(string name, T value)
        {
            if (_folder == null)
                return;
            string path = Path.Combine(_folder, name + ".xml");
            File.WriteAllText(path + ".tmp", ToXml(value));
            if (File.Exists(path))
                File.Delete(path);
            File.Move(path + ".tmp", path);
        }
    }
}
