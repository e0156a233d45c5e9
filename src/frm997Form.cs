/*
 * Edits the 997 acknowledgment settings held in the viDefinitions object passed to the
 * constructor. When the form loads, Load997 copies each shown ISA and GS element value and its
 * "reuse incoming value" flag into the controls, along with the separators and output options.
 * EnableDisable then disables every text box whose reuse box is ticked. Pressing OK runs Save997,
 * which builds a new vi997Def from the current one, writes the edits into it, runs CheckOptions
 * and only then assigns it to m_defs.Message.X12997Def. Cancel closes the dialog without calling
 * Save997.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace validatorgui
{
	public class frm997Form: System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabISA;
		private System.Windows.Forms.TabPage tabGS;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox edtISA01;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox edtISA02;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox chkISA01;
		private System.Windows.Forms.TextBox edtISA04;
		private System.Windows.Forms.TextBox edtISA03;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.CheckBox chkISA02;
		private System.Windows.Forms.CheckBox chkISA03;
		private System.Windows.Forms.CheckBox chkISA04;
		private System.Windows.Forms.CheckBox chkISA05;
		private System.Windows.Forms.CheckBox chkISA06;
		private System.Windows.Forms.CheckBox chkISA07;
		private System.Windows.Forms.TextBox edtISA06;
		private System.Windows.Forms.TextBox edtISA05;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.CheckBox chkISA08;
		private System.Windows.Forms.TextBox edtISA08;
		private System.Windows.Forms.TextBox edtISA07;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox edtISA11;
		private System.Windows.Forms.CheckBox chkISA11;
		private System.Windows.Forms.CheckBox chkISA12;
		private System.Windows.Forms.TextBox edtISA12;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.CheckBox chkISA15;
		private System.Windows.Forms.TextBox edtISA15;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.CheckBox chkGS03;
		private System.Windows.Forms.TextBox edtGS03;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.CheckBox chkGS07;
		private System.Windows.Forms.TextBox edtGS07;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.CheckBox chkGS02;
		private System.Windows.Forms.TextBox edtGS02;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.CheckBox chkGS01;
		private System.Windows.Forms.TextBox edtGS01;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.CheckBox chkGS08;
		private System.Windows.Forms.TextBox edtGS08;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Button btnCheckAll;
		private System.Windows.Forms.Button btnUncheckAll;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TabPage tabSeparators;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.CheckBox chkUseCRLF;
		private System.Windows.Forms.TextBox edtISA16;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.CheckBox chkElemSep;
		private System.Windows.Forms.TextBox edtElemSep;
		private System.Windows.Forms.TextBox edtSegmSep;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.CheckBox chkSegmSep;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.CheckBox chkGroupOnly;
		private System.Windows.Forms.CheckBox chkAK3;

		/// <summary>
		/// Shared with the caller. The form reads and replaces only Message.X12997Def, so the
		/// caller sees the result through this same reference after the dialog closes.
		/// </summary>
		etc.validation.viDefinitions m_defs = null;
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Only stores the reference. defs is not read until the Load event, so by the time the
		/// form is shown defs and its Message.X12997Def must be non-null.
		/// </summary>
		public frm997Form(etc.validation.viDefinitions defs) 
		{
			m_defs = defs;			
			InitializeComponent();			
		}
		 
		private void frm997Form_Load(object sender, System.EventArgs e)
		{
			Load997();
			EnableDisable();
		}
		
		/// <summary>
		/// Indices are zero-based element positions. For example, ISA01 is index 0, ISA15 is 14 and
		/// GS08 is 7. Only ISA01–08, 11, 12, 15 and GS01–03, 07, 08 have controls, so the other
		/// positions are never read or written here.
		/// </summary>
		private void Load997()
		{
			etc.validation.vi997Def mydef = m_defs.Message.X12997Def;
			chkISA01.Checked = mydef.GetISADefault(0);
			chkISA02.Checked = mydef.GetISADefault(1);
			chkISA03.Checked = mydef.GetISADefault(2);
			chkISA04.Checked = mydef.GetISADefault(3);
			chkISA05.Checked = mydef.GetISADefault(4);
			chkISA06.Checked = mydef.GetISADefault(5);
			chkISA07.Checked = mydef.GetISADefault(6);
			chkISA08.Checked = mydef.GetISADefault(7);
			chkISA11.Checked = mydef.GetISADefault(10);
			chkISA12.Checked = mydef.GetISADefault(11);
			chkISA15.Checked = mydef.GetISADefault(14);

			chkGS01.Checked = mydef.GetGSDefault(0);
			chkGS02.Checked = mydef.GetGSDefault(1);
			chkGS03.Checked = mydef.GetGSDefault(2);
			chkGS07.Checked = mydef.GetGSDefault(6);
			chkGS08.Checked = mydef.GetGSDefault(7);

			edtISA01.Text = mydef.GetISAValue(0);
			edtISA02.Text = mydef.GetISAValue(1);
			edtISA03.Text = mydef.GetISAValue(2);
			edtISA04.Text = mydef.GetISAValue(3);
			edtISA05.Text = mydef.GetISAValue(4);
			edtISA06.Text = mydef.GetISAValue(5);
			edtISA07.Text = mydef.GetISAValue(6);
			edtISA08.Text = mydef.GetISAValue(7);
			edtISA11.Text = mydef.GetISAValue(10);
			edtISA12.Text = mydef.GetISAValue(11);
			edtISA15.Text = mydef.GetISAValue(14);
			// ISA16 (index 15) is shown on the Options tab as the subelement separator. It has no
			// reuse flag.
			edtISA16.Text = mydef.GetISAValue(15);

			edtGS01.Text = mydef.GetGSValue(0);
			edtGS02.Text = mydef.GetGSValue(1);
			edtGS03.Text = mydef.GetGSValue(2);
			edtGS07.Text = mydef.GetGSValue(6);
			edtGS08.Text = mydef.GetGSValue(7);

			chkUseCRLF.Checked = mydef.UseCRLF;
			chkSegmSep.Checked = mydef.UseSegmSep;
			chkElemSep.Checked = mydef.UseElemSep;
			edtSegmSep.Text = mydef.SegmSep;
			edtElemSep.Text = mydef.ElemSep;
			chkGroupOnly.Checked = mydef.GroupOnly;
			chkAK3.Checked = mydef.UseAK3;
		}
		
		/// <summary>
		/// The live definition is replaced only by the final assignment. If a setter or
		/// CheckOptions throws first, X12997Def still refers to the previous object.
		/// </summary>
		private void Save997()
		{
			etc.validation.vi997Def mydef = m_defs.Message.X12997Def;
			etc.validation.vi997Def newdef = new etc.validation.vi997Def(mydef);			
			// A value is written only when its reuse box is unticked. For example, if chkISA05 is
			// ticked, index 4 keeps whatever newdef received from mydef, and the text in edtISA05
			// is ignored.
			if ( !chkISA01.Checked)
				newdef.SetISAValue(0, edtISA01.Text);
			if ( !chkISA02.Checked)
				newdef.SetISAValue(1, edtISA02.Text);
			if ( !chkISA03.Checked)
				newdef.SetISAValue(2, edtISA03.Text);
			if ( !chkISA04.Checked)
				newdef.SetISAValue(3, edtISA04.Text);		
			if ( !chkISA05.Checked)
				newdef.SetISAValue(4, edtISA05.Text);
			if ( !chkISA06.Checked)
				newdef.SetISAValue(5, edtISA06.Text);
			if ( !chkISA07.Checked)
				newdef.SetISAValue(6, edtISA07.Text);
			if ( !chkISA08.Checked)
				newdef.SetISAValue(7, edtISA08.Text);
			if ( !chkISA11.Checked)
				newdef.SetISAValue(10, edtISA11.Text);
			if ( !chkISA12.Checked)
				newdef.SetISAValue(11, edtISA12.Text);
			if ( !chkISA15.Checked)
				newdef.SetISAValue(14, edtISA15.Text);
			// Written unconditionally because ISA16 has no reuse checkbox.
			newdef.SetISAValue(15, edtISA16.Text);			
			if (! chkGS01.Checked)
				newdef.SetGSValue(0, edtGS01.Text);
			if ( !chkGS02.Checked)
				newdef.SetGSValue(1, edtGS02.Text);
			if ( !chkGS03.Checked)
				newdef.SetGSValue(2, edtGS03.Text);
			if ( !chkGS07.Checked)
				newdef.SetGSValue(6, edtGS07.Text);
			if ( !chkGS08.Checked)
				newdef.SetGSValue(7, edtGS08.Text);
			
			// Flags are stored for every shown element, including those whose values were skipped
			// above. The flag and the value stay independent in newdef.
			newdef.SetISADefault(0, chkISA01.Checked);
			newdef.SetISADefault(1, chkISA02.Checked);
			newdef.SetISADefault(2, chkISA03.Checked);
			newdef.SetISADefault(3, chkISA04.Checked);
			newdef.SetISADefault(4, chkISA05.Checked);
			newdef.SetISADefault(5, chkISA06.Checked);
			newdef.SetISADefault(6, chkISA07.Checked);
			newdef.SetISADefault(7, chkISA08.Checked);
			newdef.SetISADefault(10, chkISA11.Checked);
			newdef.SetISADefault(11, chkISA12.Checked);
			newdef.SetISADefault(14, chkISA15.Checked);

			newdef.SetGSDefault(0, chkGS01.Checked);
			newdef.SetGSDefault(1, chkGS02.Checked);
			newdef.SetGSDefault(2, chkGS03.Checked);
			newdef.SetGSDefault(6, chkGS07.Checked);
			newdef.SetGSDefault(7, chkGS08.Checked);

			newdef.UseCRLF = chkUseCRLF.Checked;
			newdef.UseSegmSep = chkSegmSep.Checked;
			newdef.UseElemSep = chkElemSep.Checked;
			newdef.SegmSep = edtSegmSep.Text;
			newdef.ElemSep = edtElemSep.Text;
			newdef.GroupOnly = chkGroupOnly.Checked;
			newdef.UseAK3 = chkAK3.Checked;
			
			// Runs on the new object before it is published. Any exception propagates to
			// btnOK_Click, which keeps the dialog open.
			newdef.CheckOptions();

			m_defs.Message.X12997Def = newdef;
		}
		
		/// <summary>
		/// Sets the sixteen ISA/GS reuse boxes and the two separator reuse boxes. It does not set
		/// chkUseCRLF, chkGroupOnly or chkAK3. Assigning the value a box already has raises no
		/// CheckedChanged, so the final EnableDisable call brings every text box into line whatever
		/// changed.
		/// </summary>
		private void CheckAll(bool check)
		{
			chkISA01.Checked = check;
			chkISA02.Checked = check;
			chkISA03.Checked = check;
			chkISA04.Checked = check;
			chkISA05.Checked = check;
			chkISA06.Checked = check;
			chkISA07.Checked = check;
			chkISA08.Checked = check;
			chkISA11.Checked = check;
			chkISA12.Checked = check;
			chkISA15.Checked = check;
			chkGS01.Checked = check;
			chkGS02.Checked = check;
			chkGS03.Checked = check;
			chkGS07.Checked = check;
			chkGS08.Checked = check;
			chkSegmSep.Checked = check;
			chkElemSep.Checked = check;
			EnableDisable();
		}
		
		/// <summary>
		/// Enforces one rule: a text box is editable exactly when its reuse box is unchecked.
		/// chkAK3 is disabled while chkGroupOnly is ticked, but its Checked value is kept and
		/// Save997 still stores it.
		/// </summary>
		private void EnableDisable()
		{
			edtISA01.Enabled = !chkISA01.Checked;
			edtISA02.Enabled = !chkISA02.Checked;
			edtISA03.Enabled = !chkISA03.Checked;
			edtISA04.Enabled = !chkISA04.Checked;
			edtISA05.Enabled = !chkISA05.Checked;
			edtISA06.Enabled = !chkISA06.Checked;
			edtISA07.Enabled = !chkISA07.Checked;
			edtISA08.Enabled = !chkISA08.Checked;
			edtISA11.Enabled = !chkISA11.Checked;
			edtISA12.Enabled = !chkISA12.Checked;
			edtISA15.Enabled = !chkISA15.Checked;
			edtGS01.Enabled = !chkGS01.Checked;
			edtGS02.Enabled = !chkGS02.Checked;
			edtGS03.Enabled = !chkGS03.Checked;
			edtGS07.Enabled = !chkGS07.Checked;
			edtGS08.Enabled = !chkGS08.Checked;	
			edtSegmSep.Enabled = !chkSegmSep.Checked;
			edtElemSep.Enabled = !chkElemSep.Checked;

			
			chkAK3.Enabled = !chkGroupOnly.Checked;
		}

		/// <summary>
		/// InitializeComponent wires this single handler to every ISA and GS reuse checkbox. It
		/// recomputes all enabled states rather than only the sender's.
		/// </summary>
		private void chkISA01_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableDisable();
		}

		private void btnCheckAll_Click(object sender, System.EventArgs e)
		{
			CheckAll(true);
		}

		private void btnUncheckAll_Click(object sender, System.EventArgs e)
		{
			CheckAll(false);
		}

		/// <summary>
		/// btnOK has no DialogResult set in the designer, so the dialog closes only when this
		/// handler assigns OK. On failure, assigning None keeps it open so the user can correct the
		/// input.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try 
			{
				Save997();
				DialogResult = DialogResult.OK;
			} 
			catch(Exception exp)
			{
				DialogResult = DialogResult.None;
				ShowErrorMsg(exp);
			}
		}

		/// <summary>
		/// Restores the default cursor, then shows the exception text in a modal box owned by this
		/// form.
		/// </summary>
		private void ShowErrorMsg(Exception exp)
		{
			this.Cursor = Cursors.Default;
			MessageBox.Show(this, exp.Message, "Extreme Validator Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Toggles only the segment separator box, using the same rule EnableDisable applies.
		/// </summary>
		private void chkSegmSep_CheckedChanged(object sender, System.EventArgs e)
		{
			edtSegmSep.Enabled = !chkSegmSep.Checked;			
		}
		 
		/// <summary>
		/// Toggles only the element separator box, using the same rule EnableDisable applies.
		/// </summary>
		private void chkElemSep_CheckedChanged(object sender, System.EventArgs e)
		{
			edtElemSep.Enabled = !chkElemSep.Checked;		
		}

		/// <summary>
		/// Goes through EnableDisable so that chkAK3's enabled state follows this box.
		/// </summary>
		private void chkGroupOnly_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableDisable();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only components is disposed here. The controls are disposed by base.Dispose as
			// children of the form.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Builds three tabs: ISA, GS and Options. AcceptButton makes Enter run btnOK_Click.
		/// CancelButton together with btnCancel's DialogResult.Cancel lets Escape or Cancel close
		/// the dialog without saving. The initial enabled states are set only after Load runs.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabISA = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label17 = new System.Windows.Forms.Label();
			this.chkISA15 = new System.Windows.Forms.CheckBox();
			this.edtISA15 = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.chkISA12 = new System.Windows.Forms.CheckBox();
			this.edtISA12 = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.chkISA11 = new System.Windows.Forms.CheckBox();
			this.edtISA11 = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.chkISA08 = new System.Windows.Forms.CheckBox();
			this.edtISA08 = new System.Windows.Forms.TextBox();
			this.edtISA07 = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.chkISA02 = new System.Windows.Forms.CheckBox();
			this.chkISA03 = new System.Windows.Forms.CheckBox();
			this.chkISA04 = new System.Windows.Forms.CheckBox();
			this.chkISA05 = new System.Windows.Forms.CheckBox();
			this.chkISA06 = new System.Windows.Forms.CheckBox();
			this.chkISA07 = new System.Windows.Forms.CheckBox();
			this.edtISA06 = new System.Windows.Forms.TextBox();
			this.edtISA05 = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.edtISA04 = new System.Windows.Forms.TextBox();
			this.edtISA03 = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.chkISA01 = new System.Windows.Forms.CheckBox();
			this.label3 = new System.Windows.Forms.Label();
			this.edtISA02 = new System.Windows.Forms.TextBox();
			this.edtISA01 = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.tabGS = new System.Windows.Forms.TabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.chkGS08 = new System.Windows.Forms.CheckBox();
			this.edtGS08 = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.chkGS03 = new System.Windows.Forms.CheckBox();
			this.edtGS03 = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.chkGS07 = new System.Windows.Forms.CheckBox();
			this.edtGS07 = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.chkGS02 = new System.Windows.Forms.CheckBox();
			this.edtGS02 = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.chkGS01 = new System.Windows.Forms.CheckBox();
			this.edtGS01 = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.tabSeparators = new System.Windows.Forms.TabPage();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.chkAK3 = new System.Windows.Forms.CheckBox();
			this.chkGroupOnly = new System.Windows.Forms.CheckBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.chkElemSep = new System.Windows.Forms.CheckBox();
			this.edtElemSep = new System.Windows.Forms.TextBox();
			this.edtSegmSep = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.chkSegmSep = new System.Windows.Forms.CheckBox();
			this.edtISA16 = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.chkUseCRLF = new System.Windows.Forms.CheckBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCheckAll = new System.Windows.Forms.Button();
			this.btnUncheckAll = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.tabISA.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabGS.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.tabSeparators.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabISA);
			this.tabControl1.Controls.Add(this.tabGS);
			this.tabControl1.Controls.Add(this.tabSeparators);
			this.tabControl1.Location = new System.Drawing.Point(13, 13);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(580, 410);
			this.tabControl1.TabIndex = 0;
			// 
			// tabISA
			// 
			this.tabISA.Controls.Add(this.groupBox1);
			this.tabISA.Location = new System.Drawing.Point(4, 22);
			this.tabISA.Name = "tabISA";
			this.tabISA.Padding = new System.Windows.Forms.Padding(3);
			this.tabISA.Size = new System.Drawing.Size(572, 384);
			this.tabISA.TabIndex = 0;
			this.tabISA.Text = "ISA";
			this.tabISA.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label17);
			this.groupBox1.Controls.Add(this.chkISA15);
			this.groupBox1.Controls.Add(this.edtISA15);
			this.groupBox1.Controls.Add(this.label11);
			this.groupBox1.Controls.Add(this.chkISA12);
			this.groupBox1.Controls.Add(this.edtISA12);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.chkISA11);
			this.groupBox1.Controls.Add(this.edtISA11);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.chkISA08);
			this.groupBox1.Controls.Add(this.edtISA08);
			this.groupBox1.Controls.Add(this.edtISA07);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.chkISA02);
			this.groupBox1.Controls.Add(this.chkISA03);
			this.groupBox1.Controls.Add(this.chkISA04);
			this.groupBox1.Controls.Add(this.chkISA05);
			this.groupBox1.Controls.Add(this.chkISA06);
			this.groupBox1.Controls.Add(this.chkISA07);
			this.groupBox1.Controls.Add(this.edtISA06);
			this.groupBox1.Controls.Add(this.edtISA05);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.edtISA04);
			this.groupBox1.Controls.Add(this.edtISA03);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.chkISA01);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.edtISA02);
			this.groupBox1.Controls.Add(this.edtISA01);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(7, 7);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(554, 371);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Elements";
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(17, 333);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(516, 35);
			this.label17.TabIndex = 31;
			this.label17.Text = "Some elements like date, time and control numbers are populated dynamically when" +
" software runs and you do not need to define them.";
			// 
			// chkISA15
			// 
			this.chkISA15.AutoSize = true;
			this.chkISA15.Location = new System.Drawing.Point(354, 304);
			this.chkISA15.Name = "chkISA15";
			this.chkISA15.Size = new System.Drawing.Size(131, 17);
			this.chkISA15.TabIndex = 21;
			this.chkISA15.Text = "Reuse incoming value";
			this.chkISA15.UseVisualStyleBackColor = true;
			this.chkISA15.CheckedChanged += new System.EventHandler(this.chkISA01_CheckedChanged);
			// 
			// edtISA15
			// 
			this.edtISA15.Location = new System.Drawing.Point(222, 302);
			this.edtISA15.Name = "edtISA15";
			this.edtISA15.Size = new System.Drawing.Size(26, 20);
			this.edtISA15.TabIndex = 20;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(17, 305);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(146, 13);
			this.label11.TabIndex = 30;
			this.label11.Text = "ISA15 (Usage Indicator) 1/1 :";
			// 
			// chkISA12
			// 
			this.chkISA12.AutoSize = true;
			this.chkISA12.Location = new System.Drawing.Point(354, 274);
			this.chkISA12.Name = "chkISA12";
			this.chkISA12.Size = new System.Drawing.Size(131, 17);
			this.chkISA12.TabIndex = 19;
			this.chkISA12.Text = "Reuse incoming value";
			this.chkISA12.UseVisualStyleBackColor = true;
			this.chkISA12.CheckedChanged += new System.EventHandler(this.chkISA01_CheckedChanged);
			// 
			// edtISA12
			// 
			this.edtISA12.Location = new System.Drawing.Point(222, 272);
			this.edtISA12.Name = "edtISA12";
			this.edtISA12.Size = new System.Drawing.Size(81, 20);
			this.edtISA12.TabIndex = 18;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(17, 275);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(142, 13);
			this.label10.TabIndex = 27;
			this.label10.Text = "ISA12 (Control Version) 5/5 :";
			// 
			// chkISA11
			// 
			this.chkISA11.AutoSize = true;
			this.chkISA11.Location = new System.Drawing.Point(354, 244);
			this.chkISA11.Name = "chkISA11";
			this.chkISA11.Size = new System.Drawing.Size(131, 17);
			this.chkISA11.TabIndex = 17;
			this.chkISA11.Text = "Reuse incoming value";
			this.chkISA11.UseVisualStyleBackColor = true;
			this.chkISA11.CheckedChanged += new System.EventHandler(this.chkISA01_CheckedChanged);
			// 
			// edtISA11
			// 
			this.edtISA11.Location = new System.Drawing.Point(222, 242);
			this.edtISA11.Name = "edtISA11";
			this.edtISA11.Size = new System.Drawing.Size(26, 20);
			this.edtISA11.TabIndex = 16;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(17, 245);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(162, 13);
			this.label9.TabIndex = 24;
			this.label9.Text = "ISA11 (Standards Identifier) 1/1 :";
			// 
			// chkISA08
			// 
			this.chkISA08.AutoSize = true;
			this.chkISA08.Location = new System.Drawing.Point(354, 215);
			this.chkISA08.Name = "chkISA08";
			this.chkISA08.Size = new System.Drawing.Size(182, 17);
			this.chkISA08.TabIndex = 15;
			this.chkISA08.Text = "Reuse incoming Sender ID value";
			this.chkISA08.UseVisualStyleBackColor = true;
			this.chkISA08.CheckedChanged += new System.EventHandler(this.chkISA01_CheckedChanged);
			// 
			// edtISA08
			// 
			this.edtISA08.Location = new System.Drawing.Point(222, 214);
			this.edtISA08.Name = "edtISA08";
			this.edtISA08.Size = new System.Drawing.Size(123, 20);
			this.edtISA08.TabIndex = 14;
			// 
			// edtISA07
			// 
			this.edtISA07.Location = new System.Drawing.Point(222, 188);
			this.edtISA07.Name = "edtISA07";
			this.edtISA07.Size = new System.Drawing.Size(44, 20);
			this.edtISA07.TabIndex = 12;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(17, 216);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(200, 13);
			this.label8.TabIndex = 20;
			this.label8.Text = "ISA08 (Interchange Receiver ID) 15/15 :";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(17, 191);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(183, 13);
			this.label7.TabIndex = 19;
			this.label7.Text = "ISA07 (Interchange ID Qualifier) 2/2 :";
			// 
			// chkISA02
			// 
			this.chkISA02.AutoSize = true;
			this.chkISA02.Location = new System.Drawing.Point(354, 55);
			this.chkISA02.Name = "chkISA02";
			this.chkISA02.Size = new System.Drawing.Size(131, 17);
			this.chkISA02.TabIndex = 3;
			this.chkISA02.Text = "Reuse incoming value";
			this.chkISA02.UseVisualStyleBackColor = true;
			this.chkISA02.CheckedChanged += new System.EventHandler(this.chkISA01_CheckedChanged);
			// 
			// chkISA03
			// 
			this.chkISA03.AutoSize = true;
			this.chkISA03.Location = new System.Drawing.Point(354, 81);
			this.chkISA03.Name = "chkISA03";
			this.chkISA03.Size = new System.Drawing.Size(131, 17);
			this.chkISA03.TabIndex = 5;
			this.chkISA03.Text = "Reuse incoming value";
			this.chkISA03.UseVisualStyleBackColor = true;
			this.chkISA03.CheckedChanged += new System.EventHandler(this.chkISA01_CheckedChanged);
			// 
			// chkISA04
			// 
			this.chkISA04.AutoSize = true;
			this.chkISA04.Location = new System.Drawing.Point(354, 107);
			this.chkISA04.Name = "chkISA04";
			this.chkISA04.Size = new System.Drawing.Size(131, 17);
			this.chkISA04.TabIndex = 7;
			this.chkISA04.Text = "Reuse incoming value";
			this.chkISA04.UseVisualStyleBackColor = true;
			this.chkISA04.CheckedChanged += new System.EventHandler(this.chkISA01_CheckedChanged);
			// 
			// chkISA05
			// 
			this.chkISA05.AutoSize = true;
			this.chkISA05.Location = new System.Drawing.Point(354, 134);
			this.chkISA05.Name = "chkISA05";
			this.chkISA05.Size = new System.Drawing.Size(131, 17);
			this.chkISA05.TabIndex = 9;
			this.chkISA05.Text = "Reuse incoming value";
			this.chkISA05.UseVisualStyleBackColor = true;
			this.chkISA05.CheckedChanged += new System.EventHandler(this.chkISA01_CheckedChanged);
			// 
			// chkISA06
			// 
			this.chkISA06.AutoSize = true;
			this.chkISA06.Location = new System.Drawing.Point(354, 160);
			this.chkISA06.Name = "chkISA06";
			this.chkISA06.Size = new System.Drawing.Size(191, 17);
			this.chkISA06.TabIndex = 11;
			this.chkISA06.Text = "Reuse incoming Receiver ID value";
			this.chkISA06.UseVisualStyleBackColor = true;
			this.chkISA06.CheckedChanged += new System.EventHandler(this.chkISA01_CheckedChanged);
			// 
			// chkISA07
			// 
			this.chkISA07.AutoSize = true;
			this.chkISA07.Location = new System.Drawing.Point(354, 189);
			this.chkISA07.Name = "chkISA07";
			this.chkISA07.Size = new System.Drawing.Size(131, 17);
			this.chkISA07.TabIndex = 13;
			this.chkISA07.Text = "Reuse incoming value";
			this.chkISA07.UseVisualStyleBackColor = true;
			this.chkISA07.CheckedChanged += new System.EventHandler(this.chkISA01_CheckedChanged);
			// 
			// edtISA06
			// 
			this.edtISA06.Location = new System.Drawing.Point(222, 158);
			this.edtISA06.Name = "edtISA06";
			this.edtISA06.Size = new System.Drawing.Size(123, 20);
			this.edtISA06.TabIndex = 10;
			// 
			// edtISA05
			// 
			this.edtISA05.Location = new System.Drawing.Point(222, 132);
			this.edtISA05.Name = "edtISA05";
			this.edtISA05.Size = new System.Drawing.Size(44, 20);
			this.edtISA05.TabIndex = 8;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(17, 161);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(191, 13);
			this.label6.TabIndex = 10;
			this.label6.Text = "ISA06 (Interchange Sender ID) 15/15 :";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(17, 134);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(186, 13);
			this.label5.TabIndex = 9;
			this.label5.Text = "ISA05 (Interchange ID Qualifier) 2/2  :";
			// 
			// edtISA04
			// 
			this.edtISA04.Location = new System.Drawing.Point(222, 105);
			this.edtISA04.Name = "edtISA04";
			this.edtISA04.Size = new System.Drawing.Size(100, 20);
			this.edtISA04.TabIndex = 6;
			// 
			// edtISA03
			// 
			this.edtISA03.Location = new System.Drawing.Point(222, 79);
			this.edtISA03.Name = "edtISA03";
			this.edtISA03.Size = new System.Drawing.Size(44, 20);
			this.edtISA03.TabIndex = 4;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(17, 109);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(142, 13);
			this.label4.TabIndex = 6;
			this.label4.Text = "ISA04 (Security Info) 10/10 :";
			// 
			// chkISA01
			// 
			this.chkISA01.AutoSize = true;
			this.chkISA01.Location = new System.Drawing.Point(354, 30);
			this.chkISA01.Name = "chkISA01";
			this.chkISA01.Size = new System.Drawing.Size(131, 17);
			this.chkISA01.TabIndex = 1;
			this.chkISA01.Text = "Reuse incoming value";
			this.chkISA01.UseVisualStyleBackColor = true;
			this.chkISA01.CheckedChanged += new System.EventHandler(this.chkISA01_CheckedChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(17, 84);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(171, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "ISA03 (Security Info Qualifier) 2/2 :";
			// 
			// edtISA02
			// 
			this.edtISA02.Location = new System.Drawing.Point(222, 53);
			this.edtISA02.Name = "edtISA02";
			this.edtISA02.Size = new System.Drawing.Size(100, 20);
			this.edtISA02.TabIndex = 2;
			// 
			// edtISA01
			// 
			this.edtISA01.Location = new System.Drawing.Point(222, 27);
			this.edtISA01.Name = "edtISA01";
			this.edtISA01.Size = new System.Drawing.Size(44, 20);
			this.edtISA01.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(17, 55);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(165, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "ISA02 (Authorization Info) 10/10 :";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(17, 29);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(194, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "ISA01 (Authorization Info Qualifier) 2/2 :";
			// 
			// tabGS
			// 
			this.tabGS.Controls.Add(this.groupBox2);
			this.tabGS.Location = new System.Drawing.Point(4, 22);
			this.tabGS.Name = "tabGS";
			this.tabGS.Padding = new System.Windows.Forms.Padding(3);
			this.tabGS.Size = new System.Drawing.Size(572, 384);
			this.tabGS.TabIndex = 1;
			this.tabGS.Text = "GS";
			this.tabGS.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.chkGS08);
			this.groupBox2.Controls.Add(this.edtGS08);
			this.groupBox2.Controls.Add(this.label16);
			this.groupBox2.Controls.Add(this.chkGS03);
			this.groupBox2.Controls.Add(this.edtGS03);
			this.groupBox2.Controls.Add(this.label15);
			this.groupBox2.Controls.Add(this.chkGS07);
			this.groupBox2.Controls.Add(this.edtGS07);
			this.groupBox2.Controls.Add(this.label14);
			this.groupBox2.Controls.Add(this.chkGS02);
			this.groupBox2.Controls.Add(this.edtGS02);
			this.groupBox2.Controls.Add(this.label13);
			this.groupBox2.Controls.Add(this.chkGS01);
			this.groupBox2.Controls.Add(this.edtGS01);
			this.groupBox2.Controls.Add(this.label12);
			this.groupBox2.Location = new System.Drawing.Point(6, 6);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(560, 372);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Elements";
			// 
			// chkGS08
			// 
			this.chkGS08.AutoSize = true;
			this.chkGS08.Location = new System.Drawing.Point(359, 132);
			this.chkGS08.Name = "chkGS08";
			this.chkGS08.Size = new System.Drawing.Size(131, 17);
			this.chkGS08.TabIndex = 9;
			this.chkGS08.Text = "Reuse incoming value";
			this.chkGS08.UseVisualStyleBackColor = true;
			this.chkGS08.CheckedChanged += new System.EventHandler(this.chkISA01_CheckedChanged);
			// 
			// edtGS08
			// 
			this.edtGS08.Location = new System.Drawing.Point(223, 129);
			this.edtGS08.Name = "edtGS08";
			this.edtGS08.Size = new System.Drawing.Size(105, 20);
			this.edtGS08.TabIndex = 8;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(25, 131);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(142, 13);
			this.label16.TabIndex = 18;
			this.label16.Text = "GS08 (Release Code) 1/12 :";
			// 
			// chkGS03
			// 
			this.chkGS03.AutoSize = true;
			this.chkGS03.Location = new System.Drawing.Point(359, 80);
			this.chkGS03.Name = "chkGS03";
			this.chkGS03.Size = new System.Drawing.Size(175, 17);
			this.chkGS03.TabIndex = 5;
			this.chkGS03.Text = "Reuse incoming Sender\'s value";
			this.chkGS03.UseVisualStyleBackColor = true;
			this.chkGS03.CheckedChanged += new System.EventHandler(this.chkISA01_CheckedChanged);
			// 
			// edtGS03
			// 
			this.edtGS03.Location = new System.Drawing.Point(223, 77);
			this.edtGS03.Name = "edtGS03";
			this.edtGS03.Size = new System.Drawing.Size(123, 20);
			this.edtGS03.TabIndex = 4;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(25, 79);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(147, 13);
			this.label15.TabIndex = 15;
			this.label15.Text = "GS03 (Receiver\'s Code) 2/2 :";
			// 
			// chkGS07
			// 
			this.chkGS07.AutoSize = true;
			this.chkGS07.Location = new System.Drawing.Point(359, 106);
			this.chkGS07.Name = "chkGS07";
			this.chkGS07.Size = new System.Drawing.Size(131, 17);
			this.chkGS07.TabIndex = 7;
			this.chkGS07.Text = "Reuse incoming value";
			this.chkGS07.UseVisualStyleBackColor = true;
			this.chkGS07.CheckedChanged += new System.EventHandler(this.chkISA01_CheckedChanged);
			// 
			// edtGS07
			// 
			this.edtGS07.Location = new System.Drawing.Point(223, 103);
			this.edtGS07.Name = "edtGS07";
			this.edtGS07.Size = new System.Drawing.Size(44, 20);
			this.edtGS07.TabIndex = 6;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(25, 105);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(166, 13);
			this.label14.TabIndex = 12;
			this.label14.Text = "GS07 (Responsible Agency) 1/2 :";
			// 
			// chkGS02
			// 
			this.chkGS02.AutoSize = true;
			this.chkGS02.Location = new System.Drawing.Point(359, 54);
			this.chkGS02.Name = "chkGS02";
			this.chkGS02.Size = new System.Drawing.Size(184, 17);
			this.chkGS02.TabIndex = 3;
			this.chkGS02.Text = "Reuse incoming Receiver\'s value";
			this.chkGS02.UseVisualStyleBackColor = true;
			this.chkGS02.CheckedChanged += new System.EventHandler(this.chkISA01_CheckedChanged);
			// 
			// edtGS02
			// 
			this.edtGS02.Location = new System.Drawing.Point(223, 51);
			this.edtGS02.Name = "edtGS02";
			this.edtGS02.Size = new System.Drawing.Size(123, 20);
			this.edtGS02.TabIndex = 2;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(25, 53);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(144, 13);
			this.label13.TabIndex = 9;
			this.label13.Text = "GS02 (Sender\'s Code) 2/15 :";
			// 
			// chkGS01
			// 
			this.chkGS01.AutoSize = true;
			this.chkGS01.Location = new System.Drawing.Point(359, 28);
			this.chkGS01.Name = "chkGS01";
			this.chkGS01.Size = new System.Drawing.Size(131, 17);
			this.chkGS01.TabIndex = 1;
			this.chkGS01.Text = "Reuse incoming value";
			this.chkGS01.UseVisualStyleBackColor = true;
			this.chkGS01.CheckedChanged += new System.EventHandler(this.chkISA01_CheckedChanged);
			// 
			// edtGS01
			// 
			this.edtGS01.Location = new System.Drawing.Point(223, 25);
			this.edtGS01.Name = "edtGS01";
			this.edtGS01.Size = new System.Drawing.Size(44, 20);
			this.edtGS01.TabIndex = 0;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(25, 27);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(189, 13);
			this.label12.TabIndex = 6;
			this.label12.Text = "GS01 (Functional Identifier Code) 2/2 :";
			// 
			// tabSeparators
			// 
			this.tabSeparators.Controls.Add(this.groupBox4);
			this.tabSeparators.Controls.Add(this.groupBox3);
			this.tabSeparators.Location = new System.Drawing.Point(4, 22);
			this.tabSeparators.Name = "tabSeparators";
			this.tabSeparators.Size = new System.Drawing.Size(572, 384);
			this.tabSeparators.TabIndex = 2;
			this.tabSeparators.Text = "Options";
			this.tabSeparators.UseVisualStyleBackColor = true;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.chkAK3);
			this.groupBox4.Controls.Add(this.chkGroupOnly);
			this.groupBox4.Location = new System.Drawing.Point(4, 207);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(565, 174);
			this.groupBox4.TabIndex = 1;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Output";
			// 
			// chkAK3
			// 
			this.chkAK3.AutoSize = true;
			this.chkAK3.Location = new System.Drawing.Point(61, 72);
			this.chkAK3.Name = "chkAK3";
			this.chkAK3.Size = new System.Drawing.Size(176, 17);
			this.chkAK3.TabIndex = 1;
			this.chkAK3.Text = "Produce AK3 with negative 997";
			this.chkAK3.UseVisualStyleBackColor = true;
			// 
			// chkGroupOnly
			// 
			this.chkGroupOnly.AutoSize = true;
			this.chkGroupOnly.Location = new System.Drawing.Point(61, 36);
			this.chkGroupOnly.Name = "chkGroupOnly";
			this.chkGroupOnly.Size = new System.Drawing.Size(238, 17);
			this.chkGroupOnly.TabIndex = 0;
			this.chkGroupOnly.Text = "Group level only (no AK2 and AK5 segments)";
			this.chkGroupOnly.UseVisualStyleBackColor = true;
			this.chkGroupOnly.CheckedChanged += new System.EventHandler(this.chkGroupOnly_CheckedChanged);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.chkElemSep);
			this.groupBox3.Controls.Add(this.edtElemSep);
			this.groupBox3.Controls.Add(this.edtSegmSep);
			this.groupBox3.Controls.Add(this.label20);
			this.groupBox3.Controls.Add(this.label18);
			this.groupBox3.Controls.Add(this.chkSegmSep);
			this.groupBox3.Controls.Add(this.edtISA16);
			this.groupBox3.Controls.Add(this.label19);
			this.groupBox3.Controls.Add(this.chkUseCRLF);
			this.groupBox3.Location = new System.Drawing.Point(4, 4);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(565, 196);
			this.groupBox3.TabIndex = 0;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Separators";
			// 
			// chkElemSep
			// 
			this.chkElemSep.AutoSize = true;
			this.chkElemSep.Location = new System.Drawing.Point(275, 69);
			this.chkElemSep.Name = "chkElemSep";
			this.chkElemSep.Size = new System.Drawing.Size(131, 17);
			this.chkElemSep.TabIndex = 8;
			this.chkElemSep.Text = "Reuse incoming value";
			this.chkElemSep.UseVisualStyleBackColor = true;
			this.chkElemSep.CheckedChanged += new System.EventHandler(this.chkElemSep_CheckedChanged);
			// 
			// edtElemSep
			// 
			this.edtElemSep.Location = new System.Drawing.Point(191, 66);
			this.edtElemSep.Name = "edtElemSep";
			this.edtElemSep.Size = new System.Drawing.Size(28, 20);
			this.edtElemSep.TabIndex = 7;
			// 
			// edtSegmSep
			// 
			this.edtSegmSep.Location = new System.Drawing.Point(191, 36);
			this.edtSegmSep.Name = "edtSegmSep";
			this.edtSegmSep.Size = new System.Drawing.Size(28, 20);
			this.edtSegmSep.TabIndex = 6;
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(58, 69);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(98, 13);
			this.label20.TabIndex = 5;
			this.label20.Text = "Element separator :";
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(58, 39);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(102, 13);
			this.label18.TabIndex = 4;
			this.label18.Text = "Segment separator :";
			// 
			// chkSegmSep
			// 
			this.chkSegmSep.AutoSize = true;
			this.chkSegmSep.Location = new System.Drawing.Point(275, 39);
			this.chkSegmSep.Name = "chkSegmSep";
			this.chkSegmSep.Size = new System.Drawing.Size(131, 17);
			this.chkSegmSep.TabIndex = 3;
			this.chkSegmSep.Text = "Reuse incoming value";
			this.chkSegmSep.UseVisualStyleBackColor = true;
			this.chkSegmSep.CheckedChanged += new System.EventHandler(this.chkSegmSep_CheckedChanged);
			// 
			// edtISA16
			// 
			this.edtISA16.Location = new System.Drawing.Point(191, 101);
			this.edtISA16.Name = "edtISA16";
			this.edtISA16.Size = new System.Drawing.Size(28, 20);
			this.edtISA16.TabIndex = 0;
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(58, 104);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(116, 13);
			this.label19.TabIndex = 2;
			this.label19.Text = "Subelement separator :";
			// 
			// chkUseCRLF
			// 
			this.chkUseCRLF.AutoSize = true;
			this.chkUseCRLF.Location = new System.Drawing.Point(61, 145);
			this.chkUseCRLF.Name = "chkUseCRLF";
			this.chkUseCRLF.Size = new System.Drawing.Size(330, 17);
			this.chkUseCRLF.TabIndex = 1;
			this.chkUseCRLF.Text = "Add carriage return and line feed after segment separator for 997";
			this.chkUseCRLF.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(518, 429);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(437, 429);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCheckAll
			// 
			this.btnCheckAll.Location = new System.Drawing.Point(12, 429);
			this.btnCheckAll.Name = "btnCheckAll";
			this.btnCheckAll.Size = new System.Drawing.Size(75, 23);
			this.btnCheckAll.TabIndex = 3;
			this.btnCheckAll.Text = "Check All";
			this.btnCheckAll.UseVisualStyleBackColor = true;
			this.btnCheckAll.Click += new System.EventHandler(this.btnCheckAll_Click);
			// 
			// btnUncheckAll
			// 
			this.btnUncheckAll.Location = new System.Drawing.Point(94, 429);
			this.btnUncheckAll.Name = "btnUncheckAll";
			this.btnUncheckAll.Size = new System.Drawing.Size(75, 23);
			this.btnUncheckAll.TabIndex = 4;
			this.btnUncheckAll.Text = "Uncheck All";
			this.btnUncheckAll.UseVisualStyleBackColor = true;
			this.btnUncheckAll.Click += new System.EventHandler(this.btnUncheckAll_Click);
			// 
			// frm997Form
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(605, 467);
			this.Controls.Add(this.btnUncheckAll);
			this.Controls.Add(this.btnCheckAll);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frm997Form";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "EDI X12 997 Definition";
			this.Load += new System.EventHandler(this.frm997Form_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabISA.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.tabGS.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.tabSeparators.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
