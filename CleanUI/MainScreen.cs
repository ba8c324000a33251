/*
 * Runs the main window of a shopping assistant: its menu bar and three full-window panels, a
 * splash screen, a profile shopping panel and a product detail view, of which SetMode shows one at
 * a time. The constructor fills the menus from configuration, isolated storage and a downloaded or
 * built-in store list, then shows the splash panel. Choosing a profile builds a new shopping
 * panel. Detail, related-item, search and browse events from the panels and menus come back here
 * to replace the detail view or to run a search or browse on the shopping panel. The browse menu
 * builders and browseItem_Click share the browsenodes map, keyed by translated captions.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.Xml;
using System.IO;
using System.IO.IsolatedStorage;
using System.Diagnostics;
using System.Configuration;
using System.Net.Mail;
using Microsoft.Win32;
using CleanUI.Properties;
using Utilities;

namespace CleanUI{
	/// <summary>
	/// Keeps the shopping panel and at most one detail view as fields that the event handlers
	/// replace. Each handler that builds a new detail view disposes the old one first, so only one
	/// is ever in Controls. Most handlers switch to the wait cursor while they work and restore the
	/// default cursor at the end.
	/// </summary>
	public class MainScreen : System.Windows.Forms.Form{
    /// <summary>
    /// Mode numbers passed to SetMode. Any other value hides all three panels and shows none,
    /// because SetMode hides everything before its switch and has no default case.
    /// </summary>
    private const int SPLASHMODE = 0;
    private const int PROFILESHOPPING = 1;
    private const int PRODUCTDETAIL = 2;
    /// <summary>
    /// Set only by ChooseProfile and passed into every new detail view. It is null until the user
    /// picks a profile from the Friends and Family menu, so a detail view opened before that gets a
    /// null profile.
    /// </summary>
    private Utilities.Profile currentProfile;
    private MainMenu mainMenu1;
    private MenuItem mnuFriendsFamily;
    private MenuItem mnuShoppingCart;
    private MenuItem itemNewFriendFamily;
    private MenuItem itemModifyFriendFamily;
    private MenuItem itemDeleteFriendFamily;
    private MenuItem itemViewCart;
    private System.ComponentModel.IContainer components;
    private MenuItem itemSeparator;
    /// <summary>
    /// Maps store name to link. It stays null when other stores are disabled, and then no store
    /// items exist to call store_Click.
    /// </summary>
    private SortedList storeList;
    private string m_CurrentSearchCategory;
    public string CurrentSearchCategory{
      get{ return m_CurrentSearchCategory;}
      set{ m_CurrentSearchCategory = value;}
    }
    /// <summary>
    /// Created once in the constructor and never replaced, so SetMode can always touch it without a
    /// null check.
    /// </summary>
    private SplashScreen mySplash;
    /// <summary>
    /// Null until SetMode(PROFILESHOPPING) builds a default panel or ChooseProfile builds one for a
    /// profile. ChooseProfile replaces it on every choice, and the detail view handlers read its
    /// BCD and BrowseMode.
    /// </summary>
    private ProfileShopping currentProfileShopping;
    private MenuItem itemExitSeparator;
    private MenuItem itemExit;
    private MenuItem mnuSearch;
    private MenuItem itemSearchOtherItems;
    /// <summary>
    /// Null whenever no detail view exists. currentProfileShopping_MoreDetailsClicked and
    /// currentProduct_RelatedItemsClicked set it, and currentProduct_ReturnToResults clears it.
    /// SetMode and browseItem_Click test it for null before use.
    /// </summary>
    private DetailedProductDisplay currentProduct;
    private MenuItem menuItemBrowse;
    /// <summary>
    /// Maps "Last, First" display names to profile file names in isolated storage. Because it is a
    /// SortedList, the Friends and Family menu lists the profiles in key order.
    /// </summary>
    private SortedList profileList;
    private MenuItem menuItemOtherStores;
    private MenuItem itemSearchSeparator;
    /// <summary>
    /// Filled next to profileList with the same "Last, First" keys. A later file with the same key
    /// overwrites the earlier one here, while profileList keeps the first.
    /// </summary>
    private Hashtable profiles;
    private MenuItem mnuHelp;
    private MenuItem itemChangeSettings;
    private MenuItem itemAbout;
    /// <summary>
    /// True only when the EnableOtherStores setting reads "true" in any letter case. It decides
    /// both whether the Other Stores menu is visible and whether PopulateOtherStores runs at all.
    /// </summary>
    private bool enableOtherStores;
    /// <summary>
    /// Holds SearchHistoryItem menu entries, oldest first. AddSearchToHistory bounds its length by
    /// the SearchHistoryLength setting, and mnuSearch_Popup lists its entries in queue order under
    /// the Search menu.
    /// </summary>
    private Queue searchHistoryQueue;

    /// <summary>
    /// Maps "ParentCaption:ChildCaption" to a browse node id. The captions are the translated menu
    /// texts, so browseItem_Click can rebuild the key of a clicked entry's parent from the
    /// parent and grandparent captions.
    /// </summary>
    private Hashtable browsenodes = new Hashtable();
    /// <summary>
    /// Maps a browse node id to the caption of the menu item it was added under. The last write
    /// wins. Example: in the CA tables id 933484 appears under Books and then under ForeignBooks,
    /// so it ends up mapped to "Foreign Books".
    /// </summary>
    private Hashtable searchcategories = new Hashtable();
    /// <summary>
    /// Browse category state taken from the shopping panel when a detail view opens.
    /// currentProduct_RelatedItemsClicked hands the same object to the replacement detail view.
    /// </summary>
    private BrowseCategoryDisplay BCD;
    // made these two availalble here for the VA...
    public BrowseCategoryDisplay MainBCD{
      get {return BCD;}
      set {BCD = value;} 
    }

    /// <summary>
    /// Depth limit for PopulateBrowseMenuItem. Depth counts from the menu item being expanded, not
    /// from the menu root, so each selection fetches one more level at most.
    /// </summary>
    private int MaxDepth = 2;

    #region Class Initialization....
    /// <summary>
    /// The order of steps matters. Designer controls come first so menuItemOtherStores exists
    /// before it is shown or hidden. The splash panel comes before SetMode, which reads mySplash.
    /// profileList, profiles and searchHistoryQueue come before PopulateFormMenus, which writes the
    /// first two.
    /// </summary>
    public MainScreen(){
			InitializeComponent();			
			this.profileList = new SortedList();
			
			string tmp;
			AppSettingsReader settings = new AppSettingsReader();
			
			// Do they want to display the linkshare content?
			tmp = (string)settings.GetValue("EnableOtherStores",typeof(string));
			// The comparison lowers the setting's case first, so "True" and "TRUE" also enable the
			// stores. Any other text, including an empty value, disables them.
			this.enableOtherStores = tmp.ToLower() == "true";
			this.menuItemOtherStores.Visible = this.enableOtherStores;
            #region splash screen
			// Added to Controls with Dock Fill like the other two panels. The panels stack in the
			// same area and only visibility decides which one shows.
			this.mySplash = new SplashScreen();
			this.mySplash.Dock = DockStyle.Fill;
			this.Controls.Add(this.mySplash);
			this.SetMode(SPLASHMODE);
			//end splash screen section
            #endregion

			this.profiles = new Hashtable();

			// Initialize the search history structure...
			this.searchHistoryQueue = new Queue();
			
			// Builds the Browse, Friends and Family and, if enabled, Other Stores menus.
			// PopulateProfiles and PopulateOtherStores also run here once at start-up.
			this.PopulateFormMenus();
			// Marks that no detail view exists yet, so SetMode and browseItem_Click skip it.
			currentProduct = null;
		}
    #endregion
    /// <summary>
    /// Hides every panel that exists and then shows the one for the given mode. PROFILESHOPPING
    /// creates a default shopping panel when none exists. PRODUCTDETAIL expects currentProduct to
    /// be set already, which is why the handlers that build a detail view call SetMode last.
    /// </summary>
    private void SetMode(int mode){
			Cursor.Current = Cursors.WaitCursor;
			this.mySplash.Visible = false;
			// Both fields can still be null early on, before any profile is chosen or detail view
			// opened, hence the checks.
			if(currentProfileShopping!=null) currentProfileShopping.Visible = false;
			if(currentProduct!=null) currentProduct.Visible = false;
			switch(mode){
					#region Case SPLASHMODE
				case SPLASHMODE:
					this.mySplash.Visible = true;
					break;
					#endregion
					#region Case PROFILESHOPPING
				case PROFILESHOPPING:
					// Reached when the user browses or searches before choosing a profile. The
					// panel is then built without a profile and gets the same MoreDetailsClicked
					// wiring that ChooseProfile gives its panels.
					if(this.currentProfileShopping==null){
						this.currentProfileShopping = new ProfileShopping();
						this.currentProfileShopping.Dock = DockStyle.Fill;
       					this.currentProfileShopping.MoreDetailsClicked +=
							new ASINHandler(this.currentProfileShopping_MoreDetailsClicked);
						this.Controls.Add(this.currentProfileShopping);
					}
					
					this.currentProfileShopping.Visible = true;
					break;
					#endregion
					#region Case PRODUCTDETAIL
				case PRODUCTDETAIL:
					// No null check here: every caller in this file assigns currentProduct before
					// passing PRODUCTDETAIL.
					this.currentProduct.Visible = true;
					break;
					#endregion
			}
			Cursor.Current = Cursors.Default;
		}

    #region Populate Menus ...
    /// <summary>
    /// The browse categories do not depend on the profiles or stores. The store list is fetched
    /// only when enableOtherStores is set; otherwise storeList stays null.
    /// </summary>
    private void PopulateFormMenus(){
			this.PopulateBrowseCategories();
			
			this.PopulateProfiles();
			if(enableOtherStores){this.PopulateOtherStores();}
			
		}
		/// <summary>
		/// Handles a click on a profile name in the Friends and Family menu. It loads the profile
		/// from the file name stored under the item's text and builds a fresh shopping panel for it
		/// in place of the old one.
		/// </summary>
		private void ChooseProfile(Object sender, EventArgs args){
			// Clears every check mark in the menu, including those on the fixed Add, Modify,
			// Delete and Exit entries, so only the clicked profile ends up checked.
			foreach(MenuItem item in this.mnuFriendsFamily.MenuItems){
				item.Checked = false;
			}
			MenuItem itemClicked = (MenuItem)sender;
			this.Text = "Shopping Assistant - Shopping for: " + itemClicked.Text;
			itemClicked.Checked = true;
			// The menu text is the profileList key, because PopulateProfiles added the items from
			// that list's keys. Example: clicking "Last, First" loads the file stored under that
			// key.
			string path = (string)this.profileList[itemClicked.Text];
			this.currentProfile = new Utilities.Profile(path);
			// The old panel is taken out of Controls before the new one is added, so two shopping
			// panels are never docked at once.
			if(currentProfileShopping!=null) this.Controls.Remove(currentProfileShopping);
			this.currentProfileShopping = new ProfileShopping(currentProfile);
			this.currentProfileShopping.Dock = DockStyle.Fill;
       		this.currentProfileShopping.MoreDetailsClicked +=
				new ASINHandler(this.currentProfileShopping_MoreDetailsClicked);
			this.Controls.Add(this.currentProfileShopping);
			// Hides any open detail view and the splash screen and shows the new panel.
			// currentProduct itself stays set.
			SetMode(PROFILESHOPPING);
		}
		/// <summary>
		/// Opens a detail view for an item chosen in the shopping panel. Any earlier detail view
		/// is disposed, which takes it out of Controls, and a new view is built for the current
		/// profile.
		/// </summary>
		private void currentProfileShopping_MoreDetailsClicked(AmazonItem item){
         if(this.currentProduct != null) this.currentProduct.Dispose();
			this.currentProduct = new DetailedProductDisplay(currentProfile, item);
        
 			// Must happen before the browse check below, which reads MainBCD.BrowseNodeItem.
 			this.MainBCD = this.currentProfileShopping.BCD; // Save the BCD for later restoration...
            this.currentProduct.BCD = this.currentProfileShopping.BCD;
			this.currentProduct.Dock = DockStyle.Fill;
			this.currentProduct.SearchItemClicked +=new SearchHandler(this.currentProduct_SearchItemClicked);
			this.currentProduct.BrowseItemClicked +=new BrowseHandler(this.currentProduct_BrowseItemClicked);
			this.currentProduct.ReturnToResults +=new EventHandler(this.currentProduct_ReturnToResults);
			this.currentProduct.RelatedItemsClicked +=new ASINHandler(this.currentProduct_RelatedItemsClicked);
			// When the shopping panel is browsing a node, the detail view also lists that node's
			// items, using the index and description saved in the panel's browse category state.
			if(currentProfileShopping.BrowseMode && MainBCD.BrowseNodeItem != null){
				this.currentProduct.DisplayBrowseItems(
					this.MainBCD.BrowseNodeItem.BrowseNodeIndex,
					this.MainBCD.BrowseNodeItem.BrowseNodeDescription);
			}
			this.Controls.Add(this.currentProduct);
			SetMode(PRODUCTDETAIL);
		}
		#region populate profiles & occasions...
		/// <summary>
		/// Rebuilds the Friends and Family menu from the files in the preference manager's isolated
		/// storage. It runs at start-up and again whenever the profile editor or the profile
		/// selector closes, so added, changed or deleted profiles show up.
		/// </summary>
		private void PopulateProfiles(){
			this.mnuFriendsFamily.MenuItems.Clear();

			IsolatedStorageFile rootFolder = PreferenceManager.getPreferenceManager().IsolatedStorage;
			// The "*" pattern lists every file in the storage root. Profile files and the cart and
			// associate files all live there, which is why some names are filtered out below.
			string[] files = rootFolder.GetFileNames("*");
			this.profileList.Clear();

			if(files.Length>0){
				string profile, lastFirst;
				char[] spaceChar = {' '};
				string[] idParts;
				for(int i=0;i<files.Length;i++){
					// These three names belong to the cart and associate data, not to profiles, so
					// they get no menu entry.
					if(files[i]!="CartID" && files[i]!="CartHMAC" && files[i]!="AssociateID"){
						// Builds the "Last, First" display name from the file name. Example:
						// "First_Last.xml" becomes "First Last", splits into ["First", "Last"],
						// and gives "Last, First". The code relies on each remaining name having
						// at least one underscore.
						profile = files[i].Replace("_"," ").Replace(".xml","");
						idParts = profile.Split(spaceChar);
						lastFirst = idParts[1] + ", " + idParts[0];
						profiles[lastFirst] = files[i];
                        // Two files that give the same display name keep only the first in
                        // profileList and in the menu, while profiles ends up with the last.
                        if (!this.profileList.ContainsKey(lastFirst))
                        {
                            this.profileList.Add(lastFirst, files[i]);
                        }

					}
				}	
				// GetKeyList returns the keys in sorted order, so profiles appear alphabetically
				// by last name, each wired to ChooseProfile.
				foreach(string f in profileList.GetKeyList()){
					this.mnuFriendsFamily.MenuItems.Add(f, new EventHandler(this.ChooseProfile));
				}

			}
			// Clear removed the designer's fixed entries too, so the separator, the add, modify
			// and delete entries and the separator and Exit are put back after the profile names.
			this.mnuFriendsFamily.MenuItems.AddRange(new MenuItem[] {
																		 this.itemSeparator,
																		 this.itemNewFriendFamily,
																		 this.itemModifyFriendFamily,
																		 this.itemDeleteFriendFamily,
																		 this.itemExitSeparator,
																		 this.itemExit});

		}

		private void PopulateOccasions(){
		}
		#endregion
		/// <summary>
		/// Fills the Other Stores menu with one entry per store. The store list is fetched from a
		/// fixed address, and the built-in list below is used when the download fails. Only called
		/// when enableOtherStores is set, and only once, from PopulateFormMenus.
		/// </summary>
		private void PopulateOtherStores(){
			// First Try to retrieve the XML File..
			string url = "http://stores.example/AffiliateStoreList.xml";
			// Creating the request does not contact the server. Only GetResponse inside the try
			// below does, so network failures are caught there.
			WebRequest req = WebRequest.Create(url);
			// The downloaded list replaces the built-in one below. When it cannot be fetched, as
			// offline, the built-in list is used.
			string downloaded = null;
			try{
				// The using block disposes the response when reading ends, including when
				// ReadToEnd throws. Any exception leaves downloaded null.
				using(WebResponse resp = req.GetResponse()){
					Stream respStream = resp.GetResponseStream();
					StreamReader sr = new StreamReader(respStream);
					downloaded = sr.ReadToEnd();
				}
			}catch(Exception){}
			
			// The built-in list is one XML string: a stores root holding one store element per
			// entry, each with name and url attributes. A downloaded list must follow the same
			// shape to be read below.
			string xml = "<?xml version=\"1.0\" encoding=\"utf-8\" ?> <stores>" +
				"<store name=\"NetMagazines.com\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=50887&type=3&subid=0\" />" +
				"<store name=\"AllZines\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=64880&type=3&subid=0\" />" +
				"<store name=\"GigaGolf\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=60066&type=3&subid=0\" />" +
				"<store name=\"Botanic Choice\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=59797&type=3&subid=0\" />" +
				"<store name=\"My Wines Direct\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=97362&type=3&subid=0\" />" +
				"<store name=\"The Body Shop\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=97526&type=3&subid=0\" />" +
				"<store name=\"PETCO\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=80424&type=3&subid=0\" />" +
				"<store name=\"Shop.com\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=90435&type=3&subid=0\" />" +
				"<store name=\"Hello Direct\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=50142&type=3&subid=0\" />" +
				"<store name=\"Discount Office Supplies\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=85134&type=3&subid=0\" />" +
				"<store name=\"Tabasco.com\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=23346&type=3&subid=0\" />" +
				"<store name=\"Magazines.com\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=54694&type=3&subid=0\" />" +
				"<store name=\"Voltexx\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=88727&type=3&subid=0\" />" +
				"<store name=\"Lifetime Mothers\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=90537&type=3&subid=0\" />" +
				"<store name=\"U.S. Playing Card Company\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=96375&type=3&subid=0\" />" +
				"<store name=\"Villaware\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=95238&type=3&subid=0\" />" +	
				"<store name=\"NetFlix\" url=\"http://click.linksynergy.com/fs-bin/click?id=YOUR_AFFILIATE_ID&offerid=78684.10000008&type=3&subid=0\" />" +
				"<store name=\"Cyberguys\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=63663&type=3&subid=0\" />" +
				"<store name=\"Diamonds International\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=64878&type=3&subid=0\" />" +
				"<store name=\"UpgradeMemory.com\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=97409&type=3&subid=0\" />" +
				"<store name=\"Ty's Toy Box\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=92932&type=3&subid=0\" />" +
				"<store name=\"Disney Movie Club\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=79063&type=3&subid=0\" />" +
				"<store name=\"Auntie's Beads\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=66339&type=3&subid=0\" />" +
				"<store name=\"Carabella\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=86842&type=3&subid=0\" />" +
				"<store name=\"Camping World\" url=\"http://click.linksynergy.com/fs-bin/click?id=YOUR_AFFILIATE_ID&offerid=61850.10000004&type=3&subid=0\" />" +
				"<store name=\"Office Depot\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=27778&type=3&subid=0\" />" +
				"<store name=\"Tech Depot\" url=\"http://click.linksynergy.com/fs-bin/click?id=[site.code]&offerid=81193.10000001&type=3&subid=0\" />" +
				"<store name=\"Knet Golf\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=64642&type=3&subid=0\" />" +
				"<store name=\"Golfballs.com\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=90766&type=3&subid=0\" />" +
				"<store name=\"CCS (skateboard shop)\" url=\"http://click.linksynergy.com/fs-bin/click?id=YOUR_AFFILIATE_ID&offerid=91499.10000004&type=3&subid=0\" />" +	
				"<store name=\"OfficeFurniture.com\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=15621&type=3&subid=0\" />" +
				"<store name=\"Chelsea Paper Company\" url=\"http://click.linksynergy.com/fs-bin/click?id=YOUR_AFFILIATE_ID&offerid=61864.10000012&type=1&subid=0\" />" +
				"<store name=\"Atlas Pen and Pencil Company\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=49307&type=3&subid=0\" />" +
				"<store name=\"Woodwind and Brasswind\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=97478&type=3&subid=0\" />" +
				"<store name=\"A2Z CDs\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=90883&type=3&subid=0\" />" +
                "<store name=\"Valore Books\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=88453&type=3&subid=0\" />" +
                "<store name=\"Zinio.com\" url=\"http://click.linksynergy.com/fs-bin/click?id=YOUR_AFFILIATE_ID&offerid=60663.10000015&type=3&subid=0\" />" +
				"<store name=\"textbookx.com\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=20738&type=3&subid=0\" />" +
				"<store name=\"MagazineLine.com\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=86407&type=3&subid=0\" />" +
				"<store name=\"iUniverse.com\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=65159&type=3&subid=0\" />" +
				"<store name=\"Alibris\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=39828&type=3&subid=0\" />" +
				"<store name=\"Elf Cosmetics\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=96710&type=3&subid=0\" />" +
				"<store name=\"Target\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=45613&type=3&subid=0\" />" +
				"<store name=\"eToys\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=85913&type=3&subid=0\" />" +
				"<store name=\"FineStationery.com\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=53707&type=3&subid=0\" />" +
				"<store name=\"K*B Toys\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=85918&type=3&subid=0\" />" +
				"<store name=\"Sensational Beginnings\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=23686&type=3&subid=0\" />" +
				"<store name=\"Hickory Farms\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=6562&type=3&subid=0\" />" +
				"<store name=\"Walmart\" url=\"http://click.linksynergy.com/fs-bin/click?id=YOUR_AFFILIATE_ID&offerid=64951.10000021&type=3&subid=0\" />" +
				"<store name=\"Overstock.com\" url=\"http://click.linksynergy.com/fs-bin/click?id=YOUR_AFFILIATE_ID&offerid=38028.10000005&type=3&subid=0\" />" +
                "<store name=\"J and R Computer/Music World\" url=\"http://click.linksynergy.com/fs-bin/stat?id=YOUR_AFFILIATE_ID&offerid=97434&type=3&subid=0\" />" +
                "</stores>";
			// Any text that was downloaded wins, even an empty or malformed one. Such text then
			// fails to parse below and gives an empty menu rather than the built-in list.
			if(downloaded != null) xml = downloaded;
				
			XmlDocument storeXml = new XmlDocument();
			// First we'll replace all instances of & with &amp;  since Linkshare feels the & is not necessary
			// (it generates an error in the parse)
			
			try{
				// Every & in the string is replaced by &amp; before parsing, and the parser turns
				// it back into a plain & in the attribute values. The text must therefore contain
				// no entity references of its own: an existing "&amp;" would become "&amp;amp;"
				// and come back as "&amp;".
				storeXml.LoadXml(xml.Replace("&","&amp;"));
			}catch(Exception e){}
			// When parsing failed, storeXml has no content, this list is empty, and the loops
			// below add nothing.
			XmlNodeList xnlStores = storeXml.GetElementsByTagName("store");
			
			this.storeList = new SortedList();
			
			// Each store element must carry both a name and a url attribute and a name not used
			// before. SortedList.Add throws on a repeated key.
			foreach(System.Xml.XmlNode xn in xnlStores){
				this.storeList.Add(xn.Attributes["name"].Value,xn.Attributes["url"].Value);
			}
			
			MenuItem item;
			
			// Enumerating the SortedList returns entries in key order, so the menu lists stores
			// alphabetically regardless of their order in the XML.
			foreach(DictionaryEntry de in this.storeList){
				item = new MenuItem((string)de.Key);
				// store_Click finds the link again by the item's text, so the text must stay equal
				// to the storeList key.
				item.Click += new EventHandler(this.store_Click);
				this.menuItemOtherStores.MenuItems.Add(item);
			}
		}
		#endregion

		#region Begin Show/Hide Methods...
		/// <summary>
		/// Opens a new, non-modal cart window on every call. Earlier cart windows are not closed,
		/// so several can be open at once.
		/// </summary>
		private void ShowCart(){
			Cursor.Current = Cursors.WaitCursor;
			ShoppingCartForm shoppingCart = new ShoppingCartForm();
			shoppingCart.Show();
			shoppingCart.BringToFront();
			Cursor.Current = Cursors.Default;
		}

		#endregion
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ){
			if( disposing ){
				if (components != null){
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(components);
			this.menuItemBrowse = new System.Windows.Forms.MenuItem();
			this.mnuFriendsFamily = new System.Windows.Forms.MenuItem();
			this.itemSeparator = new System.Windows.Forms.MenuItem();
			this.itemNewFriendFamily = new System.Windows.Forms.MenuItem();
			this.itemModifyFriendFamily = new System.Windows.Forms.MenuItem();
			this.itemDeleteFriendFamily = new System.Windows.Forms.MenuItem();
			this.itemExitSeparator = new System.Windows.Forms.MenuItem();
			this.itemExit = new System.Windows.Forms.MenuItem();
			this.mnuShoppingCart = new System.Windows.Forms.MenuItem();
			this.itemViewCart = new System.Windows.Forms.MenuItem();
			this.mnuSearch = new System.Windows.Forms.MenuItem();
			this.itemSearchOtherItems = new System.Windows.Forms.MenuItem();
			this.itemSearchSeparator = new System.Windows.Forms.MenuItem();
			this.menuItemOtherStores = new System.Windows.Forms.MenuItem();
			this.mnuHelp = new System.Windows.Forms.MenuItem();
			this.itemChangeSettings = new System.Windows.Forms.MenuItem();
			this.itemAbout = new System.Windows.Forms.MenuItem();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItemBrowse,
																					  this.mnuFriendsFamily,
																					  this.mnuShoppingCart,
																					  this.mnuSearch,
																					  this.menuItemOtherStores,
																					  this.mnuHelp});
			// 
			// menuItemBrowse
			// 
			this.menuItemBrowse.Index = 0;
			this.menuItemBrowse.Text = "&Browse Categories";
			// 
			// mnuFriendsFamily
			// 
			this.mnuFriendsFamily.Index = 1;
			this.mnuFriendsFamily.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.itemSeparator,
																							 this.itemNewFriendFamily,
																							 this.itemModifyFriendFamily,
																							 this.itemDeleteFriendFamily,
																							 this.itemExitSeparator,
																							 this.itemExit});
			this.mnuFriendsFamily.Text = "&Friends and Family";
			// 
			// itemSeparator
			// 
			this.itemSeparator.Index = 0;
			this.itemSeparator.Text = "-";
			// 
			// itemNewFriendFamily
			// 
			this.itemNewFriendFamily.Index = 1;
			this.itemNewFriendFamily.Text = "Add New...";
			this.itemNewFriendFamily.Click += new System.EventHandler(this.itemNewFriendFamily_Click);
			// 
			// itemModifyFriendFamily
			// 
			this.itemModifyFriendFamily.Index = 2;
			this.itemModifyFriendFamily.Text = "Modify Profile...";
			this.itemModifyFriendFamily.Click += new System.EventHandler(this.itemModifyFriendFamily_Click);
			// 
			// itemDeleteFriendFamily
			// 
			this.itemDeleteFriendFamily.Index = 3;
			this.itemDeleteFriendFamily.Text = "Delete Profile...";
			this.itemDeleteFriendFamily.Click += new System.EventHandler(this.itemDeleteFriendFamily_Click);
			// 
			// itemExitSeparator
			// 
			this.itemExitSeparator.Index = 4;
			this.itemExitSeparator.Text = "-";
			// 
			// itemExit
			// 
			this.itemExit.Index = 5;
			this.itemExit.Text = "E&xit";
			this.itemExit.Click += new System.EventHandler(this.itemExit_Click);
			// 
			// mnuShoppingCart
			// 
			this.mnuShoppingCart.Index = 2;
			this.mnuShoppingCart.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.itemViewCart});
			this.mnuShoppingCart.Text = "Shopping &Cart";
			// 
			// itemViewCart
			// 
			this.itemViewCart.Index = 0;
			this.itemViewCart.Text = "View Cart...";
			this.itemViewCart.Click += new System.EventHandler(this.itemViewCart_Click);
			// 
			// mnuSearch
			// 
			this.mnuSearch.Index = 3;
			this.mnuSearch.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.itemSearchOtherItems,
																					  this.itemSearchSeparator});
			this.mnuSearch.Text = "&Search";
			this.mnuSearch.Popup += new System.EventHandler(this.mnuSearch_Popup);
			// 
			// itemSearchOtherItems
			// 
			this.itemSearchOtherItems.Index = 0;
			this.itemSearchOtherItems.Text = "Search for other items...";
			this.itemSearchOtherItems.Click += new System.EventHandler(this.itemSearchOtherItems_Click);
			// 
			// itemSearchSeparator
			// 
			this.itemSearchSeparator.Index = 1;
			this.itemSearchSeparator.Text = "-";
			// 
			// menuItemOtherStores
			// 
			this.menuItemOtherStores.Index = 4;
			this.menuItemOtherStores.Text = "&Other Stores";
			// 
			// mnuHelp
			// 
			this.mnuHelp.Index = 5;
			this.mnuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.itemChangeSettings,
																					  this.itemAbout});
			this.mnuHelp.Text = "&Help";
			// 
			// itemChangeSettings
			// 
			this.itemChangeSettings.Index = 0;
			this.itemChangeSettings.Text = "Change Settings...";
			this.itemChangeSettings.Click += new System.EventHandler(this.itemChangeSettings_Click);
			// 
			// itemAbout
			// 
			this.itemAbout.Index = 1;
			this.itemAbout.Text = "About Shopping Assistant";
			this.itemAbout.Click += new System.EventHandler(this.itemAbout_Click);
			// 
			// MainScreen
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(7, 16);
			this.BackColor = ColorFactory.Color2;
			this.ClientSize = new System.Drawing.Size(671, 482);
			this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Menu = this.mainMenu1;
			this.MinimumSize = new System.Drawing.Size(480, 496);
			this.Name = "MainScreen";
			this.Text = "Shopping Assistant";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.MainScreen_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region Event handlers......
		/// <summary>
		/// The View Cart menu entry; ShowCart does the work.
		/// </summary>
		private void itemViewCart_Click(object sender, System.EventArgs e){
			ShowCart();
		}
		/// <summary>
		/// Shows the splash panel again without touching the shopping panel or detail view, which
		/// stay in Controls but hidden.
		/// </summary>
		private void itemAboutShoppingAssistant_Click(object sender, EventArgs e){
			SetMode(SPLASHMODE);
		}

		/// <summary>
		/// Shared entry point for searches from the detail view, the search dialog and the search
		/// history menu. It switches to the shopping panel, creating one if needed, runs the search
		/// there and then records it in the history.
		/// </summary>
		private void currentProduct_SearchItemClicked(string keyword, string category){
			SetMode(PROFILESHOPPING);
			this.currentProfileShopping.ExecuteSearch(keyword, category);
			this.AddSearchToHistory(keyword, category);
		}

		/// <summary>
		/// Appends a search to the history unless an entry with the same Text and Category is
		/// already there. The queue is then trimmed from the oldest end to the configured length. A
		/// repeated search is not moved to the end.
		/// </summary>
		private void AddSearchToHistory(string keyword, string category){
			// The item is built and wired before the duplicate check. A duplicate is simply
			// dropped, and the entry already in the queue keeps its place.
			SearchHistoryItem item = new SearchHistoryItem(keyword, category);
			item.Click += new EventHandler(this.PriorSearch_Click);

			bool isDupe = false;
			// Scans the whole queue even after a match is found; isDupe only ever turns true.
			foreach(SearchHistoryItem s in this.searchHistoryQueue){
				if(s.Text == item.Text && s.Category == item.Category){
					isDupe = true;
				}
			}
			if(!isDupe){
				this.searchHistoryQueue.Enqueue(item);
			}

			// Get our queue length
			AppSettingsReader settings = new AppSettingsReader();
			// The length is read from configuration on every call, so a changed setting applies at
			// the next search. int.Parse throws when the value is not a whole number.
			int length = int.Parse(settings.GetValue("SearchHistoryLength",typeof(string)) as string);
			// Example with a length of 3: the queue A, B, C plus a new search D becomes A, B, C,
			// D, and one Dequeue drops A to leave B, C, D. A length of 0 empties the queue each
			// time.
			while(this.searchHistoryQueue.Count > length){
				this.searchHistoryQueue.Dequeue();
			}
		}

		/// <summary>
		/// Opens the profile selector in modify mode without blocking. When it closes, ps_Closed
		/// rebuilds the profile menu so renamed or changed profiles appear.
		/// </summary>
		private void itemModifyFriendFamily_Click(object sender, EventArgs e){
			Cursor.Current = Cursors.WaitCursor;
			ProfileSelector ps = new ProfileSelector();
			ps.Closed += new EventHandler(this.ps_Closed);
			ps.SetMode(ProfileSelector.Mode.modify);
			ps.Show();
			ps.BringToFront();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Same as the modify entry but in delete mode. The rebuild on close removes the deleted
		/// profile from the menu.
		/// </summary>
		private void itemDeleteFriendFamily_Click(object sender, EventArgs e){
			Cursor.Current = Cursors.WaitCursor;
			ProfileSelector ps = new ProfileSelector();
			ps.Closed += new EventHandler(this.ps_Closed);
			ps.SetMode(ProfileSelector.Mode.delete);
			ps.Show();
			ps.BringToFront();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Opens an editor with no profile, used to add a new one. Its Closed event triggers the
		/// same menu rebuild as the selector.
		/// </summary>
		private void itemNewFriendFamily_Click(object sender, EventArgs e){
			Cursor.Current = Cursors.WaitCursor;
			ProfileEditor pe = new ProfileEditor(null);
			pe.Closed += new EventHandler(this.pe_Closed);
			pe.Show();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Runs whether or not the editor saved anything, because the menu is rebuilt from storage
		/// each time.
		/// </summary>
		private void pe_Closed(Object sender, EventArgs e){
			this.PopulateProfiles();
		}

		/// <summary>
		/// Rebuilds the Friends and Family menu after a modify or delete selector closes.
		/// </summary>
		private void ps_Closed(Object sender, EventArgs e){
			this.PopulateProfiles();
		}

		/// <summary>
		/// SetMode runs before the reference is dropped, because it hides the detail view through
		/// currentProduct and could not do so once the field is null. The view is then removed and
		/// disposed, and the null tells browseItem_Click there is no detail view to update.
		/// </summary>
		private void currentProduct_ReturnToResults(object sender, EventArgs e){
			Cursor.Current = Cursors.WaitCursor;
			SetMode(PROFILESHOPPING);
			// Taken out of Controls and then disposed, so the form keeps no handle to the old
			// detail view.
			this.Controls.Remove(currentProduct);
			currentProduct.Dispose();
			currentProduct = null;
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Closes the main form and then ends the message loop for every window, so open cart,
		/// search or profile windows close too.
		/// </summary>
		private void itemExit_Click(object sender, EventArgs e){
			this.Close();
            Application.Exit();
		}

		private void mnuHelp_Click(object sender, EventArgs e){
		}

		/// <summary>
		/// Opens the search dialog without blocking. Its search event is routed to the same handler
		/// the detail view uses, so dialog searches also land in the history.
		/// </summary>
		private void itemSearchOtherItems_Click(object sender, EventArgs e){
			Cursor.Current = Cursors.WaitCursor;
			SearchDialog sd = new SearchDialog();
			sd.SearchItemClicked += new SearchHandler(this.currentProduct_SearchItemClicked);
			sd.Show();
			sd.BringToFront();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Starts the help file by name relative to the working directory, which lets the shell
		/// open it with its registered viewer. A failure shows the error text and then rethrows, so
		/// the exception still reaches the caller.
		/// </summary>
		private void helpFile_Click(object sender, EventArgs e){
			Cursor.Current = Cursors.WaitCursor;
			try{
				Process p = new Process();
				p.StartInfo.FileName = "ShoppingAssistant.chm";			
				p.Start();
			}catch(Exception err){
				MessageBox.Show(err.Message);
				throw;
			}
			Cursor.Current = Cursors.Default;
		}
		#endregion

		#region Browse Categories...
		/// <summary>
		/// Adds one browse entry under a parent category and records it in both lookup maps. The
		/// caption is translated for the configured locale first, so the menu text and the map keys
		/// use the same shown text. Example: in the CA locale "Arts &amp; Photography" under
		/// "Books" becomes "Arts and Photography", with the key "Books:Arts and Photography".
		/// </summary>
		private void AddBrowseItem(string caption, int browsenodeid,BrowseMenuItem parentItem){
			BrowseMenuItem bmi = new BrowseMenuItem(this.Translate(caption));
			// Every entry added here gets Depth 1. browseItem_Click reads a parent Depth above 0
			// as the sign that the parent was also added here, with a key of its own.
			bmi.Depth = 1;
			bmi.CategoryID = browsenodeid;
			// Children take the search index of their parent, so nodes fetched deeper still search
			// the same top-level index.
			bmi.SearchIndex = parentItem.SearchIndex;
			// Select expands the entry with fetched child nodes the first time it is highlighted;
			// Click browses it.
			bmi.Select += new EventHandler(this.browseItem_Select);
			bmi.Click += new EventHandler(this.browseItem_Click);
			// An entry whose id equals its parent's is left out of the menu, but its map entries
			// are still written below.
			if (bmi.CategoryID != parentItem.CategoryID)
			    parentItem.MenuItems.Add(bmi);
			// Keys use the parent's shown text and this entry's translated text. Two entries with
			// the same caption under one parent share a key and the later id wins. Example: UK
			// Classical has "Compilations" twice, so "Classical:Compilations" ends up holding
			// 720860.
			string key = parentItem.Text+":"+bmi.Text;
			this.browsenodes[key] = browsenodeid;
			// Overwrites any earlier caption stored for the same id, so an id used under two
			// parents keeps the last one.
			this.searchcategories[browsenodeid] = parentItem.Text;
			
		}

		/// <summary>
		/// Fetches the child nodes of a browse node and adds them under the given menu item through
		/// AddBrowseItem. It returns null without a fetch when depth exceeds MaxDepth, otherwise
		/// the item itself. Both callers here ignore the return value.
		/// </summary>
		private MenuItem PopulateBrowseMenuItem(int categoryID, BrowseMenuItem item, int depth){
			// Trace: browseItem_Select on an entry with Depth 1 passes depth 2, which is allowed
			// with MaxDepth 2. The recursive call for each child passes 3 and returns at once, so
			// one selection fetches one level.
			if(depth > this.MaxDepth) return null;
			
			// A blocking remote call made on the UI thread while the menu is open.
			string itemString = Communicator.getInstance().RetrieveBrowseNodes(categoryID);
			
			XmlDocument document = new XmlDocument();
			try{
				document.LoadXml(itemString);
				// The loop pairs the i-th Name element with the (i+1)-th BrowseNodeId element, so
				// the first BrowseNodeId in the response is not paired with any name.
				int count = document.GetElementsByTagName("BrowseNode").Count;
				for(int i=0;i<count;i++){					
					string temp = document.GetElementsByTagName("Name").Item(i).InnerText;
					// A child whose name matches the item's shown text is skipped, which keeps a
					// node from being listed under itself.
					if (temp!=item.Text){
					    int id = int.Parse(document.GetElementsByTagName("BrowseNodeId").Item(i+1).InnerText);
					    BrowseMenuItem bmi = new BrowseMenuItem(this.Translate(temp));
					    // This recursive call works on the throwaway bmi. AddBrowseItem then
					    // builds its own entry from bmi.Text, and that entry is what goes into the
					    // menu.
					    this.PopulateBrowseMenuItem(id,bmi,depth+1);
					    this.AddBrowseItem(bmi.Text,id,item);
					}
				}

			}catch(Exception e){
				// Any parse or number error shows a message and stops the loop. Entries added
				// before the error stay in the menu.
				MessageBox.Show("An error occured: " + e.Message);
			}
			return item;
		}	
		// Maybe we could unlink the browse categories from settings.	
		private void PopulateBrowseCategories(){
            // Picks the category table for the LOCALE setting. Translate reads the same setting,
            // so the captions and the table always belong to the same locale. Any value other than
            // the five listed, including none, selects the US table.
            AppSettingsReader settings = new AppSettingsReader();
            string locale = settings.GetValue("LOCALE",typeof(string)) as string;

		    switch(locale){
                case "UK":
                    this.PopulateBrowseCategories_UK();
                    break;
                case "CA":
                    this.PopulateBrowseCategories_CA();
                    break;
                case "DE":
                    this.PopulateBrowseCategories_DE();
                    break;
                case "FR":
                    this.PopulateBrowseCategories_FR();
                    break;
                case "JP":
                    this.PopulateBrowseCategories_JP();
                    break;
                default:
                    this.PopulateBrowseCategories_US();
                    break;
            }
		}

		/// <summary>
		/// Returns the caption for the configured locale. UK, CA and every unlisted locale use the
		/// English table. The setting is read again on each call, and the browse tables call this
		/// once per entry.
		/// </summary>
		private string Translate(string origString){
			AppSettingsReader settings = new AppSettingsReader();
			string locale = settings.GetValue("LOCALE",typeof(string)) as string;
			string retVal = origString;

			// Unknown captions pass through each table unchanged, so captions already written in
			// the target language, as in most browse tables, come back as given.
			switch(locale){
				case "UK":
					retVal =this.Translate_EN(origString);
					break;
				case "CA":
					retVal =this.Translate_EN(origString);
					break;
				case "DE":
					retVal = this.Translate_DE(origString);
					break;
				case "FR":
					retVal = this.Translate_FR(origString);
					break;
				case "JP":
					retVal = this.Translate_JP(origString);
					break;
				default:
					retVal =this.Translate_EN(origString);
					break;
			}
			return retVal;
		}
		/// <summary>
		/// German captions keyed by search-index name. Unknown input is returned as given. After the
		/// lookup, every &amp; becomes "und", as the English table makes it "and".
		/// </summary>
		private string Translate_DE(string input){
			string retVal = input;
			switch(input){
				case "Blended":
					retVal = "Alle Produkte";
					break;
				case "Books":
					retVal = "Bücher";
					break;
				case "Classical":
					retVal = "Klassische Musik";
					break;
				case "DVD":
					retVal = "DVD";
					break;
				case "Electronics":
					retVal = "Elektronik";
					break;
				case "ForeignBooks":
					retVal = "Fremde Bücher";
					break;
				case "HealthPersonalCare":
					retVal = "Gesundheit und persönliche Obacht";
					break;
				case "HomeGarden":
					retVal = "Haus und Garten";
					break;
				case "Kitchen":
					retVal = "Küche & Haushalt";
					break;
				case "Magazines":
					retVal = "Zeitschriften";
					break;
				case "Music":
					retVal = "Musik";
					break;
				case "OutdoorLiving":
					retVal = "Im Freienleben";
					break;
				case "Photo":
					retVal = "Kamera & Foto";
					break;
				case "Software":
					retVal = "Software";
					break;
				case "SoftwareVideoGames":
					retVal = "Software(Videospiele)";
					break;
				case "Tools":
					retVal = "Werkzeuge";
					break;
				case "Toys":
					retVal = "Spielwaren";
					break;
				case "VHS":
					retVal = "Video VHS";
					break;
				case "VideoGames":
					retVal = "Videospiele";
					break;
				default:
					break;
			}
			// Menu text reads & as a mnemonic marker, so "Küche & Haushalt" is shown as
			// "Küche und Haushalt", which is also what goes into the browsenodes keys.
			retVal = retVal.Replace("&","und");
			return retVal;
		}
		/// <summary>
		/// Japanese captions keyed by search-index name. Unknown input comes back unchanged, and
		/// unlike the English and German tables, any ampersand is kept.
		/// </summary>
		private string Translate_JP(string input){
			string retVal = input;
			switch(input){
				case "Blended":
					retVal = "すべてのプロダクト";
					break;
				case "Books":
					retVal = "本";
					break;
				case "Classical":
					retVal = "クラシック音楽";
					break;
				case "DVD":
					retVal = "DVD";
					break;
				case "Electronics":
					retVal = "電子工学";
					break;
				case "ForeignBooks":
					retVal = "洋書";
					break;
				case "Music":
					retVal = "音楽";
					break;
				case "Software":
					retVal = "ソフトウェア";
					break;
				case "Toys":
					retVal = "おもちゃ";
					break;
				case "VHS":
					retVal = "VHS のビデオ";
					break;
				case "VideoGames":
					retVal = "ビデオゲーム";
					break;
				default:
					break;
			}
			return retVal;
		}
		/// <summary>
		/// French captions keyed by search-index name. It is the only table with a MusicTracks
		/// entry, which the FR browse table uses for a top-level category. Any ampersand is kept.
		/// </summary>
		private string Translate_FR(string input){
			string retVal = input;
			switch(input){
				case "Blended":
					retVal="Tous les produits";
					break;
				case "Books":
					retVal="Livres";
					break;
				case "Classical":
					retVal="Musique Classique";
					break;
				case "DVD":
					retVal="DVD";
					break;
				case "ForeignBooks":
					retVal="Livres Étrangers";
					break;
				case "Music":
					retVal="Musique";
					break;
				case "MusicTracks":
					retVal="Voies De Musique";
					break;
				case "Software":
					retVal="Logiciel";
					break;
				case "SoftwareVideoGames":
					retVal="Logiciel(Jeux vidéo)";
					break;
				case "VHS":
					retVal="Vidéo";
					break;
				case "VideoGames":
					retVal="Jeux vidéo";
					break;
				default:
					break;
			}
			return retVal;
		}
		/// <summary>
		/// Spells out search-index names that run words together and replaces every ampersand with
		/// "and", because menu text reads &amp; as a mnemonic marker. Example: "R&amp;B and Soul"
		/// in the UK table is shown as "RandB and Soul".
		/// </summary>
		private string Translate_EN(string input){
			string retVal = input;
			switch(input){
				case "PetSupplies":
					retVal="Pet Supplies";
					break;
				case "PCHardware":
					retVal="PC Hardware";
					break;
				case "OfficeProducts":
					retVal="Office Products";
					break;
				case "OutdoorLiving":
					retVal="Outdoor Living";
					break;
				case "HealthPersonalCare":
					retVal="Health and Personal Care";
					break;
				case "ForeignBooks":
					retVal="Foreign Books";
					break;
				case "SportingGoods":
					retVal="SportingGoods";
					break;
				case "SoftwareVideoGames":
					retVal="Software (Video Games)";
					break;
				case "VideoGames":
					retVal="Video Games";
					break;
				default:
					break;
			}
			// Contains only guards the Replace call; the result is the same either way.
			if(retVal.Contains("&")){
				retVal = retVal.Replace("&","and");
			}
			return retVal;
		}
		/// <summary>
		/// Japanese top-level categories and their child nodes. Top-level captions come from
		/// Translate_JP, while each SearchIndex keeps the untranslated index name used by the
		/// search. Example: Books is shown as "本" and its first child is keyed "本:文献及びフィクション".
		/// </summary>
		private void PopulateBrowseCategories_JP(){
			BrowseMenuItem book = new BrowseMenuItem(this.Translate("Books"));
			book.SearchIndex = "Books";
			this.menuItemBrowse.MenuItems.Add(book);
			this.AddBrowseItem("文献及びフィクション",466284,book);
			this.AddBrowseItem("哲学及び宗教",571582,book);
			this.AddBrowseItem("社会及び政治",571584,book);
			this.AddBrowseItem("ノンフィクション",492152,book);
			this.AddBrowseItem("旅行及び地理学",466286,book);
			this.AddBrowseItem("ビジネス及びキャリア",466282,book);
			this.AddBrowseItem("投資及び財政管理",492054,book);
			this.AddBrowseItem("コンピュータ及びインターネット",466298,book);
			this.AddBrowseItem("芸術及び写真撮影",466294,book);
			this.AddBrowseItem("催し物",466296,book);
			this.AddBrowseItem("スポーツ及び趣味",466292,book);
			this.AddBrowseItem("家及び家族",466304,book);
			this.AddBrowseItem("外国語の参照",466302,book);
			this.AddBrowseItem("児童図書",466306,book);
			this.AddBrowseItem("漫画及びAnime",466280,book);
			this.AddBrowseItem("新しい解放",466300,book);
			this.AddBrowseItem("シート音楽",746102,book);
			
			BrowseMenuItem classical = new BrowseMenuItem(this.Translate("Classical"));
			classical.SearchIndex = "Classical";
			this.menuItemBrowse.MenuItems.Add(classical);
			this.AddBrowseItem("クラシック音楽",701040,classical);
			
			BrowseMenuItem dvd = new BrowseMenuItem(this.Translate("DVD"));
			dvd.SearchIndex = "DVD";
			this.menuItemBrowse.MenuItems.Add(dvd);
			this.AddBrowseItem("日本語",562014,dvd);
			this.AddBrowseItem("外国",562016,dvd);
			this.AddBrowseItem("音楽",562018,dvd);
			this.AddBrowseItem("生気",562020,dvd);
			this.AddBrowseItem("趣味及び適性",562022,dvd);
			this.AddBrowseItem("スポーツ",562024,dvd);
			this.AddBrowseItem("家族",562026,dvd);
			this.AddBrowseItem("テレビ(文書)",562028,dvd);
			this.AddBrowseItem("箱は置く",564522,dvd);
			this.AddBrowseItem("大人",896246,dvd);
			
			BrowseMenuItem electronics = new BrowseMenuItem(this.Translate("Electronics"));
			electronics.SearchIndex = "Electronics";
			this.menuItemBrowse.MenuItems.Add(electronics);
			this.AddBrowseItem("デジタルカメラ",3371371,electronics);
			this.AddBrowseItem("DVD プレーヤー",3371441,electronics);
			this.AddBrowseItem("携帯用音声部分",3371411,electronics);
			this.AddBrowseItem("コンピュータ",3371341,electronics);
			this.AddBrowseItem("PC ペリフェラル",3371351,electronics);
			this.AddBrowseItem("プリンター及び走査器",3371361,electronics);
			this.AddBrowseItem("ネットワーク装置",3371381,electronics);
			this.AddBrowseItem("PDA",3371401,electronics);
			this.AddBrowseItem("付属品",3371421,electronics);
			this.AddBrowseItem("貯蔵及び記憶",3371391,electronics);
			this.AddBrowseItem("視聴覚",3371431,electronics);
			
			BrowseMenuItem foreignBooks = new BrowseMenuItem(this.Translate("ForeignBooks"));
			foreignBooks.SearchIndex = "ForeignBooks";
			this.menuItemBrowse.MenuItems.Add(foreignBooks);
			// These two ForeignBooks ids, 1 and 44, also appear as ids in the US table under other
			// captions. Each locale's table is used on its own, so they never meet in the maps.
			this.AddBrowseItem("芸術及び写真撮影",1,foreignBooks);
			this.AddBrowseItem("可聴周波本",44,foreignBooks);
			
			BrowseMenuItem music = new BrowseMenuItem(this.Translate("Music"));
			music.SearchIndex = "Music";
			this.menuItemBrowse.MenuItems.Add(music);
			this.AddBrowseItem("J ぽんと鳴らしなさい",569170,music);
			this.AddBrowseItem("普及した",569290,music);
			this.AddBrowseItem("ロックンロール音楽",569292,music);
			this.AddBrowseItem("堅いロック・ミュージック",569298,music);
			this.AddBrowseItem("青及びカントリーミュージック",562050,music);
			this.AddBrowseItem("精神およびリズムおよび青音楽",569318,music);
			this.AddBrowseItem("Hip Hop",569320,music);
			this.AddBrowseItem("ダンス音楽",569322,music);
			this.AddBrowseItem("ジャズフュージョン",562052,music);
			this.AddBrowseItem("世界音楽",562056,music);
			this.AddBrowseItem("新しい年齢音楽",562064,music);
			this.AddBrowseItem("映画サウンドトラック",562058,music);
			this.AddBrowseItem("生気",562060,music);
			this.AddBrowseItem("子供及び家族",562062,music);
			this.AddBrowseItem("民謡",569174,music);
			this.AddBrowseItem("従来の音楽",569186,music);
			this.AddBrowseItem("スポーツ音楽",899296,music);
			
			BrowseMenuItem software = new BrowseMenuItem(this.Translate("Software"));
			software.SearchIndex = "Software";
			this.menuItemBrowse.MenuItems.Add(software);
			this.AddBrowseItem("ゲーム",689132,software);
			this.AddBrowseItem("子供のソフトウェア",1040140,software);
			this.AddBrowseItem("趣味",637656,software);
			this.AddBrowseItem("外国語の訓練",637658,software);
			this.AddBrowseItem("インターネット",637648,software);
			this.AddBrowseItem("概要ビジネス",637644,software);
			this.AddBrowseItem("工業特定のビジネス",1040106,software);
			this.AddBrowseItem("グラフィック",637652,software);
			this.AddBrowseItem("音楽",637654,software);
			this.AddBrowseItem("ユーティリティーソフトウェア",637662,software);
			this.AddBrowseItem("プログラミングソフトウェア",637650,software);
			this.AddBrowseItem("オペレーティングシステム",637666,software);
			this.AddBrowseItem("マッキントッシュソフトウェア",3137861,software);
			
			BrowseMenuItem toys = new BrowseMenuItem(this.Translate("Toys"));
			toys.SearchIndex = "Toys";
			this.menuItemBrowse.MenuItems.Add(toys);
			this.AddBrowseItem("ぬいぐるみ",13321741,toys);
			// Child captions here are passed through Translate_JP unchanged, so the English names
			// and their ampersands reach the menu as written.
			this.AddBrowseItem("Action Figures",13321821,toys);
			this.AddBrowseItem("Cards and Board Games",13321791,toys);
			this.AddBrowseItem("Sports & Outdoor Play",1332181,toys);
			this.AddBrowseItem("Trading Cards",13321801,toys);
			this.AddBrowseItem("Puzzles",13321721,toys);
			this.AddBrowseItem("Party Goods",13321771,toys);
			this.AddBrowseItem("Fashion & Accessories",13321751,toys);
			this.AddBrowseItem("Blocks",13321701,toys);
			this.AddBrowseItem("Plastic Models",13321841,toys);
			this.AddBrowseItem("Hobbies & Collectibles",13321861,toys);
			this.AddBrowseItem("Vehicles",13321831,toys);
			this.AddBrowseItem("Radio & Remote Control",13321851,toys);
			this.AddBrowseItem("Dolls",13321731,toys);
			this.AddBrowseItem("Pretend Play & Dress-Up",13321761,toys);
			this.AddBrowseItem("Science & Discovery",13321681,toys);
			this.AddBrowseItem("Musical Instruments",13321691,toys);
			this.AddBrowseItem("Learning Toys",13321671,toys);
			this.AddBrowseItem("Wooden Building Blocks",13321711,toys);
			this.AddBrowseItem("Baby Toys",13321461,toys);
			this.AddBrowseItem("Electronics",13321781,toys);
			
			BrowseMenuItem vhs = new BrowseMenuItem(this.Translate("VHS"));
			vhs.SearchIndex = "VHS";
			this.menuItemBrowse.MenuItems.Add(vhs);
			this.AddBrowseItem("Japanese",561984,vhs);
			this.AddBrowseItem("Foreign",561986,vhs);
			this.AddBrowseItem("Music",561988,vhs);
			this.AddBrowseItem("Animation",561990,vhs);
			this.AddBrowseItem("Hobby & Fitness",561992,vhs);
			this.AddBrowseItem("Sports",561994,vhs);
			this.AddBrowseItem("Family",561996,vhs);
			this.AddBrowseItem("TV Documentary",561998,vhs);
			this.AddBrowseItem("Imports",564546,vhs);
			
			BrowseMenuItem videogames = new BrowseMenuItem(this.Translate("VideoGames"));
			videogames.SearchIndex = "VideoGames";
			this.menuItemBrowse.MenuItems.Add(videogames);
			this.AddBrowseItem("Play Station 2",637874,videogames);
			this.AddBrowseItem("Play Station",637876,videogames);
			this.AddBrowseItem("Nintendo Gamecube",637878,videogames);
			this.AddBrowseItem("Game Boy Advance",637880,videogames);
			this.AddBrowseItem("Game Boy",637882,videogames);
			this.AddBrowseItem("Xbox",639096,videogames);
			this.AddBrowseItem("Other",637886,videogames);
		}

		/// <summary>
		/// French top-level categories and their child nodes. Captions come from Translate_FR, and
		/// the SearchIndex keeps the untranslated index name.
		/// </summary>
		private void PopulateBrowseCategories_FR(){

			BrowseMenuItem books = new BrowseMenuItem((this.Translate("Books")));
			books.SearchIndex = "Books";
			this.menuItemBrowse.MenuItems.Add(books);
			this.AddBrowseItem("Actions éditoriales",468256,books);
			this.AddBrowseItem("Auteurs de A à Z",692186,books);
			this.AddBrowseItem("Formats",655842,books);
			this.AddBrowseItem("Idées cadeaux",463892,books);
			this.AddBrowseItem("Meilleures ventes",585472,books);
			this.AddBrowseItem("Occasions et livres rares",4140171,books);
			this.AddBrowseItem("Par éditeur",518572,books);
			this.AddBrowseItem("Partners",564382,books);
			this.AddBrowseItem("Thèmes",301130,books);

			// Classical and MusicTracks below list the same captions with the same ids. Their keys
			// still differ because the parent captions differ, but searchcategories keeps "Voies
			// De Musique" for each shared id, since that table runs later.
			BrowseMenuItem classical = new BrowseMenuItem((this.Translate("Classical")));
			classical.SearchIndex = "Classical";
			this.menuItemBrowse.MenuItems.Add(classical);
			this.AddBrowseItem("Bonnes affaires",578580,classical);
			this.AddBrowseItem("CD en folie",10339301,classical);
			this.AddBrowseItem("Des centaines de Best of à partir de 7,98 EUR",13616471,classical);
			this.AddBrowseItem("La nouvelle scène française",3948711,classical);
			this.AddBrowseItem("Les Essentiels",463914,classical);
			this.AddBrowseItem("Les idées cadeaux",745694,classical);
			this.AddBrowseItem("No-skin",1060390,classical);
			this.AddBrowseItem("Par prix",1062416,classical);
			this.AddBrowseItem("Superstars à partir de 8,98 euros",13466251,classical);
			this.AddBrowseItem("Toutes nos interviews",777242,classical);
			
			BrowseMenuItem dvd = new BrowseMenuItem((this.Translate("DVD")));
			dvd.SearchIndex = "DVD";
			this.menuItemBrowse.MenuItems.Add(dvd);
			this.AddBrowseItem("Acteurs de A à Z",923422,dvd);
			this.AddBrowseItem("Actions éditoriales",527596,dvd);
			this.AddBrowseItem("DVD d'occasion",4142801,dvd);
			this.AddBrowseItem("Genres",409392,dvd);
			this.AddBrowseItem("Imports",596284,dvd);
			this.AddBrowseItem("Meilleures ventes",463900,dvd);
			this.AddBrowseItem("Nouveautés et À paraître",463904,dvd);
			this.AddBrowseItem("Réalisateurs de A à Z",1003194,dvd);
			this.AddBrowseItem("Titres de A à Z",908890,dvd);
			
			BrowseMenuItem foreignBooks = new BrowseMenuItem((this.Translate("ForeignBooks")));
			foreignBooks.SearchIndex = "ForeignBooks";
			this.menuItemBrowse.MenuItems.Add(foreignBooks);
			this.AddBrowseItem("Formats",643178,foreignBooks);
			this.AddBrowseItem("Special features",1027790,foreignBooks);
			this.AddBrowseItem("Subjects",923654,foreignBooks);
			
			BrowseMenuItem music = new BrowseMenuItem((this.Translate("Music")));
			music.SearchIndex = "Music";
			this.menuItemBrowse.MenuItems.Add(music);
			this.AddBrowseItem("Actions éditoriales",537366,music);
			this.AddBrowseItem("Disques d'occasion",4140191,music);
			this.AddBrowseItem("Formats",777120,music);
			this.AddBrowseItem("Genres",301164,music);
			this.AddBrowseItem("Imports",541638,music);
			this.AddBrowseItem("Labels de légende",415810,music);
			this.AddBrowseItem("Meilleures ventes",463912,music);
			this.AddBrowseItem("Nouveautés et À paraître",541640,music);
			this.AddBrowseItem("Partners",749240,music);
			this.AddBrowseItem("Récompenses",587174,music);

			BrowseMenuItem musictracks = new BrowseMenuItem((this.Translate("MusicTracks")));
			musictracks.SearchIndex = "MusicTracks";
			this.menuItemBrowse.MenuItems.Add(musictracks);
			this.AddBrowseItem("Bonnes affaires",578580,musictracks);
			this.AddBrowseItem("CD en folie",10339301,musictracks);
			this.AddBrowseItem("Des centaines de Best of à partir de 7,98 EUR",13616471,musictracks);
			this.AddBrowseItem("La nouvelle scène française",3948711,musictracks);
			this.AddBrowseItem("Les Essentiels",463914,musictracks);
			this.AddBrowseItem("Les idées cadeaux",745694,musictracks);
			this.AddBrowseItem("No-skin",1060390,musictracks);
			this.AddBrowseItem("Par prix",1062416,musictracks);
			this.AddBrowseItem("Superstars à partir de 8,98 euros",13466251,musictracks);
			this.AddBrowseItem("Toutes nos interviews",777242,musictracks);
			
			BrowseMenuItem software = new BrowseMenuItem((this.Translate("Software")));
			software.SearchIndex = "Software";
			this.menuItemBrowse.MenuItems.Add(software);
			this.AddBrowseItem("Actions éditoriales",548012,software);
			this.AddBrowseItem("Catégories",547972,software);
			this.AddBrowseItem("Meilleures ventes",542482,software);
			this.AddBrowseItem("Nouveautés et À paraître",542490,software);
			
			BrowseMenuItem softwarevideogames = new BrowseMenuItem((this.Translate("SoftwareVideoGames")));
			softwarevideogames.SearchIndex = "SoftwareVideoGames";
			this.menuItemBrowse.MenuItems.Add(softwarevideogames);
			this.AddBrowseItem("Jeux PC",548026,softwarevideogames);
			this.AddBrowseItem("PlayStation 2",548018,softwarevideogames);
			this.AddBrowseItem("Xbox",872482,softwarevideogames);
			this.AddBrowseItem("GameCube",893192,softwarevideogames);
			this.AddBrowseItem("Game Boy Advance",560912,softwarevideogames);
			this.AddBrowseItem("PSone",548016,softwarevideogames);
			this.AddBrowseItem("Jeux Mac",548028,softwarevideogames);
			this.AddBrowseItem("Autres plates-formes",3327551,softwarevideogames);
			this.AddBrowseItem("Consoles de jeux",12974821,softwarevideogames);
			
			BrowseMenuItem vhs = new BrowseMenuItem((this.Translate("VHS")));
			vhs.SearchIndex = "VHS";
			this.menuItemBrowse.MenuItems.Add(vhs);
			this.AddBrowseItem("Par prix",3029671,vhs);
			this.AddBrowseItem("Bonnes affaires",578610,vhs);
			this.AddBrowseItem("Coffrets",526270,vhs);
			this.AddBrowseItem("Collection Ticket Cinéma",550114,vhs);
			this.AddBrowseItem("Dans les salles",691008,vhs);
			this.AddBrowseItem("Idées cadeaux",748914,vhs);
			this.AddBrowseItem("Les essentiels",463908,vhs);
			this.AddBrowseItem("Metro Goldwyn Mayer",3608561,vhs);
			this.AddBrowseItem("Érotisme",603024,vhs);
			
			BrowseMenuItem videogames = new BrowseMenuItem((this.Translate("VideoGames")));
			videogames.SearchIndex = "VideoGames";
			this.menuItemBrowse.MenuItems.Add(videogames);
			// The trailing space in this caption is kept in the menu text and in the browsenodes
			// key.
			this.AddBrowseItem("Actions éditoriales ",542484,videogames);
			this.AddBrowseItem("Jeunesse",548030,videogames);
			this.AddBrowseItem("Jeux vidéo d'occasion",4142821,videogames);
			this.AddBrowseItem("Matériels et Accessoires",548738,videogames);
			this.AddBrowseItem("Meilleures ventes",548032,videogames);
			this.AddBrowseItem("Nouveautés et À paraître",542492,videogames);
			this.AddBrowseItem("Plates-formes",548014,videogames);
		}
		
		/// <summary>
		/// German top-level categories and their child nodes. Translate_DE turns every ampersand
		/// into "und", so "Business &amp; Karriere" under Books is shown and keyed as
		/// "Bücher:Business und Karriere".
		/// </summary>
		private void PopulateBrowseCategories_DE(){
			BrowseMenuItem books = new BrowseMenuItem((this.Translate("Books")));
			books.SearchIndex = "Books";
			this.menuItemBrowse.MenuItems.Add(books);
			this.AddBrowseItem("Antiquarische Bücher",4185461,books);
			this.AddBrowseItem("Belletristik",117,books);
			this.AddBrowseItem("Business & Karriere",403434,books);
			this.AddBrowseItem("Börse & Geld",120,books);
			this.AddBrowseItem("Computer & Internet",124,books);
			this.AddBrowseItem("Erotik",11063821,books);
			this.AddBrowseItem("Fachbücher",288100,books);
			this.AddBrowseItem("Film, Kultur & Comics",548400,books);
			this.AddBrowseItem("Kinder- & Jugendbücher",280652,books);
			this.AddBrowseItem("Kochen & Lifestyle",122,books);
			this.AddBrowseItem("Krimis & Thriller",287480,books);
			this.AddBrowseItem("Lernen & Nachschlagen",403432,books);
			this.AddBrowseItem("Musiknoten",1199902,books);
			this.AddBrowseItem("Naturwissenschaften & Technik",121,books);
			this.AddBrowseItem("Politik, Biografien & Geschichte",143,books);
			this.AddBrowseItem("Ratgeber",536302,books);
			this.AddBrowseItem("Reise & Sport",298002,books);
			this.AddBrowseItem("Religion & Esoterik",188795,books);
			this.AddBrowseItem("Science Fiction, Fantasy & Horror",142,books);
			
			BrowseMenuItem classical = new BrowseMenuItem((this.Translate("Classical")));
			classical.SearchIndex = "Classical";
			this.menuItemBrowse.MenuItems.Add(classical);
			this.AddBrowseItem("Allgemein",638682,classical);
			this.AddBrowseItem("Audiophile Aufnahmen",754318,classical);
			this.AddBrowseItem("Bestseller",758854,classical);
			this.AddBrowseItem("Boxen & Gesamtaufnahmen",1038444,classical);
			this.AddBrowseItem("Gattungen",550142,classical);
			this.AddBrowseItem("Historische Aufnahmen",754320,classical);
			this.AddBrowseItem("Historische Perioden",255980,classical);
			this.AddBrowseItem("Interpreten",513528,classical);
			this.AddBrowseItem("Komponisten",256029,classical);
			this.AddBrowseItem("Live-Mitschnitte",754344,classical);
			this.AddBrowseItem("Musikkassetten",589804,classical);
			this.AddBrowseItem("Populäre Klassik",518124,classical);
			
			BrowseMenuItem dvd = new BrowseMenuItem((this.Translate("DVD")));
			dvd.SearchIndex = "DVD";
			this.menuItemBrowse.MenuItems.Add(dvd);
			this.AddBrowseItem("Action, Thriller & Horror",289093,dvd);
			this.AddBrowseItem("Kinder & Familie",290505,dvd);
			this.AddBrowseItem("Komödie & Drama",290800,dvd);
			this.AddBrowseItem("Musik-DVDs",289312,dvd);
			this.AddBrowseItem("Originalfassungen",526774,dvd);
			this.AddBrowseItem("Science Fiction & Fantasy",548404,dvd);
			this.AddBrowseItem("Sprachfassungen",549228,dvd);
			this.AddBrowseItem("TV & Dokumentationen",1027630,dvd);
			
			BrowseMenuItem electronics = new BrowseMenuItem((this.Translate("Electronics")));
			electronics.SearchIndex = "Electronics";
			this.menuItemBrowse.MenuItems.Add(electronics);
			this.AddBrowseItem("Computer & Zubehör",700962,electronics);
			this.AddBrowseItem("Heimkino & Video",761254,electronics);
			this.AddBrowseItem("Hifi & Audio",571760,electronics);
			this.AddBrowseItem("Hobby & Freizeit",10717441,electronics);
			this.AddBrowseItem("Kamera & Foto",571860,electronics);
			this.AddBrowseItem("Telefone & Handys",571954,electronics);
			this.AddBrowseItem("Tragbare Geräte",571712,electronics);
			this.AddBrowseItem("Zubehör",569866,electronics);
			
			BrowseMenuItem foreignBooks = new BrowseMenuItem((this.Translate("ForeignBooks")));
			foreignBooks.SearchIndex = "ForeignBooks";
			this.menuItemBrowse.MenuItems.Add(foreignBooks);
			this.AddBrowseItem("Arts & Photography",918374,foreignBooks);
			this.AddBrowseItem("Biographies & Memoirs",918376,foreignBooks);
			this.AddBrowseItem("Business & Investing",918378,foreignBooks);
			this.AddBrowseItem("Children's Books",918380,foreignBooks);
			this.AddBrowseItem("Computers & Internet",918382,foreignBooks);
			this.AddBrowseItem("Cooking, Food & Wine",918384,foreignBooks);
			this.AddBrowseItem("Engineering",918386,foreignBooks);
			this.AddBrowseItem("Entertainment",918388,foreignBooks);
			this.AddBrowseItem("Gay & Lesbian",918390,foreignBooks);
			this.AddBrowseItem("Health, Mind & Body",918392,foreignBooks);
			this.AddBrowseItem("History",918394,foreignBooks);
			this.AddBrowseItem("Home & Garden",918396,foreignBooks);
			this.AddBrowseItem("Horror",918398,foreignBooks);
			this.AddBrowseItem("Law",918400,foreignBooks);
			this.AddBrowseItem("Literature & Fiction",918402,foreignBooks);
			this.AddBrowseItem("Medicine",918404,foreignBooks);
			this.AddBrowseItem("Mystery & Thrillers",918406,foreignBooks);
			this.AddBrowseItem("Nonfiction",918408,foreignBooks);
			this.AddBrowseItem("Outdoors & Nature",918410,foreignBooks);
			this.AddBrowseItem("Parenting & Families",918412,foreignBooks);
			this.AddBrowseItem("Professional & Technical",918414,foreignBooks);
			this.AddBrowseItem("Reference",918416,foreignBooks);
			this.AddBrowseItem("Religion & Spirituality",918418,foreignBooks);
			this.AddBrowseItem("Romance",918420,foreignBooks);
			this.AddBrowseItem("Science",918422,foreignBooks);
			this.AddBrowseItem("Science Fiction & Fantasy",918424,foreignBooks);
			this.AddBrowseItem("Sports",918426,foreignBooks);
			this.AddBrowseItem("Teens",918428,foreignBooks);
			this.AddBrowseItem("Travel",918430,foreignBooks);
			
			BrowseMenuItem healthpersonalcare = new BrowseMenuItem((this.Translate("HealthPersonalCare")));
			healthpersonalcare.SearchIndex = "HealthPersonalCare";
			this.menuItemBrowse.MenuItems.Add(healthpersonalcare);
			this.AddBrowseItem("Bad-Accessoires",11052091,healthpersonalcare);
			this.AddBrowseItem("Gesundheit, Wellness & Beauty",11052281,healthpersonalcare);
			this.AddBrowseItem("Haarpflege",11052371,healthpersonalcare);
			this.AddBrowseItem("Mund- & Zahnpflege",11052421,healthpersonalcare);
			this.AddBrowseItem("Personenwaagen",11052461,healthpersonalcare);
			this.AddBrowseItem("Rasierer & Epiliergeräte",11052491,healthpersonalcare);
			
			BrowseMenuItem homegarden = new BrowseMenuItem((this.Translate("HomeGarden")));
			homegarden.SearchIndex = "HomeGarden";
			this.menuItemBrowse.MenuItems.Add(homegarden);
			this.AddBrowseItem("Accessoires, Deko & Möbel",11047531,homegarden);
			this.AddBrowseItem("Gartengeräte",11047761,homegarden);
			this.AddBrowseItem("Grillen",11048731,homegarden);
			this.AddBrowseItem("Outdoor & Freizeit",11048231,homegarden);
			this.AddBrowseItem("Rund um Tiere",11048331,homegarden);
			this.AddBrowseItem("Utensilien für Pflanzen",11048451,homegarden);
			
			// Translate_DE maps Kitchen to "Küche & Haushalt", which its ampersand rule shows as
			// "Küche und Haushalt". That shown text is the parent part of the keys for this group.
			BrowseMenuItem kitchen = new BrowseMenuItem((this.Translate("Kitchen")));
			kitchen.SearchIndex = "Kitchen";
			this.menuItemBrowse.MenuItems.Add(kitchen);
			this.AddBrowseItem("Elektrische Küchengeräte",3169321,kitchen);
			this.AddBrowseItem("Geschirr, Besteck & Gläser",3310821,kitchen);
			this.AddBrowseItem("Haushaltsgeräte",3169211,kitchen);
			this.AddBrowseItem("Küchengeräte & Kochgeschirr",3311201,kitchen);
			this.AddBrowseItem("Tisch- & Bar-Accessoires",3312031,kitchen);
			this.AddBrowseItem("Wohnen & Lifestyle",3312261,kitchen);
			
			BrowseMenuItem magazines = new BrowseMenuItem((this.Translate("Magazines")));
			magazines.SearchIndex = "Magazines";
			this.menuItemBrowse.MenuItems.Add(magazines);
			this.AddBrowseItem("Auto & Motorrad",1196118,magazines);
			this.AddBrowseItem("Bestseller",1199796,magazines);
			this.AddBrowseItem("Computer, Internet & Technik",1198616,magazines);
			this.AddBrowseItem("Erotik",1198618,magazines);
			this.AddBrowseItem("Fachzeitschriften",1198634,magazines);
			this.AddBrowseItem("Familie, Hobby & Wohnen",1198620,magazines);
			this.AddBrowseItem("Internationale Presse",1198632,magazines);
			this.AddBrowseItem("Jugend & Comics",1198622,magazines);
			this.AddBrowseItem("Mode, Lifestyle & Leute",1198628,magazines);
			this.AddBrowseItem("Musikzeitschriften",11073121,magazines);
			this.AddBrowseItem("Reise, Sport & Kultur",1198626,magazines);
			this.AddBrowseItem("TV & Kino",1198630,magazines);
			this.AddBrowseItem("Wirtschaft & Politik",1198624,magazines);
			
			BrowseMenuItem music = new BrowseMenuItem((this.Translate("Music")));
			music.SearchIndex = "Music";
			this.menuItemBrowse.MenuItems.Add(music);
			this.AddBrowseItem("Alternative",400118,music);
			this.AddBrowseItem("Comedy & Kabarett",255953,music);
			this.AddBrowseItem("Dance & Electronic",255883,music);
			this.AddBrowseItem("Diverses",255952,music);
			this.AddBrowseItem("Gothic & Wave",464364,music);
			this.AddBrowseItem("Hard 'n Heavy",264898,music);
			this.AddBrowseItem("Jazz & Blues",255917,music);
			this.AddBrowseItem("Kindermusik & Hörspiele",255956,music);
			this.AddBrowseItem("Klassik",255966,music);
			this.AddBrowseItem("Pop",264875,music);
			this.AddBrowseItem("R&B & Soul",255895,music);
			this.AddBrowseItem("Rap & HipHop",255902,music);
			this.AddBrowseItem("Reggae & Ska",464356,music);
			this.AddBrowseItem("Rock",264886,music);
			this.AddBrowseItem("Schlager & Oldies",264910,music);
			this.AddBrowseItem("Songwriter, Folk & Country",573044,music);
			this.AddBrowseItem("Soundtracks & Musicals",264918,music);
			this.AddBrowseItem("Weltmusik",265502,music);
			
			BrowseMenuItem outdoorliving = new BrowseMenuItem((this.Translate("OutdoorLiving")));
			outdoorliving.SearchIndex = "OutdoorLiving";
			this.menuItemBrowse.MenuItems.Add(outdoorliving);
			this.AddBrowseItem("Camping-Ausrüstung",11048301,outdoorliving);
			this.AddBrowseItem("Fahrradzubehör",11048291,outdoorliving);
			this.AddBrowseItem("Kompasse & Schrittzähler",11048311,outdoorliving);
			this.AddBrowseItem("Picknick-Ausrüstung",11048271,outdoorliving);
			this.AddBrowseItem("Planschbecken & Sandkästen",11048241,outdoorliving);
			this.AddBrowseItem("Spiele",11048321,outdoorliving);
			this.AddBrowseItem("Taschen",11048261,outdoorliving);
			this.AddBrowseItem("Taschenmesser",11048281,outdoorliving);
			this.AddBrowseItem("Teiche & Zubehör",11048251,outdoorliving);
			
			BrowseMenuItem photo = new BrowseMenuItem((this.Translate("Photo")));
			photo.SearchIndex = "Photo";
			this.menuItemBrowse.MenuItems.Add(photo);
			this.AddBrowseItem("Camcorder",571926,photo);
			this.AddBrowseItem("Diaprojektoren",901968,photo);
			this.AddBrowseItem("Digitalkameras",571862,photo);
			this.AddBrowseItem("Ferngläser",1115610,photo);
			this.AddBrowseItem("Spiegelreflexkameras",760674,photo);
			this.AddBrowseItem("Sucherkameras",571902,photo);
			
			BrowseMenuItem software = new BrowseMenuItem((this.Translate("Software")));
			software.SearchIndex = "Software";
			this.menuItemBrowse.MenuItems.Add(software);
			this.AddBrowseItem("3-D-Design & CAD",12761061,software);
			this.AddBrowseItem("Antivirensoftware",12759211,software);
			this.AddBrowseItem("Betriebssysteme & Tuning",466474,software);
			this.AddBrowseItem("Bildersammlungen, Cliparts & Fonts",12761191,software);
			this.AddBrowseItem("Bildungsversionen",12760461,software);
			this.AddBrowseItem("Brennen, Rippen & Kopieren",12759301,software);
			this.AddBrowseItem("Büro & Geschäft",408288,software);
			this.AddBrowseItem("Digitalfotografie",12761221,software);
			this.AddBrowseItem("Grafik & Bildbearbeitung",12761251,software);
			this.AddBrowseItem("Hobby & Freizeit",408308,software);
			this.AddBrowseItem("Homebanking, Börse & Finanzen",12760651,software);
			this.AddBrowseItem("Job & Karriere",12760681,software);
			this.AddBrowseItem("Kinder & Familie",408290,software);
			this.AddBrowseItem("Layout, DTP & Typografie",12760741,software);
			this.AddBrowseItem("Lexika & Nachschlagewerke",408272,software);
			this.AddBrowseItem("Musik- & Audioproduktion",12760881,software);
			this.AddBrowseItem("Office-Programme & -Pakete",12760831,software);
			this.AddBrowseItem("Programmierung & Datenbanken",408306,software);
			this.AddBrowseItem("Schule, Studium, Weiterbildung",12759461,software);
			this.AddBrowseItem("Sicherheit & Datenschutz",12759351,software);
			this.AddBrowseItem("Software für PDA & Handhelds",505578,software);
			this.AddBrowseItem("Sprachen lernen",505580,software);
			this.AddBrowseItem("Steuern",466120,software);
			this.AddBrowseItem("Videoschnitt & DVD",12761011,software);
			this.AddBrowseItem("Webdesign",1064178,software);
			this.AddBrowseItem("Wissenschaften",408270,software);
			
			BrowseMenuItem softwarevideogames = new BrowseMenuItem((this.Translate("SoftwareVideoGames")));
			softwarevideogames.SearchIndex = "SoftwareVideoGames";
			this.menuItemBrowse.MenuItems.Add(softwarevideogames);
			this.AddBrowseItem("Actionspiele",403292,softwarevideogames);
			this.AddBrowseItem("Adventures & Rollenspiele",403356,softwarevideogames);
			this.AddBrowseItem("Alle Computerspiele",697904,softwarevideogames);
			this.AddBrowseItem("Budget-Spiele",1027228,softwarevideogames);
			this.AddBrowseItem("DOS",403304,softwarevideogames);
			this.AddBrowseItem("Englische Originalversionen",898720,softwarevideogames);
			this.AddBrowseItem("Fun- & Gesellschaftsspiele",403322,softwarevideogames);
			this.AddBrowseItem("Jump & Run",403348,softwarevideogames);
			this.AddBrowseItem("Linux",550052,softwarevideogames);
			this.AddBrowseItem("Macintosh",403352,softwarevideogames);
			this.AddBrowseItem("Palm",712282,softwarevideogames);
			this.AddBrowseItem("Rennspiele",403354,softwarevideogames);
			this.AddBrowseItem("Simulationen",403326,softwarevideogames);
			this.AddBrowseItem("Spielesammlungen",1027140,softwarevideogames);
			this.AddBrowseItem("Sportspiele",403300,softwarevideogames);
			this.AddBrowseItem("Strategiespiele",550014,softwarevideogames);
			this.AddBrowseItem("Windows 3.x",403366,softwarevideogames);
			this.AddBrowseItem("Windows NT",403392,softwarevideogames);
			this.AddBrowseItem("Zubehör & Hardware",643172,softwarevideogames);
			
			BrowseMenuItem tools = new BrowseMenuItem((this.Translate("Tools")));
			tools.SearchIndex = "Tools";
			this.menuItemBrowse.MenuItems.Add(tools);
			this.AddBrowseItem("Eisenwaren",10961041,tools);
			this.AddBrowseItem("Elektrowerkzeug",10961081,tools);
			this.AddBrowseItem("Handwerkzeug",10961661,tools);
			this.AddBrowseItem("Messwerkzeug",10962291,tools);
			this.AddBrowseItem("Reinigungsgeräte",10962361,tools);
			this.AddBrowseItem("Werkstatt",10962431,tools);
			
			BrowseMenuItem toys = new BrowseMenuItem((this.Translate("Toys")));
			toys.SearchIndex = "Toys";
			this.menuItemBrowse.MenuItems.Add(toys);
			this.AddBrowseItem("Figuren & Charaktere",13039661,toys);
			this.AddBrowseItem("Gebraucht",12950711,toys);
			this.AddBrowseItem("Kategorien",12950661,toys);
			this.AddBrowseItem("Kinderwelt",13144251,toys);
			this.AddBrowseItem("Marken",12950721,toys);
			this.AddBrowseItem("Nach Alter",13040381,toys);
			this.AddBrowseItem("Neuheiten",12950691,toys);
			this.AddBrowseItem("Preis-Hits",12950701,toys);
			this.AddBrowseItem("Shops",12950671,toys);
			this.AddBrowseItem("Topseller",12950681,toys);
			
			BrowseMenuItem vhs = new BrowseMenuItem((this.Translate("VHS")));
			vhs.SearchIndex = "VHS";
			this.menuItemBrowse.MenuItems.Add(vhs);
			this.AddBrowseItem("Action, Thriller & Science Fiction",284262,vhs);
			this.AddBrowseItem("Kinder & Familie",284264,vhs);
			this.AddBrowseItem("Komödie & Drama",284263,vhs);
			this.AddBrowseItem("Musik, TV & Dokumentation",284265,vhs);
			this.AddBrowseItem("Originalfassungen",284267,vhs);
			this.AddBrowseItem("Sprachfassungen",548978,vhs);
			
			BrowseMenuItem videogames = new BrowseMenuItem((this.Translate("VideoGames")));
			videogames.SearchIndex = "VideoGames";
			this.menuItemBrowse.MenuItems.Add(videogames);
			this.AddBrowseItem("Computerspiele",301129,videogames);
			this.AddBrowseItem("Game Boy",301014,videogames);
			this.AddBrowseItem("Game Boy Advance",569128,videogames);
			this.AddBrowseItem("GameCube",639320,videogames);
			this.AddBrowseItem("Nintendo 64",301037,videogames);
			this.AddBrowseItem("Nokia N-Gage",4010671,videogames);
			this.AddBrowseItem("PlayStation",300993,videogames);
			this.AddBrowseItem("PlayStation 2",516838,videogames);
			this.AddBrowseItem("Sega Dreamcast",301027,videogames);
			this.AddBrowseItem("Sega Saturn",1198490,videogames);
			this.AddBrowseItem("Xbox",575708,videogames);
			
		}

		/// <summary>
		/// Canadian top-level categories and their child nodes. Captions go through the English
		/// table, so every ampersand becomes "and". Books and ForeignBooks, and likewise VHS and
		/// Video, reuse several ids.
		/// </summary>
		private void PopulateBrowseCategories_CA(){
			BrowseMenuItem books = new BrowseMenuItem((this.Translate("Books")));
			books.SearchIndex = "Books";
			this.menuItemBrowse.MenuItems.Add(books);
			this.AddBrowseItem("Arts & Photography",933484,books);
			this.AddBrowseItem("Biographies & Memoirs",934986,books);
			this.AddBrowseItem("Business & Investing",935522,books);
			this.AddBrowseItem("Calendars",4142731,books);
			this.AddBrowseItem("Children's Books",935948,books);
			this.AddBrowseItem("Computers & Internet",939082,books);
			this.AddBrowseItem("Cooking, Food & Wine",940804,books);
			this.AddBrowseItem("Engineering",941112,books);
			this.AddBrowseItem("Entertainment",941378,books);
			this.AddBrowseItem("Gay & Lesbian",942318,books);
			this.AddBrowseItem("Health, Mind & Body",942402,books);
			this.AddBrowseItem("History",927728,books);
			this.AddBrowseItem("Home & Garden",943356,books);
			this.AddBrowseItem("Horror",943958,books);
			this.AddBrowseItem("Law",927730,books);
			this.AddBrowseItem("Literature & Fiction",927790,books);
			this.AddBrowseItem("Medicine",948300,books);
			this.AddBrowseItem("Mystery & Thrillers",948808,books);
			this.AddBrowseItem("Nonfiction",927734,books);
			this.AddBrowseItem("Outdoors & Nature",950152,books);
			this.AddBrowseItem("Parenting & Families",950640,books);
			this.AddBrowseItem("Professional & Technical",950756,books);
			this.AddBrowseItem("Reference",952366,books);
			this.AddBrowseItem("Religion & Spirituality",953420,books);
			this.AddBrowseItem("Romance",955190,books);
			this.AddBrowseItem("Science",956280,books);
			this.AddBrowseItem("Science Fiction & Fantasy",957368,books);
			this.AddBrowseItem("Sports",959466,books);
			this.AddBrowseItem("Teens",959978,books);
			this.AddBrowseItem("Travel",960696,books);
			
			BrowseMenuItem classical = new BrowseMenuItem((this.Translate("Classical")));
			classical.SearchIndex = "Classical";
			this.menuItemBrowse.MenuItems.Add(classical);
			this.AddBrowseItem("Ballets & Dances",1028392,classical);
			this.AddBrowseItem("Chamber Music",1028456,classical);
			this.AddBrowseItem("Featured Composers, A-Z",1028484,classical);
			this.AddBrowseItem("Featured Performers, A-Z",1030502,classical);
			this.AddBrowseItem("Forms & Genres",1031378,classical);
			this.AddBrowseItem("General",1031524,classical);
			this.AddBrowseItem("Historical Periods",1031526,classical);
			this.AddBrowseItem("Instruments",1032510,classical);
			this.AddBrowseItem("Sacred & Religious",1032708,classical);
			this.AddBrowseItem("Symphonies",1032732,classical);
			
			BrowseMenuItem dvd = new BrowseMenuItem((this.Translate("DVD")));
			dvd.SearchIndex = "DVD";
			this.menuItemBrowse.MenuItems.Add(dvd);
			this.AddBrowseItem("Action & Adventure",966110,dvd);
			this.AddBrowseItem("Animation",966514,dvd);
			this.AddBrowseItem("Art House & International",953060,dvd);
			this.AddBrowseItem("Classics",966756,dvd);
			this.AddBrowseItem("Comedy",953088,dvd);
			this.AddBrowseItem("Cult Movies",966996,dvd);
			this.AddBrowseItem("Documentary",967078,dvd);
			this.AddBrowseItem("Drama",953102,dvd);
			this.AddBrowseItem("En français",952796,dvd);
			this.AddBrowseItem("Gay & Lesbian",967164,dvd);
			this.AddBrowseItem("Horror",967180,dvd);
			this.AddBrowseItem("Kids & Family",953108,dvd);
			this.AddBrowseItem("Military & War",967404,dvd);
			this.AddBrowseItem("Music Video & Concerts",967492,dvd);
			this.AddBrowseItem("Musicals & Performing Arts",953118,dvd);
			this.AddBrowseItem("Mystery & Suspense",967798,dvd);
			this.AddBrowseItem("Science Fiction & Fantasy",967942,dvd);
			this.AddBrowseItem("Special Interests",968126,dvd);
			this.AddBrowseItem("Sports",968392,dvd);
			this.AddBrowseItem("Television",953128,dvd);
			this.AddBrowseItem("Westerns",968484,dvd);
			
			
			// Same captions and ids as Books above. browsenodes keeps both groups apart through
			// their parent captions, but searchcategories ends up with "Foreign Books" for these
			// ids.
			BrowseMenuItem foreignbooks = new BrowseMenuItem((this.Translate("ForeignBooks")));
			foreignbooks.SearchIndex = "ForeignBooks";
			this.menuItemBrowse.MenuItems.Add(foreignbooks);
			this.AddBrowseItem("Arts & Photography",933484,foreignbooks);
			this.AddBrowseItem("Biographies & Memoirs",934986,foreignbooks);
			this.AddBrowseItem("Business & Investing",935522,foreignbooks);
			this.AddBrowseItem("Calendars",4142731,foreignbooks);
			this.AddBrowseItem("Children's Books",935948,foreignbooks);
			this.AddBrowseItem("Computers & Internet",939082,foreignbooks);
			this.AddBrowseItem("Cooking, Food & Wine",940804,foreignbooks);
			this.AddBrowseItem("Engineering",941112,foreignbooks);
			this.AddBrowseItem("Entertainment",941378,foreignbooks);
			this.AddBrowseItem("Gay & Lesbian",942318,foreignbooks);
			this.AddBrowseItem("Health, Mind & Body",942402,foreignbooks);
			this.AddBrowseItem("History",927728,foreignbooks);
			this.AddBrowseItem("Home & Garden",943356,foreignbooks);
			this.AddBrowseItem("Horror",943958,foreignbooks);
			this.AddBrowseItem("Law",927730,foreignbooks);
			this.AddBrowseItem("Literature & Fiction",927790,foreignbooks);
			this.AddBrowseItem("Medicine",948300,foreignbooks);
			this.AddBrowseItem("Mystery & Thrillers",948808,foreignbooks);
			this.AddBrowseItem("Nonfiction",927734,foreignbooks);
			this.AddBrowseItem("Outdoors & Nature",950152,foreignbooks);
			this.AddBrowseItem("Parenting & Families",950640,foreignbooks);
			this.AddBrowseItem("Professional & Technical",950756,foreignbooks);
			this.AddBrowseItem("Reference",952366,foreignbooks);
			this.AddBrowseItem("Religion & Spirituality",953420,foreignbooks);
			this.AddBrowseItem("Romance",955190,foreignbooks);
			this.AddBrowseItem("Science",956280,foreignbooks);
			this.AddBrowseItem("Science Fiction & Fantasy",957368,foreignbooks);
			this.AddBrowseItem("Sports",959466,foreignbooks);
			this.AddBrowseItem("Teens",959978,foreignbooks);
			this.AddBrowseItem("Travel",960696,foreignbooks);
			
			BrowseMenuItem music = new BrowseMenuItem((this.Translate("Music")));
			music.SearchIndex = "Music";
			this.menuItemBrowse.MenuItems.Add(music);
			this.AddBrowseItem("Alternative Rock",962456,music);
			this.AddBrowseItem("Blues",962460,music);
			this.AddBrowseItem("Box Sets",13774611,music);
			this.AddBrowseItem("Broadway & Vocalists",963212,music);
			this.AddBrowseItem("Canadian Music",13779501,music);
			this.AddBrowseItem("Children's Music",962462,music);
			this.AddBrowseItem("Christian & Gospel",962828,music);
			this.AddBrowseItem("Classical",962464,music);
			this.AddBrowseItem("Country",962466,music);
			this.AddBrowseItem("Dance & DJ",962470,music);
			this.AddBrowseItem("En français",962500,music);
			this.AddBrowseItem("Folk",962472,music);
			this.AddBrowseItem("International",962476,music);
			this.AddBrowseItem("Jazz",962480,music);
			this.AddBrowseItem("Miscellaneous",962484,music);
			this.AddBrowseItem("New Age",963050,music);
			this.AddBrowseItem("Opera & Vocal",963052,music);
			this.AddBrowseItem("Pop",962486,music);
			this.AddBrowseItem("R&B",963094,music);
			this.AddBrowseItem("Rap & Hip-Hop",962488,music);
			this.AddBrowseItem("Rock",962490,music);
			this.AddBrowseItem("Soundtracks",962498,music);
			this.AddBrowseItem("Used Music",3570911,music);

			BrowseMenuItem software = new BrowseMenuItem((this.Translate("Software")));
			software.SearchIndex = "Software";
			this.menuItemBrowse.MenuItems.Add(software);
			this.AddBrowseItem("Business & Office",3312651,software);
			this.AddBrowseItem("Children's Software",3312661,software);
			this.AddBrowseItem("Education & Reference",3312671,software);
			this.AddBrowseItem("En français",3330201,software);
			this.AddBrowseItem("Graphics",3312681,software);
			this.AddBrowseItem("Home & Hobbies",3312691,software);
			this.AddBrowseItem("Language & Travel",3312701,software);
			this.AddBrowseItem("Linux",3312711,software);
			this.AddBrowseItem("Macintosh",3234181,software);
			this.AddBrowseItem("Networking",3312721,software);
			this.AddBrowseItem("Operating Systems",3312731,software);
			this.AddBrowseItem("PC Games",3344581,software);
			this.AddBrowseItem("Personal Finance",3312741,software);
			this.AddBrowseItem("Programming",3312751,software);
			this.AddBrowseItem("Software Downloads",3312761,software);
			this.AddBrowseItem("Software for Handhelds",3312771,software);
			this.AddBrowseItem("Utilities",3312781,software);
			this.AddBrowseItem("Video & Music",3312791,software);
			this.AddBrowseItem("Web Development",3312801,software);
		
			BrowseMenuItem softwarevideogames = new BrowseMenuItem((this.Translate("SoftwareVideoGames")));
			softwarevideogames.SearchIndex = "SoftwareVideoGames";
			this.menuItemBrowse.MenuItems.Add(softwarevideogames);
			this.AddBrowseItem("Game Boy",3319321,softwarevideogames);
			this.AddBrowseItem("Game Boy Advance",3320001,softwarevideogames);
			this.AddBrowseItem("GameCube",3319821,softwarevideogames);
			this.AddBrowseItem("Mac Games",3320241,softwarevideogames);
			this.AddBrowseItem("More Systems",3321041,softwarevideogames);
			this.AddBrowseItem("Nintendo 64",3321501,softwarevideogames);
			this.AddBrowseItem("PC Games",3321791,softwarevideogames);
			this.AddBrowseItem("PlayStation",3322311,softwarevideogames);
			this.AddBrowseItem("PlayStation2",3322951,softwarevideogames);
			this.AddBrowseItem("Sega Dreamcast",3323231,softwarevideogames);
			this.AddBrowseItem("Xbox",3323581,softwarevideogames);

			BrowseMenuItem vhs = new BrowseMenuItem((this.Translate("VHS")));
			vhs.SearchIndex = "VHS";
			this.menuItemBrowse.MenuItems.Add(vhs);
			this.AddBrowseItem("Action & Adventure",972682,vhs);
			this.AddBrowseItem("Animation",973184,vhs);
			this.AddBrowseItem("Art House & International",962122,vhs);
			this.AddBrowseItem("Classics",973480,vhs);
			this.AddBrowseItem("Comedy",962128,vhs);
			this.AddBrowseItem("Cult Movies",973708,vhs);
			this.AddBrowseItem("Documentary",973790,vhs);
			this.AddBrowseItem("Drama",962130,vhs);
			this.AddBrowseItem("En français",962074,vhs);
			this.AddBrowseItem("Gay & Lesbian",974108,vhs);
			this.AddBrowseItem("Horror",974124,vhs);
			this.AddBrowseItem("Kids & Family",962132,vhs);
			this.AddBrowseItem("Military & War",974398,vhs);
			this.AddBrowseItem("Music Video & Concerts",974528,vhs);
			this.AddBrowseItem("Musicals & Performing Arts",962134,vhs);
			this.AddBrowseItem("Mystery & Suspense",974890,vhs);
			this.AddBrowseItem("Science Fiction & Fantasy",975044,vhs);
			this.AddBrowseItem("Special Interests",975300,vhs);
			this.AddBrowseItem("Sports",976650,vhs);
			this.AddBrowseItem("Television",962136,vhs);
			this.AddBrowseItem("Westerns",976988,vhs);
			
			// The English table has no entry for "Video", so it is shown as given. Ids shared with
			// VHS, such as 962122, end up mapped to "Video" in searchcategories.
			BrowseMenuItem video = new BrowseMenuItem((this.Translate("Video")));
			video.SearchIndex = "Video";
			this.menuItemBrowse.MenuItems.Add(video);
			this.AddBrowseItem("Action & Adventure",962156,video);
			this.AddBrowseItem("Animation",962204,video);
			this.AddBrowseItem("Art House & International",962122,video);
			this.AddBrowseItem("Classics",962206,video);
			this.AddBrowseItem("Comedy",962128,video);
			this.AddBrowseItem("Cult Movies",962274,video);
			this.AddBrowseItem("Documentary",962276,video);
			this.AddBrowseItem("Drama",962130,video);
			this.AddBrowseItem("En français",962074,video);
			this.AddBrowseItem("Gay & Lesbian",962314,video);
			this.AddBrowseItem("Horror",962316,video);
			this.AddBrowseItem("Kids & Family",962132,video);
			// The trailing space is kept, so the key reads "Video:Military and War " with the
			// space.
			this.AddBrowseItem("Military & War ",962376,video);
			this.AddBrowseItem("Music Video & Concerts",962378,video);
			this.AddBrowseItem("Musicals & Performing Arts",962134,video);
			this.AddBrowseItem("Mystery & Suspense",962410,video);
			this.AddBrowseItem("Science Fiction & Fantasy",962412,video);
			this.AddBrowseItem("Special Interests",962414,video);
			this.AddBrowseItem("Sports",962416,video);
			this.AddBrowseItem("Television",962136,video);
			this.AddBrowseItem("Westerns",962452,video);
			
			BrowseMenuItem videogames = new BrowseMenuItem((this.Translate("VideoGames")));
			videogames.SearchIndex = "VideoGames";
			this.menuItemBrowse.MenuItems.Add(videogames);
			this.AddBrowseItem("Game Boy",3312541,videogames);
			this.AddBrowseItem("Game Boy Advance",3312561,videogames);
			this.AddBrowseItem("GameCube",3312551,videogames);
			this.AddBrowseItem("Mac Games",3312571,videogames);
			this.AddBrowseItem("More Systems",3312581,videogames);
			this.AddBrowseItem("Nintendo 64",3312591,videogames);
			this.AddBrowseItem("PC Games",3312601,videogames);
			this.AddBrowseItem("PlayStation",3312611,videogames);
			this.AddBrowseItem("PlayStation2",3312621,videogames);
			this.AddBrowseItem("Sega Dreamcast",3312631,videogames);
			this.AddBrowseItem("Xbox",3312641,videogames);

		}
		
		/// <summary>
		/// UK top-level categories and their child nodes. Captions go through the English table, so
		/// ampersands become "and" both in the menu and in the keys.
		/// </summary>
		private void PopulateBrowseCategories_UK(){
			BrowseMenuItem books = new BrowseMenuItem((this.Translate("Books")));
			books.SearchIndex = "Books";
			this.menuItemBrowse.MenuItems.Add(books);
			this.AddBrowseItem("Address Books, Journals & More",507848,books);
			this.AddBrowseItem("Art, Architecture & Photography",91,books);
			this.AddBrowseItem("Audio Cassettes",51,books);
			this.AddBrowseItem("Audio CDs",267859,books);
			this.AddBrowseItem("Biography",67,books);
			this.AddBrowseItem("Business, Finance & Law",68,books);
			this.AddBrowseItem("Children's Books",69,books);
			this.AddBrowseItem("Comics & Graphic Novels",274081,books);
			this.AddBrowseItem("Computers & Internet",71,books);
			this.AddBrowseItem("Crime, Thrillers & Mystery",72,books);
			this.AddBrowseItem("e-Books",637262,books);
			this.AddBrowseItem("Fiction",62,books);
			this.AddBrowseItem("Food & Drink",66,books);
			this.AddBrowseItem("Gay & Lesbian",275835,books);
			this.AddBrowseItem("Health, Family & Lifestyle",74,books);
			this.AddBrowseItem("History",65,books);
			this.AddBrowseItem("Home & Garden",64,books);
			this.AddBrowseItem("Horror",63,books);
			this.AddBrowseItem("Humour",89,books);
			this.AddBrowseItem("Mind, Body & Spirit",61,books);
			this.AddBrowseItem("Music, Stage & Screen",73,books);
			this.AddBrowseItem("Poetry, Drama & Criticism",275389,books);
			this.AddBrowseItem("Reference & Languages",59,books);
			this.AddBrowseItem("Religion & Spirituality",58,books);
			this.AddBrowseItem("Romance",88,books);
			this.AddBrowseItem("Science & Nature",57,books);
			this.AddBrowseItem("Science Fiction & Fantasy",56,books);
			this.AddBrowseItem("Scientific, Technical & Medical",564334,books);
			this.AddBrowseItem("Society, Politics & Philosophy",60,books);
			this.AddBrowseItem("Sports, Hobbies & Games",55,books);
			this.AddBrowseItem("Travel & Holiday",83,books);
			this.AddBrowseItem("Young Adult",52,books);
			
			BrowseMenuItem classical = new BrowseMenuItem((this.Translate("Classical")));
			classical.SearchIndex = "Classical";
			this.menuItemBrowse.MenuItems.Add(classical);
			this.AddBrowseItem("Ballet & Dance",505622,classical);
			this.AddBrowseItem("Chamber Music",505630,classical);
			this.AddBrowseItem("Classical for Beginners",508574,classical);
			this.AddBrowseItem("Compilations",720862,classical);
			this.AddBrowseItem("Composers",506476,classical);
			this.AddBrowseItem("Occasions",508572,classical);
			this.AddBrowseItem("Orchestral",505586,classical);
			this.AddBrowseItem("Performers",505884,classical);
			this.AddBrowseItem("Record Labels",508576,classical);
			this.AddBrowseItem("Solo Instrumental",505660,classical);
			this.AddBrowseItem("Soundtracks",506780,classical);
			this.AddBrowseItem("Choral",505874,classical);
			// "Compilations", "Performers" and "Record Labels" each appear twice under Classical
			// with different ids. Each entry browses its own id, but the shared key keeps only the
			// later one.
			this.AddBrowseItem("Compilations",720860,classical);
			this.AddBrowseItem("Opera",505674,classical);
			this.AddBrowseItem("Performers",720854,classical);
			this.AddBrowseItem("Record Labels",720858,classical);
			this.AddBrowseItem("Song",505840,classical);
			
			BrowseMenuItem dvd = new BrowseMenuItem((this.Translate("DVD")));
			dvd.SearchIndex = "DVD";
			this.menuItemBrowse.MenuItems.Add(dvd);
			this.AddBrowseItem("Action & Adventure",501778,dvd);
			this.AddBrowseItem("Art House & International",501796,dvd);
			this.AddBrowseItem("Children's DVD",501858,dvd);
			this.AddBrowseItem("Classics",501976,dvd);
			this.AddBrowseItem("Comedy",501866,dvd);
			this.AddBrowseItem("Drama",501872,dvd);
			this.AddBrowseItem("DVD Special Offers",655852,dvd);
			this.AddBrowseItem("Horror & Suspense",501880,dvd);
			this.AddBrowseItem("Music",501888,dvd);
			this.AddBrowseItem("Musicals & Classical",1108824,dvd);
			this.AddBrowseItem("Science Fiction & Fantasy",501912,dvd);
			this.AddBrowseItem("Sports & Fitness",501940,dvd);
			this.AddBrowseItem("Television & Documentary",501958,dvd);
			
			BrowseMenuItem electronics = new BrowseMenuItem((this.Translate("Electronics")));
			electronics.SearchIndex = "Electronics";
			this.menuItemBrowse.MenuItems.Add(electronics);		
			this.AddBrowseItem("Computer Peripherals",561904,electronics);
			this.AddBrowseItem("Gadgets",3108311,electronics);
			this.AddBrowseItem("Handhelds & PDAs",560802,electronics);
			this.AddBrowseItem("In-car Entertainment",3030781,electronics);
			this.AddBrowseItem("PCs & Laptops",10305251,electronics);
			this.AddBrowseItem("Phones",560820,electronics);
			this.AddBrowseItem("Photography",560834,electronics);
			this.AddBrowseItem("Portable Sound & Vision",560884,electronics);
			this.AddBrowseItem("Sound & Vision",560858,electronics);

			BrowseMenuItem health = new BrowseMenuItem((this.Translate("HealthPersonalCare")));
			health.SearchIndex = "HealthPersonalCare";
			this.menuItemBrowse.MenuItems.Add(health);		
			this.AddBrowseItem("Alternative Therapy",10706631,health);
			this.AddBrowseItem("Baby Care",11091421,health);
			this.AddBrowseItem("Bath & Shower Accessories",11090881,health);
			this.AddBrowseItem("Bathroom Scales",11715011,health);
			this.AddBrowseItem("Body Toners",10706641,health);
			this.AddBrowseItem("Clippers & Trimmers",11715041,health);
			this.AddBrowseItem("Cosmetics, Fragrances & Skin Care",11090951,health);
			this.AddBrowseItem("Exercise Equipment",11091231,health);
			this.AddBrowseItem("Gift Sets",3714671,health);
			this.AddBrowseItem("Hair Care",3147781,health);
			this.AddBrowseItem("Health & Fitness Monitors",10706731,health);
			this.AddBrowseItem("Jewellery",11091381,health);
			this.AddBrowseItem("Massagers",3147851,health);
			this.AddBrowseItem("Mirrors",10706661,health);
			this.AddBrowseItem("Nail & Hand Care",10706811,health);
			this.AddBrowseItem("Oral Care",11715281,health);
			this.AddBrowseItem("Shaving & Hair Removal",3147861,health);
			this.AddBrowseItem("Spas & Saunas",10706681,health);
			this.AddBrowseItem("Sun Lamps & Sun Beds",10706671,health);
			this.AddBrowseItem("Sunglasses & Reading Glasses",11091391,health);
			this.AddBrowseItem("Vitamins, Minerals & Supplements",11091401,health);
			this.AddBrowseItem("Weight Loss",11091411,health);
			
			BrowseMenuItem kitchen = new BrowseMenuItem((this.Translate("Kitchen")));
			kitchen.SearchIndex = "Kitchen";
			this.menuItemBrowse.MenuItems.Add(kitchen);		
			this.AddBrowseItem("Bakeware",10708921,kitchen);
			this.AddBrowseItem("Barware & Glasses",10708281,kitchen);
			this.AddBrowseItem("Coffee, Tea & Espresso",10706881,kitchen);
			this.AddBrowseItem("Cookware",3147471,kitchen);
			this.AddBrowseItem("Cutlery & Knives",3147481,kitchen);
			this.AddBrowseItem("Furniture",10745681,kitchen);
			this.AddBrowseItem("Home Appliances",3147451,kitchen);
			this.AddBrowseItem("Homeware & Furnishings",10709121,kitchen);
			this.AddBrowseItem("Kitchen Appliances",3147441,kitchen);
			this.AddBrowseItem("Kitchen Tools, Gadgets & Textiles",3147491,kitchen);
			this.AddBrowseItem("Laundry & Cleaning",11712881,kitchen);
			this.AddBrowseItem("Lighting",10709301,kitchen);
			this.AddBrowseItem("Storage & Bins",11713031,kitchen);
			this.AddBrowseItem("Tableware",10708551,kitchen);
			
			BrowseMenuItem music = new BrowseMenuItem((this.Translate("Music")));
			music.SearchIndex = "Music";
			this.menuItemBrowse.MenuItems.Add(music);		
			this.AddBrowseItem("Adult Contemporary",694228,music);
			this.AddBrowseItem("Blues",557264,music);
			this.AddBrowseItem("Children's Music",499368,music);
			this.AddBrowseItem("Christmas Music",712822,music);
			this.AddBrowseItem("Classical",697386,music);
			this.AddBrowseItem("Compilations",547786,music);
			this.AddBrowseItem("Country",231177,music);
			this.AddBrowseItem("Dance & Electronic",231183,music);
			this.AddBrowseItem("Easy Listening",231219,music);
			this.AddBrowseItem("Hard Rock & Metal",690892,music);
			this.AddBrowseItem("Hip-Hop & Rap",754574,music);
			this.AddBrowseItem("Indie",231193,music);
			this.AddBrowseItem("Jazz",231201,music);
			this.AddBrowseItem("Miscellaneous",231213,music);
			this.AddBrowseItem("Pop",694208,music);
			this.AddBrowseItem("R&B and Soul",754576,music);
			this.AddBrowseItem("Rock",231239,music);
			this.AddBrowseItem("Soundtracks",231249,music);
			this.AddBrowseItem("World & Folk",231254,music);
			
			BrowseMenuItem outdoorliving = new BrowseMenuItem((this.Translate("OutdoorLiving")));
			outdoorliving.SearchIndex = "OutdoorLiving";
			this.menuItemBrowse.MenuItems.Add(outdoorliving);
			this.AddBrowseItem("Barbecues",11714121,outdoorliving);
			this.AddBrowseItem("Bins & Storage",11082651,outdoorliving);
			this.AddBrowseItem("Car Tools & Equipment",11082711,outdoorliving);
			this.AddBrowseItem("Conservatories",11083441,outdoorliving);
			this.AddBrowseItem("Garden Building & Decor",11082851,outdoorliving);
			this.AddBrowseItem("Garden Furniture",11714171,outdoorliving);
			this.AddBrowseItem("Garden Pots & Ornaments",11714501,outdoorliving);
			this.AddBrowseItem("Garden Tools & Equipment",11714761,outdoorliving);
			this.AddBrowseItem("Gardening & Plants",11083001,outdoorliving);
			this.AddBrowseItem("Leisure & Fitness",11083111,outdoorliving);
			this.AddBrowseItem("Outdoor Airers",11082791,outdoorliving);
			this.AddBrowseItem("Outdoor Lights",10709361,outdoorliving);
			this.AddBrowseItem("Pets & Wildlife",11714651,outdoorliving);
			this.AddBrowseItem("Picnicware & Outdoor Dining",11714771,outdoorliving);
			
			BrowseMenuItem software = new BrowseMenuItem((this.Translate("Software")));
			software.SearchIndex = "Software";
			this.menuItemBrowse.MenuItems.Add(software);
			this.AddBrowseItem("Business & Office",600014,software);
			this.AddBrowseItem("Children's Fun & Learning",300473,software);
			this.AddBrowseItem("Education & Reference",300436,software);
			this.AddBrowseItem("Graphics & Photo",600136,software);
			this.AddBrowseItem("Home Computing",599892,software);
			this.AddBrowseItem("Lifestyle & Hobbies",300479,software);
			this.AddBrowseItem("Linux",300543,software);
			this.AddBrowseItem("Macintosh",300530,software);
			this.AddBrowseItem("Programming & Web Development",600188,software);
			this.AddBrowseItem("Video & Music",600236,software);
			
			BrowseMenuItem softwarevideogames = new BrowseMenuItem((this.Translate("SoftwareVideoGames")));
			softwarevideogames.SearchIndex = "SoftwareVideoGames";
			this.menuItemBrowse.MenuItems.Add(softwarevideogames);
			this.AddBrowseItem("Action & Adventure",300761,softwarevideogames);
			this.AddBrowseItem("Classic & Retro",300768,softwarevideogames);
			this.AddBrowseItem("Compilations",300807,softwarevideogames);
			this.AddBrowseItem("Driving & Racing",300776,softwarevideogames);
			this.AddBrowseItem("Family & Entertainment",300771,softwarevideogames);
			this.AddBrowseItem("Flight Simulators",300808,softwarevideogames);
			this.AddBrowseItem("Role-playing Games",300784,softwarevideogames);
			this.AddBrowseItem("Sports",300785,softwarevideogames);
			this.AddBrowseItem("Strategy & Simulation",300801,softwarevideogames);
			this.AddBrowseItem("War & Military",10959881,softwarevideogames);

			BrowseMenuItem vhs = new BrowseMenuItem((this.Translate("VHS")));
			vhs.SearchIndex = "VHS";
			this.menuItemBrowse.MenuItems.Add(vhs);
			this.AddBrowseItem("Action & Adventure",283921,vhs);
			this.AddBrowseItem("Art House & International",283922,vhs);
			this.AddBrowseItem("Children's Videos",283928,vhs);
			this.AddBrowseItem("Classic Films",283923,vhs);
			this.AddBrowseItem("Comedy",283924,vhs);
			this.AddBrowseItem("Drama",283925,vhs);
			this.AddBrowseItem("Fitness Corner",283995,vhs);
			this.AddBrowseItem("Horror & Suspense",283927,vhs);
			this.AddBrowseItem("Music & Performing Arts",283929,vhs);
			this.AddBrowseItem("Science Fiction & Fantasy",283930,vhs);
			this.AddBrowseItem("Special Interest",283931,vhs);
			this.AddBrowseItem("Sports",283932,vhs);
			this.AddBrowseItem("Television & Documentary",283933,vhs);
			this.AddBrowseItem("Video Special Offers",655858,vhs);
			
			BrowseMenuItem videogames = new BrowseMenuItem((this.Translate("VideoGames")));
			videogames.SearchIndex = "VideoGames";
			this.menuItemBrowse.MenuItems.Add(videogames);
			this.AddBrowseItem("Children's PC & Video Games",501128,videogames);
			this.AddBrowseItem("Game Boy Advance",573612,videogames);
			this.AddBrowseItem("Game Hardware",506846,videogames);
			this.AddBrowseItem("GameCube",660286,videogames);
			this.AddBrowseItem("Other Platforms",725726,videogames);
			this.AddBrowseItem("PC Games",300729,videogames);
			this.AddBrowseItem("PlayStation 2",526776,videogames);
			this.AddBrowseItem("PSone",300839,videogames);
			this.AddBrowseItem("Xbox",660202,videogames);
		}

		/// <summary>
		/// US top-level categories and their child nodes. Captions are already written with "and",
		/// so the English table mostly leaves them as given.
		/// </summary>
		private void PopulateBrowseCategories_US(){
			BrowseMenuItem books = new BrowseMenuItem((this.Translate("Books")));
			books.SearchIndex = "Books";
			this.menuItemBrowse.MenuItems.Add(books);
			this.AddBrowseItem("Arts and Photography",1,books);
			this.AddBrowseItem("Biographies and Memoirs",2,books);
			this.AddBrowseItem("Business and Investing",3,books);
			this.AddBrowseItem("Children's Books",4,books);
			this.AddBrowseItem("Comics and Graphic Novels",4366,books);
			this.AddBrowseItem("Computers and Internet",5,books);
			this.AddBrowseItem("Cooking, Food and Wine",6,books);
			this.AddBrowseItem("Engineering",13643,books);
			this.AddBrowseItem("Entertainment",86,books);
			this.AddBrowseItem("Gay and Lesbian",301889,books);
			this.AddBrowseItem("Health, Mind and Body",10,books);
			this.AddBrowseItem("History",9,books);
			this.AddBrowseItem("Home and Garden",48,books);
			this.AddBrowseItem("Horror",49,books);
			this.AddBrowseItem("Law",10777,books);
			this.AddBrowseItem("Literature and Fiction",17,books);
			this.AddBrowseItem("Medicine",13996,books);
			this.AddBrowseItem("Mystery and Thrillers",18,books);
			this.AddBrowseItem("Nonfiction",53,books);
			this.AddBrowseItem("Outdoors and Nature",290060,books);
			this.AddBrowseItem("Parenting and Families",20,books);
			this.AddBrowseItem("Professional and Technical",173507,books);
			this.AddBrowseItem("Reference",21,books);
			this.AddBrowseItem("Religion and Spirituality",22,books);
			this.AddBrowseItem("Romance",23,books);
			this.AddBrowseItem("Science",75,books);
			this.AddBrowseItem("Science Fiction and Fantasy",25,books);
			this.AddBrowseItem("Sports",26,books);
			this.AddBrowseItem("Teens",28,books);
			this.AddBrowseItem("Travel",27,books);
			
			
			BrowseMenuItem classical = new BrowseMenuItem((this.Translate("Classical")));
			classical.SearchIndex = "Classical";
			this.menuItemBrowse.MenuItems.Add(classical);
			this.AddBrowseItem("Ballets and Dances",5260,classical);
			this.AddBrowseItem("Chamber Music",5318,classical);
			this.AddBrowseItem("Featured Composers, A-Z",5338,classical);
			this.AddBrowseItem("Featured Performers, A-Z",38472,classical);
			this.AddBrowseItem("Forms and Genres",36632,classical);
			this.AddBrowseItem("Historical Periods",36712,classical);
			this.AddBrowseItem("Instruments",38374,classical);
			this.AddBrowseItem("Sacred and Religious",63654,classical);
			this.AddBrowseItem("Symphonies",63681,classical);
			
			BrowseMenuItem dvd = new BrowseMenuItem((this.Translate("DVD")));
			dvd.SearchIndex = "DVD";
			this.menuItemBrowse.MenuItems.Add(dvd);
			this.AddBrowseItem("Action and Adventure",163296,dvd);
			this.AddBrowseItem("African American Cinema",538708,dvd);
			this.AddBrowseItem("Animation",712256,dvd);
			this.AddBrowseItem("Anime and Manga",517956,dvd);
			this.AddBrowseItem("Art House and International",163313,dvd);
			this.AddBrowseItem("Classics",163345,dvd);
			this.AddBrowseItem("Comedy",163357,dvd);
			this.AddBrowseItem("Cult Movies",466674,dvd);
			this.AddBrowseItem("Documentary",508532,dvd);
			this.AddBrowseItem("Drama",163379,dvd);
			this.AddBrowseItem("Educational",290738,dvd);
			this.AddBrowseItem("Fitness and Yoga",578324,dvd);
			this.AddBrowseItem("Gay and Lesbian",301667,dvd);
			this.AddBrowseItem("Horror",163396,dvd);
			this.AddBrowseItem("Kids and Family",163414,dvd);
			this.AddBrowseItem("Military and War",586156,dvd);
			this.AddBrowseItem("Music Video and Concerts",163420,dvd);
			this.AddBrowseItem("Musicals and Performing Arts",508528,dvd);
			this.AddBrowseItem("Mystery and Suspense",512030,dvd);
			this.AddBrowseItem("Science Fiction and Fantasy",163431,dvd);
			this.AddBrowseItem("Special Interests",163448,dvd);
			this.AddBrowseItem("Sports",467970,dvd);
			this.AddBrowseItem("Television",163450,dvd);
			this.AddBrowseItem("Westerns",163312,dvd);
			
			BrowseMenuItem electronics = new BrowseMenuItem((this.Translate("Electronics")));
			electronics.SearchIndex = "Electronics";
			this.menuItemBrowse.MenuItems.Add(electronics);
			this.AddBrowseItem("Accessories and Supplies",281407,electronics);
			this.AddBrowseItem("Audio and Video",1065836,electronics);
			this.AddBrowseItem("Car Electronics",1077068,electronics);
			this.AddBrowseItem("Computer Add-Ons",172455,electronics);
			this.AddBrowseItem("Electronic Watches",1199074,electronics);
			this.AddBrowseItem("GPS and Navigation",172526,electronics);
			this.AddBrowseItem("Handhelds and PDAs",172594,electronics);
			this.AddBrowseItem("Home Automation and Security",11040111,electronics);
			this.AddBrowseItem("Office Electronics",172574,electronics);
			this.AddBrowseItem("Printers",172635,electronics);
			this.AddBrowseItem("Telephones",172606,electronics);
			
			BrowseMenuItem kitchen = new BrowseMenuItem((this.Translate("Kitchen")));
			kitchen.SearchIndex = "Kitchen";
			this.menuItemBrowse.MenuItems.Add(kitchen);
			this.AddBrowseItem("Baking",289668,kitchen);
			this.AddBrowseItem("Bar Tools and Glasses",289728,kitchen);
			this.AddBrowseItem("Coffee, Tea and Espresso",289742,kitchen);
			this.AddBrowseItem("Cook's Tools and Gadgets",289754,kitchen);
			this.AddBrowseItem("Cookware",289814,kitchen);
			this.AddBrowseItem("Cutlery",289851,kitchen);
			this.AddBrowseItem("Housewares",510080,kitchen);
			this.AddBrowseItem("Kitchen Linens",1063916,kitchen);
			this.AddBrowseItem("Kitchen Plumbing Fixtures and Sinks",3742041,kitchen);
			this.AddBrowseItem("Large Appliances",3741171,kitchen);
			this.AddBrowseItem("Small Appliances",289913,kitchen);
			this.AddBrowseItem("Storage and Organization",3610841,kitchen);
			
			BrowseMenuItem magazines = new BrowseMenuItem((this.Translate("Magazines")));
			magazines.SearchIndex = "Magazines";
			this.menuItemBrowse.MenuItems.Add(magazines);
			this.AddBrowseItem("Arts and Crafts",602314,magazines);
			this.AddBrowseItem("Automotive",602316,magazines);
			this.AddBrowseItem("Business and Finance",602320,magazines);
			this.AddBrowseItem("Computer and Internet",602324,magazines);
			this.AddBrowseItem("Electronics and Audio",602326,magazines);
			this.AddBrowseItem("Entertainment",602328,magazines);
			this.AddBrowseItem("Family and Parenting",602330,magazines);
			this.AddBrowseItem("Fashion and Style",602332,magazines);
			this.AddBrowseItem("Food and Gourmet",602334,magazines);
			this.AddBrowseItem("Games and Hobbies",602336,magazines);
			this.AddBrowseItem("Health and Fitness",602340,magazines);
			this.AddBrowseItem("Home and Garden",602344,magazines);
			this.AddBrowseItem("Men's Interest",602352,magazines);
			this.AddBrowseItem("Music",602354,magazines);
			this.AddBrowseItem("News and Politics",602358,magazines);
			this.AddBrowseItem("Newspapers",1040160,magazines);
			this.AddBrowseItem("Professional and Trade",1115660,magazines);
			this.AddBrowseItem("Science and Nature",602364,magazines);
			this.AddBrowseItem("Sports and Leisure",602366,magazines);
			this.AddBrowseItem("Travel and Regional",602370,magazines);
			this.AddBrowseItem("Women's Interest",602372,magazines);
			
			BrowseMenuItem music = new BrowseMenuItem((this.Translate("Music")));
			music.SearchIndex = "Music";
			this.menuItemBrowse.MenuItems.Add(music);
			this.AddBrowseItem("Alternative Rock",30,music);
			this.AddBrowseItem("Blues",31,music);
			this.AddBrowseItem("Broadway and Vocalists",265640,music);
			this.AddBrowseItem("Children's Music",173425,music);
			this.AddBrowseItem("Christian and Gospel",173429,music);
			this.AddBrowseItem("Classic Rock",67204,music);
			this.AddBrowseItem("Classical",85,music);
			this.AddBrowseItem("Country",16,music);
			this.AddBrowseItem("Dance and DJ",7,music);
			this.AddBrowseItem("Folk",32,music);
			this.AddBrowseItem("Hard Rock and Metal",67207,music);
			this.AddBrowseItem("International",33,music);
			this.AddBrowseItem("Jazz",34,music);
			this.AddBrowseItem("Latin Music",289122,music);
			this.AddBrowseItem("Miscellaneous",35,music);
			this.AddBrowseItem("New Age",36,music);
			this.AddBrowseItem("Opera and Vocal",84,music);
			this.AddBrowseItem("Pop",37,music);
			// Written as "RandB" here, which is the text the English table would produce from
			// "R&B".
			this.AddBrowseItem("RandB",39,music);
			this.AddBrowseItem("Rap and Hip-Hop",38,music);
			this.AddBrowseItem("Rock",40,music);
			this.AddBrowseItem("Soundtracks",42,music);
			
			BrowseMenuItem officeproducts = new BrowseMenuItem((this.Translate("OfficeProducts")));
			officeproducts.SearchIndex = "OfficeProducts";
			this.menuItemBrowse.MenuItems.Add(officeproducts);
			this.AddBrowseItem("Business Presentation Supplies",1069254,officeproducts);
			this.AddBrowseItem("Cleaning and Maintenance",1068798,officeproducts);
			this.AddBrowseItem("Furniture and Accessories",1069102,officeproducts);
			this.AddBrowseItem("Lighting",1068956,officeproducts);
			this.AddBrowseItem("Mailroom Supplies",1068972,officeproducts);
			this.AddBrowseItem("Office Supplies",1069242,officeproducts);
			this.AddBrowseItem("Teaching Materials",1068990,officeproducts);
			
			BrowseMenuItem outdoorliving = new BrowseMenuItem((this.Translate("OutdoorLiving")));
			outdoorliving.SearchIndex = "OutdoorLiving";
			this.menuItemBrowse.MenuItems.Add(outdoorliving);
			this.AddBrowseItem("Gardening Tools",10925081,outdoorliving);
			this.AddBrowseItem("Gifts",553648,outdoorliving);
			this.AddBrowseItem("Grills, Fryers and Outdoor Cooking",553760,outdoorliving);
			this.AddBrowseItem("Heating and Lighting",553778,outdoorliving);
			this.AddBrowseItem("Leisure and Fitness",1063918,outdoorliving);
			this.AddBrowseItem("Outdoor Decor",553788,outdoorliving);
			this.AddBrowseItem("Patio Furniture",553824,outdoorliving);
			this.AddBrowseItem("Pest Control",553844,outdoorliving);
			this.AddBrowseItem("Plants, Seeds and Flowers",3610851,outdoorliving);
			
			BrowseMenuItem pchardware = new BrowseMenuItem((this.Translate("PCHardware")));
			pchardware.SearchIndex = "PCHardware";
			this.menuItemBrowse.MenuItems.Add(pchardware);
			this.AddBrowseItem("Desktops",565098,pchardware);
			this.AddBrowseItem("Notebooks",565108,pchardware);
			this.AddBrowseItem("Servers",11036071,pchardware);
			
			BrowseMenuItem petsupplies = new BrowseMenuItem((this.Translate("PetSupplies")));
			petsupplies.SearchIndex = "PetSupplies";
			this.menuItemBrowse.MenuItems.Add(petsupplies);
			this.AddBrowseItem("Aquatic Pets",12923381,petsupplies);
			this.AddBrowseItem("Birds",12923981,petsupplies);
			this.AddBrowseItem("Cats",12924061,petsupplies);
			this.AddBrowseItem("Dogs",12925321,petsupplies);
			this.AddBrowseItem("Other Pets",12937551,petsupplies);
			this.AddBrowseItem("Reptiles and Amphibians",12926711,petsupplies);
			this.AddBrowseItem("Small Animals",12927351,petsupplies);
			
			BrowseMenuItem photo = new BrowseMenuItem((this.Translate("Photo")));
			photo.SearchIndex = "Photo";
			this.menuItemBrowse.MenuItems.Add(photo);
			this.AddBrowseItem("Accessories",172435,photo);
			this.AddBrowseItem("Camcorders",172421,photo);
			this.AddBrowseItem("Digital Cameras",281052,photo);
			this.AddBrowseItem("Film Cameras",499106,photo);
			this.AddBrowseItem("Optics",499320,photo);
			this.AddBrowseItem("Printers and Scanners",499328,photo);
			this.AddBrowseItem("Projectors",525462,photo);
			this.AddBrowseItem("Surveillance Systems",524136,photo);
		
			BrowseMenuItem software = new BrowseMenuItem((this.Translate("Software")));
			software.SearchIndex = "Software";
			this.menuItemBrowse.MenuItems.Add(software);
			this.AddBrowseItem("Business and Office",229535,software);
			this.AddBrowseItem("Children's Software",229548,software);
			this.AddBrowseItem("Education and Reference",229563,software);
			this.AddBrowseItem("Graphics",229614,software);
			this.AddBrowseItem("Home and Hobbies",229624,software);
			this.AddBrowseItem("Language and Travel",497026,software);
			this.AddBrowseItem("Linux",290562,software);
			this.AddBrowseItem("Macintosh",229643,software);
			this.AddBrowseItem("Networking",229637,software);
			this.AddBrowseItem("Operating Systems",229653,software);
			this.AddBrowseItem("Personal Finance",229540,software);
			this.AddBrowseItem("Programming",229667,software);
			this.AddBrowseItem("Software Downloads",531448,software);
			this.AddBrowseItem("Software for Handhelds",229663,software);
			this.AddBrowseItem("Utilities",229672,software);
			this.AddBrowseItem("Video and Music",497022,software);
			this.AddBrowseItem("Web Development",497024,software);
			
			// The caption is passed with a space, which the English table does not map, so
			// "Sporting Goods" is shown as given while the SearchIndex keeps "SportingGoods".
			BrowseMenuItem sportinggoods = new BrowseMenuItem((this.Translate("Sporting Goods")));
			sportinggoods.SearchIndex = "SportingGoods";
			this.menuItemBrowse.MenuItems.Add(sportinggoods);
			this.AddBrowseItem("Apparel",3375311,sportinggoods);
			this.AddBrowseItem("Fan Shop",3386071,sportinggoods);
			this.AddBrowseItem("Footwear",3392741,sportinggoods);
			this.AddBrowseItem("Sports Medicine",3422351,sportinggoods);
			
			BrowseMenuItem tools = new BrowseMenuItem((this.Translate("Tools")));
			tools.SearchIndex = "Tools";
			this.menuItemBrowse.MenuItems.Add(tools);
			this.AddBrowseItem("Agricultural and Excavating Tools",3753961,tools);
			this.AddBrowseItem("Automotive",553294,tools);
			this.AddBrowseItem("Electrical",495266,tools);
			this.AddBrowseItem("Hand Tools",551238,tools);
			this.AddBrowseItem("Hardware",511228,tools);
			this.AddBrowseItem("Heating and Cooling",495346,tools);
			this.AddBrowseItem("Hydraulics",3754081,tools);
			this.AddBrowseItem("Job Site Equipment",551240,tools);
			this.AddBrowseItem("Lawn and Landscaping",551242,tools);
			this.AddBrowseItem("Lighting",495224,tools);
			this.AddBrowseItem("Plumbing Fixtures and Faucets",3754161,tools);
			this.AddBrowseItem("Power Tools",551236,tools);
			this.AddBrowseItem("Safety and Security",3180231,tools);
			
			BrowseMenuItem vhs = new BrowseMenuItem((this.Translate("VHS")));
			vhs.SearchIndex = "VHS";
			this.menuItemBrowse.MenuItems.Add(vhs);
			this.AddBrowseItem("Action and Adventure",141,vhs);
			this.AddBrowseItem("African American Cinema",301597,vhs);
			this.AddBrowseItem("Animation",712260,vhs);
			this.AddBrowseItem("Anime and Manga",281300,vhs);
			this.AddBrowseItem("Art House and International",126,vhs);
			this.AddBrowseItem("Classics",127,vhs);
			this.AddBrowseItem("Comedy",128,vhs);
			this.AddBrowseItem("Cult Movies",162482,vhs);
			this.AddBrowseItem("Documentary",508530,vhs);
			this.AddBrowseItem("Drama",129,vhs);
			this.AddBrowseItem("Educational",290220,vhs);
			this.AddBrowseItem("Fitness",169660,vhs);
			this.AddBrowseItem("Gay and Lesbian",301665,vhs);
			this.AddBrowseItem("Horror",131,vhs);
			this.AddBrowseItem("Kids and Family",132,vhs);
			this.AddBrowseItem("Military and War",586154,vhs);
			this.AddBrowseItem("Music Video and Concerts",133,vhs);
			this.AddBrowseItem("Musicals and Performing Arts",508526,vhs);
			this.AddBrowseItem("Mystery and Suspense",512026,vhs);
			this.AddBrowseItem("Science Fiction and Fantasy",144,vhs);
			this.AddBrowseItem("Special Interests",135,vhs);
			this.AddBrowseItem("Sports",169798,vhs);
			this.AddBrowseItem("Television",136,vhs);
			this.AddBrowseItem("Westerns",139725,vhs);
			
			// As with Sporting Goods, "Video Games" is shown as given and the SearchIndex stays
			// "VideoGames".
			BrowseMenuItem videogames = new BrowseMenuItem((this.Translate("Video Games")));
			videogames.SearchIndex = "VideoGames";
			this.menuItemBrowse.MenuItems.Add(videogames);
			this.AddBrowseItem("Game Boy Advance",541020,videogames);
			this.AddBrowseItem("GameCube",541022,videogames);
			this.AddBrowseItem("Mac Games",229647,videogames);
			this.AddBrowseItem("More Systems",294940,videogames);
			this.AddBrowseItem("Nintendo DS",11075831,videogames);
			this.AddBrowseItem("Nokia N-Gage",10986441,videogames);
			this.AddBrowseItem("PC Games",229575,videogames);
			this.AddBrowseItem("PDAs",10986071,videogames);
			this.AddBrowseItem("PlayStation",229773,videogames);
			this.AddBrowseItem("PlayStation2",301712,videogames);
			this.AddBrowseItem("Sony PSP",11075221,videogames);
			this.AddBrowseItem("Xbox",537504,videogames);
			
			BrowseMenuItem wireless = new BrowseMenuItem((this.Translate("Wireless")));
			wireless.SearchIndex = "Wireless";
			this.menuItemBrowse.MenuItems.Add(wireless);
			this.AddBrowseItem("Accessories",301188,wireless);
			this.AddBrowseItem("Phones",301187,wireless);
			this.AddBrowseItem("Service Plans",301186,wireless);

		}
		
		/// <summary>
		/// Browses the clicked category on the shopping panel and, if a detail view exists, points
		/// its browse list at the parent node. Only entries added by AddBrowseItem carry this
		/// handler, so the sender and its parent are always BrowseMenuItem objects.
		/// </summary>
		private void browseItem_Click(object sender, EventArgs e){
			// Layout is suspended while the panels switch and the browse runs, and resumed at the
			// end.
			this.SuspendLayout();
			Cursor.Current = Cursors.WaitCursor;
			BrowseMenuItem itemClicked = (BrowseMenuItem)sender;
			BrowseMenuItem miParent = (BrowseMenuItem) itemClicked.Parent;
			// Set up BCD (information needed for Turbo Back Option...
			BrowseNodeItem bni = new BrowseNodeItem();
			bni.BrowseNodeDescription = itemClicked.Text;
			
			// Each entry carries its own id, set by AddBrowseItem, so two entries with the same
			// caption under one parent still browse their own nodes. Example: in the US table,
			// Books > Arts and Photography holds 1.
			int browseID = itemClicked.CategoryID;
			bni.BrowseNodeIndex = browseID;
			bni.SearchIndex = itemClicked.SearchIndex;
	
			
			// Describes the parent node, which becomes the ParentBrowseNode of the clicked node's
			// record. It shares the clicked entry's search index.
			BrowseNodeItem bni2 = new BrowseNodeItem();
			bni2.BrowseNodeDescription = miParent.Text;
			string parentSearchCategory;
			int parentBrowseID;
			// Parents created by AddBrowseItem have Depth 1 and are themselves registered under
			// the grandparent's caption. Top-level categories get no Depth in this file and have
			// no key of their own, so the clicked entry stands in and both records carry its id.
			// Example: for Books > Arts and Photography both records get 1.
			if(miParent.Depth > 0){
				// Rebuilds the parent's key from the grandparent and parent captions, the same way
				// AddBrowseItem built it. Example: a fetched child of Books > Arts and Photography
				// looks up "Books:Arts and Photography" and gets 1.
				parentSearchCategory = ((BrowseMenuItem)miParent.Parent).Text +":"+miParent.Text;
				parentBrowseID = (int) this.browsenodes[parentSearchCategory];
			}else{
				parentBrowseID = browseID; 
			}
			
			bni2.BrowseNodeIndex = parentBrowseID;
			bni2.SearchIndex = itemClicked.SearchIndex;
			
			
			
			bni.ParentBrowseNode = bni2;
			// Switching first makes sure a shopping panel exists, since SetMode creates one when
			// none has been made yet.
			SetMode(PROFILESHOPPING);
			currentProfileShopping.ExecuteBrowse(bni);
			
			
			// The detail view stays hidden after SetMode but still gets the parent node's items,
			// so they are ready when the user returns to it.
			if(currentProduct != null){
                this.currentProduct.DisplayBrowseItems(parentBrowseID,
					miParent.Text);
			}
			this.ResumeLayout();
			Cursor.Current = Cursors.Default;
		}
		
		/// <summary>
		/// Browses a node chosen in the detail view. It switches to the shopping panel first, so
		/// the detail view is hidden but kept.
		/// </summary>
		private void currentProduct_BrowseItemClicked(BrowseNodeItem bni){
			Cursor.Current = Cursors.WaitCursor;
			SetMode(PROFILESHOPPING);
			this.currentProfileShopping.ExecuteBrowse(bni);
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Replaces the current detail view with one for the related item. The old view is removed
		/// from Controls and disposed before the new one is added.
		/// </summary>
		private void currentProduct_RelatedItemsClicked(AmazonItem item){
			Cursor.Current = Cursors.WaitCursor;
			this.Controls.Remove(this.currentProduct);
			this.currentProduct.Dispose();
			this.currentProduct = new DetailedProductDisplay(currentProfile, item);
			// The new view gets the browse state saved when the first detail view opened, not the
			// shopping panel's current one.
			this.currentProduct.BCD = this.MainBCD;
			this.currentProduct.Dock = DockStyle.Fill;
			this.currentProduct.SearchItemClicked +=new SearchHandler(this.currentProduct_SearchItemClicked);
			this.currentProduct.BrowseItemClicked +=new BrowseHandler(this.currentProduct_BrowseItemClicked);
			this.currentProduct.ReturnToResults +=new EventHandler(this.currentProduct_ReturnToResults);
			this.currentProduct.RelatedItemsClicked +=new ASINHandler(this.currentProduct_RelatedItemsClicked);
			// The browse check reads the shopping panel's own state, so the list shown follows the
			// node the panel is browsing now.
			if(currentProfileShopping.BrowseMode && currentProfileShopping.BCD.BrowseNodeItem != null){
				this.currentProduct.DisplayBrowseItems(currentProfileShopping.BCD.BrowseNodeItem.BrowseNodeIndex,
					currentProfileShopping.BCD.BrowseNodeItem.BrowseNodeDescription);
			}
			this.Controls.Add(this.currentProduct);
			SetMode(PRODUCTDETAIL);
			// Forces a repaint after the old view is swapped out for the new one.
			this.Refresh();
			Cursor.Current = Cursors.Default;
		}
		/// <summary>
		/// Expands a browse entry the first time it is highlighted. Once it has children, later
		/// selections do nothing, so each node is fetched at most once.
		/// </summary>
		private void browseItem_Select(object sender, EventArgs e){		
			BrowseMenuItem bmi = (BrowseMenuItem)sender;
			if(bmi.MenuItems.Count == 0){
				// AddBrowseItem entries have Depth 1, so this passes 2, and MaxDepth then allows
				// exactly one level of fetched children.
				this.PopulateBrowseMenuItem(bmi.CategoryID,bmi,bmi.Depth+1);
			}
		}

        /// <summary>
        /// Finds the executable of the default web browser from the command registered for the HTTP
        /// protocol in the registry.
        /// </summary>
        private string getDefaultBrowser()
        {
            string defaultBrowser = string.Empty;
            RegistryKey key = null;

            try
            {
                // Opened read-only. The finally block closes the key even when reading the value
                // fails.
                key = Registry.ClassesRoot.OpenSubKey(@"HTTP\shell\open\command", false);

                // The default value holds a command line. Quotes are removed and the text is
                // lowercased so the ".exe" search below matches any letter case.
                defaultBrowser = key.GetValue(null).ToString().ToLower().Replace("\"", "");
                if (!defaultBrowser.EndsWith("exe"))
                {
                    // Cuts the command after the last ".exe". Example: a value of
                    // "C:\Apps\Viewer.exe" %1 becomes c:\apps\viewer.exe %1; ".exe" sits at index
                    // 14, so Substring(0, 18) gives c:\apps\viewer.exe.
                    defaultBrowser = defaultBrowser.Substring(0, defaultBrowser.LastIndexOf(".exe") + 4);
                }
            }
            finally
            {
                if (key != null) key.Close();
            }
            return defaultBrowser;
        }

		/// <summary>
		/// Opens the clicked store's link in the default browser. These items exist only when other
		/// stores are enabled, so storeList is set whenever this runs.
		/// </summary>
		private void store_Click(object sender, EventArgs e){
			Cursor.Current = Cursors.WaitCursor;
			string storeName = ((MenuItem)sender).Text;
			// The menu text is the storeList key, as set in PopulateOtherStores.
			string storeLink = (string)this.storeList[storeName];
			Process p = new Process();
			p.StartInfo.FileName = getDefaultBrowser();
			// The link is passed as the browser's argument, so the registry lookup runs again on
			// every click.
			p.StartInfo.Arguments = storeLink;
			p.Start();
			Cursor.Current = Cursors.Default;
		}
		/// <summary>
		/// Repeats a past search through the shared search handler. AddSearchToHistory finds a
		/// matching entry, so the history is left unchanged.
		/// </summary>
		private void PriorSearch_Click(object sender, EventArgs e){
			SearchHistoryItem item = (SearchHistoryItem)sender;
			this.currentProduct_SearchItemClicked(item.Text, item.Category);
		}
		#endregion
		
		/// <summary>
		/// Rebuilds the Search menu each time it opens, so it always reflects the current history
		/// queue.
		/// </summary>
		private void mnuSearch_Popup(object sender, System.EventArgs e){
			// Clear also removes the designer's fixed entries, so the search entry is added back
			// first.
			this.mnuSearch.MenuItems.Clear();
			this.mnuSearch.MenuItems.Add(this.itemSearchOtherItems);
			// The separator only appears when there is history to separate.
			if(this.searchHistoryQueue.Count>0){
				this.mnuSearch.MenuItems.Add(this.itemSearchSeparator);
			}
			// Lists past searches oldest first, the order in which the queue holds them.
			foreach(SearchHistoryItem item in this.searchHistoryQueue){
				this.mnuSearch.MenuItems.Add(item);
			}
		}

		/// <summary>
		/// Opens a new, non-modal about window on each click.
		/// </summary>
		private void itemAbout_Click(object sender, System.EventArgs e){
			Cursor.Current=Cursors.WaitCursor;
			AboutDialog ad = new AboutDialog();
			ad.Show();
			Cursor.Current=Cursors.Default;
		}

		/// <summary>
		/// Opens a new, non-modal settings window on each click. Nothing here re-reads settings
		/// when it closes; the history length and locale are read again the next time they are
		/// needed.
		/// </summary>
		private void itemChangeSettings_Click(object sender, System.EventArgs e){
			Cursor.Current = Cursors.WaitCursor;			
			ChangeSettingsDialog csd = new ChangeSettingsDialog();
			csd.Show();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Runs once when the form first loads, after the constructor has built the menus, and
		/// passes the stored associate id to the shared communicator.
		/// </summary>
		private void MainScreen_Load(object sender, System.EventArgs e){
            Cursor.Current = Cursors.WaitCursor;
            Communicator c = Communicator.getInstance();
            // A blank or whitespace-only id leaves the communicator's value unchanged. Otherwise
            // the untrimmed value is stored.
            if (Settings.Default.AssociateId.Trim().Length > 0)
            {
                c.m_providedID2 = Settings.Default.AssociateId;
            }
            Cursor.Current = Cursors.Default;
		}
				
	}
	
}
