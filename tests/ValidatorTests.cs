/*
 * Tests for the EDI validator: envelope counts and control numbers, segment and loop order against
 * the schema, element rules, repeat suppression, the demo licence and the text report. The Edi
 * helper is both a viEventSink that records parsed rows and a set of builders. Schema builds a
 * small 850 definition, File wraps a body in ISA, GS, ST and SE, GE, IEA, and Run writes the text
 * to a temporary file and validates it. Problems flattens the errors and warnings of a run into
 * one string, so most tests compare a single expected text after editing the valid sample with a
 * string replace.
 */
using System;
using System.Collections;
using System.IO;
using Xunit;

using etc.parser;
using etc.validation;

namespace validatorgui.tests
{
	/// <summary>
	/// A small 850 schema and file, and a run of the validator on them.
	/// </summary>
	internal class Edi : viEventSink
	{
		/// <summary>
		/// The valid sample body is five segments, each ending with ~, and BEG03 holds PO1, which
		/// the script tests rely on.
		/// </summary>
		public const string Body = "BEG*00*SA*PO1**20240101~DTM*002*240101*1230~N1*ST*ACME~PO1*1*2*EA*9.5*A>1~CTT*1~";
		public ArrayList Rows = new ArrayList();
		public int Logs = 0;

		/// <summary>
		/// Records each data segment as its tag and elements joined by *, which rebuilds the
		/// segment text without its terminator.
		/// </summary>
		public void OnData(string segmName, ArrayList data) { Rows.Add(segmName + "*" + string.Join("*", (string[])data.ToArray(typeof(string)))); }
		public void OnProgress(int tick) { }
		public void OnProgressMax(int maxTick) { }
		public void OnLog(string log) { }
		public void OnLog(string log, viSegment segm) { Logs++; }

		/// <summary>
		/// The body wrapped in ISA, GS, ST ... SE (counted), GE, IEA.
		/// </summary>
		public static string File(string body)
		{
			// SE01 is derived from the body. The five sample segments split on ~ into six parts,
			// the last one empty, and adding 1 gives 7, which is the body plus ST and SE. This
			// holds only while the body ends with ~ and has no empty segments.
			return "ISA*00*          *00*          *ZZ*SENDER         *ZZ*RECEIVER       *240101*1200*U*00401*000000001*0*P*>~" +
				"GS*PO*SND*RCV*20240101*1200*1*X*004010~ST*850*0001~" + body + "SE*" + (body.Split('~').Length + 1) + "*0001~GE*1*1~IEA*1*000000001~";
		}

		public static viSegmentDef Seg(string tag, bool mandatory, int maxUse, params viObjectDef[] children)
		{
			viSegmentDef segm = new viSegmentDef { Tag = tag, Name = tag, Mandatory = mandatory, MaxUse = maxUse };
			segm.Children.AddRange(children);
			return segm;
		}

		public static viValueDef El(string name, bool mandatory, viDataType type = viDataType.AN, string codes = "", int min = 0, int max = 0)
		{
			return new viElementDef { Name = name, Mandatory = mandatory, DataType = type, CodeList = codes, MinLength = min, MaxLength = max };
		}

		public static viDefinitions Schema(bool suppress = false)
		{
			viDefinitions defs = new viDefinitions();
			defs.Message.SuppressMultipleNotifications = suppress;
			viValueDef composite = El("PO105", false);
			composite.Children.Add(new viSubElementDef { Name = "PO105-1", Mandatory = true, DataType = viDataType.ID, CodeList = "A, B" });
			composite.Children.Add(new viSubElementDef { Name = "PO105-2", DataType = viDataType.N0 });
			// A segment definition listed among another segment's children forms a loop. N3
			// belongs to N1, and PID belongs to PO1, so the limits of the inner segment count once
			// per pass through the outer loop.
			defs.Message.Children.AddRange(new viObjectDef[] {
				Seg("ST", true, 1, El("ST01", true, viDataType.ID, "850"), El("ST02", true, viDataType.AN, "", 4, 9)),
				Seg("BEG", true, 1, El("BEG01", true, viDataType.ID, "00,05"), El("BEG02", true, viDataType.ID), El("BEG03", true, viDataType.AN, "", 2, 10), El("BEG04", false), El("BEG05", true, viDataType.DT)),
				Seg("DTM", false, 1, El("DTM01", true, viDataType.ID), El("DTM02", false, viDataType.DT), El("DTM03", false, viDataType.TM)),
				Seg("N1", false, 2, El("N101", true, viDataType.ID), El("N102", false), Seg("N3", false, 1, El("N301", true))),
				Seg("PO1", true, 100, El("PO101", false), El("PO102", true, viDataType.R), El("PO103", false, viDataType.ID), El("PO104", false, viDataType.R), composite, Seg("PID", false, 1, El("PID01", true))),
				Seg("CTT", true, 1, El("CTT01", true, viDataType.N0)),
				Seg("SE", true, 1, El("SE01", true, viDataType.N0), El("SE02", true)) });
			return defs;
		}

