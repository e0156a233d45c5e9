using System;
using System.Collections;

namespace etc.parser
{
	/// <summary>
	/// One parsed segment of an X12 file.
	/// </summary>
	public class viSegment
	{
		private string m_strText;
		private string m_strTag;
		private ArrayList m_arrElements = new ArrayList();
		private int m_nNumber;

		/// <summary>
		/// text: the segment as in the file, without its terminator; number: one-based in the file.
		/// </summary>
		public viSegment(string text, char elemSep, int number)
		{
			m_strText = text;
			m_nNumber = number;
			string[] parts = text.Split(elemSep);
			m_strTag = parts[0];
			for( int i=1; i < parts.Length; i++ )
				m_arrElements.Add(parts[i]);
		}

		public string Tag
		{
			get { return m_strTag; }
		}

		/// <summary>
		/// The element values (strings), the tag excluded.
		/// </summary>
		public ArrayList Elements
		{
			get { return m_arrElements; }
		}

		public int Number
		{
			get { return m_nNumber; }
		}

		/// <summary>
		/// The value of element index+1 (index 0 is XX01), "" past the last one.
		/// </summary>
		public string this[int index]
		{
			get { return index < m_arrElements.Count ? (string)m_arrElements[index] : ""; }
		}

		public override string ToString()
		{
			return m_strText;
		}
	}
}
