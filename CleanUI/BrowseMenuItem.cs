/*
 * A menu item that carries a depth, a category id and a search index.
 */
using System.Windows.Forms;

namespace CleanUI
{
  class BrowseMenuItem : MenuItem
  {
    public int Depth;
    public int CategoryID;
    public string SearchIndex;

    public BrowseMenuItem( string caption )
      : base( caption )
    {
    }
  }
}
