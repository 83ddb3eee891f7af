/*
 * Describes a UI button: the function it runs plus an optional sub-function, captions in two
 * languages, an enable condition, a width, and the object and right it needs. When unset, it is 70
 * wide and requires CanInsert.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace WelreTro.Framework.Shared.UI
{
    public class ButtonDef
    {
        [JsonProperty("F")]
        public string Function { get; set; }
        [JsonProperty("V")]
        public string Vietnamese { get; set; } = "";
        [JsonProperty("E")]
        public string English { get; set; } = "";
        [JsonProperty("C")]
        public string EnableCondition { get; set; } = "";
        [JsonProperty("N")]
        public string Name { get; set; } = "";
        [JsonProperty("W")]
        public int Width { get; set; } = 70;
        [JsonProperty("O")]
        public int ObjectId { get; set; } = 0;
        [JsonProperty("R")]
        public RightOnObject RequiredRight { get; set; } = RightOnObject.CanInsert;
        [JsonProperty("SF")]
        public string SubFunction { set; get; } = string.Empty;
    }
}
