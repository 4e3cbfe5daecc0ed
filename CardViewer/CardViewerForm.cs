/*
 * Builds the viewer window around a CardViewerFacade, where each menu item or button calls one
 * facade method and then redraws. Actions that can change the deck or session call ShowSession,
 * and actions within a session call only ShowCard. ShowSession rebuilds the title, the enabled
 * states, the option checks, the category list and the Recent Files menu from facade state, then
 * ends with ShowCard. ShowCard fills the label from the facade's current card and sets each button
 * from the facade's navigation flags. The facade is therefore the single source of state, and the
 * controls only reflect it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CardDefinition;
using CardViewer.Properties;

namespace CardViewer
{
	class CardViewerForm : Form
	{
		private const string AllCards = "All cards";
		private CardViewerFacade facade;
		private Label cardLabel = new Label();
		private Button backButton = new Button();
		private Button forwardButton = new Button();
		private Button answerButton = new Button();
		private Button memorizedButton = new Button();
		private ComboBox categoryBox = new ComboBox();
		private FlowLayoutPanel panel = new FlowLayoutPanel();
		private ToolStripMenuItem optionsMenu = new ToolStripMenuItem("Options");
		private ToolStripMenuItem randomizeItem = new ToolStripMenuItem("Randomize");
		private ToolStripMenuItem pullItem = new ToolStripMenuItem("Pull Memorized Cards");
		private ToolStripMenuItem recentItem = new ToolStripMenuItem("Recent Files");
		private ToolStripItem saveItem;

		public CardViewerForm(CardViewerFacade facade) {
			this.facade = facade;
			Size = new Size(600, 350);
			ToolStripMenuItem fileMenu = new ToolStripMenuItem("File");
			// The empty filter lets the dialog list every file. A cancelled dialog passes null to
			// the facade, which the tests expect to leave the open deck in place.
			fileMenu.DropDownItems.Add("Open Deck...", null, delegate { facade.OpenDeck(Ask(new OpenFileDialog(), "")); ShowSession(); });
			fileMenu.DropDownItems.Add("Open Session...", null, delegate { facade.OpenSession(Ask(new OpenFileDialog(), SessionPersistor.SessionFilter)); ShowSession(); });
			// The save entry is kept in a field so ShowSession can disable it while no deck is
			// loaded.
			saveItem = fileMenu.DropDownItems.Add("Save Session...", null, delegate { facade.SaveSession(Ask(new SaveFileDialog(), SessionPersistor.SessionFilter)); ShowSession(); });
			fileMenu.DropDownItems.Add(recentItem);
			fileMenu.DropDownItems.Add("Exit", null, delegate { Close(); });
			// With CheckOnClick, Checked is toggled before Click is raised, so both handlers read
			// the new state.
			randomizeItem.CheckOnClick = pullItem.CheckOnClick = true;
			randomizeItem.Click += delegate { facade.SetRandomize(randomizeItem.Checked); ShowCard(false); };
			pullItem.Click += delegate { facade.PullCards(pullItem.Checked); ShowCard(false); };
			optionsMenu.DropDownItems.Add(randomizeItem);
			optionsMenu.DropDownItems.Add(pullItem);
			MenuStrip menu = new MenuStrip();
			menu.Items.Add(fileMenu);
			menu.Items.Add(optionsMenu);

			backButton.Text = "Back";
			forwardButton.Text = "Forward";
			answerButton.Text = "Show Answer";
			memorizedButton.Text = "Memorized";
			foreach (Button button in new Button[] { backButton, forwardButton, answerButton, memorizedButton }) {
				button.AutoSize = true;
				button.TextImageRelation = TextImageRelation.ImageBeforeText;
				panel.Controls.Add(button);
			}
			backButton.Click += delegate { facade.Back(); ShowCard(false); };
			forwardButton.Click += delegate { facade.Forward(); ShowCard(false); };
			// Only this action passes true and reveals the answer; any other action redraws the
			// card with the answer hidden.
			answerButton.Click += delegate { facade.ShowAnswer(); ShowCard(true); };
			memorizedButton.Click += delegate { facade.Memorize(); ShowCard(false); };
			categoryBox.DropDownStyle = ComboBoxStyle.DropDownList;
			// SelectionChangeCommitted is raised only by user choice, not when ShowSession sets
			// SelectedItem, so rebuilding the list never calls SetCategory.
			categoryBox.SelectionChangeCommitted += delegate {
				// Index 0 is the All cards entry and is sent as null, which the tests show walks
				// every card.
				facade.SetCategory(categoryBox.SelectedIndex > 0 ? (string) categoryBox.SelectedItem : null);
				ShowCard(false);
			};
			panel.Controls.Add(categoryBox);
			panel.AutoSize = true;
			panel.Dock = DockStyle.Bottom;
			cardLabel.Dock = DockStyle.Fill;
			cardLabel.Font = new Font(Font.FontFamily, 12);
			// The Fill label is added first so it is docked last and takes whatever space the
			// bottom panel and the top menu leave.
			Controls.Add(cardLabel);
			Controls.Add(panel);
			Controls.Add(menu);
			MainMenuStrip = menu;
			ShowSession();
		}

		/// <summary>
		/// Returns the chosen path, or null when the dialog is cancelled or closed.
		/// </summary>
		private static string Ask(FileDialog dialog, string filter) {
			dialog.Filter = filter;
			return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : null;
		}

		private void ShowSession() {
			Session session = facade.Session;
			Text = facade.Deck == null ? "PectoViewer" : "PectoViewer - " + facade.Deck.DeckName;
			// One chained assignment makes the options menu, the button panel and the save entry
			// usable only while a deck is loaded.
			optionsMenu.Enabled = panel.Enabled = saveItem.Enabled = facade.Deck != null;
			randomizeItem.Checked = session.Randomize;
			pullItem.Checked = session.PulledCards;
			categoryBox.Items.Clear();
			categoryBox.Items.Add(AllCards);
			if (facade.Deck != null)
				foreach (string group in facade.Groups)
					categoryBox.Items.Add(group);
			// An empty or null default category falls back to the All cards entry.
			categoryBox.SelectedItem = String.IsNullOrEmpty(session.DefaultCategory) ? AllCards : session.DefaultCategory;
			recentItem.DropDownItems.Clear();
			// A null list is treated as empty, and null entries are skipped.
			foreach (string filename in facade.Preferences.RecentFiles ?? new string[0])
				if (filename != null)
					recentItem.DropDownItems.Add(filename, null, delegate { facade.OpenRecent(filename); ShowSession(); });
			ShowCard(false);
		}

		private void ShowCard(bool answer) {
			ICard card = facade.CurrentCard;
			// Layout is title, group, a blank line, then question; with the answer shown it adds
			// the answer and the seconds, as in "(12 s)".
			cardLabel.Text = card == null ? "" : card.Title + "\n" + card.Group + "\n\n" + card.Question
				+ (answer ? "\n\n" + card.Answer + "\n(" + card.TimeLapsed + " s)" : "");
			backButton.Enabled = facade.CanGoBack;
			forwardButton.Enabled = facade.CanGoForward;
			// Each navigation button switches to its inactive image when disabled.
			backButton.Image = backButton.Enabled ? Resources.back : Resources.newbackinactive;
			forwardButton.Image = forwardButton.Enabled ? Resources.forward : Resources.newforwardinactive;
			answerButton.Enabled = memorizedButton.Enabled = card != null;
		}
	}
}
