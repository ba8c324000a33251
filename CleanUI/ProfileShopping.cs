namespace CleanUI
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Utilities;

	/// <summary>
	/// The left panel lists the profile's keyword categories or the current browse node. The right
	/// panel shows one page of results at a time, for either a keyword search or a browse.
	/// </summary>
	public class ProfileShopping : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel pnlSearchDisplay;
		private System.Windows.Forms.Panel pnlListNavigation;		
		private System.Windows.Forms.Label lblNext;
		private System.Windows.Forms.Label lblCurrentSearch;
		private System.Windows.Forms.Panel pnlItemList;
		private System.Windows.Forms.Label lblNoResults;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lblPrev;
		private System.Windows.Forms.ComboBox comboBox1;
		private Profile currentProfile;
		private ASINHandler moreDetailsHandler;
		private System.Windows.Forms.Label lblPageNumber;


		/// <summary>
		/// Event for displaying the MoreDetails Page.  Raised when the More Details button
		/// is clicked.
		/// </summary>
		public event ASINHandler MoreDetailsClicked
		{
			add
			{
				// The handler itself is stored, so removing an equal delegate (same target and
				// method) takes it out again.
				moreDetailsHandler += value;
			}
			remove
			{
				moreDetailsHandler -= value;
			}
		}

		/// <summary>
		/// Sets up the display for the categories and keywords inside of a Search
		/// Profile object. Returns the next topmost point available for rendering.
		/// </summary>
		/// <param name="currTop">Starting point</param>
		/// <returns>Next available point</returns>
		private int DisplaySearchItems(int currTop)
		{
			this.SuspendLayout();
			// Clearing the panel drops the previous displays, including the old Modify Profile
			// link. Calling this again rebuilds the list instead of adding to it.
			pnlSearchDisplay.Controls.Clear();
			SearchCategoryDisplay scd;
			foreach(string category in currentProfile.SearchCategories)
			{
				scd				= new SearchCategoryDisplay();
				scd.Category	= category;	//set type of search category
				scd.Anchor		= AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
				// Display of Keywords start here.				
				foreach(string keyword in currentProfile.GetSearchKeywords(category))
				{
					scd.AddKeyword(keyword);	//add keywords to category
				}
				scd.Top			= currTop;
				scd.Left		= 5;
				// Each display is placed 5 pixels below the one before it. The returned value is
				// where the next control would go.
				currTop			= scd.Bottom + 5;
				scd.Width		= pnlSearchDisplay.Width - 10;
				scd.SearchClicked += new System.EventHandler(this.SearchClicked);
				pnlSearchDisplay.Controls.Add(scd);				
			}
			// Display the Modify Link at the bottom of the set.
			LinkLabel llModifyProfile	= new LinkLabel();
			llModifyProfile.Text		= "Modify Profile";
			llModifyProfile.Top			= currTop;
			llModifyProfile.Left		= 5;
			llModifyProfile.Click		+= new EventHandler(llModifyProfile_Click);
			llModifyProfile.Width		= pnlSearchDisplay.Width - 10;
			llModifyProfile.TextAlign	= ContentAlignment.MiddleCenter;
			pnlSearchDisplay.Controls.Add(llModifyProfile);

			// Recalculate widths if a vertical scrollbar was added.
			if(llModifyProfile.Bottom > pnlSearchDisplay.Bottom)
			{
				for(int i = 0; i < pnlSearchDisplay.Controls.Count; i++)
				{
					if(pnlSearchDisplay.Controls[i].GetType() == typeof(SearchCategoryDisplay))
					{
						SearchCategoryDisplay control	= (SearchCategoryDisplay) pnlSearchDisplay.Controls[i];
						control.Width					= control.Width - 5;
					}
				}
				llModifyProfile.Width			= pnlSearchDisplay.Width - 30;
			}
			this.ResumeLayout();
			return currTop;
		}

		/// <summary>
		/// This is replaced on every search and every browse display. Outside code reads it to find
		/// the display that a clicked node came from.
		/// </summary>
		public BrowseCategoryDisplay BCD;		//The bcd that the clicked node originated from
		private void DisplayBrowseItems(BrowseNodeItem bni)
		{
			this.SuspendLayout();
			pnlSearchDisplay.Controls.Clear();
			BrowseCategoryDisplay bcd	= new BrowseCategoryDisplay(bni.SearchIndex);
			bcd.BrowseNodeItem			= bni;
			bcd.Category				= bni.BrowseNodeDescription;
			bcd.CategoryID				= bni.BrowseNodeIndex;
			bcd.Anchor					= AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			bcd.Top						= 5;
			bcd.Left					= 5;
			bcd.Width					= pnlSearchDisplay.Width - 10;
			bcd.BrowseClicked			+= new BrowseHandler(this.BrowseClicked);
			pnlSearchDisplay.Controls.Add(bcd);
			BCD				= bcd;

			pnlItemList.Focus();
			this.ResumeLayout();
		}

		#region Constructors and Destructors
		/// <summary>
		/// In this version of the constructor, we initialize the currentProfile and display all of
		/// the keywords and categories in the profile.
		/// </summary>
		/// <param name="currentProfile">A Profile object to be passed</param>
		public ProfileShopping(Profile currentProfile)
		{
			InitializeComponent();
			SetupComboBox();
			this.currentProfile = currentProfile;
			// The first category display starts 5 pixels from the top of the panel.
			this.DisplaySearchItems(5);
		}


		/// <summary>
		/// Constructor for reloading a window, needed only for sizing
		/// </summary>
		public ProfileShopping()
		{
			InitializeComponent();
			SetupComboBox();
		}
				
		#endregion

		#region Methods to do stuff
		private void SetupComboBox()
		{
			comboBox1.Items.Clear();
			SearchIndex[] s = Communicator.getInstance().SearchIndices;
			for(int i = 0; i < s.Length; ++i)
			{
				comboBox1.Items.Add(s[i]);
			}
			// Select the first entry before the handler is attached, so the initial selection
			// starts no search. This throws if there are no search indices.
			comboBox1.SelectedIndex = 0;
			comboBox1.SelectedIndexChanged += new EventHandler(comboBox1_SelectedIndexChanged);
		}

		/// <summary>
		/// Catch the control in the "control_Click" event, get the category and keyword, and
		/// execute a new set of searches based on those.
		/// </summary>
		/// <remarks>
		/// I'd feel a lot better if we didn't have to Guess the category.  
		/// </remarks>
		/// <param name="sender">SearchCategoryDisplay</param>
		/// <param name="args"></param>
		private void SearchClicked(object sender, EventArgs args)
		{
			this.SuspendLayout();
			// A keyword click is a keyword search, so browse mode ends here; else the combo box
			// handler below would not search.
			SetBrowseNodeMode(false);
			lblNext.Visible = false;
			lblPrev.Visible = false;
			lblCurrentSearch.Text = "";

			Control c		= sender as Control;
			currentKeyword	= c.Text;
			string searchIndex = currentKeyword;

			// The search index is chosen from the text of the clicked keyword's parent category
			// display. Any category not listed here falls back to "Blended".
			switch (c.Parent.Text)
			{
                case "Interests":
                    searchIndex = "Blended";
					break;
				case "Apparel":
					searchIndex = "Apparel";
					break;
				case "Authors":
					searchIndex = "Books";
					break; 
				case "Books (Titles)":
					searchIndex = "Books";
					break;
				case "Movies (Titles)":
					searchIndex = "DVD";
                    break;

				case "Musical Artists":
					searchIndex = "Music";	//always an artist
					break;
				case "Directors":
					searchIndex = "DVD";
					break;
				case "Television":
					searchIndex = "DVD";
					break;

				case "ClothingBrand":
					searchIndex = "Apparel";
					break;

				case "Actors":
					searchIndex = "DVD";
					break;

				default:
					searchIndex = "Blended";
					break;
			}

			SearchIndex backup = (SearchIndex) comboBox1.SelectedItem;	//store SelectedItem

			foreach (SearchIndex val in comboBox1.Items)
			{
				if (val.IndexValue == searchIndex)
				{
					comboBox1.SelectedItem = val;
				}
			}

			// Setting SelectedItem to the item already selected raises no SelectedIndexChanged, so
			// the search would never run. Call the handler directly in that case.
			if (comboBox1.SelectedItem == backup)	//If we didn't do programmatic indexchange...
			{	// SelectedItem wouldn't get changed by the above loop, as the
				// Category that should be selected is already selected
				comboBox1_SelectedIndexChanged(this, null);
			}

			this.ResumeLayout();
			pnlItemList.Focus();
		}

		private void SetCategory(string AmazonCategory) {
			foreach (SearchIndex val in comboBox1.Items) {
				if (AmazonCategory == val.IndexValue) {
					comboBox1.SelectedItem = val;
					return;
				}
			}
		}

		private string currentKeyword;
		private string currentAmazonCategory;
		private int currentPageIndex;

		/// <summary>
		/// Sets the contents of pnlList so that it is filled with content
		/// from an Amazon search based on the keyword(s) passed
		/// </summary>
		/// <param name="keyword">One or more keywords with which to search Amazon</param>
		/// <param name="AmazonCategory">The category in which to search</param>
		/// <param name="PageIndex">The page of searches we're requesting</param>
		private void ExecuteSearch(string keyword, string AmazonCategory, int PageIndex)
		{
			// Leave browse mode first, so lblNext, lblPrev and the combo box handler treat this as
			// a keyword search.
			SetBrowseNodeMode(false);
			this.SuspendLayout();
			BCD					= new BrowseCategoryDisplay(AmazonCategory);
			lblCurrentSearch.Text	= keyword;
			lblPageNumber.Text		= "[Page " + PageIndex.ToString() + "]";
			// The old result entries are disposed; lblNoResults is kept for reuse.
			for (int i = pnlItemList.Controls.Count - 1; i >= 0; i--) {
				if (pnlItemList.Controls[i] != lblNoResults) pnlItemList.Controls[i].Dispose();
			}
			pnlItemList.Controls.Clear();
			Communicator commLink	= Communicator.getInstance();
			currentKeyword			= keyword;
			currentAmazonCategory	= AmazonCategory;
			currentPageIndex		= PageIndex;
			// This may raise SelectedIndexChanged. The guard counter in the handler keeps that
			// from starting a second search.
			processingIndexChange++;
			SetCategory(AmazonCategory);
			processingIndexChange--;
			string resultstring	= commLink.ExecuteSearch(keyword, AmazonCategory, PageIndex);
			DisplayResults(resultstring);
			this.ResumeLayout();
			pnlItemList.Focus();
		}

		private void DisplayResults(string myResults)
		{
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;	//indicate that we're processing
			this.SuspendLayout();
			try
			{
				comboBox1.Visible = true;
				System.Xml.XmlDocument doc	= new System.Xml.XmlDocument();
				// With no resolver, the parser fetches no external DTDs or entities named in the
				// response.
				doc.XmlResolver				= null;
				doc.LoadXml(myResults);
				// This throws if TotalResults is missing or not an integer. The catch below then
				// reports the failure, and any item list already cleared stays empty.
				int totalresults			= int.Parse(doc.GetElementsByTagName("TotalResults").Item(0).InnerText);
				if (currentPageIndex == 1)	lblPrev.Visible = false;
				else						lblPrev.Visible = true;

				// This assumes 10 items per page. For example, on page 3 with 25 or 30 total results,
				// 30 >= 25 and 30 >= 30, so Next is hidden. With 31 results it stays visible.
				if ((currentPageIndex * 10) >= totalresults)	lblNext.Visible = false;
				else											lblNext.Visible = true;

				lblCurrentSearch.Visible	= true;
				lblPageNumber.Visible		= true;
				System.Collections.ArrayList asin = new System.Collections.ArrayList();
				System.Collections.ArrayList items = new System.Collections.ArrayList();
				int counter						= 0;
				// The results are read by position, not by name: child 1 of the document must be
				// the root element (child 0 is the XML declaration), and the root's child 1 must
				// hold the Item nodes. Any extra node ahead of either one, such as a comment or
				// whitespace, moves the index and no items are found.
				for (int i = 0; i < doc.ChildNodes[1].ChildNodes[1].ChildNodes.Count; i++) {
					if (doc.ChildNodes[1].ChildNodes[1].ChildNodes[i].Name == "Item") {
						counter++;
						items.Add(doc.ChildNodes[1].ChildNodes[1].ChildNodes[i]);
						for (int j = 0; j < doc.ChildNodes[1].ChildNodes[1].ChildNodes[i].ChildNodes.Count; j++) {
							if (doc.ChildNodes[1].ChildNodes[1].ChildNodes[i].ChildNodes[j].Name == "ASIN") {
								asin.Add(doc.ChildNodes[1].ChildNodes[1].ChildNodes[i].ChildNodes[j].InnerText);
							}
						}
					}
				}
				// Using the XMLDoc from the search result, create a new AmazonItem for each Item node.
				for(int i = counter - 1; i >= 0; i--)
				{
					// The i-th Item child of Items, so Item elements nested in an item's
					// Variations are not counted.
					AmazonItem ai	= AmazonItem.CreateAmazonItem((System.Xml.XmlNode) items[i]);
					if (ai!=null) 
					{
						AmazonItemControl aic	= new AmazonItemControl(ai);
						if (ai.NumVariations != 0) aic.SetVariationItem();
						if (!AutoDownload)
						{		// Don't waste the time generating an object for the shopping cart when
								// we're just going to be downloading the results.
							aic.AddToCartClicked	+= new EventHandler(displayitem_AddToCartClicked);
							aic.MoreDetailsClicked	+= new EventHandler(displayitem_MoreDetailsClicked);
							aic.Dock				= DockStyle.Top;
							pnlItemList.Controls.Add(aic);
							//force scrollbar to appear...
							if (pnlItemList.Height < aic.Bottom) pnlItemList.Height = aic.Bottom;
						}
					}
				}
				if(pnlItemList.Controls.Count == 0)
				{
					lblNoResults.Visible	= true;
					// The item list was cleared before the search, which also removed this label.
					// It has to be added back to show it.
					pnlItemList.Controls.Add(lblNoResults);
				}
				pnlItemList.Focus();
			} catch (Exception e)
			{
				if (!AutoDownload)
				{	// Only bring up a message box if we're not in AutoDownload mode.
					MessageBox.Show("We were unable to perform your search.\n (" + e.Message + ")\n" + e.StackTrace + ".");
				}
			}
			this.ResumeLayout();
			System.Windows.Forms.Cursor.Current = Cursors.Default;
		}

		//sent when a add to cart button is clicked from a displayed item
		private void displayitem_AddToCartClicked(object sender, EventArgs e)
		{
			// The sender is a child of the item control, such as its button, so the item is taken
			// from the sender's parent.
			AmazonItemControl ai = ((Control) sender).Parent as AmazonItemControl;
			ShoppingCart.getShoppingCart().AddToCart(ai.Item);
		}

		/// <summary>
		/// Raises the MoreDetailsClicked Event passing the ASIN as an argument.
		/// </summary>
		/// <param name="sender">An AmazonItemControl which launched the event</param>
		/// <param name="e">Event arguments from MoreDetailsClicked</param>
		private void displayitem_MoreDetailsClicked(object sender, EventArgs e)
		{
			// The sender is a child of the item control, so the item is reached through Parent.
			AmazonItemControl item	= ((Control) sender).Parent as AmazonItemControl;
			if(moreDetailsHandler != null)
			{
				moreDetailsHandler(item.Item);
			}
		}

		/// <summary>
		/// Executes a search on page 1 of an Amazon result.  
		/// Overload for the more detailed one, primarily for use when
		/// the search was launched from a plugin.
		/// </summary>
		/// <param name="keyword">Keyword(s) for the search</param>
		/// <param name="AmazonCategory">Amazon Category</param>
		public void ExecuteSearch(string keyword, string AmazonCategory)
		{
			lblCurrentSearch.Text = keyword;
			this.ExecuteSearch(keyword, AmazonCategory, 1);
		}

		#endregion

		#region Overrides
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlSearchDisplay = new System.Windows.Forms.Panel();
			this.pnlListNavigation = new System.Windows.Forms.Panel();
			this.lblPageNumber = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.lblPrev = new System.Windows.Forms.Label();
			this.lblCurrentSearch = new System.Windows.Forms.Label();
			this.lblNext = new System.Windows.Forms.Label();
			this.pnlItemList = new System.Windows.Forms.Panel();
			this.lblNoResults = new System.Windows.Forms.Label();
			this.pnlListNavigation.SuspendLayout();
			this.pnlItemList.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlSearchDisplay
			// 
			this.pnlSearchDisplay.AutoScroll = true;
			this.pnlSearchDisplay.BackColor = ColorFactory.Color15;
			this.pnlSearchDisplay.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlSearchDisplay.ForeColor = System.Drawing.Color.White;
			this.pnlSearchDisplay.Location = new System.Drawing.Point(5, 5);
			this.pnlSearchDisplay.Name = "pnlSearchDisplay";
			this.pnlSearchDisplay.Padding = new System.Windows.Forms.Padding(5);
			this.pnlSearchDisplay.Size = new System.Drawing.Size(195, 398);
			this.pnlSearchDisplay.TabIndex = 0;
			// 
			// pnlListNavigation
			// 
			this.pnlListNavigation.BackColor = ColorFactory.Color4;
			this.pnlListNavigation.Controls.Add(this.lblPageNumber);
			this.pnlListNavigation.Controls.Add(this.comboBox1);
			this.pnlListNavigation.Controls.Add(this.lblPrev);
			this.pnlListNavigation.Controls.Add(this.lblCurrentSearch);
			this.pnlListNavigation.Controls.Add(this.lblNext);
			this.pnlListNavigation.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlListNavigation.ForeColor = System.Drawing.SystemColors.ControlLight;
			this.pnlListNavigation.Location = new System.Drawing.Point(200, 5);
			this.pnlListNavigation.Name = "pnlListNavigation";
			this.pnlListNavigation.Size = new System.Drawing.Size(451, 59);
			this.pnlListNavigation.TabIndex = 1;
			// 
			// lblPageNumber
			// 
			this.lblPageNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblPageNumber.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPageNumber.ForeColor = System.Drawing.Color.Black;
			this.lblPageNumber.Location = new System.Drawing.Point(24, 40);
			this.lblPageNumber.Name = "lblPageNumber";
			this.lblPageNumber.Size = new System.Drawing.Size(256, 16);
			this.lblPageNumber.TabIndex = 5;
			// 
			// comboBox1
			// 
			this.comboBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox1.Items.AddRange(new object[] {
														   "All of Amazon.com",
														   "Apparel",
														   "Baby",
														   "Beauty",
														   "Books",
														   "DVD",
														   "Electronics",
														   "Jewelry",
														   "Kitchen",
														   "Magazines",
														   "Music",
														   "Office Products",
														   "Outdoor Living",
														   "Photo",
														   "Software",
														   "Sporting Goods",
														   "Tools",
														   "Toys",
														   "VHS",
														   "Video Games"});
			this.comboBox1.Location = new System.Drawing.Point(288, 24);
			this.comboBox1.MaxDropDownItems = 20;
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(160, 21);
			this.comboBox1.TabIndex = 4;
			this.comboBox1.Visible = false;
			// 
			// lblPrev
			// 
			this.lblPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblPrev.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblPrev.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblPrev.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPrev.ForeColor = System.Drawing.Color.Blue;
			this.lblPrev.Location = new System.Drawing.Point(288, 8);
			this.lblPrev.Name = "lblPrev";
			this.lblPrev.Size = new System.Drawing.Size(96, 24);
			this.lblPrev.TabIndex = 3;
			this.lblPrev.Text = "<<< Previous";
			this.lblPrev.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblPrev.Visible = false;
			this.lblPrev.MouseLeave += new System.EventHandler(this.lblPrev_MouseLeave);
			this.lblPrev.Click += new System.EventHandler(this.lblPrev_Click);
			this.lblPrev.MouseEnter += new System.EventHandler(this.lblPrev_MouseEnter);
			// 
			// lblCurrentSearch
			// 
			this.lblCurrentSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblCurrentSearch.Font = new System.Drawing.Font("Franklin Gothic Medium", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCurrentSearch.ForeColor = System.Drawing.Color.Black;
			this.lblCurrentSearch.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lblCurrentSearch.Location = new System.Drawing.Point(16, 8);
			this.lblCurrentSearch.Name = "lblCurrentSearch";
			this.lblCurrentSearch.Size = new System.Drawing.Size(264, 32);
			this.lblCurrentSearch.TabIndex = 2;
			// 
			// lblNext
			// 
			this.lblNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblNext.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblNext.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNext.ForeColor = System.Drawing.Color.Blue;
			this.lblNext.Location = new System.Drawing.Point(392, 8);
			this.lblNext.Name = "lblNext";
			this.lblNext.Size = new System.Drawing.Size(64, 16);
			this.lblNext.TabIndex = 1;
			this.lblNext.Text = "Next >>>  ";
			this.lblNext.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblNext.Visible = false;
			this.lblNext.MouseLeave += new System.EventHandler(this.lblNext_MouseLeave);
			this.lblNext.Click += new System.EventHandler(this.lblNext_Click);
			this.lblNext.MouseEnter += new System.EventHandler(this.lblNext_MouseEnter);
			// 
			// pnlItemList
			// 
			this.pnlItemList.AutoScroll = true;
			this.pnlItemList.BackColor = ColorFactory.Color1;
			this.pnlItemList.Controls.Add(this.lblNoResults);
			this.pnlItemList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlItemList.Location = new System.Drawing.Point(200, 64);
			this.pnlItemList.Name = "pnlItemList";
			this.pnlItemList.Size = new System.Drawing.Size(451, 339);
			this.pnlItemList.TabIndex = 2;
			// 
			// lblNoResults
			// 
			this.lblNoResults.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblNoResults.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblNoResults.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblNoResults.Location = new System.Drawing.Point(0, 0);
			this.lblNoResults.Name = "lblNoResults";
			this.lblNoResults.Size = new System.Drawing.Size(451, 339);
			this.lblNoResults.TabIndex = 1;
			this.lblNoResults.Text = "There were no results for this search.";
			this.lblNoResults.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblNoResults.Visible = false;
			// 
			// ProfileShopping
			// 
			this.BackColor = ColorFactory.Color2;
			this.Controls.Add(this.pnlItemList);
			this.Controls.Add(this.pnlListNavigation);
			this.Controls.Add(this.pnlSearchDisplay);
			this.Name = "ProfileShopping";
			this.Padding = new System.Windows.Forms.Padding(5);
			this.Size = new System.Drawing.Size(656, 408);
			this.VisibleChanged += new System.EventHandler(this.ProfileShopping_VisibleChanged);
			this.pnlListNavigation.ResumeLayout(false);
			this.pnlItemList.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void lblPrev_MouseEnter(object sender, System.EventArgs e)
		{
			lblPrev.ForeColor = ColorFactory.Lightest;
		}

		private void lblPrev_MouseLeave(object sender, System.EventArgs e)
		{
			lblPrev.ForeColor = ColorFactory.Color6;
		}

		private void lblNext_MouseEnter(object sender, System.EventArgs e)
		{
			lblNext.ForeColor = ColorFactory.Lightest;
		}

		private void lblNext_MouseLeave(object sender, System.EventArgs e)
		{
			lblNext.ForeColor = ColorFactory.Color6;
		}

		private BrowseNodeItem basebni;
		private BrowseNodeItem bni;
		private bool browsemode;

		public bool BrowseMode
		{
			get
			{
				return browsemode;
			}
		}
		/// <summary>
		/// Returns the browsenode value for the current browse node.
		/// </summary>
		public int BrowseNodeID
		{
			get
			{
				// This throws until ExecuteBrowse(BrowseNodeItem) has set basebni.
				return basebni.BrowseNodeIndex;
			}
		}
		/// <summary>
		/// Returns the description of the current browse node.
		/// </summary>
		public string BrowseNodeDescription
		{
			get
			{
				// This throws until ExecuteBrowse(BrowseNodeItem) has set basebni.
				return basebni.BrowseNodeDescription;
			}
		}

		private void lblNext_Click(object sender, System.EventArgs e)
		{
			if (browsemode) {
				ExecuteBrowse(bni, currentPageIndex + 1);
			} else {
				ExecuteSearch(currentKeyword, currentAmazonCategory, currentPageIndex + 1);
			}
		}

		private void lblPrev_Click(object sender, System.EventArgs e)
		{
			if (browsemode) {
				ExecuteBrowse(bni, currentPageIndex - 1);
			} else {
				ExecuteSearch(currentKeyword, currentAmazonCategory, currentPageIndex - 1);
			}
		}

		private void llModifyProfile_Click(object sender, System.EventArgs e)
		{
			ProfileEditor ap	= new ProfileEditor(currentProfile);
			ap.Show();
			ap.BringToFront();
			ap.Closed			+= new EventHandler(ap_Closed);
		}

		#region combobox processing (yuck)
		//Kind of ugly, but we don't want people changing indices while we're processing the stuff that
		//happens when they change the index.  Really, this is fixing our ugly code for guessing categories.
		private int processingIndexChange = 0;
		private string GetCategory(string desc)
		{
			string searchIndex =((SearchIndex)comboBox1.SelectedItem).IndexValue;
			return searchIndex;
		}

		private bool AutoDownload = false;

		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// This is decremented on every path, also when a search throws, so later user
			// selections are not ignored.
			processingIndexChange++;
			try {
				string searchIndex = GetCategory(comboBox1.Text);

				// ExecuteSearch calls SetCategory, which sets SelectedItem and raises this event again
				// from inside the first call. The nested call sees a count of 2 and does not search
				// again. In browse mode a selection change never starts a search.
				if (processingIndexChange == 1 && !browsemode) { //actually only change focus if our code isn't changing the combo box value
					ExecuteSearch(currentKeyword, searchIndex);
				}
			} finally {
				processingIndexChange--;
			}
		}
		#endregion
		private void ap_Closed(object sender, EventArgs e)
		{
			// Redraw the category and keyword list, since the editor may have changed the profile.
			DisplaySearchItems(5);
		}

		#region Browse
		private string GetResultString(int browsenodeid, string index, int pageIndex) {
			Communicator commLink	= Communicator.getInstance();
			return commLink.ExecuteBrowse(browsenodeid, index, pageIndex);
		}

		private void SetBrowseNodeMode(bool currvalue) {
			this.browsemode			= currvalue;
			// The combo box is disabled while browsing, because its selection has no effect in
			// browse mode.
			this.comboBox1.Enabled	= !currvalue;
		}

		/// <summary>
		/// Execute the browse for whatever root node.
		/// </summary>
		/// <param name="bni"></param>
		public void ExecuteBrowse(BrowseNodeItem bni) {
			SetBrowseNodeMode(true);
			// basebni is the node the browse started from. Paging and the combo box category keep
			// using it while bni moves to the clicked child nodes.
			basebni					= bni;
			if (bni.ParentBrowseNode != null)
			{
				// The side panel shows the parent node, which lists this node with its siblings. A
				// root node leaves the panel unchanged.
				DisplayBrowseItems(bni.ParentBrowseNode);
			}
			ExecuteBrowse(bni, 1);
		}

		public void ExecuteBrowse(BrowseNodeItem bni, int PageIndex) {
			this.SuspendLayout();
			this.bni				= bni;
			SetBrowseNodeMode(true);
			currentPageIndex		= PageIndex;
			currentAmazonCategory	= bni.SearchIndex;
			lblCurrentSearch.Text	= bni.BrowseNodeDescription;
			lblPageNumber.Text		= "[Page " + PageIndex.ToString() + "]";
			// The old result entries are disposed; lblNoResults is kept for reuse.
			for (int i = pnlItemList.Controls.Count - 1; i >= 0; i--) {
				if (pnlItemList.Controls[i] != lblNoResults) pnlItemList.Controls[i].Dispose();
			}
			pnlItemList.Controls.Clear();
			// The combo box follows the starting node's index, not the current node's.
			SetCategory(basebni.SearchIndex);
			string r				= GetResultString(bni.BrowseNodeIndex, bni.SearchIndex, PageIndex);
			DisplayResults(r);
			this.ResumeLayout();
		}

		private string TranslateSearchIndex(string tmpValue)
		{
			string returnValue = tmpValue;

			// Both spellings of classical music map to the Music index. Any other value is
			// returned unchanged.
			if (returnValue == "ClassicalMusic" || returnValue=="Classical Music") returnValue="Music";
			return returnValue;
		}

		private void BrowseClicked(BrowseNodeItem bni) {
			this.SuspendLayout();
			lblNext.Visible = false;
			lblPrev.Visible = false;
			lblCurrentSearch.Text = "";

			ExecuteBrowse(bni, 1);
			this.ResumeLayout();
		}

		/// <summary>
		/// Focus on the itemlist when it's visible.
		/// </summary>
		private void ProfileShopping_VisibleChanged(object sender, System.EventArgs e)
		{
			if (this.Visible) {
				pnlItemList.Focus();
			}
		}

		#endregion

		private void autoDownload_Click(object sender, System.EventArgs e)
		{
			int NumResults = 0;
			// Turn auto-downloading on.
			AutoDownload = true;
			DateTime originalTime = System.DateTime.Now;
			// Process up to 99 further pages.
			for (int j=0; j<99; j++) {
				if (lblNext.Visible) {
					if (browsemode) {
						ExecuteBrowse(bni, currentPageIndex + 1);
					} else {
						ExecuteSearch(currentKeyword, currentAmazonCategory, currentPageIndex + 1);
					}
				} else {
					break;
				}
				NumResults++;
			}
			AutoDownload = false;
			DateTime stopTime = System.DateTime.Now;
			TimeSpan diffTime = stopTime.Subtract(originalTime);
			// Only the minutes, seconds and milliseconds parts are shown, so any whole hours are
			// dropped from the text.
			lblCurrentSearch.Text = "Completed " + NumResults.ToString() + " searches in " + diffTime.Minutes + ":" + diffTime.Seconds + ":" + diffTime.Milliseconds + " ms";
		}	
	}	

	#region BrowseNodeItem
	/// <summary>
	/// This holds one browse node: its id, a description, the search index to browse in, and an
	/// optional parent node.
	/// </summary>
	public class BrowseNodeItem {
		private int			i_catid;
		private BrowseNodeItem i_parentNode;
		private string		i_searchIndex;
		private string		i_nodedesc;
		private int			i_nodeid;
		public BrowseNodeItem()  {
		}
		public int CategoryID {
			get {return i_catid;}
			set {i_catid=value;}
		}
		public BrowseNodeItem ParentBrowseNode {
			get {return i_parentNode;}
			set {i_parentNode=value;}
		}

		public string SearchIndex {
			get {return i_searchIndex;}
			set {i_searchIndex=value;}
		}
		public string BrowseNodeDescription {
			get {return i_nodedesc;}
			set {i_nodedesc=value;}
		}
		public int BrowseNodeIndex {
			get {return i_nodeid;}
			set {i_nodeid=value;}
		}
	}
	#endregion
}
