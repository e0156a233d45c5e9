/*
 * Drives the main editor window and its dialogs. The tests cover starting up, adding, cutting,
 * copying, pasting, deleting, editing properties, saving with backups, templates, recent files,
 * run parameters, a validation run, the license setting, the panes and the window's size. Most
 * tests open the window with Gui.Start and close it with Gui.Stop, and find controls by their
 * private field names. A renamed field therefore fails at the reflection call rather than at an
 * assertion.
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
	public class GuiTests
	{
		[Fact]
		public void StartOpensANewTheGivenOrTheMostRecentSchema()
		{
			frmValidatorGUI form = Gui.Start(null);
			TreeNode root = Gui.Root(form);
			// Without a file the schema is new: the message root has no children, is selected and
			// is shown in the property grid.
			Assert.Equal(0, root.Nodes.Count);
			Assert.Same(root, ((TreeView)Gui.Get(form, "treeSchema")).SelectedNode);
			Assert.IsType<viMessageDef>(((PropertyGrid)Gui.Get(form, "propList")).SelectedObject);
			Gui.Stop(form);

			string file = Gui.SchemaFile();
			form = Gui.Start(file);
			Assert.Equal("A,B,", Gui.Labels(Gui.Root(form)));
			Assert.Equal("A01,A02,", Gui.Labels(Gui.Root(form).Nodes[0]));
			Assert.Contains(file, form.Text);
			Gui.Stop(form);

			// No file is given here, but OpenMostRecent together with MostRecent reloads the
			// schema saved above.
			form = Gui.Start(null, "OpenMostRecent", "True", "MostRecent", file);
			Assert.Equal("A,B,", Gui.Labels(Gui.Root(form)));
			Gui.Stop(form);
		}

		[Fact]
		public void NewStartsAnEmptySchema()
		{
			frmValidatorGUI form = Gui.Start(Gui.SchemaFile());
			((MenuItem)Gui.Get(form, "mnuNew")).PerformClick();
			Assert.Equal("", Gui.Labels(Gui.Root(form)));
			Assert.Equal("EDI Validation Editor", form.Text);
			Gui.Stop(form);
		}

		[Fact]
		public void ASchemaThatFailsToLoadLeavesANewSchemaWithNoName()
		{
			string notes = Path.GetTempFileName();
			File.WriteAllText(notes, "my notes, not a schema");
			frmValidatorGUI form = Gui.Start(Gui.SchemaFile());
			// OpenGUI shows a modal box for a file that is not a schema. After 200 ms the timer
			// closes the first other open form so the call can return.
			Timer closer = new Timer();
			closer.Interval = 200;
			closer.Tick += delegate { foreach( Form open in Application.OpenForms ) if( open != form ) { open.Close(); break; } };
			closer.Start();
			Assert.False((bool)Gui.Call(form, "OpenGUI", notes));
			closer.Dispose();
			// The failed load leaves a new, unnamed schema: a root labelled "Message", no save
			// file name and the plain title.
			Assert.Equal("Message", Gui.Root(form).Text);
			Assert.Null(Gui.Get(form, "m_strSaveFileName"));
			Assert.Equal("EDI Validation Editor", form.Text);
			Gui.Stop(form);
		}

		[Fact]
		public void AddMenusFollowTheSelectionAndAddedItemsShowInOrder()
		{
			frmValidatorGUI form = Gui.Start(Gui.SchemaFile());
			// With an element selected, sub-element commands are on and segment add is off. With a
			// segment selected, element add is on and sub-element add is off.
			Gui.Select(form, Gui.Root(form).Nodes[0].Nodes[0]);
			Assert.False(((MenuItem)Gui.Get(form, "mnuAddSeg")).Enabled);
			Assert.True(((MenuItem)Gui.Get(form, "mnuAddSubEleSch")).Enabled);
			TreeNode segm = Gui.Select(form, Gui.Root(form).Nodes[0]);
			Assert.True(((MenuItem)Gui.Get(form, "mnuAddEle")).Enabled);
			Assert.False(((MenuItem)Gui.Get(form, "mnuAddSubEle")).Enabled);

			viDefinitions defs = (viDefinitions)Gui.Get(form, "m_defs");
			viSegmentDef added = new viSegmentDef();
			added.Name = "N1";
			// The offset is a zero-based position among the children: 1 puts N1 between A and B, 0
			// puts it before A01. RefreshViews is needed because changes made straight on m_defs
			// do not redraw the tree.
			defs.AddInto(defs.Message, 1, added);
			defs.AddInto((viObjectDef)segm.Tag, 0, added);
			Gui.Call(form, "RefreshViews");
			Assert.Equal("A,N1,B,", Gui.Labels(Gui.Root(form)));
			Assert.Equal("N1,A01,A02,", Gui.Labels(Gui.Root(form).Nodes[0]));
			Gui.Stop(form);
		}

		[Fact]
		public void AddItemDialogAsksNamePositionAndRepeat()
		{
			viDefinitions defs = viDefinitionsFile.Load(Gui.SchemaFile());
			frmAddItem dlg = new frmAddItem();
			dlg.Pasting = false;
			dlg.MapObject = defs.Message;
			dlg.Show();
			ComboBox position = Gui.Find<ComboBox>(dlg, null);
			object[] items = new object[position.Items.Count];
			position.Items.CopyTo(items, 0);
			Assert.Equal(new object[] { "At the end", "Before A", "Before B" }, items);
			Assert.NotNull(Gui.Call(dlg, "CheckEntries"));
			Gui.Find<TextBox>(dlg, null).Text = "N1";
			Gui.Find<NumericUpDown>(dlg, null).Value = 2;
			position.SelectedIndex = 2;
			Assert.Null(Gui.Call(dlg, "CheckEntries"));
			dlg.AcceptButton.PerformClick();
			Assert.Equal(DialogResult.OK, dlg.DialogResult);
			Assert.Equal("N1", dlg.ItemName);
			Assert.Equal(2, dlg.Repeat);
			Assert.Equal(1, dlg.Offset);
			dlg.Dispose();
		}

		[Fact]
		public void CutCopyAndPasteFollowTheClipboard()
		{
			frmValidatorGUI form = Gui.Start(Gui.SchemaFile());
			// Segment B is copied. Paste is then off under the element A01 and on under segment A,
			// matching what isAddable allows.
			Gui.Select(form, Gui.Root(form).Nodes[1]);
			((MenuItem)Gui.Get(form, "mnuCopy")).PerformClick();
			Gui.Select(form, Gui.Root(form).Nodes[0].Nodes[0]);
			Assert.False(((MenuItem)Gui.Get(form, "mnuPaste")).Enabled);
			Gui.Select(form, Gui.Root(form).Nodes[0]);
			Assert.True(((ToolBarButton)Gui.Get(form, "btnPaste")).Enabled);

			((MenuItem)Gui.Get(form, "mnuCutSch")).PerformClick();
			// Cut removes A from the tree and leaves it as the snapshot that CopyReady returns.
			Assert.Equal("B,", Gui.Labels(Gui.Root(form)));
			viDefinitions defs = (viDefinitions)Gui.Get(form, "m_defs");
			Assert.Equal("A", defs.CopyReady().Name);
			defs.PasteInto(defs.Message, 1);
			Gui.Call(form, "RefreshViews");
			Assert.Equal("B,A,", Gui.Labels(Gui.Root(form)));
			Assert.Equal("A01,A02,", Gui.Labels(Gui.Root(form).Nodes[1]));
			Gui.Set(form, "m_bSaveChanges", false);
			Gui.Stop(form);
		}

		[Fact]
		public void DeleteRemovesTheSelectionButNotTheMessage()
		{
			frmValidatorGUI form = Gui.Start(Gui.SchemaFile());
			// At start only the root is selected, so Delete stays off and the message itself
			// cannot be removed.
			Assert.False(((MenuItem)Gui.Get(form, "mnuDelete")).Enabled);
			Gui.Select(form, Gui.Root(form).Nodes[0]);
			((MenuItem)Gui.Get(form, "mnuDelete")).PerformClick();
			Assert.Equal("B,", Gui.Labels(Gui.Root(form)));
			Assert.EndsWith("[Modified]", form.Text);
			Gui.Stop(form);
		}

		[Fact]
		public void EditingAPropertyRelabelsTheNodeAndMarksItChanged()
		{
			frmValidatorGUI form = Gui.Start(Gui.SchemaFile());
			TreeNode node = Gui.Select(form, Gui.Root(form).Nodes[1]);
			((viSegmentDef)node.Tag).Changed = false;
			// The value-changed handler relabels the node from the object's Name and picks its
			// image from the Changed flag: 1 while unchanged, 3 once changed.
			Gui.Call(form, "propGrid_PropertyValueChanged", null, null);
			Assert.Equal(1, node.ImageIndex);
			((viSegmentDef)node.Tag).Name = "Renamed";
			Gui.Call(form, "propGrid_PropertyValueChanged", null, null);
			Assert.Equal("Renamed", node.Text);
			Assert.Equal(3, node.ImageIndex);
			Assert.EndsWith("[Modified]", form.Text);
			Gui.Stop(form);
		}

		[Fact]
		public void SaveWritesTheSchemaAndNumberedBackups()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xva.d");
			Directory.CreateDirectory(dir);
			string file = Path.Combine(dir, "po.xva");
			frmValidatorGUI form = Gui.Start(null, "AutoBackup", "True");
			Gui.Set(form, "m_strSaveFileName", file);
			// With AutoBackup on, two saves leave the schema plus po_1 and po_2, so each save adds
			// the next numbered copy. The saved path becomes the first recent entry, and the title
			// loses [Modified].
			Assert.True((bool)Gui.Call(form, "SaveGUI"));
			Assert.True((bool)Gui.Call(form, "SaveGUI"));
			string[] files = Array.ConvertAll(Directory.GetFiles(dir), Path.GetFileName);
			Array.Sort(files);
			Assert.Equal(new string[] { "po.xva", "po_1.xva", "po_2.xva" }, files);
			Assert.Equal(file, ((MenuItem)Gui.Get(form, "mnuRecentPro")).MenuItems[0].Text);
			Assert.DoesNotContain("[Modified]", form.Text);
			// An upper-case extension still gives a numbered backup beside the schema.
			Gui.Set(form, "m_strSaveFileName", Path.Combine(dir, "PO.XVA"));
			// Numbering continues at 3 under the new name, and the extension of the copy is
			// written in lower case.
			Assert.True((bool)Gui.Call(form, "SaveGUI"));
			Assert.True(File.Exists(Path.Combine(dir, "PO_3.xva")));
			Gui.Stop(form);
			Directory.Delete(dir, true);
		}

		[Fact]
		public void TemplateWizardListsTheShippedTemplateWhichOpensInTheTree()
		{
			frmTemplateWiz wiz = new frmTemplateWiz();
			// CheckEntries returns a message while nothing is selected and null once a template
			// is. Accepting then sets ImportFile to a file that exists.
			wiz.TemplateDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "templates");
			wiz.Show();
			ListBox list = Gui.Find<ListBox>(wiz, null);
			Assert.NotNull(Gui.Call(wiz, "CheckEntries"));
			list.SelectedItem = "X12_004010_850.xva";
			Assert.Null(Gui.Call(wiz, "CheckEntries"));
			wiz.AcceptButton.PerformClick();
			Assert.True(File.Exists(wiz.ImportFile));

			frmValidatorGUI form = Gui.Start(null);
			Gui.Call(form, "OpenGUI", wiz.ImportFile);
			Assert.Equal("X12 004010 850 Purchase Order", Gui.Root(form).Text);
			// The shipped template's message title and its seven top-level nodes.
			Assert.Equal(7, Gui.Root(form).Nodes.Count);
			wiz.Dispose();
			Gui.Stop(form);
		}

		[Fact]
		public void RecentProjectsListOpenedSchemasAndOpenThem()
		{
			string first = Gui.SchemaFile(), second = Gui.SchemaFile();
			frmValidatorGUI form = Gui.Start(first);
			Gui.Call(form, "OpenGUI", second);
			// Opening the first file again moves it to the top instead of adding a duplicate, so
			// the list holds two entries. Clicking the second entry opens that file.
			Gui.Call(form, "OpenGUI", first);
			Menu.MenuItemCollection items = ((MenuItem)Gui.Get(form, "mnuRecentPro")).MenuItems;
			Assert.Equal(2, items.Count);
			Assert.Equal(first, items[0].Text);
			items[1].PerformClick();
			Assert.Equal(second, Gui.Get(form, "m_strSaveFileName"));
			Gui.Stop(form);
		}

		[Fact]
		public void RunParametersRefuseAnEmptySchemaOrInput()
		{
			frmRunParameters dlg = new frmRunParameters(new viDefinitions());
			dlg.Show();
			dlg.Input = "in.edi";
			// CheckEntries checks the schema before the input and returns a message naming
			// whichever is missing. Input made only of blanks counts as missing.
			Assert.Contains("schema", (string)Gui.Call(dlg, "CheckEntries"));
			dlg.Schema = "po.xva";
			dlg.Input = " ";
			Assert.Contains("input", (string)Gui.Call(dlg, "CheckEntries"));
			dlg.Input = "in.edi";
			Assert.Null(Gui.Call(dlg, "CheckEntries"));
			dlg.OutputFormat = "997";
			Assert.Equal("997", dlg.OutputFormat);
			// SaveChanges stays false, since it is never set.
			Assert.False(dlg.SaveChanges);
			dlg.Dispose();
		}

		/// <summary>
		/// The run as RunGUI joins it, behind its licence check: the shipped 850 template, a file
		/// with an error in row 4 and a warning in row 6.
		/// </summary>
		[Fact]
		public void ValidationFillsTheGridListsAndColours()
		{
			frmValidatorGUI form = Gui.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "templates", "X12_004010_850.xva"));
			viInputParams args = new viInputParams();
			args["Input"] = Path.GetTempFileName();
			File.WriteAllText(args["Input"], "ISA*00*          *00*          *ZZ*SENDER         *ZZ*RECEIVER       *240101*1200*U*00401*000000001*0*P*>~\r\n" +
				"GS*PO*SND*RCV*20240101*1200*1*X*004010~ST*850*0001~BEG*00*SA*PO123**20241301~DTM*002*20240115~N1*ST*ACME*92*1234~N3*1 MAIN ST*~" +
				"N4*SPRINGFIELD*IL*62701*US~PO1*1*10*EA*9.5**VN*ABC~PID*F****WIDGET~CTT*1~SE*10*0001~GE*1*1~IEA*1*000000001~");
			viInfoList infoList = new viInfoList(false);
			infoList.AddHandler(new viValidationTextBoxHandler((TextBox)Gui.Get(form, "edtLog"), (TabPage)Gui.Get(form, "tabOutputPage")));
			infoList.AddHandler(new viValidationErrorListHandler((ListView)Gui.Get(form, "listErrors"), (TabPage)Gui.Get(form, "tabErrorsPage")));
			infoList.AddHandler(new viValidationWarningListHandler((ListView)Gui.Get(form, "listWarnings"), (TabPage)Gui.Get(form, "tabWarningsPage")));
			// The run fills the grid and the log, error and warning lists through the three
			// handlers. ApplyColors then paints error rows red and warning rows yellow.
			new viValidator((viDefinitions)Gui.Get(form, "m_defs")).Validate(infoList, args, form);
			Gui.Call(form, "ApplyColors");

			DataGridView grid = (DataGridView)Gui.Get(form, "dataGridView");
			// There is one grid row per input segment, ISA through IEA, which gives 14. Cell 0
			// holds the one-based row number, so Rows[3] shows "4" for BEG.
			Assert.Equal(14, grid.Rows.Count);
			Assert.Equal("4", grid.Rows[3].Cells[0].Value);
			Assert.Equal("BEG", grid.Rows[3].Cells[1].Value);
			Assert.Equal("Errors [1]", ((TabPage)Gui.Get(form, "tabErrorsPage")).Text);
			Assert.Equal("Warnings [1]", ((TabPage)Gui.Get(form, "tabWarningsPage")).Text);
			Assert.Equal(System.Drawing.Color.Red, grid.Rows[3].DefaultCellStyle.BackColor);
			Assert.Equal(System.Drawing.Color.Yellow, grid.Rows[6].DefaultCellStyle.BackColor);
			ListView errors = (ListView)Gui.Get(form, "listErrors");
			Assert.Equal("05", errors.Items[0].SubItems[3].Text);
			// Selecting an error in the list moves the grid's current cell to that error's row.
			errors.Items[0].Selected = true;
			Assert.Equal(3, grid.CurrentCell.RowIndex);
			Gui.Stop(form);
		}

		[Fact]
		public void StartReplacesThePlaceholderKeyWithAnEvaluationKeyOnly()
		{
			// "demo" is left as it is. The placeholder key is replaced by one that CheckValid
			// accepts for XValid, returning 15, the same number ModelTests passes to GenerateFor.
			frmValidatorGUI form = Gui.Start(null, "License", "demo");
			Assert.Equal("demo", viConfigHandler.ReadString("License", ""));
			Gui.Stop(form);
			form = Gui.Start(null, "License", "XXXXX-XXXXX-XXXXXX-XXXXX");
			Assert.Equal(15, viLicenseKey.CheckValid(viConfigHandler.ReadString("License", ""), viEdition.XValid));
			Gui.Stop(form);
		}

		[Fact]
		public void AboutBoxShowsTheVersion()
		{
			frmAboutBox about = new frmAboutBox();
			about.Show();
			// The label must read "Version " followed by the assembly's informational version.
			string version = ((System.Reflection.AssemblyInformationalVersionAttribute)Attribute.GetCustomAttribute(typeof(frmAboutBox).Assembly, typeof(System.Reflection.AssemblyInformationalVersionAttribute))).InformationalVersion;
			Assert.NotNull(Gui.Find<Label>(about, delegate(Label label) { return label.Text == "Version " + version; }));
			about.Dispose();
		}

		[Fact]
		public void ToggleCollapsesAndRestoresThePanes()
		{
			frmValidatorGUI form = Gui.Start(null);
			Control output = (Control)Gui.Get(form, "tabOutput");
			// The height is recorded first, because hiding and showing the pane again must restore
			// it unchanged.
			int height = output.Height;
			((MenuItem)Gui.Get(form, "mnuToggleOut")).PerformClick();
			Assert.False(output.Visible);
			((MenuItem)Gui.Get(form, "mnuToggleOut")).PerformClick();
			Assert.True(output.Visible);
			Assert.Equal(height, output.Height);
			((MenuItem)Gui.Get(form, "mnuToggleProp")).PerformClick();
			Assert.False(((Control)Gui.Get(form, "tabSchema")).Visible);
			Gui.Stop(form);
		}

		[Fact]
		public void ExitSavesTheGeometryThatTheNextStartRestores()
		{
			// Exit writes NotFirstTime, the window size and the splitter position to App.Config.
			// The second form is built without Gui.Start, so the file is not deleted and the form
			// reads those values back.
			frmValidatorGUI form = Gui.Start(null, "License", "XXXXX-XXXXX-XXXXXX-XXXXX");
			form.Bounds = new System.Drawing.Rectangle(40, 30, 800, 600);
			((CollapsibleSplitter)Gui.Get(form, "splitter1")).SplitPosition = 200;
			((MenuItem)Gui.Get(form, "mnuExit")).PerformClick();
			// Exit may either dispose the form or only hide it.
			Assert.True(form.IsDisposed || !form.Visible);
			Assert.True(viConfigHandler.ReadBool("NotFirstTime", false));
			Assert.Equal(800, viConfigHandler.ReadInt("MainWndWidth", 0));

			form = new frmValidatorGUI(null);
			form.Show();
			Assert.Equal(800, form.Width);
			Assert.Equal(600, form.Height);
			Assert.Equal(200, ((CollapsibleSplitter)Gui.Get(form, "splitter1")).SplitPosition);
			Gui.Stop(form);
		}
	}
}
