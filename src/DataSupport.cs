using System.Data;
using System.Data.OleDb;

namespace Talrilia.BrabeLor
{	
	/// <summary>
	///     Data access support functions.
	/// </summary>
	public class DataSupport
	{
		#region Public Static Members

		/// <summary>
		///     Appends the contents of the second table into the first.  This assumes the 
		///     tables have the same field name structure.
		/// </summary>
		public static DataTable AppendTable(ref DataTable firstTable, DataTable secondTable)
		{
			// A null on either side returns null and leaves the first table unchanged.
			if (firstTable == null) return null;
			if (secondTable == null) return null;

			//add the columns to the first table as needed
			foreach (DataColumn column in secondTable.Columns)
				if (firstTable.Columns[column.ColumnName] == null)
					firstTable.Columns.Add(column.ColumnName, column.DataType);

			//walk the data rows and build a result set
			foreach (DataRow data in secondTable.Rows)
			{
				//create new row in the first table
				DataRow newRow = firstTable.NewRow();

				//walk the columns and add them to the new row
				foreach (DataColumn column in secondTable.Columns)
					newRow[column.ColumnName] = data[column.ColumnName];

				//add the new row to the first table
				firstTable.Rows.Add(newRow);
			}

			// Columns missing from the first table are added with the second table's type; values
			// in columns only the first table has stay at their defaults, and a type clash between
			// same-named columns throws during the copy.
			return firstTable;
		}

		#endregion
	}


	/// <summary>
	///     Known Data Operation Identifiers.  These should be used in stored
	///     procedures and with the database objects in this code base when
	///     DataOperation objects are required by the developer.
	/// </summary>
	public enum DataOperation
	{
		/// <summary>
		/// The numbers are fixed because stored procedures use them, so keep existing values when
		/// adding members.
		/// </summary>
		View   = 0,
		Edit   = 1,
		Create = 2,
		Delete = 3,
	}
}
