/*
 * Start and end time pair built from both ends or from one end and a duration; unlike
 * DateRange.Inside, Contains includes both endpoints.
 */
using System;

namespace Valrirex.Library.Classes
{
	class TimePeriod
	{
		public TimePeriod(DateTime Start, DateTime End)
		{
			this.StartDate = Start;
			this.EndDate = End;
		}

		public TimePeriod(DateTime Start, TimeSpan ts)
		{
			this.StartDate = Start;
			this.EndDate = Start + ts;
		}

		public TimePeriod(TimeSpan ts, DateTime End)
		{
			// An end of 10:00 with a 2-hour span gives a start of 08:00.
			this.StartDate = End - ts;
			this.EndDate = End;
		}

		public DateTime StartDate { get; set; }
		public DateTime EndDate { get; set; }

		public TimeSpan GetTimeSpan
		{
			get
			{
				return EndDate - StartDate;
			}
		}

		public bool ContainsNow()
		{
			return this.Contains(DateTime.Now);
		}

		public bool Contains(DateTime dateTime)
		{
			return dateTime >= this.StartDate && dateTime <= this.EndDate;
		}
	}
}
