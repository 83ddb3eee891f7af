/*
 * One sort key: a field name and whether ordering is ascending.
 */
using Newtonsoft.Json;

namespace WelreTro.Framework.Shared
{
    public class SorterParameter
    {
        [JsonProperty("F")]
        public string FieldName { get; set; }
        [JsonProperty("A")]
        public bool Asc { get; set; }
    }
}
