using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Security.Policy;

namespace Utilities
{
	/// <summary>
	/// Singleton that hands out the per-user isolated store where settings files live; each method
	/// opens its own store handle.
	/// </summary>
	public class PreferenceManager
	{
		static PreferenceManager staticPrefManager;
		
		/// <summary>
		/// Lazily creates the single instance; there is no locking, so two threads calling at once
		/// can each create one.
		/// </summary>
		public static PreferenceManager getPreferenceManager() {
			if (staticPrefManager == null)
				staticPrefManager = new PreferenceManager();
			
			return staticPrefManager;
		}
		
		public static void SaveProfile(string filename, string savevalues) {
			/*
			 * The app deletes the original config file and
			 * writes the new values to a new file with
			 * the same name.
			 */
			IsolatedStorageFile iso = getPreferenceManager().IsolatedStorage;
			String[] files = iso.GetFileNames("filename");
			if (files.Length > 0) {
				iso.DeleteFile(filename);
			}
			// FileMode.Create truncates any existing file, so the new text fully replaces the old
			// contents.
			IsolatedStorageFileStream isofilestream = new IsolatedStorageFileStream(filename, FileMode.Create, iso);
			StreamWriter writer = new StreamWriter(isofilestream);
			writer.Write(savevalues);
			// The writer is closed just below, which flushes its buffered text into the stream
			// before the store is closed.
			isofilestream.Flush();
			writer.Close();
			iso.Close();
		}
		
		/// <summary>
		/// Each read returns a new store handle scoped to user, domain and assembly, so callers get
		/// the same files only under the same identity.
		/// </summary>
		public IsolatedStorageFile IsolatedStorage {
			get {
				// Domain is the registered domain name.
				// Assembly is the WOA.exe 
				//   name.
				// Url is the install directory.
				return IsolatedStorageFile.GetStore(
						IsolatedStorageScope.User | IsolatedStorageScope.Domain | IsolatedStorageScope.Assembly, typeof(Url), typeof(Url));
			}
		}
		
		/// <summary>
		/// Returns the whole file as one string; a missing file is created empty, so a first read
		/// yields "" rather than throwing.
		/// </summary>
		public static string RetrieveValues(string fileName)
        {
			/*
			 * This method opens the config file for read (Open mode)
			 * or creates the config file for write (Create mode).
			 */
			
			IsolatedStorageFile iso = getPreferenceManager().IsolatedStorage;
			
	        String[] files = iso.GetFileNames(fileName);

	            try {
					// OpenOrCreate means this read can also create the file as a side effect. The
					// file and the store are closed on every path, also when the read throws.
					using(IsolatedStorageFileStream isofilestream = new IsolatedStorageFileStream(fileName, FileMode.OpenOrCreate, iso)) {
						StreamReader reader = new StreamReader(isofilestream);

						// Read back the value from the file
						string strvalue = reader.ReadToEnd();

						reader.Close();
						isofilestream.Close();

						return strvalue;
					}
	            }
	            catch {
	                throw; 
	            }
	            finally {
	                iso.Close();
	            }
        }
	
		/// <summary>
		/// Same as SaveProfile but opens with OpenOrCreate; the delete above makes the file start
		/// empty, so no old bytes remain past the new text.
		/// </summary>
		public static void SaveValues(string fileName, string savevalues)
		{
			/*
			 * The app deletes the original config file and
			 * writes the new values to a new file with
			 * the same name.
			 */
			IsolatedStorageFile iso = getPreferenceManager().IsolatedStorage;
			String[] files = iso.GetFileNames(fileName);
			if (files.Length > 0) {
				iso.DeleteFile(fileName);
			}
			IsolatedStorageFileStream isofilestream = new IsolatedStorageFileStream(fileName, FileMode.OpenOrCreate, iso);
			StreamWriter writer = new StreamWriter(isofilestream);
			writer.Write(savevalues);
			isofilestream.Flush();
			writer.Close();
			iso.Close();
		}
		
		private PreferenceManager()
		{
		}
	}
}
