/*
 * Gives data objects a shared id, creation and modification times and a status type id. It also
 * has helpers that write an object to XML in a local Logs folder, read one back, and join ids into
 * a list. WriteXml and ReadXml both find the folder through LogsFolderPath, which creates it on
 * first use.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Zalterix.Object
{
    [DataContract]
    public abstract class Base
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public DateTime CreateDate { get; set; }

        [DataMember]
        public DateTime? ModifiedDate { get; set; }

        [DataMember]
        public int StatusTypeId { get; set; }


        /// <summary>
        /// Copy constructor 
        /// </summary>
        /// <param name="inCopy"></param>
        protected void copy(Base inCopy)
        {
            if (inCopy == null)
                return;

            this.Id = inCopy.Id;
            this.CreateDate = inCopy.CreateDate;
            this.ModifiedDate = inCopy.ModifiedDate;
        }

        /// <summary>
        /// Makes sure "Zalterix USA" exists under the user's local application data folder, with
        /// ChromaQA and Logs as sibling subfolders, and returns the Logs path.
        /// </summary>
        public static string LogsFolderPath()
        {
            var rootPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Zalterix USA");
            if (!Directory.Exists(rootPath))
            {
                Directory.CreateDirectory(rootPath);
            }
            var baseFolder = Path.Combine(rootPath, "ChromaQA");
            if (!Directory.Exists(baseFolder))
            {
                Directory.CreateDirectory(baseFolder);
            }
            var logFolder = Path.Combine(rootPath, "Logs");
            if (!Directory.Exists(logFolder))
            {
                Directory.CreateDirectory(logFolder);
            }
            return logFolder;
        }

        public void WriteXml(string description = "")
        {
            XmlSerializer ser = new XmlSerializer(this.GetType());
            string path = LogsFolderPath();
            // Only the last segment of the type name is used, e.g. Account for
            // Zalterix.Object.Account.
            string fileName = this.GetType().FullName?.Split('.').LastOrDefault();

            // For an Account written with description "save", this gives
            // Account_save_<timestamp>.xml. File.Create overwrites any file that has the same
            // name.
            string fullname = string.Format("{0}//{1}_{2}_{3:yyyyMMddHHmmss.fff}.xml", path, fileName, description, DateTime.Now);

            using (var fs = File.Create(fullname))
            {
                ser.Serialize(fs, this);
            }
        }

        /// <summary>
        /// Deserializes the named file in the Logs folder as this instance's runtime type and
        /// returns a new object; this instance itself is not filled in.
        /// </summary>
        public object ReadXml(string fileName)
        {
            XmlSerializer ser = new XmlSerializer(this.GetType());

            using (var stream = new StreamReader(LogsFolderPath() + "//" + fileName))
            {
                return ser.Deserialize(stream);
            }
        }

        public static string GetCommaSeparatedIds<T>(IEnumerable<T> objects)
            where T : Base
        {
            if (objects != null)
            {
                // Invariant culture keeps culture-specific formatting out of the ids, so ids 1, 2
                // and 3 give "1,2,3". An empty sequence gives an empty string, just as null does.
                return string.Join(",", objects.Select(obj => obj.Id.ToString(CultureInfo.InvariantCulture)));
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
