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
			viScriptConverter.Scripts = new ArrayList(scripts);
		}

		[Fact]
		public void ScriptGivesItsMessageOnlyForAFailingValue()
		{
			Use(new viScript("Digits", "foreach( char c in value )\n\tif( !char.IsDigit(c) )\n\t\treturn \"Not digits: \" + value;\nreturn null;"),
				new viScript("Short", "return value.Length > 3 ? \"Too long\" : \"\";"));
			Assert.Equal("Not digits: 12a", viScriptConverter.Check("Digits", "12a"));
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
			viScriptConverter.Scripts = scripts;
			Assert.Equal("new", viScriptConverter.Check("Edited", "x"));
		}

		[Fact]
		public void ScriptThatDoesNotCompileIsNamed()
		{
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
