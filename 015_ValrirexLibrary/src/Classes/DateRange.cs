/*
 * Pairs a start and end time; Span, their difference in minutes, is set only by the two-argument
 * constructor, and Inside includes the start but not the end.
 */
using System;


namespace Valrirex.Library.Classes
{
	public class DateRange
	{
		public DateTime StartDate { get; set; }
		public DateTime EndDate { get; set; }
		public double Span { get; private set; }

		public DateRange() { }
		public DateRange(DateTime startDate, DateTime endDate)
		{
			StartDate = startDate;
			EndDate = endDate;
			Span = EndDate.Subtract(StartDate).TotalMinutes;
		}

		public Boolean Inside(DateTime dateToCheck)
		{
			return dateToCheck >= StartDate && dateToCheck < EndDate;
		}
	}
}
