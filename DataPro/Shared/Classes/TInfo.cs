using System;
using System.Collections.Generic;
using System.Text;
namespace DataPro.Shared.Classes
{
	/// <summary>
	/// Trade record: price, volume and the side that started the trade. It uses the same
	/// full/delta line scheme as DInfo and MInfo, with 6 fields.
	/// </summary>
	public class TInfo : DataInfo
	{
		private long side;
		public TInfo()
		{
		}
		public long Side
		{
			get
			{
				return this.side;
			}
			set
			{
				this.side = value;
			}
		}
		public override string Encode(DataInfo prev, bool both = true)
		{
			lock (this)
			{
				if (prev != null)
				{
					if (string.IsNullOrEmpty(base.EncodedNext))
					{
						// Throws InvalidCastException if prev is not a TInfo.
						TInfo last = (TInfo)prev;
						// The key, AdjustRate and the two prices are differenced; Parse restores
						// exactly these fields.
						base.EncodedNext = new StringBuilder()
							.Append(base.TradingKey - last.TradingKey).Append('|')
							.Append(base.AdjustRate - last.AdjustRate).Append('|')
							.Append(Math.Round(base.ClosePx - last.ClosePx, 6).ToString(WelreTro.Utils.LocalizeHelper.EnUSNumberFormatInfo)).Append('|')
							.Append(Math.Round(base.RefPx - last.RefPx, 6).ToString(WelreTro.Utils.LocalizeHelper.EnUSNumberFormatInfo)).Append('|')
							.Append(base.Vol).Append('|')
							.Append(this.Side).ToString();
					}
					if (!both)
					{
						return base.EncodedNext;
					}
				}
				if (string.IsNullOrEmpty(base.EncodedFirst))
				{
					base.EncodedFirst = new StringBuilder()
						.Append(base.TradingKey).Append('|')
						.Append(base.AdjustRate).Append('|')
						.Append(base.ClosePx.ToString(WelreTro.Utils.LocalizeHelper.EnUSNumberFormatInfo)).Append('|')
						.Append(base.RefPx.ToString(WelreTro.Utils.LocalizeHelper.EnUSNumberFormatInfo)).Append('|')
						.Append(base.Vol).Append('|')
						.Append(this.Side).ToString();
				}
				return (prev == null) ? base.EncodedFirst : base.EncodedNext;
			}
		}
		/// <summary>
		/// Same scheme as DInfo.Parse, with 6 fields per line. A shorter line throws
		/// IndexOutOfRangeException.
		/// </summary>
		public static List<DataInfo> Parse(string encoded)
		{
			List<DataInfo> list = new List<DataInfo>();
			TInfo previous = null;
			foreach (string line in encoded.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] fields = line.Split('|');
				TInfo item = new TInfo();
				item.TradingKey = DataHelper.ToInt(fields[0]);
				item.AdjustRate = DataHelper.ToInt(fields[1]);
				item.ClosePx = DataHelper.ToDouble(fields[2]);
				item.RefPx = DataHelper.ToDouble(fields[3]);
				item.Vol = DataHelper.ToInt64(fields[4]);
				item.Side = DataHelper.ToInt64(fields[5]);
				if (previous != null)
				{
					item.TradingKey += previous.TradingKey;
					item.AdjustRate += previous.AdjustRate;
					item.ClosePx = Math.Round(item.ClosePx + previous.ClosePx, 6);
					item.RefPx = Math.Round(item.RefPx + previous.RefPx, 6);
				}
				previous = item;
				list.Add(item);
			}
			return list;
		}
	}
}
