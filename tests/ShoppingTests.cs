/*
 * Drives search, browse and product detail through MainScreen as a user would: menu clicks, the
 * SearchDialog, the ProfileShopping category box, and the clickable labels and links. Results
 * reads the ASINs from pnlItemList of the private currentProfileShopping field. History calls
 * OnPopup on the Search menu, as opening it would, before reading its entries. Each test builds
 * its own MainScreen and disposes of it at the end.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using CleanUI;
using Utilities;
using Xunit;

namespace Tests
{
	public class ShoppingTests
	{
		/// <summary>The ASINs of the result list, top to bottom.</summary>
		static ArrayList Results(MainScreen main)
		{
			Panel list = Ui.Find<Panel>(Ui.Field<ProfileShopping>(main, "currentProfileShopping"), "pnlItemList");
			ArrayList asins = new ArrayList();
			foreach (Control c in list.Controls) {
				AmazonItemControl aic = c as AmazonItemControl;
				// Inserting at the front reverses the panel's control order, giving top-to-bottom
				// order. Controls that are not AmazonItemControl are skipped.
				if (aic != null) asins.Insert(0, aic.Item.Asin);
			}
			return asins;
		}

		static void SearchFromDialog(MainScreen main, string keyword, string index)
		{
			// The dialog opens without being modal, so OpenForm can find it among the open forms.
			Ui.Menu(main.Menu.MenuItems[3], "Search for other items...").PerformClick();
			SearchDialog dialog = Ui.OpenForm<SearchDialog>();
			Ui.Find<TextBox>(dialog, "txtKeyword").Text = keyword;
			ComboBox categories = Ui.Find<ComboBox>(dialog, "cboCategory");
			foreach (SearchIndex si in categories.Items) {
				// Selects the SearchIndex with the matching IndexValue; with no match, the box
				// keeps its default.
				if (si.IndexValue == index) categories.SelectedItem = si;
			}
			Ui.Find<Button>(dialog, "btnSearch").PerformClick();
		}

		static ArrayList History(MainScreen main)
		{
			MenuItem search = main.Menu.MenuItems[3];
			Ui.Call(search, "OnPopup", EventArgs.Empty);
			ArrayList texts = new ArrayList();
			foreach (MenuItem item in search.MenuItems) texts.Add(item.Text);
			return texts;
		}

		[Fact]
		public void SearchListsResultsAndKeepsHistory()
		{
			MainScreen main = new MainScreen();
			SearchFromDialog(main, "star", "Blended");
			// The first item has variations; the items after it are still the page's own.
			Assert.Equal(new ArrayList { "T000000002", "B000000030", "D000000010" }, Results(main));
			// The Search menu holds its fixed entry, a separator, then past keywords.
			Assert.Equal(new ArrayList { "Search for other items...", "-", "star" }, History(main));

			// The category box runs the same search in another category.
			ProfileShopping shopping = Ui.Field<ProfileShopping>(main, "currentProfileShopping");
			ComboBox category = Ui.Find<ComboBox>(shopping, "comboBox1");
			foreach (SearchIndex si in category.Items) {
				if (si.IndexValue == "Books") category.SelectedItem = si;
			}
			// Choosing Books in the category box reruns "star" there, leaving only B000000030.
			Assert.Equal(new ArrayList { "B000000030" }, Results(main));

			SearchFromDialog(main, "harbor", "Books");
			SearchFromDialog(main, "star", "Blended");
			// Repeating "star" adds no second entry and does not move it, so the history stays in
			// first-search order.
			Assert.Equal(new ArrayList { "Search for other items...", "-", "star", "harbor" }, History(main));

			// A history entry reruns its keyword in its own category, Books for "harbor".
			Ui.Menu(main.Menu.MenuItems[3], "harbor").PerformClick();
			Assert.Equal(new ArrayList { "B000000001" }, Results(main));
			main.Dispose();
		}

		[Fact]
		public void HistoryKeepsSearchHistoryLengthEntries()
		{
			MainScreen main = new MainScreen();
			// Adds twelve distinct keywords, k0 to k11, then repeats k5. The queue keeps 10 and
			// drops k0 and k1, so k2 is oldest. Had the repeat been queued, k2 would have gone too
			// and k3 would head the queue.
			for (int i = 0; i < 12; i++) Ui.Call(main, "AddSearchToHistory", "k" + i, "Books");
			Ui.Call(main, "AddSearchToHistory", "k5", "Books");
			Queue history = Ui.Field<Queue>(main, "searchHistoryQueue");
			Assert.Equal(10, history.Count);
			Assert.Equal("k2", ((MenuItem)history.Peek()).Text);
			main.Dispose();
		}

		[Fact]
		public void BrowseListsNodeItemsAndPages()
		{
			MainScreen main = new MainScreen();
			MenuItem mystery = Ui.Menu(Ui.Menu(main.Menu.MenuItems[0], "Books"), "Mystery and Thrillers");
			// Selecting the node fills its submenu with child nodes such as Thrillers.
			mystery.PerformSelect();
			Assert.NotNull(Ui.Menu(mystery, "Thrillers"));

			mystery.PerformClick();
			// A node click lists the first page of ten items.
			Assert.Equal(10, Results(main).Count);
			ProfileShopping shopping = Ui.Field<ProfileShopping>(main, "currentProfileShopping");
			GroupBox side = (GroupBox)shopping.BCD.Controls[0];
			// The panel shows the clicked node's parent, the category, with the node's own nodes.
			Assert.Equal("Books", side.Text);

			// lblNext moves to page 2 and labels it "[Page 2]"; lblPrev then returns to the first
			// page of ten.
			Ui.Click(Ui.Find<Label>(shopping, "lblNext"));
			// Page 2 holds two items; the one without a price is left out.
			Assert.Equal(new ArrayList { "B000000011" }, Results(main));
			Assert.Equal("[Page 2]", Ui.Find<Label>(shopping, "lblPageNumber").Text);
			Ui.Click(Ui.Find<Label>(shopping, "lblPrev"));
			Assert.Equal(10, Results(main).Count);

			Label thrillers = null;
			foreach (Control c in side.Controls) {
				if (c.Text == "Thrillers") thrillers = (Label)c;
			}
			// Clicking a child node in the side box lists only its three items.
			Ui.Click(thrillers);
			Assert.Equal(new ArrayList { "B000000008", "B000000009", "B000000010" }, Results(main));
			main.Dispose();
		}

		[Fact]
		public void DetailsShowReviewRelatedItemsAndGoBack()
		{
			MainScreen main = new MainScreen();
			main.Show();
			SearchFromDialog(main, "silent harbor", "Books");
			ProfileShopping shopping = Ui.Field<ProfileShopping>(main, "currentProfileShopping");
			// Opens the detail view of the listed item, which is held in currentProduct.
			Ui.Find<Button>(shopping, "btnMoreDetails").PerformClick();

			DetailedProductDisplay details = Ui.Field<DetailedProductDisplay>(main, "currentProduct");
			Assert.True(details.Visible);
			Assert.Contains("decades-old crime", Ui.Find<TextBox>(details, "txtReview").Text);
			Assert.True(Ui.Find<ListBox>(details, "lstAttributes").Items.Contains("Number Of Pages:  352"));
			GroupBox related = Ui.Find<GroupBox>(details, "grpRelated");
			// Related items appear as link labels in grpRelated.
			Assert.Equal(2, related.Controls.Count);
			Assert.Equal("A Study in Ashes", related.Controls[0].Text);

			// Following a related link replaces currentProduct with that item's view.
			Ui.ClickLink((LinkLabel)related.Controls[0]);
			DetailedProductDisplay relatedView = Ui.Field<DetailedProductDisplay>(main, "currentProduct");
			Assert.Equal("A Study in Ashes", Ui.Find<Label>(relatedView, "lblTitle").Text);

			// The creator's name searches the current category.
			Ui.ClickLink(Ui.Find<LinkLabel>(relatedView, "llAuthor"));
			// The creator link searches Books for the name and returns both titles.
			Assert.Equal(new ArrayList { "B000000001", "B000000003" }, Results(main));

			Ui.Find<Button>(shopping, "btnMoreDetails").PerformClick();
			// llBack shows ProfileShopping again and sets currentProduct to null.
			Ui.ClickLink(Ui.Find<LinkLabel>(Ui.Field<DetailedProductDisplay>(main, "currentProduct"), "llBack"));
			Assert.True(shopping.Visible);
			Assert.Null(Ui.Field<DetailedProductDisplay>(main, "currentProduct"));
			main.Dispose();
		}
	}
}
