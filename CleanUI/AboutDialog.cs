/*
 * Shows a fixed title, the running assembly's version read once at construction, and a Close
 * button, on a form centred over its parent in ColorFactory colours.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace CleanUI
{
	/// <summary>
	/// The program's name and version.
	/// </summary>
	public class AboutDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Button btnClose;

		public AboutDialog()
		{
			InitializeComponent();
			lblVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void InitializeComponent()
		{
			this.lblName = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblName
			// 
			this.lblName.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Bold);
			this.lblName.ForeColor = ColorFactory.Darkest;
			this.lblName.Location = new System.Drawing.Point(8, 12);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(276, 28);
			this.lblName.Text = "Shopping Assistant";
			this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(8, 44);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(276, 18);
			this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(108, 72);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// AboutDialog
			// 
			this.BackColor = ColorFactory.Color1;
			this.ClientSize = new System.Drawing.Size(292, 104);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.btnClose);
			this.Name = "AboutDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About Shopping Assistant";
			this.ResumeLayout(false);
		}
	}
}
