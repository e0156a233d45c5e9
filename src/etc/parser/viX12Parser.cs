using System;
using System.Collections;

namespace etc.parser
{
	/// <summary>
	/// Splits an X12 file into segments. The element separator is ISA's 4th character, the
	/// subelement separator ISA16 and the segment terminator the character after ISA16; CR and LF
	/// after a terminator are skipped.
	/// </summary>
	public class viX12Parser
	{
		private char m_cElemSep;
		private char m_cSubElemSep;
		private char m_cTerminator;

		public char ElementSeparator
		{
			get { return m_cElemSep; }
		}

		public char SubElementSeparator
		{
			get { return m_cSubElemSep; }
		}

		public char SegmentTerminator
		{
			get { return m_cTerminator; }
		}

		/// <summary>
		/// The segments (viSegment) of text, or null when it does not start with an ISA segment.
		/// </summary>
		public ArrayList Parse(string text)
		{
			if( text.Length < 4 || !text.StartsWith("ISA") )
				return null;
			m_cElemSep = text[3];
			int pos = 3;
			for( int i=0; i < 15 && pos >= 0; i++ )
				pos = text.IndexOf(m_cElemSep, pos + 1);
			if( pos < 0 || pos + 2 >= text.Length )
				return null;
			m_cSubElemSep = text[pos + 1];
			m_cTerminator = text[pos + 2];
			ArrayList segments = new ArrayList();
			foreach( string part in text.Split(m_cTerminator) )
			{
				string segm = part.TrimStart('\r', '\n');
				if( segm != "" )
					segments.Add(new viSegment(segm, m_cElemSep, segments.Count + 1));
			}
			return segments;
		}
	}
}
