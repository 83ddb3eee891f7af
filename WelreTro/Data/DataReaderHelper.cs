using CsvHelper;
using CsvHelper.Configuration;
using CsvHelper.Configuration.Attributes;
using WelreTro.Utils;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;

namespace WelreTro.Data
{
    /// <summary>
    /// Static Helper class for convert DataReader and DataTable to Array of Objects asynchronously
    /// or sync, with optimise converting for different values.
    /// </summary>
    public static class DataReaderHelper
	{
		/// <summary>
		/// Convert DataTable to a List<T>, conversion optimized to do it once a time
		/// </summary>
		/// <typeparam name="T">Result class for transform rows</typeparam>
		/// <param name="table">DataTable for convert to</param>
		/// <returns>List of converted objects</returns>
		public static List<T> FromDataTable<T>(DataTable table) where T : new()
		{
			// The reader is never disposed here; it reads the table's rows in column order, so
			// column names map to properties exactly as for a database reader.
			var rd = table.CreateDataReader();
			return
				  FromReader<T>(rd, null);
		}

		/// <summary>
		/// Convert DataTable to a List<T>, conversion optimized to do it once a time
		/// </summary>
		/// <typeparam name="T">Result class for transform rows</typeparam>
		/// <param name="table">DataTable for convert to</param>
		/// <returns>List of converted objects</returns>
		public static async Task<List<T>> FromDataTableAsync<T>(DataTable table) where T : new()
        {
			var rd = table.CreateDataReader();
			return
				  await FromReaderAsync<T>(rd, null);
		}

        #region conversion functions
		private static Object _ToInt64(object src) => Convert.ToInt64(src);
		private static Object _ToDouble(object src) => Convert.ToDouble(src);
		private static Object _ToDecimal(object src) => Convert.ToDecimal(src);
		private static Object _ToInt32(object src) => Convert.ToInt32(src);
		private static Object _ToSingle(object src) => Convert.ToSingle(src);
		private static Object _ToDateTime(object src) => Convert.ToDateTime(src);
		private static Object _ToBoolean(object src) => Convert.ToBoolean(src);
		private static Object _ToBytes(object src) => src as byte[];
		private static Object _ToString(object src) => src.ToString();
        #endregion

        /// <summary>
        /// Helper for accepting configurations of reading reader values
        /// </summary>
        public class FRCCfg
        {
		    public int Idx { get; set; }
		    public ConvertFunctionDelegated Convert { get; set; }
        }

		/// <summary>
		/// Delagate for function convert a object to specific property type
		/// </summary>
		/// <param name="src">Source obj for conversion</param>
		/// <returns>Converter obj</returns>
        public delegate Object ConvertFunctionDelegated(object src);

		private static object _accessFlag = new object ();

        /// <summary>
        /// Get array of configiration of DataReader reading process to fill object
        /// </summary>
        /// <typeparam name="T">Result object type</typeparam>
        /// <param name="dr">DataReader</param>
        /// <exception cref="Exception">Null query result!</exception>
        public static FRCCfg[] GetFRCfg<T>(DbDataReader dr)
        {
            if (dr == null || dr.FieldCount == 0) throw new Exception("Null query result!");

            var type = typeof(T);
            return GetFRCfg(dr, type);
        }

