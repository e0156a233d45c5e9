using System;

namespace etc.validation
{
	/// <summary>
	/// How the 997 acknowledgment's envelope is written: each ISA (0..15) and GS (0..7) element
	/// either reuses the incoming file's value (its Default flag) or is written as given; the
	/// segment and element separators likewise.
	/// </summary>
	public class vi997Def
	{
		private string[] m_arrISAValues = new string[16];
		private bool[] m_arrISADefaults = new bool[16];
		private string[] m_arrGSValues = new string[8];
		private bool[] m_arrGSDefaults = new bool[8];
		private bool m_bUseCRLF = false;
		private bool m_bUseSegmSep = true;
		private bool m_bUseElemSep = true;
		private string m_strSegmSep = "~";
		private string m_strElemSep = "*";
		private bool m_bGroupOnly = false;
		private bool m_bUseAK3 = false;

		/// <summary>
		/// X12's fixed width of each ISA element.
		/// </summary>
		internal static readonly int[] ISALengths = { 2, 10, 2, 10, 2, 15, 2, 15, 6, 4, 1, 5, 9, 1, 1, 1 };
		private static readonly int[] m_arrGSMin = { 2, 2, 2, 0, 0, 0, 1, 1 };
		private static readonly int[] m_arrGSMax = { 2, 15, 15, 0, 0, 0, 2, 12 };

		public vi997Def()
		{
			for( int i=0; i < 16; i++ )
			{
				m_arrISAValues[i] = "";
				m_arrISADefaults[i] = i != 15;
			}
			m_arrISAValues[15] = ">";
			for( int i=0; i < 8; i++ )
			{
				m_arrGSValues[i] = "";
				m_arrGSDefaults[i] = i != 0;
			}
			m_arrGSValues[0] = "FA";
		}

		public vi997Def(vi997Def def)
		{
			m_arrISAValues = (string[])def.m_arrISAValues.Clone();
			m_arrISADefaults = (bool[])def.m_arrISADefaults.Clone();
			m_arrGSValues = (string[])def.m_arrGSValues.Clone();
			m_arrGSDefaults = (bool[])def.m_arrGSDefaults.Clone();
			m_bUseCRLF = def.m_bUseCRLF;
			m_bUseSegmSep = def.m_bUseSegmSep;
			m_bUseElemSep = def.m_bUseElemSep;
			m_strSegmSep = def.m_strSegmSep;
			m_strElemSep = def.m_strElemSep;
			m_bGroupOnly = def.m_bGroupOnly;
			m_bUseAK3 = def.m_bUseAK3;
		}

		public string GetISAValue(int index)
		{
			return m_arrISAValues[index];
		}

		public void SetISAValue(int index, string value)
		{
			m_arrISAValues[index] = value;
		}

		public bool GetISADefault(int index)
		{
			return m_arrISADefaults[index];
		}

		public void SetISADefault(int index, bool value)
		{
			m_arrISADefaults[index] = value;
		}

		public string GetGSValue(int index)
		{
			return m_arrGSValues[index];
		}

		public void SetGSValue(int index, string value)
		{
			m_arrGSValues[index] = value;
		}

		public bool GetGSDefault(int index)
		{
			return m_arrGSDefaults[index];
		}

		public void SetGSDefault(int index, bool value)
		{
			m_arrGSDefaults[index] = value;
		}

		public bool UseCRLF
		{
			get { return m_bUseCRLF; }
			set { m_bUseCRLF = value; }
		}

		/// <summary>
		/// True: the incoming segment terminator is reused; false: SegmSep is written.
		/// </summary>
		public bool UseSegmSep
		{
			get { return m_bUseSegmSep; }
			set { m_bUseSegmSep = value; }
		}

		public bool UseElemSep
		{
			get { return m_bUseElemSep; }
			set { m_bUseElemSep = value; }
		}

		public string SegmSep
		{
			get { return m_strSegmSep; }
			set { m_strSegmSep = value; }
		}

		public string ElemSep
		{
			get { return m_strElemSep; }
			set { m_strElemSep = value; }
		}

		public bool GroupOnly
		{
			get { return m_bGroupOnly; }
			set { m_bGroupOnly = value; }
		}

		public bool UseAK3
		{
			get { return m_bUseAK3; }
			set { m_bUseAK3 = value; }
		}

		/// <summary>
		/// Throws with a message naming the element when a value that will be written does not
		/// fit X12.
		/// </summary>
		public void CheckOptions()
		{
			for( int i=0; i < 15; i++ )
			{
				// ISA09, ISA10, ISA13 and ISA14 are written by the run; shorter values are padded.
				if( !m_arrISADefaults[i] && i != 8 && i != 9 && i != 12 && i != 13 && m_arrISAValues[i].Length > ISALengths[i] )
					throw new Exception("ISA" + (i + 1).ToString("00") + " must not be longer than " + ISALengths[i] + " characters.");
			}
			for( int i=0; i < 8; i++ )
			{
				int length = m_arrGSValues[i].Length;
				if( !m_arrGSDefaults[i] && m_arrGSMax[i] > 0 && (length < m_arrGSMin[i] || length > m_arrGSMax[i]) )
					throw new Exception("GS" + (i + 1).ToString("00") + " must be " + m_arrGSMin[i] + " to " + m_arrGSMax[i] + " characters long.");
			}
			string written = Separator("", "ISA16", m_arrISAValues[15]);
			if( !m_bUseSegmSep )
				written = Separator(written, "The segment separator", m_strSegmSep);
			if( !m_bUseElemSep )
				Separator(written, "The element separator", m_strElemSep);
		}

		/// <summary>
		/// Throws when sep is not one character or is among the separators already written;
		/// returns them with sep.
		/// </summary>
		private static string Separator(string written, string name, string sep)
		{
			if( sep.Length != 1 )
				throw new Exception(name + " must be exactly one character.");
			if( written.Contains(sep) )
				throw new Exception(name + " is the same as another separator.");
			return written + sep;
		}
	}
}
