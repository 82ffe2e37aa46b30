/*
 * Checks the DataSupport, DateTimeSupport, FileSupport and StringSupport helpers with fixed
 * inputs. Most timestamp cases use the shared Stamp, so the expected text is known in advance. A
 * few cases depend on the current time and build their expected stamp with GenerateTimestamp
 * itself.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

namespace Talrilia.BrabeLor.Tests
{
	/// <summary>
	///     Tests of the data, date/time, file and string support functions.
	/// </summary>
	public class SupportTests
	{
		/// <summary>
		/// Every part is a single digit or short, so the expected text shows the padding: month 3
		/// becomes 03, and 45 milliseconds becomes 045.
		/// </summary>
		private static readonly DateTime Stamp = new DateTime(2024, 3, 5, 9, 7, 3, 45);

		#region DataSupport

		[Fact]
		public void AppendTableAddsMissingColumnsAndRows()
		{
			DataTable first = new DataTable();
			first.Columns.Add("Name", typeof(string));
			first.Rows.Add("one");

			DataTable second = new DataTable();
			second.Columns.Add("Name", typeof(string));
			second.Columns.Add("Count", typeof(int));
			second.Rows.Add("two", 2);

			// The columns of the second table that the first lacks are added to the first table,
			// which is changed in place and returned.
			DataTable result = DataSupport.AppendTable(ref first, second);

			Assert.Same(first, result);
			Assert.Equal(2, result.Rows.Count);
			Assert.Equal("two", result.Rows[1]["Name"]);
			Assert.Equal(2, result.Rows[1]["Count"]);
			// The row that was there before the new column was added reads DBNull in that column.
			Assert.Equal(DBNull.Value, result.Rows[0]["Count"]);
		}

		[Fact]
		public void AppendTableGivesNullForANullTable()
		{
			DataTable none = null;
			DataTable table = new DataTable();
			table.Columns.Add("Name", typeof(string));

			// A null on either side gives null, and the other table is left without rows.
			Assert.Null(DataSupport.AppendTable(ref none, table));
			Assert.Null(DataSupport.AppendTable(ref table, null));
			Assert.Empty(table.Rows);
		}

		#endregion

		#region DateTimeSupport and FileSupport

		[Fact]
		public void GenerateTimestampGivesDateOrDateAndTime()
		{
			Assert.Equal("20240305", DateTimeSupport.GenerateTimestamp(Stamp, true));
			Assert.Equal("20240305090703045", DateTimeSupport.GenerateTimestamp(Stamp, false));
		}

		[Fact]
		public void CreateTimestampFilePathPutsStampBeforeExtension()
		{
			// The stamp goes in just before the extension, or is appended when there is none, and
			// an empty path gives null.
			Assert.Equal("logs/run20240305.txt", FileSupport.CreateTimestampFilePath("logs/run.txt", Stamp, true));
			Assert.Equal("run20240305090703045", FileSupport.CreateTimestampFilePath("run", Stamp, false));
			Assert.Null(FileSupport.CreateTimestampFilePath("", Stamp, true));

			string today = DateTimeSupport.GenerateTimestamp(DateTime.Now, true);
			// The two-argument overload stamps with the current time.
			Assert.Equal("out" + today + ".csv", FileSupport.CreateTimestampFilePath("out.csv", true));
			Assert.Equal("\r\n", FileSupport.CRLF);
		}

		#endregion

		#region StringSupport

		[Fact]
		public void GenerateUniqueIDIsTimestampAndThreeDigits()
		{
			string id = StringSupport.GenerateUniqueID();

			Assert.Equal(20, id.Length);
			Assert.Matches("^[0-9]+$", id);
			// Only the date-only prefix, the length of 20 and the digits-only form are checked.
			Assert.StartsWith(DateTimeSupport.GenerateTimestamp(DateTime.Now, true), id);
		}

		[Fact]
		public void ArgumentsAreFoundIgnoringCase()
		{
			// A value is the element after its flag, so "-last", the final element, has no value.
			string[] args = { "-out", "folder", "-Items", "a,b", "-last" };

			Assert.Equal("a,b", StringSupport.GetArgumentValue(args, "-ITEMS"));
			Assert.Equal("", StringSupport.GetArgumentValue(args, "-last"));
			Assert.Equal("", StringSupport.GetArgumentValue(args, "-none"));
			Assert.True(StringSupport.HasArgument(args, "-LAST"));
			// Matching is on the whole argument, so "-l" is not found through "-last".
			Assert.False(StringSupport.HasArgument(args, "-l"));
			Assert.False(StringSupport.HasArgument(null, "-out"));
		}

		[Fact]
		public void AddLeadingZeroPadsSmallValues()
		{
			Assert.Equal("07", StringSupport.AddLeadingZero(7));
			Assert.Equal("123", StringSupport.AddLeadingZero(123));
			// Values under 10 get one leading zero, which turns -5 into "00".
			Assert.Equal("00", StringSupport.AddLeadingZero(-5));
		}

		[Fact]
		public void IsValidInt32AcceptsOnlyInt32Text()
		{
			Assert.True(StringSupport.IsValidInt32("-42"));
			Assert.False(StringSupport.IsValidInt32("abc"));
			// 3000000000 is above Int32.MaxValue (2147483647), so the text is rejected even though
			// it holds only digits.
			Assert.False(StringSupport.IsValidInt32("3000000000"));
		}

		[Fact]
		public void SeperateStringsKeepsEmptyItems()
		{
			// Two separators in a row give an empty item between them, and a trailing separator
			// gives an empty last item.
			Assert.Equal(new[] { "a", "", "b" }, StringSupport.SeperateStrings("a::::b", "::"));
			Assert.Equal(new[] { "a", "" }, StringSupport.SeperateStrings("a,", ","));
			// Empty input gives no items, not one empty item.
			Assert.Empty(StringSupport.SeperateStrings("", ","));
			// A null entry becomes "", and other entries are turned into their text.
			Assert.Equal(new[] { "1", "", "x" }, StringSupport.ArrayListToStringArray(new ArrayList { 1, null, "x" }));
		}

		[Fact]
		public void ImageRoundTripsThroughBase64()
		{
			Color colour = Color.FromArgb(255, 200, 10, 30);
			using (Bitmap bitmap = new Bitmap(2, 2))
			{
				bitmap.SetPixel(1, 0, colour);

				string base64 = StringSupport.ImageToBase64(bitmap, ImageFormat.Png);
				using (Bitmap image = (Bitmap)StringSupport.Base64ToImage(base64))
				{
					Assert.Equal(2, image.Width);
					// PNG is lossless, so the one changed pixel must come back with exactly the
					// same ARGB value.
					Assert.Equal(colour.ToArgb(), image.GetPixel(1, 0).ToArgb());
				}
			}
		}

		#endregion
	}
}
