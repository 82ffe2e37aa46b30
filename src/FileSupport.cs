using System;
using System.IO;

namespace Talrilia.BrabeLor
{
	/// <summary>
	///		General File support functions
	/// </summary>
	public class FileSupport
	{
		/// <summary>
		/// Return a string version of the CRLF
		/// </summary>
		public static string CRLF
		{
			// Built on each access; the result is always the two characters carriage return then
			// line feed.
			get { return String.Format("{0}{1}", Convert.ToChar(13), Convert.ToChar(10)); }
		}

		/// <summary>
		///     Generates a new file path optionally containing the timestamp.
		/// </summary>
		/// <param name="filePath">
		///     The original file path.
		/// </param>
		/// <param name="dateOnly">
		///     TRUE  = date only;
		///     FALSE = date + time;
		/// </param>
		public static string CreateTimestampFilePath(
			string filePath,
			bool   dateOnly)
		{
			// The stamp comes from the local clock, so two calls within the same millisecond give
			// the same path.
			return CreateTimestampFilePath(
				filePath,
				DateTime.Now,
				dateOnly);
		}

		/// <summary>
		///     Generates a new file path optionally containing the timestamp.
		/// </summary>
		/// <param name="filePath">
		///     The original file path.
		/// </param>
		/// <param name="dateTime">
		///     The date/time to use.
		/// </param>
		/// <param name="dateOnly">
		///     TRUE  = date only;
		///     FALSE = date + time;
		/// </param>
		public static string CreateTimestampFilePath(
			string    filePath,
			DateTime  dateTime,
			bool      dateOnly)
		{
			//make sure the file path is valid
			if (string.IsNullOrEmpty(filePath)) { return null; }
			
			//get the file extension
			string extension = Path.GetExtension(filePath);

			//get the base path
			string baseFilePath = filePath.Substring(0, filePath.Length - extension.Length);

			// The stamp goes between the base path and the extension, e.g. "c:\logs\run.txt" with
			// date only on 5 March 2024 gives "c:\logs\run20240305.txt".
			string dtStr = DateTimeSupport.GenerateTimestamp(dateTime, dateOnly);

			//add the timestamp to the new file path
			return string.Format("{0}{1}{2}", baseFilePath, dtStr, extension);
		}


	}
}
