/*
 * Shows the remote cart as a list of item controls with a running total, and lets the user
 * recalculate quantities, clear the cart or check out in the default browser. The constructor
 * copies the purchase URL and identifiers from the shared ShoppingCart once, and later requests
 * from this form use those copies. LoadCart fetches the cart XML through GetCart and adds one item
 * control per CartItem and SavedForLaterItem. It then switches between the item panels and the
 * empty-cart panel and sums the line prices. LoadCart only adds controls, so callers dispose and
 * clear panel1 before reloading.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using Utilities;

namespace CleanUI
{
	/// <summary>
	/// Summary description for ShoppingCartForm.
	/// </summary>
	public class ShoppingCartForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnCheckOut;
		private System.ComponentModel.Container components = null;
		private string i_purchaseURL;
		private string i_CartID;
		private System.Windows.Forms.Button btnClearCart;
		private System.Windows.Forms.Button btnUpdateCart;
		private System.Windows.Forms.Panel panel1;
		private string i_HMAC;
		private System.Windows.Forms.Label lblTotal;
		private string i_AssociateID;
		private System.Windows.Forms.Label lblTotalPrice;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Panel pnlNoItems;
		private double i_totalPrice;

		/// <summary>
		/// Constructors
		/// </summary>
		public ShoppingCartForm()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			ShoppingCart cart = ShoppingCart.getShoppingCart();

			i_purchaseURL = cart.PurchaseURL;
			i_CartID = cart.CartID;
			i_HMAC = cart.CartHMAC;
			i_AssociateID = cart.AssociateID;
				
			// GetCart rethrows after its message box, so a failed fetch propagates out of the
			// constructor.
			LoadCart();
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnCheckOut = new System.Windows.Forms.Button();
			this.btnClearCart = new System.Windows.Forms.Button();
			this.btnUpdateCart = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblTotal = new System.Windows.Forms.Label();
			this.lblTotalPrice = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.pnlNoItems = new System.Windows.Forms.Panel();
			this.btnClose = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.pnlButtons.SuspendLayout();
			this.pnlNoItems.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCheckOut
			// 
			this.btnCheckOut.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnCheckOut.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnCheckOut.Location = new System.Drawing.Point(352, 72);
			this.btnCheckOut.Name = "btnCheckOut";
			this.btnCheckOut.Size = new System.Drawing.Size(75, 23);
			this.btnCheckOut.TabIndex = 0;
			this.btnCheckOut.Text = "Check Out";
			this.btnCheckOut.Click += new System.EventHandler(this.btnCheckOut_Click);
			// 
			// btnClearCart
			// 
			this.btnClearCart.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.btnClearCart.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClearCart.Location = new System.Drawing.Point(16, 72);
			this.btnClearCart.Name = "btnClearCart";
			this.btnClearCart.Size = new System.Drawing.Size(88, 23);
			this.btnClearCart.TabIndex = 1;
			this.btnClearCart.Text = "Clear All Items";
			this.btnClearCart.Click += new System.EventHandler(this.btnClearCart_Click);
			// 
			// btnUpdateCart
			// 
			this.btnUpdateCart.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnUpdateCart.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnUpdateCart.Location = new System.Drawing.Point(352, 8);
			this.btnUpdateCart.Name = "btnUpdateCart";
			this.btnUpdateCart.Size = new System.Drawing.Size(75, 23);
			this.btnUpdateCart.TabIndex = 2;
			this.btnUpdateCart.Text = "Recalculate";
			this.btnUpdateCart.Click += new System.EventHandler(this.btnUpdateCart_Click);
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.panel1.AutoScroll = true;
			this.panel1.Location = new System.Drawing.Point(8, 8);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(432, 319);
			this.panel1.TabIndex = 3;
			// 
			// lblTotal
			// 
			this.lblTotal.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.lblTotal.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblTotal.Font = new System.Drawing.Font("Verdana", 12F);
			this.lblTotal.ForeColor = CleanUI.ColorFactory.Color2;
			this.lblTotal.Location = new System.Drawing.Point(272, 40);
			this.lblTotal.Name = "lblTotal";
			this.lblTotal.Size = new System.Drawing.Size(56, 23);
			this.lblTotal.TabIndex = 4;
			this.lblTotal.Text = "Total:";
			// 
			// lblTotalPrice
			// 
			this.lblTotalPrice.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.lblTotalPrice.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblTotalPrice.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold);
			this.lblTotalPrice.ForeColor = CleanUI.ColorFactory.Color2;
			this.lblTotalPrice.Location = new System.Drawing.Point(320, 40);
			this.lblTotalPrice.Name = "lblTotalPrice";
			this.lblTotalPrice.Size = new System.Drawing.Size(112, 23);
			this.lblTotalPrice.TabIndex = 5;
			this.lblTotalPrice.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label1.ForeColor = CleanUI.ColorFactory.Color5;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(248, 64);
			this.label1.TabIndex = 6;
			this.label1.Text = @"Note: Calculated price does not reflect shipping and taxes.  Because of this, when completing your order with Amazon, your total may differ from what we are displaying here.";
			// 
			// pnlButtons
			// 
			this.pnlButtons.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.pnlButtons.Controls.Add(this.btnCheckOut);
			this.pnlButtons.Controls.Add(this.btnClearCart);
			this.pnlButtons.Controls.Add(this.btnUpdateCart);
			this.pnlButtons.Controls.Add(this.lblTotal);
			this.pnlButtons.Controls.Add(this.label1);
			this.pnlButtons.Controls.Add(this.lblTotalPrice);
			this.pnlButtons.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.pnlButtons.Location = new System.Drawing.Point(8, 327);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(432, 120);
			this.pnlButtons.TabIndex = 7;
			// 
			// pnlNoItems
			// 
			this.pnlNoItems.Controls.Add(this.btnClose);
			this.pnlNoItems.Controls.Add(this.label2);
			this.pnlNoItems.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlNoItems.Location = new System.Drawing.Point(0, 0);
			this.pnlNoItems.Name = "pnlNoItems";
			this.pnlNoItems.Size = new System.Drawing.Size(448, 100);
			this.pnlNoItems.TabIndex = 8;
			// 
			// btnClose
			// 
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btnClose.Location = new System.Drawing.Point(189, 77);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// label2
			// 
			this.label2.Dock = System.Windows.Forms.DockStyle.Top;
			this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label2.Font = new System.Drawing.Font("Tahoma", 11.25F);
			this.label2.ForeColor = CleanUI.ColorFactory.Color2;
			this.label2.Location = new System.Drawing.Point(0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(448, 64);
			this.label2.TabIndex = 0;
			this.label2.Text = "There are currently no items in your Cart.";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ShoppingCartForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = CleanUI.ColorFactory.Color1;
			this.ClientSize = new System.Drawing.Size(448, 453);
			this.Controls.Add(this.pnlNoItems);
			this.Controls.Add(this.pnlButtons);
			this.Controls.Add(this.panel1);
			this.MinimumSize = new System.Drawing.Size(456, 304);
			this.Name = "ShoppingCartForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Your Shopping Cart";
			this.pnlButtons.ResumeLayout(false);
			this.pnlNoItems.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Get the cart from amazon an load into the panel
		/// </summary>
		private void LoadCart()
		{
			string response = GetCart();
			i_totalPrice=0;
			XmlDocument xdCart = new XmlDocument();
			xdCart.LoadXml(response);
			XmlNodeList xnlCartItems = xdCart.GetElementsByTagName("CartItem");
			XmlNodeList xnlSaveItems = xdCart.GetElementsByTagName("SavedForLaterItem");

			if((xnlCartItems.Count>0)||(xnlSaveItems.Count>0))
			{
				//have items, hide the <no items> panel and show the normal ones
				panel1.Visible=true;
				pnlButtons.Visible=true;
				pnlNoItems.Visible=false;
			}
			else
			{
				//no items, show the <no items> panel
				panel1.Visible=false;
				pnlButtons.Visible=false;
				pnlNoItems.Visible=true;
			}

			// Docked controls stack so that the last one added sits on top. Walking backwards
			// therefore puts the first CartItem at the top, and the saved items, added afterwards,
			// appear above all cart items.
			for(int i=xnlCartItems.Count-1;i>=0;i--)
			{
				ShoppingCartItemControl sciControl = new ShoppingCartItemControl(xnlCartItems.Item(i));
				sciControl.Dock = DockStyle.Top;
				panel1.Controls.Add(sciControl);
			}

			for(int i=xnlSaveItems.Count-1;i>=0;i--)
			{
				// Saved-for-later entries get a fixed quantity of 1, so each adds its unit price
				// once to the total.
				ShoppingCartItemControl sciControl = new ShoppingCartItemControl(xnlSaveItems.Item(i),1);
				sciControl.Dock = DockStyle.Top;
				panel1.Controls.Add(sciControl);
			}

			for(int i = 0; i<panel1.Controls.Count;i++)
			{
				// Every child of panel1 is cast to ShoppingCartItemControl. Items of 19.99 and 2 ×
				// 5.00 give 29.99, formatted as currency for the current culture.
				i_totalPrice += ((ShoppingCartItemControl)panel1.Controls[i]).LineItemPrice;
			}
			lblTotalPrice.Text = String.Format("{0:C}",i_totalPrice);
		}


		private string getDefaultBrowser()
		{
			string browser = string.Empty;
			Microsoft.Win32.RegistryKey key = null;
			try 
			{
				// The default value of the HTTP open command under HKEY_CLASSES_ROOT is
				// lowercased, stripped of quotes and cut back to the executable path.
				key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"HTTP\shell\open\command", false);  
				//trim off quotes  
				browser = key.GetValue(null).ToString().ToLower().Replace("\"", "");  
				if (!browser.EndsWith("exe"))  
				{   //get rid of everything after the ".exe"   
					// The +4 keeps ".exe" itself: '"c:\apps\browser.exe" -url "%1"' becomes
					// 'c:\apps\browser.exe -url %1' after the quote strip, then
					// 'c:\apps\browser.exe'.
					browser = browser.Substring(0, browser.LastIndexOf(".exe") +4);  
				} 
			}
			finally 
			{
				// The key is closed even when reading it throws.
				if (key != null) key.Close();  
			}
			return browser;
		}


		/// <summary>
		/// Perform the checkout with amazon
		/// - Called on btnCheckout_click
		/// </summary>
		private void btnCheckOut_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process process = new System.Diagnostics.Process();
			process.StartInfo.FileName = getDefaultBrowser();
			// Embedded quotes become %22 so the whole URL stays one quoted argument, and a null
			// URL becomes an empty argument.
			process.StartInfo.Arguments = "\"" + (i_purchaseURL ?? "").Replace("\"", "%22") + "\"";
			process.Start();			
			process.Dispose();
			// Checkout only blanks the stored identifiers locally, then the form empties its list
			// and closes.
			ShoppingCart.getShoppingCart().ProcessCheckout();
			panel1.Controls.Clear();
			Close();

		}

		/// <summary>
		/// Gets the cart
		/// </summary>
		/// <returns></returns>
		private string GetCart()
		{
			Communicator com=Communicator.getInstance();
			string retStr = "";
			try
			{
				 retStr=com.GetCart(i_CartID,i_HMAC,i_AssociateID);
			}
			catch(Exception e)
			{
				MessageBox.Show("An error occured\n ("+e.Message+")\n"+e.StackTrace+"."); 
				// Rethrowing after the message lets LoadCart and the constructor stop instead of
				// parsing an empty response.
				throw;
			}
			return retStr;
		}

        #region Event Handlers
		/// <summary>
		/// Clear the Cart 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnClearCart_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show("Are you sure you want to clear everything from your cart?", "Shopping Cart",MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.Yes)
				ClearCart(); 
		}
		
		/// <summary>
		/// Clear the Cart
		/// </summary>
		private void ClearCart()
		{
			ShoppingCart.getShoppingCart().ClearCart();
			// The removed lines are disposed, so their handles and fonts do not pile up.
			for(int i=panel1.Controls.Count-1; i>=0; i--) panel1.Controls[i].Dispose();
			panel1.Controls.Clear();
			LoadCart();
		}

		#region Update Cart

		/// <summary>
		/// Create Modification list
		/// </summary>
		/// <returns></returns>
		private string BuildModList()
		{
			string modList = "";
			
			for(int i=0; i<panel1.Controls.Count;i++)
			{
				string id = ((ShoppingCartItemControl)panel1.Controls[i]).CartItemId;
				int qty = ((ShoppingCartItemControl)panel1.Controls[i]).Quantity;
				// Indices follow panel1's control order. Two items give
				// "&Item.0.CartItemId=A&Item.0.Quantity=2&Item.1.CartItemId=B&Item.1.Quantity=1".
				// Quantity parses the text box, so non-integer text throws here before any request
				// is sent.
				modList += "&Item." + i.ToString() + ".CartItemId="+id+"&Item."+i.ToString()+".Quantity="+qty.ToString();
			}

			return modList;
		}

		/// <summary>
		/// Button Click for <code>Modify Quantity</code>
		/// </summary>
		private void btnUpdateCart_Click(object sender, System.EventArgs e)
		{
			string modList = BuildModList();
			Communicator com=Communicator.getInstance();
			try
			{
				 com.ModifyCart(i_CartID, i_HMAC, i_AssociateID, modList);
				// The list is rebuilt only after ModifyCart returns; on failure the edited
				// controls stay and the error is rethrown.
				for(int i=panel1.Controls.Count-1; i>=0; i--) panel1.Controls[i].Dispose();
				panel1.Controls.Clear();
				LoadCart();
			}
			catch(Exception ex)
			{
				MessageBox.Show("An error occured\n ("+ex.Message+")\n"+ex.StackTrace+"."); 
				throw;
			}
		}
		#endregion

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			//just close, nothing needs to be done with the cart
			this.Close();
		}
        #endregion

		
	}
}
