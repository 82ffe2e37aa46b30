/*
 * Checks the static CurrentSession: folder setters that create missing folders and refuse paths
 * that cannot become folders, the details of the running process, and the name-value
 * SessionProperties store. The folder tests assign the shared static folders, so any later test in
 * the same process sees the values they leave behind.
 */
using System;
using System.Diagnostics;
using System.IO;
using Talrilia.BrabeLor.Session;
using Xunit;

namespace Talrilia.BrabeLor.Tests
{
	/// <summary>
	///     Tests of the session folders, process details and session properties.
	/// </summary>
	public class CurrentSessionTests
	{
		#region Folders

		[Fact]
		public void FolderSettersCreateMissingFolders()
		{
			// A fresh GUID in each name makes sure the folders do not exist yet, so the
			// Directory.Exists checks show the setters made them.
			string output   = Path.Combine(Path.GetTempPath(), "brabelor-out-" + Guid.NewGuid().ToString("N"));
			string settings = Path.Combine(Path.GetTempPath(), "brabelor-set-" + Guid.NewGuid().ToString("N"));

			CurrentSession.ApplicationOutputFolder   = output;
			CurrentSession.ApplicationSettingsFolder = settings;

			// The setter is expected to store the path with a backslash added at its end.
			Assert.Equal(output + @"\", CurrentSession.ApplicationOutputFolder);
			Assert.Equal(settings + @"\", CurrentSession.ApplicationSettingsFolder);
			Assert.True(Directory.Exists(output));
			Assert.True(Directory.Exists(settings));
		}

		[Fact]
		public void FolderSettersKeepOldValueWhenFolderCannotBeMade()
		{
			// GetTempFileName makes a real file, so a path beneath it can never become a folder;
			// the setters must keep their old values instead of throwing.
			string file = Path.GetTempFileName();
			string outputBefore   = CurrentSession.ApplicationOutputFolder;
			string settingsBefore = CurrentSession.ApplicationSettingsFolder;

			CurrentSession.ApplicationOutputFolder   = Path.Combine(file, "sub");
			CurrentSession.ApplicationSettingsFolder = Path.Combine(file, "sub");

			Assert.Equal(outputBefore, CurrentSession.ApplicationOutputFolder);
			Assert.Equal(settingsBefore, CurrentSession.ApplicationSettingsFolder);
		}

		#endregion

		#region Process and Properties

		[Fact]
		public void ExecutingProcessIsTheCurrentOne()
		{
			Process current = Process.GetCurrentProcess();

			// Compared against the process this test runs in.
			Assert.Equal(current.Id, CurrentSession.ExecutingProcessId);
			Assert.Equal(current.ProcessName, CurrentSession.ExecutingProcessName);
			Assert.NotEqual(IntPtr.Zero, CurrentSession.ExecutingProcessHandle);
		}

		[Fact]
		public void SessionPropertiesAreSetOverwrittenAndRead()
		{
			string name = "brabelor-" + Guid.NewGuid().ToString("N");

			// The second set uses a different value type under the same name and must replace the
			// first value rather than add a second entry.
			CurrentSession.SessionProperties.SetPropertyValue(name, 1);
			CurrentSession.SessionProperties.SetPropertyValue(name, "two");

			Assert.Equal("two", CurrentSession.SessionProperties.GetPropertyValue(name));
			// An unknown name reads back as null instead of throwing.
			Assert.Null(CurrentSession.SessionProperties.GetPropertyValue(name + "-missing"));
		}

		#endregion
	}
}
