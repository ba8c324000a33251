/*
 * Keeps one shared shopping cart whose cart ID, HMAC and associate ID are persisted through
 * PreferenceManager, and calls Communicator to create, extend or clear the remote cart.
 * getShoppingCart hands out the shared instance, which loads the three values from preferences
 * when it is built. Each property setter writes to the store first and then reads the value back.
 * AddToCart parses the XML reply to capture the identifiers and the purchase URL. ClearCart and
 * ProcessCheckout blank the persisted values, so the next lookup starts from an empty cart.
 */
using System;
using System.Windows.Forms;
using System.Xml;

using Utilities;

namespace CleanUI
{
	/// <summary>
	/// Summary description for ShoppingCart.
	/// </summary>
	public class ShoppingCart
	{
		private static bool initiated = false;
		private static ShoppingCart scInstance;


		public static ShoppingCart getShoppingCart()
		{
			// A new instance is built on the first call and again whenever the cached cart ID is
			// empty, so a reset cart rereads preferences instead of keeping the old object;
			// PurchaseURL is not persisted and starts empty on each new instance.
			if(!initiated||scInstance.CartID.Length==0)
			{
				scInstance = new ShoppingCart();
				initiated = true;
			}

			return scInstance;
		}

		// Instance Members
		private string i_CartID="";
		private string i_CartHMAC="";
		private string i_CartAssociateID="";
		private string i_purchaseURL="";

		public string PurchaseURL
		{
			get{return i_purchaseURL;}
		}

		public string CartID
		{
			get{return i_CartID;}
			set
			{
				// The field keeps what the store returns after saving rather than the raw value,
				// so it matches what a later constructor would load.
				PreferenceManager.SaveValues("CartID",value);
				i_CartID=PreferenceManager.RetrieveValues("CartID");
			}
		}

		public string CartHMAC
		{
			get{return i_CartHMAC;}
			set
			{
				PreferenceManager.SaveValues("CartHMAC",value);
				i_CartHMAC=PreferenceManager.RetrieveValues("CartHMAC");
			}
		}
		
		public string AssociateID
		{
			get{return i_CartAssociateID;}
			set
			{
				PreferenceManager.SaveValues("AssociateID",value);
				i_CartAssociateID=PreferenceManager.RetrieveValues("AssociateID");
			}
		}


		private ShoppingCart()
		{
			i_CartAssociateID=PreferenceManager.RetrieveValues("AssociateID");
			i_CartHMAC=PreferenceManager.RetrieveValues("CartHMAC");
			i_CartID=PreferenceManager.RetrieveValues("CartID");

		}

		private void ResetCart()
		{
			// Going through the setters also blanks the persisted copies, and the empty cart ID
			// makes getShoppingCart build a new instance on its next call.
			CartID="";
			CartHMAC="";
			AssociateID="";
		}


		public void ProcessCheckout()
		{
			
			ResetCart();			
		}

		public void ClearCart()
		{
			Communicator com=Communicator.getInstance();
			try
			{
				com.ClearCart(CartID,CartHMAC,AssociateID);
				ResetCart();
			}
			catch (Exception e)
			{
				MessageBox.Show("An error occured\n ("+e.Message+")\n"+e.StackTrace+".");
				// Unlike AddToCart, failures here are shown and then rethrown, and ResetCart is
				// skipped, so the stored identifiers remain.
				throw;
			}

		}

		public void AddToCart(AmazonItem amazonItem)
		{
			// If we have not created a cart yet, we need to do that first, otherwise we just need to add the item we have
			if(CartID.Length==0)
			{
				Communicator com = Communicator.getInstance();
				try
				{
					string strReturn = com.CreateCart(amazonItem);
					XmlDocument xdReturn = new XmlDocument();
					xdReturn.LoadXml(strReturn);
					CartID  = xdReturn.GetElementsByTagName("CartId").Item(0).InnerText;					
					// The HMAC is stored with each plus sign already percent-encoded, so "ab+c" is
					// kept as "ab%2Bc".
					CartHMAC = xdReturn.GetElementsByTagName("HMAC").Item(0).InnerText.Replace("+","%2B");
					XmlNodeList xnlArgs = xdReturn.GetElementsByTagName("Argument");
					for(int i=0;i<xnlArgs.Count;i++)
					{
						// If several Argument elements are named AssociateTag, the last one wins;
						// if none is, the associate ID keeps its earlier value.
						if(xnlArgs.Item(i).Attributes["Name"].Value=="AssociateTag")
						{
							AssociateID = xnlArgs.Item(i).Attributes["Value"].Value;
						}
					}

					// The identifiers are already saved by this point, so a reply without
					// PurchaseURL still leaves a cart ID, and the next add takes the other branch.
					if(xdReturn.GetElementsByTagName("PurchaseURL").Count==0)
					{
						MessageBox.Show("An error occured adding this item to your cart.");
						return;
					}
					else
					{
						// Get the purchase url
						i_purchaseURL = xdReturn.GetElementsByTagName("PurchaseURL").Item(0).InnerText;
					}					
				}
				catch (Exception e)
				{
					MessageBox.Show("An error occured\n ("+e.Message+")\n"+e.StackTrace+".");
					// The error is reported and swallowed, and the success message at the end is
					// skipped.
					return;
				}
			
				
			}
			else
			{
				Communicator com=Communicator.getInstance();
				try
				{
					string strReturn=com.AddToCart(CartID, CartHMAC, amazonItem, AssociateID);
					XmlDocument xdReturn = new XmlDocument();
					xdReturn.LoadXml(strReturn);
					if(xdReturn.GetElementsByTagName("PurchaseURL").Count==0)
					{
						MessageBox.Show("An error occured adding this item to your shopping cart.");
						return;
					}
					else
					{
						i_purchaseURL = xdReturn.GetElementsByTagName("PurchaseURL").Item(0).InnerText;					
					}
				}
				catch (Exception e)
				{
					MessageBox.Show("An error occured\n ("+e.Message+")\n"+e.StackTrace+".");
					return;
				}				
			}
			
			MessageBox.Show("Item has been added to your cart. View cart to adjust quantities or checkout.");
		}
	}
}
