/*
 * Renders one cart line, with title, unit price, an editable quantity and the line total, filled
 * from an XML item node. The first constructor reads Title, Quantity, Price and CartItemId from
 * the node's direct children. The second constructor takes the quantity as an argument and never
 * reads a Quantity child. LineItemPrice and Quantity reparse the text box on every read, so they
 * follow the user's edits.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

namespace CleanUI
{
	/// <summary>
	/// Summary description for ShoppingCartItemControl.
	/// </summary>
	public class ShoppingCartItemControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblPrice;
		private System.Windows.Forms.Label lblQty;
		private System.Windows.Forms.TextBox tbQty;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblLineItemPrice;
		private System.Windows.Forms.Label lblPriceValue;
		private double i_unitPrice;
		private string i_CartItemID;

		/// <summary>
		/// line item price
		/// </summary>
		public double LineItemPrice
		{
			// Quantity "3" at a unit price of 4.50 gives 13.5. Empty or non-numeric text makes
			// double.Parse throw a FormatException.
			get{return i_unitPrice*double.Parse(tbQty.Text);}
		}
		
		/// <summary>
		/// Cart Item ID
		/// </summary>
		public string CartItemId
		{
			get{return i_CartItemID;}
		}

		/// <summary>
		/// Quantity
		/// </summary>
		public int Quantity
		{
			// Unlike LineItemPrice, this needs a whole number: "2.5" works there but throws here.
			get{return int.Parse(tbQty.Text);}
		}


		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="productData">Product Data</param>
		public ShoppingCartItemControl(XmlNode productData)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			for(int i=0; i<productData.ChildNodes.Count;i++)
			{
				if(productData.ChildNodes.Item(i).Name == "Title")
					lblTitle.Text = GetShortTitle(productData.ChildNodes.Item(i).InnerText);
				if (productData.ChildNodes.Item(i).Name == "Quantity")
					tbQty.Text = productData.ChildNodes.Item(i).InnerText;
				if(productData.ChildNodes.Item(i).Name == "Price")
				{
					// The first child of Price holds the amount in hundredths, so "1999" yields
					// 19.99.
					i_unitPrice = double.Parse(productData.ChildNodes.Item(i).ChildNodes.Item(0).InnerText)/100;
					lblPriceValue.Text = String.Format("{0:C}",i_unitPrice);
				}
				if(productData.ChildNodes.Item(i).Name == "CartItemId")
					i_CartItemID = productData.ChildNodes.Item(i).InnerText;
			}

			// If no Quantity child filled the text box, it is still empty here and LineItemPrice
			// throws.
			lblLineItemPrice.Text = String.Format("{0:C}",LineItemPrice);
		}

		/// <summary>
		/// Constructor For Saved For Later Items
		/// </summary>
		/// <param name="productData"></param>
		public ShoppingCartItemControl(XmlNode productData, int qty)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			for(int i=0; i<productData.ChildNodes.Count;i++)
			{
				tbQty.Text = qty.ToString();
				if(productData.ChildNodes.Item(i).Name == "Title")
					lblTitle.Text = GetShortTitle(productData.ChildNodes.Item(i).InnerText);
				if(productData.ChildNodes.Item(i).Name == "Price")
				{
					i_unitPrice = double.Parse(productData.ChildNodes.Item(i).ChildNodes.Item(0).InnerText)/100;
					lblPriceValue.Text = String.Format("{0:C}",i_unitPrice);
				}
				if(productData.ChildNodes.Item(i).Name == "CartItemId")
					i_CartItemID = productData.ChildNodes.Item(i).InnerText;
			}

			lblLineItemPrice.Text = String.Format("{0:C}",LineItemPrice);
		}

		private string GetShortTitle(string title)
		{
			string separator = ":(";
            char[] separatorAsCharArray = separator.ToCharArray();

            // Split treats ':' and '(' as separate separators, so "Some Title: Subtitle
            // (Hardcover)" returns "Some Title" and "Name (Box)" returns "Name " with the space
            // kept. A title that starts with either character yields an empty string.
            string[] splitString = title.Split(separatorAsCharArray);

            return splitString[0];
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblPrice = new System.Windows.Forms.Label();
			this.lblQty = new System.Windows.Forms.Label();
			this.tbQty = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblLineItemPrice = new System.Windows.Forms.Label();
			this.lblPriceValue = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.lblTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblTitle.Font = new System.Drawing.Font("Franklin Gothic Medium", 14.25F);
			this.lblTitle.Location = new System.Drawing.Point(8, 8);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(440, 24);
			this.lblTitle.TabIndex = 0;
			// 
			// lblPrice
			// 
			this.lblPrice.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.lblPrice.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblPrice.Font = new System.Drawing.Font("Tahoma", 9F);
			this.lblPrice.Location = new System.Drawing.Point(152, 40);
			this.lblPrice.Name = "lblPrice";
			this.lblPrice.Size = new System.Drawing.Size(48, 16);
			this.lblPrice.TabIndex = 1;
			this.lblPrice.Text = "Price:";
			// 
			// lblQty
			// 
			this.lblQty.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.lblQty.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblQty.Font = new System.Drawing.Font("Tahoma", 9F);
			this.lblQty.Location = new System.Drawing.Point(272, 40);
			this.lblQty.Name = "lblQty";
			this.lblQty.Size = new System.Drawing.Size(24, 16);
			this.lblQty.TabIndex = 2;
			this.lblQty.Text = "Qty:";
			// 
			// tbQty
			// 
			this.tbQty.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.tbQty.Location = new System.Drawing.Point(304, 40);
			this.tbQty.Name = "tbQty";
			this.tbQty.Size = new System.Drawing.Size(40, 20);
			this.tbQty.TabIndex = 3;
			this.tbQty.Text = "";
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.panel1.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel1.Location = new System.Drawing.Point(8, 64);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(448, 3);
			this.panel1.TabIndex = 4;
			// 
			// lblLineItemPrice
			// 
			this.lblLineItemPrice.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.lblLineItemPrice.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblLineItemPrice.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lblLineItemPrice.Location = new System.Drawing.Point(352, 40);
			this.lblLineItemPrice.Name = "lblLineItemPrice";
			this.lblLineItemPrice.Size = new System.Drawing.Size(96, 16);
			this.lblLineItemPrice.TabIndex = 5;
			this.lblLineItemPrice.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			// 
			// lblPriceValue
			// 
			this.lblPriceValue.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.lblPriceValue.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblPriceValue.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lblPriceValue.Location = new System.Drawing.Point(200, 40);
			this.lblPriceValue.Name = "lblPriceValue";
			this.lblPriceValue.Size = new System.Drawing.Size(56, 16);
			this.lblPriceValue.TabIndex = 6;
			this.lblPriceValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// ShoppingCartItemControl
			// 
			this.BackColor = CleanUI.ColorFactory.Color4;
			this.Controls.Add(this.lblPriceValue);
			this.Controls.Add(this.lblLineItemPrice);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.tbQty);
			this.Controls.Add(this.lblQty);
			this.Controls.Add(this.lblPrice);
			this.Controls.Add(this.lblTitle);
			this.Name = "ShoppingCartItemControl";
			this.Size = new System.Drawing.Size(464, 72);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
