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
	}
}