        /// <summary>
        /// Get array of configiration of DataReader reading process to fill object
        /// </summary>
        /// <param name="dr">DataReader</param>
        /// <param name="type">Result object type</param>
        /// <exception cref="Exception">Null query result!</exception>
        public static FRCCfg[] GetFRCfg(DbDataReader dr, Type type)
        {
			if (dr == null || dr.FieldCount == 0) throw new Exception("Null query result!");

			var tName = type.ToString();
			var ckey = "FR$" + tName;
			for (int i = 0; i < dr.FieldCount; i++) ckey += "$" + dr.GetName(i);

			// Column mapping is cached per type name and column list, so a query with a different
			// column order or set gets its own indexes.
			var cfgs = (FRCCfg[])Cache.Get(ckey);
			if (cfgs == null)
			{
				lock (_accessFlag)
				{
					// Checked again under the lock so only one thread builds and stores the
					// mapping for a type.
					cfgs = (FRCCfg[])Cache.Get(ckey);

					if (cfgs == null || cfgs.Length == 0)
					{
						// Column names are matched without underscores and in lower case, so
						// "USER_ID" fills a property named UserId. Two columns that reduce to the
						// same name make Add throw.
						var rdrFields = new Dictionary<string, int>();
						for (int i = 0; i < dr.FieldCount; i++)
                            rdrFields.Add(dr.GetName(i).Replace("_", "").ToLower(), i);

						var fRC = new List<FRCCfg>();

						var idx = -1;
						var pInfos = type.GetProperties();
						// One entry is added per public property, in GetProperties order, so the
						// array index lines up with the property index used in ObjectFromReader;
						// unmatched or read-only properties get Idx -1 to keep that alignment.
						foreach (var p in pInfos)
                        {
							if (rdrFields.TryGetValue(p.Name.ToLower(), out idx) && p.CanWrite)
							{
								ConvertFunctionDelegated func;
								Type subType;
								// For a generic property such as Nullable<int> the first type
								// argument picks the converter, so int? uses the Int32 conversion.
								if (p.PropertyType.IsGenericType) subType = p.PropertyType.GetGenericArguments()[0];
								else subType = p.PropertyType;

								if (subType == typeof(Int64)) func = _ToInt64;
								else if (subType == typeof(Double)) func = _ToDouble;
								else if (subType == typeof(Decimal)) func = _ToDecimal;
								else if (subType == typeof(Int32)) func = _ToInt32;
								else if (subType == typeof(Single)) func = _ToSingle;
								else if (subType == typeof(DateTime)) func = _ToDateTime;
								else if (subType == typeof(Boolean)) func = _ToBoolean;
								else if (p.PropertyType == typeof(byte[])) func = _ToBytes;
								else func = _ToString;

								fRC.Add(new FRCCfg() { Idx = idx, Convert = func });
							} else fRC.Add(new FRCCfg() { Idx = -1 });
						}

						// A type with no public properties produces an empty array, which is not
						// cached and is returned empty.
						if (fRC.Count > 0)
						{
						    cfgs = fRC.ToArray();
                            Cache.Set(ckey, cfgs);
						}
					}
				}
			}
            return cfgs; 
        }

		#region FromReader

		/// <summary>
		/// Convert DataReader to a List<T>, conversion optimized to do it for first time, when finish first conversion of the first object in result
		/// saved conversion values for all next rows, for optimise converting process, after conversion you should close DataReader
		/// </summary>
		/// <typeparam name="T">Result class of reader rows</typeparam>
		/// <param name="dr">Result DataReader for convert</param>
		/// <returns>List of converted objects</returns>
		public static List<T> FromReader<T>(DbDataReader dr, FRCCfg[] cfgs = null) where T : new()
        {
			// The async version runs on a pool thread and is waited on, so callers on a thread
			// with a synchronization context do not wait on a continuation that needs that same
			// thread.
			return Task.Run(async () => await FromReaderAsync<T>(dr, cfgs)).GetAwaiter().GetResult();
		}

        /// <summary>
        /// Convert DataReader to a List<T>, conversion optimized to do it for first time, when finish first conversion of the first object in result
        /// saved conversion values for all next rows, for optimise converting process, after conversion you should close DataReader
        /// </summary>
        /// <typeparam name="T">Result class of reader rows</typeparam>
        /// <param name="dr">Result DataReader for convert</param>
        /// <returns>Task Result: List of converted objects</returns>
        public static async Task<List<T>> FromReaderAsync<T>(DbDataReader dr, FRCCfg[] cfgs = null) where T : new()
        {
            // A null or field-less reader yields an empty list rather than an exception; GetFRCfg
            // is not reached in that case.
            if (dr == null || dr.FieldCount == 0) return new List<T>();

			if (cfgs == null) cfgs = GetFRCfg<T>(dr);

			var rsl = new List<T>();
			var type = typeof(T);
			// Reading stops at the end of the current result set; further result sets are left on
			// the reader.
			if (dr.HasRows)
            {
				while (await dr.ReadAsync())
                {
					rsl.Add((T)ObjectFromReader(dr, type, cfgs));
                }
            }
            
			return rsl;
		}

