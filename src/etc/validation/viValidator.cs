/*
 * Validates one X12 file in a single pass. Validate parses the text into segments and gives each
 * to Process, which tracks the open ISA, GS and ST in fields and collects the segments of a set.
 * When a set closes, MatchSet walks those segments against the schema tree recursively, checking
 * order, repeats, mandatory segments and element values. Every problem passes through Notify into
 * the caller's viInfoList and, inside a set, into that set's viSetResult, which vi997Writer later
 * reads. After the pass, either the tab-separated report or the 997 is written. The state fields
 * are reset at the start of each Validate call.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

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

		private viInfoList m_infoList;
		private viEventSink m_sink;
		private viX12Parser m_parser;
		/// <summary>
		/// The previous segment, used as the position reported for a missing SE, GE or IEA.
		/// </summary>
		private viSegment m_last;
		/// <summary>
		/// The open interchange, group and set; null when none is open.
		/// </summary>
		private viSegment m_isa;
		private viGroupResult m_group;
		private viSetResult m_set;
		/// <summary>
		/// Groups seen in the current interchange, checked against IEA01.
		/// </summary>
		private int m_nGroups;
		/// <summary>
		/// Every group of the run across all interchanges; passed to vi997Writer.
		/// </summary>
		private ArrayList m_arrGroups;
		/// <summary>
		/// The open set's segments from ST through SE, matched against the schema when the set
		/// closes.
		/// </summary>
		private ArrayList m_arrSet;
		/// <summary>
		/// Cursor into m_arrSet, shared by all levels of the recursive MatchSegments.
		/// </summary>
		private int m_nPos;
		/// <summary>
		/// Scripts that threw once; they are skipped afterwards, so a failing script is reported
		/// once per run rather than once per value.
		/// </summary>
		private Hashtable m_failedScripts;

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

		/// <summary>
		/// Parses args["Input"], hands each segment to sink.OnData, reports every problem to
		/// infoList and writes args["Output"] in args["OutputFormat"].
		/// </summary>
		internal void Validate(viInfoList infoList, viInputParams args, viEventSink sink)
		{
			m_infoList = infoList;
			m_sink = sink;
			m_parser = new viX12Parser();
			m_isa = null;
			m_group = null;
			m_set = null;
			m_arrGroups = new ArrayList();
			m_failedScripts = new Hashtable();
			Info("Validation of " + args["Input"] + " started " + DateTime.Now);
			// Returns null when the text does not start with an ISA segment.
			ArrayList segments = m_parser.Parse(File.ReadAllText(args["Input"]));
			if( segments == null )
				infoList.Add(new viInfo(viInfoType.Error, "The file does not start with an ISA segment."));
			else
			{
				sink.OnProgressMax(segments.Count);
				foreach( viSegment segm in segments )
				{
					// The sink receives the raw segment before it is validated.
					sink.OnData(segm.Tag, segm.Elements);
					Process(segm);
					// Assigned after Process, so during Process m_last is still the segment
					// before. A missing SE is therefore reported at the last segment before the
					// new header.
					m_last = segm;
					sink.OnProgress(segm.Number);
				}
				// Closes anything still open at the end of the file and reports each missing
				// trailer.
				CloseInterchange();
			}

			StringBuilder report = new StringBuilder("Count\tSegment\tMessage\tPosition\tSegment Number\tTransaction Number\tData\r\n");
			int errors = 0, warnings = 0;
			// Information lines are left out of the report and the counts. The Count column is the
			// running number of errors plus warnings, so the third problem gets 3.
			foreach( viInfo info in infoList.Infos )
			{
				if( info.Type == viInfoType.Information )
					continue;
				if( info.Type == viInfoType.Error )
					errors++;
				else
					warnings++;
				report.Append(string.Join("\t", info.Columns(errors + warnings)) + "\r\n");
			}
			Info("Segments: " + (segments == null ? 0 : segments.Count) + ", errors: " + errors + ", warnings: " + warnings);
			// && binds tighter than ||, so nothing is written when there is no output path, or
			// when a 997 is requested but nothing was parsed.
			if( args["Output"] == "" || args["OutputFormat"] == "997" && segments == null )
				return;
			// Any format other than "997" writes the tab-separated report; segments[0] is the
			// first ISA.
			File.WriteAllText(args["Output"], args["OutputFormat"] != "997" ? report.ToString() : new vi997Writer(m_defs.Message.X12997Def, m_parser).Write((viSegment)segments[0], m_arrGroups));
		}

		/// <summary>
		/// Follows the envelope: ISA, GS, ST ... SE, GE, IEA.
		/// </summary>
		private void Process(viSegment segm)
		{
			switch( segm.Tag )
			{
				case "ISA":
					// A new ISA first closes the previous interchange, which reports any missing
					// SE, GE or IEA.
					CloseInterchange();
					m_isa = segm;
					m_nGroups = 0;
					// segm[12] is ISA13, because element index i is element i+1.
					Info("Interchange " + segm[12]);
					Visit(segm, "interchange header");
					break;
				case "GS":
					CloseGroup();
					// The group is recorded at once, so it appears in the 997 even if no GE
					// follows.
					m_group = new viGroupResult { GS = segm };
					m_arrGroups.Add(m_group);
					m_nGroups++;
					Info("Group " + segm[5]);
					Visit(segm, "group header");
					break;
				case "ST":
					CloseSet();
					// An ST outside any group is still validated, but it belongs to no group and
					// so gets no AK2 in the 997.
					m_set = new viSetResult { ST = segm };
					if( m_group != null )
						m_group.Sets.Add(m_set);
					// The list starts with ST itself, so matching begins with the ST segment.
					m_arrSet = new ArrayList();
					m_arrSet.Add(segm);
					Info("Transaction set " + segm[1]);
					break;
				case "SE":
					// An SE with no open set is handled by the default branch as a segment outside
					// a set.
					if( m_set == null )
						goto default;
					m_arrSet.Add(segm);
					MatchSet();
					// SE01 counts ST through SE inclusive: ST, three body segments and SE give 5.
					Expect(segm, 0, m_arrSet.Count, "the number of segments");
					Expect(segm, 1, m_set.ST[1], "ST02");
					// m_set is cleared only after the checks, so errors found in SE are attached
					// to the set and affect its AK5.
					m_set = null;
					break;
				case "GE":
					// A GE first closes any open set, which reports the missing SE.
					CloseSet();
					if( m_group == null )
						goto default;
					m_group.GE = segm;
					Visit(segm, "group trailer");
					Expect(segm, 0, m_group.Sets.Count, "the number of transaction sets");
					Expect(segm, 1, m_group.GS[5], "GS06");
					m_group = null;
					break;
				case "IEA":
					CloseGroup();
					if( m_isa == null )
						goto default;
					Visit(segm, "interchange trailer");
					Expect(segm, 0, m_nGroups, "the number of groups");
					Expect(segm, 1, m_isa[12], "ISA13");
					m_isa = null;
					break;
				// Inside a set the segment is only collected, and is matched when the set closes.
				// Outside a set it is an error with syntax code 2.
				default:
					if( m_set != null )
						m_arrSet.Add(segm);
					else
					{
						Visit(segm, "outside a transaction set");
						Error(segm, segm.Tag, "2", "", "Segment " + segm.Tag + " is outside a transaction set", segm.ToString());
					}
					break;
			}
		}

		/// <summary>
		/// Runs when a header or trailer arrives while a set is still open. The set is still
		/// matched, then a missing SE is reported with code 3. Both happen while m_set is set, so
		/// both errors go into the set's results.
		/// </summary>
		private void CloseSet()
		{
			if( m_set == null )
				return;
			MatchSet();
			Error(m_last, "SE", "3", "", "SE is missing", "");
			m_set = null;
		}

		private void CloseGroup()
		{
			CloseSet();
			// Reported with an empty syntax code, which the 997 puts into AK3 unchanged.
			if( m_group != null )
				Error(m_last, "GE", "", "", "GE is missing", "");
			m_group = null;
		}

		private void CloseInterchange()
		{
			CloseGroup();
			if( m_isa != null )
				Error(m_last, "IEA", "", "", "IEA is missing", "");
			m_isa = null;
		}

		private void Expect(viSegment segm, int index, int count, string what)
		{
			// Compares the count as text through the string overload.
			Expect(segm, index, count.ToString(), what);
		}

		/// <summary>
		/// An error when element index+1 of an envelope segment is not expected (numbers compare
		/// by value).
		/// </summary>
		private void Expect(viSegment segm, int index, string expected, string what)
		{
			int n;
			string value = segm[index];
			// A plain string match passes, and so does any value that parses to the expected
			// number: "0003" passes against "3".
			if( value != expected && !(int.TryParse(value, out n) && n.ToString() == expected) )
				Error(segm, segm.Tag, "8", Pos(index), segm.Tag + Pos(index) + " is not " + what + " (" + expected + ")", value);
		}

		/// <summary>
		/// Matches the transaction set's segments against the schema's message.
		/// </summary>
		private void MatchSet()
		{
			// Matching always starts at the set's first segment with no enclosing tags.
			m_nPos = 0;
			MatchSegments(m_defs.Message, new ArrayList());
		}

		/// <summary>
		/// Matches the set's segments from m_nPos against the segments of parent (the message, or
		/// a loop after its own segment) in order; returns at a segment whose tag is in outer,
		/// the tags still expected by the enclosing levels.
		/// </summary>
		private void MatchSegments(viObjectDef parent, ArrayList outer)
		{
			// Only segment definitions of this level are matched, loops included. Element
			// definitions are skipped here.
			ArrayList defs = new ArrayList();
			foreach( viObjectDef child in parent )
			{
				if( child is viSegmentDef )
					defs.Add(child);
			}
			// Occurrence counts for each definition within this call only; a fresh call starts
			// again at zero.
			int[] uses = new int[defs.Count];
			// d is the earliest definition still allowed. The search always starts at d, so the
			// schema's order is enforced and earlier definitions cannot match again at this level.
			int d = 0;
			while( m_nPos < m_arrSet.Count )
			{
				viSegment segm = (viSegment)m_arrSet[m_nPos];
				int k = d;
				while( k < defs.Count && ((viSegmentDef)defs[k]).Tag != segm.Tag )
					k++;
				if( k == defs.Count )
				{
					// A tag expected by an enclosing level ends this level, and the enclosing
					// level handles the segment. Any other unmatched segment is consumed with an
					// error.
					if( outer.Contains(segm.Tag) )
						break;
					m_nPos++;
					Visit(segm, "matched no definition");
					// Code 2 when the tag is defined somewhere in the schema but not at this
					// place; code 1 when the schema does not define it at all.
					if( Defines(m_defs.Message, segm.Tag) )
						Error(segm, segm.Tag, "2", "", "Segment " + segm.Tag + " is not expected here", segm.ToString());
					else
						Error(segm, segm.Tag, "1", "", "Segment " + segm.Tag + " is not defined in the schema", segm.ToString());
					continue;
				}
				// Definitions skipped between d and k are checked for missing mandatory use and
				// reported at the current segment. d stops at k, so the same definition can match
				// again.
				for( ; d < k; d++ )
					CheckMissing((viSegmentDef)defs[d], uses[d], segm);
				viSegmentDef def = (viSegmentDef)defs[k];
				m_nPos++;
				Visit(segm, "matched " + def.Tag + " " + def.Name);
				// For a loop, this counts iterations, one for each time the loop's own opening
				// segment matches.
				if( ++uses[k] > def.MaxUse )
					Error(segm, segm.Tag, "5", "", (def.IsLoop() ? "Loop " : "Segment ") + def.Tag + " is repeated more than " + def.MaxUse + " times", segm.ToString());
				CheckElements(segm, def);
				if( def.IsLoop() )
				{
					// The inner level also stops at the loop's own tag and at every later tag of
					// this level. With loop N1 containing N3 and N4, the sequence N1 N3 N4 N1
					// returns at the second N1, which then matches k again as the next iteration.
					ArrayList inner = new ArrayList(outer);
					for( int i=k; i < defs.Count; i++ )
						inner.Add(((viSegmentDef)defs[i]).Tag);
					MatchSegments(def, inner);
				}
			}
			// Definitions never reached are checked for missing mandatory use and reported at the
			// last consumed segment.
			for( ; d < defs.Count; d++ )
				CheckMissing((viSegmentDef)defs[d], uses[d], (viSegment)m_arrSet[m_nPos - 1]);
		}

		private void CheckMissing(viSegmentDef def, int uses, viSegment at)
		{
			// Only a mandatory definition used zero times is reported. For a loop, uses counts
			// iterations.
			if( uses == 0 && def.Mandatory )
				Error(at, def.Tag, "3", "", "Mandatory " + (def.IsLoop() ? "loop " : "segment ") + def.Tag + " is missing", "");
		}

		private static bool Defines(viObjectDef parent, string tag)
		{
			foreach( viObjectDef child in parent )
			{
				// Searches loops recursively, so a tag defined at any depth counts.
				if( child is viSegmentDef && (((viSegmentDef)child).Tag == tag || Defines(child, tag)) )
					return true;
			}
			return false;
		}

		private void CheckElements(viSegment segm, viSegmentDef def)
		{
			// The nth element definition checks segm[count] by position, whatever the definition's
			// name.
			int count = 0;
			foreach( viObjectDef child in def )
			{
				if( child is viElementDef )
				{
					CheckValue(segm, segm[count], (viValueDef)child, Pos(count));
					count++;
				}
			}
			// Elements beyond the defined count are reported once for the whole segment.
			if( segm.Elements.Count > count )
				Error(segm, segm.Tag, "8", "", "Segment " + segm.Tag + " has " + segm.Elements.Count + " elements, " + count + " defined", segm.ToString());
		}

		/// <summary>
		/// The rules of one element or subelement; a composite's value is split on the
		/// subelement separator and each part checked against its subelement.
		/// </summary>
		private void CheckValue(viSegment segm, string value, viValueDef def, string pos)
		{
			// An empty optional value skips every other check.
			if( value == "" )
			{
				if( def.Mandatory )
					Error(segm, segm.Tag, "8", pos, "Mandatory element " + def.Name + " is missing", value);
				return;
			}
			// A definition with children is a composite. With separator ':' the value "A:B" at
			// position "03" checks "A" as "03-1" and "B" as "03-2". Missing parts are checked as
			// empty, so an absent mandatory subelement is reported, and extra parts are ignored.
			if( def.Count > 0 )
			{
				string[] parts = value.Split(m_parser.SubElementSeparator);
				int i = 0;
				foreach( viValueDef sub in def )
				{
					CheckValue(segm, i < parts.Length ? parts[i] : "", sub, pos + "-" + (i + 1));
					i++;
				}
				return;
			}
			if( value.Length < def.MinLength )
				Error(segm, segm.Tag, "8", pos, def.Name + " is shorter than " + def.MinLength, value);
			// MinLength is always checked; a MaxLength of 0 means no limit.
			if( def.MaxLength > 0 && value.Length > def.MaxLength )
				Error(segm, segm.Tag, "8", pos, def.Name + " is longer than " + def.MaxLength, value);
			if( !IsOfType(value, def.DataType) )
				Error(segm, segm.Tag, "8", pos, def.Name + " is not of type " + def.DataType, value);
			// Spaces are removed before splitting, so "A, B ,C" gives A, B and C. The match is
			// exact and case-sensitive.
			if( def.CodeList != "" && Array.IndexOf(def.CodeList.Replace(" ", "").Split(','), value) < 0 )
				Error(segm, segm.Tag, "8", pos, def.Name + " is not in its code list", value);
			if( def.Script != "" && !m_failedScripts.ContainsKey(def.Script) )
			{
				string message;
				try
				{
					message = viScriptConverter.Check(def.Script, value);
				}
				catch( Exception e )
				{
					// The exception message is reported once, and the script is not run again for
					// the rest of the run.
					m_failedScripts[def.Script] = true;
					message = e.Message;
				}
				// A null or empty message means the value passed the script.
				if( message != null && message != "" )
					Error(segm, segm.Tag, "8", pos, message, value);
			}
		}

		private static bool IsOfType(string value, viDataType type)
		{
			switch( type )
			{
				// AN and ID accept any text; length and code list are checked separately.
				case viDataType.AN:
				case viDataType.ID:
					return true;
				case viDataType.R:
					// "-1.5", "3." and ".5" pass; "1e3" and "+2" fail.
					return Regex.IsMatch(value, @"^-?(\d+\.?\d*|\.\d+)$");
				case viDataType.DT:
					DateTime date;
					// Six or eight digits that form a real calendar date, so day 30 in month 02
					// fails.
					return DateTime.TryParseExact(value, new string[] { "yyyyMMdd", "yyMMdd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
				case viDataType.TM:
					// HHMM, optionally followed by seconds and then one or two decimal digits:
					// "2359", "235959" and "23595999" pass, "2400" fails.
					return Regex.IsMatch(value, @"^([01]\d|2[0-3])[0-5]\d([0-5]\d(\d{1,2})?)?$");
				default:
					// Every other type must be an optional minus sign followed by digits only.
					return Regex.IsMatch(value, @"^-?\d+$");
			}
		}

		private static string Pos(int index)
		{
			// Index 0 gives "01" and index 11 gives "12".
			return (index + 1).ToString("00");
		}

		/// <summary>
		/// Logs the segment with what it matched (Show debug info) and warns when it ends in
		/// empty elements.
		/// </summary>
		private void Visit(viSegment segm, string what)
		{
			if( m_bShowDebugInfo )
			{
				string text = "Segment " + segm.Number + " " + what;
				m_sink.OnLog(text, segm);
				Trace.WriteLine(text + ": " + segm);
			}
			// The warning has an empty syntax code and goes through Notify like any error.
			if( segm.Elements.Count > 0 && segm[segm.Elements.Count - 1] == "" )
				Notify(viInfoType.Warning, segm, segm.Tag, "", "", "Segment ends with empty elements", segm.ToString());
		}

		private void Error(viSegment segm, string tag, string code, string pos, string message, string data)
		{
			Notify(viInfoType.Error, segm, tag, code, pos, message, data);
		}

		/// <summary>
		/// An error or warning about segm; tag names the segment concerned (a missing one's),
		/// code is its 997 AK3 syntax error code.
		/// </summary>
		private void Notify(viInfoType type, viSegment segm, string tag, string code, string pos, string message, string data)
		{
			viInfo info = new viInfo(type, message);
			info.Segment = tag;
			info.Position = pos;
			info.SegmentNumber = segm.Number;
			info.Data = data;
			info.SyntaxCode = code;
			// Inside a set, the problem is also stored with the set. SetPosition counts ST as 1:
			// with ST at segment 10, segment 12 gets 3, which becomes the AK3 position. Problems
			// outside a set go only to the info list.
			if( m_set != null )
			{
				info.TransactionNumber = m_set.ST[1];
				info.SetPosition = segm.Number - m_set.ST.Number + 1;
				m_set.Infos.Add(info);
			}
			m_infoList.Add(info);
		}

		private void Info(string message)
		{
			m_infoList.Add(new viInfo(viInfoType.Information, message));
		}
	}
}