		public static viInfoList Run(string text, viDefinitions defs, Edi sink = null, string output = "", string format = "")
		{
			string input = Path.GetTempFileName();
			System.IO.File.WriteAllText(input, text);
			viInputParams args = new viInputParams();
			args["Input"] = input;
			args["Output"] = output;
			args["OutputFormat"] = format;
			// The info list takes the schema's own suppression flag, so Schema(true) changes how
			// repeated messages are reported.
			viInfoList infoList = new viInfoList(defs.Message.SuppressMultipleNotifications);
			new viValidator(defs).Validate(infoList, args, sink ?? new Edi());
			return infoList;
		}

		/// <summary>
		/// Each error and warning as "SegmentPosition Message", joined by "|".
		/// </summary>
		public static string Problems(string text, bool suppress = false)
		{
			ArrayList lines = new ArrayList();
			foreach( viInfo info in Run(text, Schema(suppress)).Infos )
			{
				// Information entries are skipped. Segment and position are joined with no space,
				// giving "BEG03" for an element and just "SE" when the problem has no position.
				if( info.Type != viInfoType.Information )
					lines.Add(info.Segment + info.Position + " " + info.Message);
			}
			return string.Join("|", (string[])lines.ToArray(typeof(string)));
		}
	}

	public class ValidatorTests
	{
		[Fact]
		public void ValidFileGivesOneRowPerSegmentAndNoErrors()
		{
			Edi sink = new Edi();
			viDefinitions defs = Edi.Schema();
			viValidator validator = new viValidator(defs);
			validator.ShowDebugInfo = true;
			viInfoList infoList = new viInfoList(false);
			viInputParams args = new viInputParams();
			args["Input"] = Path.GetTempFileName();
			// A line break after each terminator checks that the validator accepts segments split
			// across lines.
			File.WriteAllText(args["Input"], Edi.File(Edi.Body).Replace("~", "~\r\n"));
			validator.Validate(infoList, args, sink);
			Assert.False(infoList.HasErrors || infoList.HasWarnings);
			// Eleven rows are ISA, GS, ST, the five body segments, SE, GE and IEA, so index 6 is
			// PO1. With ShowDebugInfo set, the test expects eleven segment-level log calls as
			// well.
			Assert.Equal(11, sink.Rows.Count);
			// The composite PO105 comes through as one element, A>1, with the > separator taken
			// from the last ISA element, not split into sub-elements.
			Assert.Equal("PO1*1*2*EA*9.5*A>1", sink.Rows[6]);
			Assert.Equal(11, sink.Logs);
		}

		[Theory]
		[InlineData("IEA*1*", "IEA*2*", "IEA01 IEA01 is not the number of groups (1)")]
		[InlineData("IEA*1*000000001", "IEA*1*000000002", "IEA02 IEA02 is not ISA13 (000000001)")]
		[InlineData("GE*1*1", "GE*2*1", "GE01 GE01 is not the number of transaction sets (1)")]
		[InlineData("GE*1*1", "GE*1*2", "GE02 GE02 is not GS06 (1)")]
		[InlineData("SE*7*", "SE*6*", "SE01 SE01 is not the number of segments (7)")]
		[InlineData("SE*7*0001", "SE*7*0002", "SE02 SE02 is not ST02 (0001)")]
		[InlineData("SE*7*0001~", "", "SE Mandatory segment SE is missing|SE SE is missing")]
		[InlineData("GE*1*1~", "", "GE GE is missing")]
		[InlineData("IEA*1*000000001~", "", "IEA IEA is missing")]
		[InlineData("GE*1*1~", "REF*X~GE*1*1~", "REF Segment REF is outside a transaction set")]
		[InlineData("ISA*", "XSA*", " The file does not start with an ISA segment.")]
		public void EnvelopeCountsAndControlNumbers(string find, string replace, string expected)
		{
			// When a whole segment is removed, both the schema and the envelope check can report
			// it, which is why a missing SE yields two messages. A file not starting with ISA has
			// an empty segment, hence the leading space.
			Assert.Equal(expected, Edi.Problems(Edi.File(Edi.Body).Replace(find, replace)));
		}

