using System;
using System.Collections;
using System.Text;
using System.Xml;
using System.IO;
using System.IO.IsolatedStorage;
using System.Globalization;
using System.Security;

namespace Utilities
{
	public class Profile
	{
		public string FirstName
		{
			get {return i_FirstName; }
			set {i_FirstName = value.Trim();}
		}
		public string LastName
		{
			get {return i_LastName; }
			set {i_LastName = value.Trim();}
		}
		public DateTime LastSaved
		{
			get{return i_LastSaved;}
		}
		public DateTime DateOfBirth
		{
			get {return i_DateOfBirth;}
			set {i_DateOfBirth = value;}
		}
		public string FileName
		{
			get
			{
				string retString = i_ProfileName.Replace(" ", "_");
				return retString;
			}
		}

		public string EmailAddress
		{
			get {return i_EmailAddress;}
			set {i_EmailAddress = value;}
		}

		string i_FirstName = "";
		string i_EmailAddress;
		string i_ProfileName;
		string i_LastName = "default";
		/// <summary>
		/// A date 150 years back stands for "no birth date"; the loader sets the same value when
		/// BirthDate is empty.
		/// </summary>
		DateTime i_DateOfBirth = DateTime.Now.AddYears(-150);
		//Sorted lists of categories and the contents of the categories.
		//First element will be the category; second will be a search
		//string
		private SortedList m_Searches;

		public Profile(string profileName)
		{
			Initialize();

			//The profile offers the same name as the file
			i_ProfileName = profileName;

			// Loading failures of any kind are swallowed, so a missing or corrupt file leaves a
			// profile with the defaults and whatever fields were read before the error.
			LoadProfileXml();
		}
		//Initializes all instance data fields.  Call from constructor.
		private void Initialize()
		{
			m_Searches = new SortedList();
		}

		//Loads the profile using an XML document.  The filestream is opened and closed in this function.
		private void LoadProfileXml()
		{
			// The file opened here is FileName, the same name that SaveProfile and RemoveProfile
			// use, with spaces replaced by underscores.
			try
			{
				XmlDocument doc = new XmlDocument();
					//Gets the isoatedstorage object; which is handled by the
				//preference manager. The store and the file are closed even when loading throws.
				using(IsolatedStorageFile isoStore = PreferenceManager.getPreferenceManager().IsolatedStorage)
				//opens the file using the name
				using(IsolatedStorageFileStream isoStream =
					new IsolatedStorageFileStream(FileName, FileMode.Open, isoStore))
				{
					//Sets the xml document to the stream
					XmlTextReader read = new XmlTextReader(isoStream);
					doc.Load(read);
					read.Close();
				}

				//gets the last name
				this.LastName = doc.SelectSingleNode("*/LastName").InnerText;
				this.FirstName = doc.SelectSingleNode("*/FirstName").InnerText;
				//if the child's node count is 0, then the birthday is empty.
				if(doc.SelectSingleNode("*/BirthDate").ChildNodes.Count > 0)
				{
					// Parsed with the invariant culture, the one SaveProfile writes it in.
					this.DateOfBirth = DateTime.Parse(doc.SelectSingleNode("*/BirthDate").InnerText, CultureInfo.InvariantCulture);
				}
				else
				{
					this.DateOfBirth= DateTime.Now.AddYears(-150);
				}
				this.EmailAddress = doc.SelectSingleNode("*/Email").InnerText;

				//searches are stored in not just searches - categories
				XmlNode searches = doc.SelectSingleNode("*/MySearches");
				foreach(XmlNode search in searches.ChildNodes)
				{
					// Each child element name of MySearches is a category, encoded by SaveProfile
					// as an XML name, and each grandchild holds one keyword.
					string category = XmlConvert.DecodeName(search.Name);
					foreach(XmlNode keyword in search.ChildNodes)
					{
						this.AddSearch(category, keyword.InnerText);
					}
				}

			}
			catch(Exception e)
			{
				string ex = e.StackTrace;
			}
		}

