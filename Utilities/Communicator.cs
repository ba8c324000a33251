/*
 * Builds Amazon Product Advertising REST query URLs for one storefront and fetches their XML
 * replies as strings. SearchIndex supplies display names for the search categories. getInstance
 * creates a single shared Communicator from the LOCALE setting, and its constructor fixes that
 * site's base URL and associate tags. Search, lookup, browse and cart methods each add a query
 * string to BaseUrl and pass it to ExecuteAwsRequest or to AWSRequest. ExecuteAwsRequest keeps a
 * per-instance response cache keyed by the full URL, and it spaces its own requests at least one
 * second apart.
 */
using System;
using System.IO;
using System.Web;
using System.Net;
using System.Windows.Forms;
using System.Collections;
using System.Configuration;

namespace Utilities
{
	/// <summary>
	/// Communicates with the Amazon web services and returns
	/// strings containing the output from the XML
	/// </summary>
	public class Communicator
	{
		#region singleton support
		private static Communicator instance = null;
		/// <summary>
		/// getInstance checks this flag, not whether instance is null, to decide if the shared
		/// object has been built yet.
		/// </summary>
		private static bool isLoaded = false;
		/// <summary>
		/// On the first call, LOCALE values UK, CA, DE, FR and JP map to that site, and any other
		/// value yields the US site. Later calls return the same object without reading the setting
		/// again.
		/// </summary>
		public static Communicator getInstance(){
			if(!isLoaded){
                AppSettingsReader config = new AppSettingsReader();
                string locale = config.GetValue("LOCALE", typeof(string)) as string;
				switch(locale){
					case "UK": instance = new Communicator(AmazonSite.UK);break;
					case "CA": instance = new Communicator(AmazonSite.CA);break;
					case "DE": instance = new Communicator(AmazonSite.DE);break;
					case "FR": instance = new Communicator(AmazonSite.FR);break;
					case "JP": instance = new Communicator(AmazonSite.JP);break;
					default: instance = new Communicator(AmazonSite.US);break;
				}
				isLoaded = true;
			}
			return instance;
		}
		#endregion

		#region Instance Data
		private string m_BaseUrl;	
		private string m_personalID;
		private string m_providedID;
        public string m_providedID2;
		private string m_lastSearch;
		private AmazonSite m_targetSite = AmazonSite.US;
		#endregion

		#region Constructor on Communicator
		/// <summary>
		/// Picks the service host and the site's own associate tag from targetSite, then reads
		/// AmazonID1 and AmazonID2 from the application settings. These three tags are the pool
		/// GetAssociateID draws from.
		/// </summary>
		public Communicator(AmazonSite targetSite)
		{
            AppSettingsReader config = new AppSettingsReader();
			
            m_targetSite = targetSite;
			switch(targetSite){
				case AmazonSite.US: 
					SetBaseUrl("http://webservices.amazon.com/onca/xml?Service=AWSECommerceService");
					SetPersonalId(s_PersonalUSID);
					break;
				case AmazonSite.UK: 
					SetBaseUrl("http://webservices.amazon.co.uk/onca/xml?Service=AWSECommerceService");
					SetPersonalId(s_PersonalUKID);
					break;
				case AmazonSite.CA: 
					SetBaseUrl("http://webservices.amazon.ca/onca/xml?Service=AWSECommerceService");
					SetPersonalId(s_PersonalCAID);
					break;
				case AmazonSite.DE: 
					SetBaseUrl("http://webservices.amazon.de/onca/xml?Service=AWSECommerceService");
					SetPersonalId(s_PersonalDEID);
					break;
				case AmazonSite.JP: 
					SetBaseUrl("http://webservices.amazon.co.jp/onca/xml?Service=AWSECommerceService");
					SetPersonalId(s_PersonalJPID);
					break;
				case AmazonSite.FR:
					SetBaseUrl("http://webservices.amazon.fr/onca/xml?Service=AWSECommerceService"); 
					SetPersonalId(s_PersonalFRID);
					m_providedID = s_PersonalFRID;
					break;
			}

            m_providedID = config.GetValue("AmazonID1", typeof(string)) as string;
            m_providedID2 = config.GetValue("AmazonID2", typeof(string)) as string;

			// The cache must exist before any request, because ExecuteAwsRequest and
			// RemoveRequestFromCache use it without a null check.
			request_result = new Hashtable();
		}
		private void SetPersonalId(string id)
		{
			m_personalID = id;
		}
		private void SetBaseUrl(string p_BaseUrl)
		{
			m_BaseUrl = p_BaseUrl;
		}
		private string GetBaseUrl()
		{
			// Unlike GetPersonalUrl, this tags the URL with the randomly chosen associate ID. Only
			// CreateCart builds its request from this form.
			return this.BaseUrl.ToString() + "&AssociateTag=" + GetAssociateID();
		}

