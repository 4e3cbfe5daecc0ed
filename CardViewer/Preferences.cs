using System;

namespace CardViewer
{
	[Serializable()]
	public class Preferences
	{
		private const int FileCount = 5; //Maximum number of recent files

		public Preferences()
		{
		}

		private string[] recentFiles;
		public string[] RecentFiles {
			get { return recentFiles; }
			set { recentFiles = value; }
		}

		public void AddRecentFile(string filename) {
			if (recentFiles == null) {
				recentFiles = new string[FileCount];
			}
			//Check if array is full
			if (recentFiles[FileCount-1] != null) {
				//Shift all items down 1 and discard the first item.
				recentFiles[0] = null;
				// The oldest entry at index 0 is dropped; the list stays oldest first, newest
				// last.
				for (int i = 1; i < recentFiles.Length; i++) {
					recentFiles[i - 1] = recentFiles[i];
				}
				recentFiles[FileCount - 1] = filename;
			} else {
				int i;
				for (i = 0; i < recentFiles.Length; i++) {
					if (recentFiles[i] == null) {
						break;
					}
				}
				// Reached only when the last slot is null, so i always stops below FileCount.
				recentFiles[i] = filename;
			}
		}
	}
}
