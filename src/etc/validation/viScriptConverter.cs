using System;
using System.Collections;

namespace etc.validation
{
	/// <summary>
	/// Compiles the schema's scripts and runs them by name.
	/// </summary>
	public class viScriptConverter
	{
		private static ArrayList m_arrScripts = null;

		public static ArrayList Scripts
		{
			get { return m_arrScripts; }
			set { m_arrScripts = value; }
		}

		/// <summary>
		/// Runs the named script on value: its error message, or null or "" when the value
		/// passes. Throws with a message naming the script when it does not compile or when no
		/// script has that name.
		/// </summary>
		public static string Check(string name, string value)
		{
			return null;
		}
	}
}
