/*
 * Unit tests for CardCollection's shuffle and order restore, and for the FlashCard answer timer.
 */
using System;
using System.Linq;
using System.Reflection;
using CardDefinition;
using Xunit;

public class CardTests
{
	[Fact]
	public void ShuffleKeepsTheCardsAndRestoreGivesBackTheOrder() {
		CardCollection deck = new CardCollection("Deck");
		for (int i = 0; i < 5; i++)
			deck.Add(new FlashCard("T" + i, "Q" + i, "A" + i));
		ICard[] order = deck.ToArray();
		deck.RestoreOrder();
		Assert.Equal(order, deck);

		deck.ShuffleDeck();
		Assert.Equal(order.OrderBy(c => c.Title), deck.OrderBy(c => c.Title));
		// Disabling a card before RestoreOrder checks that restoring also re-enables every card.
		deck[0].Enabled = false;
		deck.RestoreOrder();
		Assert.Equal(order, deck);
		Assert.All(deck, c => Assert.True(c.Enabled));
	}

	[Fact]
	public void StopTimerTakesTheWholeSeconds() {
		FlashCard card = new FlashCard("T", "Q", "A");
		card.StartTimer();
		// Reflection moves the private start time back 75 seconds, so StopTimer sees 75 s elapsed
		// without the test waiting.
		FieldInfo start = typeof(FlashCard).GetField("startTime", BindingFlags.NonPublic | BindingFlags.Instance);
		start.SetValue(card, ((DateTime) start.GetValue(card)).AddSeconds(-75));
		card.StopTimer();
		Assert.Equal(75, card.TimeLapsed);
	}
}
