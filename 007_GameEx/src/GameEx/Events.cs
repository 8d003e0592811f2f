/*
 * Plays named events on LCD text, LED animations and flashes, speech and sound samples, through
 * one first-in-first-out queue. Each event starts with built-in defaults in GameExEvent and
 * MameEvent, which are overwritten from two INI files and can be written back. PlayEvent looks a
 * name up in the tables and enqueues QueueNodes. All events in the head node start together, and
 * outputs report back through EventComplete, which dequeues the head only when every event in it
 * is complete and then starts the next node. Queue access is serialised by locking EventQueue, and
 * Dispose unsubscribes the handlers and stops playback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace GameEx
{
	/// <summary>
	/// Owns the event tables and the play queue. One instance subscribes to the global output and
	/// random-event objects for its whole lifetime, until Dispose.
	/// </summary>
	class Events : IDisposable
	{
		/// <summary>
		/// Event tables for the front end, looked up by name in PlayEvent and saved by
		/// WriteGameExEvents.
		/// </summary>
		public GameExEvent GameEx;
		/// <summary>
		/// Event tables for MAME outputs, which carry a numeric State in addition to their
		/// configured Value.
		/// </summary>
		public MameEvent Mame;
		/// <summary>
		/// The head node is the one now playing; every node behind it waits until all events of the
		/// head are complete. The queue object is also the lock for all queue work.
		/// </summary>
		private Queue<QueueNode> EventQueue;

		public Events()
		{
			GameEx = new GameExEvent();
			Mame = new MameEvent();
			EventQueue = new Queue<QueueNode>();

			// Loading runs after the default tables are built because FromString fills the
			// existing default nodes rather than adding new ones. This is why the hash lookups see
			// the loaded settings.
			ReadGameExEvents();
			ReadMameEvents();

			// Every output device reports completion into the same EventComplete method, which
			// moves the queue along. The three random generators instead get handlers that build
			// and enqueue a fresh event.
			Global.LEDAnim.OnLEDAnimComplete += new LEDAnim.LEDAnimCompleteHandler(EventComplete);
			Global.Speech.OnSpeechComplete += new Speech.SpeechCompleteHandler(EventComplete);
			Global.Sample.OnSampleComplete += new Sample.SampleCompleteHandler(EventComplete);
			Global.LEDWiz.OnPulseComplete += new LEDWiz.PulseCompleteHandler(EventComplete);
			Global.PACDrive.OnPulseComplete += new PACDrive.PulseCompleteHandler(EventComplete);
			Global.RandomSample.OnEventComplete += new RandomEvent.EventCompleteHandler(RandomSample_OnEventComplete);
			Global.RandomSpeech.OnEventComplete += new RandomEvent.EventCompleteHandler(RandomSpeech_OnEventComplete);
			Global.RandomLCD.OnEventComplete += new RandomEvent.EventCompleteHandler(RandomLCD_OnEventComplete);
		}

		private void ReadGameExEvents()
		{
			// Each node is read from the section named after its type (LCD, LED, Speech, Sample),
			// using the node's Name as the key. An INI entry whose name has no default node is
			// never read.
			IniFile IniEvents = new IniFile(Settings.Files.GameExEvents);

			foreach (EventNode EventNode in GameEx.LCDEventArray)
				EventNode.FromString(IniEvents.ReadString("LCD", EventNode.Name));

			foreach (EventNode EventNode in GameEx.LEDEventArray)
				EventNode.FromString(IniEvents.ReadString("LED", EventNode.Name));

			foreach (EventNode EventNode in GameEx.SpeechEventArray)
				EventNode.FromString(IniEvents.ReadString("Speech", EventNode.Name));

			foreach (EventNode EventNode in GameEx.SampleEventArray)
				EventNode.FromString(IniEvents.ReadString("Sample", EventNode.Name));
		}

		private void ReadMameEvents()
		{
			// The MAME file has only LCD and LED sections, matching the two lists MameEvent has.
			IniFile IniEvents = new IniFile(Settings.Files.MameEvents);

			foreach (EventNode EventNode in Mame.LCDEventArray)
				EventNode.FromString(IniEvents.ReadString("LCD", EventNode.Name));

			foreach (EventNode EventNode in Mame.LEDEventArray)
				EventNode.FromString(IniEvents.ReadString("LED", EventNode.Name));
		}

		private void WriteGameExEvents()
		{
			// Writes the same section/name layout that ReadGameExEvents reads, so a save followed
			// by a load comes back to the same keys.
			IniFile IniEvents = new IniFile(Settings.Files.GameExEvents);

			foreach (EventNode EventNode in GameEx.LCDEventArray)
				IniEvents.WriteString("LCD", EventNode.Name, EventNode.ToString());

			foreach (EventNode EventNode in GameEx.LEDEventArray)
				IniEvents.WriteString("LED", EventNode.Name, EventNode.ToString());

			foreach (EventNode EventNode in GameEx.SpeechEventArray)
				IniEvents.WriteString("Speech", EventNode.Name, EventNode.ToString());

			foreach (EventNode EventNode in GameEx.SampleEventArray)
				IniEvents.WriteString("Sample", EventNode.Name, EventNode.ToString());

			// Flush runs once, after all four sections have been written.
			IniEvents.Flush();
		}

		private void WriteMameEvents()
		{
			IniFile IniEvents = new IniFile(Settings.Files.MameEvents);

			foreach (EventNode EventNode in Mame.LCDEventArray)
				IniEvents.WriteString("LCD", EventNode.Name, EventNode.ToString());

			foreach (EventNode EventNode in Mame.LEDEventArray)
				IniEvents.WriteString("LED", EventNode.Name, EventNode.ToString());

			IniEvents.Flush();
		}

		/// <summary>
		/// Each time the random sample generator fires, a new one-off Sample node is queued on its
		/// own, with a random item as its value. The node is not stored in the tables, so it never
		/// reaches the INI file.
		/// </summary>
		private void RandomSample_OnEventComplete()
		{
			EventNode EventNode = new EventNode(EventNode.SystemType.GameEx, "Sample", true, "RandomSample", string.Empty, Global.RandomSample.GetRandomItem());
			AddEvent(new QueueNode(EventNode, false));
		}

		private void RandomSpeech_OnEventComplete()
		{
			// Speech gets an empty device, as the default speech events do. The text goes through
			// ReplaceVariables when it starts, so random lines may contain tokens such as
			// <GameName>.
			EventNode EventNode = new EventNode(EventNode.SystemType.GameEx, "Speech", true, "RandomSpeech", string.Empty, Global.RandomSpeech.GetRandomItem());
			AddEvent(new QueueNode(EventNode, false));
		}

		private void RandomLCD_OnEventComplete()
		{
			// Random LCD text is sent to "<All>" devices, like the default LCD events.
			EventNode EventNode = new EventNode(EventNode.SystemType.GameEx, "LCD", true, "RandomLCD", "<All>", Global.RandomLCD.GetRandomItem());
			AddEvent(new QueueNode(EventNode, false));
		}

		public void InsertEvent(QueueNode queueNode)
		{
		}

		/// <summary>
		/// A State of 0 is only used by MAME events; for front-end events the State argument is
		/// ignored.
		/// </summary>
		public void PlayEvent(EventNode.SystemType System, string EventName)
		{
			PlayEvent(System, EventName, 0);
		}

		/// <summary>
		/// TryGetValue sets the out node to null when the name is missing from a table. Lookups use
		/// the default string comparer, so names are case-sensitive. For example, "Attract Mode
		/// Random" exists only in the Sample table, so the LCD, LED and Speech nodes come back
		/// null. Exceptions are logged, not rethrown.
		/// </summary>
		public void PlayEvent(EventNode.SystemType System, string EventName, int State)
		{
			// This function finds an event by its name and plays it
			try
			{
				switch (System)
				{
					case EventNode.SystemType.GameEx:
						{
							// Retrieve the specified Event from the Hash Table
							EventNode LCDEventNode = null;
							EventNode LEDEventNode = null;
							EventNode SpeechEventNode = null;
							EventNode SampleEventNode = null;
							GameEx.LCDEventHash.TryGetValue(EventName, out LCDEventNode);
							GameEx.LEDEventHash.TryGetValue(EventName, out LEDEventNode);
							GameEx.SpeechEventHash.TryGetValue(EventName, out SpeechEventNode);
							GameEx.SampleEventHash.TryGetValue(EventName, out SampleEventNode);
							// LCD, LED and Sample go into one node so they start together. Speech
							// is queued as a separate node after them, so it begins only once all
							// three are complete.
							AddEvent(new QueueNode(new EventNode[] { LCDEventNode, LEDEventNode, SampleEventNode }, false));
							AddEvent(new QueueNode(SpeechEventNode, false));
						}
						break;
					case EventNode.SystemType.Mame:
						{
							// Retrieve the specified Event from the Hash Table
							EventNode LCDEventNode = null;
							EventNode LEDEventNode = null;
							Mame.LCDEventHash.TryGetValue(EventName, out LCDEventNode);
							Mame.LEDEventHash.TryGetValue(EventName, out LEDEventNode);
							// MAME nodes carry the value reported by the game in State. The same
							// table node is changed in place, so a node already waiting in the
							// queue sees the newest State when it starts.
							if (LCDEventNode != null)
								LCDEventNode.State = State;
							if (LEDEventNode != null)
								LEDEventNode.State = State;
							// Both MAME outputs finish synchronously in StartEvent. The node
							// therefore completes during its own start, and the next queued node
							// is started from inside that call.
							AddEvent(new QueueNode(new EventNode[] { LEDEventNode, LCDEventNode }, false));
						}
						break;
				}
			}
			catch (Exception ex)
			{
				LogFile.WriteEntry("PlayEvent", "Events", ex.Message, ex.StackTrace);
			}
		}

		/// <summary>
		/// Nodes whose EventArray is empty are dropped without being queued. Callers outside the
		/// class can enqueue directly, bypassing the name lookup.
		/// </summary>
		public void AddEvent(QueueNode queueNode)
		{
			// This function handles adding a queuenode to the current event queue
			try
			{
				lock (this.EventQueue)
				{
					if (queueNode == null)
						return;
					if (queueNode.EventArray.Count > 0)
					{
						// add the new stack of events to the queue and start if its the only thing in the queue
						EventQueue.Enqueue(queueNode);
						// A count of 1 after Enqueue means the queue was idle, so playback starts
						// here. Otherwise the node waits for EventComplete to dequeue the nodes
						// ahead of it. The lock is re-entrant, so PlayNextEvent can take it again
						// on this thread.
						if (EventQueue.Count == 1)
							PlayNextEvent();
					}
				}
			}
			catch (Exception ex)
			{
				LogFile.WriteEntry("AddEvent", "Events", ex.Message, ex.StackTrace);
			}
		}

		/// <summary>
		/// Sends one event to its output. Outputs that finish at once call EventComplete directly.
		/// Asynchronous outputs return true when they started, and their completion comes back
		/// later through a handler subscribed in the constructor. A false return means nothing will
		/// report back, so the event is completed here to keep the queue moving.
		/// </summary>
		private void StartEvent(EventNode Event)
		{
			// This function handles starting an event from the queue
			try
			{
				LogFile.VerboseWriteEntry("     StartEvent", "Events", string.Format("Type: {0}, Name: {1}, Value: {2}", Event.Type.ToString(), Event.Name, Event.Value));

				switch (Event.System)
				{
					case EventNode.SystemType.GameEx:
						switch (Event.Type)
						{
							// LCD Type
							case "LCD":
								// LCD output is sent synchronously with its tokens filled in, then
								// completed at once.
								Global.LCDFunctions.SendLCDOutput(Event.Device, ReplaceVariables(Event.Value));
								EventComplete(Event);
								break;

							// LED Type
							case "LED":
								if (!Global.LEDAnim.PlayLWAX(Event, Event.Value))
									EventComplete(Event);
								break;

							// LEDFlash Type
							case "LEDFlash":
								if (!Global.LEDFunctions.PulseLED(Event))
									EventComplete(Event);
								break;

							// Speech Type
							case "Speech":
								// The text is expanded before speaking. For example, "<GameName>"
								// becomes the current game's name.
								if (!Global.Speech.Speak(Event, ReplaceVariables(Event.Value)))
									EventComplete(Event);
								break;

							// Sample Type
							case "Sample":
								if (!Global.Sample.PlaySound(Event, Event.Value))
									EventComplete(Event);
								break;

							// Light Control Type
							case "LightControls":
								Global.LEDFunctions.LightControls(Event);
								EventComplete(Event);
								break;
						}
						break;
					case EventNode.SystemType.Mame:
						switch (Event.Type)
						{
							// LCD Type
							case "LCD":
								// MAME LCD shows the numeric State as text. The node's configured
								// Value (default "<Value>") is not used here.
								Global.LCDFunctions.SendLCDOutput(Event.Device, Event.State.ToString());
								EventComplete(Event);
								break;

							// LED Type
							case "LED":
								// The node's Value names the control to light. For example, led0
								// with State 1 gives LightSingleControlState("P1_START", true),
								// and State 0 turns it off.
								Global.LEDFunctions.LightSingleControlState(Event.Value, (Event.State != 0));
								EventComplete(Event);
								break;
						}
						break;
				}
			}
			catch (Exception ex)
			{
				LogFile.WriteEntry("StartEvent", "Events", ex.Message, ex.StackTrace);
			}
		}

		/// <summary>
		/// Stops one event's output. Outputs with nothing running (LCD, LightControls and both MAME
		/// types) are only marked complete. LED, Speech and Sample stop their shared player rather
		/// than this specific event; LEDFlash passes the event to StopPulse. Unlike its callers,
		/// this method does not catch exceptions itself.
		/// </summary>
		private void PurgeEvent(EventNode Event)
		{
			// This function handles shutting off a specific event in the queue
			LogFile.VerboseWriteEntry("     PurgeEvent", "Events", string.Format("Type: {0}, Name: {1}, Value: {2}", Event.Type.ToString(), Event.Name, Event.Value));

			switch (Event.System)
			{
				case EventNode.SystemType.GameEx:
					switch (Event.Type)
					{
						// LCD Type
						case "LCD":
							Event.Complete = true;
							break;

						// LED Type
						case "LED":
							Global.LEDAnim.StopLWAX();
							break;

						// LEDFlash Type
						case "LEDFlash":
							Global.LEDFunctions.StopPulse(Event);
							break;

						// Speech Type
						case "Speech":
							Global.Speech.StopSpeech();
							break;

						// Sample Type
						case "Sample":
							Global.Sample.StopSound();
							break;

						// LightControls Type
						case "LightControls":
							Event.Complete = true;
							break;
					}
					break;
				case EventNode.SystemType.Mame:
					switch (Event.Type)
					{
						// LCD Type
						case "LCD":
							Event.Complete = true;
							break;
						// LED Type
						case "LED":
							Event.Complete = true;
							break;
					}
					break;
			}
		}

		/// <summary>
		/// Only the head node is inspected. If any of its events has this name, those events are
		/// stopped and the whole queue is cleared, including unrelated nodes waiting behind it. If
		/// the name matches only in later nodes, nothing happens.
		/// </summary>
		private void PurgeEvents(string Name)
		{
			// This function handles clearing all events of a specific name in the queue, and shutting them off if necessary
			try
			{
				lock (this.EventQueue)
				{
					if (EventQueue.Count == 0)
						return;

					// Clear all events from the queue with the specified name
					bool FoundEvents = false;
					// Peek is safe here because the empty case returned above, under the same
					// lock.
					QueueNode queueNode = (QueueNode)EventQueue.Peek();

					foreach (EventNode Event in queueNode.EventArray)
					{
						if (Event.Name == Name)
						{
							PurgeEvent(Event);
							FoundEvents = true;
						}
					}
					// if we find a match then clear all events in the queue
					if (FoundEvents)
						EventQueue.Clear();
				}
			}
			catch (Exception ex)
			{
				LogFile.WriteEntry("PurgeEvents", "Events", ex.Message, ex.StackTrace);
			}
		}

		/// <summary>
		/// Stops every event in the head node but leaves the queue in place. StopEvents clears the
		/// queue afterwards while still holding the lock.
		/// </summary>
		private void PurgeEvents()
		{
			// This function handles shutting off all events and clearing the queue
			try
			{
				lock (this.EventQueue)
				{
					if (EventQueue.Count == 0)
						return;

					// Shutoff all events in the queue
					QueueNode queueNode = (QueueNode)EventQueue.Peek();
					foreach (EventNode Event in queueNode.EventArray)
						PurgeEvent(Event);
				}
			}
			catch (Exception ex)
			{
				LogFile.WriteEntry("PurgeEvents", "Events", ex.Message, ex.StackTrace);
			}
		}

		/// <summary>
		/// Each token is checked against the original Text but replaced in NewText, in a fixed
		/// order. A token that appears only inside a substituted value is left as it is. For
		/// example, "Running &lt;GameName&gt;..." with game name "Foo" becomes "Running Foo...". A
		/// null Text throws on Contains; StartEvent catches and logs that. A null replacement value
		/// removes the token, because String.Replace treats a null new value as empty.
		/// </summary>
		private string ReplaceVariables(string Text)
		{
			string NewText = Text;

			// Replace GameEx Variables
			if (Text.Contains("<EmuName>"))
				NewText = NewText.Replace("<EmuName>", Global.GameInfo.EmulatorName);

			if (Text.Contains("<GameName>"))
				NewText = NewText.Replace("<GameName>", Global.GameInfo.GameName);

			if (Text.Contains("<MenuName>"))
				NewText = NewText.Replace("<MenuName>", Global.MenuName);

			if (Text.Contains("<RomName>"))
				NewText = NewText.Replace("<RomName>", Global.GameInfo.ROMName);

			// Replace XMame Variables
			if (Text.Contains("<Players>"))
				NewText = NewText.Replace("<Players>", Global.GameInfo.MameInfo.Players);

			if (Text.Contains("<Control>"))
				NewText = NewText.Replace("<Control>", Global.GameInfo.MameInfo.Control);

			if (Text.Contains("<ParentRom>"))
				NewText = NewText.Replace("<ParentRom>", Global.GameInfo.MameInfo.ParentRom);

			// Replace MAWS Variables
			if (Text.Contains("<Category>"))
				NewText = NewText.Replace("<Category>", Global.GameInfo.GameData.Category);

			if (Text.Contains("<Year>"))
				NewText = NewText.Replace("<Year>", Global.GameInfo.GameData.Year);

			if (Text.Contains("<Developer>"))
				NewText = NewText.Replace("<Developer>", Global.GameInfo.GameData.Developer);

			if (Text.Contains("<Description>"))
				NewText = NewText.Replace("<Description>", Global.GameInfo.GameData.Description);

			return NewText;
		}

		/// <summary>
		/// Completion handler for all outputs. It can run on a device's thread or synchronously
		/// inside StartEvent; the re-entrant lock covers both cases. A completion that arrives
		/// after the queue has been cleared finds it empty and is ignored.
		/// </summary>
		private void EventComplete(EventNode Event)
		{
			// This function is called when an event has completed
			try
			{
				lock (this.EventQueue)
				{
					// return if event is null
					if (Event == null)
						return;

					LogFile.VerboseWriteEntry("     EventComplete", "Events", string.Format("Type: {0}, Name: {1}, Value: {2}", Event.Type.ToString(), Event.Name, Event.Value));

					// return if queue is already empty (something went wrong!)
					if (EventQueue.Count == 0)
						return;

					// Ignore a completion for an event that is not part of the node now playing
					QueueNode queueNode = (QueueNode)EventQueue.Peek();
					// The check compares references, not names. A late completion from a stopped
					// or earlier node cannot mark an event in the node now playing.
					bool InHeadNode = false;
					foreach (EventNode EventNode in queueNode.EventArray)
						if (object.ReferenceEquals(EventNode, Event))
							InHeadNode = true;
					if (!InHeadNode)
						return;

					// Mark the event as complete
					Event.Complete = true;

					// Find out if all the events in the queuenode are complete
					int CompleteEventCount = 0;
					// The head advances only when every event in it is complete. For a front-end
					// node with LCD, LED and Sample events, LCD completes at once (1 of 3), and
					// the node stays until LED and Sample have both reported (3 of 3).
					foreach (EventNode EventNode in queueNode.EventArray)
						if (EventNode.Complete)
							CompleteEventCount++;

					// each of the events in the playlist are complete, so pop the next queuenode in line and play it
					if (CompleteEventCount == queueNode.EventArray.Count)
					{
						// Flags are reset before dequeuing because the same table nodes are queued
						// again by later PlayEvent calls. A leftover Complete flag would count as
						// already done there.
						foreach (EventNode EventNode in queueNode.EventArray)
							EventNode.Complete = false;
						EventQueue.Dequeue();
						PlayNextEvent();
					}
				}
			}
			catch (Exception ex)
			{
				LogFile.WriteEntry("EventComplete", "Events", ex.Message, ex.StackTrace);
			}
		}

		/// <summary>
		/// Starts each event of the head node without dequeuing it; the node stays at the head
		/// until EventComplete sees all of its events complete. A synchronous completion inside
		/// StartEvent can dequeue and start the following node before this loop ends.
		/// </summary>
		private void PlayNextEvent()
		{
			// This function handles playing the next eventnode in the queue
			try
			{
				lock (this.EventQueue)
				{
					if (EventQueue.Count > 0)
					{
						QueueNode queueNode = (QueueNode)EventQueue.Peek();
						foreach (EventNode Event in queueNode.EventArray)
						{
							StartEvent(Event);
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogFile.WriteEntry("PlayNextEvent", "Events", ex.Message, ex.StackTrace);
			}
		}

		public void StopEvents()
		{
			// Holding the lock across both steps means a completion from another thread cannot
			// advance the queue between stopping the head and clearing it.
			lock (this.EventQueue)
			{
				// Purge all events and clear the queue
				PurgeEvents();
				EventQueue.Clear();
			}
		}

		/// <summary>
		/// Relies on PurgeEvents(Name) for locking and for clearing the queue on a match.
		/// </summary>
		public void StopEvents(string Name)
		{
			PurgeEvents(Name);
		}

		/// <summary>
		/// Saves both tables back to their INI files in the same layout they are read from.
		/// </summary>
		public void WriteEvents()
		{
			WriteGameExEvents();
			WriteMameEvents();
		}

		public void Dispose()
		{
			// Unsubscribing with new delegate instances works because C# delegates with the same
			// target and method compare equal. This removes the handlers added in the constructor.
			// StopEvents then stops the head node and empties the queue.
			Global.LEDAnim.OnLEDAnimComplete -= new LEDAnim.LEDAnimCompleteHandler(EventComplete);
			Global.Speech.OnSpeechComplete -= new Speech.SpeechCompleteHandler(EventComplete);
			Global.Sample.OnSampleComplete -= new Sample.SampleCompleteHandler(EventComplete);
			Global.LEDWiz.OnPulseComplete -= new LEDWiz.PulseCompleteHandler(EventComplete);
			Global.PACDrive.OnPulseComplete -= new PACDrive.PulseCompleteHandler(EventComplete);
			Global.RandomSample.OnEventComplete -= new RandomEvent.EventCompleteHandler(RandomSample_OnEventComplete);
			Global.RandomSpeech.OnEventComplete -= new RandomEvent.EventCompleteHandler(RandomSpeech_OnEventComplete);
			Global.RandomLCD.OnEventComplete -= new RandomEvent.EventCompleteHandler(RandomLCD_OnEventComplete);

			StopEvents();
		}

		// GameEx and MAWS Events
		public class GameExEvent
		{
			/// <summary>
			/// The lists fix the order in which events are read and written; the dictionaries below
			/// hold the same node objects keyed by Name.
			/// </summary>
			public List<EventNode> LCDEventArray;
			public List<EventNode> LEDEventArray;
			public List<EventNode> SpeechEventArray;
			public List<EventNode> SampleEventArray;

			/// <summary>
			/// Filled from the lists at the end of the constructor. Loading settings into a list
			/// node therefore also changes what PlayEvent gets back from these lookups.
			/// </summary>
			public Dictionary<String, EventNode> LCDEventHash;
			public Dictionary<String, EventNode> LEDEventHash;
			public Dictionary<String, EventNode> SpeechEventHash;
			public Dictionary<String, EventNode> SampleEventHash;

			/// <summary>
			/// Builds the default event set, one node per event name in each of the four tables.
			/// </summary>
			public GameExEvent()
			{
				this.LCDEventArray = new List<EventNode>();
				this.LEDEventArray = new List<EventNode>();
				this.SpeechEventArray = new List<EventNode>();
				this.SampleEventArray = new List<EventNode>();

				this.LCDEventHash = new Dictionary<string, EventNode>();
				this.LEDEventHash = new Dictionary<string, EventNode>();
				this.SpeechEventHash = new Dictionary<string, EventNode>();
				this.SampleEventHash = new Dictionary<string, EventNode>();

				// Default LCD Events
				this.LCDEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "LCD", true, "Start", "<All>", "Welcome to GameEx!"));
				this.LCDEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "LCD", true, "Emulator Load", "<All>", "<EmuName>"));
				this.LCDEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "LCD", true, "Menu Change", "<All>", "<MenuName>"));
				this.LCDEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "LCD", true, "Game Info", "<All>", "<GameName>"));
				this.LCDEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "LCD", true, "Game Select", "<All>", "<GameName>"));
				this.LCDEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "LCD", true, "Game Run", "<All>", "Running <GameName>..."));
				this.LCDEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "LCD", true, "Game Exit", "<All>", "Exiting <GameName>..."));
				this.LCDEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "LCD", true, "List Update", "<All>", "Updating List..."));
				this.LCDEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "LCD", true, "Attract Mode Start", "<All>", "Starting Attract Mode..."));
				this.LCDEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "LCD", true, "Attract Mode End", "<All>", "Ending Attract Mode..."));
				this.LCDEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "LCD", true, "Favorites Add", "<All>", "Adding <GameName> to Favourites..."));
				this.LCDEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "LCD", true, "Favorites Remove", "<All>", "Removing <GameName> from Favourites..."));
				this.LCDEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "LCD", true, "Exit", "<All>", "Shutting Down"));

				// Default LED Events
				this.LEDEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "LED", true, "Start", "<All>", "<Random>"));
				this.LEDEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "LED", true, "Emulator Load", "<All>", "<Random>"));
				this.LEDEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "LED", true, "Menu Change", "<All>", "<Random>"));
				this.LEDEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "LED", false, "Game Info", "<All>", "<Random>"));
				this.LEDEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "LED", false, "Game Select", "<All>", "<Random>"));
				this.LEDEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "LED", false, "Game Run", "<All>", "<Random>"));
				this.LEDEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "LED", false, "Game Exit", "<All>", "<Random>"));
				this.LEDEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "LED", true, "List Update", "<All>", "<Random>"));
				this.LEDEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "LED", false, "Attract Mode Start", "<All>", "<Random>"));
				this.LEDEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "LED", false, "Attract Mode End", "<All>", "<Random>"));
				this.LEDEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "LED", true, "Favorites Add", "<All>", "<Random>"));
				this.LEDEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "LED", true, "Favorites Remove", "<All>", "<Random>"));
				this.LEDEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "LED", true, "Exit", "<All>", "<Random>"));
				this.LEDEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "LED", true, "Off", "<All>", "<Off>"));

				// Default Speech Events
				this.SpeechEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "Speech", false, "Start", string.Empty, "Welcome to Game X!"));
				this.SpeechEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "Speech", true, "Emulator Load", string.Empty, "<EmuName>"));
				this.SpeechEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "Speech", true, "Menu Change", string.Empty, "<MenuName>"));
				this.SpeechEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "Speech", false, "Game Info", string.Empty, "<GameName>"));
				this.SpeechEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "Speech", false, "Game Select", string.Empty, "<GameName>"));
				this.SpeechEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "Speech", true, "Game Run", string.Empty, "<GameName>"));
				this.SpeechEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "Speech", false, "Game Exit", string.Empty, "<GameName>"));
				this.SpeechEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "Speech", false, "List Update", string.Empty, "Updating List"));
				this.SpeechEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "Speech", false, "Attract Mode Start", string.Empty, "Starting Attract Mode"));
				this.SpeechEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "Speech", false, "Attract Mode End", string.Empty, "Ending Attract Mode"));
				this.SpeechEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "Speech", true, "Favorites Add", string.Empty, "<GameName>"));
				this.SpeechEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "Speech", true, "Favorites Remove", string.Empty, "<GameName>"));
				this.SpeechEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "Speech", false, "Exit", string.Empty, "Shutting Down"));

				// Default Sample Events
				this.SampleEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "Sample", true, "Start", string.Empty, "Welcome.wav"));
				this.SampleEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "Sample", false, "Emulator Load", string.Empty, string.Empty));
				this.SampleEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "Sample", false, "Menu Change", string.Empty, string.Empty));
				this.SampleEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "Sample", false, "Game Info", string.Empty, string.Empty));
				this.SampleEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "Sample", false, "Game Select", string.Empty, string.Empty));
				this.SampleEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "Sample", true, "Game Run", string.Empty, "Launching Game.wav"));
				this.SampleEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "Sample", false, "Game Exit", string.Empty, string.Empty));
				this.SampleEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "Sample", true, "List Update", string.Empty, "Updating List.wav"));
				this.SampleEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "Sample", true, "Attract Mode Start", string.Empty, "Starting Attract.wav"));
				this.SampleEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "Sample", true, "Attract Mode End", string.Empty, "Ending Attract.wav"));
				// This name exists only in the Sample table, so PlayEvent for it queues no LCD,
				// LED or Speech event.
				this.SampleEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "Sample", true, "Attract Mode Random", string.Empty, "<Random>"));
				this.SampleEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "Sample", true, "Favorites Add", string.Empty, "Adding Favorite.wav"));
				this.SampleEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "Sample", true, "Favorites Remove", string.Empty, "Removing Favorite.wav"));
				this.SampleEventArray.Add(new EventNode(EventNode.SystemType.GameEx, "Sample", true, "Exit", string.Empty, "Shutting Down.wav"));

				// Populate the hash tables
				foreach (EventNode EventNode in this.LCDEventArray)
					this.LCDEventHash.Add(EventNode.Name, EventNode);
				foreach (EventNode EventNode in this.LEDEventArray)
					this.LEDEventHash.Add(EventNode.Name, EventNode);
				foreach (EventNode EventNode in this.SpeechEventArray)
					this.SpeechEventHash.Add(EventNode.Name, EventNode);
				foreach (EventNode EventNode in this.SampleEventArray)
					this.SampleEventHash.Add(EventNode.Name, EventNode);
			}
		}

		// GameEx Mame Events
		public class MameEvent
		{
			/// <summary>
			/// MAME outputs keyed by the output name reported by the emulator, for example "digit0"
			/// or "led1".
			/// </summary>
			public List<EventNode> LCDEventArray;
			public List<EventNode> LEDEventArray;

			public Dictionary<String, EventNode> LCDEventHash;
			public Dictionary<String, EventNode> LEDEventHash;

			public MameEvent()
			{
				this.LCDEventArray = new List<EventNode>();
				this.LEDEventArray = new List<EventNode>();

				this.LCDEventHash = new Dictionary<string, EventNode>();
				this.LEDEventHash = new Dictionary<string, EventNode>();

				// Default LCD Events
				this.LCDEventArray.Add(new EventNode(EventNode.SystemType.Mame, "LCD", true, "digit0", "<All>", "<Value>"));
				this.LCDEventArray.Add(new EventNode(EventNode.SystemType.Mame, "LCD", true, "digit1", "<All>", "<Value>"));
				this.LCDEventArray.Add(new EventNode(EventNode.SystemType.Mame, "LCD", true, "digit2", "<All>", "<Value>"));
				this.LCDEventArray.Add(new EventNode(EventNode.SystemType.Mame, "LCD", true, "digit3", "<All>", "<Value>"));

				// Default LED Events
				this.LEDEventArray.Add(new EventNode(EventNode.SystemType.Mame, "LED", true, "led0", "<All>", "P1_START"));
				this.LEDEventArray.Add(new EventNode(EventNode.SystemType.Mame, "LED", true, "led1", "<All>", "P2_START"));
				this.LEDEventArray.Add(new EventNode(EventNode.SystemType.Mame, "LED", true, "led2", "<All>", "P3_START"));
				this.LEDEventArray.Add(new EventNode(EventNode.SystemType.Mame, "LED", true, "led3", "<All>", "P4_START"));
				this.LEDEventArray.Add(new EventNode(EventNode.SystemType.Mame, "LED", true, "lamp0", "<All>", "P1_START"));
				this.LEDEventArray.Add(new EventNode(EventNode.SystemType.Mame, "LED", true, "lamp1", "<All>", "P2_START"));
				this.LEDEventArray.Add(new EventNode(EventNode.SystemType.Mame, "LED", true, "lamp2", "<All>", "P3_START"));
				this.LEDEventArray.Add(new EventNode(EventNode.SystemType.Mame, "LED", true, "lamp3", "<All>", "P4_START"));

				// Populate the hash tables
				foreach (EventNode EventNode in this.LCDEventArray)
					this.LCDEventHash.Add(EventNode.Name, EventNode);
				foreach (EventNode EventNode in this.LEDEventArray)
					this.LEDEventHash.Add(EventNode.Name, EventNode);
			}
		}
	}
}
