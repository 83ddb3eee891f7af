/*
 * Typed name-value pair: the value travels as a string in SValue, and the Value getter converts it
 * according to FieldType, so the implicit cast to NVP hands over a typed object. ToString renders
 * Name(FieldType)=SValue, e.g. AMOUNT(Int)=12.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using WelreTro.Utils;
using System;
using System.Globalization;
using System.Text;

namespace WelreTro.Framework.Shared
{
    public class TNVP
    {
        public override string ToString()
        {
            return new StringBuilder(Name).Append('(').Append(FieldType).Append(')').Append('=').Append(SValue).ToString();
        }

        [JsonIgnore]
        public object Value
        {
            get
            {
                object rs;
                switch (FieldType)
                {
                    case ParameterType.Int:
                        // Empty input maps to the sentinel -1 as a long instead of failing;
                        // non-numeric text throws from long.Parse.
                        if (string.IsNullOrEmpty(SValue))
                            rs = -1L;
                        else
                            rs = long.Parse(SValue);
                        break;
                    case ParameterType.Double:
                        if (string.IsNullOrEmpty(SValue))
                            rs = -1D;
                        else
                            rs = double.Parse(SValue, LocalizeHelper.EnUSNumberFormatInfo);
                        break;
                    case ParameterType.Date:
                    case ParameterType.DateTime:
                        if (string.IsNullOrEmpty(SValue))
                            rs = DateTime.MinValue;
                        else
                        {
                            string sValue = SValue;
                            // Date values longer than the date format are cut to its length,
                            // dropping any trailing part; DateTime values shorter than the
                            // datetime format are right-padded with '0' so missing trailing digits
                            // become zeros, before an exact invariant-culture parse.
                            if (FieldType == ParameterType.Date && sValue.Length > ConvertHelper.JDateFormat.Length)
                                sValue = SValue.Substring(0, ConvertHelper.JDateFormat.Length);
                            else if (FieldType == ParameterType.DateTime && sValue.Length < ConvertHelper.JDateTimeFormat.Length)
                                sValue = SValue.PadRight(ConvertHelper.JDateTimeFormat.Length, '0');
                            rs = DateTime.ParseExact(sValue, FieldType == ParameterType.Date ? ConvertHelper.JDateFormat : ConvertHelper.JDateTimeFormat, CultureInfo.InvariantCulture);
                        }
                        break;
                    // Bool, String and every other unlisted type return the raw string
                    // unconverted.
                    default:
                        rs = SValue;
                        break;
                }
                return rs;
            }
        }


        public static  implicit operator NVP(TNVP tnv)
        {
            // Conversion runs here, so parse errors in SValue surface at the cast.
            return new NVP() { Name = tnv.Name, Value = tnv.Value };
        }
        [JsonProperty("F")]
        public ParameterType FieldType { get; set; } = ParameterType.String;
        [JsonProperty("N")]
        public string Name { get; set; } = "";
        [JsonProperty("S")]
        public string SValue { get; set; } = "";

    }
}
