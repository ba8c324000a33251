/*
 * Displays one search category as a titled group box holding a vertical stack of clickable keyword
 * labels. Setting Category turns a few known category keys into readable titles for the box.
 * AddKeyword places each new label below the last, using currentTop as the running position, and
 * grows the control when the stack passes its height. Hovering a label highlights it, clicking
 * raises SearchClicked with the label as sender, and resizing the group box keeps every label's
 * width matched to it.
 */
namespace CleanUI {
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Summary description for SearchCategoryDisplay.
    /// </summary>
    public class SearchCategoryDisplay : System.Windows.Forms.UserControl {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.ComponentModel.Container components = null;
        private string displaystring;
        private string category;
        /// <summary>
        /// Y position for the next label; it starts at 20 to clear the group box caption and moves
        /// down after each AddKeyword.
        /// </summary>
        private int currentTop =20;
        private System.Drawing.Color highlightedItemBackcolor= CleanUI.ColorFactory.Color10;
        private System.Drawing.Color highlightedItemForecolor= CleanUI.ColorFactory.Lightest;
        public event System.EventHandler SearchClicked;
        public SearchCategoryDisplay() {
            InitializeComponent();
        }
        public string Category {
            get {
                return category;
            }
            set {
                category= value;
                // The four listed keys get readable titles; any other key, such as "Directors", is
                // shown as it is.
                switch(category) {
                    case "Authors":
                        displaystring= "Authors";
                        break;
                    case "BookTitleKeywords":
                        displaystring= "Books (Titles)";
                        break;
                    case "MovieTitleKeywords":
                        displaystring= "Movies (Titles)";
                        break;
                    case "MusicalArtists":
                        displaystring= "Musical Artists";
                        break;
                    default:
                        displaystring= category;
                        break;
                }
                groupBox1.Text= displaystring;
            }
        }
        public void AddKeyword(string keyword) {
            Label lbl= new Label();
            lbl.Text= keyword;
            lbl.Left = 5;
            lbl.Width = groupBox1.Width -10;
            // The height comes from the control's FontHeight, not from the Verdana 9 font set on
            // the next line; with a FontHeight of 13 a label is 15 high, so a label at top 20 ends
            // at 35 and the next starts at 38.
            lbl.Height = this.FontHeight+2;
            lbl.Font = new Font("Verdana", 9);
            lbl.Top = currentTop;
            this.currentTop = lbl.Bottom + 3;

            lbl.MouseEnter += new System.EventHandler(this.LocalMouseEnter);
            lbl.MouseLeave += new System.EventHandler(this.LocalMouseLeave);
            lbl.Click += new EventHandler(this.lbl_Click);
            lbl.Cursor = Cursors.Hand;

            // The control only grows, to 2 pixels past the next label position; since the group
            // box fills the control, it grows with it.
            if( currentTop > this.Height) {
                this.Height= currentTop+2;
            }
            this.groupBox1.Controls.Add(lbl);
        }
        private void LocalMouseEnter(object sender, EventArgs args) {
            // The sender is taken as a Label because these handlers are attached only to labels
            // made in AddKeyword.
            Label source= sender as Label;
            source.ForeColor = highlightedItemForecolor;
            source.BackColor = highlightedItemBackcolor;
        }
        private void LocalMouseLeave(object sender, EventArgs args) {
            Label source= sender as Label;
            // Restores the control's own colors rather than the label's previous ones.
            source.ForeColor = this.ForeColor;
            source.BackColor = this.BackColor;
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if(components != null) {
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
        private void InitializeComponent() {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.groupBox1.ForeColor = CleanUI.ColorFactory.Darkest;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(176, 40);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "groupBox1";
            this.groupBox1.Resize += new System.EventHandler(this.groupBox1_Resize);
            // 
            // SearchCategoryDisplay
            // 
            this.Controls.Add(this.groupBox1);
            this.ForeColor = ColorFactory.Darkest;
            this.Name = "SearchCategoryDisplay";
            this.Size = new System.Drawing.Size(176, 40);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The wait cursor is set before raising the event; the sender passed on is the clicked
        /// label, so handlers can read its Text as the keyword.
        /// </summary>
        private void lbl_Click(object sender, EventArgs e) {
            Cursor.Current= Cursors.WaitCursor;
            if(SearchClicked != null){SearchClicked(sender, e);}
        }

        /// <summary>
        /// Keeps each label 10 pixels narrower than the group box, the same margin AddKeyword uses,
        /// with Left at 5 leaving 5 on each side.
        /// </summary>
        private void groupBox1_Resize(object sender, System.EventArgs e) {
            for(int i=0; i< groupBox1.Controls.Count;i++) {
                if(groupBox1.Controls[i].GetType()== typeof(System.Windows.Forms.Label)) {
                    ((Label)(groupBox1.Controls[i])).Width = groupBox1.Width -10;
                }
            }
        }
    }
}
