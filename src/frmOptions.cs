/*
 * A modal dialog that shows four on/off program settings as check boxes. The caller sets the
 * properties before ShowDialog and reads them back afterwards. The form keeps no copy of its own,
 * so a cancelled dialog still reports whatever is ticked, and the caller must check DialogResult
 * before keeping the values.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace validatorgui
{
	/// <summary>
	/// Program options. Each property reads and writes its check box directly.
	/// </summary>
	public class frmOptions : System.Windows.Forms.Form
	{
		private System.Windows.Forms.CheckBox chkOpenMostRecent;
		private System.Windows.Forms.CheckBox chkAutoBackup;
		private System.Windows.Forms.CheckBox chkDeleteWarning;
		private System.Windows.Forms.CheckBox chkShowDebugInfo;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.IContainer components = null;

		public frmOptions()
		{
			InitializeComponent();
		}

		public bool OpenMostRecent
		{
			get { return chkOpenMostRecent.Checked; }
			set { chkOpenMostRecent.Checked = value; }
		}

		public bool AutoBackup
		{
			get { return chkAutoBackup.Checked; }
			set { chkAutoBackup.Checked = value; }
		}

		public bool DeleteWarning
		{
			get { return chkDeleteWarning.Checked; }
			set { chkDeleteWarning.Checked = value; }
		}

		public bool ShowDebugInfo
		{
			get { return chkShowDebugInfo.Checked; }
			set { chkShowDebugInfo.Checked = value; }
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
		/// <summary>
		/// Builds the four check boxes stacked 24 pixels apart, plus OK and Cancel. Both buttons
		/// carry a DialogResult, so they close the dialog without any click handler.
		/// </summary>
		private void InitializeComponent()
		{
			this.chkOpenMostRecent = new System.Windows.Forms.CheckBox();
			this.chkAutoBackup = new System.Windows.Forms.CheckBox();
			this.chkDeleteWarning = new System.Windows.Forms.CheckBox();
			this.chkShowDebugInfo = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// chkOpenMostRecent
			// 
			this.chkOpenMostRecent.AutoSize = true;
			this.chkOpenMostRecent.Location = new System.Drawing.Point(16, 16);
			this.chkOpenMostRecent.Name = "chkOpenMostRecent";
			this.chkOpenMostRecent.Size = new System.Drawing.Size(190, 17);
			this.chkOpenMostRecent.TabIndex = 0;
			this.chkOpenMostRecent.Text = "Open most recent schema at start";
			this.chkOpenMostRecent.UseVisualStyleBackColor = true;
			// 
			// chkAutoBackup
			// 
			this.chkAutoBackup.AutoSize = true;
			this.chkAutoBackup.Location = new System.Drawing.Point(16, 40);
			this.chkAutoBackup.Name = "chkAutoBackup";
			this.chkAutoBackup.Size = new System.Drawing.Size(133, 17);
			this.chkAutoBackup.TabIndex = 1;
			this.chkAutoBackup.Text = "Auto backup on save";
			this.chkAutoBackup.UseVisualStyleBackColor = true;
			// 
			// chkDeleteWarning
			// 
			this.chkDeleteWarning.AutoSize = true;
			this.chkDeleteWarning.Location = new System.Drawing.Point(16, 64);
			this.chkDeleteWarning.Name = "chkDeleteWarning";
			this.chkDeleteWarning.Size = new System.Drawing.Size(100, 17);
			this.chkDeleteWarning.TabIndex = 2;
			this.chkDeleteWarning.Text = "Delete warning";
			this.chkDeleteWarning.UseVisualStyleBackColor = true;
			// 
			// chkShowDebugInfo
			// 
			this.chkShowDebugInfo.AutoSize = true;
			this.chkShowDebugInfo.Location = new System.Drawing.Point(16, 88);
			this.chkShowDebugInfo.Name = "chkShowDebugInfo";
			this.chkShowDebugInfo.Size = new System.Drawing.Size(106, 17);
			this.chkShowDebugInfo.TabIndex = 3;
			this.chkShowDebugInfo.Text = "Show debug info";
			this.chkShowDebugInfo.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(112, 124);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(193, 124);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// frmOptions
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(280, 159);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.chkShowDebugInfo);
			this.Controls.Add(this.chkDeleteWarning);
			this.Controls.Add(this.chkAutoBackup);
			this.Controls.Add(this.chkOpenMostRecent);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmOptions";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
