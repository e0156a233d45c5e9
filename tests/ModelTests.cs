/*
 * Tests the schema model and its helpers. These cover which definition kinds can nest, inserting
 * and copy and paste in viDefinitions, schema file round trips, GUI token equality, config-file
 * settings, the recent-files list and license keys. Segment and Names build small trees and print
 * them.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

using etc.common;
using etc.gui;
using etc.validation;

namespace validatorgui.tests
{
	public class ModelTests
	{
		/// <summary>
		/// Sets both Tag and Name to the given tag.
		/// </summary>
		static viSegmentDef Segment(string tag)
		{
			viSegmentDef segm = new viSegmentDef();
			segm.Tag = segm.Name = tag;
			return segm;
		}

		/// <summary>
		/// Puts a comma after each child's name; a parent with no children gives "".
		/// </summary>
		static string Names(viObjectDef parent)
		{
			string names = "";
			foreach( viObjectDef child in parent )
				names += child.Name + ",";
			return names;
		}

		[Fact]
		public void IsAddableFollowsTheSchemaLevels()
		{
			// A message holds segments. A segment holds segments (forming loops) and elements. An
			// element holds sub-elements, and a sub-element holds nothing.
			Assert.True(new viMessageDef().isAddable(typeof(viSegmentDef)));
			Assert.False(new viMessageDef().isAddable(typeof(viElementDef)));
			Assert.True(new viSegmentDef().isAddable(typeof(viSegmentDef)));
			Assert.True(new viSegmentDef().isAddable(typeof(viElementDef)));
			Assert.False(new viSegmentDef().isAddable(typeof(viSubElementDef)));
			Assert.True(new viElementDef().isAddable(typeof(viSubElementDef)));
			Assert.False(new viElementDef().isAddable(typeof(viElementDef)));
			Assert.False(new viSubElementDef().isAddable(typeof(viSubElementDef)));
		}

		[Fact]
		public void AddIntoInsertsFreshCopiesAtTheOffsetAndRefusesWhatDoesNotFit()
		{
			viDefinitions defs = new viDefinitions();
			viSegmentDef segm = Segment("A");
			// The same object is added four times and renamed in between. Each AddInto stores a
			// new copy with its own Id, so later renames do not change earlier entries. Offset 1
			// puts B before C, and offset 9, past the end, appends D.
			viObjectDef first = defs.AddInto(defs.Message, segm);
			segm.Name = "C";
			viObjectDef second = defs.AddInto(defs.Message, segm);
			segm.Name = "B";
			defs.AddInto(defs.Message, 1, segm);
			segm.Name = "D";
			defs.AddInto(defs.Message, 9, segm);
			Assert.Equal("A,B,C,D,", Names(defs.Message));
			Assert.NotEqual(first.Id, second.Id);
			Assert.NotSame(segm, first);
			// A segment counts as a loop once it holds another segment.
			Assert.False(first.IsLoop());
			defs.AddInto(first, Segment("E"));
			Assert.True(first.IsLoop());
			Exception exp = Assert.Throws<Exception>(() => defs.AddInto(defs.Message, new viElementDef()));
			Assert.Contains("cannot be added", exp.Message);
		}

		[Fact]
		public void CopyKeepsASnapshotThatPasteInsertsAsNewObjects()
		{
			viDefinitions defs = new viDefinitions();
			Assert.Null(defs.CopyReady());
			viObjectDef loop = defs.AddInto(defs.Message, Segment("N1"));
			viObjectDef child = defs.AddInto(loop, Segment("N3"));
			defs.AddInto(defs.Message, Segment("SE"));
			// Copy takes a snapshot, so removing N3 afterwards leaves the pasted copies still
			// holding it. A paste at offset 1 goes after the first N1, and a paste without an
			// offset appends. Pasting a segment into an element throws.
			defs.Copy(loop);
			defs.Remove(child);
			Assert.Equal("", Names(loop));
			viObjectDef pasted = defs.PasteInto(defs.Message, 1);
			viObjectDef again = defs.PasteInto(defs.Message);
			Assert.Equal("N1,N1,SE,N1,", Names(defs.Message));
			Assert.Equal("N3,", Names(pasted));
			Assert.NotEqual(pasted.Id, again.Id);
			Assert.Throws<Exception>(() => defs.PasteInto(new viElementDef()));
		}

		[Fact]
		public void SchemaFileKeepsTreeRulesChangedFlags997AndScripts()
		{
			viDefinitions defs = new viDefinitions();
			defs.Message.SuppressMultipleNotifications = true;
			viObjectDef segm = defs.AddInto(defs.Message, Segment("BEG"));
			viElementDef elem = new viElementDef();
			elem.Name = "BEG03";
			elem.Mandatory = true;
			elem.MaxLength = 22;
			elem.DataType = viDataType.DT;
			elem.CodeList = "A,B";
			viObjectDef saved = defs.AddInto(segm, elem);
			// The sub-element makes elem2.Count 1 after loading. The segment's Changed flag is
			// cleared while the element's stays set, so the round trip is checked for each object.
			defs.AddInto(saved, new viSubElementDef());
			segm.Changed = false;
			defs.Message.X12997Def.SetISAValue(5, "SENDER");
			defs.Message.X12997Def.SetISADefault(5, false);
			defs.Message.X12997Def.UseAK3 = true;
			defs.Scripts.Add(new viScript("Upper", "return null;"));
			string file = Path.GetTempFileName();
			viDefinitionsFile.Save(file, defs);

			viDefinitions loaded = viDefinitionsFile.Load(file);
			Assert.True(loaded.Message.SuppressMultipleNotifications);
			viSegmentDef segm2 = null;
			// Each loop keeps the last child it sees; each level here has only one child.
			foreach( viSegmentDef s in loaded.Message )
				segm2 = s;
			Assert.Equal("BEG", segm2.Tag);
			Assert.False(segm2.Changed);
			viElementDef elem2 = null;
			foreach( viElementDef e in segm2 )
				elem2 = e;
			Assert.True(elem2.Changed && elem2.Mandatory);
			Assert.Equal(22, elem2.MaxLength);
			Assert.Equal(viDataType.DT, elem2.DataType);
			Assert.Equal("A,B", elem2.CodeList);
			Assert.Equal(1, elem2.Count);
			Assert.Equal("SENDER", loaded.Message.X12997Def.GetISAValue(5));
			Assert.False(loaded.Message.X12997Def.GetISADefault(5));
			// ISA index 4 was never set and keeps its default. GS index 0 defaults to "FA".
			Assert.True(loaded.Message.X12997Def.GetISADefault(4));
			Assert.True(loaded.Message.X12997Def.UseAK3);
			Assert.Equal("FA", loaded.Message.X12997Def.GetGSValue(0));
			Assert.Equal("Upper", ((viScript)loaded.Scripts[0]).Name);
			// A file that holds no schema makes Load throw.
			File.WriteAllText(file, "<configuration/>");
			Assert.Throws<Exception>(() => viDefinitionsFile.Load(file));
			File.Delete(file);
		}

		[Fact]
		public void TokensAreEqualForTheSameObjectUnderEqualParents()
		{
			viMessageDef message = new viMessageDef();
			viSegmentDef segm = new viSegmentDef();
			// A token pairs an object with its parent token. Two tokens are equal when they refer
			// to the same object and their parents compare equal, even if the parents were built
			// separately. A token with no parent differs from one with a parent. A second,
			// default-built segment differs, so objects are compared by reference. Comparing with
			// null gives false rather than throwing, and equal tokens give equal hash codes.
			viGUIToken root = new viGUIToken(message, null);
			viGUIToken token = new viGUIToken(segm, root);
			Assert.True(new viGUIToken(segm, new viGUIToken(message, null)) == token);
			Assert.True(new viGUIToken(token) == token);
			Assert.False(new viGUIToken(segm, null) == token);
			Assert.True(new viGUIToken(new viSegmentDef(), root) != token);
			Assert.False(token == null);
			Assert.True(token.Equals(new viGUIToken(segm, root)));
			Assert.Equal(token.GetHashCode(), new viGUIToken(segm, root).GetHashCode());
		}

		[Fact]
		public void SettingsReadDefaultsAndKeepWrites()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".config");
			viConfigHandler.ConfigurationPath = file;
			// Missing keys return the default given. WriteString replaces the earlier bool under
			// the same key. "False" reads as bool false, and reading it as an int falls back to
			// the default 4.
			Assert.Equal("none", viConfigHandler.ReadString("Missing", "none"));
			Assert.Equal(7, viConfigHandler.ReadInt("Missing", 7));
			viConfigHandler.WriteBool("AutoBackup", true);
			viConfigHandler.WriteInt("Splitter1", 120);
			viConfigHandler.WriteString("AutoBackup", "False");
			Assert.True(File.ReadAllText(file).Contains("key=\"Splitter1\" value=\"120\""));
			Assert.False(viConfigHandler.ReadBool("AutoBackup", true));
			Assert.Equal(120, viConfigHandler.ReadInt("Splitter1", 0));
			Assert.Equal(4, viConfigHandler.ReadInt("AutoBackup", 4));
			File.Delete(file);
		}

		[Fact]
		public void RecentFilesAreNewestFirstWithoutDuplicatesAndAFewAtMost()
		{
			viConfigHandler.ConfigurationPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".config");
			// Eight files are added, then f5 again: f5 moves to the front, and only the six newest
			// remain, so f0 and f1 are gone. A second handler rebuilds the list from the config
			// file. Clicking an entry raises MRUItemClicked with that file.
			viMRUHandler mru = new viMRUHandler();
			mru.MruItem = new MenuItem();
			for( int i=0; i < 8; i++ )
				mru.AddRecentlyUsedFile("f" + i);
			mru.AddRecentlyUsedFile("f5");
			viMRUHandler reread = new viMRUHandler();
			reread.MruItem = new MenuItem();
			string clicked = null;
			reread.MRUItemClicked += delegate(object sender, viMRUHandler.MRUItemClickedEventArgs e) { clicked = e.File; };
			reread.RebuildMenu();
			string names = "";
			foreach( MenuItem item in reread.MruItem.MenuItems )
				names += item.Text + ",";
			Assert.Equal("f5,f7,f6,f4,f3,f2,", names);
			reread.MruItem.MenuItems[1].PerformClick();
			Assert.Equal("f7", clicked);
			File.Delete(viConfigHandler.ConfigurationPath);
		}

		[Fact]
		public void LicenseKeysCarryEditionExpiryAndCheck()
		{
			// A key is four groups of 5, 5, 6 and 5 characters drawn from A to Z and 2 to 9.
			// CheckValid returns the number given to GenerateFor. Changing the third character
			// breaks the check, a key for another edition is refused, and a negative number gives
			// an expired key.
			string key = viLicenseKey.GenerateFor(15, viEdition.XValid);
			Assert.Matches("^[A-Z2-9]{5}-[A-Z2-9]{5}-[A-Z2-9]{6}-[A-Z2-9]{5}$", key);
			Assert.Equal(15, viLicenseKey.CheckValid(key, viEdition.XValid));
			Assert.Contains("not valid", Assert.Throws<Exception>(() => viLicenseKey.CheckValid("demo", viEdition.XValid)).Message);
			Assert.Contains("not valid", Assert.Throws<Exception>(() => viLicenseKey.CheckValid("XXXXX-XXXXX-XXXXXX-XXXXX", viEdition.XValid)).Message);
			string altered = key.Substring(0, 2) + (key[2] == 'A' ? 'B' : 'A') + key.Substring(3);
			Assert.Contains("not valid", Assert.Throws<Exception>(() => viLicenseKey.CheckValid(altered, viEdition.XValid)).Message);
			Assert.Contains("another edition", Assert.Throws<Exception>(() => viLicenseKey.CheckValid(viLicenseKey.GenerateFor(15, (viEdition)2), viEdition.XValid)).Message);
			Assert.Contains("expired", Assert.Throws<Exception>(() => viLicenseKey.CheckValid(viLicenseKey.GenerateFor(-1, viEdition.XValid), viEdition.XValid)).Message);
		}
	}
}
