/*
 * Keeps a deck of cards as a list that can be shuffled and put back in order. The first shuffle
 * copies the current order into a private snapshot, and every later shuffle and restore rebuilds
 * the list from that snapshot, so the two calls share it.
 */
using System;
using System.Collections.Generic;

namespace CardDefinition
{
	[Serializable]
	public class CardCollection : List<ICard>
	{
		private CardCollection originalDeck;
		private volatile bool isShuffling;
		private string deckName;

		//=================================================================
		public CardCollection()
		{
		}
		
		//=================================================================
		public CardCollection(string deckName)
		{
			this.deckName = deckName;
		}

		//=================================================================
		public string DeckName
		{
			get{ return this.deckName; }
			set{ this.deckName = value; }
		}

		//=================================================================
		public void ShuffleDeck()
		{
			if(this.originalDeck==null)
			{
				originalDeck = new CardCollection();
				
				for(int i=0;i<this.Count; i++)
				{
					originalDeck.Add(this[i]);
				}
			}
		
			// Clean-up before building randomized deck.
			Clear();

			Random random = new Random();
			List<int> numberSet = new List<int>();

			// An empty snapshot gives a range of 0, so the loop below exits at once and the deck
			// stays empty.
			int range = originalDeck.Count;
			isShuffling = true;
			while(true)
			{
				if(numberSet.Count == range)
					break;
				
				// Draws indexes until each of 0 to range-1 has appeared once; repeats are
				// discarded, which yields a permutation of snapshot positions.
				int nextNumber = random.Next(0, range);
				if(!numberSet.Contains(nextNumber))
				{
					numberSet.Add(nextNumber);
				}
			}

			// Use the final randomized number list to build random deck from clone deck.
			for(int i=0; i<numberSet.Count; i++)
			{
				Add(originalDeck[numberSet[i]]);
			}

			isShuffling = false;
		}

		//=================================================================
		public void RestoreOrder()
		{
			if(originalDeck==null)
				return;

			Clear();
			
			for(int i=0; i<originalDeck.Count; i++)
			{
				originalDeck[i].Enabled = true;
				Add(originalDeck[i]);
			}
		}
	}
}