		#region public functions
		//Adds a search to the list of searches.  The category is the xml node, and the
		//keyword is a search phrase.
		public void AddSearch(string category, string keyword)
		{
			//gets the list
			ArrayList list;
			if(m_Searches.ContainsKey(category))
			{
				list = (ArrayList)m_Searches[category];
			}
			else
			{
				//We need to create a list, and add it to the collection of lists
				list = new ArrayList();
				m_Searches.Add(category, list);
			}

			if(!list.Contains(keyword))
			{
				//adds the keyword to the list
				list.Add(keyword);
				m_Searches[category] = list;
			}
		}

		//Gets the search keywords for a category.
		public ArrayList GetSearchKeywords(string category)
		{
			// Returns null for an unknown category. It sorts the stored list in place, so the
			// saved order changes too.
			ArrayList retList = m_Searches[category] as ArrayList;
			if(retList!=null){			
				retList.Sort();
			}
			return retList;
		}

		//Returns a list of categories
		public ArrayList SearchCategories
		{
			get
			{
				ArrayList retList = new ArrayList();
				foreach(string category in m_Searches.Keys)
				{
					retList.Add(category);
				}
				return retList;
			}
		}

		//Removes a search from the list
		public void RemoveSearch(string category, string keyword)
		{
			if(m_Searches.ContainsKey(category))
			{
				ArrayList list = (ArrayList)m_Searches[category];
				list.Remove(keyword);
			}
		}

		DateTime i_LastSaved;
		//Saves the profile to a file
		public void SaveProfile()
		{
			i_LastSaved = DateTime.Now;
			try
			{
				//Goes through and creates the document
				StringBuilder sb = new StringBuilder();
				sb.Append("<?xml version=\"1.0\"?>");
				sb.Append("<PersonalInformation>");

				sb.Append("<LastName>" + SecurityElement.Escape(this.LastName.Trim()) + "</LastName>");
				sb.Append("<FirstName>" + SecurityElement.Escape(this.FirstName.Trim()) + "</FirstName>");
				sb.Append("<LastSaved>" + i_LastSaved.ToString(CultureInfo.InvariantCulture) + "</LastSaved>");
				// BirthDate, like LastSaved, is written in the invariant culture.
				sb.Append("<BirthDate>" + this.DateOfBirth.ToString(CultureInfo.InvariantCulture) + "</BirthDate>");
				sb.Append("<Email>" + SecurityElement.Escape(this.EmailAddress) + "</Email>");
				sb.Append("<MySearches>");

				IDictionaryEnumerator enumerator = this.m_Searches.GetEnumerator();
				while(enumerator.MoveNext())
				{
					// Category names are written as element names, encoded so that one with a
					// space or another character not allowed in a name still loads again.
					string category = XmlConvert.EncodeName(enumerator.Key as string);
					sb.Append("<" + category + ">");
					ArrayList keywords = enumerator.Value as ArrayList;
					for(int i=0; i<keywords.Count; i++)
					{
						string keyword = keywords[i] as string;
						sb.Append("<SearchToken>" + SecurityElement.Escape(keyword) + "</SearchToken>");
					}
					sb.Append("</" + category + ">");
				}
				sb.Append("</MySearches>");

				sb.Append("</PersonalInformation>");
	
				//saves created string to file
				PreferenceManager.SaveProfile(FileName, sb.ToString());
			}
			catch(System.IO.IsolatedStorage.IsolatedStorageException e)
			{
				string ex = e.StackTrace;
			}
		}
		//Removes a profile
		public void RemoveProfile()
		{
			try
			{
				//Gets the isoatedstorage object; which is handled by the
				//preference manager
				using(IsolatedStorageFile isoStore = PreferenceManager.getPreferenceManager().IsolatedStorage)
				{
					isoStore.DeleteFile(this.FileName);
				}
			}
			catch(System.IO.IsolatedStorage.IsolatedStorageException e)
			{
				string ex = e.StackTrace;
			}	
		}
		#endregion
	}
}