		/// <summary>
		/// Convert current DatReader row to defined object type
		/// </summary>
		/// <typeparam name="T">Result object type</typeparam>
		/// <param name="dr">DataReader</param>
		/// <param name="cfgs">Closure configuration array from method GetFRCfg</param>
		/// <returns></returns>
		public static T ObjectFromReader<T>(DbDataReader dr, FRCCfg[] cfgs) where T : new()
		{
			if (dr == null || dr.FieldCount == 0 || cfgs == null || cfgs.Length == 0) return default(T);

			var type = typeof(T);
            return (T)ObjectFromReader(dr, type, cfgs);
		}

		/// <summary>
		/// Convert current DatReader row to defined object type
		/// </summary>
		/// <typeparam name="T">Result object type</typeparam>
		/// <param name="dr">DataReader</param>
		/// <exception cref="Exception">Null query!</exception>
		public static T ObjectFromReader<T>(DbDataReader dr) where T : new()
		{
			return ObjectFromReader<T>(dr, GetFRCfg<T>(dr));
		}

		/// <summary>
		/// Convert current DatReader row to defined object type
		/// </summary>
		/// <param name="dr">DataReader</param>
		/// <param name="type">Result object type</param>
		public static Object ObjectFromReader(DbDataReader dr, Type type)
		{
			return ObjectFromReader(dr, type, GetFRCfg(dr, type));
		}

        /// <summary>
        /// Convert current DatReader row to defined object type
        /// </summary>
        /// <param name="dr">DataReader</param>
        /// <param name="type">Result object type</param>
        /// <param name="cfgs">Closure configuration array from method GetFRCfg</param>
        /// <returns></returns>
        public static Object ObjectFromReader(DbDataReader dr, Type type, FRCCfg[] cfgs)
        {
            // With no usable mapping a default instance is returned, so callers always get an
            // object, never null.
            if (dr == null || dr.FieldCount == 0 || cfgs == null || cfgs.Length == 0) return Activator.CreateInstance(type);
			
			var result = Activator.CreateInstance(type);
			var pInfos = type.GetProperties();

			object newValue;
			for (int i = 0; i < cfgs.Length; i++)
            {
				var cfg = cfgs[i];
				if (cfg.Idx < 0) continue;

				// Relies on type.GetProperties returning the same order as when the mapping was
				// built.
				var pInfo = pInfos[i];


				// A DBNull leaves string properties as "" and every other property unchanged, so
				// its default or constructor value remains.
				if (dr.IsDBNull(cfg.Idx))
					if (pInfo.PropertyType == typeof(string)) newValue = "";
					else newValue = null;
				else
				{
					var objVal = dr.GetValue(cfg.Idx);
					// A value already of the exact property type is assigned as is; otherwise the
					// cached converter runs, which throws on values Convert cannot handle.
					if (objVal.GetType() == pInfo.PropertyType) newValue = objVal;
					else newValue = cfg.Convert(objVal);
				}
                
				if (newValue != null)
					pInfo.SetValue(result, newValue);
			}

            return result;
        }

        #endregion

        #region  CsvFromArray
        /// <summary>
        /// Convert any List array to Csv string
        /// </summary>
        /// <typeparam name="T">Type of records in CSV</typeparam>
        /// <param name="array">List for convert into CSV</param>
        /// <param name="headerType">Export header: none, names, names and types</param>
        /// <returns>CSV string</returns>
        public static string GetCsvFromArray<T>(IList<T> array, CsvHeaderType headerType = CsvHeaderType.Name)
		{
			return Task.Run(async () => await GetCsvFromArrayAsync<T>(array, headerType)).GetAwaiter().GetResult();
		}

