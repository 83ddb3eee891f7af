using Newtonsoft.Json;

namespace WelreTro.Framework.Shared
{
    /// <summary>
    /// A single filter condition: the field, the comparison and the value.
    /// </summary>
    public class FilterParameter
    {
        [JsonProperty("F")]
        public string FieldName { get; set; }
        [JsonProperty("O")]
        public string Operator { get; set; }
        [JsonProperty("V")]
        public string Value { get; set; }
    }
}
