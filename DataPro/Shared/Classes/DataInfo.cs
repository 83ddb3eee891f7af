/*
 * Converts numeric records to compact pipe-separated text lines and back. DataInfo holds the
 * shared key, adjust rate, close and reference prices, volume and two cached encodings; DInfo and
 * MInfo add their own fields, and each implements Encode and a static Parse over one fixed field
 * order. Encode writes either an absolute line or, given the record before it, a line where the
 * key, adjust rate and prices are differences from that record, and caches each form on the
 * record. Parse splits '#'-separated lines and rebuilds absolute values by adding each line's
 * differences to the record decoded just before it, so lines must be parsed in the order they were
 * encoded. Msg is a two-string JSON envelope with short property names.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
namespace DataPro.Shared.Classes
{
	/// <summary>
	/// Record whose encoded line has 25 fields: key, adjust rate, OI, six prices, then 16 volume
	/// and value counts.
	/// </summary>
	public class DInfo : DataInfo
	{
		/// <summary>
		/// Written as an absolute value in both encodings and never as a difference, unlike the
		/// key, adjust rate and prices.
		/// </summary>
		private long oi;
		/// <summary>
		/// This and the other price fields go into the delta line as differences from the previous
		/// record, rounded to 6 decimals.
		/// </summary>
		private double averagePx;
		private double openPx;
		private double highPx;
		private double lowPx;
		/// <summary>
		/// This long and every long field after it are written unchanged in both encodings, so
		/// Parse never adds the previous record's value to them.
		/// </summary>
		private long val;
		private long ptVol;
		private long ptVal;
		private long buyVol;
		private long buyVal;
		private long sellVol;
		private long sellVal;
		private long frnBuyVol;
		private long frnSellVol;
		private long frnBuyVal;
		private long frnSellVal;
		private long portBuyVol;
		private long portBuyVal;
		private long portSellVol;
		private long portSellVal;
		public DInfo()
		{
		}
		public long OI
		{
			get
			{
				return this.oi;
			}
			set
			{
				this.oi = value;
			}
		}
		public double AveragePx
		{
			get
			{
				return this.averagePx;
			}
			set
			{
				this.averagePx = value;
			}
		}
		public double OpenPx
		{
			get
			{
				return this.openPx;
			}
			set
			{
				this.openPx = value;
			}
		}
		public double HighPx
		{
			get
			{
				return this.highPx;
			}
			set
			{
				this.highPx = value;
			}
		}
		public double LowPx
		{
			get
			{
				return this.lowPx;
			}
			set
			{
				this.lowPx = value;
			}
		}
		public long Val
		{
			get
			{
				return this.val;
			}
			set
			{
				this.val = value;
			}
		}
		public long PtVol
		{
			get
			{
				return this.ptVol;
			}
			set
			{
				this.ptVol = value;
			}
		}
		public long PtVal
		{
			get
			{
				return this.ptVal;
			}
			set
			{
				this.ptVal = value;
			}
		}
		public long BuyVol
		{
			get
			{
				return this.buyVol;
			}
			set
			{
				this.buyVol = value;
			}
		}
		public long BuyVal
		{
			get
			{
				return this.buyVal;
			}
			set
			{
				this.buyVal = value;
			}
		}
		public long SellVol
		{
			get
			{
				return this.sellVol;
			}
			set
			{
				this.sellVol = value;
			}
		}
		public long SellVal
		{
			get
			{
				return this.sellVal;
			}
			set
			{
				this.sellVal = value;
			}
		}
		public long FrnBuyVol
		{
			get
			{
				return this.frnBuyVol;
			}
			set
			{
				this.frnBuyVol = value;
			}
		}
		public long FrnSellVol
		{
			get
			{
				return this.frnSellVol;
			}
			set
			{
				this.frnSellVol = value;
			}
		}
		public long FrnBuyVal
		{
			get
			{
				return this.frnBuyVal;
			}
			set
			{
				this.frnBuyVal = value;
			}
		}
		public long FrnSellVal
		{
			get
			{
				return this.frnSellVal;
			}
			set
			{
				this.frnSellVal = value;
			}
		}
		public long PortBuyVol
		{
			get
			{
				return this.portBuyVol;
			}
			set
			{
				this.portBuyVol = value;
			}
		}
		public long PortBuyVal
		{
			get
			{
				return this.portBuyVal;
			}
			set
			{
				this.portBuyVal = value;
			}
		}
		public long PortSellVol
		{
			get
			{
				return this.portSellVol;
			}
			set
			{
				this.portSellVol = value;
			}
		}
		public long PortSellVal
		{
			get
			{
				return this.portSellVal;
			}
			set
			{
				this.portSellVal = value;
			}
		}
		/// <summary>
		/// Builds the absolute line when prev is null, otherwise the delta line against prev. Both
		/// forms are cached on the record and built at most once each, and the lock keeps
		/// concurrent calls on the same record from building them twice.
		/// </summary>
		public override string Encode(DataInfo prev, bool both = true)
		{
			lock (this)
			{
				if (prev != null)
				{
					// Once EncodedNext is set, later calls return it unchanged even if prev or
					// this record's fields differ; set it back to empty to force a rebuild.
					if (string.IsNullOrEmpty(base.EncodedNext))
					{
						// prev must be a DInfo; passing an MInfo throws InvalidCastException here.
						DInfo last = (DInfo)prev;
						// Example: key 100 then 105 gives "5", and AveragePx 10.5 then 10.75 gives
						// "0.25". The en-US number format keeps the decimal separator the same
						// whatever the current culture is. The field order must match Parse
						// exactly.
						string next = new StringBuilder()
							.Append(base.TradingKey - last.TradingKey).Append('|')
							.Append(base.AdjustRate - last.AdjustRate).Append('|')
							.Append(this.OI).Append('|')
							.Append(Math.Round(this.AveragePx - last.AveragePx, 6).ToString(WelreTro.Utils.LocalizeHelper.EnUSNumberFormatInfo)).Append('|')
							.Append(Math.Round(this.OpenPx - last.OpenPx, 6).ToString(WelreTro.Utils.LocalizeHelper.EnUSNumberFormatInfo)).Append('|')
							.Append(Math.Round(this.HighPx - last.HighPx, 6).ToString(WelreTro.Utils.LocalizeHelper.EnUSNumberFormatInfo)).Append('|')
							.Append(Math.Round(this.LowPx - last.LowPx, 6).ToString(WelreTro.Utils.LocalizeHelper.EnUSNumberFormatInfo)).Append('|')
							.Append(Math.Round(base.ClosePx - last.ClosePx, 6).ToString(WelreTro.Utils.LocalizeHelper.EnUSNumberFormatInfo)).Append('|')
							.Append(Math.Round(base.RefPx - last.RefPx, 6).ToString(WelreTro.Utils.LocalizeHelper.EnUSNumberFormatInfo)).Append('|')
							.Append(base.Vol).Append('|')
							.Append(this.Val).Append('|')
							.Append(this.PtVol).Append('|')
							.Append(this.PtVal).Append('|')
							.Append(this.BuyVol).Append('|')
							.Append(this.BuyVal).Append('|')
							.Append(this.SellVol).Append('|')
							.Append(this.SellVal).Append('|')
							.Append(this.FrnBuyVol).Append('|')
							.Append(this.FrnSellVol).Append('|')
							.Append(this.FrnBuyVal).Append('|')
							.Append(this.FrnSellVal).Append('|')
							.Append(this.PortBuyVol).Append('|')
							.Append(this.PortBuyVal).Append('|')
							.Append(this.PortSellVol).Append('|')
							.Append(this.PortSellVal).ToString()
							.Replace(StringTable.Get(-1142962951), StringTable.Get(-1142962957))
							.Replace(StringTable.Get(-1142962951), StringTable.Get(-1142962957));
						// Only one character is dropped at each end, even if the table string is
						// longer.
						if (next.StartsWith(StringTable.Get(-1142962966)))
						{
							next = next.Remove(0, 1);
						}
						if (next.EndsWith(StringTable.Get(-1142962979)))
						{
							next = next.Remove(next.Length - 1, 1);
						}
						base.EncodedNext = next;
					}
					// With both false the absolute line is neither built nor returned, which saves
					// work when only the delta is needed.
					if (!both)
					{
						return base.EncodedNext;
					}
				}
				// The absolute line is built when prev is null, or when prev is given and both is
				// true, and is then cached like the delta line.
				if (string.IsNullOrEmpty(base.EncodedFirst))
				{
					string first = new StringBuilder()
						.Append(base.TradingKey).Append('|')
						.Append(base.AdjustRate).Append('|')
						.Append(this.OI).Append('|')
						.Append(this.AveragePx.ToString(WelreTro.Utils.LocalizeHelper.EnUSNumberFormatInfo)).Append('|')
						.Append(this.OpenPx.ToString(WelreTro.Utils.LocalizeHelper.EnUSNumberFormatInfo)).Append('|')
						.Append(this.HighPx.ToString(WelreTro.Utils.LocalizeHelper.EnUSNumberFormatInfo)).Append('|')
						.Append(this.LowPx.ToString(WelreTro.Utils.LocalizeHelper.EnUSNumberFormatInfo)).Append('|')
						.Append(base.ClosePx.ToString(WelreTro.Utils.LocalizeHelper.EnUSNumberFormatInfo)).Append('|')
						.Append(base.RefPx.ToString(WelreTro.Utils.LocalizeHelper.EnUSNumberFormatInfo)).Append('|')
						.Append(base.Vol).Append('|')
						.Append(this.Val).Append('|')
						.Append(this.PtVol).Append('|')
						.Append(this.PtVal).Append('|')
						.Append(this.BuyVol).Append('|')
						.Append(this.BuyVal).Append('|')
						.Append(this.SellVol).Append('|')
						.Append(this.SellVal).Append('|')
						.Append(this.FrnBuyVol).Append('|')
						.Append(this.FrnSellVol).Append('|')
						.Append(this.FrnBuyVal).Append('|')
						.Append(this.FrnSellVal).Append('|')
						.Append(this.PortBuyVol).Append('|')
						.Append(this.PortBuyVal).Append('|')
						.Append(this.PortSellVol).Append('|')
						.Append(this.PortSellVal).ToString()
						.Replace(StringTable.Get(-1142962951), StringTable.Get(-1142962957))
						.Replace(StringTable.Get(-1142962951), StringTable.Get(-1142962957));
					if (first.StartsWith(StringTable.Get(-1142962966)))
					{
						first = first.Remove(0, 1);
					}
					if (first.EndsWith(StringTable.Get(-1142962979)))
					{
						first = first.Remove(first.Length - 1, 1);
					}
					base.EncodedFirst = first;
				}
				// With prev given and both true, both caches are filled but only the delta line is
				// returned.
				return (prev == null) ? base.EncodedFirst : base.EncodedNext;
			}
		}
		/// <summary>
		/// Decodes '#'-separated lines into DInfo records. The first line must hold absolute values
		/// and each later line differences from the one before it, which is what Encode(null) on
		/// the first record and Encode(previous) on each later record produce.
		/// </summary>
		public static List<DataInfo> Parse(string encoded)
		{
			List<DataInfo> list = new List<DataInfo>();
			// Empty entries are dropped, so an empty string gives an empty list and repeated '#'
			// characters are skipped; a null string throws.
			string[] lines = encoded.Split(new char[]
			{
				'#'
			}, StringSplitOptions.RemoveEmptyEntries);
			DInfo previous = null;
			foreach (string line in lines)
			{
				// A line needs at least 25 fields, or reading them throws
				// IndexOutOfRangeException; any extra fields are ignored.
				string[] fields = line.Split(new char[]
				{
					'|'
				});
				DInfo item = new DInfo();
				int index = 0;
				// Reads fields in exactly the order Encode writes them.
				item.TradingKey = DataHelper.ToInt(fields[index++]);
				item.AdjustRate = DataHelper.ToInt(fields[index++]);
				item.OI = DataHelper.ToInt64(fields[index++]);
				item.AveragePx = DataHelper.ToDouble(fields[index++]);
				item.OpenPx = DataHelper.ToDouble(fields[index++]);
				item.HighPx = DataHelper.ToDouble(fields[index++]);
				item.LowPx = DataHelper.ToDouble(fields[index++]);
				item.ClosePx = DataHelper.ToDouble(fields[index++]);
				item.RefPx = DataHelper.ToDouble(fields[index++]);
				item.Vol = DataHelper.ToInt64(fields[index++]);
				item.Val = DataHelper.ToInt64(fields[index++]);
				item.PtVol = DataHelper.ToInt64(fields[index++]);
				item.PtVal = DataHelper.ToInt64(fields[index++]);
				item.BuyVol = DataHelper.ToInt64(fields[index++]);
				item.BuyVal = DataHelper.ToInt64(fields[index++]);
				item.SellVol = DataHelper.ToInt64(fields[index++]);
				item.SellVal = DataHelper.ToInt64(fields[index++]);
				item.FrnBuyVol = DataHelper.ToInt64(fields[index++]);
				item.FrnSellVol = DataHelper.ToInt64(fields[index++]);
				item.FrnBuyVal = DataHelper.ToInt64(fields[index++]);
				item.FrnSellVal = DataHelper.ToInt64(fields[index++]);
				item.PortBuyVol = DataHelper.ToInt64(fields[index++]);
				item.PortBuyVal = DataHelper.ToInt64(fields[index++]);
				item.PortSellVol = DataHelper.ToInt64(fields[index++]);
				// The last field is read without advancing the index, so index ends at 24.
				item.PortSellVal = DataHelper.ToInt64(fields[index]);
				// Adds the previous decoded absolute values to this line's differences. Example:
				// key lines "100", "5" and "7" decode to 100, 105 and 112. OI and the counts are
				// left as read.
				if (previous != null)
				{
					item.TradingKey += previous.TradingKey;
					item.AdjustRate += previous.AdjustRate;
					// Rounding to 6 decimals matches the rounding of the encoded differences and
					// trims floating-point noise, e.g. 10.5 + 0.25 gives 10.75.
					item.AveragePx = Math.Round(item.AveragePx + previous.AveragePx, 6);
					item.OpenPx = Math.Round(item.OpenPx + previous.OpenPx, 6);
					item.HighPx = Math.Round(item.HighPx + previous.HighPx, 6);
					item.LowPx = Math.Round(item.LowPx + previous.LowPx, 6);
					item.ClosePx = Math.Round(item.ClosePx + previous.ClosePx, 6);
					item.RefPx = Math.Round(item.RefPx + previous.RefPx, 6);
				}
				// previous holds the reconstructed absolute item, so each difference chains onto
				// the values rebuilt so far.
				previous = item;
				list.Add(item);
			}
			return list;
		}
	}
	/// <summary>
	/// Base for encodable records. It holds the fields common to every encoded line and the two
	/// cached encodings that Encode fills.
	/// </summary>
	public abstract class DataInfo
	{
		private int tradingKey;
		private int adjustRate;
		private double closePx;
		private long vol;
		private double refPx;
		private int eId;
		/// <summary>
		/// Returns the absolute line when prev is null, otherwise the line of differences from
		/// prev; both asks for the absolute line to be cached as well.
		/// </summary>
		public abstract string Encode(DataInfo prev, bool both = true);
		/// <summary>
		/// Starting empty makes the first Encode build the line, and resetting either cache to
		/// empty makes the next Encode rebuild it.
		/// </summary>
		private string encodedFirst = string.Empty;
		private string encodedNext = string.Empty;
		protected DataInfo()
		{
		}
		/// <summary>
		/// Returns 1, -1 or 0 as the item's key is above, below or equal to key, the same ordering
		/// that Compare uses, so a list sorted with Compare can be searched by key with this.
		/// </summary>
		public static int SearchBy(DataInfo itm, int key)
		{
			if (itm.TradingKey > key)
			{
				return 1;
			}
			if (itm.TradingKey < key)
			{
				return -1;
			}
			return 0;
		}
		/// <summary>
		/// Orders records by ascending TradingKey. Records with equal keys compare as 0, so their
		/// relative order after a sort is not fixed.
		/// </summary>
		public static int Compare(DataInfo x, DataInfo y)
		{
			if (x.TradingKey > y.TradingKey)
			{
				return 1;
			}
			if (x.TradingKey < y.TradingKey)
			{
				return -1;
			}
			return 0;
		}
		/// <summary>
		/// Encoded as a difference from the previous record and restored by addition in Parse.
		/// </summary>
		public int TradingKey
		{
			get
			{
				return this.tradingKey;
			}
			set
			{
				this.tradingKey = value;
			}
		}
		/// <summary>
		/// Like TradingKey, written as a difference from the previous record in the delta line.
		/// </summary>
		public int AdjustRate
		{
			get
			{
				return this.adjustRate;
			}
			set
			{
				this.adjustRate = value;
			}
		}
		/// <summary>
		/// Written in both line forms; the delta line holds the change from the previous record,
		/// rounded to 6 decimals.
		/// </summary>
		public double ClosePx
		{
			get
			{
				return this.closePx;
			}
			set
			{
				this.closePx = value;
			}
		}
		/// <summary>
		/// Written unchanged in both line forms.
		/// </summary>
		public long Vol
		{
			get
			{
				return this.vol;
			}
			set
			{
				this.vol = value;
			}
		}
		public double RefPx
		{
			get
			{
				return this.refPx;
			}
			set
			{
				this.refPx = value;
			}
		}
		/// <summary>
		/// Neither Encode method writes this value, and Parse never sets it.
		/// </summary>
		[WelreTro.Data.EncodeStyle(WelreTro.Data.EncodeMode.Ignored)]
		public int EId
		{
			get
			{
				return this.eId;
			}
			set
			{
				this.eId = value;
			}
		}
		/// <summary>
		/// Cached absolute line, filled by Encode.
		/// </summary>
		[WelreTro.Data.EncodeStyle(WelreTro.Data.EncodeMode.Ignored)]
		public string EncodedFirst
		{
			get
			{
				return this.encodedFirst;
			}
			set
			{
				this.encodedFirst = value;
			}
		}
		/// <summary>
		/// Cached delta line; it reflects whichever prev was passed when it was first built.
		/// </summary>
		[WelreTro.Data.EncodeStyle(WelreTro.Data.EncodeMode.Ignored)]
		public string EncodedNext
		{
			get
			{
				return this.encodedNext;
			}
			set
			{
				this.encodedNext = value;
			}
		}
	}
	/// <summary>
	/// Record whose encoded line has 13 fields: key, adjust rate, five prices, volume, value and
	/// the buy and sell pairs. It has no OI or average price.
	/// </summary>
	public class MInfo : DataInfo
	{
		private double openPx;
		private double highPx;
		private double lowPx;
		private long val;
		private long buyVol;
		private long buyVal;
		private long sellVol;
		private long sellVal;
		public MInfo()
		{
		}
		public double OpenPx
		{
			get
			{
				return this.openPx;
			}
			set
			{
				this.openPx = value;
			}
		}
		public double HighPx
		{
			get
			{
				return this.highPx;
			}
			set
			{
				this.highPx = value;
			}
		}
		public double LowPx
		{
			get
			{
				return this.lowPx;
			}
			set
			{
				this.lowPx = value;
			}
		}
		public long Val
		{
			get
			{
				return this.val;
			}
			set
			{
				this.val = value;
			}
		}
		public long BuyVol
		{
			get
			{
				return this.buyVol;
			}
			set
			{
				this.buyVol = value;
			}
		}
		public long BuyVal
		{
			get
			{
				return this.buyVal;
			}
			set
			{
				this.buyVal = value;
			}
		}
		public long SellVol
		{
			get
			{
				return this.sellVol;
			}
			set
			{
				this.sellVol = value;
			}
		}
		public long SellVal
		{
			get
			{
				return this.sellVal;
			}
			set
			{
				this.sellVal = value;
			}
		}
		/// <summary>
		/// Uses the same caching, prev and both rules as the DInfo version, over MInfo's 13 fields.
		/// </summary>
		public override string Encode(DataInfo prev, bool both = true)
		{
			lock (this)
			{
				if (prev != null)
				{
					if (string.IsNullOrEmpty(base.EncodedNext))
					{
						// prev must be an MInfo; a DInfo here throws InvalidCastException.
						MInfo last = (MInfo)prev;
						// The key, adjust rate and five prices are written as differences; the
						// volume and value fields are written as they are.
						string next = new StringBuilder()
							.Append(base.TradingKey - last.TradingKey).Append('|')
							.Append(base.AdjustRate - last.AdjustRate).Append('|')
							.Append(Math.Round(this.OpenPx - last.OpenPx, 6).ToString(WelreTro.Utils.LocalizeHelper.EnUSNumberFormatInfo)).Append('|')
							.Append(Math.Round(this.HighPx - last.HighPx, 6).ToString(WelreTro.Utils.LocalizeHelper.EnUSNumberFormatInfo)).Append('|')
							.Append(Math.Round(this.LowPx - last.LowPx, 6).ToString(WelreTro.Utils.LocalizeHelper.EnUSNumberFormatInfo)).Append('|')
							.Append(Math.Round(base.ClosePx - last.ClosePx, 6).ToString(WelreTro.Utils.LocalizeHelper.EnUSNumberFormatInfo)).Append('|')
							.Append(Math.Round(base.RefPx - last.RefPx, 6).ToString(WelreTro.Utils.LocalizeHelper.EnUSNumberFormatInfo)).Append('|')
							.Append(base.Vol).Append('|')
							.Append(this.Val).Append('|')
							.Append(this.BuyVol).Append('|')
							.Append(this.BuyVal).Append('|')
							.Append(this.SellVol).Append('|')
							.Append(this.SellVal).ToString()
							.Replace(StringTable.Get(-1142962951), StringTable.Get(-1142962957))
							.Replace(StringTable.Get(-1142962951), StringTable.Get(-1142962957));
						if (next.StartsWith(StringTable.Get(-1142962966)))
						{
							next = next.Remove(0, 1);
						}
						if (next.EndsWith(StringTable.Get(-1142962979)))
						{
							next = next.Remove(next.Length - 1, 1);
						}
						base.EncodedNext = next;
					}
					if (!both)
					{
						return base.EncodedNext;
					}
				}
				if (string.IsNullOrEmpty(base.EncodedFirst))
				{
					// Absolute line with the same 13 fields in the same order as the delta line.
					string first = new StringBuilder()
						.Append(base.TradingKey).Append('|')
						.Append(base.AdjustRate).Append('|')
						.Append(this.OpenPx.ToString(WelreTro.Utils.LocalizeHelper.EnUSNumberFormatInfo)).Append('|')
						.Append(this.HighPx.ToString(WelreTro.Utils.LocalizeHelper.EnUSNumberFormatInfo)).Append('|')
						.Append(this.LowPx.ToString(WelreTro.Utils.LocalizeHelper.EnUSNumberFormatInfo)).Append('|')
						.Append(base.ClosePx.ToString(WelreTro.Utils.LocalizeHelper.EnUSNumberFormatInfo)).Append('|')
						.Append(base.RefPx.ToString(WelreTro.Utils.LocalizeHelper.EnUSNumberFormatInfo)).Append('|')
						.Append(base.Vol).Append('|')
						.Append(this.Val).Append('|')
						.Append(this.BuyVol).Append('|')
						.Append(this.BuyVal).Append('|')
						.Append(this.SellVol).Append('|')
						.Append(this.SellVal).ToString()
						.Replace(StringTable.Get(-1142962951), StringTable.Get(-1142962957))
						.Replace(StringTable.Get(-1142962951), StringTable.Get(-1142962957));
					if (first.StartsWith(StringTable.Get(-1142962966)))
					{
						first = first.Remove(0, 1);
					}
					if (first.EndsWith(StringTable.Get(-1142962979)))
					{
						first = first.Remove(first.Length - 1, 1);
					}
					base.EncodedFirst = first;
				}
				// Returns the absolute line when prev is null, otherwise the cached delta line.
				return (prev == null) ? base.EncodedFirst : base.EncodedNext;
			}
		}
		/// <summary>
		/// Decodes '#'-separated MInfo lines using the same first-absolute, then-differences scheme
		/// as DInfo.Parse.
		/// </summary>
		public static List<DataInfo> Parse(string encoded)
		{
			List<DataInfo> list = new List<DataInfo>();
			string[] lines = encoded.Split(new char[]
			{
				'#'
			}, StringSplitOptions.RemoveEmptyEntries);
			MInfo previous = null;
			foreach (string line in lines)
			{
				// A line needs at least 13 fields, or reading them throws; any extra fields are
				// ignored.
				string[] fields = line.Split(new char[]
				{
					'|'
				});
				MInfo item = new MInfo();
				int index = 0;
				item.TradingKey = DataHelper.ToInt(fields[index++]);
				item.AdjustRate = DataHelper.ToInt(fields[index++]);
				item.OpenPx = DataHelper.ToDouble(fields[index++]);
				item.HighPx = DataHelper.ToDouble(fields[index++]);
				item.LowPx = DataHelper.ToDouble(fields[index++]);
				item.ClosePx = DataHelper.ToDouble(fields[index++]);
				item.RefPx = DataHelper.ToDouble(fields[index++]);
				item.Vol = DataHelper.ToInt64(fields[index++]);
				item.Val = DataHelper.ToInt64(fields[index++]);
				item.BuyVol = DataHelper.ToInt64(fields[index++]);
				item.BuyVal = DataHelper.ToInt64(fields[index++]);
				item.SellVol = DataHelper.ToInt64(fields[index++]);
				item.SellVal = DataHelper.ToInt64(fields[index]);
				// Restores the absolute key, adjust rate and five prices from the previous decoded
				// item; Vol and the counts stay as read.
				if (previous != null)
				{
					item.TradingKey += previous.TradingKey;
					item.AdjustRate += previous.AdjustRate;
					item.OpenPx = Math.Round(item.OpenPx + previous.OpenPx, 6);
					item.HighPx = Math.Round(item.HighPx + previous.HighPx, 6);
					item.LowPx = Math.Round(item.LowPx + previous.LowPx, 6);
					item.ClosePx = Math.Round(item.ClosePx + previous.ClosePx, 6);
					item.RefPx = Math.Round(item.RefPx + previous.RefPx, 6);
				}
				previous = item;
				list.Add(item);
			}
			return list;
		}
	}
	/// <summary>
	/// Envelope pairing a topic string with a data string.
	/// </summary>
	public class Msg
	{
		private string topic;
		private string data;
		public Msg()
		{
		}
		/// <summary>
		/// Newtonsoft.Json serializes and reads this as "t".
		/// </summary>
		[JsonProperty("t")]
		public string Topic
		{
			get
			{
				return this.topic;
			}
			set
			{
				this.topic = value;
			}
		}
		/// <summary>
		/// Newtonsoft.Json serializes and reads this as "d".
		/// </summary>
		[JsonProperty("d")]
		public string Data
		{
			get
			{
				return this.data;
			}
			set
			{
				this.data = value;
			}
		}
	}
}
