/*
 * Static helpers for several unrelated jobs: cleaning file and directory names, reading public
 * properties by reflection, XML serialization, gzip and deflate compression, padding strings and
 * building time stamps, parsing checks, WMI machine queries, config lookups, sending email over
 * SMTP, Rijndael encryption and reading SOAP headers. No method shares mutable state; the only
 * field is a constant. Some methods build on others: the stamp methods pad with PadZeros,
 * AddTimeStampToFile uses GetTimeStamp, GenerateMachineToken joins two WMI queries, and
 * GetApiUrlFromServerUrl reads two config sections through GetConfigSectionKeyValueList. Paired
 * methods must match each other: Compress with Decompress, CompressDataSet with DecompressDataSet,
 * and EncryptData with DecryptData using the same password hash.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Text;
using System.Xml;
using System.Linq;
using System.Data;
using System.IO.Compression;
using System.Reflection;
using System.Configuration;
using System.Net.Mail;
using System.Management;
using System.Security.Cryptography;
using DaldaVex.Config;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Zalterix.Utility
{
    /// <summary>
    /// Static and non-generic, so it can hold the extension methods Pad, JustPad, PadZeros,
    /// SerializeObjectToXml, FromXml and CopyProperties.
    /// </summary>
    public static class Utility
    {
        #region Member Data
        /// <summary>
        /// Private constant that callers can read only through GetAutoAgentAppToken.
        /// </summary>
        private const string m_autoAgentAppToken = "AUTO_AGENT_APP_TOKEN_PLACEHOLDER";
        #endregion Member Data


        #region Public Methods

        /// <summary>
        /// Cleans up a file name so that it is can have a directory path prepended to it.
        /// </summary>
        /// <param name="fileName">The file name to sanitize</param>
        /// <remarks>
        /// Replaces the following characters with an underscore '_':
        /// < > " / \ | ? *
        /// If the file ends with periods or spaces, they are removed.
        /// If the file equals one of the special file names such as 'CON', it adds an extra '_' 
        /// to the end of the file name (i.e. 'CON_')
        /// </remarks>
        public static string SafeFileName(string fileName)
        {
            // Each Replace returns a new string, so Result is reassigned at every step; a null
            // fileName throws NullReferenceException here. Example: "a/b?.txt. " becomes
            // "a_b?.txt. ", then "a_b_.txt. ", and the trailing trim gives "a_b_.txt".
            string Result = fileName.Replace('<', '_');
            Result = Result.Replace('>', '_');
            Result = Result.Replace('"', '_');
            Result = Result.Replace('/', '_');
            Result = Result.Replace('\\', '_');
            Result = Result.Replace('|', '_');
            Result = Result.Replace('?', '_');
            Result = Result.Replace('*', '_');
            // The trim runs before the reserved-name check, so "CON. " is reduced to "CON" first
            // and then matches a case below.
            Result = Result.TrimEnd('.', ' ');

            // The match is exact and case-sensitive: only the bare upper-case name gets the
            // suffix, so "con" or "CON.txt" are returned unchanged.
            switch (Result)
            {
                case "CON":
                case "PRN":
                case "AUX":
                case "NUL":
                case "COM1":
                case "LPT1":
                case "COM2":
                case "LPT2":
                case "COM3":
                case "LPT3":
                case "COM4":
                case "LPT4":
                case "COM5":
                case "LPT5":
                case "COM6":
                case "LPT6":
                case "COM7":
                case "LPT7":
                case "COM8":
                case "LPT8":
                case "COM9":
                case "LPT9":
                    Result += "_";
                    break;
                default:
                    break;
            }

            return Result;
        }

        /// <summary>
        /// Cleans up a directory name so that it is can have a parent directory path prepended to it.
        /// </summary>
        /// <param name="fileName">The file name to sanitize</param>
        /// <remarks>
        /// Replaces the following characters with an underscore '_':
        /// < > " / \ | ? *
        /// If the directory ends with periods or spaces, they are removed.
        /// </remarks>
        public static string SafeDirectoryName(string fileName)
        {
            // The same replacements and trailing trim as SafeFileName but with no reserved-name
            // check, so "CON" comes back as "CON".
            return fileName.Replace('<', '_').Replace('>', '_').Replace('"', '_').Replace('/', '_').Replace('\\', '_').Replace('|', '_').Replace('?', '_').Replace('*', '_').TrimEnd('.', ' ');
        }

        /// <summary>
        /// ASCII-only input comes back unchanged. For other characters, the UTF-8 bytes are decoded
        /// with Encoding.Default, whose code page depends on the platform and system settings, so
        /// one character such as "é" (two UTF-8 bytes) may turn into two characters in the result.
        /// </summary>
        public static string Utf16ToUtf8(string utf16String)
        {
            //Get UTF16 bytes and convert UTF16 bytes to UTF8 bytes
            byte[] utf16Bytes = Encoding.Unicode.GetBytes(utf16String);
            // Encoding.Convert decodes the bytes as UTF-16 and encodes the characters again as
            // UTF-8.
            byte[] utf8Bytes = Encoding.Convert(Encoding.Unicode, Encoding.UTF8, utf16Bytes);

            //Return UTF8 bytes as ANSI string
            return Encoding.Default.GetString(utf8Bytes);
        }

        /// <summary>
        /// Returns the constant directly; it reads nothing from configuration.
        /// </summary>
        public static string GetAutoAgentAppToken()
        {
            return m_autoAgentAppToken;
        }
        
        /// <summary>
        /// Properties come from the runtime type of t, not from T, so an instance of a derived type
        /// also lists its extra public properties. Each entry holds the name, a type name string
        /// and the current value. A null t throws NullReferenceException.
        /// </summary>
        public static List<ObjectProperty> GetObjectProperties<T>(T t) where T : new()
        {
            List<PropertyInfo> objProps = new List<PropertyInfo>(t.GetType().GetProperties());
            List<ObjectProperty> objPropValueList = new List<ObjectProperty>();
            foreach (PropertyInfo pi in objProps)
            {
                object val = pi.GetValue(t, null);
                var valType = pi.PropertyType.ToString();
                // A nullable type prints as "System.Nullable`1[System.Int32]"; taking the text
                // between the first '[' and the first ']' leaves "System.Int32". Other types keep
                // their full name, such as "System.String".
                if (valType.Contains("Nullable"))
                {
                    var openIndex = valType.IndexOf('[');
                    var closeIndex = valType.IndexOf(']');
                    valType = valType.Substring(openIndex + 1, (closeIndex - openIndex - 1));
                }
                ObjectProperty objVal =
                    new ObjectProperty { PropertyName = pi.Name, PropertyType = valType, PropertyValue = val };
                objPropValueList.Add(objVal);
            }
            return objPropValueList;
        }

        public static List<string> GetObjectPropertyNames<T>(T t) where T : new()
        {
            return new List<PropertyInfo>(t.GetType().GetProperties()).Select(prop => prop.Name).ToList();
        }

        /// <summary>
        /// Starts with a header line and adds one line per property, each ending in "\n". Example:
        /// one entry Name/System.String/Bob with "," gives "Property Name,Property Type,Property
        /// Value\nName,System.String,Bob\n". A null value prints as nothing, and values that
        /// contain the delimiter are not escaped.
        /// </summary>
        public static string ListObjectPropertyToString(List<ObjectProperty> opList, string delimiter = ",")
        {
            var res = opList.Aggregate("Property Name" + delimiter + "Property Type" + delimiter + "Property Value\n",
                (current, item) =>
                    current + $"{item.PropertyName}{delimiter}{item.PropertyType}{delimiter}{item.PropertyValue}\n");
            return res;
        }

        /// <summary>
        /// Extension method that builds the serializer from the static type T, not from the runtime
        /// type. A null value returns an empty string rather than XML.
        /// </summary>
        public static string SerializeObjectToXml<T>(this T value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            try
            {   
                var xmlserializer = new XmlSerializer(typeof(T));
                var stringWriter = new StringWriter();
                using (var writer = XmlWriter.Create(stringWriter))
                {
                    xmlserializer.Serialize(writer, value);
                    return stringWriter.ToString();
                }
            }
            catch (Exception ex)
            {
                // Any serialization failure is wrapped in a general Exception, with the original
                // exception kept as InnerException.
                throw new Exception("An error occurred", ex);
            }
        }

        /// <summary>
        /// Serializes with the runtime type of o. If anything fails, including a null o whose
        /// GetType call throws inside the try, the method returns the XML of a newly constructed T
        /// instead; that fallback is why T needs new().
        /// </summary>
        public static string GetXMLFromObject<T>(T o) where T : new()
        {
            StringWriter sw = new StringWriter();
            XmlTextWriter tw = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(o.GetType());
                tw = new XmlTextWriter(sw);
                serializer.Serialize(tw, o);
            }
            catch (Exception)
            {
                var defaultWriter = new StringWriter();
                // The fallback writes a fresh T with default property values, so the caller gets
                // well-formed XML but loses the failing object's data.
                new XmlSerializer(typeof(T)).Serialize(new XmlTextWriter(defaultWriter), new T());
                return defaultWriter.ToString();
            }
            finally
            {
                sw.Close();
                tw?.Close();
            }
            return sw.ToString();
        }

        /// <summary>
        /// Serializes the whole array using the array's runtime type. On failure, including a null
        /// array, it falls back to the single-object overload with a new T, so the result is then
        /// one element and not an array.
        /// </summary>
        public static string GetXMLFromObject<T>(T[] o) where T : new()
        {
            StringWriter sw = new StringWriter();
            XmlTextWriter tw = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(o.GetType());
                tw = new XmlTextWriter(sw);
                serializer.Serialize(tw, o);
            }
            catch (Exception)
            {
                   return GetXMLFromObject(new T()); 
            }
            finally
            {
                sw.Close();
                tw?.Close();
            }
            return sw.ToString();
        }

        /// <summary>
        /// Extension on string. Malformed XML, a root element that does not match T, or a null
        /// string all end in the catch, which writes the exception to the console and returns
        /// default(T); a null or zero result is the only sign of failure.
        /// </summary>
        public static T FromXml<T>(this string xml)
        {
            try
            {
                using (TextReader reader = new StringReader(xml))
                {
                    T result =
                        (T)new XmlSerializer(typeof(T)).Deserialize(reader);
                    return result;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return default(T);
            }
        }

        /// <summary>
        /// Joins each exception's text in list order; the only separator is the delim that each
        /// entry already ends with.
        /// </summary>
        public static string ExceptionsMsgToString(List<Exception> exList, string delim, bool doRecursive)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var ex in exList)
                sb.Append(ExceptionMsgToString(ex, delim, doRecursive));

            return sb.ToString();
        }

        /// <summary>
        /// Each entry has the form "message;stacktrace" plus delim. An exception that was never
        /// thrown has a null StackTrace, which prints as nothing.
        /// </summary>
        public static string ExceptionMsgToString(Exception ex, string delim, bool doRecursive)
        {
            StringBuilder sb = new StringBuilder();
            if (doRecursive)
            {
                // With doRecursive the whole InnerException chain is written, innermost first;
                // without it only the top-level exception is written.
                GetAllExceptionMessages(ref ex, ref sb, delim);
            }
            else
            {
                sb.Append(ex.Message + ";" + ex.StackTrace + delim);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Recurses down to the innermost exception before appending, so text is added on the way
        /// back up. Example: A wrapping B gives "B;…delim" then "A;…delim". Only InnerException is
        /// followed, so an AggregateException lists just its first inner exception.
        /// </summary>
        private static void GetAllExceptionMessages(ref Exception ex, ref StringBuilder messages, string delimeter)
        {
            if (ex.InnerException != null)
            {
                Exception inner = ex.InnerException;
                GetAllExceptionMessages(ref inner, ref messages, delimeter);
            }
            messages.Append(ex.Message + ";" + ex.StackTrace + delimeter);
        }
        public static List<string> CreateEnumList<T>()
        {
            // Enum.GetValues orders values by their underlying number. A T that is not an enum
            // throws ArgumentException.
            return Enum.GetValues(typeof(T)).Cast<object>().Select(o => o.ToString()).ToList();
        }

        public static bool IsNumeric(string str)
        {
            try
            {
                // double.Parse uses the current culture and accepts surrounding white space, a
                // sign, an exponent and thousands separators, so "1,000" counts as numeric under
                // an English culture. A null string throws ArgumentNullException, which the catch
                // turns into false.
                double.Parse(str);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool IsDate(string str)
        {
            try
            {
                // DateTime.Parse uses the current culture, so the same string can pass on one
                // machine and fail on another; null returns false.
                DateTime.Parse(str);
                return true;
            }
            catch
            {
                return false;
            }
        }

        // Class\Enum name: class/enum that define fields
        // Enum string: string that named one of the fields of the enum 
        public static T ToEnum<T>(string enumString)
        {
            // Enum.Parse is case-sensitive here. It also accepts a numeric string such as "2" and
            // comma-separated names, and it throws on an unknown name rather than returning a
            // default.
            return (T)Enum.Parse(typeof(T), enumString);
        }

        public static string Compress(string s)
        {
            // The string is turned into UTF-16 bytes, gzipped and then Base64-encoded; Decompress
            // reverses each step in the opposite order with the same encoding.
            var bytes = Encoding.Unicode.GetBytes(s);
            using (var msi = new MemoryStream(bytes))
            using (var mso = new MemoryStream())
            {
                // The inner using must close the GZipStream before mso.ToArray so the final block
                // and gzip footer get written. ToArray still works after the stream has been
                // closed.
                using (var gs = new GZipStream(mso, CompressionMode.Compress))
                {
                    msi.CopyTo(gs);
                }

                return Convert.ToBase64String(mso.ToArray());
            }
        }

        public static string Decompress(string s)
        {
            // Invalid Base64 throws FormatException, and data that is not gzip fails in the
            // GZipStream.
            var bytes = Convert.FromBase64String(s);
            using (var msi = new MemoryStream(bytes))
            using (var mso = new MemoryStream())
            {
                // The GZipStream is disposed before ToArray so all the decompressed bytes are in
                // mso.
                using (var gs = new GZipStream(msi, CompressionMode.Decompress))
                {
                    gs.CopyTo(mso);
                }

                return Encoding.Unicode.GetString(mso.ToArray());
            }
        }

        public static byte[] CompressDataSet(DataSet ds)
        {
            MemoryStream ms = new MemoryStream();
            // WriteXml writes only the data and no schema, so DecompressDataSet must infer the
            // tables again when it reads.
            ds.WriteXml(ms);

            byte[] dsNew = ms.ToArray();

            //create new stream for compressed one.

            MemoryStream msCompress = new MemoryStream();
            // Raw deflate has no gzip header, so this output cannot be read by Decompress and
            // needs DecompressDataSet.
            DeflateStream os = new DeflateStream(msCompress, CompressionMode.Compress);

            os.Write(dsNew, 0, dsNew.Length);
            os.Flush();
            // Closing the DeflateStream writes the last compressed block; ToArray is called
            // afterwards and still works on the closed MemoryStream.
            os.Close();

            return msCompress.ToArray();
        }

        public static DataSet DecompressDataSet(byte[] bytDs)
        {
            DataSet ds = new DataSet();

            MemoryStream msCompress = new MemoryStream(bytDs);
            msCompress.Seek(0, SeekOrigin.Begin);

            // leaveOpen is true, so closing the deflate stream leaves msCompress open.
            DeflateStream ds2 = new DeflateStream(msCompress, CompressionMode.Decompress, true);
            byte[] Buffer = ReadFullStream(ds2);

            ds2.Flush();
            ds2.Close();

            MemoryStream ms2 = new MemoryStream(Buffer);

            // With no schema in the XML, ReadXml infers the tables, and the inferred columns hold
            // string values.
            ds.ReadXml(ms2);

            return ds;
        }

        /// <summary>
        /// Copies the stream in 32 KB chunks until Read returns 0, reading from the current
        /// position. It does not close the input stream.
        /// </summary>
        private static byte[] ReadFullStream(Stream stream)
        {
            var buffer = new byte[32768];
            int read;
            using (var ms = new MemoryStream())
            {
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }

                return ms.ToArray();
            }
        }

        /// <summary>
        /// Adds spaces at the end, or at the front when front is true, until the length is minLen.
        /// A string already at or above minLen is returned as it is and never cut. Example:
        /// "ab".Pad(5) gives "ab   " and "ab".Pad(5, true) gives "   ab".
        /// </summary>
        public static string Pad(this string str, int minLen, bool front = false)
        {
            string s = str;
            int len = str.Length;
            int padAmt = minLen - len;
            if (padAmt <= 0)
                return str;
            for (int i = 0; i < padAmt; i++)
            {
                if (front)
                {
                    s = " " + s;
                } else
                {
                    s += " ";
                }
            }
            return s;
        }

        /// <summary>
        /// Returns only the padding that Pad would add: "ab".JustPad(5) gives three spaces, and an
        /// input already long enough gives an empty string. The front flag makes no difference
        /// because every character is a space.
        /// </summary>
        public static string JustPad(this string str, int minLen, bool front = false)
        {
            string s = string.Empty;
            int len = str.Length;
            int padAmt = minLen - len;
            if (padAmt <= 0)
                return s;
            for (int i = 0; i < padAmt; i++)
            {
                if (front)
                {
                    s = " " + s;
                }
                else
                {
                    s += " ";
                }
            }
            return s;
        }

        /// <summary>
        /// Same as Pad but fills with '0'; the stamp methods use it with front set, so
        /// "7".PadZeros(2, true) gives "07".
        /// </summary>
        public static string PadZeros(this string str, int minLen, bool front = false)
        {
            string s = str;
            int len = str.Length;
            int padAmt = minLen - len;
            if (padAmt <= 0)
                return str;
            for (int i = 0; i < padAmt; i++)
            {
                if (front)
                {
                    s = "0" + s;
                }
                else
                {
                    s += "0";
                }
            }
            return s;
        }

        /// <summary>
        /// Builds year-MM-dd followed by a space and HHmmssfff with no separators in the time part.
        /// Hours use the 24-hour clock and milliseconds are padded to three digits.
        /// </summary>
        public static string GetTimeStamp()
        {
            return
                DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString().PadZeros(2, true) + "-" +
                DateTime.Now.Day.ToString().PadZeros(2, true) + " " +
                DateTime.Now.Hour.ToString().PadZeros(2, true) +
                DateTime.Now.Minute.ToString().PadZeros(2, true) +
                DateTime.Now.Second.ToString().PadZeros(2, true) +
                DateTime.Now.Millisecond.ToString().PadZeros(3, true);
        }

        /// <summary>
        /// The date part of GetTimeStamp alone, using the same zero padding.
        /// </summary>
        public static string GetDateStamp()
        {
            return
                DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString().PadZeros(2, true) + "-" +
                DateTime.Now.Day.ToString().PadZeros(2, true);
        }

        public static string AddTimeStampToFile(string fileName)
        {
            // The new name stays in the same directory, with a space and the stamp placed before
            // the extension, such as "report <stamp>.csv". A bare file name has an empty
            // directory, so only the new name is returned.
            var extension = Path.GetExtension(fileName);
            var dir = Path.GetDirectoryName(fileName);
            var fileNameNoExtension = Path.GetFileNameWithoutExtension(fileName);
            return Path.Combine(dir, fileNameNoExtension + " " + GetTimeStamp() + extension);
        }

        /// <summary>
        /// Same as AddTimeStampToFile with caller-supplied text: AddToFileName("a\\b.txt", "v2")
        /// gives "a\\b v2.txt".
        /// </summary>
        public static string AddToFileName(string fileName, string str)
        {
            var extension = Path.GetExtension(fileName);
            var dir = Path.GetDirectoryName(fileName);
            var fileNameNoExtension = Path.GetFileNameWithoutExtension(fileName);
            return Path.Combine(dir, fileNameNoExtension + " " + str + extension);
        }

        public static string ListToString(List<string> list, string delimeter)
        {
            var sb = new StringBuilder();
            foreach (var st in list)
                sb.Append(st + delimeter);
            // Only the one delimiter added after the last item is removed. An empty list gives an
            // empty string.
            if (sb.ToString().EndsWith(delimeter))
                sb.Remove(sb.Length - delimeter.Length, delimeter.Length);
            return sb.ToString();
        }

        public static string DictionaryToString(Dictionary<string, string> dictionary, string delimeter)
        {
            var sb = new StringBuilder();
            foreach (var kvp in dictionary)
                sb.Append(kvp.Key + "=" + kvp.Value + delimeter);
            if (sb.ToString().EndsWith(delimeter))
                sb.Remove(sb.Length - delimeter.Length, delimeter.Length);
            return sb.ToString();
        }

        public static bool IsInteger(string numStr)
        {
            try
            {
                // int.Parse uses the current culture. It accepts surrounding white space and a
                // sign but rejects thousands separators and values outside the Int32 range, so
                // "3000000000" gives false.
                int.Parse(numStr);
                if (numStr.Contains("."))
                    return false;
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static double? GetNumeric(object numObj)
        {
            try
            {
                // Any object is parsed through its ToString text; a null object throws
                // NullReferenceException inside the try, so it returns null just as non-numeric
                // text does.
                return double.Parse(numObj.ToString());
            }
            catch
            {
                return null;
            }
        }

        public static int? GetInteger(object numObj)
        {
            try
            {
                // A boxed 2.0 prints as "2" and returns 2, while 2.5 prints as "2.5", fails
                // int.Parse and returns null; null input and out-of-range values also give null.
                var numStr = numObj.ToString();
                var val = int.Parse(numStr);
                if (numStr.Contains("."))
                    return null;
                return val;
            }
            catch
            {
                return null;
            }
        }
        public static string ObjectToXml<T>(object obj) where T : new()
        {
            // The serializer is built from T but is given an object, so an obj that is not a T
            // throws InvalidOperationException, which is not caught here.
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            var value = obj;
            var xml = "";
            using (StringWriter textWriter = new StringWriter())
            {
                using (XmlWriter xmlWriter = XmlWriter.Create(textWriter))
                {
                    serializer.Serialize(xmlWriter, value);
                    xml = textWriter.ToString();
                }
            }
            return xml;
        }

        public static string GetAppSetting(string key)
        {
            // A missing key, an empty value or a value of only white space all return an empty
            // string; other values are returned trimmed.
            var val = ConfigurationManager.AppSettings[key];
            if (!String.IsNullOrWhiteSpace(val))
                return val.Trim();
            return String.Empty;
        }

        public static string GetEnvironment(string environment)
        {
            // The comparison is exact and case-sensitive. Each returned literal is the name of the
            // matched member, so a matching input comes back unchanged and any other input,
            // including null, gives an empty string.
            if (EnvironmentType.MainBranch.ToString() == environment)
            {
                return "MainBranch";
            }
            else if (EnvironmentType.Production.ToString() == environment)
            {
                return "Production";
            }
            else if (EnvironmentType.Release.ToString() == environment)
            {
                return "Release";
            }
            else if (EnvironmentType.SpectroVisionBeta.ToString() == environment)
            {
                return "SpectroVisionBeta";
            }
            else if (EnvironmentType.Environment1.ToString() == environment)
            {
                return "Environment1";
            }
            else if (EnvironmentType.Environment2.ToString() == environment)
            {
                return "Environment2";
            }
            else if (EnvironmentType.Local.ToString() == environment)
            {
                return "Local";
            }
            return String.Empty;
        }

        public static void ConvertToJason(object obj)
        {
        }

        public static string GenerateMachineToken()
        {
            // Joins the BIOS serial and the processor ID with '|' and then Base64-encodes the
            // bytes from EncryptDecrypt.StringToByteArr. If WMI fails, the error text from those
            // methods becomes part of the token.
            return Convert.ToBase64String(EncryptDecrypt.StringToByteArr(GetBiosSerialNumber() + "|" + GetProcessorId()));
        }

        public static string GenerateToken()
        {
            // ToBinary packs the UTC time and its Kind into a long, and the new GUID makes each
            // token differ even when two calls happen at the same instant.
            var dt = DateTime.UtcNow.ToBinary().ToString();
            var guid = Guid.NewGuid().ToString();
            return Convert.ToBase64String(EncryptDecrypt.StringToByteArr(dt + "|" + guid));
        }

        public static string GetBiosSerialNumber()
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // Queries Win32_BIOS. Each instance's SerialNumber is followed by a space, a null
                // value adds only the space, and the outer spaces are trimmed at the end.
                ManagementObjectSearcher search = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_BIOS");

                foreach (ManagementObject share in search.Get())
                {
                    sb.Append(share["SerialNumber"]?.ToString() + " ");
                }
            }
            catch (Exception ex) when (ex is ManagementException || ex is NotImplementedException) // Mono has no WMI
            {
                // Only ManagementException and NotImplementedException are caught. For those the
                // method returns a message string instead of throwing, so a caller can tell
                // failure only from the text; other exceptions still propagate.
                return "Erorr: " + ex.Message;
            }
            return sb.ToString().Trim();
        }

        public static string GetProcessorId()
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // Same pattern as GetBiosSerialNumber, reading ProcessorId from every
                // Win32_Processor instance, so a machine with several processors returns several
                // IDs separated by spaces.
                ManagementObjectSearcher search = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_Processor");

                foreach (ManagementObject share in search.Get())
                {
                    sb.Append(share["ProcessorId"]?.ToString() + " ");
                }
            }
            catch (Exception ex) when (ex is ManagementException || ex is NotImplementedException) // Mono has no WMI
            {
                return "Erorr: " + ex.Message;
            }
            return sb.ToString().Trim();
        }

        public static string GetComputerName()
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // Reads Name from Win32_ComputerSystem, using the same joining and error handling
                // as the other WMI helpers.
                ManagementObjectSearcher search = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_ComputerSystem");

                foreach (ManagementObject share in search.Get())
                {
                    sb.Append(share["Name"]?.ToString() + " ");
                }
            }
            catch (Exception ex) when (ex is ManagementException || ex is NotImplementedException) // Mono has no WMI
            {
                return "Erorr: " + ex.Message;
            }
            return sb.ToString().Trim();
        }

        public static string GetComputerDomainName()
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // Reads Domain from Win32_ComputerSystem, using the same joining and error
                // handling.
                ManagementObjectSearcher search = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_ComputerSystem");

                foreach (ManagementObject share in search.Get())
                {
                    sb.Append(share["Domain"]?.ToString() + " ");
                }
            }
            catch (Exception ex) when (ex is ManagementException || ex is NotImplementedException) // Mono has no WMI
            {
                return "Erorr: " + ex.Message;
            }
            return sb.ToString().Trim();
        }
        public static string GetComputerManufacturer()
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                // Reads Manufacturer from Win32_ComputerSystem, using the same joining and error
                // handling.
                ManagementObjectSearcher search = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_ComputerSystem");

                foreach (ManagementObject share in search.Get())
                {
                    sb.Append(share["Manufacturer"]?.ToString() + " ");
                }
            }
            catch (Exception ex) when (ex is ManagementException || ex is NotImplementedException) // Mono has no WMI
            {
                return "Erorr: " + ex.Message;
            }
            return sb.ToString().Trim();
        }

        public static Dictionary<string, string> SetZalterixUserPasswords()
        {
            Dictionary<string, string> userPasswords = new Dictionary<string, string>();
            // Reads the ZalterixUserPasswords setting through ConfigHandler; an unset or blank
            // value returns an empty dictionary.
            var configs = new ConfigHandler(null).Register(new ConfigEntry("ZalterixUserPasswords", null, null));
            string userPasswordStr = configs.Get("ZalterixUserPasswords");
            if (string.IsNullOrWhiteSpace(userPasswordStr)) return userPasswords;
            // The setting has the form "user|pass;user2|pass2". An entry without exactly one '|',
            // such as the empty piece left after a trailing ';', is skipped.
            string[] userPasswordStrList = userPasswordStr.Split(';');
            if (userPasswordStrList.Length == 0) return userPasswords;
            foreach (var userPasswordStrItem in userPasswordStrList)
            {
                string[] userPassword = userPasswordStrItem.Split('|');
                if (userPassword.Length == 2)
                {
                    // Dictionary.Add throws ArgumentException if the same user name appears twice
                    // in the setting.
                    userPasswords.Add(userPassword[0], userPassword[1]);
                }
            }
            return userPasswords;
        }

        public static bool CheckPassword(Dictionary<string, string> userPasswords, string userName, string passwordIn)
        {
            var password = "";
            // The user name lookup uses the dictionary's default comparer, so it is
            // case-sensitive; an unknown user returns false.
            if (userPasswords.TryGetValue(userName, out password))
            { 
                // Both sides are upper-cased before the comparison, so passwords that differ only
                // in letter case match. A null passwordIn throws NullReferenceException.
                if (passwordIn.ToUpper() == password.ToUpper())
                {
                    return true;
                }
            }
            return false;
        }

        public static Dictionary<string, string> GetConfigSectionKeyValueList(string sectionName)
        {
            try
            {
              // The section must be one the configuration system returns as a Hashtable with
              // string keys and values. A missing section yields null, and Cast then throws; every
              // exception is passed on to the caller.
              var dict = ((System.Collections.Hashtable)ConfigurationManager.GetSection(sectionName))
                  .Cast<System.Collections.DictionaryEntry>().ToDictionary(d => (string)d.Key, d => (string)d.Value);
              return dict;
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }


        public static string GetApiUrlFromServerUrl(string serverUrl)
        {
            try
            {
                // "local" in any letter case, with surrounding spaces, is returned unchanged
                // without reading either config section.
                if (serverUrl.Trim().ToUpper() == "LOCAL")
                {
                    return serverUrl;
                }
                // key is envir, value is server url
                var serverUrls = GetConfigSectionKeyValueList("serverUrls");
                // key is envir, value is api url
                var apiUrls = GetConfigSectionKeyValueList("apiUrls");
                // Returns the api URL stored under the same key as the first server URL value
                // found inside serverUrl, ignoring case. Hashtable order is not fixed, so if more
                // than one value matches, which one wins is not defined.
                foreach (var serverUrlPair in serverUrls)
                { 
                    if (serverUrl.ToUpper().Contains(serverUrlPair.Value.ToUpper()))
                    {
                        // A key that exists in serverUrls but not in apiUrls throws
                        // KeyNotFoundException.
                        return apiUrls[serverUrlPair.Key];
                    }
                }
                throw new Exception("No api url.");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static string[] GetTimerSecondsStrings(string msgPre, string msgPost, int seconds)
        {
            // Returns a two-element array; with seconds 5 the second element is "Duration in
            // Seconds: 5\nMessage: " followed by msgPost.
            return new List<string>
            {
                msgPre,
                "Duration in Seconds: " + seconds + "\nMessage: " + msgPost
            }.ToArray();
        }

        /// <summary>
        /// Extension method that copies public readable properties to destination properties that
        /// have the same name. Values are assigned directly, so reference-type values end up shared
        /// by both objects rather than cloned.
        /// </summary>
        public static void CopyProperties(this object source, object destination)
        {
            // If any this null throw an exception
            if (source == null || destination == null)
                throw new Exception("Source or/and Destination Objects are null");
            // Getting the Types of the objects
            Type typeDest = destination.GetType();
            Type typeSrc = source.GetType();

            // Iterate the Properties of the source instance and  
            // populate their destination counterparts  
            PropertyInfo[] srcProps = typeSrc.GetProperties();
            foreach (PropertyInfo srcProp in srcProps)
            {
                if (!srcProp.CanRead)
                {
                    continue;
                }
                // The destination property is looked up by name only, on the destination's own
                // runtime type.
                PropertyInfo targetProperty = typeDest.GetProperty(srcProp.Name);
                if (targetProperty == null)
                {
                    continue;
                }
                if (!targetProperty.CanWrite)
                {
                    continue;
                }
                // A public property with a private setter still reports CanWrite, so it has to be
                // skipped here.
                if (targetProperty.GetSetMethod(true) != null && targetProperty.GetSetMethod(true).IsPrivate)
                {
                    continue;
                }
                if ((targetProperty.GetSetMethod(true).Attributes & MethodAttributes.Static) != 0)
                {
                    continue;
                }
                // The copy happens only when the destination type accepts the source type: a
                // string can go into an object property, but an int cannot go into a long
                // property.
                if (!targetProperty.PropertyType.IsAssignableFrom(srcProp.PropertyType))
                {
                    continue;
                }
                // Passed all tests, lets set the value
                targetProperty.SetValue(destination, srcProp.GetValue(source, null), null);
            }
        }

        public static string ListToStr(List<double> arr, string delim)
        {
            string s = string.Empty;
            foreach (var item in arr)
            {
                // Each value uses double.ToString with the current culture, so the decimal
                // separator depends on the machine.
                s += item + delim;
            }
            if (s.EndsWith(delim))
            {
                // TrimEnd treats the delimiter as a set of characters and removes every trailing
                // occurrence of any of them, not just one delimiter.
                s = s.TrimEnd(delim.ToArray());
            }
            return s;
        }

        public static string ListToStr(List<List<double>> arr, string delimOuter, string delim)
        {
            string s = string.Empty;
            foreach (var list in arr)
            {
                // Example: [[1,2],[3]] with outer ";" and inner "," builds "1,2;3;", and the trim
                // gives "1,2;3". An empty inner list leaves an empty segment, so [[],[3]] gives
                // ";3".
                s = s + ListToStr(list, delim) + delimOuter;
            }
            if (s.EndsWith(delimOuter))
            {
                s = s.TrimEnd(delimOuter.ToArray());
            }
            return s;
        }

        public static DataTable GetInStrings(List<IntString> list)
        {
            DataTable dt = new DataTable("List");
            DataRow dr = null;
            // Columns added without a type default to string, so IntProp is stored as text.
            dt.Columns.Add("Id");
            dt.Columns.Add("AccountGUID");
            foreach(var item in list)
            {
                dr = dt.NewRow();
                dr["Id"] = item.IntProp;
                dr["AccountGUID"] = item.StringProp;
                dt.Rows.Add(dr);
            }
            return dt;
        }

        public static string ListDataTable(DataTable dt, string colDelim = "\t", string rowDelim = "\n")
        {
            var strBldr = new StringBuilder();
            // Every cell, including the last in each row, is followed by colDelim, and every row,
            // including the header, ends with rowDelim.
            foreach (DataColumn dc in dt.Columns)
            {
                strBldr.Append(dc.ColumnName + colDelim);
            }

            strBldr.Append(rowDelim);

            foreach (DataRow drow in dt.Rows)
            {
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // A DBNull cell prints as an empty string; cell text is not escaped, so a tab
                    // inside a value will shift the columns.
                    strBldr.Append(drow[i].ToString() + colDelim);
                }
                strBldr.Append(rowDelim);
            }

            return strBldr.ToString();
        }

        public static string ListDataTableToHtmlTable(DataTable dt)
        {
            var strBldr = new StringBuilder();
            strBldr.Append("<table style=\"border: 1px solid black;\">");
            strBldr.Append("<tr>");

            foreach (DataColumn dc in dt.Columns)
            {
                // The header uses td cells like the data rows, in a first row of its own.
                strBldr.Append("<td>" + dc.ColumnName + "</td>");
            }
            strBldr.Append("</tr>");
            foreach (DataRow drow in dt.Rows)
            {
                strBldr.Append("<tr>");
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    strBldr.Append("<td>" + drow[i].ToString() + "</td>");
                }
                strBldr.Append("</tr>");
            }
            strBldr.Append("</table>");

            return strBldr.ToString();
        }

        /// <summary>
        /// Builds an HTML message from the AwsEmail fields with a fixed sender and sends it over
        /// SMTP with EnableSsl on port 587. A null attachments list is allowed; an invalid
        /// recipient address throws FormatException before anything is sent.
        /// </summary>
        public static void SendAWSEmail(AwsEmail ae, List<Attachment> attachments = null)
        {
            String FROM = "info@vendor.example";
            String FROMNAME = "Vendor Mail";

            String SMTP_USERNAME = "SMTP_USERNAME_PLACEHOLDER";
            String SMTP_PASSWORD = "SMTP_PASSWORD_PLACEHOLDER";

            String HOST = "email-smtp.us-east-1.amazonaws.com";
            int PORT = 587;

            String SUBJECT = ae.Subject;
            String BODY = ae.Body;

            System.Net.Mail.MailMessage message = new System.Net.Mail.MailMessage();
            message.IsBodyHtml = true;
            message.From = new MailAddress(FROM, FROMNAME);
            foreach (var toEmail in ae.ToEmails)
            {
                message.To.Add(new MailAddress(toEmail));
            }
            if (attachments != null)
            {
                foreach (var attachment in attachments)
                {
                    message.Attachments.Add(attachment);
                }
            }
            message.Subject = SUBJECT;
            message.Body = BODY;
            // Create an SMTP client with the specified host name and port.
            using (var client = new System.Net.Mail.SmtpClient(HOST, PORT))
            {
                // Pass SMTP credentials
                client.Credentials = new System.Net.NetworkCredential(SMTP_USERNAME, SMTP_PASSWORD);

                // Enable SSL encryption
                client.EnableSsl = true;

                // Try to send the message. Show status in console.
                try
                {
                    Console.WriteLine("Attempting to send email...");
                    // Send blocks until the server accepts or rejects the message, and any
                    // exception is passed on to the caller.
                    client.Send(message);
                    Console.WriteLine("Email sent!");
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        public static string EncryptData(string plainText, string PasswordHash)
        {
            try
            {
                string SaltKey = "SALT_PLACEHOLDER";
                string VIKey = "IV_PLACEHOLDER16";

                byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
                // Rfc2898DeriveBytes derives the key from PasswordHash and a fixed salt; asking
                // for 256 / 8 = 32 bytes gives a 256-bit key, and DecryptData repeats the same
                // derivation.
                var pdb = new Rfc2898DeriveBytes(PasswordHash, Encoding.ASCII.GetBytes(SaltKey));
                var keyBytes = pdb.GetBytes(256 / 8);
                // Zero padding fills the last block with zero bytes up to the 16-byte block size:
                // 5 bytes of plaintext give 16 bytes of ciphertext, or 24 Base64 characters, and
                // 20 bytes give 32 bytes, or 44 characters.
                var symmetricKey = new RijndaelManaged() { Mode = CipherMode.CBC, Padding = PaddingMode.Zeros };
                // With the default 128-bit block the IV must be 16 bytes; it is a fixed ASCII
                // string shared with DecryptData.
                var encryptor = symmetricKey.CreateEncryptor(keyBytes, Encoding.ASCII.GetBytes(VIKey));
                byte[] cipherTextBytes;
                using (var memoryStream = new MemoryStream())
                {
                    using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                    {
                        cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                        cryptoStream.FlushFinalBlock();
                        // The array is read only after FlushFinalBlock, so the last padded block
                        // is included.
                        cipherTextBytes = memoryStream.ToArray();
                        cryptoStream.Close();
                    }
                    memoryStream.Close();
                }
                return Convert.ToBase64String(cipherTextBytes);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static string DecryptData(string encryptedText, string PasswordHash)
        {
            try
            {
                string SaltKey = "SALT_PLACEHOLDER";
                string VIKey = "IV_PLACEHOLDER16";

                // Text that is not valid Base64 throws FormatException, and ciphertext whose
                // length is not a multiple of 16 fails in the decryptor.
                byte[] cipherTextBytes = Convert.FromBase64String(encryptedText);
                var pdb = new Rfc2898DeriveBytes(PasswordHash, Encoding.ASCII.GetBytes(SaltKey));
                var keyBytes = pdb.GetBytes(256 / 8);
                // With no padding removal, the zero bytes added by EncryptData survive decryption
                // and are trimmed as characters afterwards. A wrong password does not throw; it
                // produces unreadable text.
                var symmetricKey = new RijndaelManaged() { Mode = CipherMode.CBC, Padding = PaddingMode.None };
                var decryptor = symmetricKey.CreateDecryptor(keyBytes, Encoding.ASCII.GetBytes(VIKey));
                var memoryStream = new MemoryStream(cipherTextBytes);
                var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);
                byte[] plainTextBytes = new byte[cipherTextBytes.Length];
                int decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
                memoryStream.Close();
                cryptoStream.Close();
                // All trailing NUL characters are removed, so plaintext that really ended in NUL
                // characters loses them.
                return Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount).TrimEnd("\0".ToCharArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static Dictionary<string, string> GetSOAPHeaders(OperationContext context, string ns)
        {
            var headerDict = new Dictionary<string, string>();
            // Only headers in namespace ns are collected, keyed by their local name, and each
            // value is read back as a string.
            var nameList = context.IncomingMessageHeaders.Where(header => header.Namespace == ns).ToList();
            foreach (var name in nameList)
            {
                headerDict[name.Name] = context.IncomingMessageHeaders.GetHeader<string>(name.Name, ns);
            }
            return headerDict;
        }

        #endregion Public Methods
    }
}
