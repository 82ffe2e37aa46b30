using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;		// use imageformat...
using System.IO;

namespace Talrilia.BrabeLor
{
	/// <summary>
	///		General String support functions
	/// </summary>
	public class StringSupport
	{
        public static string GenerateUniqueID()
        {
		    // Seeded by the current millisecond, which the timestamp already holds, so the suffix
		    // adds little spread and two calls in the same millisecond give the same ID.
		    Random random = new Random(DateTime.Now.Millisecond);
			return string.Format(
                "{0}{1:D3}",
			    DateTimeSupport.GenerateTimestamp(
                    DateTime.Now,
                    false),
				random.Next(1000));
        }

		/// <summary>
		/// Gets the value of the identified argument.  For example: if args
		/// contains text:  "option1 value1 option2 value2" and the 
		/// argument is "option2" then the function will return "value2."
		/// </summary>
		public static string GetArgumentValue(string[] args, string argument)
		{
			//make sure we should be here
			if (args == null)                       { return ""; }
			// Matching ignores case and uses the first hit; an option given as the last element
			// has no value and is skipped.
			if (string.IsNullOrEmpty(argument))     { return ""; }

			//walk the args list...
			for (int i=0; i < args.Length; i++)
			{
				//look for the argument (and we have to have one greater offset in the array)
				if (!string.IsNullOrEmpty(args[i]) && (String.Compare(args[i], argument, true) == 0) && (i < (args.Length - 1)))
				{
					//return the argument value
					return args[i + 1];
				}
			}

			//if we got this far, then no they didn't supply what we're looking for...
			return "";

		}

		/// <summary>
		///		Determines if the provided argument exists.
		/// </summary>
		public static bool HasArgument(string[] args, string argument)
		{
			//make sure we should be here
			if (args == null)                       { return false;	}
			// Compares whole elements ignoring case, so "-a" does not match "-all".
			if (args.Length == 0)                   { return false;	}
			if (string.IsNullOrEmpty(argument))     { return false;	}

			//search for the value
			foreach (string currentValue in args)
				if (string.Compare(currentValue, argument, true) == 0)
					return true;

			//we didn't find it
			return false;
		}

		/// <summary>
		///		AddLeadingZero - appends a '0' to the front of an 
		///		integer value if it is less than 10.
		/// </summary>
		public static string AddLeadingZero(int value)
		{
			// Any negative value collapses to "00"; values of 100 and up are not trimmed, e.g. 7
			// gives "07" and 123 gives "123".
			if (value < 0)
				return "00";

			return string.Format("{0}{1}", ((value < 10) ? "0" : ""), value);
		}

		/// <summary>
		/// Determines if the specified string represents a valid integer
		/// </summary>
		public static bool IsValidInt32(string value)
		{
			// Null converts to 0 and counts as valid; text that is not a number or lies outside
			// the Int32 range gives false.
			try                 { Convert.ToInt32(value); }
			catch               { return false; }
			return true;
		}

		/// <summary>
		/// Returns the specified array list as a string array.
		/// </summary>
		public static string[] ArrayListToStringArray(ArrayList arrayList)
		{
			// A null list throws here; an element that fails to convert becomes an empty string
			// instead of stopping the copy.
			string[]	strArray	= new string[arrayList.Count];
			int			nIndex		= 0;

			string		currentValue;
			foreach (object data in arrayList)
			{
				//reset the current storage value
				currentValue = string.Empty;

				//attempt to convert the value to a string
				try                     { currentValue =  System.Convert.ToString(data); }
				catch {}

				//assign the value
				strArray[nIndex++] = currentValue;
			}

			//return the string array to the destination
			return strArray;
		}


		/// <summary>
		///     SeperateString - Returns an array of strings parsed by
		///     the seperator string value.
		/// </summary>
		public static string[]	SeperateStrings(string input, string seperator)
		{
			ArrayList	parsedValues = new ArrayList(0);

			// Empty input or separator gives an empty array rather than one empty element.
			if (string.IsNullOrEmpty(input) || string.IsNullOrEmpty(seperator))
				return ArrayListToStringArray(parsedValues);

			int		nIndex;
			// Each pass takes the text before the next separator, so "a,,b" gives "a", "", "b" and
			// a trailing separator yields a final empty string.
			while (true)
			{
                //find the seperator...
				nIndex = input.IndexOf(seperator);

                //if not found, assume we're at the end of the list
                if (nIndex < 0)
					nIndex = input.Length;

                //add this string copy to the output list
                parsedValues.Add(input.Substring(0,nIndex));

                //make sure we're not at the end of the string list
				if (nIndex == input.Length)
					break;

                //remove the current value from the input list
                input = input.Substring((nIndex + seperator.Length), (input.Length - nIndex - seperator.Length));
            }

			// Always at least one element once input and separator are non-empty.
			return ArrayListToStringArray(parsedValues);
		}


		/// <summary>
		///     Converts an image object to a base 64 string.
		/// </summary>
		public static string ImageToBase64(Image image, ImageFormat imageFormat)
		{
			// The bytes are in whatever format the caller names, which decides how the string must
			// be read back.
			using (MemoryStream ms = new MemoryStream())
			{
				//save the image to the stream
				image.Save(ms, imageFormat);

				//convert the memory stream to an array
				var imageBytes = ms.ToArray();

				//convert the byte array to base 64
				var base64String = Convert.ToBase64String(imageBytes);

				//return the string to the caller
				return base64String;
			}
		}

		/// <summary>
		///     Converts a base 64 string to an image object.
		/// </summary>
		public static Image Base64ToImage(string base64String)
		{
			//convert the string to an array
			var bytes = Convert.FromBase64String(base64String);

			//create a memory stream from the data
			MemoryStream ms = new MemoryStream(bytes, 0, bytes.Length);

			//write the data to the memory stream
			ms.Write(bytes, 0, bytes.Length);

			//return the memory stream as an image
			return Image.FromStream(ms, true);
		}
	}
}
