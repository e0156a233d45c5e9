using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace etc.debug
{
	/// <summary>
	/// Owns the debug log: a trace listener writing System.Diagnostics.Trace output to
	/// validator.log in the user's data folder, attached while the main window is open.
	/// </summary>
	public class viLogManager
	{
		private TextWriterTraceListener m_listener = null;

		public viLogManager()
		{
			string fileName = Path.Combine(Application.UserAppDataPath, "validator.log");
			FileStream stream = new FileStream(fileName, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
			m_listener = new TextWriterTraceListener(new StreamWriter(stream));
			Trace.Listeners.Add(m_listener);
			Trace.WriteLine("Log opened " + DateTime.Now);
		}

		public void Close()
		{
			m_listener.Flush();
			Trace.Listeners.Remove(m_listener);
			m_listener.Close();
		}
	}
}