		/// <summary>
		/// Convert any List array to Csv string
		/// </summary>
		/// <typeparam name="T">Type of records in CSV</typeparam>
		/// <param name="array">List for convert into CSV</param>
		/// <param name="headerType">Export header: none, names, names and types</param>
		/// <returns>CSV string</returns>
		public static async Task<string> GetCsvFromArrayAsync<T>(IList<T> array, CsvHeaderType headerType = CsvHeaderType.Name)
		{
			using (var stringWriter = new StringWriter())
			{
				// The writer is built with the invariant culture; doubles, floats and decimals are
				// also pinned to the en-US culture and dates to a seconds-precision ISO-like
				// format, so exported text does not depend on the server locale.
				using (var csv = new CsvWriter(stringWriter, CultureInfo.InvariantCulture, false))
				{
                    // With Cults
					csv.Context.TypeConverterOptionsCache.GetOptions<DateTime>().Formats = new string[] { "yyyy-MM-ddTHH:mm:ss" };
					csv.Context.TypeConverterOptionsCache.GetOptions<double>().CultureInfo = LocalizeHelper.EnUS;
					csv.Context.TypeConverterOptionsCache.GetOptions<float>().CultureInfo = LocalizeHelper.EnUS;
				    csv.Context.TypeConverterOptionsCache.GetOptions<decimal>().CultureInfo = LocalizeHelper.EnUS;

					var type = typeof(T);
					var recordsCount = 0;

                    if (headerType != CsvHeaderType.None)
                    {
						csv.WriteHeader<T>();
						// recordsCount counts header lines too, so the first data row starts a new
						// line after a header but not when there is no header.
						recordsCount++;
						if (headerType == CsvHeaderType.NameAndType)
                        {
							await csv.NextRecordAsync();

							var propList = type.GetProperties();
							foreach (var prop in propList)
							{
								// Properties marked with CsvHelper's Ignore attribute are skipped
								// so the type line has the same columns as the header written by
								// WriteHeader.
								if (Attribute.GetCustomAttribute(prop, typeof(CsvHelper.Configuration.Attributes.IgnoreAttribute)) is IgnoreAttribute) continue;
								csv.WriteField(prop.PropertyType.Name);
							}
							recordsCount++;
						}
					}

					foreach (var r in array)
					{
						if (recordsCount > 0)
                        {
							await csv.NextRecordAsync();
						}

						csv.WriteRecord(r);

						recordsCount++;
					}
					// Both writers are flushed before reading the string, otherwise buffered
					// fields would be missing from the result.
					await csv.FlushAsync();
					await stringWriter.FlushAsync();

					return stringWriter.ToString();
				}
			}
		}

		#endregion

		#region CsvFromReader

		/// <summary>
		/// Convert DataReader files to CSV format string
		/// </summary>
		/// <param name="dr">DataReader</param>
		/// <param name="headerType">Export header: none, names, names and types</param>
		/// <returns>CSV string</returns>
		public static string GetCsvFromReader(DbDataReader dr, CsvHeaderType headerType = CsvHeaderType.Name)
		{
			return Task.Run(async () => await GetCsvFromReaderAsync(dr, headerType)).GetAwaiter().GetResult();
		}

