/*
 * Grid column settings serialized with short JSON names; SelectionSource is set-side input that is
 * not serialized and may be turned into SelectItems.
 */
using Newtonsoft.Json;
using System;

namespace WelreTro.Framework.Shared.UI
{
    public class ColumnDef
    {
        [JsonProperty("F")]
        public string FieldName { get; set; } = "";
        [JsonProperty("Vi")]
        public string Vietnamese { get; set; } = "";
        [JsonProperty("En")]
        public string English { get; set; }

        [JsonProperty("D")]
        public string DisplaySettings { get; set; } = "";
        [JsonProperty("V")]
        public bool Visible { get; set; } = true;
        [JsonProperty("Ck")]
        public bool CheckColumn { get; set; } = false;
        [JsonProperty("W")]
        public int Width { get; set; } = 100;
        [JsonProperty("Fs")]
        public string FormatString { get; set; } = "";
        [JsonProperty("Ft")]
        public string FormatType { get; set; } = "None";
        [JsonIgnore]
        public string SelectionSource
        {
            get { return _selectionSource; }
            set
            {
                _selectionSource = value;
                // A non-empty value without the word select, in any case, is taken as a JSON array
                // of SelectItem, stored in SelectItems and then cleared, so only query-like text
                // stays here; e.g. [{"V":"A","En":"Active"}] yields one item and an empty source.
                // Malformed JSON throws from the setter.
                if (!string.IsNullOrEmpty(_selectionSource) &&
                    !_selectionSource.ToLower().Contains("select"))
                {
                    SelectItems = Newtonsoft.Json.JsonConvert.DeserializeObject<SelectItem[]>(_selectionSource);
                    _selectionSource = "";
                }
            }
        }
        private string _selectionSource = "";

        [JsonProperty("Si")]
        public SelectItem[] SelectItems { get; set; } = new SelectItem[0];
        [JsonProperty("S")]
        public string Summaries { get; set; } = "";

    }
}
