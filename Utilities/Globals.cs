/*
 * Declares the AmazonSite storefront enumeration and an empty Globals class.
 */
namespace Utilities
{
	public enum AmazonSite {US, UK, DE, JP, FR, CA};

	internal class Globals
	{
		public Globals()
		{
		}
	}
}
