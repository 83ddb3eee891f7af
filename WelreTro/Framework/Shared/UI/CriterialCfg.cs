/*
 * Configures a criteria panel: CriterialCfg holds the CriterialItemCfg entries together with
 * layout, mode and height settings, and each item describes one input field. Setters normalise
 * values as they arrive: field names are uppercased, item widths are clamped and rounded, the
 * panel height has a floor, and a JSON selection source becomes SelectItems.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace WelreTro.Framework.Shared.UI
{
    public class CriterialItemCfg
    {

        private string _fieldName;
        [JsonProperty("F")]
        public string FieldName { get { return _fieldName; } set { _fieldName = value.ToUpper(); } }
        private int _width = 50;
        private static int MinWidth { get { return 50; } }
        [JsonProperty("W")]
        public int Width
        {
            get { return _width; }
            set
            {
                // Clamps to at least 50, then rounds to the nearest 10 using Math.Round's default
                // to-even midpoints: 20 gives 50, 73 gives 70, 85 gives 80, and 95 gives 100.
                _width = (MinWidth > value) ? MinWidth : value;
                _width = (int)System.Math.Round(_width / 10.0) * 10;
            }
        }
        [JsonProperty("Vi")]
        public string Vietnamese { get; set; } = "";
        [JsonProperty("En")]
        public string English { get; set; } = "";
        [JsonProperty("FT")]
        public ParameterType FieldType { get; set; } = ParameterType.String;
        [JsonProperty("Ck")]
        public bool CheckedOnStart { get; set; } = false;
        [JsonProperty("U")]
        public bool IsUppercase { get; set; } = false;

        [JsonProperty("Fmt")]
        public string Format { get; set; } = "";
        /// <summary>
        /// No JsonProperty, so it is serialized under its own name.
        /// </summary>
        public string DefaultValue { get; set; } = "";
        private string _selectionSource = "";
        [JsonIgnore]
        public string SelectionSource
        {
            get { return _selectionSource; }
            set
            {
                _selectionSource = value;
                // Same rule as ColumnDef.SelectionSource: non-query text is parsed as JSON
                // SelectItems and the source is cleared.
                if (!string.IsNullOrEmpty(_selectionSource) &&
                    !_selectionSource.ToLower().Contains("select"))
                {
                    SelectItems = Newtonsoft.Json.JsonConvert.DeserializeObject<SelectItem[]>(_selectionSource);
                    _selectionSource = "";
                }
            }
        }
        [JsonProperty("Si")]
        public SelectItem[] SelectItems { get; set; } = new SelectItem[0];

        [JsonProperty("S")]
        public bool Sorted { get; set; } = false;
        [JsonProperty("A")]
        public bool Asc { get; set; } = false;


    }
    public enum ConfigMode
    {
        Simple, Query
    }
    public class CriterialCfg
    {
        [JsonProperty("H")]
        public int MaxHeight
        {
            get { return _maxHeight; }
            // Values under 35 are raised to 35; the 200 default is set on the field and bypasses
            // this setter.
            set { _maxHeight = (MinHeight > value) ? MinHeight : value; }
        }
        private int _maxHeight = 200;
        public static int MinHeight { get { return 35; } }
        [JsonProperty("N")]
        public string Name { get; set; } = "";
        [JsonProperty("M")]
        public ConfigMode Mode { get; set; } = ConfigMode.Query;
        [JsonProperty("V")]
        public bool IsVertical { get; set; } = false;
        /// <summary>
        /// No initializer, so this stays null until assigned.
        /// </summary>
        [JsonProperty("C")]
        public CriterialItemCfg[] Criterias { get; set; }

        [JsonProperty("LRTCri")]
        public bool LRTEnabled { get; set; } = false;
    }
}
