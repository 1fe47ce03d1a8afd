using System;
using System.IO;

namespace telraLor
{
	/// <summary>
	/// Handy static log class to use when trying to debug log
	/// conditions. The GlobalLog.Enabled property shuts the log off when not enabled (thereby
	/// reducing the log object creation/file IO&apos;s that are not otherwise needed for
	/// normal operation.
	/// </summary>
	public class Log
	{
		public bool Enabled { get; set; }

		private static Log m_log;

		public static Log GlobalLog
		{
			get
			{
				// Created on first access and starts disabled, since Enabled defaults to false.
				if (m_log == null)
					m_log = new Log(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "zalterix_log.txt"));
				return m_log;
			}
		}
		StreamWriter m_streamWriter = null;
		string m_filePath = "";
		public Log(string filePath)
		{
			m_filePath = filePath;
		}

		public void Clear()
		{
			if (!Enabled)
				return;

			string filePath = m_filePath;

			if (System.IO.File.Exists(filePath))
			{
				try
				{
					// The open writer holds the file, so it must be closed before the delete or
					// the delete fails.
					Close();
					System.IO.File.Delete(filePath);
				}
				catch (Exception)
				{
                    // ignored
                }
			}
		}

		public void WriteLine(string msg)
		{
			if (!Enabled)
				return;
			try
			{
				string timeStamp = DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss:fff") + ": ";
				// Newlines become spaces so each message stays on one line; carriage returns are
				// kept.
				string messageWithNewline = msg.Replace('\n', ' ');
				string completeMessage = timeStamp + messageWithNewline;

				if (m_streamWriter == null)
				{
					// Opens in append mode, keeping earlier entries and creating the file if
					// absent.
					m_streamWriter = new StreamWriter(m_filePath, true);
				}
				m_streamWriter.WriteLine(completeMessage);
				// Flushing every line puts it on disk even if the process ends without Close.
				m_streamWriter.Flush();
			}
			catch (Exception)
			{
                // ignored
            }
		}

		public void Close()
		{
			if (!Enabled)
				return;
			if (m_streamWriter != null)
			{
				try
				{
					m_streamWriter.Close();
					m_streamWriter.Dispose();
					// Clearing the field makes the next WriteLine reopen the file.
					m_streamWriter = null;
				}
				catch (Exception)
				{
                    // ignored
                }
			}
		}
	}
}
