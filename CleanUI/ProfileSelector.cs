/*
 * Builds its list once, in the constructor, from file names in the preference store. A SortedList
 * keyed by "Last, First" shows the names in alphabetical order and keeps the first file for a
 * repeated name. SetMode sets the title and the OK caption, which are otherwise unset. Without it
 * the mode stays modify, the enum default. OK then opens a ProfileEditor or asks before deleting.
 */
using System;
using System.Collections;
using System.IO.IsolatedStorage;
using System.Windows.Forms;
using Utilities;

namespace CleanUI
{
	/// <summary>
	/// Lists the stored profiles, "Last, First", and opens the chosen one in the editor (modify) or
	/// removes it (delete).
	/// </summary>
	public class ProfileSelector : System.Windows.Forms.Form
	{
		public enum Mode { modify, delete }

		private System.Windows.Forms.ListBox lstProfiles;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private Mode i_mode;
		private SortedList profileList = new SortedList();

		public ProfileSelector()
		{
			InitializeComponent();
			// The same files MainScreen.PopulateProfiles lists: every file in the store but the cart's.
			IsolatedStorageFile rootFolder = PreferenceManager.getPreferenceManager().IsolatedStorage;
			foreach (string file in rootFolder.GetFileNames("*")) {
				if (file != "CartID" && file != "CartHMAC" && file != "AssociateID") {
					// Underscores become spaces and ".xml" is dropped, e.g. "First_Last.xml"
					// splits into First and Last, giving the key "Last, First".
					string[] idParts = file.Replace("_", " ").Replace(".xml", "").Split(' ');
					string lastFirst = idParts[1] + ", " + idParts[0];
					if (!profileList.ContainsKey(lastFirst)) profileList.Add(lastFirst, file);
				}
			}
			foreach (string name in profileList.Keys) lstProfiles.Items.Add(name);
		}

		public void SetMode(Mode mode)
		{
			i_mode = mode;
			if (mode == Mode.modify) {
				this.Text = "Modify Profile";
				btnOK.Text = "Modify";
			} else {
				this.Text = "Delete Profile";
				btnOK.Text = "Delete";
			}
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (lstProfiles.SelectedItem == null) return;
			string name = (string)lstProfiles.SelectedItem;
			// The stored file name, not the shown name, is what the Profile is built from.
			Profile profile = new Profile((string)profileList[name]);
			if (i_mode == Mode.modify) {
				// The selector closes with the editor, so the menu is rebuilt after the edits.
				ProfileEditor pe = new ProfileEditor(profile);
				pe.Closed += new EventHandler(this.pe_Closed);
				this.Hide();
				pe.Show();
			} else if (MessageBox.Show("Delete the profile of " + name + "?", "Delete Profile", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
				// After a deletion the selector closes; answering No leaves it open for another
				// choice.
				profile.RemoveProfile();
				this.Close();
			}
		}

		private void pe_Closed(object sender, EventArgs e)
		{
			this.Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void InitializeComponent()
		{
			this.lstProfiles = new System.Windows.Forms.ListBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lstProfiles
			// 
			this.lstProfiles.Location = new System.Drawing.Point(8, 8);
			this.lstProfiles.Name = "lstProfiles";
			this.lstProfiles.Size = new System.Drawing.Size(264, 160);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(116, 176);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(197, 176);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// ProfileSelector
			// 
			this.BackColor = ColorFactory.Color1;
			this.ClientSize = new System.Drawing.Size(280, 208);
			this.Controls.Add(this.lstProfiles);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Name = "ProfileSelector";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
