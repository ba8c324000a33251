/*
 * Shows a fixed welcome panel: a title and a start prompt.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CleanUI
{
	/// <summary>
	/// Start panel of the main window, shown until a profile, a category or a search is chosen.
	/// </summary>
	public class SplashScreen : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblStart;

		public SplashScreen()
		{
			InitializeComponent();
		}

		/// <summary>
		/// lblStart is added before lblTitle so the title docks to the top first and the prompt
		/// fills what remains.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblStart = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Verdana", 20F, System.Drawing.FontStyle.Bold);
			this.lblTitle.ForeColor = ColorFactory.Lightest;
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(400, 80);
			this.lblTitle.Text = "Shopping Assistant";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// lblStart
			// 
			this.lblStart.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblStart.Font = new System.Drawing.Font("Verdana", 11F);
			this.lblStart.ForeColor = ColorFactory.Color1;
			this.lblStart.Name = "lblStart";
			this.lblStart.Text = "Begin with Browse Categories, choose someone under Friends and Family, or use Search.";
			this.lblStart.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// SplashScreen
			// 
			this.BackColor = ColorFactory.Color2;
			this.Controls.Add(this.lblStart);
			this.Controls.Add(this.lblTitle);
			this.Name = "SplashScreen";
			this.Size = new System.Drawing.Size(400, 300);
			this.ResumeLayout(false);
		}
	}
}