		/// <summary>
		/// Convert DataReader files to CSV format string
		/// </summary>
		/// <param name="dr">DataReader</param>
		/// <param name="headerType">Export header: none, names, names and types</param>
		/// <returns>CSV string</returns>
		public static async Task<string> GetCsvFromReaderAsync(DbDataReader dr, CsvHeaderType headerType = CsvHeaderType.Name)
		{
			// A null or field-less reader exports as an empty string, with no header.
			if (dr == null || dr.FieldCount == 0) return string.Empty;

			using (var stringWriter = new StringWriter())
			{
				using (var csv = new CsvWriter(stringWriter, CultureInfo.InvariantCulture, false))
				{
					// With Cults
					csv.Context.TypeConverterOptionsCache.GetOptions<DateTime>().Formats = new string[] { "yyyy-MM-ddTHH:mm:ss" };
					csv.Context.TypeConverterOptionsCache.GetOptions<double>().CultureInfo = LocalizeHelper.EnUS;
					csv.Context.TypeConverterOptionsCache.GetOptions<float>().CultureInfo = LocalizeHelper.EnUS;
					csv.Context.TypeConverterOptionsCache.GetOptions<decimal>().CultureInfo = LocalizeHelper.EnUS;

					if (headerType != CsvHeaderType.None)
					{
						for (var i = 0; i < dr.FieldCount; i++)
						{
							csv.WriteField(dr.GetName(i));
						}

						if (headerType == CsvHeaderType.NameAndType)
						{
							await csv.NextRecordAsync();

							for (var i = 0; i < dr.FieldCount; i++)
							{
								Type ftype = dr.GetFieldType(i);
								// Single columns are reported as Double in the type line, so a
								// table read back from this CSV uses Double for them.
								if (ftype == typeof(Single)) ftype = typeof(Double); 
								csv.WriteField(ftype.Name);
							}
						}
					}

					var recordsCount = 0;
					while (await dr.ReadAsync())
					{
						// With a header, every row starts on a new line; without one, only rows
						// after the first do, so the output has no leading blank line.
						if (recordsCount > 0 && headerType == CsvHeaderType.None || headerType != CsvHeaderType.None)
							await csv.NextRecordAsync();

						for (int i = 0; i < dr.FieldCount; i++)
						{
							// DBNull is written as an empty field, which GetDataTableFromCsvAsync
							// reads back as DBNull.
							csv.WriteField(dr.IsDBNull(i) ? "": dr.GetValue(i));
						}
						recordsCount++;
					}

					await csv.FlushAsync();
					await stringWriter.FlushAsync();

					return stringWriter.ToString();
				}
			}
		}

		#endregion

		#region DataTable from CSV

		/// <summary>
		/// Convert CSV/Text to DataTable, with auto detecting for data types from csv 
		/// </summary>
		/// <param name="textReader">Stream with CSV file content</param>
		/// <param name="mapIntToLong">Replace Int32 type by Int64 type in recognizing columns</param>
		public static DataTable GetDataTableFromCsv(TextReader textReader, bool mapIntToLong = false)
		{
			// The short overloads assume the second line holds type names, as written with
			// CsvHeaderType.NameAndType.
			return GetDataTableFromCsv(textReader, mapIntToLong, true);
		}

        /// <summary>
        /// Convert CSV/Text to DataTable, with auto detecting for data types from csv 
        /// </summary>
        /// <param name="textReader">Stream with CSV file content</param>
        /// <param name="mapIntToLong">Replace Int32 type by Int64 type in recognizing columns</param>
        public static async Task<DataTable> GetDataTableFromCsvAsync(TextReader textReader, bool mapIntToLong = false)
        {
            return await GetDataTableFromCsvAsync(textReader, mapIntToLong, true);
        }

        /// <summary>
        /// Convert CSV/Text to DataTable, with auto detecting for data types from csv 
        /// </summary>
        /// <param name="textReader">Stream with CSV file content</param>
        /// <param name="mapIntToLong">Replace Int32 type by Int64 type in recognizing columns</param>
        /// <param name="hasTypeRecord">First record after header contain data type information</param>
        public static DataTable GetDataTableFromCsv(TextReader textReader, bool mapIntToLong, bool hasTypeRecord)
		{
			return Task.Run(async () => await GetDataTableFromCsvAsync(textReader, mapIntToLong, hasTypeRecord)).GetAwaiter().GetResult();
		}

