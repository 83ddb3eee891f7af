/*
 * Grid configuration with abbreviated JSON names. Its defaults turn on command buttons, export,
 * refresh, JSON data and automatic column width, and leave paging off.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace WelreTro.Framework.Shared.UI
{
    public class GridCfg
    {
        [JsonProperty("n")]
        public string Name { get; set; } = "";
        [JsonProperty("scb")]
        public bool ShowCommandButtons { get; set; } = true;
        [JsonProperty("sb")]
        public bool ShowButtons { get; set; } = true;
        [JsonProperty("e")]
        public bool Exportable { get; set; } = true;
        [JsonProperty("js")]
        public bool IsJsonData { get; set; } = true;
        [JsonProperty("r")]
        public bool Refreshable { get; set; } = true;
        [JsonProperty("p")]
        public bool Paging { get; set; } = false;
        [JsonProperty("qw")]
        public bool ColumnAutoWidth { get; set; } = true;
        /// <summary>
        /// Default conditional row colouring: each entry pairs a BackColor given as an R,G,B string
        /// with an Expression on [STATUS_CODE]. DELETED rows get 255,147,163; PENDING and UPDATING
        /// get 127,255,212; GW_WAIT_SETT, GW_CREATED, GW_SENDING and GW_SENT get 255,255,206; the
        /// cancelled, error, failed and rejected states get 255,106,106. The doubled backslash
        /// leaves a backslash before each inner quote of the single-quoted expressions.
        /// </summary>
        [JsonProperty("f")]
        public string Formats { get; set; } = "[{BackColor: '255,147,163', Expression: '[STATUS_CODE]=\\'DELETED\\''},{BackColor:'127,255,212',Expression:'[STATUS_CODE]=\\'PENDING\\''},{BackColor:'127,255,212',Expression:'[STATUS_CODE]=\\'UPDATING\\''},{BackColor:'255,255,206',Expression:'[STATUS_CODE]=\\'GW_WAIT_SETT\\''},{ BackColor: '255,255,206',Expression: '[STATUS_CODE]=\\'GW_CREATED\\''},{ BackColor: '255,255,206',Expression: '[STATUS_CODE]=\\'GW_SENDING\\''},{ BackColor: '255,255,206',Expression: '[STATUS_CODE]=\\'GW_SENT\\''},{ BackColor: '255,106,106',Expression: '[STATUS_CODE]=\\'CANCELLED\\''},{ BackColor: '255,106,106',Expression: '[STATUS_CODE]=\\'GW_CANCELLED\\''},{ BackColor: '255,106,106',Expression: '[STATUS_CODE]=\\'GW_ERROR\\''},{ BackColor: '255,106,106',Expression: '[STATUS_CODE]=\\'GW_FAILED\\''},{ BackColor: '255,106,106',Expression: '[STATUS_CODE]=\\'GW_REJECTED\\''}]";
        [JsonProperty("C")]
        public ColumnDef[] Columns { get; set; } = new ColumnDef[0];
        [JsonProperty("B")]
        public ButtonDef[] Buttons { get; set; } = new ButtonDef[0];
        [JsonProperty("d")]
        public string DoubleClickFunction { get; set; } = "";
        [JsonProperty("pf")]
        public string PivotFieldName { get; set; }
        /// <summary>
        /// A file-name template carrying a {PivotValue} token; PivotFieldName has no default and is
        /// null until set.
        /// </summary>
        [JsonProperty("cn")]
        public string CsvName { get; set; } = "File_{PivotValue}.csv";
        [JsonProperty("uc")]
        public bool UseCustomCsvExport { get; set; } = false;
        [JsonProperty("LRTGrd")]
        public bool LRTEnabled { get; set; } = false;
    }
}
