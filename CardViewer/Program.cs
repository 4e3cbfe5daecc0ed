/*
 * Starts the viewer with preferences kept in a PectoViewer folder under the user's application
 * data folder.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace CardViewer
{
	static class Program
	{
		[STAThread]
		static void Main() {
			string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PectoViewer");
			Application.EnableVisualStyles();
			Application.Run(new CardViewerForm(new CardViewerFacade(Path.Combine(folder, "Preferences.dat"))));
		}
	}
}