		/// <summary>
		/// Convert CSV/Text to DataTable, with auto detecting for data types from csv 
		/// </summary>
		/// <param name="textReader">Stream with CSV file content</param>
		/// <param name="mapIntToLong">Replace Int32 type by Int64 type in recognizing columns</param>
		/// <param name="hasTypeRecord">First record after header contain data type information</param>
		public static async Task<DataTable> GetDataTableFromCsvAsync(TextReader textReader, bool mapIntToLong, bool hasTypeRecord)
		{
			// The table is disposed when the method returns; DataTable disposal leaves its columns
			// and rows usable, so the returned table can still be read.
			using (var dt = new DataTable("Data"))
			{
				// Creating reader and Dispose it
				using (var csv = new CsvReader(textReader, CultureInfo.InvariantCulture, false))
				{
					// With Cults
					csv.Context.TypeConverterOptionsCache.GetOptions<DateTime>().Formats = new string[] { "yyyy-MM-ddTHH:mm:ss" };
					csv.Context.TypeConverterOptionsCache.GetOptions<double>().CultureInfo = LocalizeHelper.EnUS;
					csv.Context.TypeConverterOptionsCache.GetOptions<float>().CultureInfo = LocalizeHelper.EnUS;
					csv.Context.TypeConverterOptionsCache.GetOptions<decimal>().CultureInfo = LocalizeHelper.EnUS;

					// Read headers and records
					if (await csv.ReadAsync() && csv.ReadHeader())
					{
						var header = csv.HeaderRecord;
						var types = new List<Type>();
						var isTypeRecord = hasTypeRecord;

						// Without a type line every column is typed as string.
						if (!hasTypeRecord) 
							for (int i = 0; i < header.Length; i++)
							{
								Type type = typeof(string);
								dt.Columns.Add(header[i], type);
								types.Add(type);
							}

						while (await csv.ReadAsync())
						{
							// Get types in second record
							if (isTypeRecord)
							{
								for (int i = 0; i < header.Length; i++)
								{
									// Type names are resolved in the System namespace, e.g.
									// "Int32" becomes System.Int32; a name that does not resolve
									// gives a string column, as without a type line.
									var fullTypeName = "System." + csv.GetField(i);

									// Any type name containing "int" in any case is mapped, e.g.
									// Int16, Int32, UInt32 and Int64 all become System.Int64.
									if (mapIntToLong && fullTypeName.IndexOf("int", StringComparison.OrdinalIgnoreCase) >= 0)
									{
										fullTypeName = "System.Int64";
									}

									Type type = Type.GetType(fullTypeName) ?? typeof(string);

									dt.Columns.Add(header[i], type);
									types.Add(type);
								}

								isTypeRecord = false;
								continue;
							}

							// Fill an array with data, and add array to datatable
							var row = dt.NewRow();
							for (int i = 0; i < header.Length; i++)
							{
								// Empty fields become DBNull; others are parsed into the column
								// type with the culture and date format set above.
								row[i] = String.IsNullOrEmpty(csv[i]) ? DBNull.Value : csv.GetField(types[i], i);
							}
							dt.Rows.Add(row);
						}
					}
					return dt;
				}
			}
		}

        #endregion

        /// <summary>
        /// Get DataTable from IDataReader with needs columns and tableName
        /// </summary>
        /// <param name="reader">IDataReader with data</param>
        /// <param name="tableName">Table name</param>
        /// <returns>DataTable</returns>
		public static async Task<DataTable> GetDataTableFromReaderAsync(DbDataReader reader, string tableName = "Data")
		{
			DataTable dataTable = new DataTable(tableName);
			for (int i = 0; i < reader.FieldCount; i++)
			{
				// Columns take the reader's names and field types, so duplicate column names in
				// the query make Add throw.
				dataTable.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
			}

			while (await reader.ReadAsync())
			{
				DataRow row = dataTable.NewRow();
				for (int i = 0; i < reader.FieldCount; i++)
				{
					// DBNull is stored explicitly, so columns of value types stay null rather than
					// getting a default.
					row[i] = await reader.IsDBNullAsync(i) ? DBNull.Value : reader.GetValue(i);
				}
				dataTable.Rows.Add(row);
			}
			return dataTable;
		}
	}
}
