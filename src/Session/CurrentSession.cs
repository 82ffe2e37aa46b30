using System;
using System.Diagnostics;

namespace Talrilia.BrabeLor.Session
{

	/// <summary>
	/// Contains session items
	/// </summary>
	public class CurrentSession
	{
		#region Private Property Members

		/// <summary>
		/// Defaults hold until a setter succeeds; both are static, so every caller in the process
		/// shares them.
		/// </summary>
		private static string               _applicationOutputFolder   = System.IO.Path.GetTempPath();
		/// <summary>
		/// Taken once when the class is first used, so a later change of the current directory does
		/// not move this default.
		/// </summary>
		private static string               _applicationSettingsFolder = Environment.CurrentDirectory;
		private static SessionProperties    _sessionProperties         = new SessionProperties();
		/// <summary>
		/// Kept for the whole process, so the handle it owns stays open while callers use it.
		/// </summary>
		private static Process              _executingProcess          = System.Diagnostics.Process.GetCurrentProcess();

		#endregion

		#region Public Property Members

		/// <summary>
		///     Used by executables and proc invokes to set a base output folder
		///     should output files be required by product functionality.
		/// </summary>
		public static string ApplicationOutputFolder
		{
			get { return _applicationOutputFolder; }
			// An empty string throws on the index check and null throws too; a backslash is
			// appended so callers can concatenate file names directly.
			set
			{
                // correct for valid path ending
                if (value[value.Length - 1] != '\\')        { value += @"\"; }

                // see if we need to create the folder
                if (! System.IO.Directory.Exists(value))
				{
					//try to create the new folder
					try                     { System.IO.Directory.CreateDirectory(value); }
					catch                   { return; }	// failed to create        
				}

                // assign the new value.
				_applicationOutputFolder = value;
			}
		}

		/// <summary>
		///     Used by executables and proc invokes to set a base settings folder
		///     should settings files be required by product functionality.
		/// </summary>
		public static string ApplicationSettingsFolder
		{
			get { return _applicationSettingsFolder; }
			// Same rules as the output folder: if the folder cannot be created, the value is
			// dropped silently and the old folder stays.
			set
			{
                // correct for valid path ending
                if (value[value.Length - 1] != '\\')        { value += @"\"; }

                // see if we need to create the folder
                if (! System.IO.Directory.Exists(value))
				{
					//try to create the new folder
					try                     { System.IO.Directory.CreateDirectory(value); }
					catch                   { return; }	// failed to create        
				}

                // assign the new value.
				_applicationSettingsFolder = value;
			}
		}

		/// <summary>
		///     Returns the current process name
		/// </summary>
		public static string ExecutingProcessName
		{
			get { return System.Diagnostics.Process.GetCurrentProcess().ProcessName; }
		}

		/// <summary>
		///     Returns the current process id
		/// </summary>
		public static int ExecutingProcessId
		{
			get { return System.Diagnostics.Process.GetCurrentProcess().Id; }
		}

        /// <summary>
        ///     Returns the current process handle
        /// </summary>
        public static IntPtr ExecutingProcessHandle  
		{
			// The handle of the Process object the session keeps, so it is not closed when a
			// discarded object is collected.
			get { return _executingProcess.Handle; }
		}

		/// <summary>
		/// Returns the instance of the Session Properties container
		/// </summary>
		public static SessionProperties SessionProperties
		{
			get { return _sessionProperties; }
		}

		#endregion
	} // end Class Declaration


	/// <summary>
	/// Session properties container
	/// </summary>
	public class SessionProperties
	{
		#region Private Properties

		/// <summary>
		/// Keys follow Hashtable rules, so a null property name throws and names are
		/// case-sensitive.
		/// </summary>
		private System.Collections.Hashtable  _propertyTable = new System.Collections.Hashtable();

		#endregion

		#region Constructor
		internal SessionProperties() { }
		#endregion

		#region Public Methods

		/// <summary>
		/// Adds a new name or overwrites the existing value; setting null keeps the key present.
		/// </summary>
		public void     SetPropertyValue(string propertyName, object propertyValue)
		{
			if (_propertyTable.ContainsKey(propertyName))
			{
				_propertyTable[propertyName] = propertyValue;
				return;
			}

			_propertyTable.Add(propertyName, propertyValue);
		}
		/// <summary>
		/// A missing name and a stored null both return null, so callers cannot tell them apart.
		/// </summary>
		public object   GetPropertyValue(string propertyName)
		{
			// just check the name since the value may be null.
			if (!_propertyTable.ContainsKey(propertyName))
				return null;

			return _propertyTable[propertyName];
		}
		#endregion

	} // end Class Declaration
}
