/*
 * Builds product objects from XML lookup replies. The public CreateAmazonItem(string) fetches a
 * reply through the Communicator singleton, and the node overload reloads one node; both hand a
 * document to the private CreateAmazonItem. That private method fills the basic fields and returns
 * null when the reply has no title or no price it can locate. CreateDetailedAmazonItem is then
 * given an already built item and adds review, attribute, related-item, rating and large-image
 * data to that same object. Most properties just wrap their fields, while ShortTitle and
 * Description derive their values on read.
 */
using System;
using System.Xml;
using System.Collections;
using System.Text;
using System.Web;

namespace Utilities
{
	public class AmazonItem
	{
		/// <summary>
		/// Set by the private CreateAmazonItem; stays 0 unless the reply contains a Variations
		/// element.
		/// </summary>
		private int i_numVariations = 0;
		
		/// <summary>
		/// Created by the constructor and has no setter, so Variations is never null.
		/// </summary>
		private ArrayList i_variations;
		
		private decimal i_variationHigh;
		private string i_merchant;
		private decimal i_variationLow;
		
		private double i_Rating;
		private string i_AttribString;
		private string i_EditorialReview;
		private string i_FormattedPrice;
		private string i_OfferID;
		private string i_Title;
		private string i_Author;
		private string i_AmazonURL;
		private string i_ImageURL;
		private string i_Description;
		private string i_Category;
		private string i_LargeImageURL;
		private int i_LargeImageHeight;
		private int i_LargeImageWidth;
		private string i_Asin;
		private string i_ProductGroup;
		private SortedList i_RelatedItems;
		
		public int NumVariations{
			get {
				return i_numVariations;
			} set {
				i_numVariations = value;
			}
		}
		public ArrayList Variations{
			get {
				return i_variations;
			}
		}
		public decimal VariationHigh{
			get {
				return i_variationHigh;
			} set {
				i_variationHigh = value;
			}
		}
		
		public string Merchant{
			get {
				return i_merchant;
			} set {
				i_merchant = value;
			}
		}
		public decimal VariationLow{
			get {
				return i_variationLow;
			} set {
				i_variationLow = value;
			}
		}
		
		
		/// <summary>
		/// Mutates and returns the template object itself rather than a copy. The node's OuterXml
		/// is loaded into a fresh document so tag searches cover only that node's subtree. Sections
		/// missing from the node leave the item's fields as they were, except RelatedItems, which
		/// is always replaced.
		/// </summary>
		public static AmazonItem CreateDetailedAmazonItem(AmazonItem template, XmlNode xmlnode) {
			AmazonItem ai = template;
			
			XmlDocument xmldoc = new XmlDocument();
	       	xmldoc.LoadXml(xmlnode.OuterXml);
			
			XmlNode xmlNodeList;
			
			xmlNodeList = xmldoc.GetElementsByTagName("EditorialReview").Item(0);
			if (xmlNodeList != null) {
				string source = "";
	        	string data = "";
				
				// When several Source or Content children appear, the last one of each wins.
				foreach (XmlNode xnode in xmlNodeList.ChildNodes) {
					if (xnode.Name == "Source") {
						source = "<b> " + xnode.InnerText + " Summary </b><hr>";
	        		}
	        		if (xnode.Name == "Content") {
	        			data = HttpUtility.HtmlDecode(xnode.InnerText);
	        		}
				}

	        	if (data.Length > 0)		// don't overwrite the description in the item with no summary info
		        	ai.EditorialReview = source + Environment.NewLine + data + Environment.NewLine + "<br>" + Environment.NewLine;
			}
			
			XmlNode xmlnodes = xmldoc.GetElementsByTagName("ItemAttributes").Item(0);
			if (xmlnodes != null) {
				string attrib = "";
				
				foreach (XmlNode xnode in xmlnodes.ChildNodes) {
					// Keeps leaf-like children (at most one child node) other than Title and
					// ListPrice, each appended as "|Name:  value". For example, NumberOfPages
					// holding 320 adds "|Number Of Pages:  320", so a non-empty result always
					// starts with "|".
					if (xnode.Name != "Title" && xnode.Name != "ListPrice" && xnode.ChildNodes.Count <= 1) {

							attrib = attrib + "|" + CamelSplit(
									xnode.Name) + ":  " + xnode.InnerText;
					}
					if (xnode.Name == "ProductGroup") {
						ai.ProductGroup = xnode.InnerText;
					}
				}
				
				ai.AttribString = attrib;
			}
			
			// Keyed by title, so the list comes out sorted by title with the ASIN as the value;
			// the first child of SimilarProduct is read as the ASIN and the second as the title,
			// by position.
			ai.RelatedItems = new SortedList();
			XmlNode xmlnodeSimilar = xmldoc.GetElementsByTagName("SimilarProducts").Item(0);
				
			if (xmlnodeSimilar != null) {
				foreach (XmlNode xnode in xmlnodeSimilar.ChildNodes) {
					if (xnode.Name == "SimilarProduct") {
						string itemasin = xnode.ChildNodes.Item(0).InnerText;
						string itemtitle = xnode.ChildNodes.Item(1).InnerText.Replace("& ", "and ");
						
						// SortedList.Add throws on a duplicate key, so a repeated title keeps its
						// first ASIN.
						if (!ai.RelatedItems.Contains(itemtitle)) {
							ai.RelatedItems.Add(itemtitle, itemasin);
						}
					}
				}
			}
				
			XmlNode xmlnodeRating = xmldoc.GetElementsByTagName("AverageRating").Item(0);
			if (xmlnodeRating != null) {
				// The reply writes the rating with a '.', so it is parsed with the invariant culture.
				ai.Rating = double.Parse(xmlnodeRating.InnerText, System.Globalization.CultureInfo.InvariantCulture);
			}
			
			XmlNode xmlnodeLargeImage = xmldoc.GetElementsByTagName("LargeImage").Item(0);
			if (xmlnodeLargeImage != null) {
				foreach (XmlNode xnode in xmlnodeLargeImage.ChildNodes) {
					if (xnode.Name == "URL") {
						ai.LargeImageURL = xnode.InnerText;
					}
					if (xnode.Name == "Height") {
						// Parsed with the current culture; non-numeric text throws
						// FormatException.
						ai.LargeImageHeight = int.Parse(xnode.InnerText);
					}
					if (xnode.Name == "Width") {
						ai.LargeImageWidth = int.Parse(xnode.InnerText);
					}
				}
			}
			
			return ai;
		}
		
