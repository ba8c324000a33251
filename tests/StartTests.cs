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

			Assert.True(menu.MenuItems[4].Visible);
			Assert.NotNull(Ui.Menu(menu.MenuItems[4], "Target"));
			main.Dispose();
		}
	}
}
