/*
 * Tests the 997 acknowledgement settings in three ways: the dialog that edits them, the checks
 * that refuse values X12 does not allow, and the text that Edi.Run writes for output format "997".
 * Edi supplies the schema and a sample interchange. Ack joins the two by putting a vi997Def on a
 * fresh schema and reading back what the run wrote.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

using etc.validation;

namespace validatorgui.tests
{
	public class Ack997Tests
	{
		/// <summary>
		/// Reads a private instance field by name through reflection. If the form has no such
		/// field, GetField returns null and the call throws NullReferenceException, so renaming a
		/// control makes the test fail here.
		/// </summary>
		private static T Field<T>(object form, string name)
		{
			return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		/// <summary>
		/// Runs a fresh schema carrying the given settings over text and returns the whole output,
		/// which Edi.Run writes to a new temp file. The null argument is passed through unchanged.
		/// </summary>
		private static string Ack(string text, vi997Def def)
		{
			viDefinitions defs = Edi.Schema();
			defs.Message.X12997Def = def;
			string output = Path.GetTempFileName();
			Edi.Run(text, defs, null, output, "997");
			return File.ReadAllText(output);
		}

		[Fact]
		public void FormReplacesTheDefinitionOnOkOnly()
		{
			viDefinitions defs = new viDefinitions();
			vi997Def old = defs.Message.X12997Def;
			// The form edits defs in place. Cancel must leave the very same vi997Def object in
			// place, while OK must store the edited settings.
			using( frm997Form form = new frm997Form(defs) )
			{
				form.Show();
				Field<CheckBox>(form, "chkISA06").Checked = false;
				Field<TextBox>(form, "edtISA06").Text = "ACK";
				Field<Button>(form, "btnCancel").PerformClick();
				Assert.Same(old, defs.Message.X12997Def);
				Field<Button>(form, "btnOK").PerformClick();
				Assert.False(defs.Message.X12997Def.GetISADefault(5));
				Assert.Equal("ACK", defs.Message.X12997Def.GetISAValue(5));
				// Check All puts ISA06 back on its default, so its text box is disabled again.
				Field<Button>(form, "btnCheckAll").PerformClick();
				Assert.False(Field<TextBox>(form, "edtISA06").Enabled);
			}
		}

		[Theory]
		[InlineData("ISA06", "ACK", null)]
		[InlineData("ISA06", "1234567890123456", "ISA06")]
		[InlineData("ISA01", "000", "ISA01")]
		[InlineData("GS02", "X", "GS02")]
		[InlineData("GS08", "1234567890123", "GS08")]
		[InlineData("ISA16", "", "ISA16")]
		[InlineData("SegmSep", "~~", "segment separator")]
		[InlineData("ElemSep", ">", "same as another")]
		public void CheckOptionsRefusesWhatX12DoesNot(string element, string value, string expected)
		{
			vi997Def def = new vi997Def();
			// Separator rows use index 0. The others take the last two digits minus one, so
			// "ISA06" gives 5 and "GS08" gives 7, the zero-based index the Set and Get calls use.
			int index = element.EndsWith("Sep") ? 0 : int.Parse(element.Substring(element.Length - 2)) - 1;
			if( element.StartsWith("ISA") )
			{
				def.SetISADefault(index, false);
				def.SetISAValue(index, value);
			}
			else if( element.StartsWith("GS") )
			{
				def.SetGSDefault(index, false);
				def.SetGSValue(index, value);
			}
			else if( element == "SegmSep" )
			{
				def.UseSegmSep = false;
				def.SegmSep = value;
			}
			else
			{
				def.UseElemSep = false;
				def.ElemSep = value;
			}
			// A null expected value means CheckOptions must not throw. Otherwise any exception
			// will do, as long as its message contains the expected text.
			if( expected == null )
				def.CheckOptions();
			else
				Assert.Contains(expected, Assert.ThrowsAny<Exception>(() => def.CheckOptions()).Message);
		}

		[Theory]
		[InlineData("CTT*1~", "CTT*1~", false, false, "AK2*850*0001~AK5*A~AK9*A*1*1*1~SE*6*0001~")]
		[InlineData("ACME~", "~", false, false, "AK2*850*0001~AK5*E~AK9*E*1*1*1~SE*6*0001~")]
		[InlineData("SA*PO1*", "SA**", false, false, "AK2*850*0001~AK5*R~AK9*R*1*1*0~SE*6*0001~")]
		[InlineData("SA*PO1*", "SA**", true, false, "AK2*850*0001~AK3*BEG*2**8~AK5*R~AK9*R*1*1*0~SE*7*0001~")]
		[InlineData("SA*PO1*", "SA**", true, true, "AK9*R*1*1*0~SE*4*0001~")]
		[InlineData("GE*1*1~", "ST*850*0002~SE*2*0002~GE*2*1~", false, false, "AK2*850*0001~AK5*A~AK2*850*0002~AK5*R~AK9*P*2*2*1~SE*8*0001~")]
		public void AcknowledgesEachSet(string find, string replace, bool ak3, bool groupOnly, string expected)
		{
			vi997Def def = new vi997Def();
			def.UseAK3 = ak3;
			def.GroupOnly = groupOnly;
			// Each row edits one piece of the sample body. "SA*PO1*" to "SA**" empties a BEG
			// element, so the set is rejected (AK5*R). With UseAK3 an AK3 line for BEG is added
			// and SE rises to 7. GroupOnly drops AK2 and AK5, leaving only AK9, and SE falls to 4.
			// The last row adds an empty second set, giving AK9*P with 2 sets received and 1
			// accepted.
			string text = Ack(Edi.File(Edi.Body).Replace(find, replace), def);
			Assert.EndsWith("~ST*997*0001~AK1*PO*1~" + expected + "GE*1*1~IEA*1*000000001~", text);
		}

		[Fact]
		public void EnvelopeAnswersTheSenderWithFixedValuesAndSeparators()
		{
			vi997Def def = new vi997Def();
			def.SetISADefault(5, false);
			def.SetISAValue(5, "ACK");
			def.UseSegmSep = false;
			def.SegmSep = "!";
			def.UseElemSep = false;
			def.ElemSep = "|";
			def.UseCRLF = true;
			// With UseCRLF each segment ends in the chosen "!" plus CRLF. Splitting on that leaves
			// an empty last entry, which is why IEA is read at Length - 2.
			string[] segments = Ack(Edi.File(Edi.Body), def).Split(new string[] { "!\r\n" }, StringSplitOptions.None);
			string[] isa = segments[0].Split('|');
			string[] gs = segments[1].Split('|');
			// ISA06 holds the fixed "ACK", padded to 15 characters. ISA08 answers with the sender
			// taken from the input. The GS sender and receiver are swapped in the same way.
			Assert.Equal(new string[] { "ZZ", "ACK            ", "ZZ", "SENDER         " }, new string[] { isa[5], isa[6], isa[7], isa[8] });
			Assert.Equal(DateTime.Now.ToString("yyMMdd"), isa[9]);
			Assert.Equal(new string[] { "000000001", "0", ">" }, new string[] { isa[13], isa[14], isa[16] });
			Assert.Equal(new string[] { "FA", "RCV", "SND", DateTime.Now.ToString("yyyyMMdd"), "1" }, new string[] { gs[1], gs[2], gs[3], gs[4], gs[6] });
			Assert.Equal("IEA|1|000000001", segments[segments.Length - 2]);
		}
	}
}
