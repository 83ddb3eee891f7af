/*
 * Menu tree node with captions, icon bytes, a linked function and config, and the object and right
 * it needs. ImagePath is one static folder shared by every item, and setting ImageFile reads the
 * icon from that folder into Image, so the folder has to be set first. The copy constructor copies
 * the item's own settings and shares the same Image array, but copies neither SubItems nor
 * ImageFile.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace WelreTro.Framework.Shared.UI
{
    public class MenuItem
    {
        public MenuItem() { }
        public MenuItem(MenuItem itm)
        {
            Vietnamese = itm.Vietnamese;
            English = itm.English;
            Image = itm.Image;
            Linked = itm.Linked;
            BeginGroup = itm.BeginGroup;
            Function = itm.Function;
            Config = itm.Config;
            SubConfig = itm.SubConfig;
            ObjectId = itm.ObjectId;
            RequiredRight = itm.RequiredRight;
            Property = itm.Property;
            LRTEnabled = itm.LRTEnabled;
        }
        private static string _imagePath = "";
        [JsonIgnore]
        public static string ImagePath
        {
            get
            {
                return _imagePath;
            }
            set
            {
                // A trailing backslash is appended when missing, e.g. icons becomes icons\; the
                // value must be non-null for EndsWith.
                _imagePath = value;
                if (!_imagePath.EndsWith(@"\"))
                    _imagePath = _imagePath + @"\";
            }
        }

        [JsonProperty("Vi")]
        public string Vietnamese { get; set; }
        [JsonProperty("En")]
        public string English { get; set; }
        /// <summary>
        /// Json.NET serializes this as a base64 string, while ImageFile is ignored, so only the
        /// bytes travel.
        /// </summary>
        [JsonProperty("Img")]
        public byte[] Image { get; set; }
        [JsonIgnore]
        public string ImageFile
        {
            set
            {
                _imageFile = value;
                // The path is joined at set time; if no file exists there, Image keeps its
                // previous bytes.
                if (System.IO.File.Exists(_imagePath + _imageFile))
                    Image = System.IO.File.ReadAllBytes(_imagePath + _imageFile);

            }
            get { return _imageFile; }
        }
        [JsonProperty("Lnk")]
        public bool Linked { get; set; } = false;
        [JsonProperty("BG")]
        public bool BeginGroup { get; set; } = false;
        private string _imageFile = "";
        [JsonProperty("Prop")]
        public string Property { get; set; }
        [JsonProperty("Subs")]
        public MenuItem[] SubItems { get; set; }
        [JsonProperty("Fnc")]
        public string Function { get; set; }
        [JsonProperty("Cfg")]
        public string Config { set; get; }
        [JsonProperty("SCfg")]
        public string SubConfig { get; set; }
        [JsonProperty("Oi")]
        public long ObjectId { set; get; } = 0L;
        [JsonProperty("R")]
        public RightOnObject RequiredRight { set; get; } = RightOnObject.CanNone;
        [JsonProperty("LRTMenu")]
        public bool LRTEnabled { get; set; } = false;
    }
}
