/*
 * Holds the state of one viewing session and saves it to or loads it from a file with
 * BinaryFormatter. Session records the deck path, the current index, the category filter, the
 * randomize and pull flags, and the memorized cards. SessionPersistor skips a save when given a
 * null filename and returns null from a load, which callers take as nothing opened. CardBinder is
 * set on every load so that the session and deck graphs can only be rebuilt from the listed types.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using CardDefinition;

namespace CardViewer
{
	[Serializable()]
	public class Session {
		private bool pulledCards;
		public bool PulledCards {
			get { return pulledCards; }
			set { pulledCards = value; }
		}
		private string deckfile;
		public string DeckFile {
			get { return deckfile; }
			set { deckfile = value; }
		}
		/// <summary>
		/// These are copies made when the session is serialized, not the deck's own objects once
		/// the session is loaded again.
		/// </summary>
		private List<ICard> memCards;
		public List<ICard> MemorizedCards {
			get { return memCards; }
			set { memCards = value; }
		}
		private string defaultCategory;
		public string DefaultCategory {
			get { return defaultCategory; }
			set { defaultCategory = value; }
		}
		/// <summary>
		/// An index into the deck in its current order, which may be shuffled.
		/// </summary>
		private int cardIndex;
		public int CardIndex {
			get { return cardIndex; }
			set { cardIndex = value; }
		}
		private bool randomize;
		public bool Randomize {
			get { return randomize;  }
			set { randomize = value; }
		}
	}
	class SessionPersistor
	{
		/// <summary>
		/// A file dialog filter string: the description, then the pattern after the bar.
		/// </summary>
		internal const string SessionFilter = "PectoViewer Session (*.pvs) | *.pvs";
		internal static void SaveSession(string filename, Session session){
			if (filename != null) {
				Stream stream = File.Create(filename);

				// Serialize the object to a file.
				BinaryFormatter bf = new BinaryFormatter();
				bf.Serialize(stream, session);
				stream.Close();
			}
		}

		internal static Session OpenSession(string filename){
			Session session = null;
			if (filename != null) {
				//open the selected file
				Stream openStream = File.OpenRead(filename);
				BinaryFormatter binaryFormatter = new BinaryFormatter();
				binaryFormatter.Binder = new CardBinder();
				session = (Session) binaryFormatter.Deserialize(openStream);
				openStream.Close();
			}
			return session;
		}
	}
	// Lets the binary formatter make only the types that a deck or a session holds.
	class CardBinder : SerializationBinder
	{
		/// <summary>
		/// Matching uses only the full type name; the assembly name is ignored.
		/// </summary>
		private static readonly Type[] types = { typeof(CardCollection), typeof(ICard), typeof(FlashCard), typeof(List<double>), typeof(List<ICard>), typeof(Session) };

		public override Type BindToType(string assemblyName, string typeName) {
			foreach (Type type in types)
				if (type.FullName == typeName)
					return type;
			// Throwing here aborts the whole Deserialize call, so no partial deck or session is
			// returned.
			throw new SerializationException("Not a type of a deck or session: " + typeName);
		}
	}
}
