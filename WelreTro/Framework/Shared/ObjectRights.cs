/*
 * Pairs an object's id and code with an integer rights value under one-letter JSON names; ToString
 * gives e.g. "ObjectId=7, ObjectCode=INV, Rights =3".
 */
using Newtonsoft.Json;

namespace WelreTro.Framework.Shared
{
    public class ObjectRights
    {
        public override string ToString()
        {
            return "ObjectId=" + ObjectId.ToString() + ", ObjectCode=" + ObjectCode + ", Rights =" + Rights.ToString();
        }

        [JsonProperty("R")]
        public int Rights { get; set; } = 0;
        [JsonProperty("I")]
        public long ObjectId { get; set; } = 0L;
        [JsonProperty("C")]
        public string ObjectCode { get; set; } = "";
    }
}
