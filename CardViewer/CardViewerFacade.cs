/*
 * Serves as the single entry point between the viewer and its data: it loads decks and sessions,
 * tracks which card is current, and keeps the recent-files list saved. Navigation runs through
 * Find, which scans for the next card that IsShown accepts, and through Show, which moves
 * Session.CardIndex there and starts that card's timer. Visibility depends on shared session
 * state: the category filter and the pulling of memorized cards, which PullCards applies by
 * setting each card's Enabled flag. After any change to that state, ShowFirst or ShowNearest must
 * run so the index lands on a visible card again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using CardDefinition;

namespace CardViewer
{
	class CardViewerFacade
	{
		private CardCollection deck;
		private Session session = new Session();
		private Preferences preferences = new Preferences();
		private string preferencesFile;

		public CardViewerFacade(string preferencesFile) {
			this.preferencesFile = preferencesFile;
			// The directory is created up front so that the later File.Create in AddRecentFile
			// does not fail on a first run.
			Directory.CreateDirectory(Path.GetDirectoryName(preferencesFile));
			if (File.Exists(preferencesFile)) {
				using (Stream stream = File.OpenRead(preferencesFile))
					preferences = (Preferences) new BinaryFormatter().Deserialize(stream);
			}
		}

		public CardCollection Deck {
			get { return deck; }
		}
		public Session Session {
			get { return session; }
		}
		public Preferences Preferences {
			get { return preferences; }
		}

		public ICard CurrentCard {
			// Returns null when no deck is loaded, when the index is past the end, or when the
			// card at the index is disabled or outside the chosen category.
			get { return deck != null && session.CardIndex < deck.Count && IsShown(session.CardIndex) ? deck[session.CardIndex] : null; }
		}
		public bool CanGoBack {
			get { return Find(session.CardIndex - 1, -1) >= 0; }
		}
		public bool CanGoForward {
			get { return Find(session.CardIndex + 1, 1) >= 0; }
		}

		public void OpenDeck(string filename) {
			if (filename == null)
				return;
			using (Stream stream = File.OpenRead(filename))
				deck = (CardCollection) new BinaryFormatter { Binder = new CardBinder() }.Deserialize(stream);
			session = new Session();
			session.DeckFile = filename;
			AddRecentFile(filename);
			ShowFirst();
		}

		public void SaveSession(string filename) {
			SessionPersistor.SaveSession(filename, session);
			if (filename != null)
				AddRecentFile(filename);
		}

		public void OpenSession(string filename) {
			Session opened = SessionPersistor.OpenSession(filename);
			if (opened == null)
				return;
			// The saved position is copied first, because SetRandomize below calls ShowFirst,
			// which resets CardIndex on this same session to 0.
			int index = opened.CardIndex;
			OpenDeck(opened.DeckFile);
			AddRecentFile(filename);
			session = opened;
			SetRandomize(opened.Randomize);
			Show(index);
			// If the restored card is now hidden, this moves to a nearby visible one.
			ShowNearest();
		}

		public void OpenRecent(string filename) {
			if (filename.EndsWith(".pvs"))
				OpenSession(filename);
			else
				OpenDeck(filename);
		}

		public List<string> Groups {
			get {
				List<string> groups = new List<string>();
				foreach (ICard card in deck)
					if (!groups.Contains(card.Group))
						groups.Add(card.Group);
				// Holds each distinct group once, in the order the deck first shows it.
				return groups;
			}
		}

		public void SetCategory(string category) {
			session.DefaultCategory = category;
			ShowFirst();
		}

		public void SetRandomize(bool randomize) {
			session.Randomize = randomize;
			if (randomize)
				deck.ShuffleDeck();
			else
				deck.RestoreOrder();
			// Pulled cards are applied again after reordering so that memorized cards stay hidden.
			PullCards(session.PulledCards);
			ShowFirst();
		}

		public void Memorize() {
			if (session.MemorizedCards == null)
				session.MemorizedCards = new List<ICard>();
			session.MemorizedCards.Add(CurrentCard);
			// Reapplying the pull hides the card at once when pulling is on, and ShowNearest then
			// steps off it.
			PullCards(session.PulledCards);
		}

		public void PullCards(bool pulled) {
			session.PulledCards = pulled;
			foreach (ICard card in deck)
				card.Enabled = !(pulled && IsMemorized(card));
			ShowNearest();
		}

		public void Back() {
			Show(Find(session.CardIndex - 1, -1));
		}

		public void Forward() {
			Show(Find(session.CardIndex + 1, 1));
		}

		public void ShowAnswer() {
			CurrentCard.StopTimer();
		}

		private void ShowFirst() {
			session.CardIndex = 0;
			Show(Find(0, 1));
		}

		private void ShowNearest() {
			if (CurrentCard == null)
				Forward();
			if (CurrentCard == null)
				Back();
		}

		private void Show(int index) {
			if (index < 0)
				return;
			session.CardIndex = index;
			if (CurrentCard != null)
				CurrentCard.StartTimer();
		}

		private int Find(int index, int step) {
			// Scans from index in the direction of step. For example, with 5 cards, a current
			// index of 2 and card 3 disabled, Forward calls Find(3, 1) and returns 4. Running off
			// either end gives -1.
			for (; deck != null && index >= 0 && index < deck.Count; index += step)
				if (IsShown(index))
					return index;
			return -1;
		}

		private bool IsShown(int index) {
			ICard card = deck[index];
			// A null or empty category matches every group.
			return card.Enabled && (String.IsNullOrEmpty(session.DefaultCategory) || card.Group == session.DefaultCategory);
		}

		private bool IsMemorized(ICard card) {
			// Cards are matched by Title and Question, not by reference, because a session's
			// memorized cards are deserialized apart from the deck's own cards.
			return session.MemorizedCards != null && session.MemorizedCards.Exists(m => m.Title == card.Title && m.Question == card.Question);
		}

		private void AddRecentFile(string filename) {
			preferences.AddRecentFile(filename);
			// The whole preferences object is rewritten on each addition.
			using (Stream stream = File.Create(preferencesFile))
				new BinaryFormatter().Serialize(stream, preferences);
		}
	}
}