		private string GetPersonalUrl()
		{
			// Tags the URL with the site's own associate tag. Searches, lookups and browse-node
			// requests all start from this form.
			return this.BaseUrl.ToString() + "&AssociateTag=" + m_personalID;
		}
		/// <summary>
		/// Holds the associate ID chosen for the current cart. Empty means none has been drawn yet,
		/// and ClearCart sets it back to empty.
		/// </summary>
		private string i_tmpAssociateID = "";
		private string GetAssociateID()
		{
			//Generates a random ID out of the provided or default
			if(i_tmpAssociateID == ""){
				System.Random rand=new Random();
				// rand.Next(1000) gives 0 to 999. Values 501 to 999 (499 values) select AmazonID2,
				// 201 to 500 (300 values) select AmazonID1, and 0 to 200 (201 values) select the
				// personal tag. For example, i = 350 picks m_providedID.
				int i=rand.Next(1000);
				string id;
				if(i>500){
					id = m_providedID2;
				}else if(i>200){
					id = m_providedID;
				}else{
					id = m_personalID;
				}
				// An empty configured ID falls back to the site's personal tag instead of sending
				// an empty AssociateTag.
				if(id.Length==0){
					id = m_personalID;
				}
				// Keeping the choice means every later CreateCart uses the same tag until
				// ClearCart empties this field.
				i_tmpAssociateID=id;
			}

			return i_tmpAssociateID;
		}

		/// <summary>
		/// For keyword searches, the keywords are URL-encoded but index is inserted as given.
		/// Blended searches get no Sort, MerchantId or MinimumPrice. Any other index gets a sort
		/// order chosen by name, plus the Featured merchant and a minimum price of 1. For example,
		/// Books yields Sort=salesrank and MusicTracks yields Sort=titlerank.
		/// </summary>
		private string BuildSearchString(string keywords, string index, int pageIndex){
			string url = GetPersonalUrl();
			url+="&Operation=ItemSearch";
			url+="&SearchIndex=" + index;

			url+="&ItemPage=" + pageIndex;
			url+="&ResponseGroup=Images,Offers,Large,Variations,VariationSummary,EditorialReview,ItemAttributes";
			url+="&Keywords=" + HttpUtility.UrlEncode(keywords);
			
			url+="&Condition=All";

			// The comparisons ignore case, so Blended, blended and BLENDED are treated alike.
			if(string.Compare(index.ToLower(),"blended",true) != 0)
			{
				if(string.Compare(index.ToLower(), "magazines", true) == 0)
				{
					url+="&Sort=price";
				}
				else if(string.Compare(index.ToLower(), "musictracks", true) == 0)
				{
					url+="&Sort=titlerank";
				}
				else if(string.Compare(index.ToLower(), "digitalmusic", true) == 0)
				{
					url+="&Sort=songtitlerank";
				}
				else
				{
					url+="&Sort=salesrank";
				}
				url+="&MerchantId=Featured";
				url+="&MinimumPrice=1";
			}

			return url;
		}
		/// <summary>
		/// Builds a browse-node search that asks for a smaller response group and new items only.
		/// Unlike the keyword form, it adds no sort or merchant filter for any index.
		/// </summary>
		private string BuildSearchString(int browsenodeid, string index, int pageIndex){
			string url = GetPersonalUrl();
			url+="&Operation=ItemSearch";
			url+="&SearchIndex=" + index;

			url+="&ItemPage=" + pageIndex;
			url+="&ResponseGroup=Images,Offers,Large,VariationSummary";
			url+="&BrowseNode=" + browsenodeid;
			url+="&Condition=New";
			return url;
		}

		/// <summary>
		/// Goes through ExecuteAwsRequest with caching on. A repeated node id is therefore answered
		/// from the cache until RemoveRequestFromCache drops that URL.
		/// </summary>
		public string RetrieveBrowseNodes(int browsenodeid)
		{
			string url = GetPersonalUrl();
			url+="&Operation=BrowseNodeLookup";
			url+="&BrowseNodeId=" + browsenodeid;
			string retString = ExecuteAwsRequest(url);
			return retString;
		}

