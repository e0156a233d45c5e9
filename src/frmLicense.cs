/*
 * A modal dialog that holds one license key in a text box. OK and Cancel close it with their
 * DialogResult, and Enter and Escape act as those buttons.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace validatorgui
{
	public class frmLicense : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblLicense;
		private System.Windows.Forms.TextBox edtLicense;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.IContainer components = null;

		public frmLicense()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Passes the text box contents through untrimmed, so callers see any leading or trailing
		/// spaces exactly as typed.
		/// </summary>
		public string LicenseKey
		{
			get { return edtLicense.Text; }
			set { edtLicense.Text = value; }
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
			this.lblLicense = new System.Windows.Forms.Label();
			this.edtLicense = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblLicense
			// 
			this.lblLicense.AutoSize = true;
			this.lblLicense.Location = new System.Drawing.Point(12, 15);
			this.lblLicense.Name = "lblLicense";
			this.lblLicense.Size = new System.Drawing.Size(66, 13);
			this.lblLicense.TabIndex = 0;
			this.lblLicense.Text = "License key:";
			// 
			// edtLicense
			// 
			this.edtLicense.Location = new System.Drawing.Point(90, 12);
			this.edtLicense.Name = "edtLicense";
			this.edtLicense.Size = new System.Drawing.Size(258, 20);
			this.edtLicense.TabIndex = 1;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(192, 48);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(273, 48);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// frmLicense
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(360, 83);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.edtLicense);
			this.Controls.Add(this.lblLicense);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLicense";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "License";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
