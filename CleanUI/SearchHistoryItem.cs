/*
 * A menu item that also carries the category string given when it is constructed.
 */
using System.Windows.Forms;

namespace CleanUI
{
	class SearchHistoryItem : MenuItem
	{
    public string Category;

    public SearchHistoryItem(string caption, string category)
      : base(caption)
    {
      this.Category = category;
		}
	}
}
