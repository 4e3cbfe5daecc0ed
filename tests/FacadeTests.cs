/*
 * Tests drive CardViewerFacade against deck files written with BinaryFormatter into a temporary
 * folder. Each deck holds five cards in groups A and B. Walk lists titles from the current card
 * forward, so navigation, category filtering and pulled cards can be compared as title sequences.
 * Sessions and preferences are saved and reloaded by new facades to check that they persist.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using CardDefinition;
using CardViewer;
using Xunit;

public class FacadeTests
{
	/// <summary>
	/// xUnit creates a new instance for every test, so each test gets its own random folder and
	/// preferences file.
	/// </summary>
	private string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

	// A deck of five cards, A1 B1 A2 B2 A3, in groups A and B.
	private string WriteDeck(string name) {
		CardCollection deck = new CardCollection(name);
		foreach (string title in new[] { "A1", "B1", "A2", "B2", "A3" }) {
			FlashCard card = new FlashCard(title, "Q" + title, "Answer " + title);
			card.Group = title.Substring(0, 1);
			deck.Add(card);
		}
		Directory.CreateDirectory(folder);
		string filename = Path.Combine(folder, name + ".deck");
		using (Stream stream = File.Create(filename))
			new BinaryFormatter().Serialize(stream, deck);
		return filename;
	}

	// A file that holds no deck or session, only a list of strings.
	private string WriteOther() {
		string filename = Path.Combine(folder, "other.pvs");
		using (Stream stream = File.Create(filename))
			new BinaryFormatter().Serialize(stream, new List<string> { "other" });
		return filename;
	}

	private CardViewerFacade NewFacade() {
		// Facades in one test share this path, which is how a second facade reads the recent files
		// stored by the first.
		return new CardViewerFacade(Path.Combine(folder, "settings", "Preferences.dat"));
	}

	/// <summary>
	/// Walking never goes back first, so it covers only the current card and the cards after it.
	/// </summary>
	private List<string> Walk(CardViewerFacade facade) {
		List<string> titles = new List<string> { facade.CurrentCard.Title };
		while (facade.CanGoForward) {
			facade.Forward();
			titles.Add(facade.CurrentCard.Title);
		}
		return titles;
	}

	[Fact]
	public void OpenDeckShowsItsFirstCard() {
		string deck = WriteDeck("Capitals");
		CardViewerFacade facade = NewFacade();
		facade.OpenDeck(deck);
		// A null path and a file that holds no deck are both expected to leave the loaded deck
		// untouched; the wrong file also throws.
		facade.OpenDeck(null);
		Assert.Throws<SerializationException>(() => facade.OpenDeck(WriteOther()));
		Assert.Equal("Capitals", facade.Deck.DeckName);
		Assert.Equal("A1", facade.CurrentCard.Title);
		Assert.Equal(deck, facade.Session.DeckFile);
	}

	[Fact]
	public void ShowAnswerTimesTheShownCard() {
		CardViewerFacade facade = NewFacade();
		facade.OpenDeck(WriteDeck("Deck"));
		facade.Forward();
		facade.ShowAnswer();
		// The range allows for the real clock, since no time is faked here.
		Assert.InRange(facade.CurrentCard.TimeLapsed, 0, 5);
	}

	[Fact]
	public void BackAndForwardStopAtTheEnds() {
		CardViewerFacade facade = NewFacade();
		facade.OpenDeck(WriteDeck("Deck"));
		Assert.False(facade.CanGoBack);
		Assert.Equal(new[] { "A1", "B1", "A2", "B2", "A3" }, Walk(facade));
		// CardIndex is zero-based, so the fifth card gives 4.
		Assert.Equal(4, facade.Session.CardIndex);
		facade.Back();
		Assert.Equal("B2", facade.CurrentCard.Title);
	}

	[Fact]
	public void CategoryShowsOnlyItsGroup() {
		CardViewerFacade facade = NewFacade();
		facade.OpenDeck(WriteDeck("Deck"));
		Assert.Equal(new[] { "A", "B" }, facade.Groups);
		facade.SetCategory("B");
		Assert.Equal(new[] { "B1", "B2" }, Walk(facade));
		facade.SetCategory(null);
		Assert.Equal(5, Walk(facade).Count);
	}

	[Fact]
	public void PulledMemorizedCardsAreSkippedUntilUnpulled() {
		CardViewerFacade facade = NewFacade();
		facade.OpenDeck(WriteDeck("Deck"));
		facade.Forward();
		facade.Memorize();
		facade.PullCards(true);
		facade.SetRandomize(true);
		Assert.True(facade.Session.Randomize);
		// B1 was memorized after one Forward, so pulling leaves four cards in either order.
		Assert.Equal(4, Walk(facade).Count);
		facade.SetRandomize(false);
		Assert.Equal(new[] { "A1", "A2", "B2", "A3" }, Walk(facade));
		facade.PullCards(false);
		// Unpulling is expected to re-enable every card in the deck.
		Assert.All(facade.Deck, c => Assert.True(c.Enabled));
	}

	[Fact]
	public void SavedSessionReopensAsItWas() {
		string deck = WriteDeck("Deck");
		string file = Path.Combine(folder, "study.pvs");
		CardViewerFacade facade = NewFacade();
		facade.OpenDeck(deck);
		facade.SetCategory("A");
		facade.Memorize();
		facade.PullCards(true);
		facade.SaveSession(file);
		// A cancelled save passes null and is expected to do nothing.
		facade.SaveSession(null);

		CardViewerFacade reopened = NewFacade();
		reopened.OpenSession(null);
		Assert.Throws<SerializationException>(() => reopened.OpenSession(WriteOther()));
		Assert.Null(reopened.Deck);
		reopened.OpenSession(file);
		Session session = reopened.Session;
		Assert.Equal(deck, session.DeckFile);
		Assert.True(session.PulledCards);
		Assert.False(session.Randomize);
		Assert.Equal("A", session.DefaultCategory);
		Assert.Equal("A1", session.MemorizedCards.Single().Title);
		// The reopened session starts at A2 with nothing behind it, because A1 is pulled and only
		// group A is shown.
		Assert.Equal(2, session.CardIndex);
		Assert.False(reopened.CanGoBack);
		Assert.Equal(new[] { "A2", "A3" }, Walk(reopened));
	}

	[Fact]
	public void RecentFilesKeepTheLastFive() {
		CardViewerFacade facade = NewFacade();
		string[] decks = Enumerable.Range(0, 6).Select(i => WriteDeck("Deck" + i)).ToArray();
		foreach (string deck in decks)
			facade.OpenDeck(deck);
		// Six decks are opened, and only the last five remain, in the order they were opened.
		Assert.Equal(decks.Skip(1), facade.Preferences.RecentFiles);
		// A fresh facade reads the same list, so the recent files were written to the preferences
		// file.
		Assert.Equal(decks.Skip(1), NewFacade().Preferences.RecentFiles);
	}
}
