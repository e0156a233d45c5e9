/*
 * Tests for the named scripts that validate element values, run both through the validator and
 * directly through the static viScriptConverter. Every test first assigns
 * viScriptConverter.Scripts, either by hand or through Use, because the script list is static
 * state shared by all the tests that follow. The tests check that a script's non-empty string
 * result is its failure message, that compile errors and runtime exceptions are reported by script
 * name, and that scripts survive a save and load of the definitions file.
 */
using System;
using System.Collections;
using System.IO;
using Xunit;

using etc.validation;

namespace validatorgui.tests
{
	public class ScriptTests
	{
		private static void Use(params viScript[] scripts)
		{
			// Replaces the converter's whole script list with a fresh ArrayList holding just these
			// scripts, so no script from an earlier test stays in use.
			viScriptConverter.Scripts = new ArrayList(scripts);
		}

		[Fact]
		public void ValidatorRunsTheScriptAnElementNamesAndReportsABadOneOnce()
		{
			viDefinitions defs = Edi.Schema();
			viObjectDef beg = (viObjectDef)defs.Message.Children[1];
			((viValueDef)beg.Children[2]).Script = "PoNumber";
			defs.Scripts.Add(new viScript("PoNumber", "return value.StartsWith(\"PO\") ? null : \"Not a PO number\";"));
			// The script is only named on BEG03, so the definitions' list must also be given to
			// the static converter before the run.
			viScriptConverter.Scripts = defs.Scripts;
			Assert.False(Edi.Run(Edi.File(Edi.Body), defs).HasErrors);
			string errors = "";
			// Only BEG contains "PO1**", since the PO1 segment starts "PO1*1", so BEG03 becomes
			// XX1 and the error reads segment BEG, position 03, the script's message and the bad
			// data.
			foreach( viInfo info in Edi.Run(Edi.File(Edi.Body.Replace("PO1**", "XX1**")), defs).Infos )
				errors += info.Type == viInfoType.Error ? info.Segment + " " + info.Position + " " + info.Message + " " + info.Data : "";
			Assert.Equal("BEG 03 Not a PO number XX1", errors);

			((viValueDef)beg.Children[0]).Script = ((viValueDef)beg.Children[1]).Script = "Missing";
			int reported = 0;
			foreach( viInfo info in Edi.Run(Edi.File(Edi.Body), defs).Infos )
				reported += info.Message.Contains("Missing") ? 1 : 0;
			Assert.Equal(1, reported);
		}

		[Fact]
		public void ScriptGivesItsMessageOnlyForAFailingValue()
		{
			Use(new viScript("Digits", "foreach( char c in value )\n\tif( !char.IsDigit(c) )\n\t\treturn \"Not digits: \" + value;\nreturn null;"),
				new viScript("Short", "return value.Length > 3 ? \"Too long\" : \"\";"));
			Assert.Equal("Not digits: 12a", viScriptConverter.Check("Digits", "12a"));
			// A passing value may yield either null or an empty string: Digits returns null, and
			// Short returns "" for values of three characters or fewer.
			Assert.True(string.IsNullOrEmpty(viScriptConverter.Check("Digits", "123")));
			Assert.Equal("Too long", viScriptConverter.Check("Short", "12345"));
		}

		[Fact]
		public void AssigningTheSameListAgainRecompiles()
		{
			ArrayList scripts = new ArrayList();
			scripts.Add(new viScript("Edited", "return \"old\";"));
			viScriptConverter.Scripts = scripts;
			Assert.Equal("old", viScriptConverter.Check("Edited", "x"));
			((viScript)scripts[0]).Code = "return \"new\";";
			// The same list reference is assigned again after its code was edited, and the new
			// result shows that assignment recompiles even when the list object is unchanged.
			viScriptConverter.Scripts = scripts;
			Assert.Equal("new", viScriptConverter.Check("Edited", "x"));
		}

		[Fact]
		public void ScriptThatDoesNotCompileIsNamed()
		{
			// Bad returns an int where a string is expected, so checking Good fails as well: the
			// whole list is compiled together, and the message names only the script that failed.
			Use(new viScript("Good", "return null;"),
				new viScript("Bad", "int n = 1;\nreturn n;"),
				new viScript("Fine", "return \"\";"));
			Exception exp = Assert.Throws<Exception>(() => viScriptConverter.Check("Good", "1"));
			Assert.Contains("Bad", exp.Message);
			Assert.DoesNotContain("Fine", exp.Message);
		}

		[Fact]
		public void UnknownScriptAndFailingScriptAreReported()
		{
			Use(new viScript("Throws", "throw new InvalidOperationException(\"boom\");"));
			Assert.Equal("There is no script named Missing.",
				Assert.Throws<Exception>(() => viScriptConverter.Check("Missing", "1")).Message);
			Assert.Equal("Script Throws failed: boom",
				Assert.Throws<Exception>(() => viScriptConverter.Check("Throws", "1")).Message);
		}

		[Fact]
		public void ScriptsAreKeptThroughSaveAndLoad()
		{
			string file = Path.GetTempFileName();
			try
			{
				viDefinitions defs = new viDefinitions();
				// The code holds characters such as <, && and ]]> so that the round trip proves
				// the code text comes back exactly as saved.
				defs.Scripts.Add(new viScript("Upper", "if( value == null )\n\treturn null;\nreturn value.Length < 3 && value != \"]]>\" ? null : \"Too long\";"));
				viDefinitionsFile.Save(file, defs);
				viScript script = (viScript)viDefinitionsFile.Load(file).Scripts[0];
				Assert.Equal("Upper", script.Name);
				Assert.Equal(((viScript)defs.Scripts[0]).Code, script.Code);
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}
