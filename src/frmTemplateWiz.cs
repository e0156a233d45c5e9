/*
 * A dialog that lets the user pick one .xva schema from a folder. On load it lists the bare file
 * names in sorted order. OK or a double-click checks that an item is selected, then joins the
 * folder and the chosen name into ImportFile before closing. TemplateDir must be set before the
 * form is shown, because the load handler reads it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace validatorgui
{
	/// <summary>
	/// Lists the .xva schemas found in TemplateDir. On OK, ImportFile is the full path of the
	/// chosen one.
	/// </summary>
	public class frmTemplateWiz : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTemplates;
		private System.Windows.Forms.ListBox lstTemplates;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.IContainer components = null;

		private string m_strTemplateDir = null;
		private string m_strImportFile = null;

		public frmTemplateWiz()
		{
			InitializeComponent();
		}

		public string TemplateDir
		{
			get { return m_strTemplateDir; }
			set { m_strTemplateDir = value; }
		}

		public string ImportFile
		{
			get { return m_strImportFile; }
		}

		private void frmTemplateWiz_Load(object sender, System.EventArgs e)
		{
			// Directory.GetFiles throws for a null or missing folder, so TemplateDir must name an
			// existing directory.
			string[] files = Directory.GetFiles(m_strTemplateDir, "*.xva");
			for (int i = 0; i < files.Length; i++)
				files[i] = Path.GetFileName(files[i]);
			// Sorting after the folder parts are stripped orders the list by file name alone,
			// using the default culture-aware string comparison.
			Array.Sort(files);
			lstTemplates.Items.Clear();
			lstTemplates.Items.AddRange(files);
		}

		/// <summary>
		/// Returns null when the entries are fine, else the message to show.
		/// </summary>
		private string CheckEntries()
		{
			if (lstTemplates.SelectedIndex < 0)
				return "Please select a template.";
			return null;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			string msg = CheckEntries();
			if (msg != null)
			{
				MessageBox.Show(this, msg, "EDI Validator", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// None keeps the dialog open, on the double-click path as well as the button path.
				DialogResult = DialogResult.None;
				return;
			}
			// Rebuilds the full path from the stored folder: "C:\t" and "a.xva" give "C:\t\a.xva".
			m_strImportFile = Path.Combine(m_strTemplateDir, lstTemplates.SelectedItem.ToString());
			DialogResult = DialogResult.OK;
		}

		private void lstTemplates_DoubleClick(object sender, System.EventArgs e)
		{
			// Reuses the OK logic, so a double-click with nothing selected shows the warning
			// instead of closing.
			btnOK_Click(sender, e);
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
			this.lblTemplates = new System.Windows.Forms.Label();
			this.lstTemplates = new System.Windows.Forms.ListBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblTemplates
			// 
			this.lblTemplates.AutoSize = true;
			this.lblTemplates.Location = new System.Drawing.Point(12, 12);
			this.lblTemplates.Name = "lblTemplates";
			this.lblTemplates.Size = new System.Drawing.Size(59, 13);
			this.lblTemplates.TabIndex = 0;
			this.lblTemplates.Text = "Templates:";
			// 
			// lstTemplates
			// 
			this.lstTemplates.Location = new System.Drawing.Point(12, 30);
			this.lstTemplates.Name = "lstTemplates";
			this.lstTemplates.Size = new System.Drawing.Size(296, 186);
			this.lstTemplates.TabIndex = 1;
			this.lstTemplates.DoubleClick += new System.EventHandler(this.lstTemplates_DoubleClick);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(152, 228);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(233, 228);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// frmTemplateWiz
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(320, 263);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lstTemplates);
			this.Controls.Add(this.lblTemplates);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmTemplateWiz";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New from Template";
			this.Load += new System.EventHandler(this.frmTemplateWiz_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
