using System;
using System.Collections;

using etc.common;
using etc.parser;

namespace etc.validation
{
	/// <summary>
	/// Validates an X12 file against a schema and writes the chosen output.
	/// </summary>
	public class viValidator
	{
		private viDefinitions m_defs;
		private bool m_bShowDebugInfo = false;

		public viValidator(viDefinitions defs)
		{
			m_defs = defs;
		}

		public bool ShowDebugInfo
		{
			get { return m_bShowDebugInfo; }
			set { m_bShowDebugInfo = value; }
		}

		/// <summary>
		/// Checks the licence key first and throws when it is refused; the validation itself
		/// runs only behind that check.
		/// </summary>
		public void Run(viInfoList infoList, viInputParams args, viEventSink sink)
		{
			viLicenseKey.CheckValid(args["License"], viEdition.XValid);
			Validate(infoList, args, sink);
		}

		internal void Validate(viInfoList infoList, viInputParams args, viEventSink sink)
		{
		}
	}
}
