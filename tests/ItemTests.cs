/*
 * Checks the values AmazonItem.CreateAmazonItem derives from an ASIN lookup, and the display names
 * SearchIndex gives to index values.
 */
using Utilities;
using Xunit;

namespace Tests
{
	public class ItemTests
	{
		[Fact]
		public void PriceAndOfferFollowTheOfferCount()
		{
			AmazonItem one = AmazonItem.CreateAmazonItem("B000000001");
			Assert.Equal("$14.99", one.FormattedPrice);
			Assert.Equal("OLB0000000010", one.OfferID);
			Assert.Equal("Author: Margaret Cole", one.Author);
			Assert.Equal("The Silent Harbor", one.ShortTitle);

			AmazonItem several = AmazonItem.CreateAmazonItem("B000000002");
			Assert.Equal("$12.99", several.FormattedPrice);
			Assert.Equal("OLB0000000020", several.OfferID);

			// An item with only a list price still gets a formatted price but no offer ID.
			AmazonItem listPriceOnly = AmazonItem.CreateAmazonItem("B000000021");
			Assert.Equal("$34.99", listPriceOnly.FormattedPrice);
			Assert.Null(listPriceOnly.OfferID);

			AmazonItem variations = AmazonItem.CreateAmazonItem("E000000002");
			Assert.Equal("$79.99", variations.FormattedPrice);
			Assert.Equal(4, variations.NumVariations);

			// CreateAmazonItem returns null for these ASINs, so callers must check for null.
			Assert.Null(AmazonItem.CreateAmazonItem("B000000012"));
			Assert.Null(AmazonItem.CreateAmazonItem("NOSUCHITEM"));
		}

		[Fact]
		public void SearchIndexDisplayNames()
		{
			// Display names split run-together words and write HealthPersonalCare with an
			// ampersand. An all-capital value such as DVD stays as it is.
			Assert.Equal("PC Hardware", new SearchIndex("PCHardware").DisplayValue);
			Assert.Equal("Health & Personal Care", new SearchIndex("HealthPersonalCare").DisplayValue);
			Assert.Equal("DVD", new SearchIndex("DVD").DisplayValue);
			Assert.Equal("Video Games", new SearchIndex("VideoGames").DisplayValue);
		}
	}
}
