/*
 * Builds one result row from an AmazonItem at construction and keeps that item so listeners can
 * read it back through Item. Clicks on the two buttons are passed on through AddToCartClicked and
 * MoreDetailsClicked with the original sender and arguments. The variations line stays hidden
 * until SetVariationItem is called.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Utilities;

namespace CleanUI
{
	/// <summary>
	/// One entry of the result list: image, title, creator, description and price, with an Add to
	/// Cart and a More Details button. Both buttons are direct children, so handlers reach this
	/// control through the sender's Parent.
	/// </summary>
	public class AmazonItemControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.PictureBox picItem;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblAuthor;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Label lblPrice;
		private System.Windows.Forms.Label lblVariations;
		private System.Windows.Forms.Button btnAddToCart;
		private System.Windows.Forms.Button btnMoreDetails;

		public event EventHandler AddToCartClicked;
		public event EventHandler MoreDetailsClicked;

		private AmazonItem i_item;
		public AmazonItem Item
		{
			get { return i_item; }
		}

		public AmazonItemControl(AmazonItem item)
		{
			InitializeComponent();
			i_item = item;
			lblTitle.Text = item.ShortTitle;
			lblAuthor.Text = item.Author;
			lblDescription.Text = item.Description;
			lblPrice.Text = item.FormattedPrice;
			// Without an image URL the picture box stays empty; with one, ImageLocation makes it
			// load the picture from that location.
			if (item.ImageURL != null) picItem.ImageLocation = item.ImageURL;
		}

		/// <summary>
		/// Marks the item as one that comes in several variations.
		/// </summary>
		public void SetVariationItem()
		{
			// Reads NumVariations at call time, e.g. 3 gives "Available in 3 variations".
			lblVariations.Text = "Available in " + i_item.NumVariations + " variations";
			lblVariations.Visible = true;
		}

		private void InitializeComponent()
		{
			this.picItem = new System.Windows.Forms.PictureBox();
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblAuthor = new System.Windows.Forms.Label();
			this.lblDescription = new System.Windows.Forms.Label();
			this.lblPrice = new System.Windows.Forms.Label();
			this.lblVariations = new System.Windows.Forms.Label();
			this.btnAddToCart = new System.Windows.Forms.Button();
			this.btnMoreDetails = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// picItem
			// 
			this.picItem.Location = new System.Drawing.Point(8, 8);
			this.picItem.Name = "picItem";
			this.picItem.Size = new System.Drawing.Size(60, 80);
			this.picItem.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			// 
			// lblTitle
			// 
			this.lblTitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lblTitle.Font = new System.Drawing.Font("Verdana", 11F, System.Drawing.FontStyle.Bold);
			this.lblTitle.ForeColor = ColorFactory.Darkest;
			this.lblTitle.Location = new System.Drawing.Point(76, 8);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(360, 20);
			// 
			// lblAuthor
			// 
			this.lblAuthor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lblAuthor.Font = new System.Drawing.Font("Verdana", 9F);
			this.lblAuthor.Location = new System.Drawing.Point(76, 30);
			this.lblAuthor.Name = "lblAuthor";
			this.lblAuthor.Size = new System.Drawing.Size(360, 16);
			// 
			// lblDescription
			// 
			this.lblDescription.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.lblDescription.Font = new System.Drawing.Font("Verdana", 8F);
			this.lblDescription.Location = new System.Drawing.Point(76, 48);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(260, 44);
			// 
			// lblPrice
			// 
			this.lblPrice.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblPrice.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
			this.lblPrice.ForeColor = ColorFactory.Color2;
			this.lblPrice.Location = new System.Drawing.Point(344, 48);
			this.lblPrice.Name = "lblPrice";
			this.lblPrice.Size = new System.Drawing.Size(96, 20);
			this.lblPrice.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblVariations
			// 
			this.lblVariations.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Italic);
			this.lblVariations.Location = new System.Drawing.Point(76, 94);
			this.lblVariations.Name = "lblVariations";
			this.lblVariations.Size = new System.Drawing.Size(200, 16);
			this.lblVariations.Visible = false;
			// 
			// btnAddToCart
			// 
			this.btnAddToCart.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnAddToCart.Location = new System.Drawing.Point(280, 92);
			this.btnAddToCart.Name = "btnAddToCart";
			this.btnAddToCart.Size = new System.Drawing.Size(80, 23);
			this.btnAddToCart.Text = "Add to Cart";
			this.btnAddToCart.Click += new System.EventHandler(this.btnAddToCart_Click);
			// 
			// btnMoreDetails
			// 
			this.btnMoreDetails.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnMoreDetails.Location = new System.Drawing.Point(364, 92);
			this.btnMoreDetails.Name = "btnMoreDetails";
			this.btnMoreDetails.Size = new System.Drawing.Size(80, 23);
			this.btnMoreDetails.Text = "More Details";
			this.btnMoreDetails.Click += new System.EventHandler(this.btnMoreDetails_Click);
			// 
			// AmazonItemControl
			// 
			this.BackColor = ColorFactory.Color1;
			this.Font = new System.Drawing.Font("Verdana", 8F);
			this.ForeColor = System.Drawing.Color.Black;
			this.Controls.Add(this.picItem);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.lblAuthor);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.lblPrice);
			this.Controls.Add(this.lblVariations);
			this.Controls.Add(this.btnAddToCart);
			this.Controls.Add(this.btnMoreDetails);
			this.Name = "AmazonItemControl";
			this.Size = new System.Drawing.Size(448, 122);
			this.ResumeLayout(false);
		}

		private void btnAddToCart_Click(object sender, EventArgs e)
		{
			// Raised only when a listener is attached; with none, the click does nothing.
			if (AddToCartClicked != null) AddToCartClicked(sender, e);
		}

		private void btnMoreDetails_Click(object sender, EventArgs e)
		{
			// Same pattern as Add to Cart: no listener means the click is dropped.
			if (MoreDetailsClicked != null) MoreDetailsClicked(sender, e);
		}
	}
}
