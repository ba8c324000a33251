/*
 * Works on whatever Profile and CategoryName have been assigned, and both must be set before Add
 * or Remove is used. Add and Remove change the profile through AddSearch and RemoveSearch.
 * ListChanged then reloads the list from the profile's stored keywords, so after each edit the
 * list shows what the profile holds, not what was typed.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Utilities;

namespace CleanUI
{
	/// <summary>
	/// Edits the keywords of one profile category: a text box with Add, a list with Remove. Each
	/// change goes straight into the profile and raises listChanged.
	/// </summary>
	public class KeywordListMaker : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.TextBox txtKeyword;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.ListBox lstKeywords;
		private System.Windows.Forms.Button btnRemove;

		public event EventHandler listChanged;

		private string i_categoryName;
		public string CategoryName
		{
			get { return i_categoryName; }
			set { i_categoryName = value; }
		}

		public string HeaderText
		{
			get { return lblHeader.Text; }
			set { lblHeader.Text = value; }
		}

		private Profile i_profile;
		public Profile Profile
		{
			get { return i_profile; }
			set { i_profile = value; }
		}

		public KeywordListMaker()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Fills the list with the given keywords; null leaves it empty.
		/// </summary>
		public void ResetSearchTerms(ArrayList keywords)
		{
			lstKeywords.Items.Clear();
			// Only the list changes here; the profile and listChanged are left alone.
			if (keywords != null) lstKeywords.Items.AddRange(keywords.ToArray());
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			string keyword = txtKeyword.Text.Trim();
			// Blank or all-space input is ignored and never reaches the profile.
			if (keyword.Length == 0) return;
			i_profile.AddSearch(i_categoryName, keyword);
			txtKeyword.Text = "";
			ListChanged();
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			// With nothing selected there is nothing to remove, so no event fires.
			if (lstKeywords.SelectedItem == null) return;
			i_profile.RemoveSearch(i_categoryName, (string)lstKeywords.SelectedItem);
			ListChanged();
		}

		private void ListChanged()
		{
			ResetSearchTerms(i_profile.GetSearchKeywords(i_categoryName));
			// Listeners are told after the reload, so they see the updated list.
			if (listChanged != null) listChanged(this, EventArgs.Empty);
		}

		private void InitializeComponent()
		{
			this.lblHeader = new System.Windows.Forms.Label();
			this.txtKeyword = new System.Windows.Forms.TextBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.lstKeywords = new System.Windows.Forms.ListBox();
			this.btnRemove = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblHeader
			// 
			this.lblHeader.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lblHeader.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold);
			this.lblHeader.Location = new System.Drawing.Point(4, 4);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(272, 18);
			// 
			// txtKeyword
			// 
			this.txtKeyword.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.txtKeyword.Location = new System.Drawing.Point(4, 26);
			this.txtKeyword.Name = "txtKeyword";
			this.txtKeyword.Size = new System.Drawing.Size(192, 20);
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnAdd.Location = new System.Drawing.Point(200, 24);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(76, 23);
			this.btnAdd.Text = "Add";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// lstKeywords
			// 
			this.lstKeywords.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lstKeywords.Location = new System.Drawing.Point(4, 52);
			this.lstKeywords.Name = "lstKeywords";
			this.lstKeywords.Size = new System.Drawing.Size(192, 82);
			// 
			// btnRemove
			// 
			this.btnRemove.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnRemove.Location = new System.Drawing.Point(200, 52);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(76, 23);
			this.btnRemove.Text = "Remove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// KeywordListMaker
			// 
			this.Controls.Add(this.lblHeader);
			this.Controls.Add(this.txtKeyword);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.lstKeywords);
			this.Controls.Add(this.btnRemove);
			this.Name = "KeywordListMaker";
			this.Size = new System.Drawing.Size(280, 140);
			this.ResumeLayout(false);
		}
	}
}
