// Stand-in for the device-service client library: the line protocol shared with the device
// service stand-in (stubs/ZalterixDeviceServiceHost). One UTF-8 line per frame, fields separated
// by tabs:
//   client -> service  REQ <id> <command> <arg1> <arg2>
//   service -> client  REP <id> <result>
//   service -> client  MSG <type> <name> <data>      (pushed device messages)
using System.Collections.Generic;
using System.Text;

namespace Zalterix.ZalterixDeviceService
{
    public static class ServiceProtocol
    {
        public const int DefaultPort = 20102;

        public static string Join(params string[] fields)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < fields.Length; i++)
            {
                if (i > 0)
                    sb.Append('\t');
                sb.Append(Escape(fields[i] ?? ""));
            }
            return sb.ToString();
        }

        public static string[] Split(string line)
        {
            List<string> fields = new List<string>();
            foreach (string f in line.Split('\t'))
                fields.Add(Unescape(f));
            return fields.ToArray();
        }

        private static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        private static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '\\' && i + 1 < s.Length)
                {
                    char c = s[++i];
                    sb.Append(c == 't' ? '\t' : c == 'r' ? '\r' : c == 'n' ? '\n' : c);
                }
                else
                    sb.Append(s[i]);
            }
            return sb.ToString();
        }
    }
}
