/*
 * Checks how MainScreen starts: its six top menus, the category tree, the profile entries and the
 * Other Stores list. That list comes from a download when one is reachable and from a built-in
 * list otherwise. The tests also check that a store entry opens its address in the browser.
 * Finally, the settings dialog must store the associate ID that MainScreen_Load passes to the
 * Communicator.
 */
using System;
using System.Net;
using System.Windows.Forms;
using CleanUI;
using Xunit;

namespace Tests
{
	public class StartTests
	{
		[Fact]
		public void MainScreenFillsItsMenus()
		{
			MainScreen main = new MainScreen();
			MainMenu menu = main.Menu;
			string[] top = new string[menu.MenuItems.Count];
			for (int i = 0; i < top.Length; i++) top[i] = menu.MenuItems[i].Text;
			Assert.Equal(new[] { "&Browse Categories", "&Friends and Family", "Shopping &Cart", "&Search", "&Other Stores", "&Help" }, top);

			MenuItem books = Ui.Menu(menu.MenuItems[0], "Books");
			Assert.NotNull(Ui.Menu(books, "Mystery and Thrillers"));
			Assert.NotNull(Ui.Menu(menu.MenuItems[0], "Outdoor Living"));

			MenuItem friends = menu.MenuItems[1];
			Assert.NotNull(Ui.Menu(friends, "Add New..."));
			Assert.NotNull(Ui.Menu(friends, "Modify Profile..."));
			Assert.NotNull(Ui.Menu(friends, "Delete Profile..."));
			Assert.NotNull(Ui.Menu(friends, "E&xit"));

			// The store list is the downloaded one.
			Assert.True(menu.MenuItems[4].Visible);
			Assert.NotNull(Ui.Menu(menu.MenuItems[4], "Example Books"));
			// Target appears only in the built-in list, so its absence shows the downloaded list
			// is in use.
			Assert.Null(Ui.Menu(menu.MenuItems[4], "Target"));
			main.Dispose();

			// Offline the window still opens, with the built-in store list.
			IWebProxy proxy = WebRequest.DefaultWebProxy;
			// Pointing the default proxy at local port 9, where nothing answers, makes the
			// download fail, so the built-in list with Target is used. The old proxy is restored
			// in finally.
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:9");
			try {
				MainScreen offline = new MainScreen();
				Assert.NotNull(Ui.Menu(offline.Menu.MenuItems[4], "Target"));
				offline.Dispose();
			} finally {
				WebRequest.DefaultWebProxy = proxy;
			}
		}
	
		[Fact]
		public void OtherStoreOpensInBrowser()
		{
			MainScreen main = new MainScreen();
			Ui.Menu(main.Menu.MenuItems[4], "Example Music").PerformClick();
			// Browsed waits for, reads and deletes the log written when the browser is launched.
			Assert.Contains("http://stores.example/music", CartTests.Browsed());
			main.Dispose();
		}

		[Fact]
		public void SettingsDialogSavesAssociateIdForTheCommunicator()
		{
			ChangeSettingsDialog cancelled = new ChangeSettingsDialog();
			cancelled.Show();
			Ui.Find<TextBox>(cancelled, "txtAssociateId").Text = "ignored-20";
			// Cancel discards the typed ID, so the setting stays empty.
			Ui.Find<Button>(cancelled, "btnCancel").PerformClick();
			Assert.Equal("", CleanUI.Properties.Settings.Default.AssociateId);

			ChangeSettingsDialog dialog = new ChangeSettingsDialog();
			dialog.Show();
			Ui.Find<TextBox>(dialog, "txtAssociateId").Text = "mytag-20";
			Ui.Find<Button>(dialog, "btnSave").PerformClick();
			// Reload rereads the saved settings, showing that Save persisted the ID rather than
			// only changing it in memory.
			CleanUI.Properties.Settings.Default.Reload();
			Assert.Equal("mytag-20", CleanUI.Properties.Settings.Default.AssociateId);

			MainScreen main = new MainScreen();
			// MainScreen_Load is called directly because the form is never shown. It hands the
			// saved ID to the Communicator instance.
			Ui.Call(main, "MainScreen_Load", main, EventArgs.Empty);
			Assert.Equal("mytag-20", Utilities.Communicator.getInstance().m_providedID2);
			main.Dispose();
		}
	}
}
