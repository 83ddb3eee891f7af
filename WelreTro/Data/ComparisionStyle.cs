using System;

namespace WelreTro.Data
{
    /// <summary>
    /// 对比样式特性
    /// 用于为属性设置对比算法样式或者忽略该属性
    /// 默认是完整比较
    /// </summary>
    public class ComparisionStyle : Attribute
    {

        /// <summary>
        /// 对比使用的样式
        /// </summary>
        public ComparisionMode Mode { get; set; }

        /// <summary>
        /// 替换分隔符
        /// 对于字符串编码使用
        /// </summary>
        public bool ReplaceSeperators { get; set; } = false;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="mode">模式</param>
        public ComparisionStyle(ComparisionMode mode = ComparisionMode.Normal)
        {
            // Normal is the default, so a bare attribute compares the property in full. Only
            // Ignored and Key change how GetDiff treats it.
            Mode = mode;
        }
    }                   
}