		/// <summary>
		/// Uppercases the first character and puts a space before every later uppercase character,
		/// e.g. "ListPrice" becomes "List Price" and "ISBN" becomes "I S B N". An empty string
		/// throws from Substring.
		/// </summary>
		static string CamelSplit(string splitvalue) {
			StringBuilder sb = new StringBuilder();
			
			sb.Append(splitvalue.Substring(0, 1).ToUpper());
			
			for(int i=1; i<splitvalue.Length; i++){
		      char c = splitvalue[i];
		      if (Char.IsUpper(c))
		        sb.Append(" ");
		      sb.Append(c);
			}
			
			return sb.ToString();
		}

		/// <summary>
		/// Can return null when the reply lacks a title or a usable price. The resolver is cleared
		/// so the parser does not fetch external resources named in the reply.
		/// </summary>
		public static AmazonItem CreateAmazonItem(string ASIN) {
			string xmlResponse = Utilities.Communicator.getInstance().ExecuteLookup(
					ASIN);
			
			XmlDocument xmldoc = new XmlDocument();
			xmldoc.XmlResolver = null;
			xmldoc.LoadXml(xmlResponse);
			
			return CreateAmazonItem(xmldoc);
		}
		
		/// <summary>
		/// Tag searches run over the whole document and take the first match. When Variations
		/// exists, every Item element in the document is counted, wherever it sits.
		/// </summary>
		private static AmazonItem CreateAmazonItem(XmlDocument xd) {
			AmazonItem ai = new AmazonItem();
			ai.i_numVariations = 0;
			
			if (xd.GetElementsByTagName("Variations").Count > 0)
				ai.i_numVariations = xd.GetElementsByTagName("Item").Count;
			
			
			// A response without a title is not a usable item
			if (xd.GetElementsByTagName("Title").Count == 0)
				return null;
			
			XmlNode xmlnode1 = xd.GetElementsByTagName("EditorialReviews").Item(0);
			if (xmlnode1 != null) {
				// Reads the second child of the first review by position. Only opening italic and
				// bold tags are removed; paragraph and line-break tags become spaces. An empty
				// Description makes the property getter build a fallback later.
				XmlNode xnode = xmlnode1.ChildNodes.Item(0).ChildNodes.Item(1);
				
				if (xnode != null) {
					string desc = xnode.InnerText.Replace("<i>", "");
			        desc = desc.Replace("<I>", "");
			        desc = desc.Replace("<b>", "");
			        desc = desc.Replace("<B>", "");
			        desc = desc.Replace("<p>", " ");
			        desc = desc.Replace("<P>", " ");
			        desc = desc.Replace("</p>", " ");
			        desc = desc.Replace("</P>", " ");
			        desc = desc.Replace("<br>", " ");
			        desc = desc.Replace("<BR>", " ");
			        desc = desc.Replace("<br/>", " ");
			        desc = desc.Replace("<BR/>", " ");
			        desc = desc.Replace("<br />", " ");
			        desc = desc.Replace("<BR />", " ");
			        ai.Description = desc;
				} else {
					ai.Description = "";
				}
			} else {
				ai.Description = "";
			}
			
			XmlNode xmlnodes = xd.GetElementsByTagName("ItemAttributes").Item(0);
			if (xmlnodes != null) {
				foreach (XmlNode xnode in xmlnodes.ChildNodes) {
					if (xnode.Name == "ProductGroup") {
						ai.ProductGroup = xnode.InnerText;
					}
				}
			}
			
			// Stays 0 when the reply has no TotalOffers element, which sends control to the branch
			// that takes any FormattedPrice.
			ai.NumOffers = 0;
			XmlNode xmlnode2 = xd.GetElementsByTagName("TotalOffers").Item(0);
			if (xmlnode2 != null) 
				ai.NumOffers = int.Parse(
						xmlnode2.InnerText);

			// With one offer, the price is found by child position from the TotalOffers parent:
			// the third child, then its third child. If that node's third child is named Price,
			// its third child holds the price. Otherwise the price comes from the second child's
			// third child and the offer ID from the first child. A missing intermediate child
			// there raises NullReferenceException rather than returning null.
			if (ai.NumOffers != 0) {
				if (ai.NumOffers == 1) {
					if (xmlnode2.ParentNode.ChildNodes.Item(2).ChildNodes.Item(2).ChildNodes.Item(2).Name == "Price") {
						if (xmlnode2.ParentNode.ChildNodes.Item(2).ChildNodes.Item(2).ChildNodes.Item(2).ChildNodes.Item(2) == null)
							return null;
						
						ai.FormattedPrice = xmlnode2.ParentNode.ChildNodes.Item(
						      	2).ChildNodes.Item(2).ChildNodes.Item(2).ChildNodes.Item(
						      	2).InnerText;
					} else {
						XmlNode xmlnode = xmlnode2.ParentNode.ChildNodes.Item(2
					      	).ChildNodes.Item(2).ChildNodes.Item(1).ChildNodes.Item(
					      	2);
						
						if (xmlnode != null) {
							ai.FormattedPrice = xmlnode.InnerText;
							ai.OfferID = xmlnode2.ParentNode.ChildNodes.Item(
			      				2).ChildNodes.Item(2).ChildNodes.Item(0).InnerText;
						} else {
							return null;
						}
					}
				} else {
					// With several offers, the first FormattedPrice and OfferListingId anywhere in
					// the document are used; only a missing price makes the item null.
					XmlNode xmlnode = xmlnode2.ParentNode.ChildNodes.Item(2)
				      	.ChildNodes.Item(2);
					XmlNode xmlnode3 = xd.GetElementsByTagName("FormattedPrice").Item(
				      	0);
					XmlNode xmlnode4 = xd.GetElementsByTagName("OfferListingId").Item(
				      	0);	
					
					if (xmlnode3 == null)
						return null;
					
					ai.FormattedPrice = xmlnode3.InnerText;
					if (xmlnode4 != null)
						ai.OfferID = xmlnode4.InnerText;
				}
			} else {
				XmlNode xmlnode = xd.GetElementsByTagName("FormattedPrice").Item(
			      	0);
				
				if (xmlnode != null) {
					ai.FormattedPrice = xmlnode.InnerText;
				} else {
					return null;
				}
			}
			
			// DetailPageURL and ASIN are read without a null check, so a reply lacking either
			// throws here.
			ai.AmazonURL = xd.GetElementsByTagName("DetailPageURL").Item(0).InnerText;
			ai.Asin = xd.GetElementsByTagName("ASIN").Item(0).InnerText;
			ai.Title = xd.GetElementsByTagName("Title").Item(0).InnerText.Replace("& ", "and ");
			
			// Only the first of Author, Artist or Director present is used. On a new item Author
			// is null, and null concatenates as empty, giving e.g. "Artist: Name".
			if (xd.GetElementsByTagName("Author").Count > 0) {
				ai.Author = ai.Author + "Author: " + 
						xd.GetElementsByTagName("Author").Item(0).InnerText;
			} else if (xd.GetElementsByTagName("Artist").Count > 0) {
				ai.Author = ai.Author + "Artist: " +  
						xd.GetElementsByTagName("Artist").Item(0).InnerText;
			} else if (xd.GetElementsByTagName("Director").Count > 0) {
				ai.Author = ai.Author + "Director: " +  
						xd.GetElementsByTagName("Director").Item(0).InnerText;
			}
			
			XmlNode xmlnodeSmallImage = xd.GetElementsByTagName("SmallImage").Item(0);
			if (xmlnodeSmallImage != null) {
				foreach (XmlNode xnode in xmlnodeSmallImage.ChildNodes) {
					if (xnode.Name == "URL") {
						ai.ImageURL = xnode.InnerText;
					}
				}
			}
			
			return ai;
		}
		