		/// <summary>
		/// itemId is appended without URL encoding, so it is expected to be a plain item
		/// identifier.
		/// </summary>
		private string BuildLookupString(string itemId){
			string url = GetPersonalUrl();
			url+="&Operation=ItemLookup";
			url+="&ItemId=" + itemId;
			url+="&ResponseGroup=Images,Variations,Offers,Small,EditorialReview,Reviews,Similarities";
			url+="&MerchantId=Featured";
			url+="&Condition=All";
			return url;
		}

		#endregion

		// Private fields for holding temporary information
		#region Private Static Fields
        private static string s_SubscriberId = "YOUR_SUBSCRIPTION_ID";
		private static string s_PersonalUSID = "YOUR_US_ASSOCIATE_TAG";
        private static string s_PersonalUKID = "YOUR_UK_ASSOCIATE_TAG";
        private static string s_PersonalCAID = "YOUR_CA_ASSOCIATE_TAG";
		private static string s_PersonalDEID = "YOUR_DE_ASSOCIATE_TAG";
		private static string s_PersonalJPID = "YOUR_JP_ASSOCIATE_TAG";
		private static string s_PersonalFRID = "YOUR_FR_ASSOCIATE_TAG";
		#endregion

		#region Public Static Accessors
		/// <summary>
		/// Rebuilt on each read from the site URL plus the subscription ID. Callers append further
		/// parameters to its string form.
		/// </summary>
		public System.Uri BaseUrl {
			get {
				Uri uri = new Uri(m_BaseUrl + "&SubscriptionId=" + s_SubscriberId);
				return uri;
			}
		}
		public string LastSearch{
			get { return m_lastSearch; }
		}

		public string AffiliateID
		{
			get { return m_providedID; }
		}

		/// <summary>
		/// Builds a new array on each read, listing the indices the target site offers. The lists
		/// differ per storefront; for instance, only US has Apparel. The array starts empty, so a
		/// site with no case yields no entries.
		/// </summary>
		public SearchIndex[] SearchIndices
		{
			get { 

				SearchIndex[] si = new SearchIndex[0];
				switch(m_targetSite){
					case AmazonSite.US:
						si = new SearchIndex[]{	new SearchIndex("Apparel"),
												   new SearchIndex("Baby"),
												   new SearchIndex("Beauty"),
												   new SearchIndex("Blended"),
												   new SearchIndex("Books"),
												   new SearchIndex("Classical"),
												   new SearchIndex("DigitalMusic"),
												   new SearchIndex("DVD"),
												   new SearchIndex("Electronics"),
												   new SearchIndex("GourmetFood"),
												   new SearchIndex("HealthPersonalCare"),
												   new SearchIndex("Jewelry"),
												   new SearchIndex("Kitchen"),
												   new SearchIndex("Magazines"),
												   new SearchIndex("Miscellaneous"),
												   new SearchIndex("Music"),
												   new SearchIndex("MusicalInstruments"),
												   new SearchIndex("MusicTracks"),
												   new SearchIndex("OfficeProducts"),
												   new SearchIndex("OutdoorLiving"),
												   new SearchIndex("PCHardware"),
												   new SearchIndex("Photo"),
												   new SearchIndex("Software"),
												   new SearchIndex("SportingGoods"),
												   new SearchIndex("Tools"),
												   new SearchIndex("Toys"),
												   new SearchIndex("VHS"),
												   new SearchIndex("Video"),
												   new SearchIndex("VideoGames"),
												   new SearchIndex("Wireless"),
												   new SearchIndex("WirelessAccessories") };
						break;
					case AmazonSite.UK:
						si = new SearchIndex[]{ new SearchIndex("Blended"),
							new SearchIndex("Books"),
							new SearchIndex("Classical"),
							new SearchIndex("DVD"),
							new SearchIndex("Electronics"),
							new SearchIndex("HealthPersonalCare"),
							new SearchIndex("Kitchen"),
							new SearchIndex("Music"),
							new SearchIndex("OutdoorLiving"),
							new SearchIndex("Software"),
							new SearchIndex("SoftwareVideoGames"),
							new SearchIndex("VHS"),
							new SearchIndex("VideoGames") 
												};
						break;
					case AmazonSite.DE:
						si = new SearchIndex[]{
												  new SearchIndex("Blended"),
												  new SearchIndex("Books"),
												  new SearchIndex("Classical"),
												  new SearchIndex("DVD"),
												  new SearchIndex("Electronics"),
												  new SearchIndex("ForeignBooks"),
												  new SearchIndex("HealthPersonalCare"),
												  new SearchIndex("HomeGarden"),
												  new SearchIndex("Kitchen"),
												  new SearchIndex("Magazines"),
												  new SearchIndex("Music"),
												  new SearchIndex("MusicTracks"),
												  new SearchIndex("OutdoorLiving"),
												  new SearchIndex("PCHardware"),
												  new SearchIndex("Photo"),
												  new SearchIndex("Software"),
												  new SearchIndex("SoftwareVideoGames"),
												  new SearchIndex("Tools"),
												  new SearchIndex("VHS"),
												  new SearchIndex("Video"),
												  new SearchIndex("VideoGames") };
						break;
					case AmazonSite.JP:
						si = new SearchIndex[]{
												  new SearchIndex("Blended"),
												  new SearchIndex("Books"),
												  new SearchIndex("Classical"),
												  new SearchIndex("DVD"),
												  new SearchIndex("Electronics"),
												  new SearchIndex("ForeignBooks"),
												  new SearchIndex("Kitchen"),
												  new SearchIndex("Music"),
												  new SearchIndex("MusicTracks"),
												  new SearchIndex("Software"),
												  new SearchIndex("Toys"),
												  new SearchIndex("VHS"),
												  new SearchIndex("Video"),
												  new SearchIndex("VideoGames") };
						break;
					case AmazonSite.FR:
						si = new SearchIndex[]{
												  new SearchIndex("Blended"),
												  new SearchIndex("Books"),
												  new SearchIndex("Classical"),
												  new SearchIndex("DVD"),
												  new SearchIndex("ForeignBooks"),
												  new SearchIndex("Music"),
												  new SearchIndex("MusicTracks"),
												  new SearchIndex("Software"),
												  new SearchIndex("SoftwareVideoGames"),
												  new SearchIndex("VHS"),
												  new SearchIndex("VideoGames") };
						break;
					case AmazonSite.CA:
						si = new SearchIndex[]{
												  new SearchIndex("Blended"),
												  new SearchIndex("Books"),
												  new SearchIndex("Classical"),
												  new SearchIndex("DVD"),
												  new SearchIndex("ForeignBooks"),
												  new SearchIndex("Music"),
												  new SearchIndex("Software"),
												  new SearchIndex("SoftwareVideoGames"),
												  new SearchIndex("VHS"),
												  new SearchIndex("Video"),
												  new SearchIndex("VideoGames") };
						break;
				}	
				return si;
			}
		}
		#endregion

