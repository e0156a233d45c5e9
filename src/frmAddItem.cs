/*
 * A dialog for adding or pasting an item. The caller sets MapObject and Pasting before showing it.
 * Load fills the position list from MapObject's children, and OK checks the entries and then
 * copies them into the read-only ItemName, Repeat and Offset. The caller reads those values once
 * the dialog returns DialogResult.OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using etc.validation;

namespace validatorgui
{
	/// <summary>
	/// Asks for the name, the repeat count and the position of an item added (or pasted) under
	/// MapObject. When Pasting, the name is not asked.
	/// </summary>
	public class frmAddItem : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.TextBox edtName;
		private System.Windows.Forms.Label lblRepeat;
		private System.Windows.Forms.NumericUpDown numRepeat;
		private System.Windows.Forms.Label lblPosition;
		private System.Windows.Forms.ComboBox cboPosition;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.IContainer components = null;

		private bool m_bPasting = false;
		private viObjectDef m_mapObject = null;
		private string m_strItemName = "";
		private int m_nRepeat = 1;
		private int m_nOffset = -1;

		public frmAddItem()
		{
			InitializeComponent();
		}

		public bool Pasting
		{
			get { return m_bPasting; }
			// Changes controls directly; they already exist once the constructor has run
			// InitializeComponent, so it can be set any time before the dialog is shown.
			set
			{
				m_bPasting = value;
				lblName.Enabled = !value;
				edtName.Enabled = !value;
				Text = value ? "Paste" : "Add Item";
			}
		}

		/// <summary>
		/// The parent the item goes into. Its children fill the position list on Load.
		/// </summary>
		public viObjectDef MapObject
		{
			get { return m_mapObject; }
			set { m_mapObject = value; }
		}

		public string ItemName
		{
			get { return m_strItemName; }
		}

		public int Repeat
		{
			get { return m_nRepeat; }
		}

		/// <summary>
		/// -1 to append at the end, else the index among MapObject's children to insert at.
		/// </summary>
		public int Offset
		{
			get { return m_nOffset; }
		}

		/// <summary>
		/// Rebuilds the list on every load, and selects "At the end" by default, which gives an
		/// Offset of -1.
		/// </summary>
		private void frmAddItem_Load(object sender, System.EventArgs e)
		{
			cboPosition.Items.Clear();
			cboPosition.Items.Add("At the end");
			if (m_mapObject != null)
			{
				foreach (viObjectDef child in m_mapObject)
					cboPosition.Items.Add("Before " + child.ToString());
			}
			cboPosition.SelectedIndex = 0;
		}

		/// <summary>
		/// Returns null when the entries are fine, else the message to show.
		/// </summary>
		private string CheckEntries()
		{
			// A name of only spaces is rejected when adding; when pasting, the name is not
			// checked.
			if (!m_bPasting && edtName.Text.Trim().Length == 0)
				return "Please enter a name.";
			return null;
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			string msg = CheckEntries();
			if (msg != null)
			{
				MessageBox.Show(this, msg, "EDI Validator", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// btnOK has no DialogResult of its own, so the form closes only when this handler
				// sets one; None keeps it open after the warning.
				DialogResult = DialogResult.None;
				return;
			}
			m_strItemName = edtName.Text.Trim();
			// The designer limits numRepeat to 1 through 100. Selecting the fourth entry, index 3,
			// gives Offset 2, which means before child 2.
			m_nRepeat = (int)numRepeat.Value;
			// Item 0 is "At the end", item i + 1 is "Before" child i.
			m_nOffset = cboPosition.SelectedIndex > 0 ? cboPosition.SelectedIndex - 1 : -1;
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
			this.lblName = new System.Windows.Forms.Label();
			this.edtName = new System.Windows.Forms.TextBox();
			this.lblRepeat = new System.Windows.Forms.Label();
			this.numRepeat = new System.Windows.Forms.NumericUpDown();
			this.lblPosition = new System.Windows.Forms.Label();
			this.cboPosition = new System.Windows.Forms.ComboBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numRepeat)).BeginInit();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(12, 15);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(38, 13);
			this.lblName.TabIndex = 0;
			this.lblName.Text = "Name:";
			// 
			// edtName
			// 
			this.edtName.Location = new System.Drawing.Point(90, 12);
			this.edtName.Name = "edtName";
			this.edtName.Size = new System.Drawing.Size(218, 20);
			this.edtName.TabIndex = 1;
			// 
			// lblRepeat
			// 
			this.lblRepeat.AutoSize = true;
			this.lblRepeat.Location = new System.Drawing.Point(12, 41);
			this.lblRepeat.Name = "lblRepeat";
			this.lblRepeat.Size = new System.Drawing.Size(45, 13);
			this.lblRepeat.TabIndex = 2;
			this.lblRepeat.Text = "Repeat:";
			// 
			// numRepeat
			// 
			this.numRepeat.Location = new System.Drawing.Point(90, 39);
			this.numRepeat.Maximum = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.numRepeat.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numRepeat.Name = "numRepeat";
			this.numRepeat.Size = new System.Drawing.Size(60, 20);
			this.numRepeat.TabIndex = 3;
			this.numRepeat.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			// 
			// lblPosition
			// 
			this.lblPosition.AutoSize = true;
			this.lblPosition.Location = new System.Drawing.Point(12, 68);
			this.lblPosition.Name = "lblPosition";
			this.lblPosition.Size = new System.Drawing.Size(47, 13);
			this.lblPosition.TabIndex = 4;
			this.lblPosition.Text = "Position:";
			// 
			// cboPosition
			// 
			this.cboPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPosition.Location = new System.Drawing.Point(90, 65);
			this.cboPosition.Name = "cboPosition";
			this.cboPosition.Size = new System.Drawing.Size(218, 21);
			this.cboPosition.TabIndex = 5;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(152, 105);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(233, 105);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// frmAddItem
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(320, 140);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.edtName);
			this.Controls.Add(this.lblRepeat);
			this.Controls.Add(this.numRepeat);
			this.Controls.Add(this.lblPosition);
			this.Controls.Add(this.cboPosition);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAddItem";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add Item";
			this.Load += new System.EventHandler(this.frmAddItem_Load);
			((System.ComponentModel.ISupportInitialize)(this.numRepeat)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
