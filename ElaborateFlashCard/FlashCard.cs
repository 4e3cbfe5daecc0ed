/*
 * Holds one question-and-answer card with its title, group, iteration count and enabled flag, and
 * measures how long it was on screen. StartTimer records the start moment, and StopTimer records
 * the end and turns the gap into whole seconds in TimeLapsed, so StartTimer must come first for a
 * meaningful value.
 */
using System;
using System.Collections.Generic;

namespace CardDefinition
{
	// =====================================================================
	[Serializable]
	public class FlashCard : ICard
	{
		private string question;
		private string answer;

		private double timeLapsed;
		private List<double> timeHistory;

		private int iteration;
		private string title;
		private DateTime revisionDate;

		private string group;

		private DateTime startTime;
		private DateTime endTime;

		private bool enabled;

		//=================================================================
		public FlashCard(string title, string question, string answer)
		{
			this.question = question;
			this.answer = answer;
			this.title = title;
			this.timeHistory = new List<double>();

			// Set only here because the property has no setter, so it stays the creation moment.
			this.revisionDate = DateTime.Now;
			this.enabled = true;
		}

		//=================================================================
		public bool Enabled
		{
			get{ return enabled; }
			set{ enabled = value; }
		}

		//=================================================================
		public string Question
		{
			get{ return this.question; }
			set{ this.question = value; }
		}

		//=================================================================
		public string Answer
		{
			get{ return this.answer; }
			set{ this.answer = value; }
		}
		
		//=================================================================
		public double TimeLapsed
		{
			get { return this.timeLapsed; }
			set{ this.timeLapsed = value; }
		}

		//=================================================================
		public int Iteration
		{
			get { return this.iteration; }
			set { this.iteration = value; }
		}
		
		//=================================================================
		public string Title
		{
			get { return this.title; }
			set { this.title = value; }
		}

		//=================================================================
		public DateTime RevisionDate
		{
			get { return this.revisionDate; }
		}

		//=================================================================
		public string Group
		{
			get { return this.group; }
			set { this.group = value; }
		}

		//=================================================================
		public void StartTimer()
		{
			this.startTime = DateTime.Now;
		}
		
		//=================================================================
		public void StopTimer()
		{
			// Overwrites any earlier end time, so each StopTimer call measures from the most
			// recent StartTimer.
			this.endTime = DateTime.Now;
		
			CalculateTimeLapsed();
		}

		//=================================================================
		private void CalculateTimeLapsed()
		{
			TimeSpan span = (this.endTime - this.startTime);

			// The cast truncates, so 2.9 seconds becomes 2 and 0.4 seconds becomes 0.
			this.timeLapsed = (int)span.TotalSeconds;

			// A gap under one second gives 0, and it is raised to 1 when the end time's seconds
			// field is non-zero: ending at 10:00:05.2 gives 1, while ending at 10:00:00.3 stays 0.
			if(timeLapsed==0)
			{
				if(endTime.TimeOfDay.Seconds>0)
					timeLapsed = 1;
			}
		}
	}
}
