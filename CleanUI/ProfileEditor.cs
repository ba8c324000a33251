/*
 * Lets the user create or edit a Profile: first and last name, email, date of birth, and eight
 * keyword lists, one per category (interests, actors, directors, movie titles, authors, book
 * titles, television, musical artists). The constructor either loads an existing profile into the
 * fields and fills each KeywordListMaker from profile.GetSearchKeywords(CategoryName), or, given
 * null, leaves every list disabled. SaveProfile is the single write path: on first use it builds
 * the profile from the typed name and calls MyInit, which binds the profile to every list and
 * enables them, then copies the fields in and calls profile.SaveProfile. The Save button and every
 * list's listChanged event both lead to SaveProfile, so keyword edits are persisted as soon as a
 * list reports a change.
 */
namespace CleanUI {
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.IO.IsolatedStorage;
    using Utilities;


    /// <summary>
    /// Summary description for ProfileEditor.
    /// </summary>
    public class ProfileEditor : System.Windows.Forms.Form {
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageGeneralInformation;
        private System.Windows.Forms.TabPage tabPageInterests;
        private System.Windows.Forms.TabPage tabPageBooks;
        private System.Windows.Forms.TabPage tabPageMusic;
        private System.Windows.Forms.TabPage tabPageVideo;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelEmail;
        private System.Windows.Forms.Label labelDOB;

        private System.Windows.Forms.TextBox textBoxEmail;
        private KeywordListMaker keywordListMakerTitleKeywords;
        private KeywordListMaker keywordListMakerArtist;
        private KeywordListMaker keywordListMakerActors;
        private KeywordListMaker keywordListMakerDirectors;
        private CleanUI.KeywordListMaker keywordListMakerInterests;
        private CleanUI.KeywordListMaker keywordListMakerAuthor;
        private CleanUI.KeywordListMaker keywordListMakerMovieKeywords;
        private System.Windows.Forms.TabPage tabPageTelevision;
        private CleanUI.KeywordListMaker keywordListMakerTelevision;
        private System.Windows.Forms.TextBox textBoxFName;
        private System.Windows.Forms.TextBox textBoxLName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbYear;
        private System.Windows.Forms.TextBox tbDay;
        private System.Windows.Forms.TextBox tbMonth;

        /// <summary>
        /// Creating the profile here fixes its name from the current name boxes; later saves reuse
        /// the same object and only update FirstName and LastName, so editing the name afterwards
        /// does not change the name passed to the Profile constructor.
        /// </summary>
        private void SaveProfile() {
            if(profile == null) {
                profile= new Profile(GetProfileName());
                // MyInit must follow the assignment above so the lists are bound to the new
                // profile, not to null.
                MyInit();
            }
            profile.FirstName= this.textBoxFName.Text.Trim();
            profile.LastName= this.textBoxLName.Text.Trim();
            // Date of birth is only updated when all three boxes are filled. Non-numeric text or
            // out-of-range parts such as month 13 leave it unchanged and are reported; the rest of
            // the profile is still saved.
            if(tbMonth.Text.Length >0 && tbDay.Text.Length >0 && tbYear.Text.Length >0) {
                try {
                    // Parsing and construction happen inside the try, so a non-number such as
                    // "abc" or an impossible date such as month 2, day 30 lands in the catch.
                    System.DateTime dt= new System.DateTime(Int32.Parse(tbYear.Text), Int32.Parse(tbMonth.Text),Int32.Parse(tbDay.Text));
                    profile.DateOfBirth= dt;
                } catch(SystemException) {
                    MessageBox.Show("The date of birth is not a valid date, so it was not saved.");
                }
            }
            // The email is stored exactly as typed, without the trimming applied to the names.
            profile.EmailAddress= this.textBoxEmail.Text;
            // Called only after every field is copied, so one save writes the name, date and email
            // together.
            profile.SaveProfile();
        }



        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Null until a profile is passed to the constructor or SaveProfile creates one; MyInit and
        /// SetUpforProfile hand this same object to each keyword list.
        /// </summary>
        private Profile profile;

