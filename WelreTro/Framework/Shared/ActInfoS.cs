/*
 * Extends ActInfS with an EncryptInput flag; both copy constructors take it over when the source
 * has one, and otherwise it stays false.
 */
using System.Text.Json.Serialization;

namespace WelreTro.Framework.Shared
{
    public class ActInfoS : ActInfS
    {
        public ActInfoS()
        {
        }

        public ActInfoS(ActInf act, int requestId = -1, bool exactOrder = false) : base(act, requestId, exactOrder)
        {
            if (act is ActInfo o)
            {
                this.EncryptInput = o.EncryptInput;
            }
        }

        public ActInfoS(ActInfS act, int requestId = -1) : base(act, requestId)
        {
            if (act is ActInfoS s)
            {
                this.EncryptInput = s.EncryptInput;
            }
        }

        /// <summary>
        /// Left out of JSON, so it is neither written nor read there and a deserialized instance
        /// keeps false.
        /// </summary>
        [JsonIgnore]
        public bool EncryptInput { get; set; }
    }
}
