/*
 * Turns objects into compact text and back: lists and single objects of a type are encoded as
 * separator-delimited strings, matching JavaScript parser source is generated, and two objects are
 * compared to yield a sparse string of changed fields. Per-property settings are built by
 * reflection into FieldEncode (encoding and parsers) and FieldComparision (diffs), read through
 * Cache with a double-checked lock on _accessFlag. Records are split by "#", fields by "|", and a
 * field may carry an explicit "n^" position prefix. In Compress mode, numbers and dates after the
 * first record are written as differences, which the array parser adds back. Field numbers are
 * positions among non-ignored properties in GetProperties order, and scripts that call
 * DataParser.rk need GetParserHeader's script to run first.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Text;

using WelreTro.Utils;

namespace WelreTro.Data
{
    /// <summary>
    /// 数据解析辅助工具
    /// 用于数据的编码和解码以及比较
    /// </summary>
    public static class DataParserHelper
    {
        /// <summary>
        /// 默认域分隔符
        /// </summary>
        public const string FIELD_SEPERATOR = "|";

        /// <summary>
        /// 默认可视为0的分隔符
        /// </summary>
        public const string RECORD_SEPERATOR = "#";

        /// <summary>
        /// 默认键值对分隔符
        /// </summary>
        public const string PAIR_SEPERATOR = "^";

        /// <summary>
        /// 替换分隔符序列
        /// 
        /// 分隔符以外的字符一律不得使用
        /// </summary>
        /// <param name="inpt">输入字符串</param>
        /// <returns>转换后的字符串</returns>
        public static string ReplaceKeys(string inpt)
        {

            // Each separator is swapped for a three-character marker so the text can sit inside
            // one field without being split; for example "a|b#c" becomes "a*1*b*0*c". Only the
            // three separators are touched, so RevertKeys and the JS rk function from
            // GetParserHeader map exactly these markers back.
            string outpt = inpt.Replace(RECORD_SEPERATOR, @"*0*");
            outpt = outpt.Replace(FIELD_SEPERATOR, @"*1*");
            outpt = outpt.Replace(PAIR_SEPERATOR, @"*2*");

            return outpt;
        }


        /// <summary>
        /// 还原分隔符序列
        /// <see cref="ReplaceKeys(string)"/>的逆操作
        /// </summary>
        /// <param name="inpt">输入字符串</param>
        /// <returns>适用的字符串</returns>
        public static string RevertKeys(string inpt)
        {
            // Markers map back in the same order ReplaceKeys used them, so "a*1*b*0*c" gives
            // "a|b#c" again.
            string outpt = inpt.Replace(@"*0*", RECORD_SEPERATOR);
            outpt = outpt.Replace(@"*1*", FIELD_SEPERATOR);
            outpt = outpt.Replace(@"*2*", PAIR_SEPERATOR);
            return outpt;
        }


        /// <summary>
        /// 上层编码回调
        /// </summary>
        /// <param name="val">值</param>
        /// <param name="prevVal">前一个值</param>
        /// <returns>编码后的字符串</returns>
        private delegate string EncodeDelegate(object val, object prevVal = null);

        /// <summary>
        /// 一个域的编码解析过程记录
        /// </summary>
        private class FieldEncode
        {

            /// <summary>
            /// Set only from an EncodeStyle attribute and then kept only for string properties;
            /// GetParser and GetArrayParser read it to wrap the decoded string in DataParser.rk.
            /// </summary>
            public bool ReplaceSeperators { get; set; } = false;

            /// <summary>
            /// 编码模式
            /// </summary>
            public EncodeMode Mode { get; set; } = EncodeMode.Ignored;

            /// <summary>
            /// 当前域相关的属性
            /// </summary>
            private PropertyInfo _info = null;

            /// <summary>
            /// 编码过程
            /// </summary>
            private EncodeDelegate _EncodeProc { get; set; } = null;

            /// <summary>
            /// Assigning Info configures the whole field, picking Mode and the per-type encoder
            /// from the property's attributes. A property that cannot be read keeps Mode Ignored
            /// and no encoder, so Encode returns an empty string for it and the encoding loops skip
            /// it.
            /// </summary>
            public PropertyInfo Info
            {

                get { return _info; }
                set
                {
                    _info = value;

                    EncodeStyle encodeStyle = (EncodeStyle) Attribute.GetCustomAttribute(_info, typeof(EncodeStyle));

                    if (_info.CanRead)
                    {
                        ComparisionStyle styleAttr = (ComparisionStyle)Attribute.GetCustomAttribute(_info, typeof(ComparisionStyle));

                        // A ComparisionStyle of Ignored wins over any EncodeStyle, so a property
                        // left out of comparison is also left out of encoding.
                        if (styleAttr != null && styleAttr.Mode == ComparisionMode.Ignored)
                        {
                            Mode = EncodeMode.Ignored;
                        }
                        else
                        {

                            // Without an EncodeStyle the default is Compress, which lets number
                            // and date fields be written as differences from the previous record.
                            if (encodeStyle != null)
                            {
                                Mode = encodeStyle.Mode;
                                ReplaceSeperators = encodeStyle.ReplaceSeperators;
                            }
                            else
                                Mode = EncodeMode.Compress;


                            // Separator replacement is dropped for non-string types even if the
                            // attribute asks for it.
                            ReplaceSeperators = ReplaceSeperators && _info.PropertyType == typeof(string);

                            if (Mode != EncodeMode.Ignored)
                            {
                                // The encoder is chosen by exact property type. Int and long get
                                // delta encoders, while nullable numbers, bool, enums, strings and
                                // every other type fall to _EncodeOthers, which just calls
                                // ToString.
                                if (_info.PropertyType == typeof(DateTime))
                                    _EncodeProc = _EncodeDateTime;
                                else if (_info.PropertyType == typeof(double))
                                    _EncodeProc = _EncodeDouble;
                                else if (_info.PropertyType == typeof(decimal))
                                    _EncodeProc = _EncodeDecimal;
                                else if (_info.PropertyType == typeof(float))
                                    _EncodeProc = _EncodeFloat;
                                else if (_info.PropertyType == typeof(long))
                                    _EncodeProc = _EncodeLong;
                                else if (_info.PropertyType == typeof(int))
                                    _EncodeProc = _EncodeInt;
                                else
                                    _EncodeProc = _EncodeOthers;
                            }
                        }
                    }

                }
            }

            /// <summary>
            /// 编码过程
            /// </summary>
            /// <param name="val">值</param>
            /// <param name="prevVal">上一个值</param>
            /// <returns>编码后的字符串</returns>
            public string Encode(object val, object prevVal = null)
            {

                // Ignored fields, and fields with no encoder, give an empty string.
                if (Mode == EncodeMode.Ignored || _EncodeProc == null)
                    return "";

                // In Convert mode the previous value is never passed, so the field is always
                // written as an absolute value; in other modes a non-null prevVal yields a delta.
                return Mode == EncodeMode.Convert ? _EncodeProc(val) : _EncodeProc(val, prevVal);
            }

            /// <summary>
            /// 内建时间类型编码
            /// </summary>
            /// <param name="val">值</param>
            /// <param name="prevVal">上一个值</param>
            private string _EncodeDateTime(object val, object prevVal = null)
            {
                // Values are whole seconds since D0, with fractions truncated by the long cast.
                // With a previous value the result is the seconds between the two, e.g. 00:01:30
                // after 00:01:00 gives "30".
                if (prevVal == null)
                    return ((long)((DateTime)val).Subtract(D0).TotalSeconds).ToString();
                else
                    return ((long)((DateTime)val).Subtract((DateTime)prevVal).TotalSeconds).ToString();
            }
            /// <summary>
            /// 内建长整型编码
            /// </summary>
            /// <param name="val">值</param>
            /// <param name="prevVal">上一个值</param>
            private string _EncodeLong(object val, object prevVal = null)
            {
                // Without a previous value the full number is written, otherwise only the
                // difference, so 100 followed by 103 encodes as "100" and then "3".
                if (prevVal == null)
                    return ((long)val).ToString();
                else
                    return ((long)val - (long)prevVal).ToString();
            }

            /// <summary>
            /// 内建整数类型编码
            /// </summary>
            /// <param name="val">值</param>
            /// <param name="prevVal">上一个值</param>
            private string _EncodeInt(object val, object prevVal = null)
            {
                // Same delta scheme as _EncodeLong for int values; a drop from 13 to 12 encodes as
                // "-1".
                if (prevVal == null)
                    return ((int)val).ToString();
                else
                    return ((int)val - (int)prevVal).ToString();
            }

            /// <summary>
            /// 内建浮点类型编码
            /// </summary>
            /// <param name="val">值</param>
            /// <param name="prevVal">上一个值</param>
            private string _EncodeDouble(object val, object prevVal = null)
            {
                // LocalizeHelper.EnUSNumberFormatInfo keeps the decimal point independent of the
                // current culture so JavaScript parseFloat can read it. Deltas are rounded to six
                // decimal places, matching the rounding in the generated array parser.
                if (prevVal == null)
                    return ((double)val).ToString(LocalizeHelper.EnUSNumberFormatInfo);
                else
                    return Math.Round(((double)val - (double)prevVal), 6).ToString(LocalizeHelper.EnUSNumberFormatInfo);
            }

            /// <summary>
            /// 内建高精度浮点类型编码
            /// </summary>
            /// <param name="val">值</param>
            /// <param name="prevVal">上一个值</param>
            private string _EncodeDecimal(object val, object prevVal = null)
            {
                // Decimal differences are written without rounding.
                if (prevVal == null)
                    return ((decimal)val).ToString(LocalizeHelper.EnUSNumberFormatInfo);
                else
                    return ((decimal)val - (decimal)prevVal).ToString(LocalizeHelper.EnUSNumberFormatInfo);
            }

            /// <summary>
            /// 内建浮点类型编码
            /// </summary>
            /// <param name="val">值</param>
            /// <param name="prevVal">上一个值</param>
            private string _EncodeFloat(object val, object prevVal = null)
            {
                // The float difference is computed in float, then widened to double and rounded to
                // six places like the double encoder.
                if (prevVal == null)
                    return ((float)val).ToString(LocalizeHelper.EnUSNumberFormatInfo);
                else
                    return Math.Round((double)((float)val - (float)prevVal), 6).ToString(LocalizeHelper.EnUSNumberFormatInfo);
            }

            /// <summary>
            /// 内建并不完全的插件类型预编码
            /// </summary>
            /// <param name="val">值</param>
            /// <param name="prevVal">上一个值</param>
            private string _EncodeOthers(object val, object prevVal = null)
            {
                // Null becomes an empty field. The previous value is not used here, so strings and
                // other types are written in full even in Compress mode.
                if (val == null)
                    return "";

                string valstr = val.ToString();

                // Replacement only runs when it is enabled for a string property, letting the text
                // contain separator characters without breaking the record and field split.
                if (ReplaceSeperators && valstr.Length > 0)
                    valstr = ReplaceKeys(valstr);

                return valstr;
            }

        }


        /// <summary>
        /// 对比上层回调
        /// </summary>
        /// <param name="val">值</param>
        /// <returns>对比使用的字符串</returns>
        private delegate string ConversionDelegate(object val);

        /// <summary>
        /// Per-property comparison settings used by GetDiff. It mirrors FieldEncode but takes its
        /// mode from ComparisionStyle and produces absolute values only, with no previous-value
        /// deltas.
        /// </summary>
        private class FieldComparision
        {

            /// <summary>
            /// 当前域相关的属性
            /// </summary>
            private PropertyInfo _info = null;

            /// <summary>
            /// 编码过程
            /// </summary>
            private ConversionDelegate _ConvertProc { get; set; } = null;

            /// <summary>
            /// 替换分隔符
            /// </summary>
            private bool _ReplaceSeperators { get; set; } = false;

            /// <summary>
            /// Defaults to Ignored, which stays in effect for properties that cannot be read.
            /// </summary>
            public ComparisionMode Mode { get; set; } = ComparisionMode.Ignored;

            public PropertyInfo Info
            {

                get { return _info; }
                set
                {
                    _info = value;

                    ComparisionStyle styleAttr = (ComparisionStyle) Attribute.GetCustomAttribute(_info, typeof(ComparisionStyle));

                    if (_info.CanRead)
                    {

                        EncodeStyle encodeStyle = (EncodeStyle)Attribute.GetCustomAttribute(_info, typeof(EncodeStyle));

                        // An EncodeStyle of Ignored excludes the property from comparison too, the
                        // reverse of the rule in FieldEncode; otherwise ComparisionStyle decides,
                        // defaulting to Normal.
                        if (encodeStyle != null && encodeStyle.Mode == EncodeMode.Ignored)
                            Mode = ComparisionMode.Ignored;
                        else
                        {
                            if (styleAttr != null)
                            {
                                Mode = styleAttr.Mode;
                                // Here ReplaceSeperators comes from ComparisionStyle rather than
                                // EncodeStyle, and it is again kept only for strings.
                                _ReplaceSeperators = styleAttr.ReplaceSeperators;
                            }
                            else
                                Mode = ComparisionMode.Normal;

                            _ReplaceSeperators = _ReplaceSeperators && _info.PropertyType == typeof(string);

                            if (Mode != ComparisionMode.Ignored)
                            {
                                // No int or long converter exists here; those and all other
                                // unlisted types use _ConvertOthers, whose ToString output for
                                // integers is plain digits.
                                if (_info.PropertyType == typeof(DateTime))
                                    _ConvertProc = _ConvertDateTime;
                                else if (_info.PropertyType == typeof(double))
                                    _ConvertProc = _ConvertDouble;
                                else if (_info.PropertyType == typeof(decimal))
                                    _ConvertProc = _ConvertDecimal;
                                else if (_info.PropertyType == typeof(float))
                                    _ConvertProc = _ConvertFloat;
                                else
                                    _ConvertProc = _ConvertOthers;
                            }
                        }

                    }
                }
            }


            /// <summary>
            /// 编码过程
            /// </summary>
            /// <param name="val">值</param>
            /// <returns>编码后的字符串</returns>
            public string Convert(object val)
            {
                // Ignored fields, and fields without a converter, give an empty string.
                if (Mode == ComparisionMode.Ignored || _ConvertProc == null)
                    return "";

                return _ConvertProc(val);
            }

            /// <summary>
            /// 内建时间类型编码
            /// </summary>
            /// <param name="val">值</param>
            private string _ConvertDateTime(object val)
            {
                // Whole seconds since D0, e.g. 1970-01-01 00:02:00 gives "120".
                return ((long)((DateTime)val).Subtract(D0).TotalSeconds).ToString();
            }


            /// <summary>
            /// 内建浮点类型编码
            /// </summary>
            /// <param name="val">值</param>
            private string _ConvertDouble(object val)
            {
                // EnUS number formatting keeps the decimal point as "." for the JS parser.
                return ((double)val).ToString(LocalizeHelper.EnUSNumberFormatInfo);
            }

            /// <summary>
            /// 内建高精度浮点类型编码
            /// </summary>
            /// <param name="val">值</param>
            private string _ConvertDecimal(object val)
            {
                return ((decimal)val).ToString(LocalizeHelper.EnUSNumberFormatInfo);
            }

            /// <summary>
            /// 内建浮点类型编码
            /// </summary>
            /// <param name="val">值</param>
            private string _ConvertFloat(object val)
            {
                return ((float)val).ToString(LocalizeHelper.EnUSNumberFormatInfo);
            }

            /// <summary>
            /// 内建并不完全的插件类型预编码
            /// </summary>
            /// <param name="val">值</param>
            private string _ConvertOthers(object val)
            {
                // Null converts to an empty string, so a property changed to null appears in a
                // diff as an empty field.
                string valstr = val == null ? "" : val.ToString();

                if (_ReplaceSeperators && valstr.Length > 0)
                    valstr = ReplaceKeys(valstr);

                return valstr;
            }

        }


        /// <summary>
        /// 预编码锁
        /// </summary>
        private static object _accessFlag = new object();

        /// <summary>
        /// 基准时间
        /// 所有时间转unix时间戳计算的基础
        /// </summary>
        public static readonly DateTime D0 = new DateTime(1970, 1, 1);

        /// <summary>
        /// 获取编码配置
        /// </summary>
        private static FieldEncode[] _GetEncodeConfig<T>()
        {
            return _GetEncodeConfig(typeof(T));
        }

        /// <summary>
        /// 获取编码配置
        /// </summary>
        private static FieldEncode[] _GetEncodeConfig(Type type)
        {

            // The cache key is built from the full type name with a prefix that keeps encode
            // configurations apart from the GDC$ diff configurations used by _GetDiffConfig.
            string objName = type.ToString();
            string key = "EAC$" + objName;

            // The cache is read once without the lock and again inside it, so no lock is taken
            // when the entry is present, and concurrent builders of the same entry are serialized.
            FieldEncode[] infos = (FieldEncode[])Cache.Get(key);


            if (infos == null)
            {
                lock (_accessFlag)
                {
                    infos = (FieldEncode[])Cache.Get(key);

                    if (infos == null)
                    {

                        // Builds one FieldEncode per public property in GetProperties order,
                        // ignored ones included. Callers skip ignored entries, and the positions
                        // of the rest are the field numbers used by the generated parsers.
                        PropertyInfo[] props = type.GetProperties();
                        infos = new FieldEncode[props.Length];

                        int i = 0;
                        foreach (PropertyInfo prop in props)
                            infos[i++] = new FieldEncode { Info = prop };
                    }
                }
            }

            return infos;
        }

        /// <summary>
        /// 将对象序列编码为字符串
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="array">要编码的对象列表</param>
        /// <returns>编码后的字符串</returns>
        public static string ArrayToString<T>(IList<T> array)
        {

            // A null or empty list gives an empty string, which the generated array parser turns
            // back into an empty array.
            if (array == null || array.Count == 0)
                return "";

            FieldEncode[] infos = _GetEncodeConfig<T>();

            // prev holds the previous record and is null for the first one, so the first record is
            // written with absolute values and no leading record separator.
            object prev = null;
            StringBuilder builder = new StringBuilder();

            foreach (T r in array)
            {
                if (prev != null)
                    builder.Append(RECORD_SEPERATOR);

                bool first = true;

                // Fields are joined with "|" in configuration order, skipping ignored ones, so the
                // n-th written field is case n in GetArrayParser. Example for an int A and a
                // string B: {10,"x"},{13,"y"} gives "10|x#3|y".
                foreach (FieldEncode pi in infos)
                {

                    if (pi.Mode == EncodeMode.Ignored)
                        continue;

                    // Both values are read by reflection. prevVal stays null for the first record
                    // so that Encode writes the absolute value.
                    object val = pi.Info.GetValue(r);
                    object prevVal = null;

                    if (prev != null)
                        prevVal = pi.Info.GetValue(prev);

                    if (!first)
                    {
                        builder.Append(FIELD_SEPERATOR);
                    }
                    first = false;

                    // Encode chooses between absolute and delta output from the field's mode.
                    builder.Append(pi.Encode(val, prevVal));
                }

                prev = r;
            }

            return builder.ToString();
        }

        /// <summary>
        /// 获取下一项的编码
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="o">对象</param>
        /// <param name="prev">上一项</param>
        /// <returns>编码后的字符串</returns>
        public static string NextObjectToString(Type type, object o, object prev)
        {

            // A null object gives an empty string; with no previous object the call is the same as
            // ObjectToString.
            if (o == null)
                return string.Empty;

            if (prev == null)
                return ObjectToString(type, o);

            FieldEncode[] infos = _GetEncodeConfig(type);

            StringBuilder builder = new StringBuilder();
            bool first = true;

            // Same loop as one record of ArrayToString: Compress-mode numbers and dates are
            // written as differences from prev, so the output only decodes against that same
            // previous record.
            foreach (FieldEncode pi in infos)
            {

                if (pi.Mode == EncodeMode.Ignored)
                    continue;

                object val = pi.Info.GetValue(o);

                object prevVal = null;

                if (prev != null)
                    prevVal = pi.Info.GetValue(prev);

                if (!first)
                    builder.Append(FIELD_SEPERATOR);
                first = false;

                builder.Append(pi.Encode(val, prevVal));
            }

            return builder.ToString();
        }

        /// <summary>
        /// 将单个对象编码为字符串
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="o">要编码的对象</param>
        /// <returns>编码后的字符串</returns>
        public static string ObjectToString(Type type, object o)
        {

            // A null object gives an empty string.
            if (o == null)
                return string.Empty;

            FieldEncode[] infos = _GetEncodeConfig(type);

            StringBuilder builder = new StringBuilder();
            bool first = true;

            foreach (FieldEncode pi in infos)
            {

                if (pi.Mode == EncodeMode.Ignored)
                    continue;

                object val = pi.Info.GetValue(o);

                if (!first)
                    builder.Append(FIELD_SEPERATOR);
                first = false;

                // Encode is called without a previous value, so every field is absolute regardless
                // of mode.
                builder.Append(pi.Encode(val));
            }

            return builder.ToString();
        }

        /// <summary>
        /// 将下一个对象编码为字符串
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="o">要编码的对象</param>
        /// <param name="prev">前面一个对象</param>
        /// <returns>编码后的字符串</returns>
        public static string NextObjectToString<T>(T o, T prev)
        {
            // typeof(T) is used rather than the runtime type, so properties declared only on a
            // subclass are not encoded.
            return NextObjectToString(typeof(T), o, prev);
        }

        /// <summary>
        /// 将单个对象编码为字符串
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="o">要编码的对象</param>
        /// <returns>编码后的字符串</returns>
        public static string ObjectToString<T>(T o)
        {
            return ObjectToString(typeof(T), o);
        }

        /// <summary>
        /// 获取解析器使用的JS逻辑头部
        /// </summary>
        /// <returns>头部的JS逻辑</returns>
        public static string GetParserHeader()
        {
            //用于还原分隔符的JS方法
            return "if(typeof(DataParser)=='undefined')DataParser={};DataParser.rk=function(s){let r=s.replace(/\\*0\\*/g,'#');r=r.replace(/\\*1\\*/g,'|');return r.replace(/\\*2\\*/g,'^');};";
        }

        /// <summary>
        /// 获取一个单一的解析器
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <returns>JS解析器</returns>
        public static string GetParser<T>()
        {
            return GetParser(typeof(T));
        }

        /// <summary>
        /// 获取一个单一的解析器
        /// </summary>
        /// <param name="type">类型</param>
        /// <returns>JS解析器</returns>
        public static string GetParser(Type type)
        {

            FieldEncode[] infos = _GetEncodeConfig(type);

            // The generated function splits the string on "|". A piece of the form n^value sets
            // the field number to n, otherwise the running number is used, and the number then
            // moves on by one. This reads the sparse output of GetDiff, e.g. "v0|3^v3" sets field
            // 0 and then field 3.
            string script = "DataParser." + type.Name + "Parse=function(str){let r={};let fs=str.split('" + FIELD_SEPERATOR + "');let fI=0;let p;let v;for(let cI=0;cI<fs.length;cI++){p=fs[cI].split('" + PAIR_SEPERATOR + "');if(p.length==2){v=p[1];fI=parseInt(p[0]);}else v=p[0];switch(fI){";

            // i counts only non-ignored fields, so case numbers match the positions of written
            // fields.
            var i = -1;
            foreach (FieldEncode info in infos)
            {

                if (info.Mode == EncodeMode.Ignored)
                    continue;

                ++i;

                // Each case assigns to a property with the C# property name. Strings are copied,
                // optionally through DataParser.rk; numbers use parseFloat or parseInt; dates
                // store the millisecond number that setTime returns rather than a Date object.
                // Unlisted types get no case, so their values fall to default and are dropped.
                if (info.Info.PropertyType == typeof(string))
                    script += String.Format("case {0}:r.{1}=" + (info.ReplaceSeperators ? "DataParser.rk(v)" : "v") + ";break;", i, info.Info.Name);
                else if (info.Info.PropertyType == typeof(double) || info.Info.PropertyType == typeof(decimal) || info.Info.PropertyType == typeof(float))
                    script += String.Format("case {0}:r.{1}=parseFloat(v);break;", i, info.Info.Name);
                else if (info.Info.PropertyType == typeof(int) || info.Info.PropertyType == typeof(long))
                    script += String.Format("case {0}:r.{1}=parseInt(v);break;", i, info.Info.Name);
                else if (info.Info.PropertyType == typeof(DateTime))
                    script += String.Format("case {0}:r.{1}=new Date().setTime(v*1000-25200000);break;", i, info.Info.Name);
            }

            // The default branch ignores unknown field numbers, and fI++ after each piece gives
            // the next implicit position.
            script += "default:break;}fI++;}return r;};";

            return script;
        }

        /// <summary>
        /// 获取一个序列解析器
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <returns>JS解析器</returns>
        public static string GetArrayParser<T>()
        {
            return GetArrayParser(typeof(T));
        }

        /// <summary>
        /// 获取一个序列解析器
        /// </summary>
        /// <param name="type">类型</param>
        /// <returns>JS解析器</returns>
        public static string GetArrayParser(Type type)
        {

            // Cases are built first and the function head is prepended afterwards.
            FieldEncode[] infos = _GetEncodeConfig(type);

            string script = "";
            var i = -1;

            foreach (FieldEncode info in infos)
            {

                if (info.Mode == EncodeMode.Ignored)
                    continue;

                ++i;

                PropertyInfo prop = info.Info;

                // Convert-mode fields were encoded as absolute values, so their cases parse the
                // text directly.
                if (info.Mode == EncodeMode.Convert)
                {
                    if (prop.PropertyType == typeof(string))
                        script += String.Format("case {0}:r.{1}=" + (info.ReplaceSeperators ? "DataParser.rk(fs[fI])" : "fs[fI]") + ";break;", i, prop.Name);
                    else if (prop.PropertyType == typeof(double) || prop.PropertyType == typeof(decimal) || prop.PropertyType == typeof(float))
                        script += String.Format("case {0}:r.{1}=parseFloat(fs[fI]);break;", i, prop.Name);
                    else if (prop.PropertyType == typeof(int) || prop.PropertyType == typeof(long))
                        script += String.Format("case {0}:r.{1}=parseInt(fs[fI]);break;", i, prop.Name);
                    else if (prop.PropertyType == typeof(DateTime))
                        script += String.Format("case {0}:r.{1}=new Date().setTime(fs[fI]*1000 - 25200000);break;", i, prop.Name);

                }
                else
                {
                    // For other modes, numbers and dates were written as differences, so each case
                    // adds the previous decoded record's value once prev is set. Sums of floating
                    // types are rounded to six decimal places to match the encoder. Dates add the
                    // delta seconds times 1000 to the previous millisecond value, so the fixed
                    // offset is applied only on the first record. Strings were always written in
                    // full and are copied as in Convert mode.
                    if (prop.PropertyType == typeof(string))
                        script += String.Format("case {0}:r.{1}=" + (info.ReplaceSeperators ? "DataParser.rk(fs[fI])" : "fs[fI]") + ";break;", i, prop.Name);
                    else if (prop.PropertyType == typeof(double) || prop.PropertyType == typeof(decimal) || prop.PropertyType == typeof(float))
                        script += String.Format("case {0}:r.{1}=(prev==null?parseFloat(fs[fI]):Math.round((parseFloat(fs[fI])+prev.{1})*1000000)/1000000);break;", i, prop.Name);
                    else if (prop.PropertyType == typeof(int) || prop.PropertyType == typeof(long))
                        script += String.Format("case {0}:r.{1}=(prev==null?parseInt(fs[fI]):parseInt(fs[fI])+prev.{1});break;", i, prop.Name);
                    else if (prop.PropertyType == typeof(DateTime))
                        script += String.Format("case {0}:if(prev==null)r.{1}=new Date().setTime(fs[fI]*1000-25200000);else r.{1}=new Date().setTime(prev.{1}+fs[fI]*1000);break;", i, prop.Name);
                }
            }

            // Closing text ends the switch and the per-field loop, then pushes each record and
            // keeps it as prev for the next one.
            script += "default:break;}a.push(r);prev=r;}return a;};";

            // The head returns an empty array for an empty string and splits on the literal "#"
            // and "|" characters. Field numbers here are plain positions, with no n^value pairs.
            script = "DataParser.Array" + type.Name + "Parse=function(str){let a=[];if(str==='')return a;let rs=str.split('#');let prev=null;for(let rI=0;rI<rs.length;rI++){let r={};let fs=rs[rI].split('|');for(let fI=0;fI<fs.length;fI++)switch(fI){" + script;

            return script;
        }





        /// <summary>
        /// 判断两个对象间是否有有效差异
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="oldData">旧对象</param>
        /// <param name="newData">新对象</param>
        /// <returns>是否有需要保存的差异</returns>
        public static bool IfDiff<T>(T oldData, T newData) where T : class
        {

            // A missing object on either side counts as a difference, while the same reference
            // counts as none.
            if (newData == null || oldData == null)
                return true;

            if (newData == oldData)
                return false;

            // Attributes are read on every call rather than from a cached configuration, and only
            // a ComparisionStyle of Ignored excludes a property: an EncodeStyle of Ignored does
            // not, and Key properties are compared like any other.
            PropertyInfo[] props = typeof(T).GetProperties();

            foreach (PropertyInfo prop in props)
            {

                ComparisionStyle styleAttr = (ComparisionStyle)Attribute.GetCustomAttribute(prop, typeof(ComparisionStyle));

                if (styleAttr != null && styleAttr.Mode == ComparisionMode.Ignored)
                    continue;

                object newVal = prop.GetValue(newData);
                object oldVal = prop.GetValue(oldData);

                // object.Equals compares boxed values, so equal values of the same type match and
                // null matches null.
                if (!Equals(newVal, oldVal))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 获取两个对象间的有效差异
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="oldData">旧对象</param>
        /// <param name="newData">新对象</param>
        /// <param name="ignoreKeys">是否同时忽略键对象</param>
        /// <returns>可用于编码的差异记录</returns>
        public static string GetDiff<T>(T oldData, T newData, bool ignoreKeys = false) where T : class
        {
            return GetDiff(typeof(T), oldData, newData, ignoreKeys);
        }


        /// <summary>
        /// 获取比较配置
        /// </summary>
        /// <param name="type">类型</param>
        private static FieldComparision[] _GetDiffConfig(Type type)
        {

            // Same double-checked cache lookup as _GetEncodeConfig under the same lock, but the
            // built array is stored with Cache.Set under the GDC$ key.
            string objName = type.ToString();
            string key = "GDC$" + objName;

            FieldComparision[] infos = (FieldComparision[])Cache.Get(key);


            if (infos == null)
            {
                lock (_accessFlag)
                {
                    infos = (FieldComparision[])Cache.Get(key);

                    if (infos == null)
                    {

                        PropertyInfo[] props = type.GetProperties();
                        infos = new FieldComparision[props.Length];

                        int i = 0;
                        foreach (PropertyInfo prop in props)
                            infos[i++] = new FieldComparision { Info = prop };

                        Cache.Set(key, infos);
                    }
                }
            }

            return infos;
        }

        /// <summary>
        /// 判断差异
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="oldData">旧数据</param>
        /// <param name="newData">新数据</param>
        /// <returns>是否存在差异</returns>
        public static bool IfDiff(Type type, object oldData, object newData)
        {

            // Same rules as IfDiff<T>, taking the property list from the given type.
            if (newData == null || oldData == null)
                return true;

            if (newData == oldData)
                return false;

            PropertyInfo[] props = type.GetProperties();

            foreach (PropertyInfo prop in props)
            {

                ComparisionStyle styleAttr = (ComparisionStyle)Attribute.GetCustomAttribute(prop, typeof(ComparisionStyle));

                if (styleAttr != null && styleAttr.Mode == ComparisionMode.Ignored)
                    continue;

                object newVal = prop.GetValue(newData);
                object oldVal = prop.GetValue(oldData);

                if (!Equals(newVal, oldVal))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 解析数据差异
        /// </summary>
        /// <param name="type">类型</param>
        /// <param name="oldData">旧数据</param>
        /// <param name="newData">新数据</param>
        /// <param name="ignoreKeys">是否忽略键</param>
        /// <returns>解析后的差异字符串</returns>
        public static string GetDiff(Type type, object oldData, object newData, bool ignoreKeys = false)
        {

            // No new object, or the same reference, gives an empty diff. A null oldData is allowed
            // and makes every non-ignored field count as changed.
            if (newData == null || oldData == newData)
                return "";

            FieldComparision[] infos = _GetDiffConfig(type);

            StringBuilder builder = new StringBuilder();
            int lastIndex = 0;
            bool nonKeyChanged = false;
            // index is the position among non-ignored fields; lastIndex is the position at which
            // the parser would read an unprefixed value.
            int index = -1;

            foreach (FieldComparision info in infos)
            {
                if (info.Mode == ComparisionMode.Ignored)
                    continue;

                ++index;

                object newVal = info.Info.GetValue(newData);
                object oldVal = oldData == null ? null : info.Info.GetValue(oldData);

                // Unchanged fields are skipped, but Key fields are always written unless
                // ignoreKeys is true.
                if ((ignoreKeys || (info.Mode != ComparisionMode.Key)) && oldData != null && Equals(newVal, oldVal))
                    continue;

                // lastIndex is 0 only until the first field is written.
                if (lastIndex > 0)
                    builder.Append(FIELD_SEPERATOR);

                // A field that does not follow the previously written one gets an index^ prefix.
                // Example with four fields where 1 and 2 changed: field 1 gives "1^v1" and
                // lastIndex becomes 2, then field 2 matches and is written bare, giving "1^v1|v2".
                if (index != lastIndex)
                {
                    builder.Append(index).Append(PAIR_SEPERATOR).Append(info.Convert(newVal));
                    lastIndex = index;
                }
                else
                    builder.Append(info.Convert(newVal));

                // Only non-key changes set this flag, so a diff containing nothing but key fields
                // returns an empty string.
                if (ignoreKeys || info.Mode != ComparisionMode.Key)
                    nonKeyChanged = true;

                // Advancing lastIndex means the next consecutive field needs no prefix.
                ++lastIndex;
            }

            if (nonKeyChanged)
                return builder.ToString();

            return "";
        }
    }
}
