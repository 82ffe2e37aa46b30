using System;
using System.IO;
using Talrilia.BrabeLor.Session;

namespace Talrilia.BrabeLor.Example
{
	/// <summary>
	///     Writes the items given with -items, one a line, to a file stamped with
	///     today's date in the output folder given with -out (or the default one).
	/// </summary>
	public class Program
	{
		public static void Main(string[] args)
		{
			//use the output folder the caller named, if any (made absolute, which Mono's path mapping needs)
			if (StringSupport.HasArgument(args, "-out"))
				CurrentSession.ApplicationOutputFolder = Path.GetFullPath(StringSupport.GetArgumentValue(args, "-out"));

			//split the items on commas
			string[] items = StringSupport.SeperateStrings(StringSupport.GetArgumentValue(args, "-items"), ",");

			//stamp the file name with today's date
			string filePath = FileSupport.CreateTimestampFilePath(CurrentSession.ApplicationOutputFolder + "items.txt", true);

			//write the items, one a line, and tell where they went
			File.WriteAllText(filePath, string.Join(FileSupport.CRLF, items));
			Console.WriteLine(filePath);
		}
	}
}
