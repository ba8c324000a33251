/*
 * Loads the stored AssociateId into the text box. Save writes the trimmed text back and persists
 * the settings before closing, while Cancel closes and leaves the settings untouched.
 */
using System;
using System.Windows.Forms;
using CleanUI.Properties;

namespace CleanUI
{
	/// <summary>
	/// Edits the associate ID user setting; MainScreen hands it to the Communicator at each start.
	/// </summary>
	public class ChangeSettingsDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblAssociateId;
		private System.Windows.Forms.TextBox txtAssociateId;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnCancel;

		public ChangeSettingsDialog()
		{
			InitializeComponent();
			txtAssociateId.Text = Settings.Default.AssociateId;
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			// Surrounding spaces are dropped, e.g. " ab12 " is stored as "ab12".
			Settings.Default.AssociateId = txtAssociateId.Text.Trim();
			Settings.Default.Save();
			this.Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void InitializeComponent()
		{
			this.lblAssociateId = new System.Windows.Forms.Label();
			this.txtAssociateId = new System.Windows.Forms.TextBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblAssociateId
			// 
			this.lblAssociateId.Location = new System.Drawing.Point(8, 12);
			this.lblAssociateId.Name = "lblAssociateId";
			this.lblAssociateId.Size = new System.Drawing.Size(90, 18);
			this.lblAssociateId.Text = "Associate ID:";
			// 
			// txtAssociateId
			// 
			this.txtAssociateId.Location = new System.Drawing.Point(100, 10);
			this.txtAssociateId.Name = "txtAssociateId";
			this.txtAssociateId.Size = new System.Drawing.Size(184, 20);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(128, 40);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.Text = "Save";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(209, 40);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// ChangeSettingsDialog
			// 
			this.BackColor = ColorFactory.Color1;
			this.ClientSize = new System.Drawing.Size(292, 72);
			this.Controls.Add(this.lblAssociateId);
			this.Controls.Add(this.txtAssociateId);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnCancel);
			this.Name = "ChangeSettingsDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Change Settings";
			this.ResumeLayout(false);
		}
	}
}
