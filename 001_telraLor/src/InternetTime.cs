/*
 * Fetches the current time from a time server, then from a web page's Date header, then from the
 * local clock. GetNistTime falls back to GetTimeFromGoogle on any exception, which falls back to
 * DateTime.Now, so a value is returned instead of an exception.
 */
using System.Net;
using System.Net.Cache;
using System.IO;
using System.Text.RegularExpressions;
using System.Globalization;
using System;


public class InternetTime
{
    /// <summary>
    /// Gets time from NIST daylight servers
    /// http://nist.gov/pml/div688/grp40/its-time-and-frequency-services.cfm
    /// http://nist.time.gov/
    /// </summary>
    /// <returns></returns>
    public static DateTime GetNistTime()
    {
        try
        {
            // save the current SSL protocol
            var secProtocol = ServicePointManager.SecurityProtocol;

            ServicePointManager.Expect100Continue = true;
            // This setting applies to the whole process, so the value saved above is put back
            // after the response is handled.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            // Stays DateTime.MinValue if the server replies with a status other than 200 without
            // throwing.
            var result = DateTime.MinValue;

            var request = (HttpWebRequest)WebRequest.Create("http://nist.time.gov/actualtime.cgi?lzbc=siqm9b");
            request.Method = "GET";
            request.Accept = "text/html, application/xhtml+xml, */*";
            request.UserAgent = "Mozilla/5.0 (compatible; MSIE 10.0; Windows NT 6.1; Trident/6.0)";
            request.ContentType = "application/x-www-form-urlencoded";
            request.CachePolicy = new RequestCachePolicy(RequestCacheLevel.NoCacheNoStore);

            using (var response = (HttpWebResponse)request.GetResponse())
            {
            if (response.StatusCode == HttpStatusCode.OK)
            {
                var stream = new StreamReader(response.GetResponseStream());
                var html = stream.ReadToEnd();//<timestamp time="1395772696469995" delay="1395772696469995"/>
                // The lookbehind takes the text between time=" and the next quote; with no match
                // Value is empty, Convert.ToInt64 throws, and the catch below takes over.
                string time = Regex.Match(html, @"(?<=\btime="")[^""]*").Value;
                // Microseconds since the Unix epoch become milliseconds, e.g. "2500000" gives
                // 2500.0, which is 2.5 s after the epoch.
                double milliseconds = Convert.ToInt64(time) / 1000.0;

                // Create DateTime for base by DateTime(1970, 1, 1) means Jan 1, 1970
                DateTime networkDateTime = (new DateTime(1970, 1, 1)).AddMilliseconds(milliseconds);

                // Convert to local time zone
                result = networkDateTime.ToLocalTime();
            }
            else
            {
                Console.Out.WriteLine(response.ResponseUri);
            }
            }

            Console.WriteLine("Get Nist DateTime successful...");

            // restore the svaed SSL protocol
            ServicePointManager.SecurityProtocol = secProtocol;

            return result;
        }
        catch
        {
            return GetTimeFromGoogle();
        }
    }

    /// <summary>
    /// Gets time from google.com server responses
    /// </summary>
    /// <returns></returns>
    public static DateTime GetTimeFromGoogle()
    {
        try
        {
            var request = (HttpWebRequest)WebRequest.Create("http://www.google.com");
            var response = request.GetResponse();
            var todaysDates = response.Headers["date"];
            response.Close();
            // AssumeUniversal reads the Date header as UTC and converts the result to local time,
            // like GetNistTime's result.
            return DateTime.ParseExact(todaysDates,
                "ddd, dd MMM yyyy HH:mm:ss 'GMT'",
                CultureInfo.InvariantCulture.DateTimeFormat,
                DateTimeStyles.AssumeUniversal);
        }
        catch
        {
            Console.WriteLine("Retrieving google.com date time unsuccessful...");
            // The caller can't tell this local clock value from a network time.
            return DateTime.Now;
        }
    }
}