		#region Service Methods
		/// <summary>
		/// Fetches the requested page synchronously through AWSRequest, which bypasses
		/// ExecuteAwsRequest's cache and one-second spacing. It then starts a second AWSRequest for
		/// pageIndex+1 on a new thread and returns without waiting for it. That second request's
		/// Response is never read here.
		/// </summary>
		public string ExecuteBrowse(int browsenodeid, string index, int pageIndex){
			string retVal;
			string url = BuildSearchString(browsenodeid, index, pageIndex);
			AWSRequest request = new AWSRequest(url);
			request.ProcessRequest();
			retVal = request.Response;

			//Pre-caches the next page since we will make a request there soon anyway
			string nextUrl = BuildSearchString(browsenodeid, index, pageIndex+1);
			AWSRequest nextRequest = new AWSRequest(nextUrl);

			System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(nextRequest.ProcessRequest));
			thread.Start();

			return retVal;
		}
		

		/// <summary>
		/// Uses the randomly tagged base URL. An item with an offer listing id is added by that id,
		/// otherwise by ASIN, and quantity is always 1. Caching is off, so each call sends a new
		/// CartCreate.
		/// </summary>
		public string CreateCart(AmazonItem amazonItem)
		{
			string request;
			if(amazonItem.OfferID == null)
				request = this.GetBaseUrl() + "&Operation=CartCreate&Item.1.ASIN=" + amazonItem.Asin + "&Item.1.Quantity=1";
			else
				request = this.GetBaseUrl() + "&Operation=CartCreate&Item.1.OfferListingId=" + amazonItem.OfferID + "&Item.1.Quantity=1";

			string strReturn = ExecuteAwsRequest(request, false);
			return strReturn;			
		}

