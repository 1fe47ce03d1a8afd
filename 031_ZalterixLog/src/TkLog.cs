using System;
using System.IO;

namespace Zalterix.Log
{
	/// <summary>
	/// Log that devices write their traffic to (TCPDevice.Log). Each line is time stamped and
	/// appended to the file, which is flushed after every line.
	/// </summary>
	public class TkLog
	{
		StreamWriter m_streamWriter = null;
		string m_filePath = "";

		public TkLog(string filePath)
		{
			m_filePath = filePath;
		}

		public void WriteLine(string msg)
		{
			try
			{
				string timeStamp = DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss:fff") + ": ";
				string completeMessage = timeStamp + msg.Replace('\n', ' ');

				if (m_streamWriter == null)
					m_streamWriter = new StreamWriter(m_filePath, true);
				m_streamWriter.WriteLine(completeMessage);
				m_streamWriter.Flush();
			}
			catch (Exception)
			{
				// ignored
			}
		}
	}
}
