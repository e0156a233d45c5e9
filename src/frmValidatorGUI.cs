/*
 * Hosts an editor for an EDI validation schema and runs validation of an input file against it.
 * The schema lives in m_defs. The tree view is kept in step with it through viGUIToken snapshots:
 * each edit command changes m_defs, calls PostChanges to set the dirty flag, then calls
 * RefreshViews, which builds a fresh snapshot and merges it into the stored tokens and tree nodes.
 * RunGUI drives viValidator with this form as its event sink, so OnData fills the grid with one
 * row per segment. Error and warning list items carry one-based grid row numbers, which are used
 * for colouring and navigation. Window layout, options, run parameters and recent files are
 * persisted through viConfigHandler.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Text;

using etc.validation;
using etc.gui;
using etc.parser;
using etc.common;
using etc.debug;

namespace validatorgui
{
	/// <summary>
	/// Implements viEventSink so the validator can call OnData and OnLog on this form while RunGUI
	/// is running.
	/// </summary>
	public class frmValidatorGUI : System.Windows.Forms.Form, viEventSink
	{
		private const string m_strTitle = "EDI Validation Editor";
		private System.Windows.Forms.MainMenu mnuMain;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuItem19;
		private System.Windows.Forms.TabControl tabViews;
		private System.Windows.Forms.TabPage tabDataPage;
		private System.Windows.Forms.MenuItem mnuNew;
		private System.Windows.Forms.MenuItem mnuAddSeg;
		private System.Windows.Forms.MenuItem mnuAddEle;
		private System.Windows.Forms.MenuItem mnuCut;
		private System.Windows.Forms.MenuItem mnuCopy;
		private System.Windows.Forms.MenuItem mnuPaste;
		private System.Windows.Forms.MenuItem mnuOptions;
		private System.Windows.Forms.ContextMenu mnuSchema;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItem17;
		private System.Windows.Forms.MenuItem mnuAddSegSch;
		private System.Windows.Forms.MenuItem mnuAddEleSch;
		private System.Windows.Forms.MenuItem mnuCutSch;
		private System.Windows.Forms.MenuItem mnuCopySch;
		private System.Windows.Forms.MenuItem mnuPasteSch;
		private System.Windows.Forms.MenuItem mnuOpen;
		private System.Windows.Forms.MenuItem mnuExit;
		private System.Windows.Forms.MenuItem mnuAbout;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ImageList imgIcons;
		private System.Windows.Forms.ImageList imgToolbar;
		private System.Windows.Forms.ToolBarButton btnNew;
		private System.Windows.Forms.ToolBarButton btnOpen;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton btnCut;
		private System.Windows.Forms.ToolBarButton btnCopy;
		private System.Windows.Forms.ToolBarButton btnPaste;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton btnWizard;
		private System.Windows.Forms.ImageList imgSchema;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem mnuRecentPro;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem mnuDelete;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem mnuDeleteSch;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem mnuProdLicense;
		private System.Windows.Forms.StatusBarPanel statusText;
		/// <summary>
		/// Schema being edited. NewGUI and OpenGUI replace it, and OpenGUI sets it to null while it
		/// loads. The edit helpers, EnableDisable, RefreshViews and RefreshScripts all read it.
		/// </summary>
		private viDefinitions m_defs = null;
		private viMRUHandler _mruHandler = new viMRUHandler();
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem mnuToggleOut;
		private System.Windows.Forms.MenuItem mnuToggleProp;
		private System.Windows.Forms.MenuItem mnuAddSubEle;
		private System.Windows.Forms.MenuItem mnuAddSubEleSch;
		private System.Windows.Forms.MenuItem mnuDocumentation;
		private etc.gui.CollapsibleSplitter splitter1;
		private System.Windows.Forms.DataGridView dataGridView;
		private System.Windows.Forms.TabControl tabSchema;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TreeView treeSchema;
		private etc.gui.CollapsibleSplitter splitter3;
		private System.Windows.Forms.PropertyGrid propList;
		/// <summary>
		/// viGUIToken list in depth-first order that mirrors the tree nodes. Each stored token
		/// holds its TreeNode and its parent token. CompareTokens updates it in place, and
		/// ClearView empties it together with the tree.
		/// </summary>
		private ArrayList m_arrMapGUITokens = new ArrayList();
		private System.Windows.Forms.MenuItem mnuScripts;
		private System.Windows.Forms.MenuItem menuItem14;
		private System.Windows.Forms.MenuItem menuItem16;
		private System.Windows.Forms.MenuItem mnuSave;
		private System.Windows.Forms.MenuItem mnuSaveAs;
		/// <summary>
		/// Path of the schema file. Null means the schema has no file yet, so SaveGUI asks for a
		/// name. The constructor seeds it from the command line, and the Load handler opens it.
		/// </summary>
		private string m_strSaveFileName = null;
		/// <summary>
		/// Input file of the last run. UpdateTitleGUI uses it as the data tab title.
		/// </summary>
		private string m_strInputFileName = null;
		/// <summary>
		/// Dirty flag. PostChanges sets it, and a successful new, open or save clears it. It drives
		/// the " [Modified]" title suffix, the close prompt and the save prompt in RunGUI.
		/// </summary>
		private bool m_bSaveChanges = false;
		private string m_strConfigFileName = null;
		private string m_strLocalDir = null;
		private string m_strTemplateDir = null;
		private System.Windows.Forms.MenuItem mnuTemplates;
		/// <summary>
		/// Built from imgIcons in the Load handler and shown on the status bar panel after a run.
		/// </summary>
		private System.Drawing.Icon m_icoError = null;
		private System.Drawing.Icon m_icoWarn = null;
		private System.Drawing.Icon m_icoRun = null;
		private etc.gui.CollapsibleSplitter splitter2;
		private System.Windows.Forms.TabControl tabOutput;
		private System.Windows.Forms.TabPage tabErrorsPage;
		private System.Windows.Forms.ListView listErrors;
		private System.Windows.Forms.ColumnHeader colCount;
		private System.Windows.Forms.ColumnHeader colSegment;
		private System.Windows.Forms.ColumnHeader colMessage;
		private System.Windows.Forms.ColumnHeader colPosition;
		private System.Windows.Forms.ColumnHeader colOffset;
		private System.Windows.Forms.ColumnHeader colTransNumber;
		private System.Windows.Forms.ColumnHeader colData;
		private System.Windows.Forms.TabPage tabWarningsPage;
		private System.Windows.Forms.ListView listWarnings;
		private System.Windows.Forms.ColumnHeader colCount2;
		private System.Windows.Forms.ColumnHeader colSegment2;
		private System.Windows.Forms.ColumnHeader colMessage2;
		private System.Windows.Forms.ColumnHeader colPosition2;
		private System.Windows.Forms.ColumnHeader colOffset2;
		private System.Windows.Forms.ColumnHeader colTransNumber2;
		private System.Windows.Forms.ColumnHeader colData2;
		private System.Windows.Forms.TabPage tabOutputPage;
		private System.Windows.Forms.TextBox edtLog;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.MenuItem menuItem4;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private viLogManager m_logManager;

		/// <summary>
		/// The file name is only stored here. The Load handler opens it after the configuration
		/// path is set.
		/// </summary>
		public frmValidatorGUI(string fileName)
		{
			//
			// Required for Windows Form Designer support
			//
			m_strSaveFileName = fileName;
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmValidatorGUI));
			this.mnuMain = new System.Windows.Forms.MainMenu(this.components);
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mnuNew = new System.Windows.Forms.MenuItem();
			this.mnuOpen = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.mnuOptions = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.mnuExit = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.mnuAddSeg = new System.Windows.Forms.MenuItem();
			this.mnuAddEle = new System.Windows.Forms.MenuItem();
			this.mnuAddSubEle = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.mnuCut = new System.Windows.Forms.MenuItem();
			this.mnuCopy = new System.Windows.Forms.MenuItem();
			this.mnuPaste = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.mnuDelete = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mnuToggleOut = new System.Windows.Forms.MenuItem();
			this.mnuToggleProp = new System.Windows.Forms.MenuItem();
			this.menuItem14 = new System.Windows.Forms.MenuItem();
			this.mnuTemplates = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.mnuSave = new System.Windows.Forms.MenuItem();
			this.mnuSaveAs = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnuRecentPro = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.mnuScripts = new System.Windows.Forms.MenuItem();
			this.menuItem19 = new System.Windows.Forms.MenuItem();
			this.mnuDocumentation = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.mnuProdLicense = new System.Windows.Forms.MenuItem();
			this.mnuAbout = new System.Windows.Forms.MenuItem();
			this.tabViews = new System.Windows.Forms.TabControl();
			this.tabDataPage = new System.Windows.Forms.TabPage();
			this.dataGridView = new System.Windows.Forms.DataGridView();
			this.splitter2 = new etc.gui.CollapsibleSplitter();
			this.tabOutput = new System.Windows.Forms.TabControl();
			this.tabErrorsPage = new System.Windows.Forms.TabPage();
			this.listErrors = new System.Windows.Forms.ListView();
			this.colCount = new System.Windows.Forms.ColumnHeader();
			this.colSegment = new System.Windows.Forms.ColumnHeader();
			this.colMessage = new System.Windows.Forms.ColumnHeader();
			this.colPosition = new System.Windows.Forms.ColumnHeader();
			this.colOffset = new System.Windows.Forms.ColumnHeader();
			this.colTransNumber = new System.Windows.Forms.ColumnHeader();
			this.colData = new System.Windows.Forms.ColumnHeader();
			this.tabWarningsPage = new System.Windows.Forms.TabPage();
			this.listWarnings = new System.Windows.Forms.ListView();
			this.colCount2 = new System.Windows.Forms.ColumnHeader();
			this.colSegment2 = new System.Windows.Forms.ColumnHeader();
			this.colMessage2 = new System.Windows.Forms.ColumnHeader();
			this.colPosition2 = new System.Windows.Forms.ColumnHeader();
			this.colOffset2 = new System.Windows.Forms.ColumnHeader();
			this.colTransNumber2 = new System.Windows.Forms.ColumnHeader();
			this.colData2 = new System.Windows.Forms.ColumnHeader();
			this.tabOutputPage = new System.Windows.Forms.TabPage();
			this.edtLog = new System.Windows.Forms.TextBox();
			this.mnuSchema = new System.Windows.Forms.ContextMenu();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.mnuAddSegSch = new System.Windows.Forms.MenuItem();
			this.mnuAddEleSch = new System.Windows.Forms.MenuItem();
			this.mnuAddSubEleSch = new System.Windows.Forms.MenuItem();
			this.menuItem17 = new System.Windows.Forms.MenuItem();
			this.mnuCutSch = new System.Windows.Forms.MenuItem();
			this.mnuCopySch = new System.Windows.Forms.MenuItem();
			this.mnuPasteSch = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.mnuDeleteSch = new System.Windows.Forms.MenuItem();
			this.imgSchema = new System.Windows.Forms.ImageList(this.components);
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.statusText = new System.Windows.Forms.StatusBarPanel();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.btnNew = new System.Windows.Forms.ToolBarButton();
			this.btnOpen = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.btnCut = new System.Windows.Forms.ToolBarButton();
			this.btnCopy = new System.Windows.Forms.ToolBarButton();
			this.btnPaste = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.btnWizard = new System.Windows.Forms.ToolBarButton();
			this.imgToolbar = new System.Windows.Forms.ImageList(this.components);
			this.imgIcons = new System.Windows.Forms.ImageList(this.components);
			this.splitter1 = new etc.gui.CollapsibleSplitter();
			this.tabSchema = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.treeSchema = new System.Windows.Forms.TreeView();
			this.splitter3 = new etc.gui.CollapsibleSplitter();
			this.propList = new System.Windows.Forms.PropertyGrid();
			this.tabViews.SuspendLayout();
			this.tabDataPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
			this.tabOutput.SuspendLayout();
			this.tabErrorsPage.SuspendLayout();
			this.tabWarningsPage.SuspendLayout();
			this.tabOutputPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusText)).BeginInit();
			this.tabSchema.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.SuspendLayout();
			// 
			// mnuMain
			// 
			this.mnuMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.menuItem1,
																					this.menuItem7,
																					this.menuItem3,
																					this.menuItem14,
																					this.menuItem19});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuNew,
																					  this.mnuOpen,
																					  this.menuItem5,
																					  this.mnuOptions,
																					  this.menuItem13,
																					  this.mnuExit});
			this.menuItem1.Text = "&File";
			// 
			// mnuNew
			// 
			this.mnuNew.Index = 0;
			this.mnuNew.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
			this.mnuNew.Text = "&New";
			this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
			// 
			// mnuOpen
			// 
			this.mnuOpen.Index = 1;
			this.mnuOpen.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.mnuOpen.Text = "&Open EDI File...";
			this.mnuOpen.Click += new System.EventHandler(this.mnuRunWithParams_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 2;
			this.menuItem5.Text = "-";
			// 
			// mnuOptions
			// 
			this.mnuOptions.Index = 3;
			this.mnuOptions.Shortcut = System.Windows.Forms.Shortcut.F11;
			this.mnuOptions.Text = "&Options...";
			this.mnuOptions.Click += new System.EventHandler(this.mnuOptions_Click);
			// 
			// menuItem13
			// 
			this.menuItem13.Index = 4;
			this.menuItem13.Text = "-";
			// 
			// mnuExit
			// 
			this.mnuExit.Index = 5;
			this.mnuExit.Text = "E&xit";
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 1;
			this.menuItem7.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem12,
																					  this.menuItem11,
																					  this.mnuCut,
																					  this.mnuCopy,
																					  this.mnuPaste,
																					  this.menuItem6,
																					  this.mnuDelete});
			this.menuItem7.Text = "&Edit";
			// 
			// menuItem12
			// 
			this.menuItem12.Index = 0;
			this.menuItem12.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnuAddSeg,
																					   this.mnuAddEle,
																					   this.mnuAddSubEle});
			this.menuItem12.Text = "Add";
			// 
			// mnuAddSeg
			// 
			this.mnuAddSeg.Index = 0;
			this.mnuAddSeg.Shortcut = System.Windows.Forms.Shortcut.CtrlW;
			this.mnuAddSeg.Text = "Segment...";
			this.mnuAddSeg.Click += new System.EventHandler(this.mnuAddSeg_Click);
			// 
			// mnuAddEle
			// 
			this.mnuAddEle.Index = 1;
			this.mnuAddEle.Shortcut = System.Windows.Forms.Shortcut.CtrlE;
			this.mnuAddEle.Text = "Element...";
			this.mnuAddEle.Click += new System.EventHandler(this.mnuAddEle_Click);
			// 
			// mnuAddSubEle
			// 
			this.mnuAddSubEle.Index = 2;
			this.mnuAddSubEle.Shortcut = System.Windows.Forms.Shortcut.CtrlR;
			this.mnuAddSubEle.Text = "Subelement...";
			this.mnuAddSubEle.Click += new System.EventHandler(this.mnuAddSubEle_Click);
			// 
			// menuItem11
			// 
			this.menuItem11.Index = 1;
			this.menuItem11.Text = "-";
			// 
			// mnuCut
			// 
			this.mnuCut.Index = 2;
			this.mnuCut.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			this.mnuCut.Text = "Cu&t";
			this.mnuCut.Click += new System.EventHandler(this.mnuCut_Click);
			// 
			// mnuCopy
			// 
			this.mnuCopy.Index = 3;
			this.mnuCopy.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			this.mnuCopy.Text = "&Copy";
			this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
			// 
			// mnuPaste
			// 
			this.mnuPaste.Index = 4;
			this.mnuPaste.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			this.mnuPaste.Text = "&Paste";
			this.mnuPaste.Click += new System.EventHandler(this.mnuPaste_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 5;
			this.menuItem6.Text = "-";
			// 
			// mnuDelete
			// 
			this.mnuDelete.Index = 6;
			this.mnuDelete.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
			this.mnuDelete.Text = "&Delete";
			this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 2;
			this.menuItem3.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuToggleOut,
																					  this.mnuToggleProp});
			this.menuItem3.Text = "&View";
			// 
			// mnuToggleOut
			// 
			this.mnuToggleOut.Index = 0;
			this.mnuToggleOut.Shortcut = System.Windows.Forms.Shortcut.CtrlF1;
			this.mnuToggleOut.Text = "Toggle &Output";
			this.mnuToggleOut.Click += new System.EventHandler(this.mnuToggleOut_Click);
			// 
			// mnuToggleProp
			// 
			this.mnuToggleProp.Index = 1;
			this.mnuToggleProp.Shortcut = System.Windows.Forms.Shortcut.CtrlF2;
			this.mnuToggleProp.Text = "Toggle &Schema";
			this.mnuToggleProp.Click += new System.EventHandler(this.mnuToggleProp_Click);
			// 
			// menuItem14
			// 
			this.menuItem14.Index = 3;
			this.menuItem14.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnuTemplates,
																					   this.menuItem16,
																					   this.mnuSave,
																					   this.mnuSaveAs,
																					   this.menuItem2,
																					   this.mnuRecentPro,
																					   this.menuItem4,
																					   this.mnuScripts});
			this.menuItem14.Text = "Validation &Schema";
			// 
			// mnuTemplates
			// 
			this.mnuTemplates.Index = 0;
			this.mnuTemplates.Shortcut = System.Windows.Forms.Shortcut.F10;
			this.mnuTemplates.Text = "&Load...";
			this.mnuTemplates.Click += new System.EventHandler(this.mnuTemplates_Click);
			// 
			// menuItem16
			// 
			this.menuItem16.Index = 1;
			this.menuItem16.Text = "-";
			// 
			// mnuSave
			// 
			this.mnuSave.Index = 2;
			this.mnuSave.Text = "&Save";
			this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
			// 
			// mnuSaveAs
			// 
			this.mnuSaveAs.Index = 3;
			this.mnuSaveAs.Text = "Save As...";
			this.mnuSaveAs.Click += new System.EventHandler(this.mnuSaveAs_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 4;
			this.menuItem2.Text = "-";
			// 
			// mnuRecentPro
			// 
			this.mnuRecentPro.Index = 5;
			this.mnuRecentPro.Text = "Recent Projects";
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 6;
			this.menuItem4.Text = "-";
			// 
			// mnuScripts
			// 
			this.mnuScripts.Index = 7;
			this.mnuScripts.Shortcut = System.Windows.Forms.Shortcut.F7;
			this.mnuScripts.Text = "&Scripts...";
			this.mnuScripts.Click += new System.EventHandler(this.mnuScripts_Click);
			// 
			// menuItem19
			// 
			this.menuItem19.Index = 4;
			this.menuItem19.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnuDocumentation,
																					   this.menuItem10,
																					   this.mnuProdLicense,
																					   this.mnuAbout});
			this.menuItem19.Text = "&Help";
			// 
			// mnuDocumentation
			// 
			this.mnuDocumentation.Index = 0;
			this.mnuDocumentation.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.mnuDocumentation.Text = "Contents...";
			this.mnuDocumentation.Click += new System.EventHandler(this.mnuDocumentation_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 1;
			this.menuItem10.Text = "-";
			// 
			// mnuProdLicense
			// 
			this.mnuProdLicense.Index = 2;
			this.mnuProdLicense.Text = "Pr&oduct License...";
			this.mnuProdLicense.Click += new System.EventHandler(this.mnuProdLicense_Click);
			// 
			// mnuAbout
			// 
			this.mnuAbout.Index = 3;
			this.mnuAbout.Text = "&About...";
			this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
			// 
			// tabViews
			// 
			this.tabViews.Controls.Add(this.tabDataPage);
			this.tabViews.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabViews.Location = new System.Drawing.Point(343, 28);
			this.tabViews.Name = "tabViews";
			this.tabViews.SelectedIndex = 0;
			this.tabViews.Size = new System.Drawing.Size(600, 449);
			this.tabViews.TabIndex = 2;
			// 
			// tabDataPage
			// 
			this.tabDataPage.Controls.Add(this.dataGridView);
			this.tabDataPage.Controls.Add(this.splitter2);
			this.tabDataPage.Controls.Add(this.tabOutput);
			this.tabDataPage.Location = new System.Drawing.Point(4, 22);
			this.tabDataPage.Name = "tabDataPage";
			this.tabDataPage.Size = new System.Drawing.Size(592, 423);
			this.tabDataPage.TabIndex = 0;
			this.tabDataPage.Text = "Data View";
			this.tabDataPage.UseVisualStyleBackColor = true;
			// 
			// dataGridView
			// 
			this.dataGridView.AllowUserToAddRows = false;
			this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridView.Location = new System.Drawing.Point(0, 0);
			this.dataGridView.MultiSelect = false;
			this.dataGridView.Name = "dataGridView";
			this.dataGridView.ReadOnly = true;
			this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView.Size = new System.Drawing.Size(592, 295);
			this.dataGridView.TabIndex = 0;
			// 
			// splitter2
			// 
			this.splitter2.AnimationDelay = 20;
			this.splitter2.AnimationStep = 20;
			this.splitter2.BorderStyle3D = System.Windows.Forms.Border3DStyle.Flat;
			this.splitter2.ControlToHide = this.tabOutput;
			this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter2.ExpandParentForm = false;
			this.splitter2.Location = new System.Drawing.Point(0, 295);
			this.splitter2.Name = "splitter1";
			this.splitter2.TabIndex = 8;
			this.splitter2.TabStop = false;
			this.splitter2.UseAnimations = false;
			this.splitter2.VisualStyle = etc.gui.VisualStyles.Mozilla;
			// 
			// tabOutput
			// 
			this.tabOutput.Controls.Add(this.tabErrorsPage);
			this.tabOutput.Controls.Add(this.tabWarningsPage);
			this.tabOutput.Controls.Add(this.tabOutputPage);
			this.tabOutput.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tabOutput.Location = new System.Drawing.Point(0, 303);
			this.tabOutput.Name = "tabOutput";
			this.tabOutput.SelectedIndex = 0;
			this.tabOutput.Size = new System.Drawing.Size(592, 120);
			this.tabOutput.TabIndex = 9;
			// 
			// tabErrorsPage
			// 
			this.tabErrorsPage.Controls.Add(this.listErrors);
			this.tabErrorsPage.Location = new System.Drawing.Point(4, 22);
			this.tabErrorsPage.Name = "tabErrorsPage";
			this.tabErrorsPage.Size = new System.Drawing.Size(584, 94);
			this.tabErrorsPage.TabIndex = 1;
			this.tabErrorsPage.Text = "Errors [0]";
			// 
			// listErrors
			// 
			this.listErrors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.colCount,
																						 this.colSegment,
																						 this.colMessage,
																						 this.colPosition,
																						 this.colOffset,
																						 this.colTransNumber,
																						 this.colData});
			this.listErrors.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listErrors.FullRowSelect = true;
			this.listErrors.GridLines = true;
			this.listErrors.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listErrors.HideSelection = false;
			this.listErrors.Location = new System.Drawing.Point(0, 0);
			this.listErrors.MultiSelect = false;
			this.listErrors.Name = "listErrors";
			this.listErrors.Size = new System.Drawing.Size(584, 94);
			this.listErrors.TabIndex = 0;
			this.listErrors.UseCompatibleStateImageBehavior = false;
			this.listErrors.View = System.Windows.Forms.View.Details;
			this.listErrors.SelectedIndexChanged += new System.EventHandler(this.listErrors_SelectedIndexChanged);
			// 
			// colCount
			// 
			this.colCount.Text = "Count";
			this.colCount.Width = 40;
			// 
			// colSegment
			// 
			this.colSegment.Text = "Segment";
			// 
			// colMessage
			// 
			this.colMessage.Text = "Message";
			this.colMessage.Width = 440;
			// 
			// colPosition
			// 
			this.colPosition.Text = "Position";
			// 
			// colOffset
			// 
			this.colOffset.Text = "Segment Number";
			// 
			// colTransNumber
			// 
			this.colTransNumber.Text = "Transaction Number";
			this.colTransNumber.Width = 80;
			// 
			// colData
			// 
			this.colData.Text = "Data";
			// 
			// tabWarningsPage
			// 
			this.tabWarningsPage.Controls.Add(this.listWarnings);
			this.tabWarningsPage.Location = new System.Drawing.Point(4, 22);
			this.tabWarningsPage.Name = "tabWarningsPage";
			this.tabWarningsPage.Size = new System.Drawing.Size(584, 94);
			this.tabWarningsPage.TabIndex = 2;
			this.tabWarningsPage.Text = "Warnings [0]";
			// 
			// listWarnings
			// 
			this.listWarnings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						   this.colCount2,
																						   this.colSegment2,
																						   this.colMessage2,
																						   this.colPosition2,
																						   this.colOffset2,
																						   this.colTransNumber2,
																						   this.colData2});
			this.listWarnings.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listWarnings.FullRowSelect = true;
			this.listWarnings.GridLines = true;
			this.listWarnings.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listWarnings.HideSelection = false;
			this.listWarnings.Location = new System.Drawing.Point(0, 0);
			this.listWarnings.MultiSelect = false;
			this.listWarnings.Name = "listWarnings";
			this.listWarnings.Size = new System.Drawing.Size(584, 94);
			this.listWarnings.TabIndex = 1;
			this.listWarnings.UseCompatibleStateImageBehavior = false;
			this.listWarnings.View = System.Windows.Forms.View.Details;
			this.listWarnings.SelectedIndexChanged += new System.EventHandler(this.listWarnings_SelectedIndexChanged);
			// 
			// colCount2
			// 
			this.colCount2.Text = "Count";
			this.colCount2.Width = 40;
			// 
			// colSegment2
			// 
			this.colSegment2.Text = "Segment";
			// 
			// colMessage2
			// 
			this.colMessage2.Text = "Message";
			this.colMessage2.Width = 440;
			// 
			// colPosition2
			// 
			this.colPosition2.Text = "Position";
			// 
			// colOffset2
			// 
			this.colOffset2.Text = "Segment Number";
			// 
			// colTransNumber2
			// 
			this.colTransNumber2.Text = "Transaction Number";
			this.colTransNumber2.Width = 80;
			// 
			// colData2
			// 
			this.colData2.Text = "Data";
			// 
			// tabOutputPage
			// 
			this.tabOutputPage.Controls.Add(this.edtLog);
			this.tabOutputPage.Location = new System.Drawing.Point(4, 22);
			this.tabOutputPage.Name = "tabOutputPage";
			this.tabOutputPage.Size = new System.Drawing.Size(584, 94);
			this.tabOutputPage.TabIndex = 0;
			this.tabOutputPage.Text = "Output [0]";
			// 
			// edtLog
			// 
			this.edtLog.BackColor = System.Drawing.SystemColors.Window;
			this.edtLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.edtLog.Location = new System.Drawing.Point(0, 0);
			this.edtLog.Multiline = true;
			this.edtLog.Name = "edtLog";
			this.edtLog.ReadOnly = true;
			this.edtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.edtLog.Size = new System.Drawing.Size(584, 94);
			this.edtLog.TabIndex = 0;
			// 
			// mnuSchema
			// 
			this.mnuSchema.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem8,
																					  this.menuItem17,
																					  this.mnuCutSch,
																					  this.mnuCopySch,
																					  this.mnuPasteSch,
																					  this.menuItem9,
																					  this.mnuDeleteSch});
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 0;
			this.menuItem8.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuAddSegSch,
																					  this.mnuAddEleSch,
																					  this.mnuAddSubEleSch});
			this.menuItem8.Text = "Add";
			// 
			// mnuAddSegSch
			// 
			this.mnuAddSegSch.Index = 0;
			this.mnuAddSegSch.Text = "Segment...";
			this.mnuAddSegSch.Click += new System.EventHandler(this.mnuAddSegSch_Click);
			// 
			// mnuAddEleSch
			// 
			this.mnuAddEleSch.Index = 1;
			this.mnuAddEleSch.Text = "Element...";
			this.mnuAddEleSch.Click += new System.EventHandler(this.mnuAddEleSch_Click);
			// 
			// mnuAddSubEleSch
			// 
			this.mnuAddSubEleSch.Index = 2;
			this.mnuAddSubEleSch.Text = "Subelement...";
			this.mnuAddSubEleSch.Click += new System.EventHandler(this.mnuAddSubEleSch_Click);
			// 
			// menuItem17
			// 
			this.menuItem17.Index = 1;
			this.menuItem17.Text = "-";
			// 
			// mnuCutSch
			// 
			this.mnuCutSch.Index = 2;
			this.mnuCutSch.Text = "Cut";
			this.mnuCutSch.Click += new System.EventHandler(this.mnuCutSch_Click);
			// 
			// mnuCopySch
			// 
			this.mnuCopySch.Index = 3;
			this.mnuCopySch.Text = "Copy";
			this.mnuCopySch.Click += new System.EventHandler(this.mnuCopySch_Click);
			// 
			// mnuPasteSch
			// 
			this.mnuPasteSch.Index = 4;
			this.mnuPasteSch.Text = "Paste";
			this.mnuPasteSch.Click += new System.EventHandler(this.mnuPasteSch_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 5;
			this.menuItem9.Text = "-";
			// 
			// mnuDeleteSch
			// 
			this.mnuDeleteSch.Index = 6;
			this.mnuDeleteSch.Text = "Delete";
			this.mnuDeleteSch.Click += new System.EventHandler(this.mnuDeleteSch_Click);
			// 
			// imgSchema
			// 
			this.imgSchema.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgSchema.ImageStream")));
			this.imgSchema.TransparentColor = System.Drawing.Color.Transparent;
			this.imgSchema.Images.SetKeyName(0, "");
			this.imgSchema.Images.SetKeyName(1, "");
			this.imgSchema.Images.SetKeyName(2, "");
			this.imgSchema.Images.SetKeyName(3, "");
			this.imgSchema.Images.SetKeyName(4, "");
			this.imgSchema.Images.SetKeyName(5, "");
			this.imgSchema.Images.SetKeyName(6, "");
			this.imgSchema.Images.SetKeyName(7, "");
			this.imgSchema.Images.SetKeyName(8, "");
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 477);
			this.statusBar.Name = "statusBar";
			this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						 this.statusText});
			this.statusBar.ShowPanels = true;
			this.statusBar.Size = new System.Drawing.Size(943, 22);
			this.statusBar.TabIndex = 5;
			// 
			// statusText
			// 
			this.statusText.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.statusText.Name = "statusText";
			this.statusText.Width = 500;
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.btnNew,
																						this.btnOpen,
																						this.toolBarButton1,
																						this.btnCut,
																						this.btnCopy,
																						this.btnPaste,
																						this.toolBarButton2,
																						this.btnWizard});
			this.toolBar1.ButtonSize = new System.Drawing.Size(17, 16);
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.imgToolbar;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(943, 28);
			this.toolBar1.TabIndex = 6;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// btnNew
			// 
			this.btnNew.ImageIndex = 0;
			this.btnNew.Name = "btnNew";
			this.btnNew.Tag = "0";
			this.btnNew.ToolTipText = "New";
			// 
			// btnOpen
			// 
			this.btnOpen.ImageIndex = 1;
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Tag = "1";
			this.btnOpen.ToolTipText = "Open EDI File";
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Name = "toolBarButton1";
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// btnCut
			// 
			this.btnCut.ImageIndex = 3;
			this.btnCut.Name = "btnCut";
			this.btnCut.Tag = "3";
			this.btnCut.ToolTipText = "Cut";
			// 
			// btnCopy
			// 
			this.btnCopy.ImageIndex = 4;
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Tag = "4";
			this.btnCopy.ToolTipText = "Copy";
			// 
			// btnPaste
			// 
			this.btnPaste.ImageIndex = 5;
			this.btnPaste.Name = "btnPaste";
			this.btnPaste.Tag = "5";
			this.btnPaste.ToolTipText = "Paste";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Name = "toolBarButton2";
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// btnWizard
			// 
			this.btnWizard.ImageIndex = 6;
			this.btnWizard.Name = "btnWizard";
			this.btnWizard.Tag = "6";
			this.btnWizard.ToolTipText = "Load Validation Schema";
			// 
			// imgToolbar
			// 
			this.imgToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgToolbar.ImageStream")));
			this.imgToolbar.TransparentColor = System.Drawing.Color.Transparent;
			this.imgToolbar.Images.SetKeyName(0, "");
			this.imgToolbar.Images.SetKeyName(1, "");
			this.imgToolbar.Images.SetKeyName(2, "");
			this.imgToolbar.Images.SetKeyName(3, "");
			this.imgToolbar.Images.SetKeyName(4, "");
			this.imgToolbar.Images.SetKeyName(5, "");
			this.imgToolbar.Images.SetKeyName(6, "");
			this.imgToolbar.Images.SetKeyName(7, "");
			// 
			// imgIcons
			// 
			this.imgIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgIcons.ImageStream")));
			this.imgIcons.TransparentColor = System.Drawing.Color.Transparent;
			this.imgIcons.Images.SetKeyName(0, "");
			this.imgIcons.Images.SetKeyName(1, "");
			this.imgIcons.Images.SetKeyName(2, "");
			// 
			// splitter1
			// 
			this.splitter1.AnimationDelay = 20;
			this.splitter1.AnimationStep = 20;
			this.splitter1.BorderStyle3D = System.Windows.Forms.Border3DStyle.Flat;
			this.splitter1.ControlToHide = this.tabSchema;
			this.splitter1.ExpandParentForm = false;
			this.splitter1.Location = new System.Drawing.Point(335, 28);
			this.splitter1.Name = "splitter2";
			this.splitter1.TabIndex = 9;
			this.splitter1.TabStop = false;
			this.splitter1.UseAnimations = false;
			this.splitter1.VisualStyle = etc.gui.VisualStyles.Mozilla;
			// 
			// tabSchema
			// 
			this.tabSchema.Controls.Add(this.tabPage1);
			this.tabSchema.Dock = System.Windows.Forms.DockStyle.Left;
			this.tabSchema.Location = new System.Drawing.Point(0, 28);
			this.tabSchema.Name = "tabSchema";
			this.tabSchema.SelectedIndex = 0;
			this.tabSchema.Size = new System.Drawing.Size(335, 449);
			this.tabSchema.TabIndex = 10;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.treeSchema);
			this.tabPage1.Controls.Add(this.splitter3);
			this.tabPage1.Controls.Add(this.propList);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(327, 423);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Validation Schema";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// treeSchema
			// 
			this.treeSchema.ContextMenu = this.mnuSchema;
			this.treeSchema.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeSchema.HideSelection = false;
			this.treeSchema.ImageIndex = 0;
			this.treeSchema.ImageList = this.imgSchema;
			this.treeSchema.Location = new System.Drawing.Point(3, 3);
			this.treeSchema.Name = "treeSchema";
			this.treeSchema.SelectedImageIndex = 0;
			this.treeSchema.Size = new System.Drawing.Size(321, 241);
			this.treeSchema.TabIndex = 4;
			this.treeSchema.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeSchema_AfterSelect);
			// 
			// splitter3
			// 
			this.splitter3.AnimationDelay = 20;
			this.splitter3.AnimationStep = 20;
			this.splitter3.BorderStyle3D = System.Windows.Forms.Border3DStyle.Flat;
			this.splitter3.ControlToHide = this.propList;
			this.splitter3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter3.ExpandParentForm = false;
			this.splitter3.Location = new System.Drawing.Point(3, 244);
			this.splitter3.Name = "splitter2";
			this.splitter3.TabIndex = 5;
			this.splitter3.TabStop = false;
			this.splitter3.UseAnimations = false;
			this.splitter3.VisualStyle = etc.gui.VisualStyles.Mozilla;
			// 
			// propList
			// 
			this.propList.Cursor = System.Windows.Forms.Cursors.HSplit;
			this.propList.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.propList.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propList.Location = new System.Drawing.Point(3, 252);
			this.propList.Name = "propList";
			this.propList.Size = new System.Drawing.Size(321, 168);
			this.propList.TabIndex = 6;
			this.propList.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propGrid_PropertyValueChanged);
			// 
			// frmValidatorGUI
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(943, 499);
			this.Controls.Add(this.tabViews);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.tabSchema);
			this.Controls.Add(this.toolBar1);
			this.Controls.Add(this.statusBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mnuMain;
			this.Name = "frmValidatorGUI";
			this.Text = "EDI Validator Editor";
			this.Load += new System.EventHandler(this.frmValidatorGUI_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmValidatorGUI_Closing);
			this.tabViews.ResumeLayout(false);
			this.tabDataPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
			this.tabOutput.ResumeLayout(false);
			this.tabErrorsPage.ResumeLayout(false);
			this.tabWarningsPage.ResumeLayout(false);
			this.tabOutputPage.ResumeLayout(false);
			this.tabOutputPage.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusText)).EndInit();
			this.tabSchema.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args) 
		{	
			// The first command-line argument, if any, is treated as a schema path to open at
			// startup.
			string fileName = null;
			if( args.Length > 0 )
				fileName = args[0];

			Application.EnableVisualStyles();
			Application.Run(new frmValidatorGUI(fileName));
		}

		private void mnuAddSeg_Click(object sender, System.EventArgs e)
		{
			AddIntoGUI(new viSegmentDef());
		}

		private void mnuAddEle_Click(object sender, System.EventArgs e)
		{
			AddIntoGUI(new viElementDef());
		}

		private void mnuCut_Click(object sender, System.EventArgs e)
		{
			CutGUI();
		}

		private void mnuCopy_Click(object sender, System.EventArgs e)
		{
			CopyGUI();
		}

		private void mnuPaste_Click(object sender, System.EventArgs e)
		{
			PasteIntoGUI();
		}

		private void mnuAddSegSch_Click(object sender, System.EventArgs e)
		{
			AddIntoGUI(new viSegmentDef());
		}

		private void mnuAddEleSch_Click(object sender, System.EventArgs e)
		{
			AddIntoGUI(new viElementDef());
		}

		private void mnuCutSch_Click(object sender, System.EventArgs e)
		{
			CutGUI();
		}

		private void mnuCopySch_Click(object sender, System.EventArgs e)
		{
			CopyGUI();
		}

		private void mnuPasteSch_Click(object sender, System.EventArgs e)
		{
			PasteIntoGUI();
		}
		
		private void mnuOptions_Click(object sender, System.EventArgs e)
		{
			frmOptions dlg = new frmOptions();
			// Each flag defaults to false when it is absent, and the values are written back only
			// when the dialog returns OK.
			dlg.OpenMostRecent = viConfigHandler.ReadBool("OpenMostRecent", false);
			dlg.AutoBackup = viConfigHandler.ReadBool("AutoBackup", false);
			dlg.DeleteWarning = viConfigHandler.ReadBool("DeleteWarning", false);
			dlg.ShowDebugInfo = viConfigHandler.ReadBool("ShowDebugInfo", false);

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				viConfigHandler.WriteBool("OpenMostRecent", dlg.OpenMostRecent);
				viConfigHandler.WriteBool("AutoBackup", dlg.AutoBackup);
				viConfigHandler.WriteBool("DeleteWarning", dlg.DeleteWarning);
				viConfigHandler.WriteBool("ShowDebugInfo", dlg.ShowDebugInfo);
			}
		}

		private void mnuNew_Click(object sender, System.EventArgs e)
		{
			NewGUI();
		}

		private void mnuOpen_Click(object sender, System.EventArgs e)
		{
			OpenGUI(null);
		}

		private void mnuExit_Click(object sender, System.EventArgs e)
		{
			Close();		
		}

		private void mnuAbout_Click(object sender, System.EventArgs e)
		{
			frmAboutBox dialog = new frmAboutBox();
			dialog.ShowDialog(this);
		}

		private void frmValidatorGUI_Load(object sender, System.EventArgs e)
		{
			// Steps run in order: icons, title, paths, recent files, then the schema, so that
			// every viConfigHandler read below happens after ConfigurationPath is set.
			m_logManager = new viLogManager();
			treeSchema.Select();
			
			// GetHicon turns each image list bitmap into an Icon, because StatusBarPanel.Icon
			// needs an Icon. Indexes 0, 1 and 2 give the error, warning and success icons.
			m_icoError = System.Drawing.Icon.FromHandle(((System.Drawing.Bitmap)this.imgIcons.Images[0]).GetHicon() );
			m_icoWarn = System.Drawing.Icon.FromHandle(((System.Drawing.Bitmap)this.imgIcons.Images[1]).GetHicon() );
			m_icoRun = System.Drawing.Icon.FromHandle(((System.Drawing.Bitmap)this.imgIcons.Images[2]).GetHicon() );

			UpdateTitleGUI();

			m_strLocalDir = Path.GetDirectoryName(Application.ExecutablePath);
			m_strConfigFileName = GetConfigFileName();
			m_strTemplateDir = m_strLocalDir + "\\templates\\";
			viConfigHandler.ConfigurationPath = m_strLocalDir + "\\App.Config";

			RefreshMRUList();

			// Priority is the command-line file first, then the most recent file when
			// OpenMostRecent is set and MostRecent is not empty, else an empty schema. A failed
			// open also ends in NewGUI, so m_defs is set before RefreshScripts runs.
			if (m_strSaveFileName != null )
				OpenGUI(m_strSaveFileName);
			else
				if( viConfigHandler.ReadBool("OpenMostRecent", false) && viConfigHandler.ReadString("MostRecent", "") != "" )
					OpenGUI( viConfigHandler.ReadString("MostRecent", "") );
				else
					NewGUI();

			string license = viConfigHandler.ReadString("License", "demo" );
			if( license == "XXXXX-XXXXX-XXXXXX-XXXXX" )
				viConfigHandler.WriteString("License", viLicenseKey.GenerateFor( 15, viEdition.XValid ) );

			// NotFirstTime is written only in the Closing handler, so saved window geometry and
			// splitter positions are restored only after an earlier session closed normally.
			if( viConfigHandler.ReadBool("NotFirstTime", false))
			{
				Left = viConfigHandler.ReadInt("MainWndPosX", 0);
				Top = viConfigHandler.ReadInt("MainWndPosY", 0);
				Height = viConfigHandler.ReadInt("MainWndHeight", 400);
				Width = viConfigHandler.ReadInt("MainWndWidth", 500);

				splitter1.SplitPosition = viConfigHandler.ReadInt("Splitter1", 150);
				splitter3.SplitPosition = viConfigHandler.ReadInt("Splitter2", 150);
			}

			RefreshScripts();
		}

		private void ShowErrorMsg(Exception exp)
		{
			// Joins the message with at most two levels of inner exceptions, one per line. The
			// cursor is reset because callers may have set the wait cursor.
			StringBuilder errMessage = new StringBuilder(exp.Message);

			Cursor = Cursors.Default;
			Exception inner = exp.InnerException;
			if( inner != null )
			{
				errMessage.Append("\r\n");
				errMessage.Append(inner.Message);
				if( inner.InnerException != null )
				{
					errMessage.Append("\r\n");
					errMessage.Append(inner.InnerException.Message);
				}
			}
			MessageBox.Show(this, errMessage.ToString(), "EDI Validator Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void ShowWarningMsg(Exception exp)
		{
			Cursor = Cursors.Default;
			MessageBox.Show(this, exp.Message, "EDI Validator Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		private void ShowErrorValidationMsg(Exception exp)
		{
			Cursor = Cursors.Default;
			MessageBox.Show(this, exp.Message, "EDI Validator Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public void OnData(string segmName, ArrayList arrData)
		{
			// Row layout: column 0 holds the one-based row number, column 1 the segment name, and
			// the values start at column 2. Example: with 4 rows present, segment "N1" with values
			// a, b, c adds ["5", "N1", "a", "b", "c"]. Error and warning item Tags refer to that
			// row number.
			string[] rowData = new string[arrData.Count + 2]; 
			rowData[0] = (dataGridView.RowCount+1).ToString();
			rowData[1] = segmName;
			int pos = 1;
			foreach ( string s in arrData ) 
			{
				pos++;
				rowData[pos] = s;
			}
			dataGridView.Rows.Add(rowData);
		}

		/// <summary>
		/// This function is called each time an increment of progress is made.
		/// </summary>
		/// <param name="tick"></param>
		public void OnProgress(int tick)
		{
		}

		/// <summary>
		/// This function is called to set total range of progress.
		/// </summary>
		/// <param name="maxTick"></param>
		public void OnProgressMax(int maxTick)
		{
		}

		/// <summary>
		/// This function is called to show out text from translator editor
		/// </summary>
		/// <param name="log"></param>
		public void OnLog(string log)
		{
			edtLog.AppendText(log);
			edtLog.AppendText("\n");
		}
		public void OnLog(string log, viSegment segm)
		{
			// Same as the one-argument overload, with the segment's text appended after ".
			// Segment: ".
			edtLog.AppendText(log + ". Segment: " + segm.ToString());
			edtLog.AppendText("\n");
		}


		private void UpdateTitleGUI()
		{
			// Example: a saved, modified schema at C:\s.xva gives "EDI Validation Editor -
			// C:\s.xva [Modified]".
			Text = m_strTitle + ( m_strSaveFileName != null ? " - " + m_strSaveFileName : "" ) + 
					(m_bSaveChanges ? " [Modified]" : "" );
			
			if( m_strInputFileName != null )
				tabDataPage.Text = Path.GetFileName(m_strInputFileName);
			else
				tabDataPage.Text = "DataView";
		}

		private string GetConfigFileName()
		{
			// Drops the last component of UserAppDataPath and puts xvalid.bin in the folder above
			// it. Example: A\B\C becomes A\B\xvalid.bin.
			string userPath = Application.UserAppDataPath;

			// Go One Level Up To Find Company Folder
			int nLastDir = userPath.LastIndexOf(Path.DirectorySeparatorChar);
			userPath = userPath.Substring(0, nLastDir);

			return userPath + Path.DirectorySeparatorChar + "xvalid.bin";
		}

		bool GetSelected()
		{
			if (treeSchema.SelectedNode != null)
				return true;
			return false;
		}

		viObjectDef GetCurrSelected()
		{
			// The node Tag holds the viObjectDef that CompareTokens attached when it created the
			// node.
			TreeNode selectedNode = treeSchema.SelectedNode;
			if (selectedNode != null)
				return (viObjectDef)selectedNode.Tag;

			return null;
		}

		private void propGrid_PropertyValueChanged(object s,System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			// The object is located by Id in the stored tokens so its node can be renamed. The
			// icon is recomputed because an edit can change the Changed flag or the loop state.
			// SelectedObject is reassigned to refresh the grid.
			viObjectDef mapObj = (viObjectDef)propList.SelectedObject;

			viGUIToken token = FindToken(m_arrMapGUITokens, mapObj);
			if( token.m_treeNode.Text != mapObj.ToString() )
			{
				token.m_treeNode.Text = mapObj.ToString();
			}

			int nIndexType = GetImageIndex(token);
			treeSchema.SelectedNode.ImageIndex = nIndexType;
			treeSchema.SelectedNode.SelectedImageIndex = nIndexType;

			propList.SelectedObject = mapObj;
			PostChanges();
		}

		private void treeSchema_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Shows the selected definition in the property grid, then updates which commands
			// apply to it.
			if( GetSelected())
			{
				propList.SelectedObject = treeSchema.SelectedNode.Tag;
			}
			EnableDisable();
		}


		void EnableDisable()
		{
			// Add commands follow isAddable for each child type. Paste needs an object from
			// m_defs.CopyReady whose type the selection accepts. The message root cannot be
			// deleted. With nothing selected, every edit command is disabled.
			if( GetSelected() )
			{
				viObjectDef obj = GetCurrSelected();
				mnuAddSeg.Enabled = obj.isAddable(typeof(viSegmentDef) );
				mnuAddSegSch.Enabled = obj.isAddable(typeof(viSegmentDef) );
				mnuAddEle.Enabled = obj.isAddable(typeof(viElementDef) );
				mnuAddEleSch.Enabled = obj.isAddable(typeof(viElementDef) );
				mnuAddSubEle.Enabled = obj.isAddable(typeof(viSubElementDef) );
				mnuAddSubEleSch.Enabled = obj.isAddable(typeof(viSubElementDef) );
				mnuCut.Enabled = true;
				mnuCutSch.Enabled = true;
				btnCut.Enabled = true;
				viObjectDef mapObj = m_defs.CopyReady();
				bool bPasteEnabled = false;
				if( mapObj != null && obj.isAddable(mapObj.GetType()) )
					bPasteEnabled = true;

				mnuPaste.Enabled = bPasteEnabled;
				mnuPasteSch.Enabled = bPasteEnabled;
				btnPaste.Enabled = bPasteEnabled;
				mnuCopy.Enabled = true;
				mnuCopySch.Enabled = true;
				btnCopy.Enabled = true;
				mnuDelete.Enabled = !(obj is viMessageDef);
				mnuDeleteSch.Enabled = !(obj is viMessageDef);
			}
			else
			{
				mnuAddSeg.Enabled = false;
				mnuAddSegSch.Enabled = false;
				mnuAddEle.Enabled = false;
				mnuAddEleSch.Enabled = false;
				mnuAddSubEle.Enabled = false;
				mnuAddSubEleSch.Enabled = false;
				mnuCut.Enabled = false;
				mnuCutSch.Enabled = false;
				btnCut.Enabled = false;
				mnuPaste.Enabled = false;
				mnuPasteSch.Enabled = false;
				btnPaste.Enabled = false;
				mnuCopy.Enabled = false;
				mnuCopySch.Enabled = false;
				btnCopy.Enabled = false;
				mnuDelete.Enabled = false;
				mnuDeleteSch.Enabled = false;
			}
		}

		viGUIToken FindToken( ArrayList arrTokens, viObjectDef obj )
		{
			// Matches on definition Id rather than on the token. Returns the first match, or null
			// when there is none.
			foreach( viGUIToken token in arrTokens )
			{
				if( token.m_mapObj.Id == obj.Id )
					return token;
			}
			return null;
		}

		viGUIToken FindToken( ArrayList arrTokens, viGUIToken tokenOld )
		{
			// Uses the same viGUIToken == comparison that CompareTokens relies on to match a fresh
			// snapshot token to a stored one.
			foreach( viGUIToken token in arrTokens )
			{
				if( token == tokenOld )
					return token;
			}
			return null;
		}

		/// <summary>
		/// True when no token in arrTokens compares equal to tokenOld.
		/// </summary>
		bool IsDeleted( ArrayList arrTokens, viGUIToken tokenOld )
		{
			foreach( viGUIToken token in arrTokens )
			{
				if( token == tokenOld )
					return false;
			}
			return true;
		}

		int FindOffset( ArrayList arrOld, viGUIToken tokenParent, int nindex )
		{
			// Walks back from nindex, counting tokens whose parent is tokenParent, and stops at
			// the parent itself. The token at nindex is included, so the result is its child
			// position plus one. Example: [M, S1(M), E1(S1), S2(M)] from index 3 with parent M
			// counts S2 and S1 and returns 2, and the node is inserted at index 1.
			int nOffset = 0;
			for( int i=nindex; i > -1; i-- )
			{
				viGUIToken token = (viGUIToken)arrOld[i];
				if( tokenParent != null && token == tokenParent )
					return nOffset;

				if( token.m_tokenParent == tokenParent )
					nOffset++;			
			}

			return nOffset;			
		}

		void CompareTokens( ArrayList arrOld, ArrayList arrNew )
		{
			// Merges the new snapshot into the stored tokens with a cursor i into arrOld. An equal
			// token is kept, unflagged, and the cursor moves on. A stored token missing from
			// arrNew is left for the removal pass. Any other token is inserted at i together with
			// a new tree node. On an empty arrOld, every token is inserted.
			int i = 0;
			foreach( viGUIToken token in arrNew )
			{
				viGUIToken tokenOld = null;
				if( i < arrOld.Count )
					tokenOld = (viGUIToken)arrOld[i];
				
				if( tokenOld != null && token == tokenOld )
				{
					tokenOld.m_bDeleted = false;
					i++;
				}
				else if( tokenOld != null && IsDeleted(arrNew, tokenOld) )
				{
				}
				else
				{
					// A copy is stored because arrNew is thrown away after the merge. Its parent
					// is redirected to the stored parent token so that later removals reach nodes
					// that are actually in the tree.
					viGUIToken tokenCopy = new viGUIToken(token);
					arrOld.Insert(i, tokenCopy);

					TreeNode treeNode = new TreeNode(tokenCopy.m_mapObj.ToString(), GetImageIndex(tokenCopy), GetImageIndex(tokenCopy) );
					treeNode.Tag = tokenCopy.m_mapObj;
					tokenCopy.m_treeNode = treeNode;
					tokenCopy.m_bDeleted = false;
	
					if( token.m_tokenParent != null )
					{
						// The parent must already be in arrOld. FillSnapshot lists parents before
						// their children, so it was inserted or matched earlier in this loop.
						viGUIToken tokenParent = FindToken(arrOld, token.m_tokenParent);
						tokenCopy.m_tokenParent = tokenParent;
						int nOffset = FindOffset(arrOld, tokenParent, i);
						tokenParent.m_treeNode.Nodes.Insert(nOffset-1, treeNode);
					}
					else
					{
						// With a null parent the walk never stops early and counts every
						// root-level token up to and including position i, hence the minus one
						// as in the child branch.
						int nOffset = FindOffset(arrOld, null, i);
						treeSchema.Nodes.Insert(nOffset-1, treeNode);
					}
					i++;
				}
			}

			// Tokens still flagged and absent from arrNew are removed from both the tree and the
			// list. The loop goes backwards so RemoveAt does not shift the indexes still to be
			// visited.
			for( int j=arrOld.Count-1; j > -1; j-- )
			{
				viGUIToken token = (viGUIToken)arrOld[j];
				if( token.m_bDeleted && IsDeleted(arrNew, token) )
				{
					viGUIToken tokenParent = token.m_tokenParent;
					if( tokenParent != null )
						tokenParent.m_treeNode.Nodes.Remove(token.m_treeNode);
					else
						treeSchema.Nodes.Remove(token.m_treeNode);
					arrOld.RemoveAt(j);
				}
			}

			// Every token is flagged again, so on the next call only the tokens matched during
			// that call are cleared.
			foreach( viGUIToken token in arrOld )
				token.m_bDeleted = true;		
		}

		int GetImageIndex( viGUIToken token )
		{
			return GetImageIndex(token.m_mapObj);
		}

		int GetImageIndex( viObjectDef objDef )
		{
			// Maps the definition kind, loop state and Changed flag to one of the nine imgSchema
			// images. Example: a changed loop segment gives 4, and an unchanged element gives 5.
			// Message definitions and unknown kinds give 0.
			if( objDef is viMessageDef )
				return 0;
			else if( objDef is viSegmentDef && !objDef.IsLoop() && !objDef.Changed )
				return 1;
			else if( objDef is viSegmentDef && objDef.IsLoop() && !objDef.Changed )
				return 2;
			else if( objDef is viSegmentDef && !objDef.IsLoop() && objDef.Changed )
				return 3;
			else if( objDef is viSegmentDef && objDef.IsLoop() && objDef.Changed )
				return 4;
			else if( objDef is viElementDef && !objDef.Changed )
				return 5;
			else if( objDef is viElementDef && objDef.Changed )
				return 6;
			else if( objDef is viSubElementDef && !objDef.Changed )
				return 7;
			else if( objDef is viSubElementDef && objDef.Changed )
				return 8;
			else return 0;
		}

		void RefreshViews()
		{
			// Rebuilds the snapshot from the message root and merges it. The current selection is
			// kept when there is one; otherwise the top node is selected so the property grid has
			// an object.
			ArrayList arrTokens = new ArrayList();
			FillSnapshot(arrTokens, m_defs.Message);
			RefreshTree(arrTokens, m_arrMapGUITokens);
			if( GetSelected() )
					propList.SelectedObject = GetCurrSelected();
			else
			{
				treeSchema.SelectedNode = treeSchema.TopNode;
				propList.SelectedObject = GetCurrSelected();
			}

			EnableDisable();
		}

		private void RefreshTree( ArrayList arrTokens, ArrayList arrMapGUITokens )
		{
			// BeginUpdate and EndUpdate keep the tree from repainting for each node inserted or
			// removed by the merge.
			treeSchema.BeginUpdate();
			CompareTokens(arrMapGUITokens, arrTokens);
			treeSchema.EndUpdate();
		}

		protected void FillSnapshot(ArrayList arrTokens, viObjectDef root)
		{
			// Pre-order: the root token with a null parent, then each child followed by its
			// subtree, so parents always come before their children.
			viGUIToken token = new viGUIToken(root, null);
			arrTokens.Add( token );
			foreach(viObjectDef segm in root)
			{
				viGUIToken tokenSegm = new viGUIToken(segm, token);
				arrTokens.Add( tokenSegm );
				AddLoop(arrTokens, segm, tokenSegm);
			}
		}

		void AddLoop(ArrayList arrTokens, viObjectDef currLoop, viGUIToken tokenParent)
		{
			// Every child gets a token. Only children with Count > 0 are walked further, with
			// their token as the parent.
			foreach(viObjectDef loop in currLoop)
			{
				if( loop.Count > 0 )
				{
					viGUIToken tokenLoop = new viGUIToken(loop, tokenParent);
					arrTokens.Add( tokenLoop );
					AddLoop(arrTokens, loop, tokenLoop);
				}
				else
				{
					viGUIToken token = new viGUIToken(loop, tokenParent);
					arrTokens.Add(token);
				}
			}
		}

		private void RemoveGUI()
		{
			if( GetSelected() )
			{
				// The confirmation appears only when the DeleteWarning option is on. The views are
				// refreshed even when nothing was selected.
				if( viConfigHandler.ReadBool("DeleteWarning", false) )
				{
					if( MessageBox.Show(this, "Do you want to delete the item?", "Confirm Delete", MessageBoxButtons.OKCancel) == DialogResult.Cancel )
						return;
				}

				m_defs.Remove( GetCurrSelected() );
				PostChanges();
			}
			RefreshViews();
		}

		private viObjectDef AddIntoGUISub(viObjectDef mapObj, viObjectDef parent)
		{
			viObjectDef added = null;
			// A subelement parent gets the object directly, without the dialog. Otherwise the
			// dialog supplies the name, the repeat count and the start offset, and an offset of -1
			// selects the AddInto overload without a position.
			if( !(parent is viSubElementDef ) )
			{
				frmAddItem dlg = new frmAddItem();
				dlg.Pasting = false;
				dlg.MapObject = parent;
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					for( int i=0; i < dlg.Repeat; i++ )
					{
						// compose name if loop
						int index = i+1;
						// Example: name "N1" with Repeat 3 and Offset 2 adds "N1 1", "N1 2" and
						// "N1 3" at offsets 2, 3 and 4. A single repeat keeps the plain name.
						mapObj.Name = dlg.ItemName + ( dlg.Repeat > 1 ? " " + index : "" );

						if( mapObj is viSegmentDef )
						{
							viSegmentDef mapSegm = (viSegmentDef)mapObj;
							// A segment's Tag takes the bare dialog name, without the number
							// suffix.
							mapSegm.Tag = dlg.ItemName;
						}

						if( dlg.Offset == -1 )
							added = m_defs.AddInto( parent, mapObj);
						else
							added = m_defs.AddInto(parent, dlg.Offset+i, mapObj);

						PostChanges();
					}
				}
			}
			else
			{
				added = m_defs.AddInto( parent, mapObj);
				PostChanges();
			}

			RefreshViews();
			return added;
		}

		private viObjectDef AddIntoGUI(viObjectDef mapObj)
		{
			viObjectDef added = null;
			try
			{
				// Message definitions go in at the root with a null parent. Any other kind needs a
				// selected parent, and without one nothing is added and null is returned.
				if( mapObj is viMessageDef )
				{
					added = m_defs.AddInto( null, mapObj);
				}
				else
				{
					if( GetSelected() )
					{
						viObjectDef parent = GetCurrSelected();
						added = AddIntoGUISub(mapObj, parent);
					}
				}

				PostChanges();
				RefreshViews();
			}
			catch( Exception exp )
			{
				// Failures from the dialog or from m_defs are shown in a message box, and the
				// method returns whatever was added before the failure.
				ShowErrorMsg(exp);
			}

			return added;
		}

		private void CutGUI()
		{
			// The copy is taken first, so it stays available even when the delete confirmation is
			// cancelled.
			CopyGUI();
			RemoveGUI();
		}

		private void CopyGUI()
		{
			if( GetSelected() )
				m_defs.Copy( GetCurrSelected() );

			RefreshViews();
		}

		private void PasteIntoGUI()
		{
			// Uses the same dialog rules as AddIntoGUISub, but repeats PasteInto instead of adding
			// a new object.
			try
			{
				if( GetSelected() )
				{
					viObjectDef parent = GetCurrSelected();

					if( !(parent is viSubElementDef ) )
					{
						frmAddItem dlg = new frmAddItem();
						dlg.Pasting = true;
						dlg.MapObject = parent;
						if (dlg.ShowDialog() == DialogResult.OK)
						{
							for( int i=0; i < dlg.Repeat; i++ )
							{
								if( dlg.Offset == -1 )
									m_defs.PasteInto(parent);
								else
									m_defs.PasteInto(parent, dlg.Offset+i);

								PostChanges();
							}
						}
					}
					else
					{
						m_defs.PasteInto( parent);
						PostChanges();
					}
				}
				RefreshViews();
			}
			catch( Exception exp )
			{
				ShowErrorMsg(exp);
			}
		}

		/// <summary>
		/// Every edit path funnels through here to set the dirty flag and refresh the title.
		/// </summary>
		private void PostChanges()
		{
			m_bSaveChanges = true;
			UpdateTitleGUI();
		}

		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// The button's Tag string selects the action. The open button asks for run parameters
			// and runs validation only if that dialog returns OK.
			switch(int.Parse((string)e.Button.Tag))
			{
				case 0:
					NewGUI();
					break;
				case 1:
					if( RunWithParamsGUI() )
						RunGUI();
					break;
				case 2:
					SaveGUI();
					break;
				case 3:
					CutGUI();
					break;
				case 4:
					CopyGUI();
					break;
				case 5:
					PasteIntoGUI();
					break;
				case 6:
					TemplateWizGUI();
					break;
			}
		}

		private void RefreshMRUList()
		{
			// Binds the handler to the Recent Projects menu and rebuilds its entries from the
			// handler's stored list.
			_mruHandler.MruItem = mnuRecentPro;
			_mruHandler.MRUItemClicked += new viMRUHandler.MRUItemClickedHandler(MRUItemClicked);
			_mruHandler.RebuildMenu();
		}

		private void AddMRUList(string fileName)
		{
			_mruHandler.AddRecentlyUsedFile(fileName);
			// MostRecent is also what the Load handler reopens when OpenMostRecent is set.
			viConfigHandler.WriteString("MostRecent", fileName);
		}

		private bool OpenGUI(string fileName)
		{
			// Get SaveFileName
			if (fileName == null)
			{
				OpenFileDialog dlg = new OpenFileDialog();
				dlg.Filter = "EDI Validator Schema files (*.xva)|*.xva";
				dlg.FilterIndex = 1;
				dlg.RestoreDirectory = true;
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					fileName = dlg.FileName;
				}
				else
					return false;
			}

			// The old definitions and view are discarded before loading. If the load fails, the
			// editor is reset as File > New does: an empty schema with no file name.
			m_defs = null;
			ClearView();

			try
			{
				Cursor = Cursors.WaitCursor;
				AddMRUList(fileName);

				// Once this load succeeds, the file becomes the save target and its scripts are
				// published before the view is rebuilt below.
				m_defs = viDefinitionsFile.Load(fileName);
				m_strSaveFileName = fileName;
				viConfigHandler.WriteString("MostRecent", m_strSaveFileName);
				RefreshScripts();
			}
			catch( Exception e )
			{
				NewGUI();
				ShowErrorMsg(e);
				return false;
			}
			finally
			{
				Cursor = Cursors.Default;
			}

			// A freshly loaded schema counts as unmodified.
			m_bSaveChanges = false;
			UpdateTitleGUI();
			EnableDisable();

			RefreshViews();

			return true;
		}

		private bool SaveGUI()
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = "EDI Validator Schema files (*.xva)|*.xva";
			dlg.FilterIndex = 1;
			dlg.RestoreDirectory = true;
			// The dialog appears only when there is no file name yet, which is also how SaveAsGUI
			// forces it.
			if( m_strSaveFileName == null) 
			{
				if (dlg.ShowDialog() == DialogResult.OK)
				{
					m_strSaveFileName = dlg.FileName;
				}
				else
					return false;
			}

			try
			{
				Cursor = Cursors.WaitCursor;

				AddMRUList(m_strSaveFileName);                

				viDefinitionsFile.Save(m_strSaveFileName, m_defs);
				viConfigHandler.WriteString("MostRecent", m_strSaveFileName);

				if( viConfigHandler.ReadBool("AutoBackup", false) )
				{
					// The backup number continues from AutoBackupCount and skips files that
					// already exist. Example: with a count of 4 and s.xva, s_5.xva is tried first,
					// then s_6.xva, and the number actually used is stored.
					int nInc = viConfigHandler.ReadInt("AutoBackupCount", 0);

					while( true )
					{
						nInc = nInc + 1;

						// Only the extension changes: name.xva gives name_N.xva.
						string fileName = Path.ChangeExtension(m_strSaveFileName, null) + "_" + nInc + ".xva";
						if( File.Exists(fileName) )
							continue;

						viDefinitionsFile.Save(fileName, m_defs);
						viConfigHandler.WriteInt("AutoBackupCount", nInc);
						break;
					}
				}
			}
			catch( Exception e )
			{
				ShowErrorMsg(e);
				return false;
			}
			finally
			{
				Cursor = Cursors.Default;
			}

			m_bSaveChanges = false;
			UpdateTitleGUI();

			return true;
		}
		/// <summary>
		/// Clearing the name forces SaveGUI to show the dialog. If the user cancels, the previous
		/// name is restored.
		/// </summary>
		private void SaveAsGUI()
		{
			string strPrevFileName = m_strSaveFileName;
			m_strSaveFileName = null;
			if( !SaveGUI() )
				m_strSaveFileName = strPrevFileName;
		}

		private void NewGUI()
		{
			// Resets to an empty schema with no file name, no input file and no pending changes,
			// then rebuilds the views and scripts from it.
			m_defs = new viDefinitions();
			ClearView();

			propList.SelectedObject = null;

			// init variables
			m_strSaveFileName = m_strInputFileName = null;
			m_bSaveChanges = false;

			// visual navigation
			UpdateTitleGUI();
			EnableDisable();

			// refresh views
			RefreshViews();
			RefreshScripts();
		}
      
		private void ClearView()
		{
			// Tokens and tree nodes are cleared together so the next CompareTokens starts from an
			// empty list. PopulateHeader restores the grid columns.
			propList.SelectedObject = null;
			m_arrMapGUITokens.Clear();
			treeSchema.Nodes.Clear();
			ClearOutput();
			PopulateHeader();
		}

		private void ClearOutput()
		{
			// Resets the grid rows, the log, both lists and the count shown in each tab title.
			dataGridView.Rows.Clear();
			edtLog.Text = "";
			listErrors.Items.Clear();
			listWarnings.Items.Clear();
			tabOutputPage.Text = "Output [0]";
			tabErrorsPage.Text = "Errors [0]";
			tabWarningsPage.Text = "Warnings [0]";
		}

		private bool RunWithParamsGUI()
		{
			// Prefills the dialog from the last stored run settings. On OK it stores them and sets
			// HasRunParameters, which lets RunGUI skip this dialog.
			frmRunParameters dlg = new frmRunParameters(m_defs);
			dlg.Schema = viConfigHandler.ReadString("RunSchema", "");
			dlg.Input = viConfigHandler.ReadString("RunInput", "");
			dlg.Output = viConfigHandler.ReadString("RunOutput", "");
			dlg.OutputFormat = viConfigHandler.ReadString("RunOutputFormat", "");
			dlg.TemplateDir = m_strTemplateDir;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				viConfigHandler.WriteBool("HasRunParameters", true);
				viConfigHandler.WriteString("RunSchema", dlg.Schema);
				viConfigHandler.WriteString("RunInput", dlg.Input);
				viConfigHandler.WriteString("RunOutput", dlg.Output);
				viConfigHandler.WriteString("RunOutputFormat", dlg.OutputFormat);

				// The dialog can report that it changed the schema, in which case the editor is
				// marked as modified.
				if( dlg.SaveChanges )
				{
					m_bSaveChanges = true;
					UpdateTitleGUI();
				}
				return true;
			}
			else
				return false;
		}

		private void RunGUI()
		{
			// Output is cleared before the run. When HasRunParameters has never been set, the
			// parameters dialog is shown first, and cancelling it aborts the run.
			ClearOutput();

			if( viConfigHandler.ReadBool("HasRunParameters", false) == false )
			{
				if( RunWithParamsGUI() == false )
					return;
			}

			string schema = viConfigHandler.ReadString("RunSchema", "");
			string input = viConfigHandler.ReadString("RunInput", "");
			string output = viConfigHandler.ReadString("RunOutput", "");
			string outFormat = viConfigHandler.ReadString("RunOutputFormat", "");

			try
			{
				viInputParams args = new viInputParams();
				args["License"] = viConfigHandler.ReadString("License", "" );
				args["Input"] = input;
				args["Output"] = output;
				args["OutputFormat"] = outFormat;

				// save input file for dataview
				m_strInputFileName = input;
                
				// Save Schema Check
				if (m_strSaveFileName == null || m_strSaveFileName != schema)
				{
					if (m_bSaveChanges && MessageBox.Show("Do you want to save changes to current schema?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						if (!SaveGUI())
							return;
					}

					if (!OpenGUI(schema))
						return;

				}

				// collect logs
				viInfoList infoList = new viInfoList(m_defs.Message.SuppressMultipleNotifications);
				infoList.AddHandler( new viValidationTextBoxHandler(edtLog, tabOutputPage) );
				infoList.AddHandler( new viValidationErrorListHandler(listErrors, tabErrorsPage) );
				infoList.AddHandler( new viValidationWarningListHandler(listWarnings, tabWarningsPage) );

				viValidator val = new viValidator(m_defs);
				val.ShowDebugInfo = viConfigHandler.ReadBool("ShowDebugInfo", false);
				// Passing this form as the sink makes OnData add one grid row per segment during
				// the run.
				val.Run(infoList, args, this);

				// The status shows errors first, then warnings, then success, with the matching
				// icon.
				if( infoList.HasErrors )
				{
					statusText.Text = "Processing finished with errors";
					statusText.Icon = m_icoError;
				}
				else if( infoList.HasWarnings )
				{
					statusText.Text = "Processing finished with warnings";
					statusText.Icon = m_icoWarn;
				}
				else
				{
					statusText.Text = "Processing finished successfully";
					statusText.Icon = m_icoRun;
				}
			
				ApplyColors();
			}
			catch (Exception e)
			{
				// An exception during the run is reported as a run with errors, in the status bar
				// and in a message box.
				statusText.Text = "Processing finished with errors";
				statusText.Icon = m_icoError;
				ShowErrorMsg(e);
			}

			statusBar.Refresh();
			UpdateTitleGUI();
		}

		private void ApplyColors()
		{
			// Items without a Tag are skipped, since they do not point to a grid row.
			for( int i=0; i < listWarnings.Items.Count; i++ )
			{
				ListViewItem item = listWarnings.Items[i];
				if( item.Tag != null )
				{
					// Tags are one-based row numbers matching the "#" column written in OnData.
					// Warnings are coloured first and errors second, so a row with both stays
					// red.
					int nOffset = int.Parse(item.Tag.ToString()) - 1;
					dataGridView.Rows[nOffset].DefaultCellStyle.BackColor = Color.Yellow;
				}
			}

			for( int i=0; i < listErrors.Items.Count; i++ )
			{
				ListViewItem item = listErrors.Items[i];
				if( item.Tag != null )
				{
					int nOffset = int.Parse(item.Tag.ToString()) - 1;
					dataGridView.Rows[nOffset].DefaultCellStyle.BackColor = Color.Red;
				}
			}
		}

		private void TemplateWizGUI()
		{
			try
			{
				// The templates folder sits under the executable's directory, and its absence is
				// reported through ShowErrorMsg.
				if( !Directory.Exists(m_strTemplateDir) )
					throw new Exception("Directory with templates does not exists.");

				frmTemplateWiz dlg = new frmTemplateWiz();
				dlg.TemplateDir = m_strTemplateDir;
				if( dlg.ShowDialog() == DialogResult.OK )
				{
					OpenGUI(dlg.ImportFile);
					// Clearing the name after loading the template means a later Save asks for a
					// path instead of writing over the template file.
					m_strSaveFileName = null;
				}
			}
			catch(Exception e)
			{
				ShowErrorMsg(e);
			}
		}

		public void PopulateHeader()
		{
			// Rebuilds 30 columns: "#", "Segment", then "1" to "28", so column i shows value i-1
			// of a segment.
			dataGridView.Rows.Clear();
			dataGridView.Columns.Clear();

			dataGridView.ColumnCount = 30;

			dataGridView.Columns[0].Name = "#";
			dataGridView.Columns[1].Name = "Segment";
			for( int i=2; i < dataGridView.ColumnCount; i++ )
			{
				dataGridView.Columns[i].Name = (i-1).ToString();
			}
			dataGridView.Columns[0].DefaultCellStyle.BackColor = Color.LightGray;
			dataGridView.Columns[0].Width = 55;
			dataGridView.Columns[1].Width = 55;
		}

		public void MRUItemClicked(object sender, viMRUHandler.MRUItemClickedEventArgs e)
		{
			// Opens the chosen recent file through the same path as the Open dialog.
			OpenGUI(e.File);
		}

		private void frmValidatorGUI_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// check changes
			if (m_bSaveChanges)
			{
				if (MessageBox.Show(this, "Unsaved changes will be lost. Do you want to close anyway?", "Confirm close", MessageBoxButtons.YesNo) == DialogResult.No)
				{
					e.Cancel = true;
					return;
				}
			}

			// save position from normal mode
			if( WindowState == FormWindowState.Normal || WindowState == FormWindowState.Maximized )
			{
				viConfigHandler.WriteInt( "MainWndPosX", this.Left);
				viConfigHandler.WriteInt( "MainWndPosY", this.Top);
				viConfigHandler.WriteInt( "MainWndHeight", this.Height);
				viConfigHandler.WriteInt( "MainWndWidth", this.Width);

				viConfigHandler.WriteInt("Splitter1", splitter1.SplitPosition);
				viConfigHandler.WriteInt("Splitter2", splitter3.SplitPosition);
			}
			viConfigHandler.WriteBool("NotFirstTime", true);
  
			// check license
			try
			{
				// A license with fewer than 8 days left brings up a reminder. An exception from
				// the check is shown as a warning, and the close continues.
				string license = viConfigHandler.ReadString("License", "" );
				int days = viLicenseKey.CheckValid( license, viEdition.XValid );
				if( days < 8 )
				{
					MessageBox.Show(this, "Evaluation license will expire in " + days + " days.\r\nRegister and purchase your permanent license at http://www.vendor.example", "Warning", MessageBoxButtons.OK);	
				}
			}
			catch( Exception exp )
			{
				ShowWarningMsg(exp);
			}
   
			m_logManager.Close();
		}

		void RefreshScripts()
		{
			// Publishes the schema's scripts to the shared viScriptConverter. m_defs must be set
			// before this is called.
			viScriptConverter.Scripts = m_defs.Scripts;
		}


		private void mnuDelete_Click(object sender, System.EventArgs e)
		{
			RemoveGUI();
		}

		private void mnuDeleteSch_Click(object sender, System.EventArgs e)
		{
			RemoveGUI();
		}

		private void mnuProdLicense_Click(object sender, System.EventArgs e)
		{
			frmLicense dlg = new frmLicense();
			dlg.LicenseKey = viConfigHandler.ReadString("License", "" );
			if (dlg.ShowDialog() == DialogResult.OK )
				viConfigHandler.WriteString("License", dlg.LicenseKey);
		}

		private void mnuScripts_Click(object sender, System.EventArgs e)
		{
			// The schema is marked as modified after the dialog closes, whatever the dialog
			// result.
			frmScripts dlg = new frmScripts(m_strLocalDir, m_defs.Scripts);
			dlg.ShowDialog(this);
			RefreshScripts();
			PostChanges();
		}

		private void mnuTemplates_Click(object sender, System.EventArgs e)
		{
			TemplateWizGUI();
		}

		private void mnuToggleOut_Click(object sender, System.EventArgs e)
		{
			// splitter2 hides or shows the output tabs below the grid.
			splitter2.ToggleSplitter();
		}

		private void mnuToggleProp_Click(object sender, System.EventArgs e)
		{
			// splitter1 hides or shows the schema tab on the left.
			splitter1.ToggleSplitter();
		}

		private void mnuAddSubEleSch_Click(object sender, System.EventArgs e)
		{
			AddIntoGUI(new viSubElementDef());
		}

		private void mnuAddSubEle_Click(object sender, System.EventArgs e)
		{
			AddIntoGUI(new viSubElementDef());
		}

		void EnsureVisible( viSegmentDef segm )
		{

		}

	
		private void listErrors_Click(object sender, System.EventArgs e)
		{
		}

		private void listWarnings_Click(object sender, System.EventArgs e)
		{
	
		}


		private void mnuDocumentation_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Opens the PDF from the executable's directory through the shell, and any failure
				// is reported with a single message.
				System.Diagnostics.Process.Start(m_strLocalDir + "\\xvalid.pdf");
			}
			catch( Exception )
			{
				MessageBox.Show("Acrobat Reader is required to view User's Manual.\r\nMake sure file xvalid.pdf is in installation directory" );
			}
		}

		private void mnuRunWithParams_Click(object sender, System.EventArgs e)
		{
			if( RunWithParamsGUI() )
				RunGUI();
		}

		private void listErrors_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The Tag holds a one-based grid row number. The grid scrolls to that row and selects
			// its segment cell.
			if( listErrors.SelectedItems.Count > 0 )
			{
				ListViewItem item = listErrors.SelectedItems[0];
				if( item.Tag != null )
				{
					int nOffset = int.Parse(item.Tag.ToString()) - 1;

					dataGridView.FirstDisplayedScrollingRowIndex = dataGridView.Rows[nOffset].Index;
					dataGridView.Refresh();
					// select
					dataGridView.CurrentCell = dataGridView.Rows[nOffset].Cells[1];
					dataGridView.Rows[nOffset].Selected = true;
				}
			}
		}

		private void listWarnings_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Same as the error list: the Tag's row number is converted to a zero-based index,
			// then the grid scrolls to the row and selects its segment cell.
			if( listWarnings.SelectedItems.Count > 0 )
			{
				ListViewItem item = listWarnings.SelectedItems[0];
				if( item.Tag != null )
				{
					int nOffset = int.Parse(item.Tag.ToString()) - 1;

					dataGridView.FirstDisplayedScrollingRowIndex = dataGridView.Rows[nOffset].Index;
					dataGridView.Refresh();
					// select
					dataGridView.CurrentCell = dataGridView.Rows[nOffset].Cells[1];
					dataGridView.Rows[nOffset].Selected = true;
				}
			}
		}

		private void mnuSave_Click(object sender, System.EventArgs e)
		{
			SaveGUI();
		}

		private void mnuSaveAs_Click(object sender, System.EventArgs e)
		{
			// SaveAsGUI restores the previous file name when the dialog is cancelled or the save
			// fails.
			SaveAsGUI();
		}

	}
}