		/// <summary>
		/// CartID, HMAC and AssociateID identify the existing cart and are passed through
		/// unchanged. The item parameter is chosen the same way as in CreateCart: offer listing id
		/// if present, otherwise ASIN.
		/// </summary>
		public string AddToCart(string CartID, string HMAC, AmazonItem amazonItem, string AssociateID)
		{
			string request;
			if(amazonItem.OfferID == null)
				request = this.BaseUrl.ToString() + "&AssociateTag=" + AssociateID + "&Operation=CartAdd&ResponseGroup=Request,Cart&CartId=" + CartID + "&HMAC=" + HMAC + "&Item.1.ASIN=" + amazonItem.Asin + "&Item.1.Quantity=1";
			else
				request = this.BaseUrl.ToString() + "&AssociateTag=" + AssociateID + "&Operation=CartAdd&ResponseGroup=Request,Cart&CartId=" + CartID + "&HMAC=" + HMAC + "&Item.1.OfferListingId=" + amazonItem.OfferID + "&Item.1.Quantity=1";

			string strReturn = ExecuteAwsRequest(request, false);
			return strReturn;			
		}

		public string ClearCart(string CartID, string HMAC, string AssociateID)
		{
			string request;
			request = this.BaseUrl.ToString() + "&AssociateTag=" + AssociateID + "&Operation=CartClear&CartId=" + CartID + "&HMAC=" + HMAC;
			// Clearing the cart also forgets the chosen associate ID, so the next CreateCart draws
			// a fresh one.
			i_tmpAssociateID=""; //Reset associate ID		
			string strReturn = ExecuteAwsRequest(request, false);
			return strReturn;
		}

		public string ModifyCart(string CartID, string HMAC, string AssociateID, string ModList)
		{
			string request;
			// ModList is appended as is, so it must already be query-string text beginning with an
			// ampersand.
			request = this.BaseUrl.ToString() + "&AssociateTag=" + AssociateID + "&Operation=CartModify&CartId=" + CartID + "&HMAC=" + HMAC + ModList;
			string strReturn = ExecuteAwsRequest(request, false);
			return strReturn;
		}

		public string GetCart(string CartID, string HMAC, string AssociateID)
		{
			string request;
			request = this.BaseUrl.ToString() + "&AssociateTag=" + AssociateID + "&Operation=CartGet&CartId=" + CartID + "&HMAC=" + HMAC;
			// Like the other cart calls, this skips the cache lookup so the current cart contents
			// are always fetched.
			string strReturn = ExecuteAwsRequest(request, false);
			return strReturn;
		}

		/// <summary>
		/// Executes a search using the amazon index
		/// </summary>
		/// <param name="searchKeywords">The keywords to search for</param>
		/// <param name="searchIndex">the index to search in</param>
		/// <returns></returns>
		public string ExecuteSearch(string searchKeywords, string searchIndex, int pageIndex){
			string retVal;
			string url = BuildSearchString(searchKeywords, searchIndex, pageIndex);
			// As in ExecuteBrowse, both pages go through AWSRequest, outside the shared cache and
			// the one-second spacing.
			AWSRequest request = new AWSRequest(url);
			request.ProcessRequest();
			retVal = request.Response;

			//Pre-caches the next page since we will make a request there soon anyway
			string nextUrl = BuildSearchString(searchKeywords, searchIndex, pageIndex+1);
			AWSRequest nextRequest = new AWSRequest(nextUrl);

			System.Threading.Thread thread = new System.Threading.Thread(new System.Threading.ThreadStart(nextRequest.ProcessRequest));
			thread.Start();
			return retVal;
		}

		public string ExecuteLookup(string itemId){
			string url = BuildLookupString(itemId);
			// Cached, so looking up the same itemId again returns the stored reply without a
			// network call.
			return ExecuteAwsRequest(url);
		}

		/// <summary>
		/// Maps each full request URL to the reply text last received for it.
		/// </summary>
		private Hashtable request_result;
		/// <summary>
		/// Forces the next cached ExecuteAwsRequest for this exact URL to go to the network.
		/// Removing a URL that is not in the table changes nothing.
		/// </summary>
		public void RemoveRequestFromCache(string request){
			request_result.Remove(request);
		}

		public string ExecuteAwsRequest(string request) {
			// Lookups, browse-node requests and any other caller using this overload read from the
			// cache.
			return ExecuteAwsRequest(request, true);
		}