        public ProfileEditor(Profile profile) {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Stored before MyInit runs, because MyInit reads this field rather than the
            // parameter.
            this.profile= profile;
            if(profile != null) {
                MyInit();
                this.textBoxFName.Text = profile.FirstName;
                this.textBoxLName.Text = profile.LastName;
                this.textBoxEmail.Text= profile.EmailAddress;
                // The birth date is shown only when its year is under 125 years before the current
                // year; a date in year 1, for example, gives a difference near 2000 and leaves the
                // three boxes empty.
                if(DateTime.Now.Year- profile.DateOfBirth.Year <125) {
                    this.tbMonth.Text= profile.DateOfBirth.Month.ToString();
                    this.tbDay.Text= profile.DateOfBirth.Day.ToString();
                    this.tbYear.Text= profile.DateOfBirth.Year.ToString();
                }
                // Each list is loaded with the profile's keywords for its own CategoryName, such
                // as "Interests" or "MovieTitleKeywords", as set in InitializeComponent.
                this.keywordListMakerInterests.ResetSearchTerms(profile.GetSearchKeywords(this.keywordListMakerInterests.CategoryName));
                this.keywordListMakerActors.ResetSearchTerms(profile.GetSearchKeywords(this.keywordListMakerActors.CategoryName));
                this.keywordListMakerArtist.ResetSearchTerms(profile.GetSearchKeywords(this.keywordListMakerArtist.CategoryName));
                this.keywordListMakerMovieKeywords.ResetSearchTerms(profile.GetSearchKeywords(this.keywordListMakerMovieKeywords.CategoryName));
                this.keywordListMakerAuthor.ResetSearchTerms(profile.GetSearchKeywords(this.keywordListMakerAuthor.CategoryName));
                this.keywordListMakerDirectors.ResetSearchTerms(profile.GetSearchKeywords(this.keywordListMakerDirectors.CategoryName));
                this.keywordListMakerTitleKeywords.ResetSearchTerms(profile.GetSearchKeywords(this.keywordListMakerTitleKeywords.CategoryName));
                this.keywordListMakerTelevision.ResetSearchTerms(profile.GetSearchKeywords(this.keywordListMakerTelevision.CategoryName));
                this.Text= "Edit Profile: " + profile.FirstName + " "+ profile.LastName;
                this.btnSave.Text= "Update";
            } else {
                this.Text= "Create New Profile";
                // With no profile there is nothing to store keywords in, so the lists stay
                // disabled until the first save runs MyInit.
                this.keywordListMakerInterests.Enabled = false;
                this.keywordListMakerActors.Enabled = false;
                this.keywordListMakerArtist.Enabled = false;
                this.keywordListMakerMovieKeywords.Enabled = false;
                this.keywordListMakerAuthor.Enabled = false;
                this.keywordListMakerDirectors.Enabled = false;
                this.keywordListMakerTitleKeywords.Enabled = false;
                this.keywordListMakerTelevision.Enabled = false;
                this.btnSave.Text= "Create";
            }

        }

