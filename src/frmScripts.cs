/*
 * A dialog that edits the caller's list of viScript objects. Add, Apply and Remove change that
 * list at once, and Close has no undo. After each change, RefreshList rebuilds the list box from
 * the ArrayList and reselects an item. That selection raises SelectedIndexChanged, which copies
 * the script's name and code into the edit boxes. CheckEntries guards Add and Apply against empty
 * or duplicate names.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using etc.validation;

namespace validatorgui
{
	/// <summary>
	/// Edits the schema's ArrayList of viScript in place. List item i is script i.
	/// </summary>
	public class frmScripts : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox lstScripts;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox edtName;
		private System.Windows.Forms.Label lblCode;
		private System.Windows.Forms.TextBox edtCode;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.Button btnClose;
		private System.ComponentModel.IContainer components = null;

		private string m_strLocalDir = null;
		private ArrayList m_arrScripts = null;

		public frmScripts(string localDir, ArrayList scripts)
		{
			m_strLocalDir = localDir;
			m_arrScripts = scripts;
			InitializeComponent();
		}

		private void frmScripts_Load(object sender, System.EventArgs e)
		{
			// An empty list selects nothing, so the edit boxes start blank.
			RefreshList(m_arrScripts.Count > 0 ? 0 : -1);
		}

		/// <summary>
		/// Refills the list from m_arrScripts and selects index (-1 for none).
		/// </summary>
		private void RefreshList(int index)
		{
			lstScripts.Items.Clear();
			foreach (viScript script in m_arrScripts)
				lstScripts.Items.Add(script.Name == null ? "" : script.Name);
			// Clear has reset the selection, so a non-negative index raises SelectedIndexChanged
			// and reloads the edit boxes. With -1 there is no reload, and the boxes keep their
			// last text.
			lstScripts.SelectedIndex = index;
		}

		private void lstScripts_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int index = lstScripts.SelectedIndex;
			if (index < 0)
				return;
			viScript script = (viScript)m_arrScripts[index];
			edtName.Text = script.Name;
			edtCode.Text = script.Code;
		}

		/// <summary>
		/// Returns null when the entries are fine, else the message to show. A script other than
		/// except may not already have the name (case-sensitive).
		/// </summary>
		private string CheckEntries(viScript except)
		{
			string name = edtName.Text.Trim();
			if (name.Length == 0)
				return "Please enter a script name.";
			foreach (viScript script in m_arrScripts)
			{
				// The reference test lets Apply keep the edited script's own name. For example,
				// changing only the code of script "a" passes, while adding a second "a" fails.
				if (!object.ReferenceEquals(script, except) && script.Name == name)
					return "A script named " + name + " already exists.";
			}
			return null;
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			string msg = CheckEntries(null);
			if (msg != null)
			{
				MessageBox.Show(this, msg, "EDI Validator", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// The name is stored trimmed, matching what CheckEntries tested. The code is kept
			// exactly as typed.
			m_arrScripts.Add(new viScript(edtName.Text.Trim(), edtCode.Text));
			// The new script is appended at the end and becomes the selection.
			RefreshList(m_arrScripts.Count - 1);
		}

		private void btnApply_Click(object sender, System.EventArgs e)
		{
			int index = lstScripts.SelectedIndex;
			if (index < 0)
				return;
			viScript script = (viScript)m_arrScripts[index];
			string msg = CheckEntries(script);
			if (msg != null)
			{
				MessageBox.Show(this, msg, "EDI Validator", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			script.Name = edtName.Text.Trim();
			script.Code = edtCode.Text;
			RefreshList(index);
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			int index = lstScripts.SelectedIndex;
			if (index < 0)
				return;
			m_arrScripts.RemoveAt(index);
			// Removing index 2 of 3 selects the new last item, index 1. Removing the only item
			// gives Min(0, -1) = -1, so nothing is selected.
			RefreshList(Math.Min(index, m_arrScripts.Count - 1));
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
			this.lstScripts = new System.Windows.Forms.ListBox();
			this.lblName = new System.Windows.Forms.Label();
			this.edtName = new System.Windows.Forms.TextBox();
			this.lblCode = new System.Windows.Forms.Label();
			this.edtCode = new System.Windows.Forms.TextBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstScripts
			// 
			this.lstScripts.Location = new System.Drawing.Point(12, 12);
			this.lstScripts.Name = "lstScripts";
			this.lstScripts.Size = new System.Drawing.Size(160, 303);
			this.lstScripts.TabIndex = 0;
			this.lstScripts.SelectedIndexChanged += new System.EventHandler(this.lstScripts_SelectedIndexChanged);
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(184, 15);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(38, 13);
			this.lblName.TabIndex = 1;
			this.lblName.Text = "Name:";
			// 
			// edtName
			// 
			this.edtName.Location = new System.Drawing.Point(230, 12);
			this.edtName.Name = "edtName";
			this.edtName.Size = new System.Drawing.Size(318, 20);
			this.edtName.TabIndex = 2;
			// 
			// lblCode
			// 
			this.lblCode.AutoSize = true;
			this.lblCode.Location = new System.Drawing.Point(184, 41);
			this.lblCode.Name = "lblCode";
			this.lblCode.Size = new System.Drawing.Size(35, 13);
			this.lblCode.TabIndex = 3;
			this.lblCode.Text = "Code:";
			// 
			// edtCode
			// 
			this.edtCode.AcceptsReturn = true;
			this.edtCode.AcceptsTab = true;
			this.edtCode.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.edtCode.Location = new System.Drawing.Point(184, 58);
			this.edtCode.Multiline = true;
			this.edtCode.Name = "edtCode";
			this.edtCode.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.edtCode.Size = new System.Drawing.Size(364, 257);
			this.edtCode.TabIndex = 4;
			this.edtCode.WordWrap = false;
			// 
			// btnAdd
			// 
			this.btnAdd.Location = new System.Drawing.Point(12, 325);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(75, 23);
			this.btnAdd.TabIndex = 5;
			this.btnAdd.Text = "Add";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Location = new System.Drawing.Point(93, 325);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(75, 23);
			this.btnRemove.TabIndex = 6;
			this.btnRemove.Text = "Remove";
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnApply
			// 
			this.btnApply.Location = new System.Drawing.Point(184, 325);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(75, 23);
			this.btnApply.TabIndex = 7;
			this.btnApply.Text = "Apply";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(473, 325);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 8;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// frmScripts
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(560, 360);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.edtCode);
			this.Controls.Add(this.lblCode);
			this.Controls.Add(this.edtName);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.lstScripts);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmScripts";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Scripts";
			this.Load += new System.EventHandler(this.frmScripts_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