		/// <summary>
		/// Executes the AWS request and performs caching
		/// </summary>
		/// <param name="request">the request to execute</param>
		/// <param name="useCache">whether or not to use caching</param>
		/// <returns></returns>
		DateTime nextAllowed = DateTime.Now;
		/// <summary>
		/// With useCache set, a URL already in the table returns its stored reply at once.
		/// Otherwise the reply is fetched and stored even when useCache is false, so cart replies
		/// also enter the table. On any exception, a message box is shown and an empty string is
		/// returned. Nothing is cached in that case, because storing happens only after the read
		/// succeeds.
		/// </summary>
		public string ExecuteAwsRequest(string request, bool useCache){
			if(useCache && request_result.Contains(request)){
				return (string)request_result[request];
			}

			string returnValue="";
			try{
				// Recorded before sending, so LastSearch holds the URL even if the request then
				// fails.
				m_lastSearch=request;
				WebRequest req = WebRequest.Create(request);
				// Spins until the time set by the previous call, then reserves the next slot one
				// second ahead. For example, after a call at 10.0 s sets 11.0 s, a call at 10.3 s
				// spins until 11.0 s and sets 12.0 s.
				while(nextAllowed > DateTime.Now){;}
				nextAllowed = DateTime.Now.AddSeconds(1);
				// The response is closed even when reading it throws.
				using(WebResponse res = req.GetResponse()){
					StreamReader sr = new StreamReader(res.GetResponseStream());
					returnValue = sr.ReadToEnd();
				}
				if(request_result.Contains(request)){
					request_result[request]= returnValue;
				}else{
					request_result.Add(request,returnValue);
				}
			}catch(System.Exception ex){
				// Matches the exact text of a failed-connection message to show a friendlier
				// notice. Any other error shows its own message.
				if(ex.Message == "Unable to connect to the remote server"){
					MessageBox.Show("A network error occured.  Please make sure that you have an active internet connection. (The Amazon site may also be down)");
				} else {
					MessageBox.Show(ex.Message);
				}
			}
			return returnValue;
		}
		#endregion


	}


	/// <summary>
	/// Wraps one search index name. IndexValue is the name sent to the service, and DisplayValue,
	/// which ToString also returns, is the text shown to the user.
	/// </summary>
	public class SearchIndex {
		public SearchIndex(string indexValue){
			i_indexValue=indexValue;
		}
		private string i_indexValue;
		public string IndexValue {
			get {
				return i_indexValue;
			}
		}
		public string DisplayValue {
			get {
				return ConvertToDisplay(i_indexValue);
			}
		}

		/// <summary>
		/// Puts a space before every capital letter, rejoins acronyms, adds ampersands, then drops
		/// the first character, the space added before the leading capital. For example,
		/// HealthPersonalCare becomes " Health Personal Care", then " Health &amp; Personal Care",
		/// then "Health &amp; Personal Care". PCHardware becomes "PC Hardware". The value must
		/// start with a capital letter, as every name in SearchIndices does.
		/// </summary>
		private string ConvertToDisplay(string origValue){
			string retVal = origValue;
			retVal = retVal.Replace("A", " A");
			retVal = retVal.Replace("B", " B");
			retVal = retVal.Replace("C", " C");
			retVal = retVal.Replace("D", " D");
			retVal = retVal.Replace("E", " E");
			retVal = retVal.Replace("F", " F");
			retVal = retVal.Replace("G", " G");
			retVal = retVal.Replace("H", " H");
			retVal = retVal.Replace("I", " I");
			retVal = retVal.Replace("J", " J");
			retVal = retVal.Replace("K", " K");
			retVal = retVal.Replace("L", " L");
			retVal = retVal.Replace("M", " M");
			retVal = retVal.Replace("N", " N");
			retVal = retVal.Replace("O", " O");
			retVal = retVal.Replace("P", " P");
			retVal = retVal.Replace("Q", " Q");
			retVal = retVal.Replace("R", " R");
			retVal = retVal.Replace("S", " S");
			retVal = retVal.Replace("T", " T");
			retVal = retVal.Replace("U", " U");
			retVal = retVal.Replace("V", " V");
			retVal = retVal.Replace("W", " W");
			retVal = retVal.Replace("X", " X");
			retVal = retVal.Replace("Y", " Y");
			retVal = retVal.Replace("Z", " Z");
			// The inserted spaces are not letters, so no letter gets two spaces. These lines then
			// undo the split for acronyms; for example, " D V D" becomes " DVD".
			retVal = retVal.Replace("D V D", "DVD");
            retVal = retVal.Replace("V H S", "VHS");
			retVal = retVal.Replace("P C ", "PC ");
			retVal = retVal.Replace("Health Personal Care", "Health & Personal Care");
			retVal = retVal.Replace("Home Garden", "Home & Garden");
			return retVal.Substring(1, retVal.Length-1);
		}	
		public override string ToString(){
			return this.DisplayValue;
		}
	}
}