        /// <summary>
        /// Binds all eight lists to the current profile field and enables them; it needs that field
        /// set first, as both the constructor and SaveProfile ensure.
        /// </summary>
        private void MyInit() {
            this.keywordListMakerActors.Profile= profile;
            this.keywordListMakerAuthor.Profile= profile;
            this.keywordListMakerArtist.Profile= profile;
            this.keywordListMakerDirectors.Profile= profile;
            this.keywordListMakerInterests.Profile= profile;
            this.keywordListMakerTitleKeywords.Profile= profile;
            this.keywordListMakerTelevision.Profile= profile;
            this.keywordListMakerMovieKeywords.Profile= profile;

            this.keywordListMakerInterests.Enabled = true;
            this.keywordListMakerActors.Enabled = true;
            this.keywordListMakerArtist.Enabled = true;
            this.keywordListMakerAuthor.Enabled = true;
            this.keywordListMakerDirectors.Enabled = true;
            this.keywordListMakerTitleKeywords.Enabled = true;
            this.keywordListMakerTelevision.Enabled = true;
            this.keywordListMakerMovieKeywords.Enabled = true;

        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the tab pages and controls; besides layout, it gives each keyword list the
        /// CategoryName used to load and store its keywords, and subscribes every list's
        /// listChanged to KeywordListChanged and btnSave's Click to btnSave_Click.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileEditor));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageGeneralInformation = new System.Windows.Forms.TabPage();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbYear = new System.Windows.Forms.TextBox();
            this.tbDay = new System.Windows.Forms.TextBox();
            this.tbMonth = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.textBoxLName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxEmail = new System.Windows.Forms.TextBox();
            this.textBoxFName = new System.Windows.Forms.TextBox();
            this.labelDOB = new System.Windows.Forms.Label();
            this.labelEmail = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.tabPageInterests = new System.Windows.Forms.TabPage();
            this.keywordListMakerInterests = new CleanUI.KeywordListMaker();
            this.tabPageVideo = new System.Windows.Forms.TabPage();
            this.keywordListMakerMovieKeywords = new CleanUI.KeywordListMaker();
            this.keywordListMakerDirectors = new CleanUI.KeywordListMaker();
            this.keywordListMakerActors = new CleanUI.KeywordListMaker();
            this.tabPageBooks = new System.Windows.Forms.TabPage();
            this.keywordListMakerTitleKeywords = new CleanUI.KeywordListMaker();
            this.keywordListMakerAuthor = new CleanUI.KeywordListMaker();
            this.tabPageTelevision = new System.Windows.Forms.TabPage();
            this.keywordListMakerTelevision = new CleanUI.KeywordListMaker();
            this.tabPageMusic = new System.Windows.Forms.TabPage();
            this.keywordListMakerArtist = new CleanUI.KeywordListMaker();
            this.tabControl1.SuspendLayout();
            this.tabPageGeneralInformation.SuspendLayout();
            this.tabPageInterests.SuspendLayout();
            this.tabPageVideo.SuspendLayout();
            this.tabPageBooks.SuspendLayout();
            this.tabPageTelevision.SuspendLayout();
            this.tabPageMusic.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageGeneralInformation);
            this.tabControl1.Controls.Add(this.tabPageInterests);
            this.tabControl1.Controls.Add(this.tabPageVideo);
            this.tabControl1.Controls.Add(this.tabPageBooks);
            this.tabControl1.Controls.Add(this.tabPageTelevision);
            this.tabControl1.Controls.Add(this.tabPageMusic);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPageGeneralInformation
            // 
            this.tabPageGeneralInformation.BackColor = ColorFactory.Color9;
            this.tabPageGeneralInformation.Controls.Add(this.label4);
            this.tabPageGeneralInformation.Controls.Add(this.label3);
            this.tabPageGeneralInformation.Controls.Add(this.label2);
            this.tabPageGeneralInformation.Controls.Add(this.tbYear);
            this.tabPageGeneralInformation.Controls.Add(this.tbDay);
            this.tabPageGeneralInformation.Controls.Add(this.tbMonth);
            this.tabPageGeneralInformation.Controls.Add(this.btnSave);
            this.tabPageGeneralInformation.Controls.Add(this.textBoxLName);
            this.tabPageGeneralInformation.Controls.Add(this.label1);
            this.tabPageGeneralInformation.Controls.Add(this.textBoxEmail);
            this.tabPageGeneralInformation.Controls.Add(this.textBoxFName);
            this.tabPageGeneralInformation.Controls.Add(this.labelDOB);
            this.tabPageGeneralInformation.Controls.Add(this.labelEmail);
            this.tabPageGeneralInformation.Controls.Add(this.labelName);
            resources.ApplyResources(this.tabPageGeneralInformation, "tabPageGeneralInformation");
            this.tabPageGeneralInformation.Name = "tabPageGeneralInformation";
            // 
            // label4
            // 
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            this.label3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            this.label2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tbYear
            // 
            resources.ApplyResources(this.tbYear, "tbYear");
            this.tbYear.Name = "tbYear";
            // 
            // tbDay
            // 
            resources.ApplyResources(this.tbDay, "tbDay");
            this.tbDay.Name = "tbDay";
            // 
            // tbMonth
            // 
            resources.ApplyResources(this.tbMonth, "tbMonth");
            this.tbMonth.Name = "tbMonth";
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // textBoxLName
            // 
            resources.ApplyResources(this.textBoxLName, "textBoxLName");
            this.textBoxLName.Name = "textBoxLName";
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBoxEmail
            // 
            resources.ApplyResources(this.textBoxEmail, "textBoxEmail");
            this.textBoxEmail.Name = "textBoxEmail";
            this.textBoxEmail.Leave += new System.EventHandler(this.LeaveControl);
            // 
            // textBoxFName
            // 
            resources.ApplyResources(this.textBoxFName, "textBoxFName");
            this.textBoxFName.Name = "textBoxFName";
            this.textBoxFName.Leave += new System.EventHandler(this.LeaveControl);
            // 
            // labelDOB
            // 
            this.labelDOB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelDOB, "labelDOB");
            this.labelDOB.Name = "labelDOB";
            // 
            // labelEmail
            // 
            this.labelEmail.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelEmail, "labelEmail");
            this.labelEmail.Name = "labelEmail";
            // 
            // labelName
            // 
            this.labelName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // tabPageInterests
            // 
            this.tabPageInterests.BackColor = ColorFactory.Color11;
            this.tabPageInterests.Controls.Add(this.keywordListMakerInterests);
            resources.ApplyResources(this.tabPageInterests, "tabPageInterests");
            this.tabPageInterests.Name = "tabPageInterests";
            // 
            // keywordListMakerInterests
            // 
            this.keywordListMakerInterests.BackColor = ColorFactory.Color9;
            this.keywordListMakerInterests.CategoryName = "Interests";
            resources.ApplyResources(this.keywordListMakerInterests, "keywordListMakerInterests");
            this.keywordListMakerInterests.HeaderText = "Interests";
            this.keywordListMakerInterests.Name = "keywordListMakerInterests";
            this.keywordListMakerInterests.Profile = null;
            this.keywordListMakerInterests.listChanged += new System.EventHandler(this.KeywordListChanged);
            // 
            // tabPageVideo
            // 
            this.tabPageVideo.BackColor = ColorFactory.Color9;
            this.tabPageVideo.Controls.Add(this.keywordListMakerMovieKeywords);
            this.tabPageVideo.Controls.Add(this.keywordListMakerDirectors);
            this.tabPageVideo.Controls.Add(this.keywordListMakerActors);
            resources.ApplyResources(this.tabPageVideo, "tabPageVideo");
            this.tabPageVideo.Name = "tabPageVideo";
            // 
            // keywordListMakerMovieKeywords
            // 
            resources.ApplyResources(this.keywordListMakerMovieKeywords, "keywordListMakerMovieKeywords");
            this.keywordListMakerMovieKeywords.CategoryName = "MovieTitleKeywords";
            this.keywordListMakerMovieKeywords.HeaderText = "Title Keywords";
            this.keywordListMakerMovieKeywords.Name = "keywordListMakerMovieKeywords";
            this.keywordListMakerMovieKeywords.Profile = null;
            this.keywordListMakerMovieKeywords.listChanged += new System.EventHandler(this.KeywordListChanged);
            // 
            // keywordListMakerDirectors
            // 
            resources.ApplyResources(this.keywordListMakerDirectors, "keywordListMakerDirectors");
            this.keywordListMakerDirectors.CategoryName = "Directors";
            this.keywordListMakerDirectors.HeaderText = "Directors";
            this.keywordListMakerDirectors.Name = "keywordListMakerDirectors";
            this.keywordListMakerDirectors.Profile = null;
            this.keywordListMakerDirectors.listChanged += new System.EventHandler(this.KeywordListChanged);
            // 
            // keywordListMakerActors
            // 
            resources.ApplyResources(this.keywordListMakerActors, "keywordListMakerActors");
            this.keywordListMakerActors.CategoryName = "Actors";
            this.keywordListMakerActors.HeaderText = "Actors/Actresses";
            this.keywordListMakerActors.Name = "keywordListMakerActors";
            this.keywordListMakerActors.Profile = null;
            this.keywordListMakerActors.listChanged += new System.EventHandler(this.KeywordListChanged);
            // 
            // tabPageBooks
            // 
            this.tabPageBooks.BackColor = ColorFactory.Color9;
            this.tabPageBooks.Controls.Add(this.keywordListMakerTitleKeywords);
            this.tabPageBooks.Controls.Add(this.keywordListMakerAuthor);
            resources.ApplyResources(this.tabPageBooks, "tabPageBooks");
            this.tabPageBooks.Name = "tabPageBooks";
            // 
            // keywordListMakerTitleKeywords
            // 
            resources.ApplyResources(this.keywordListMakerTitleKeywords, "keywordListMakerTitleKeywords");
            this.keywordListMakerTitleKeywords.CategoryName = "BookTitleKeywords";
            this.keywordListMakerTitleKeywords.HeaderText = "Title Keywords";
            this.keywordListMakerTitleKeywords.Name = "keywordListMakerTitleKeywords";
            this.keywordListMakerTitleKeywords.Profile = null;
            this.keywordListMakerTitleKeywords.listChanged += new System.EventHandler(this.KeywordListChanged);
            // 
            // keywordListMakerAuthor
            // 
            resources.ApplyResources(this.keywordListMakerAuthor, "keywordListMakerAuthor");
            this.keywordListMakerAuthor.CategoryName = "Authors";
            this.keywordListMakerAuthor.HeaderText = "Authors";
            this.keywordListMakerAuthor.Name = "keywordListMakerAuthor";
            this.keywordListMakerAuthor.Profile = null;
            this.keywordListMakerAuthor.listChanged += new System.EventHandler(this.KeywordListChanged);
            // 
            // tabPageTelevision
            // 
            this.tabPageTelevision.BackColor = ColorFactory.Color15;
            this.tabPageTelevision.Controls.Add(this.keywordListMakerTelevision);
            resources.ApplyResources(this.tabPageTelevision, "tabPageTelevision");
            this.tabPageTelevision.Name = "tabPageTelevision";
            // 
            // keywordListMakerTelevision
            // 
            this.keywordListMakerTelevision.BackColor = ColorFactory.Color9;
            this.keywordListMakerTelevision.CategoryName = "Television";
            resources.ApplyResources(this.keywordListMakerTelevision, "keywordListMakerTelevision");
            this.keywordListMakerTelevision.HeaderText = "Favorite TV Shows";
            this.keywordListMakerTelevision.Name = "keywordListMakerTelevision";
            this.keywordListMakerTelevision.Profile = null;
            this.keywordListMakerTelevision.listChanged += new System.EventHandler(this.KeywordListChanged);
            // 
            // tabPageMusic
            // 
            this.tabPageMusic.BackColor = ColorFactory.Color11;
            this.tabPageMusic.Controls.Add(this.keywordListMakerArtist);
            resources.ApplyResources(this.tabPageMusic, "tabPageMusic");
            this.tabPageMusic.Name = "tabPageMusic";
            // 
            // keywordListMakerArtist
            // 
            this.keywordListMakerArtist.BackColor = ColorFactory.Color9;
            this.keywordListMakerArtist.CategoryName = "MusicalArtists";
            resources.ApplyResources(this.keywordListMakerArtist, "keywordListMakerArtist");
            this.keywordListMakerArtist.HeaderText = "Musical Artists";
            this.keywordListMakerArtist.Name = "keywordListMakerArtist";
            this.keywordListMakerArtist.Profile = null;
            this.keywordListMakerArtist.listChanged += new System.EventHandler(this.KeywordListChanged);
            // 
            // ProfileEditor
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = ColorFactory.Color1;
            this.Controls.Add(this.tabControl1);
            this.Name = "ProfileEditor";
            this.tabControl1.ResumeLayout(false);
            this.tabPageGeneralInformation.ResumeLayout(false);
            this.tabPageGeneralInformation.PerformLayout();
            this.tabPageInterests.ResumeLayout(false);
            this.tabPageVideo.ResumeLayout(false);
            this.tabPageBooks.ResumeLayout(false);
            this.tabPageTelevision.ResumeLayout(false);
            this.tabPageMusic.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Closes the form; any saving has already happened through SaveProfile.
        /// </summary>
        private void LinkLabelGoShopping_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e) {
            Close();
        }
        /// <summary>
        /// Trims each part, joins them with a space, then turns every space into an underscore:
        /// "Ann" and "Lee Smith" give "Ann_Lee_Smith"; two empty boxes give an empty string.
        /// </summary>
        private string GetProfileName() {
            string retstr= this.textBoxFName.Text.Trim() + " " +  this.textBoxLName.Text.Trim();
            retstr= retstr.Trim().Replace(" ", "_");
            return retstr;
        }
        /// <summary>
        /// Only the outer ends are trimmed, so inner spaces stay: "Ann " and "Lee" give "Ann  Lee".
        /// </summary>
        private string GetProfileDisplayName() {
            string retstr= this.textBoxFName.Text + " " +  this.textBoxLName.Text;
            retstr= retstr.Trim();
            return retstr;
        }

        /// <summary>
        /// Runs only when some name text exists; it retitles the form and rewrites six list headers
        /// with the first name, leaving the television and movie title headers unchanged.
        /// </summary>
        private void textBoxName_Leave(object sender, System.EventArgs e) {
            if(GetProfileName().Length!= 0) {
                this.Text = "Add Profile: " + GetProfileDisplayName();
                this.keywordListMakerInterests.HeaderText = "What is " + textBoxFName.Text + " interested in?";
                this.keywordListMakerActors.HeaderText = "Who are  " + textBoxFName.Text + "'s favorite actors/actresses?";
                this.keywordListMakerArtist.HeaderText = "What are  " + textBoxFName.Text + "'s favorite musicians/musical groups?";
                this.keywordListMakerAuthor.HeaderText = "Who are  " + textBoxFName.Text + "'s favorite authors?";
                this.keywordListMakerDirectors.HeaderText = "Who are  " + textBoxFName.Text + "'s favorite movie directors?";
                this.keywordListMakerTitleKeywords.HeaderText = "What sorts of book topics does  " + textBoxFName.Text + " like?";
            }
        }

        /// <summary>
        /// Does the same retitling as textBoxName_Leave plus the movie title header, then binds the
        /// profile to every list whether or not a name was entered; unlike MyInit it does not
        /// enable the lists.
        /// </summary>
        private void SetUpforProfile() {
            if(GetProfileName().Length!= 0) {
                this.Text = "Add Profile: " + GetProfileDisplayName();
                this.keywordListMakerInterests.HeaderText = "What is " + textBoxFName.Text + " interested in?";
                this.keywordListMakerActors.HeaderText = "Who are  " + textBoxFName.Text + "'s favorite actors/actresses?";
                this.keywordListMakerArtist.HeaderText = "What are  " + textBoxFName.Text + "'s favorite musicians/musical groups?";
                this.keywordListMakerAuthor.HeaderText = "Who are  " + textBoxFName.Text + "'s favorite authors?";
                this.keywordListMakerDirectors.HeaderText = "Who are  " + textBoxFName.Text + "'s favorite movie directors?";
                this.keywordListMakerTitleKeywords.HeaderText = "What sorts of book topics does  " + textBoxFName.Text + " like?";
                this.keywordListMakerMovieKeywords.HeaderText = "What movie titles does " + textBoxFName.Text + " like?";
            }
            this.keywordListMakerActors.Profile= profile;
            this.keywordListMakerAuthor.Profile= profile;
            this.keywordListMakerArtist.Profile= profile;
            this.keywordListMakerDirectors.Profile= profile;
            this.keywordListMakerInterests.Profile= profile;
            this.keywordListMakerTitleKeywords.Profile= profile;
            this.keywordListMakerTelevision.Profile= profile;
            this.keywordListMakerMovieKeywords.Profile= profile;

        }
        private void LeaveControl(object sender, System.EventArgs e) {
        }

        /// <summary>
        /// Every list change triggers a full save, so the name, email and date boxes are written
        /// too, and an invalid date shows its message box again on each change.
        /// </summary>
        private void KeywordListChanged(object sender, System.EventArgs e) {
            SaveProfile();
        }

        private void btnSave_Click(object sender, System.EventArgs e) {
            // The check uses untrimmed lengths, so a box holding only spaces counts as filled.
            if(this.textBoxFName.Text.Length >0 && this.textBoxLName.Text.Length >0) {
                SaveProfile();
                MessageBox.Show("This profile has been created.");
                btnSave.Text= "Update";
                // profile is non-null here because SaveProfile creates it when missing.
                this.Text= "Edit Profile: " + profile.FirstName + " "+ profile.LastName;
            } else {
                MessageBox.Show("You must provide a first and last name to create a profile.");
            }
        }

        /// <summary>
        /// Clears only the name and email boxes; the date boxes and the profile object are left as
        /// they are.
        /// </summary>
        private void btnClear_Click(object sender, System.EventArgs e) {
            this.textBoxLName.Text  = "";
            this.textBoxFName.Text  = "";
            this.textBoxEmail.Text  = "";
        }

        private void listStoredFiles_Click(object sender, System.EventArgs e) {
            // Reads the isolated storage store held by the preference manager.
            IsolatedStorageFile isFile=Utilities.PreferenceManager.getPreferenceManager().IsolatedStorage ;
            string[] fileNames= isFile.GetFileNames("*");
            // Shows one message box per stored file name, in the order GetFileNames returns them;
            // with no files nothing is shown.
            if(fileNames.Length >0) {
                for(int i=0;i< fileNames.Length;i++) {
                    MessageBox.Show(fileNames[i]);
                }
            }
        }


    }
}
