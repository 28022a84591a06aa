/*
 * Two static helpers: one copies a list of objects into a DataTable, the other wraps a string in
 * single quotes.
 */
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.Eventing.Reader;
using System.Reflection;
using PlanBuilderDAL;

namespace PlanBuilderBRL
{
    public class ConvertUtil
    {
		/*
		 * Function signature for converting list to data table
		 */
		public static DataTable ListToDataTable<T>(List<T> list)
		{
			DataTable dt = new DataTable();

			// Columns follow the public properties of typeof(T), so properties found only on
			// subclasses of list items are left out.
			foreach (PropertyInfo info in typeof(T).GetProperties())
			{
				dt.Columns.Add(new DataColumn(info.Name, info.PropertyType));
			}
			foreach (T t in list)
			{
				DataRow row = dt.NewRow();
				foreach (PropertyInfo info in typeof(T).GetProperties())
				{
					row[info.Name] = info.GetValue(t, null);
				}
				dt.Rows.Add(row);
			}
			return dt;
		}

		/// <summary>
		/// A null value gives two quote marks.
		/// </summary>
		public static string QuoteIt(string value)
		{
			return "'" + value + "'";
		}
	}
}
