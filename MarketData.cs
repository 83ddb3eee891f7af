/*
 * Holds one symbol's quote and trading snapshot as a plain mutable record: prices as double, and
 * volumes, values, times, flags and ids as long or string. Each property passes straight through
 * to its backing field with no checks, so any value, including negatives, zero or null, is stored
 * as given. The two static CompareBySymbol methods order records by Symbol with an ordinal
 * comparison. One compares a record to a record and the other a record to a bare symbol string, so
 * a collection sorted with one can be searched with the other under the same order.
 */
using System;
using System.Data.SQLite;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;
using DataPro.Shared;
using Microsoft.Win32;
using WelreTro;
using WelreTro.Utils;
using static System.Windows.Forms.AxHost;

/// <summary>
/// There is no explicit constructor, so a new instance starts with every numeric field at 0 and the
/// three string fields null until a caller fills them in.
/// </summary>
public sealed class MarketData
{


    /// <summary>
    /// Symbol is the only field the comparison methods read, and the setter accepts null, which
    /// those comparisons then treat as lower than any text.
    /// </summary>
    private string symbol;
    public string Symbol
    {
        get { return symbol; }
        set { symbol = value; }
    }

    private long changeId;
    public long ChangeId
    {
        get { return changeId; }
        set { changeId = value; }
    }

    private long mTradingTime;
    public long MTradingTime
    {
        get { return mTradingTime; }
        set { mTradingTime = value; }
    }

    private double dBidPx;
    public double DBidPx
    {
        get { return dBidPx; }
        set { dBidPx = value; }
    }

    private long dBidVol;
    public long DBidVol
    {
        get { return dBidVol; }
        set { dBidVol = value; }
    }

    private double dAskPx;
    public double DAskPx
    {
        get { return dAskPx; }
        set { dAskPx = value; }
    }

    private long dAskVol;
    public long DAskVol
    {
        get { return dAskVol; }
        set { dAskVol = value; }
    }

    private double dClosePx;
    public double DClosePx
    {
        get { return dClosePx; }
        set { dClosePx = value; }
    }

    private double mClosePx;
    public double MClosePx
    {
        get { return mClosePx; }
        set { mClosePx = value; }
    }

    private long dVol;
    public long DVol
    {
        get { return dVol; }
        set { dVol = value; }
    }

    private long dVal;
    public long DVal
    {
        get { return dVal; }
        set { dVal = value; }
    }

    private long mVol;
    public long MVol
    {
        get { return mVol; }
        set { mVol = value; }
    }

    private long tVol;
    public long TVol
    {
        get { return tVol; }
        set { tVol = value; }
    }

    private long tSide;
    public long TSide
    {
        get { return tSide; }
        set { tSide = value; }
    }

    private long dSellVol;
    public long DSellVol
    {
        get { return dSellVol; }
        set { dSellVol = value; }
    }

    private long dBuyVol;
    public long DBuyVol
    {
        get { return dBuyVol; }
        set { dBuyVol = value; }
    }

    private long mSellVol;
    public long MSellVol
    {
        get { return mSellVol; }
        set { mSellVol = value; }
    }

    private long mBuyVol;
    public long MBuyVol
    {
        get { return mBuyVol; }
        set { mBuyVol = value; }
    }

    private long dForeignBuy;
    public long DForeignBuy
    {
        get { return dForeignBuy; }
        set { dForeignBuy = value; }
    }

    private long dForeignSell;
    public long DForeignSell
    {
        get { return dForeignSell; }
        set { dForeignSell = value; }
    }

    private double dHighPx;
    public double DHighPx
    {
        get { return dHighPx; }
        set { dHighPx = value; }
    }

    private double dLowPx;
    public double DLowPx
    {
        get { return dLowPx; }
        set { dLowPx = value; }
    }

    private double dOpenPx;
    public double DOpenPx
    {
        get { return dOpenPx; }
        set { dOpenPx = value; }
    }

    private double mHighPx;
    public double MHighPx
    {
        get { return mHighPx; }
        set { mHighPx = value; }
    }

    private double mLowPx;
    public double MLowPx
    {
        get { return mLowPx; }
        set { mLowPx = value; }
    }

    private double mOpenPx;
    public double MOpenPx
    {
        get { return mOpenPx; }
        set { mOpenPx = value; }
    }

    private long dPtVol;
    public long DPtVol
    {
        get { return dPtVol; }
        set { dPtVol = value; }
    }

    private long dPtVal;
    public long DPtVal
    {
        get { return dPtVal; }
        set { dPtVal = value; }
    }

    private double dRefPx;
    public double DRefPx
    {
        get { return dRefPx; }
        set { dRefPx = value; }
    }

    private double dCeilingPx;
    public double DCeilingPx
    {
        get { return dCeilingPx; }
        set { dCeilingPx = value; }
    }

    private double dFloorPx;
    public double DFloorPx
    {
        get { return dFloorPx; }
        set { dFloorPx = value; }
    }

    private long openInterest;
    public long OpenInterest
    {
        get { return openInterest; }
        set { openInterest = value; }
    }

    private long dTradingTime;
    public long DTradingTime
    {
        get { return dTradingTime; }
        set { dTradingTime = value; }
    }

    private string exchangeCode;
    public string ExchangeCode
    {
        get { return exchangeCode; }
        set { exchangeCode = value; }
    }

    private string typeCode;
    public string TypeCode
    {
        get { return typeCode; }
        set { typeCode = value; }
    }

    /// <summary>
    /// Stored as a plain long; this type defines no masks or helpers, so any bit meaning is left to
    /// the code that reads it.
    /// </summary>
    private long bitFlag;
    public long BitFlag
    {
        get { return bitFlag; }
        set { bitFlag = value; }
    }

    /// <summary>
    /// Both id setters accept any long, and nothing here ties them to ExchangeCode, TypeCode or
    /// Symbol.
    /// </summary>
    private long cid;
    public long CID
    {
        get { return cid; }
        set { cid = value; }
    }

    private long excId;
    public long ExcID
    {
        get { return excId; }
        set { excId = value; }
    }

    /// <summary>
    /// Compares a record to a raw symbol, which suits a search for a string key over records
    /// already ordered by the other overload. The comparison is by character code, so it is
    /// case-sensitive. For example, ("AAA", "AAB") gives a negative value, and "abc" ranks after
    /// "ABC" because 'a' is 97 while 'A' is 65.
    /// </summary>
    public static int CompareBySymbol(MarketData data, string symbol)
    {
        // A null data argument throws a NullReferenceException before the comparison runs, whereas
        // a null Symbol or null symbol is handled by CompareOrdinal: null sorts before any string,
        // and two nulls compare equal.
        return String.CompareOrdinal(data.Symbol, symbol);
    }

    /// <summary>
    /// Its signature matches Comparison&lt;MarketData&gt;, so it can be passed directly to
    /// List&lt;MarketData&gt;.Sort. Two records with the same Symbol compare as 0 whatever their
    /// other fields hold.
    /// </summary>
    public static int CompareBySymbol(MarketData data, MarketData other)
    {
        return String.CompareOrdinal(data.Symbol, other.Symbol);
    }
}
