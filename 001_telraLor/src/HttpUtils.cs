/*
 * Sends a UTF-8 text/xml POST to the given URI inside the constructor and keeps the reply text for
 * later. The constructor builds the request, adds the caller's headers, writes the body, then
 * reads the response; getResponse only returns the stored string. A server error body, or an
 * exception message when there is none, goes into the same field as a success reply.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Collections.Generic;
namespace telraLor
{
    class HttpUtils
    {
        private Dictionary<string, string> m_HeaderNameValuesDict = new Dictionary<string, string>();
        private int timeoutValue;
        private string responseFromGateway;
        public Dictionary<string, string> HeaderNameValues
        {
            get
            {
                return m_HeaderNameValuesDict;
            }
            set
            {
                m_HeaderNameValuesDict = value;
            }
        }
        public HttpUtils(string _requestStr, Uri _targetURL, Dictionary<string, string> _headers)
        {
            // The dictionary is kept by reference, not copied; it must not be null, since Count is
            // read on it below.
            HeaderNameValues = _headers;
            // 600000 ms is ten minutes.
            timeoutValue = 600000;
            HttpWebRequest webreq = (HttpWebRequest)WebRequest.Create(_targetURL);
            byte[] encodedRequestStr = Encoding.UTF8.GetBytes(_requestStr);
            // ContentLength must be the UTF-8 byte count, not the character count; "é" is one
            // character but two bytes.
            webreq.ContentLength = encodedRequestStr.Length;
            webreq.Accept = "text/xml; encoding='utf-8'";
            webreq.ContentType = "text/xml; encoding='utf-8'";
            if (HeaderNameValues.Count > 0)
            {
                foreach (string _key in HeaderNameValues.Keys)
                {
                    webreq.Headers.Add(_key, HeaderNameValues[_key]);
                }
            }
            webreq.Method = "POST";
            webreq.Timeout = timeoutValue;
            webreq.UserAgent = "Gateway";
            // This write runs before the try, so failures while opening or writing the request
            // stream reach the caller as exceptions.
            using (Stream requestStream = webreq.GetRequestStream())
            {
                requestStream.Write(encodedRequestStr, 0, encodedRequestStr.Length);
            }
            try
            {
                HttpWebResponse webresponse = (HttpWebResponse)webreq.GetResponse();
                // The success reply is read as UTF-8, the same as error bodies.
                using (StreamReader rd = new StreamReader(webresponse.GetResponseStream(), Encoding.UTF8))
                {
                    responseFromGateway = rd.ReadToEnd();
                }
            }
            catch (WebException we)
            {
                // Response is set for HTTP error statuses such as 404 or 500, so the server's
                // error body is kept; failures with no reply fall back to the message.
                if (we.Response != null)
                {
                    using (StreamReader rd = new StreamReader(we.Response.GetResponseStream(), Encoding.UTF8))
                    {
                        responseFromGateway = rd.ReadToEnd();
                    }
                }
                else
                {
                    responseFromGateway = we.Message;
                }
            }
            catch (Exception ex)
            {
                responseFromGateway = ex.Message;
            }
        }
        private byte[] GetBytes(string str)
        {
            byte[] bytes = new byte[str.Length * sizeof(char)];
            System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
        }
        public string getResponse()
        {
            return responseFromGateway;
        }
    }
}
