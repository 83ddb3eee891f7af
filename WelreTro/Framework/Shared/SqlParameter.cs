/*
 * Request payload naming a query by Key, with structured filters and sorters, raw WHERE and ORDER
 * BY text, and a list of input strings. Collections start empty and strings blank, so a new
 * instance has no nulls.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;

namespace WelreTro.Framework.Shared
{
    public class SqlParameter
    {
        [JsonProperty("K")]
        public string Key { get; set; } = "";
        [JsonProperty("W")]
        public List<FilterParameter> Where { get; set; } = new List<FilterParameter>();
        [JsonProperty("OW")]
        public string WhereClause { get; set; } = "";
        [JsonProperty("OO")]
        public string OrderByClause { get; set; } = "";
        [JsonProperty("S")]
        public List<SorterParameter> Sort { get; set; } = new List<SorterParameter>();
        [JsonProperty("I")]
        public List<string> Input { get; set; } = new List<string>();
    }
}
