/*
 * Models file uploads: FileUploadDef describes a target table with its typed fields, buttons and
 * optional validation function, and FileUploadDetail carries one uploaded file with its CSV
 * content. JSON names are shortened to one or two letters. FileUploadDetail parses CsvData into a
 * DataTable only on first use of InternalData and derives RowsCount from that table.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using WelreTro.Framework.Shared.UI;

namespace WelreTro.Framework.Shared
{
    public class FileUploadDef
    {
        [JsonProperty("T")]
        public string TableName { get; set; }
        [JsonProperty("V")]
        public string Vietnamese { get; set; }
        [JsonProperty("E")]
        public string English { get; set; }
        [JsonProperty("O")]
        public long ObjectId { get; set; }
        [JsonProperty("F")]
        public FileUploadFieldDef[] Fields { get; set; }
        [JsonProperty("B")]
        public ButtonDef[] Buttons { get; set; }
        /// <summary>
        /// Excluded from JSON, so serialization neither writes nor reads it.
        /// </summary>
        [JsonIgnore]
        public string AfterCreationFunction { get; set; } = null;
        [JsonProperty("VF")]
        public string ValidateFunction { get; set; } = null;
    }

    public class FileUploadFieldDef
    {
        [JsonProperty("F")]
        public string FieldName { get; set; }
        [JsonProperty("T")]
        public ParameterType Type { get; set; } = ParameterType.String;
        [JsonProperty("N")]
        public bool Nullable { get; set; } = false;
    }

    public class FileUploadDetail
    {

        [JsonProperty("T")]
        public string TableName { get; set; }
        [JsonProperty("F")]
        public string FileName { get; set; }
        [JsonProperty("S")]
        public int FileSize { get; set; }
        /// <summary>
        /// Reading this triggers the lazy CSV parse; it yields 0 while CsvData is empty.
        /// </summary>
        [JsonIgnore]
        public int RowsCount { get { if (InternalData != null) return InternalData.Rows.Count; else return 0; } }
        [JsonProperty("N")]
        public string Note { get; set; }
        [JsonProperty("I")]
        public System.DateTime InsertedDate { get; set; }
        [JsonProperty("SC")]
        public string StatusCode { get; set; }
        [JsonProperty("U")]
        public string UserName { get; set; }
        /// <summary>
        /// Without JsonProperty, this and FileData are serialized under their own property names.
        /// </summary>
        public string CsvData { get; set; } = string.Empty;
        [JsonProperty("FI")]
        public long FileId { get; set; }

        public string FileData { get; set; }
        [JsonProperty("TR")]
        public bool HasTypeRecord { set;get; } = true;
        private System.Data.DataTable _internalData = null;
        [JsonIgnore]
        public System.Data.DataTable InternalData
        {
            get
            {
                // Parsed once and cached: changing CsvData or HasTypeRecord after the first parse
                // has no effect, while an empty CsvData leaves the cache null so a later value is
                // still picked up.
                if (_internalData == null && !string.IsNullOrEmpty(CsvData))
                {
                    _internalData = WelreTro.Data.DataReaderHelper.GetDataTableFromCsv(new System.IO.StringReader(CsvData),true,HasTypeRecord);                     
                }
                return _internalData;
            }
        }
    }
}
