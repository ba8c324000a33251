/*
 * Builds its whole view in the constructor. It looks the item up by ASIN, falls back to the passed
 * item on null, merges a lookup reply into it and fills the controls once. Related items become
 * link labels stacked inside a group box. The left panel holds one BrowseCategoryDisplay, replaced
 * on each DisplayBrowseItems call. Each user action raises an event, but only when a listener is
 * attached.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using Utilities;

namespace CleanUI
{
	/// <summary>
	/// Full view of one item: the looked-up item with its image, price, rating, review, attributes
	/// and related items, a browse panel on the left and a link back to the result list.
	/// </summary>
	public class DetailedProductDisplay : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel pnlBrowse;
		private System.Windows.Forms.Panel pnlDetails;
		private System.Windows.Forms.LinkLabel llBack;
		private System.Windows.Forms.PictureBox picLarge;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.LinkLabel llAuthor;
		private System.Windows.Forms.Label lblPrice;
		private System.Windows.Forms.Label lblRating;
		private System.Windows.Forms.TextBox txtReview;
		private System.Windows.Forms.ListBox lstAttributes;
		private System.Windows.Forms.GroupBox grpRelated;

		public event ASINHandler RelatedItemsClicked;
		public event SearchHandler SearchItemClicked;
		public event BrowseHandler BrowseItemClicked;
		public event EventHandler ReturnToResults;

		/// <summary>
		/// The shopping panel's browse display; its SearchIndex is the current search category.
		/// </summary>
		public BrowseCategoryDisplay BCD;

		private AmazonItem i_item;

		public DetailedProductDisplay(Profile profile, AmazonItem item)
		{
			InitializeComponent();
			// The lookup reply is parsed twice; the Communicator's cache answers the second request.
			i_item = AmazonItem.CreateAmazonItem(item.Asin);
			if (i_item == null) i_item = item;
			XmlDocument doc = new XmlDocument();
			// With no resolver, loading does not fetch external resources such as DTDs named in
			// the reply.
			doc.XmlResolver = null;
			// A reply that is not well-formed XML makes LoadXml throw, so the control is never
			// finished.
			doc.LoadXml(Communicator.getInstance().ExecuteLookup(item.Asin));
			AmazonItem.CreateDetailedAmazonItem(i_item, doc.DocumentElement);
			ShowItem();
		}

		private void ShowItem()
		{
			lblTitle.Text = i_item.Title;
			llAuthor.Text = i_item.Author;
			lblPrice.Text = i_item.FormattedPrice;
			// A rating of zero or less leaves the label blank; e.g. 4 shows "Customer rating: 4 of
			// 5".
			if (i_item.Rating > 0) lblRating.Text = "Customer rating: " + i_item.Rating + " of 5";
			if (i_item.LargeImageURL != null) picLarge.ImageLocation = i_item.LargeImageURL;
			string review = i_item.EditorialReview != null ? i_item.EditorialReview : i_item.Description;
			// Removes anything between angle brackets, e.g. "<b>Great</b> read" becomes "Great
			// read", then trims.
			txtReview.Text = Regex.Replace(review, "<[^>]*>", "").Trim();
			if (i_item.AttribString != null) {
				// Attributes come as one '|'-separated string; empty pieces are skipped, e.g.
				// "a||b|" adds only a and b.
				foreach (string attribute in i_item.AttribString.Split('|')) {
					if (attribute.Length > 0) lstAttributes.Items.Add(attribute);
				}
			}
			int top = 20;
			// Each entry's key is the link text; its value goes into Tag and is later passed to
			// CreateAmazonItem.
			foreach (DictionaryEntry related in i_item.RelatedItems) {
				LinkLabel link = new LinkLabel();
				link.Text = (string)related.Key;
				link.Tag = related.Value;
				link.Location = new Point(8, top);
				link.Width = grpRelated.Width - 16;
				link.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
				link.LinkClicked += new LinkLabelLinkClickedEventHandler(this.related_LinkClicked);
				grpRelated.Controls.Add(link);
				top = link.Bottom + 2;
			}
			// The group grows to fit its links: with 23-pixel links, two links leave top at 70 and
			// give a height of 78, while no links give 28.
			grpRelated.Height = top + 8;
		}

		/// <summary>
		/// Shows the browse display of a node in the left panel, in the search index of BCD.
		/// </summary>
		public void DisplayBrowseItems(int browseNodeId, string description)
		{
			// Clearing first keeps a single browse display in the panel.
			pnlBrowse.Controls.Clear();
			// BCD must be set before this call, because its SearchIndex seeds the new display.
			BrowseCategoryDisplay bcd = new BrowseCategoryDisplay(BCD.SearchIndex);
			bcd.Category = description;
			bcd.CategoryID = browseNodeId;
			bcd.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			bcd.Top = 5;
			bcd.Left = 5;
			bcd.Width = pnlBrowse.Width - 10;
			bcd.BrowseClicked += new BrowseHandler(this.bcd_BrowseClicked);
			pnlBrowse.Controls.Add(bcd);
		}

		private void bcd_BrowseClicked(BrowseNodeItem node)
		{
			if (BrowseItemClicked != null) BrowseItemClicked(node);
		}

		private void related_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			AmazonItem related = AmazonItem.CreateAmazonItem((string)((LinkLabel)sender).Tag);
			if (related != null && RelatedItemsClicked != null) RelatedItemsClicked(related);
		}

		/// <summary>
		/// Searches the creator's name, the text after "Author: ", "Artist: " or "Director: ".
		/// </summary>
		private void llAuthor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// With no colon, IndexOf gives -1 and the whole text is used; "Director: X Y" gives "X
			// Y".
			string name = llAuthor.Text.Substring(llAuthor.Text.IndexOf(':') + 1).Trim();
			if (SearchItemClicked != null) SearchItemClicked(name, BCD.SearchIndex);
		}

		private void llBack_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (ReturnToResults != null) ReturnToResults(this, EventArgs.Empty);
		}

		private void InitializeComponent()
		{
			this.pnlBrowse = new System.Windows.Forms.Panel();
			this.pnlDetails = new System.Windows.Forms.Panel();
			this.llBack = new System.Windows.Forms.LinkLabel();
			this.picLarge = new System.Windows.Forms.PictureBox();
			this.lblTitle = new System.Windows.Forms.Label();
			this.llAuthor = new System.Windows.Forms.LinkLabel();
			this.lblPrice = new System.Windows.Forms.Label();
			this.lblRating = new System.Windows.Forms.Label();
			this.txtReview = new System.Windows.Forms.TextBox();
			this.lstAttributes = new System.Windows.Forms.ListBox();
			this.grpRelated = new System.Windows.Forms.GroupBox();
			this.pnlDetails.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlBrowse
			// 
			this.pnlBrowse.AutoScroll = true;
			this.pnlBrowse.BackColor = ColorFactory.Color15;
			this.pnlBrowse.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlBrowse.Name = "pnlBrowse";
			this.pnlBrowse.Size = new System.Drawing.Size(195, 408);
			// 
			// pnlDetails
			// 
			this.pnlDetails.AutoScroll = true;
			this.pnlDetails.BackColor = ColorFactory.Color1;
			this.pnlDetails.Controls.Add(this.llBack);
			this.pnlDetails.Controls.Add(this.picLarge);
			this.pnlDetails.Controls.Add(this.lblTitle);
			this.pnlDetails.Controls.Add(this.llAuthor);
			this.pnlDetails.Controls.Add(this.lblPrice);
			this.pnlDetails.Controls.Add(this.lblRating);
			this.pnlDetails.Controls.Add(this.txtReview);
			this.pnlDetails.Controls.Add(this.lstAttributes);
			this.pnlDetails.Controls.Add(this.grpRelated);
			this.pnlDetails.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlDetails.Name = "pnlDetails";
			// 
			// llBack
			// 
			this.llBack.Location = new System.Drawing.Point(8, 8);
			this.llBack.Name = "llBack";
			this.llBack.Size = new System.Drawing.Size(200, 18);
			this.llBack.Text = "<<< Back to results";
			this.llBack.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llBack_LinkClicked);
			// 
			// picLarge
			// 
			this.picLarge.Location = new System.Drawing.Point(8, 32);
			this.picLarge.Name = "picLarge";
			this.picLarge.Size = new System.Drawing.Size(150, 200);
			this.picLarge.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold);
			this.lblTitle.ForeColor = ColorFactory.Darkest;
			this.lblTitle.Location = new System.Drawing.Point(168, 32);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(420, 44);
			// 
			// llAuthor
			// 
			this.llAuthor.Location = new System.Drawing.Point(168, 80);
			this.llAuthor.Name = "llAuthor";
			this.llAuthor.Size = new System.Drawing.Size(420, 18);
			this.llAuthor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llAuthor_LinkClicked);
			// 
			// lblPrice
			// 
			this.lblPrice.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Bold);
			this.lblPrice.ForeColor = ColorFactory.Color2;
			this.lblPrice.Location = new System.Drawing.Point(168, 104);
			this.lblPrice.Name = "lblPrice";
			this.lblPrice.Size = new System.Drawing.Size(200, 20);
			// 
			// lblRating
			// 
			this.lblRating.Location = new System.Drawing.Point(168, 128);
			this.lblRating.Name = "lblRating";
			this.lblRating.Size = new System.Drawing.Size(300, 18);
			// 
			// txtReview
			// 
			this.txtReview.Location = new System.Drawing.Point(8, 240);
			this.txtReview.Multiline = true;
			this.txtReview.Name = "txtReview";
			this.txtReview.ReadOnly = true;
			this.txtReview.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtReview.Size = new System.Drawing.Size(580, 100);
			// 
			// lstAttributes
			// 
			this.lstAttributes.Location = new System.Drawing.Point(8, 348);
			this.lstAttributes.Name = "lstAttributes";
			this.lstAttributes.Size = new System.Drawing.Size(580, 95);
			// 
			// grpRelated
			// 
			this.grpRelated.Location = new System.Drawing.Point(8, 452);
			this.grpRelated.Name = "grpRelated";
			this.grpRelated.Size = new System.Drawing.Size(580, 40);
			this.grpRelated.Text = "Related items";
			// 
			// DetailedProductDisplay
			// 
			this.BackColor = ColorFactory.Color2;
			this.Controls.Add(this.pnlDetails);
			this.Controls.Add(this.pnlBrowse);
			this.Name = "DetailedProductDisplay";
			this.Size = new System.Drawing.Size(800, 520);
			this.pnlDetails.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
