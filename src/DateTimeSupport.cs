using System;

namespace Talrilia.BrabeLor
{
	/// <summary>
	///		General Date/Time functions
	/// </summary>
	public class DateTimeSupport
	{
		/// <summary>
		///     Generates a timestamp string.
		/// </summary>
		/// <param name="dateTime">
		///     The date/time to turn into a timestamp.
		/// </param>
		/// <param name="dateOnly">
		///     If set to TRUE it will return the date portion ONLY.  If set to FALSE
		///     the function will return the date and time.  This option is useful
		///     if you need a timestamp for filenames, for example.
		/// </param>
		public static string GenerateTimestamp(DateTime dateTime, bool dateOnly)
		{			
			//get the year
			string dtStr = String.Format("{0}",      dateTime.Year);

			//get the month, add leading zero
			dtStr +=        String.Format("{0:D2}",  dateTime.Month); //	MM02

			//get the day, add leading zero
			dtStr +=        String.Format("{0:D2}",  dateTime.Day);   //	DD02

			// The date part is always eight digits, e.g. 2024-03-05 09:07:03.045 gives "20240305"
			// or "20240305090703045"; the fixed widths keep the strings sorting in time order.
			if (! dateOnly)
			{	
				//get the hour, add leading zero
				dtStr +=        String.Format("{0:D2}",  dateTime.Hour);  //	hh02
			
				//get the minute, add leading zero
				dtStr +=        String.Format("{0:D2}",  dateTime.Minute);  //	mm02
			
				//get the second, add leading zero
				dtStr +=        String.Format("{0:D2}",  dateTime.Second); //	ss02

				//get the millisecond, add leading zero
				dtStr +=        String.Format("{0:D3}",  dateTime.Millisecond); //	ff03
			}

			//return the result
			return dtStr;

		}
	}
}
