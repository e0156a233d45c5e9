/*
 * Turns the results the validator collected into the text of a 997. It writes one ISA, then for
 * each incoming group a GS and one ST 997 set holding AK1, an AK2/AK3/AK5 block per transaction
 * set, and AK9, SE and GE, then a closing IEA. The separators come either from the parsed input or
 * from the definition. Segment appends to a single StringBuilder and counts segments. The count is
 * reset at each group so that SE can report the size of that set. A second call to Write on the
 * same instance would append to the earlier text.
 */
using System;
using System.Collections;
using System.Text;

using etc.parser;

namespace etc.validation
{
	/// <summary>
	/// A transaction set's ST and its errors and warnings.
	/// </summary>
	internal class viSetResult
	{
		public viSegment ST;
		public ArrayList Infos = new ArrayList();
	}

	/// <summary>
	/// A functional group's GS, GE (null when missing) and sets (viSetResult).
	/// </summary>
	internal class viGroupResult
	{
		public viSegment GS;
		public viSegment GE;
		public ArrayList Sets = new ArrayList();
	}

	/// <summary>
	/// Writes the X12 997 acknowledging a validated file, as its vi997Def says.
	/// </summary>
	internal class vi997Writer
	{
		private vi997Def m_def;
		private string m_strElemSep;
		private string m_strTerminator;
		private StringBuilder m_text = new StringBuilder();
		/// <summary>
		/// Segments written since the last reset just before an ST; SE01 is computed from it.
		/// </summary>
		private int m_nCount = 0;

		public vi997Writer(vi997Def def, viX12Parser parser)
		{
			m_def = def;
			// Each Use flag picks the input file's separator; otherwise the definition's own
			// string is used.
			m_strElemSep = def.UseElemSep ? parser.ElementSeparator.ToString() : def.ElemSep;
			// For example, a terminator of "~" with UseCRLF set gives "~\r\n" after every segment.
			m_strTerminator = (def.UseSegmSep ? parser.SegmentTerminator.ToString() : def.SegmSep) + (def.UseCRLF ? "\r\n" : "");
		}

		/// <summary>
		/// One interchange answering the incoming isa's groups (viGroupResult).
		/// </summary>
		public string Write(viSegment isa, ArrayList groups)
		{
			DateTime now = DateTime.Now;
			string[] values = new string[16];
			// Index i is ISA element i+1. For reused elements, i ^ 2 maps 4 to 6 and 5 to 7 and
			// back, and every other index stays the same. A value that is not reused is padded to
			// its fixed width from ISALengths.
			for( int i=0; i < 16; i++ )
			{
				// Reused sender and receiver are swapped: ISA05/06 <-> ISA07/08.
				values[i] = m_def.GetISADefault(i) ? isa[i >= 4 && i <= 7 ? i ^ 2 : i] : m_def.GetISAValue(i).PadRight(vi997Def.ISALengths[i]);
			}
			// The date, time, control number and acknowledgment flag are always overwritten,
			// whatever the definition says. ISA16 always comes from the definition and is not
			// padded.
			values[8] = now.ToString("yyMMdd");
			values[9] = now.ToString("HHmm");
			values[12] = "000000001";
			values[13] = "0";
			values[15] = m_def.GetISAValue(15);
			Segment("ISA", values);
			int n = 0;
			foreach( viGroupResult group in groups )
			{
				// n numbers the groups from 1. It becomes GS06, GE02 and ST02 as four digits, so 3
				// becomes "0003".
				n++;
				values = new string[8];
				// For reused elements, 3 - i turns index 1 into 2 and index 2 into 1.
				for( int i=0; i < 8; i++ )
				{
					// Reused sender and receiver are swapped: GS02 <-> GS03.
					values[i] = m_def.GetGSDefault(i) ? group.GS[i == 1 || i == 2 ? 3 - i : i] : m_def.GetGSValue(i);
				}
				// GS04 takes an eight-digit date, unlike the six-digit date in ISA09.
				values[3] = now.ToString("yyyyMMdd");
				values[4] = now.ToString("HHmm");
				values[5] = n.ToString();
				Segment("GS", values);
				// SE01 is m_nCount + 1 so that it counts SE itself. For ST, AK1, AK2, AK5, AK9 the
				// count is 5 and SE01 is 6.
				m_nCount = 0;
				Segment("ST", "997", n.ToString("0000"));
				// Echoes the incoming GS01 and GS06.
				Segment("AK1", group.GS[0], group.GS[5]);
				int rejected = 0, noted = 0;
				foreach( viSetResult set in group.Sets )
				{
					string status = "A";
					// An error makes the status R and it stays R. A warning turns A into E but
					// never lowers R. For warning, error, warning the status goes E, R, R.
					foreach( viInfo info in set.Infos )
						status = info.Type == viInfoType.Error ? "R" : status == "A" ? "E" : status;
					if( status == "R" )
						rejected++;
					else if( status == "E" )
						noted++;
					// With GroupOnly the statuses are still counted for AK9, but no AK2, AK3 or
					// AK5 is written.
					if( m_def.GroupOnly )
						continue;
					Segment("AK2", set.ST[0], set.ST[1]);
					// Keys have the form "segment*position", so several errors on one segment
					// produce a single AK3 that carries the first error's syntax code.
					Hashtable done = new Hashtable();
					foreach( viInfo info in set.Infos )
					{
						string key = info.Segment + "*" + info.SetPosition;
						if( m_def.UseAK3 && info.Type == viInfoType.Error && !done.ContainsKey(key) )
						{
							done[key] = true;
							Segment("AK3", info.Segment, info.SetPosition.ToString(), "", info.SyntaxCode);
						}
					}
					Segment("AK5", status);
				}
				int received = group.Sets.Count;
				// Example: with 3 sets and 1 rejected the code is P and AK905 is 2. With all 3
				// rejected it is R, with only warnings E, and with no issues A.
				string code = rejected == 0 ? (noted == 0 ? "A" : "E") : (rejected == received ? "R" : "P");
				// AK902 takes GE01 when the group had a trailer, and the counted number of sets
				// otherwise.
				Segment("AK9", code, group.GE != null ? group.GE[0] : received.ToString(), received.ToString(), (received - rejected).ToString());
				Segment("SE", (m_nCount + 1).ToString(), n.ToString("0000"));
				// GE01 is "1" because every output group holds exactly one 997 set.
				Segment("GE", "1", n.ToString());
			}
			// IEA02 repeats the fixed ISA13 written above.
			Segment("IEA", groups.Count.ToString(), "000000001");
			return m_text.ToString();
		}

		private void Segment(string tag, params string[] values)
		{
			// For example, tag "AK5" with values {"A"}, separator "*" and terminator "~" appends
			// "AK5*A~".
			m_text.Append(tag + m_strElemSep + string.Join(m_strElemSep, values) + m_strTerminator);
			m_nCount++;
		}
	}
}
