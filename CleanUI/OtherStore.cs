/*
 * A plain data holder that pairs a store's display name and URL with a search category, where the
 * alias names Utilities.SearchIndex.
 */
using SearchCategory = Utilities.SearchIndex;

namespace CleanUI
{
	class OtherStore
	{
		string i_DisplayName;
    public string DisplayName
    {
      get { return i_DisplayName; }
      set { i_DisplayName = value;}
    }

		string i_Url;
		public string URL
		{
			get{ return i_Url; }
			set { i_Url = value;}
		}

		SearchCategory i_SearchCategory;
		public SearchCategory SearchCategory
		{
			get { return i_SearchCategory; }
			set { i_SearchCategory = value; }
		}
		public OtherStore()
		{
		}
	}
}