		public static AmazonItem CreateAmazonItem(XmlNode xmlnode) {
			XmlDocument xd = new XmlDocument();
	       	xd.LoadXml(xmlnode.OuterXml);
			
			return CreateAmazonItem(xd);
		}
		
		public double Rating{
			get {
				return i_Rating;
			} set {
				i_Rating = value;
			}
		}
		public string AttribString{
			get {
				return i_AttribString;
			} set {
				i_AttribString = value;
			}
		}
		public string EditorialReview{
			get {
				return i_EditorialReview;
			} set {
				i_EditorialReview = value;
			}
		}
		public string FormattedPrice{
			get {
				return i_FormattedPrice;
			} set {
				i_FormattedPrice = value;
			}
		}
		public string OfferID{
			get {
				return i_OfferID;
			} set {
				i_OfferID = value;
			}
		}
		public string Title{
			get {
				return i_Title;
			} set {
				i_Title = value;
			}
		}
		/// <summary>
		/// Returns the text before the first ':' or '(', e.g. "Dune: Deluxe Edition" gives "Dune".
		/// Throws if Title is null.
		/// </summary>
		public string ShortTitle{
			get {
				string delim = ":(";
				char[] splitter = delim.ToCharArray();
				string[] words = i_Title.Split(splitter);
				return words[0];
			}
		}
		public string Author{
			get {
				return i_Author;
			} set {
				i_Author = value;
			}
		}
		public string AmazonURL{
			get {
				return i_AmazonURL;
			} set {
				i_AmazonURL = value;
			}
		}
		public string ImageURL{
			get {
				return i_ImageURL;
			} set {
				i_ImageURL = value;
			}
		}
		/// <summary>
		/// Rebuilds only when the field is exactly "". The last assignment replaces whatever the
		/// two checks appended, so the result is Author + " - " + ProductGroup, or " - " when both
		/// are null. It is stored in the field, so later reads return it directly.
		/// </summary>
		public string Description{
			get {
				if (i_Description == "") {
					if (Author != null) {
						i_Description = i_Description + Author + " ";
					}
					if (ProductGroup != null) {
						i_Description = i_Description + "(" + ProductGroup + ")";
					}
					
					i_Description = Author + " - " + ProductGroup;
				}
				return i_Description;
			} set {
				i_Description = value;
			}
		}
		public string Category{
			get {
				return i_Category;
			} set {
				i_Category = value;
			}
		}
		public string LargeImageURL{
			get {
				return i_LargeImageURL;
			} set {
				i_LargeImageURL = value;
			}
		}
		public int LargeImageHeight{
			get {
				return i_LargeImageHeight;
			} set {
				i_LargeImageHeight = value;
			}
		}
		public int LargeImageWidth{
			get {
				return i_LargeImageWidth;
			} set {
				i_LargeImageWidth = value;
			}
		}
		public string Asin{
			get {
				return i_Asin;
			} set {
				i_Asin = value;
			}
		}
		public string ProductGroup{
			get {
				return i_ProductGroup;
			} set {
				i_ProductGroup = value;
			}
		}
		public SortedList RelatedItems{
			get {
				return i_RelatedItems;
			} set {
				i_RelatedItems = value;
			}
		}
		
		/// <summary>
		/// Returns null until Title has been set.
		/// </summary>
		public override string ToString() {
			return Title;
		}

		/// <summary>
		/// Filled from TotalOffers by the private CreateAmazonItem; it decides which price lookup
		/// is used.
		/// </summary>
		public int NumOffers = 0;

		public AmazonItem() {
			this.i_variations = new ArrayList();
		}
	}
}
