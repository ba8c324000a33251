/*
 * Exercises profiles end to end. ProfileEditor forms are filled and saved, then profiles are read
 * back through new Profile(name) from isolated storage. MainScreen menus and ProfileSelector are
 * checked against what was stored. As the GetFileNames checks show, a stored name is First_Last,
 * with spaces turned into underscores. Save and delete confirmations are answered through
 * Ui.Answering.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using CleanUI;
using Utilities;
using Xunit;

namespace Tests
{
	public class ProfileTests
	{
		/// <summary>
		/// month defaults to 4, which gives 21 April 1980; passing 13 gives an impossible date. The
		/// editor is returned still open, so keywords can be added before Close.
		/// </summary>
		static ProfileEditor CreateProfile(string first, string last, string month = "4")
		{
			ProfileEditor editor = new ProfileEditor(null);
			editor.Show();
			Ui.Find<TextBox>(editor, "textBoxFName").Text = first;
			Ui.Find<TextBox>(editor, "textBoxLName").Text = last;
			Ui.Find<TextBox>(editor, "tbMonth").Text = month;
			Ui.Find<TextBox>(editor, "tbDay").Text = "21";
			Ui.Find<TextBox>(editor, "tbYear").Text = "1980";
			// Saving shows a message box, which is answered OK.
			Ui.Answering(DialogResult.OK, () => Ui.Find<Button>(editor, "btnSave").PerformClick());
			return editor;
		}

		static void AddKeyword(ProfileEditor editor, string list, string keyword)
		{
			KeywordListMaker maker = Ui.Find<KeywordListMaker>(editor, list);
			// The keyword list lives on a tab page, so that page is selected first, as a user
			// would have to.
			Ui.Find<TabControl>(editor, "tabControl1").SelectedTab = (TabPage)maker.Parent;
			Ui.Find<TextBox>(maker, "txtKeyword").Text = keyword;
			Ui.Find<Button>(maker, "btnAdd").PerformClick();
		}

		[Fact]
		public void CreatedProfileIsStoredAndListed()
		{
			ProfileEditor editor = CreateProfile("Ann", "Lee");
			AddKeyword(editor, "keywordListMakerAuthor", "Margaret Cole");
			// A blank keyword is ignored, so only Margaret Cole is stored under Authors.
			AddKeyword(editor, "keywordListMakerAuthor", "  ");
			AddKeyword(editor, "keywordListMakerArtist", "Rosa Vale");
			editor.Close();

			Profile stored = new Profile("Ann_Lee");
			Assert.Equal("Ann", stored.FirstName);
			Assert.Equal("Lee", stored.LastName);
			Assert.Equal(new DateTime(1980, 4, 21), stored.DateOfBirth);
			// Author keywords are stored under the category Authors, and artist keywords under
			// MusicalArtists.
			Assert.Equal(new ArrayList { "Margaret Cole" }, stored.GetSearchKeywords("Authors"));
			Assert.Equal(new ArrayList { "Rosa Vale" }, stored.GetSearchKeywords("MusicalArtists"));

			MainScreen main = new MainScreen();
			// MainScreen lists each profile under Friends and Family as "Last, First".
			Assert.NotNull(Ui.Menu(main.Menu.MenuItems[1], "Lee, Ann"));
			main.Dispose();
		}

		[Fact]
		public void CreateWithoutLastNameStoresNothing()
		{
			ProfileEditor editor = CreateProfile("Nobody", "");
			editor.Close();
			// Any stored file for this profile would begin with the first name, so no match shows
			// nothing was written.
			string[] files = PreferenceManager.getPreferenceManager().IsolatedStorage.GetFileNames("Nobody*");
			Assert.Empty(files);
		}

		[Fact]
		public void InvalidBirthDateIsLeftOutAndTheRestSaved()
		{
			CreateProfile("Eve", "Stone", "13").Close();
			Profile stored = new Profile("Eve_Stone");
			Assert.Equal("Stone", stored.LastName);
			// A month of 13 leaves the date unset, but the rest of the profile is saved. The test
			// only requires a year before 1900, not a specific default.
			Assert.True(stored.DateOfBirth.Year < 1900);
			// Removing the profile keeps Eve_Stone out of later runs.
			stored.RemoveProfile();
		}

		[Fact]
		public void ProfileLoadsBackWhatItSaved()
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture;
			// Formatting culture is US English and UI culture German. A date saved and loaded
			// under these mixed settings must come back unchanged, and the original cultures are
			// restored in finally.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
			try {
				// No first name, a space in the name and a category that is no XML name.
				Profile saved = new Profile("Board Games");
				saved.DateOfBirth = new DateTime(1975, 11, 3);
				saved.EmailAddress = "jo@example.org";
				saved.AddSearch("Board Games", "chess");
				saved.SaveProfile();

				Profile loaded = new Profile("Board Games");
				Assert.Equal(new DateTime(1975, 11, 3), loaded.DateOfBirth);
				Assert.Equal("jo@example.org", loaded.EmailAddress);
				Assert.Equal(new ArrayList { "chess" }, loaded.GetSearchKeywords("Board Games"));
				loaded.RemoveProfile();
				// The stored name swaps the space for an underscore, and RemoveProfile leaves no
				// such file.
				Assert.Empty(PreferenceManager.getPreferenceManager().IsolatedStorage.GetFileNames("Board_Games"));
			} finally {
				Thread.CurrentThread.CurrentCulture = culture;
				Thread.CurrentThread.CurrentUICulture = uiCulture;
			}
		}

		[Fact]
		public void KeywordOfProfileSearchesMappedIndex()
		{
			ProfileEditor editor = CreateProfile("Kim", "Moss");
			AddKeyword(editor, "keywordListMakerAuthor", "Margaret Cole");
			AddKeyword(editor, "keywordListMakerTitleKeywords", "harbor");
			editor.Close();

			MainScreen main = new MainScreen();
			// Clicking the profile's menu entry fills currentProfileShopping. Its side panel holds
			// one SearchCategoryDisplay for each category that has keywords, here Authors and
			// Books (Titles).
			Ui.Menu(main.Menu.MenuItems[1], "Moss, Kim").PerformClick();
			ProfileShopping shopping = Ui.Field<ProfileShopping>(main, "currentProfileShopping");
			Panel side = Ui.Find<Panel>(shopping, "pnlSearchDisplay");
			GroupBox authors = null;
			ArrayList captions = new ArrayList();
			foreach (Control c in side.Controls) {
				SearchCategoryDisplay scd = c as SearchCategoryDisplay;
				if (scd == null) continue;
				// The first control of each SearchCategoryDisplay is a GroupBox captioned with the
				// category. The box's first child is the keyword that is clicked below.
				GroupBox box = (GroupBox)scd.Controls[0];
				captions.Add(box.Text);
				if (box.Text == "Authors") authors = box;
			}
			Assert.Equal(new ArrayList { "Authors", "Books (Titles)" }, captions);

			Ui.Click(authors.Controls[0]);
			// The Authors keyword switches the category box to the Books index and lists two
			// results.
			Assert.Equal("Books", ((SearchIndex)Ui.Find<ComboBox>(shopping, "comboBox1").SelectedItem).IndexValue);
			Panel list = Ui.Find<Panel>(shopping, "pnlItemList");
			Assert.Equal(2, list.Controls.Count);

			// A browse while the editor of the Modify Profile link is open: the keyword list comes
			// back when the editor closes, and a keyword click searches again.
			foreach (Control c in side.Controls) {
				// Clicks every link label in the side panel, which opens the profile editor; the
				// browse below runs while it is open.
				if (c is LinkLabel) Ui.Click(c);
			}
			Ui.Menu(Ui.Menu(main.Menu.MenuItems[0], "Books"), "Mystery and Thrillers").PerformClick();
			Assert.Equal(10, list.Controls.Count);
			// Once the editor is closed, clicking the Authors keyword again takes the list from
			// ten browse items back to two search results.
			Ui.OpenForm<ProfileEditor>().Close();
			foreach (Control c in side.Controls) {
				SearchCategoryDisplay scd = c as SearchCategoryDisplay;
				if (scd != null && scd.Controls[0].Text == "Authors") Ui.Click(scd.Controls[0].Controls[0]);
			}
			Assert.Equal(2, list.Controls.Count);
			main.Dispose();
		}

		[Fact]
		public void SelectorModifiesAndDeletes()
		{
			CreateProfile("Sam", "Ray").Close();

			// The mode is set before Show. In modify mode, OK opens a ProfileEditor filled from
			// the chosen entry. In delete mode, OK asks for confirmation and then removes the
			// stored file.
			ProfileSelector modify = new ProfileSelector();
			modify.SetMode(ProfileSelector.Mode.modify);
			modify.Show();
			ListBox profiles = Ui.Find<ListBox>(modify, "lstProfiles");
			profiles.SelectedItem = "Ray, Sam";
			Ui.Find<Button>(modify, "btnOK").PerformClick();
			ProfileEditor editor = Ui.OpenForm<ProfileEditor>();
			Assert.Equal("Sam", Ui.Find<TextBox>(editor, "textBoxFName").Text);
			editor.Close();

			ProfileSelector delete = new ProfileSelector();
			delete.SetMode(ProfileSelector.Mode.delete);
			delete.Show();
			Ui.Find<ListBox>(delete, "lstProfiles").SelectedItem = "Ray, Sam";
			Ui.Answering(DialogResult.Yes, () => Ui.Find<Button>(delete, "btnOK").PerformClick());
			Assert.Empty(PreferenceManager.getPreferenceManager().IsolatedStorage.GetFileNames("Sam_Ray"));
		}
	}
}
