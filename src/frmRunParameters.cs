/*
 * A modal dialog that gathers the schema, input file, output file and output format for one
 * validation run. Each browse button only copies the chosen path into its matching text box. OK
 * has no DialogResult of its own, so btnOK_Click decides whether to close, and it refuses while
 * CheckEntries reports a blank schema or input. The 997 button hands the viDefinitions to
 * frm997Form and only records through SaveChanges that the dialog was accepted, leaving any saving
 * to the caller.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using etc.validation;

namespace validatorgui
{
	/// <summary>
	/// Asks for the schema, input and output files and output format of a validation run.
	/// SaveChanges tells the caller the 997 definition in the given viDefinitions was changed.
	/// </summary>
	public class frmRunParameters : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblSchema;
		private System.Windows.Forms.TextBox edtSchema;
		private System.Windows.Forms.Button btnSchema;
		private System.Windows.Forms.Label lblInput;
		private System.Windows.Forms.TextBox edtInput;
		private System.Windows.Forms.Button btnInput;
		private System.Windows.Forms.Label lblOutput;
		private System.Windows.Forms.TextBox edtOutput;
		private System.Windows.Forms.Button btnOutput;
		private System.Windows.Forms.Label lblFormat;
		private System.Windows.Forms.ComboBox cboFormat;
		private System.Windows.Forms.Button btn997;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// This is the caller's own object, passed on unchanged to frm997Form.
		/// </summary>
		private viDefinitions m_defs = null;
		private string m_strTemplateDir = null;
		/// <summary>
		/// Latches true on any accepted 997 dialog and is never reset, even if this dialog is then
		/// cancelled.
		/// </summary>
		private bool m_bSaveChanges = false;

		public frmRunParameters(viDefinitions defs)
		{
			m_defs = defs;
			InitializeComponent();
			// The combo list holds "Text" then "997", so index 0 makes "Text" the default. It also
			// keeps SelectedItem non-null, which the OutputFormat getter relies on.
			cboFormat.SelectedIndex = 0;
		}

		public string Schema
		{
			get { return edtSchema.Text; }
			set { edtSchema.Text = value; }
		}

		public string Input
		{
			get { return edtInput.Text; }
			set { edtInput.Text = value; }
		}

		public string Output
		{
			get { return edtOutput.Text; }
			set { edtOutput.Text = value; }
		}

		/// <summary>
		/// "Text" or "997". Any other value selects "Text".
		/// </summary>
		public string OutputFormat
		{
			get { return cboFormat.SelectedItem.ToString(); }
			set
			{
				// IndexOf matches with string equality, so "997" is found but "text" is not. Null
				// and unknown values fall back to index 0: "XML" gives -1, which then becomes 0.
				int index = value == null ? -1 : cboFormat.Items.IndexOf(value);
				cboFormat.SelectedIndex = index >= 0 ? index : 0;
			}
		}

		/// <summary>
		/// Where the schema browser starts.
		/// </summary>
		public string TemplateDir
		{
			get { return m_strTemplateDir; }
			set { m_strTemplateDir = value; }
		}

		public bool SaveChanges
		{
			get { return m_bSaveChanges; }
		}

		private void btnSchema_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "EDI Validator Schema files (*.xva)|*.xva";
			dlg.InitialDirectory = m_strTemplateDir;
			// Cancelling a browse dialog leaves the text box unchanged.
			if (dlg.ShowDialog(this) == DialogResult.OK)
				edtSchema.Text = dlg.FileName;
		}

		private void btnInput_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "EDI files (*.edi;*.x12;*.txt)|*.edi;*.x12;*.txt|All files (*.*)|*.*";
			if (dlg.ShowDialog(this) == DialogResult.OK)
				edtInput.Text = dlg.FileName;
		}

		private void btnOutput_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = "All files (*.*)|*.*";
			if (dlg.ShowDialog(this) == DialogResult.OK)
				edtOutput.Text = dlg.FileName;
		}

		private void btn997_Click(object sender, System.EventArgs e)
		{
			frm997Form dlg = new frm997Form(m_defs);
			if (dlg.ShowDialog(this) == DialogResult.OK)
				m_bSaveChanges = true;
		}

		/// <summary>
		/// Returns null when the entries are fine, else the message to show.
		/// </summary>
		private string CheckEntries()
		{
			// Trimming makes an all-space path count as empty. The output path is not required,
			// and nothing here checks that the files exist.
			if (edtSchema.Text.Trim().Length == 0)
				return "Please select a validation schema.";
			if (edtInput.Text.Trim().Length == 0)
				return "Please select an input file.";
			return null;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			string msg = CheckEntries();
			if (msg != null)
			{
				MessageBox.Show(this, msg, "EDI Validator", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// Setting None keeps the modal dialog open after the warning; setting OK below
				// closes it.
				DialogResult = DialogResult.None;
				return;
			}
			DialogResult = DialogResult.OK;
		}

		#region Windows Form Designer generated code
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
		private void InitializeComponent()
		{
			this.lblSchema = new System.Windows.Forms.Label();
			this.edtSchema = new System.Windows.Forms.TextBox();
			this.btnSchema = new System.Windows.Forms.Button();
			this.lblInput = new System.Windows.Forms.Label();
			this.edtInput = new System.Windows.Forms.TextBox();
			this.btnInput = new System.Windows.Forms.Button();
			this.lblOutput = new System.Windows.Forms.Label();
			this.edtOutput = new System.Windows.Forms.TextBox();
			this.btnOutput = new System.Windows.Forms.Button();
			this.lblFormat = new System.Windows.Forms.Label();
			this.cboFormat = new System.Windows.Forms.ComboBox();
			this.btn997 = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblSchema
			// 
			this.lblSchema.AutoSize = true;
			this.lblSchema.Location = new System.Drawing.Point(12, 15);
			this.lblSchema.Name = "lblSchema";
			this.lblSchema.Size = new System.Drawing.Size(49, 13);
			this.lblSchema.TabIndex = 0;
			this.lblSchema.Text = "Schema:";
			// 
			// edtSchema
			// 
			this.edtSchema.Location = new System.Drawing.Point(96, 12);
			this.edtSchema.Name = "edtSchema";
			this.edtSchema.Size = new System.Drawing.Size(300, 20);
			this.edtSchema.TabIndex = 1;
			// 
			// btnSchema
			// 
			this.btnSchema.Location = new System.Drawing.Point(402, 11);
			this.btnSchema.Name = "btnSchema";
			this.btnSchema.Size = new System.Drawing.Size(26, 22);
			this.btnSchema.TabIndex = 2;
			this.btnSchema.Text = "...";
			this.btnSchema.UseVisualStyleBackColor = true;
			this.btnSchema.Click += new System.EventHandler(this.btnSchema_Click);
			// 
			// lblInput
			// 
			this.lblInput.AutoSize = true;
			this.lblInput.Location = new System.Drawing.Point(12, 41);
			this.lblInput.Name = "lblInput";
			this.lblInput.Size = new System.Drawing.Size(52, 13);
			this.lblInput.TabIndex = 3;
			this.lblInput.Text = "Input file:";
			// 
			// edtInput
			// 
			this.edtInput.Location = new System.Drawing.Point(96, 38);
			this.edtInput.Name = "edtInput";
			this.edtInput.Size = new System.Drawing.Size(300, 20);
			this.edtInput.TabIndex = 4;
			// 
			// btnInput
			// 
			this.btnInput.Location = new System.Drawing.Point(402, 37);
			this.btnInput.Name = "btnInput";
			this.btnInput.Size = new System.Drawing.Size(26, 22);
			this.btnInput.TabIndex = 5;
			this.btnInput.Text = "...";
			this.btnInput.UseVisualStyleBackColor = true;
			this.btnInput.Click += new System.EventHandler(this.btnInput_Click);
			// 
			// lblOutput
			// 
			this.lblOutput.AutoSize = true;
			this.lblOutput.Location = new System.Drawing.Point(12, 67);
			this.lblOutput.Name = "lblOutput";
			this.lblOutput.Size = new System.Drawing.Size(60, 13);
			this.lblOutput.TabIndex = 6;
			this.lblOutput.Text = "Output file:";
			// 
			// edtOutput
			// 
			this.edtOutput.Location = new System.Drawing.Point(96, 64);
			this.edtOutput.Name = "edtOutput";
			this.edtOutput.Size = new System.Drawing.Size(300, 20);
			this.edtOutput.TabIndex = 7;
			// 
			// btnOutput
			// 
			this.btnOutput.Location = new System.Drawing.Point(402, 63);
			this.btnOutput.Name = "btnOutput";
			this.btnOutput.Size = new System.Drawing.Size(26, 22);
			this.btnOutput.TabIndex = 8;
			this.btnOutput.Text = "...";
			this.btnOutput.UseVisualStyleBackColor = true;
			this.btnOutput.Click += new System.EventHandler(this.btnOutput_Click);
			// 
			// lblFormat
			// 
			this.lblFormat.AutoSize = true;
			this.lblFormat.Location = new System.Drawing.Point(12, 94);
			this.lblFormat.Name = "lblFormat";
			this.lblFormat.Size = new System.Drawing.Size(74, 13);
			this.lblFormat.TabIndex = 9;
			this.lblFormat.Text = "Output format:";
			// 
			// cboFormat
			// 
			this.cboFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFormat.Items.AddRange(new object[] {
			"Text",
			"997"});
			this.cboFormat.Location = new System.Drawing.Point(96, 91);
			this.cboFormat.Name = "cboFormat";
			this.cboFormat.Size = new System.Drawing.Size(100, 21);
			this.cboFormat.TabIndex = 10;
			// 
			// btn997
			// 
			this.btn997.Location = new System.Drawing.Point(12, 130);
			this.btn997.Name = "btn997";
			this.btn997.Size = new System.Drawing.Size(110, 23);
			this.btn997.TabIndex = 11;
			this.btn997.Text = "997 Definition...";
			this.btn997.UseVisualStyleBackColor = true;
			this.btn997.Click += new System.EventHandler(this.btn997_Click);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(272, 130);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 12;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(353, 130);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 13;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// frmRunParameters
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(440, 165);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btn997);
			this.Controls.Add(this.cboFormat);
			this.Controls.Add(this.lblFormat);
			this.Controls.Add(this.btnOutput);
			this.Controls.Add(this.edtOutput);
			this.Controls.Add(this.lblOutput);
			this.Controls.Add(this.btnInput);
			this.Controls.Add(this.edtInput);
			this.Controls.Add(this.lblInput);
			this.Controls.Add(this.btnSchema);
			this.Controls.Add(this.edtSchema);
			this.Controls.Add(this.lblSchema);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmRunParameters";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Run Parameters";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
