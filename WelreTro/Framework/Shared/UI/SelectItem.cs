/*
 * Selectable option with a value and two captions; each caption getter falls back to the other
 * when its own is empty, e.g. setting only English "Active" makes Vietnamese return "Active" as
 * well.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace WelreTro.Framework.Shared.UI
{
    public class SelectItem
    {
        private string _vietnamese = "";
        private string _english = "";
        [JsonProperty("Vi")]
        public string Vietnamese { get { return (string.IsNullOrEmpty(_vietnamese)) ? _english : _vietnamese; } set { _vietnamese = value; } }
        [JsonProperty("En")]
        public string English { get { return (string.IsNullOrEmpty(_english)) ? _vietnamese : _english; } set { _english = value; } }
        [JsonProperty("V")]
        public string Value { get; set; } = "";
    }
}
