/*
 * Fills the category list from the Communicator's SearchIndices and selects the first entry, so a
 * category is chosen from the start. Search, or Enter through AcceptButton, passes the keyword
 * text as typed, untrimmed and possibly empty, and then closes the dialog.
 */
using System;
using System.Windows.Forms;
using Utilities;

namespace CleanUI
{
	/// <summary>
	/// Asks for keywords and a search category; Search raises SearchItemClicked with the
	/// category's index value.
	/// </summary>
	public class SearchDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblKeyword;
		private System.Windows.Forms.TextBox txtKeyword;
		private System.Windows.Forms.Label lblCategory;
		private System.Windows.Forms.ComboBox cboCategory;
		private System.Windows.Forms.Button btnSearch;

		public event SearchHandler SearchItemClicked;

		public SearchDialog()
		{
			InitializeComponent();
			// The list shows each index's DisplayValue (SearchIndex.ToString).
			cboCategory.Items.AddRange(Communicator.getInstance().SearchIndices);
			cboCategory.SelectedIndex = 0;
		}

		private void btnSearch_Click(object sender, EventArgs e)
		{
			// SelectedItem is the SearchIndex object itself, and the search uses its IndexValue
			// rather than the shown text.
			string index = ((SearchIndex)cboCategory.SelectedItem).IndexValue;
			if (SearchItemClicked != null) SearchItemClicked(txtKeyword.Text, index);
			this.Close();
		}

		private void InitializeComponent()
		{
			this.lblKeyword = new System.Windows.Forms.Label();
			this.txtKeyword = new System.Windows.Forms.TextBox();
			this.lblCategory = new System.Windows.Forms.Label();
			this.cboCategory = new System.Windows.Forms.ComboBox();
			this.btnSearch = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblKeyword
			// 
			this.lblKeyword.Location = new System.Drawing.Point(8, 12);
			this.lblKeyword.Name = "lblKeyword";
			this.lblKeyword.Size = new System.Drawing.Size(72, 18);
			this.lblKeyword.Text = "Keywords:";
			// 
			// txtKeyword
			// 
			this.txtKeyword.Location = new System.Drawing.Point(84, 10);
			this.txtKeyword.Name = "txtKeyword";
			this.txtKeyword.Size = new System.Drawing.Size(200, 20);
			// 
			// lblCategory
			// 
			this.lblCategory.Location = new System.Drawing.Point(8, 40);
			this.lblCategory.Name = "lblCategory";
			this.lblCategory.Size = new System.Drawing.Size(72, 18);
			this.lblCategory.Text = "Category:";
			// 
			// cboCategory
			// 
			this.cboCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCategory.Location = new System.Drawing.Point(84, 38);
			this.cboCategory.MaxDropDownItems = 20;
			this.cboCategory.Name = "cboCategory";
			this.cboCategory.Size = new System.Drawing.Size(200, 21);
			// 
			// btnSearch
			// 
			this.btnSearch.Location = new System.Drawing.Point(209, 68);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(75, 23);
			this.btnSearch.Text = "Search";
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// SearchDialog
			// 
			this.AcceptButton = this.btnSearch;
			this.BackColor = ColorFactory.Color1;
			this.ClientSize = new System.Drawing.Size(292, 100);
			this.Controls.Add(this.lblKeyword);
			this.Controls.Add(this.txtKeyword);
			this.Controls.Add(this.lblCategory);
			this.Controls.Add(this.cboCategory);
			this.Controls.Add(this.btnSearch);
			this.Name = "SearchDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Search for other items";
			this.ResumeLayout(false);
		}
	}
}
