using System;
using System.Globalization;

namespace DataPro.Shared.Classes
{
	/// <summary>
	/// Reads the numbers of the transferred text lines, which always use '.' as the decimal
	/// separator; an empty field reads as zero. Dates travel as whole numbers whose unit depends
	/// on the data type: seconds for trades, minutes for minute bars and days otherwise, all
	/// counted from 1970-01-01.
	/// </summary>
	public static class DataHelper
	{
		private static readonly DateTime epoch = new DateTime(1970, 1, 1);

		public static int ToInt(string text)
		{
			return string.IsNullOrEmpty(text) ? 0 : int.Parse(text, CultureInfo.InvariantCulture);
		}

		public static long ToInt64(string text)
		{
			return string.IsNullOrEmpty(text) ? 0L : long.Parse(text, CultureInfo.InvariantCulture);
		}

		public static double ToDouble(string text)
		{
			return string.IsNullOrEmpty(text) ? 0.0 : double.Parse(text, CultureInfo.InvariantCulture);
		}

		public static float ToFloat(string text)
		{
			return string.IsNullOrEmpty(text) ? 0f : float.Parse(text, CultureInfo.InvariantCulture);
		}

		private static double SecondsPerUnit(TypeEnum type)
		{
			switch (type)
			{
			case TypeEnum.Investing:
				return 1.0;
			case TypeEnum.Minute:
				return 60.0;
			default:
				return 86400.0;
			}
		}

		public static string EncryptDate(DateTime date, TypeEnum type)
		{
			int key = (int)Math.Floor((date - epoch).TotalSeconds / SecondsPerUnit(type));
			return key.ToString(CultureInfo.InvariantCulture);
		}

		public static DateTime DecryptDate(int key, TypeEnum type)
		{
			return epoch.AddSeconds(key * SecondsPerUnit(type));
		}
	}
}