		[Theory]
		[InlineData("BEG*00*SA*PO1**20240101~", "", "BEG Mandatory segment BEG is missing")]
		[InlineData("PO1*1*2*EA*9.5*A>1~", "", "PO1 Mandatory loop PO1 is missing")]
		[InlineData("CTT*1~", "ZZZ*1~CTT*1~", "ZZZ Segment ZZZ is not defined in the schema")]
		[InlineData("CTT*1~", "DTM*002~CTT*1~", "DTM Segment DTM is not expected here")]
		[InlineData("ACME~", "ACME~N3*A~N3*B~", "N3 Segment N3 is repeated more than 1 times")]
		[InlineData("ACME~", "ACME~N3*A~N1*BT~N3*B~", "")]
		[InlineData("ACME~", "ACME~N1*BT~N1*BT~", "N1 Loop N1 is repeated more than 2 times")]
		public void SegmentsAndLoopsFollowTheSchema(string find, string replace, string expected)
		{
			// Removing or adding whole segments keeps SE01 right because File recounts the body.
			// Two N3 under one N1 break the limit of 1, but putting an N1 between them starts a
			// new loop pass. Three N1 break the loop limit of 2.
			Assert.Equal(expected, Edi.Problems(Edi.File(Edi.Body.Replace(find, replace))));
		}

		[Theory]
		[InlineData("SA*PO1*", "SA**", "BEG03 Mandatory element BEG03 is missing")]
		[InlineData("SA*PO1*", "SA*P*", "BEG03 BEG03 is shorter than 2")]
		[InlineData("SA*PO1*", "SA*PO123456789*", "BEG03 BEG03 is longer than 10")]
		[InlineData("BEG*00", "BEG*99", "BEG01 BEG01 is not in its code list")]
		[InlineData("CTT*1", "CTT*-1.5", "CTT01 CTT01 is not of type N0")]
		[InlineData("2*EA", "2.5.1*EA", "PO102 PO102 is not of type R")]
		[InlineData("*20240101~", "*20240230~", "BEG05 BEG05 is not of type DT")]
		[InlineData("*1230~", "*2460~", "DTM03 DTM03 is not of type TM")]
		[InlineData("A>1~", "C>x~", "PO105-1 PO105-1 is not in its code list|PO105-2 PO105-2 is not of type N0")]
		[InlineData("CTT*1", "CTT*1*2", "CTT Segment CTT has 2 elements, 1 defined")]
		[InlineData("ACME~", "~", "N1 Segment ends with empty elements")]
		public void ElementRules(string find, string replace, string expected)
		{
			// Replacing ACME~ with ~ leaves N1*ST* with a trailing empty element, which the
			// validator reports on its own.
			Assert.Equal(expected, Edi.Problems(Edi.File(Edi.Body.Replace(find, replace))));
		}

		[Fact]
		public void SuppressionDropsARepeatedMessageOfTheSameSegment()
		{
			// Two identical PO1 segments each fail PO102 as type R. Without suppression both
			// failures are listed, and with it only one remains.
			string text = Edi.File(Edi.Body.Replace("PO1*1*2*EA*9.5*A>1~", "PO1*1*x~PO1*1*x~"));
			Assert.Equal(2, Edi.Problems(text).Split('|').Length);
			Assert.Equal("PO102 PO102 is not of type R", Edi.Problems(text, true));
		}

		[Fact]
		public void RunRefusesTheDemoLicenceAndReportsNothing()
		{
			Edi sink = new Edi();
			viInfoList infoList = new viInfoList(false);
			viInputParams args = new viInputParams();
			args["License"] = "demo";
			args["Input"] = Path.GetTempFileName();
			File.WriteAllText(args["Input"], Edi.File(Edi.Body));
			// Run, unlike Validate, checks the License parameter and is expected to throw before
			// any parsing, so neither infos nor rows appear.
			Assert.ThrowsAny<Exception>(() => new viValidator(Edi.Schema()).Run(infoList, args, sink));
			Assert.Empty(infoList.Infos);
			Assert.Empty(sink.Rows);
		}

		[Fact]
		public void TextReportHasOneLineOfSevenColumnsPerProblem()
		{
			string output = Path.GetTempFileName();
			Edi.Run(Edi.File(Edi.Body.Replace("SA*PO1*", "SA**")), Edi.Schema(), null, output, "Text");
			string[] lines = File.ReadAllLines(output);
			Assert.Equal(2, lines.Length);
			// The first line is not checked, and the second carries the only problem: seven
			// tab-separated fields, ending with an empty one because the missing element has no
			// data. 0001 matches ST02, and 4 matches BEG's place as the fourth segment of the
			// file.
			Assert.Equal("1\tBEG\tMandatory element BEG03 is missing\t03\t4\t0001\t", lines[1]);
		}
	}
}
