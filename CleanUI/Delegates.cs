using Utilities;

namespace CleanUI
{
	/// <summary>
	/// An item chosen in a list or a detail view.
	/// </summary>
	public delegate void ASINHandler(AmazonItem item);

	/// <summary>
	/// A search for keyword in a search index.
	/// </summary>
	public delegate void SearchHandler(string keyword, string category);
}
