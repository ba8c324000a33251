/*
 * Shows the child browse nodes of one category as clickable labels inside a captioned group box.
 * Setting CategoryID parses the XML string returned by Utilities.Communicator, adds one label per
 * node name, records each name's id, and hides the control when no nodes come back. A label click
 * raises BrowseClicked with a BrowseNodeItem built from that label's text and recorded id, plus
 * the search index, the category id and the parent node.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace CleanUI
{
  public delegate void BrowseHandler(BrowseNodeItem node);

	public class BrowseCategoryDisplay : System.Windows.Forms.UserControl
	{
    /// <summary>
    /// Raised only by lbl_Click, and only when a handler is attached.
    /// </summary>
    public event BrowseHandler BrowseClicked;

    string i_SearchIndex;
    public string SearchIndex
    {
      get { return i_SearchIndex; }
      set { i_SearchIndex = value; }
    }

    private System.Windows.Forms.GroupBox groupBox1;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

    string category;
    int categoryID;
    /// <summary>
    /// Top edge for the next label. It only grows, so labels from a repeated CategoryID set stack
    /// below the earlier ones.
    /// </summary>
    int currentTop = 20;
    /// <summary>
    /// Maps a label's text to its browse node id. lbl_Click looks the id up by label text, so both
    /// must use the same name with '&amp;' replaced.
    /// </summary>
    Hashtable category_ids;
    SortedList labelList;
    Color highlightedItemBackcolor = ColorFactory.Color10;
    Color highlightedItemForecolor = ColorFactory.Lightest;

		public BrowseCategoryDisplay(string SearchIndex)
		{
    
			InitializeComponent();
      this.SearchIndex = SearchIndex;
			category_ids=new Hashtable();
      labelList=new SortedList();
			
		}

    public string Category
    {
        set
        {
            category = value;
            groupBox1.Text = category;
        }
        get
        {
            return category;
        }
    }

		public int CategoryID
		{
			set
			{
				categoryID = value;
				// Nothing is cleared here, so setting the id again appends to the labels already
				// shown.
				String node_data  = Utilities.Communicator.getInstance().RetrieveBrowseNodes(categoryID);

				System.Xml.XmlDocument doc=new System.Xml.XmlDocument();
				doc.LoadXml(node_data);
				int count=doc.GetElementsByTagName("BrowseNode").Count;

				for(int i=0; i<count; i++)
				{
					
					string categoryname=doc.GetElementsByTagName("Name").Item(i).InnerText.Replace("&","and");//browse node description returned by webservice gets encoded wrongly. Its best to change them now.
					AddCategory(categoryname);
					// The i-th Name is paired with the (i+1)-th BrowseNodeId element, so the first
					// BrowseNodeId in the document is passed over. With two nodes, names 0 and 1
					// get ids 1 and 2.
					int browsenodeindex=System.Convert.ToInt32(doc.GetElementsByTagName("BrowseNodeId").Item(i+1).InnerText);
					// A repeated name keeps the id of its first occurrence, which matches
					// AddCategory showing it only once.
					if (!category_ids.Contains(categoryname))
						category_ids.Add(categoryname, browsenodeindex);
					
				}

				if(count==0)
					this.Visible=false;
				else
					this.Visible=true;
      
			}

			get
			{
				return categoryID;
			}
		}

    public void AddCategory(string category)
    {

      //add a new category to the panel
      Label lbl=new Label();
      lbl.Text=category;
      lbl.Left=5;
      lbl.Width=groupBox1.Width-10;
      lbl.Height=this.FontHeight+2;
      lbl.Font=new System.Drawing.Font("Verdana", 9F);

      lbl.Top=currentTop;
      lbl.MouseEnter+=new EventHandler(LocalMouseEnter);
      lbl.MouseLeave+=new EventHandler(LocalMouseLeave);
      lbl.Click+=new EventHandler(lbl_Click);
      lbl.Cursor=System.Windows.Forms.Cursors.Hand;

      //adjust overall height
      if (!labelList.Contains(category)) //if category does not exist yet
      {
        // Labels stack downward with a 3 pixel gap; currentTop starts at 20 to clear the group
        // box caption. Only a label that is added moves it on.
        currentTop=lbl.Bottom+3;
        // This method only enlarges the control. For example, with Height 40, a 15-pixel label at
        // top 20 moves currentTop to 38, so nothing grows. The next label, at 38, moves it to 56,
        // so Height becomes 58.
        if(currentTop > this.Height)
		    {
			    this.Height = currentTop+2;
		    }
        labelList.Add(category,lbl);
        groupBox1.Controls.Add(lbl);
      }
    }
   
    void LocalMouseEnter(Object sender, EventArgs args)
    {
      
      Label sl=sender as Label;
      sl.ForeColor=highlightedItemForecolor;
      sl.BackColor=highlightedItemBackcolor;
       
    }

    void LocalMouseLeave(Object sender, EventArgs args)
    {
      Label sl=sender as Label;
      // Restores the colours taken from the control itself, not whatever colours the label had
      // before the mouse entered.
      sl.ForeColor=ForeColor;
      sl.BackColor=BackColor;
    }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.SuspendLayout();
      // 
      // groupBox1
      // 
      this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.groupBox1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.groupBox1.ForeColor = ColorFactory.Darkest;
      this.groupBox1.Location = new System.Drawing.Point(0, 0);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(176, 40);
      this.groupBox1.TabIndex = 0;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "groupBox1";
      this.groupBox1.Resize += new System.EventHandler(this.groupBox1_Resize);
      // 
      // BrowseCategoryDisplay
      // 
      this.Controls.Add(this.groupBox1);
      this.ForeColor = ColorFactory.Darkest;
      this.Name = "BrowseCategoryDisplay";
      this.Size = new System.Drawing.Size(176, 40);
      this.ResumeLayout(false);

    }
    #endregion

    private void lbl_Click(object sender, EventArgs e)
    {
      // The wait cursor is set before the handler check, so it appears even when no handler is
      // attached.
      Cursor.Current = Cursors.WaitCursor;
      if (BrowseClicked != null) //checking to see if there are any delegates available
      {
        BrowseNodeItem browsenodeitem = new BrowseNodeItem();
        //send description and index
        browsenodeitem.BrowseNodeDescription = (sender as Label).Text;
        browsenodeitem.BrowseNodeIndex = (int)category_ids[browsenodeitem.BrowseNodeDescription];

        browsenodeitem.SearchIndex = SearchIndex;
        browsenodeitem.CategoryID = CategoryID;
        // This is null unless the owner has assigned the BrowseNodeItem property.
        browsenodeitem.ParentBrowseNode = i_browsenodeitem;

        BrowseClicked(browsenodeitem);
      }
    }

		private BrowseNodeItem i_browsenodeitem;

    public BrowseNodeItem BrowseNodeItem
    {
      get { return i_browsenodeitem; }
      set { i_browsenodeitem = value;}
    }

    /// <summary>
    /// Keeps every label 10 pixels narrower than the group box, the same width AddCategory gives
    /// new labels, because the box fills the control.
    /// </summary>
    private void groupBox1_Resize(object sender, EventArgs e)
    {
      for (int i = 0; i < groupBox1.Controls.Count;i++ )
      {
        if (groupBox1.Controls[i].GetType() == typeof(Label))
        {
          
          ((Label)groupBox1.Controls[i]).Width = groupBox1.Width - 10;
        }
      }
      
    }

    
	}
}
