/*
 * Drives the shopping cart through its window. Items are added by ASIN, with each confirmation box
 * answered, and the cart form is read back through its named controls. Every test shares the one
 * cart that ShoppingCart.getShoppingCart returns, so each sees what earlier ones left in it.
 * RefusedFirstItemIsNotReportedAsAdded calls ProcessCheckout before adding its item.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using CleanUI;
using Utilities;
using Xunit;

namespace Tests
{
	public class CartTests
	{
		static void Add(string asin)
		{
			AmazonItem item = AmazonItem.CreateAmazonItem(asin);
			// AddToCart shows a message box. The add therefore runs inside Ui.Answering, which
			// presses OK; without it the call would wait on the modal box.
			Ui.Answering(DialogResult.OK, () => ShoppingCart.getShoppingCart().AddToCart(item));
		}

		static double Total(ShoppingCartForm form)
		{
			double total = 0;
			// Sums LineItemPrice over the controls of panel1. The cast requires every control
			// there to be a ShoppingCartItemControl.
			foreach (ShoppingCartItemControl line in Ui.Find<Panel>(form, "panel1").Controls) total += line.LineItemPrice;
			return total;
		}

		[Fact]
		public void CartListsRecalculatesAndClears()
		{
			Add("B000000001");
			Add("B000000002");
			ShoppingCartForm form = new ShoppingCartForm();
			form.Show();
			Panel lines = Ui.Find<Panel>(form, "panel1");
			Assert.Equal(2, lines.Controls.Count);
			Assert.Equal(String.Format("{0:C}", 14.99 + 12.99), Ui.Find<Label>(form, "lblTotalPrice").Text);

			ShoppingCartItemControl first = (ShoppingCartItemControl)lines.Controls[0];
			double unit = first.LineItemPrice;
			// Quantity 3 adds two more units of the first line. For example, if that line is
			// 14.99, the total 27.98 becomes 27.98 + 29.98 = 57.96.
			double expected = Total(form) + 2 * unit;
			Ui.Find<TextBox>(first, "tbQty").Text = "3";
			Ui.Find<Button>(form, "btnUpdateCart").PerformClick();
			Assert.Equal(String.Format("{0:C}", expected), Ui.Find<Label>(form, "lblTotalPrice").Text);

			// A cart whose HMAC does not match is refused and shows no items.
			ShoppingCart cart = ShoppingCart.getShoppingCart();
			string hmac = cart.CartHMAC;
			// A newly opened form refuses the cart while CartHMAC is wrong. The value is restored
			// straight after, so the clear step and later tests see the cart as before.
			cart.CartHMAC = "wrong";
			ShoppingCartForm refused = new ShoppingCartForm();
			refused.Show();
			Assert.True(Ui.Find<Panel>(refused, "pnlNoItems").Visible);
			cart.CartHMAC = hmac;
			refused.Close();

			// Clearing asks for confirmation, which is answered Yes.
			Ui.Answering(DialogResult.Yes, () => Ui.Find<Button>(form, "btnClearCart").PerformClick());
			Assert.Empty(lines.Controls);
			Assert.True(Ui.Find<Panel>(form, "pnlNoItems").Visible);
			form.Close();
		}

		[Fact]
		public void CheckOutOpensPurchaseAddressInBrowser()
		{
			Add("M000000002");
			ShoppingCartForm form = new ShoppingCartForm();
			form.Show();
			Ui.Find<Button>(form, "btnCheckOut").PerformClick();
			Assert.Contains("aws-merge.html?cart-id=", Browsed());
			// Check-out hands the purchase address to the browser and leaves the cart ID empty.
			Assert.Equal("", ShoppingCart.getShoppingCart().CartID);
		}

		[Fact]
		public void RefusedFirstItemIsNotReportedAsAdded()
		{
			ShoppingCart.getShoppingCart().ProcessCheckout();
			AmazonItem refused = new AmazonItem();
			refused.Asin = "NOSUCHITEM";
			// The error is the only message: no "Item has been added" follows it.
			Assert.Equal(1, Ui.Answering(DialogResult.OK, () => ShoppingCart.getShoppingCart().AddToCart(refused)));
			Assert.Equal("", ShoppingCart.getShoppingCart().PurchaseURL);
		}

		/// <summary>What the browser stand-in of stubs/ was given, once it has written it.</summary>
		public static string Browsed()
		{
			// The log path climbs four folders from the test binaries. Polling up to 50 times at
			// 100 ms waits about five seconds for the file, which is written after the click
			// returns.
			string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/browser.log");
			for (int i = 0; i < 50 && !File.Exists(log); i++) Thread.Sleep(100);
			string text = File.ReadAllText(log);
			// Deleting the log makes the next call wait for a fresh write.
			File.Delete(log);
			return text;
		}
	}
}
