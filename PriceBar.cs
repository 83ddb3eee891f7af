using System;

/// <summary>
/// KLine数据点
/// </summary>
public sealed class PriceBar
{
    /// <summary>
    /// Serialized form, last built by ToBytes or filled by FromBytes.
    /// </summary>
    private byte[] bytes;
    private float low;
    private float high;
    private float open;

    private readonly int recordSize;
    private float close;
    private float volume;

    private int adjustRate;
    private byte flags;

    private DateTime dateTime;
    private float openInterest;

    /// <summary>
    /// 无参数初始化
    /// </summary>
    public PriceBar() {}

    /// <summary>
    /// 按头字节和字节数初始化
    /// </summary>
    internal PriceBar(byte flags, int recordSize)
    {
        // The record size is fixed per instance and is not derived from the flags. It must cover
        // every field the flags select: 16 bytes with no optional flag, 32 bytes with all five.
        this.recordSize = recordSize;
        SetFlags(flags);
    }

    /// <summary>
    /// 最低价
    /// </summary>
    public float Low {
        get => low;
        set => low = value;
    }

    /// <summary>
    /// 最高价
    /// </summary>
    public float High {
        get => high;
        set => high = value;
    }

    /// <summary>
    /// 开盘价
    /// </summary>
    public float Open {
        get => open;
        set => open = value;
    }

    /// <summary>
    /// K线用到的字节数
    /// </summary>
    /// <returns></returns>
    public int GetRecordSize() => recordSize;

    /// <summary>
    /// 收盘价
    /// </summary>
    public float Close {
        get => close;
        set => close = value;
    }
    /// <summary>
    /// 成交量
    /// </summary>
    public float Volume {
        get => volume;
        set => volume = value;
    }

    /// <summary>
    /// 价格调整率（百万分之一）
    /// </summary>
    /// <returns></returns>
    public int GetAdjustRate() => adjustRate;

    /// <summary>
    /// 价格调整率（百万分之一）
    /// </summary>
    /// <returns></returns>
    public void SetAdjustRate(int rate)
    {
        this.adjustRate = rate;
    }

    /// <summary>
    /// 头字节
    /// </summary>
    /// <returns></returns>
    public byte GetFlags() => flags;

    /// <summary>
    /// 头字节
    /// </summary>
    public void SetFlags(byte value)
    {
        this.flags = value;
    }

    /// <summary>
    /// K线时间
    /// </summary>
    public DateTime DateTime {
        get => dateTime;
        set => dateTime = value;
    }

    /// <summary>
    /// 持仓量
    /// </summary>
    public float OpenInterest {
        get => openInterest;
        set => openInterest = value;
    }

    /// <summary>
    /// 返回压缩过的字节数组
    /// </summary>
    public byte[] ToBytes()
    {
        // Built anew on every call, so values changed after FromBytes are written.

        // Layout, 4 bytes per field: date part, time part (0x80), open (0x20), high (0x08), low
        // (0x10), close, volume, open interest (0x40). High comes before low even though its bit
        // is lower.
        this.bytes = new byte[GetRecordSize()];
        int offset = 0;
        // The date is split into two floats. The first is always stored; the second only when 0x80
        // is set.
        var (datePart, timePart) = FieldCodec.DateToFloatPair(DateTime);
        System.Buffer.BlockCopy(FieldCodec.EncodeFloat(datePart), 0, bytes, offset, 4);
        if ((GetFlags() & 0x80) > 0)
        {
            offset += 4;
            System.Buffer.BlockCopy(FieldCodec.EncodeFloat(timePart), 0, bytes, offset, 4);
        }

        if ((GetFlags() & 0x20) > 0)
        {
            offset += 4;
            System.Buffer.BlockCopy(FieldCodec.EncodeFloat(Open), 0, bytes, offset, 4);
        }

        if ((GetFlags() & 0x8) > 0)
        {
            offset += 4;
            System.Buffer.BlockCopy(FieldCodec.EncodeFloat(High), 0, bytes, offset, 4);
        }

        if ((GetFlags() & 0x10) > 0)
        {
            offset += 4;
            System.Buffer.BlockCopy(FieldCodec.EncodeFloat(Low), 0, bytes, offset, 4);
        }

        // Close and volume are always present, whatever the flags.
        offset += 4;
        System.Buffer.BlockCopy(FieldCodec.EncodeFloat(Close), 0, bytes, offset, 4);
        offset += 4;
        System.Buffer.BlockCopy(FieldCodec.EncodeFloat(Volume), 0, bytes, offset, 4);
        if ((GetFlags() & 0x40) > 0)
        {
            offset += 4;
            System.Buffer.BlockCopy(FieldCodec.EncodeFloat(OpenInterest), 0, bytes, offset, 4);
        }

        return bytes;
    }

    /// <summary>
    /// 从压缩过的字节数组恢复
    /// </summary>
    /// <param name="source"></param>
    /// <param name="start"></param>
    public void FromBytes(byte[] source, int start)
    {
        // The field order and flag tests must match ToBytes exactly, or every later field is read
        // from the wrong offset.
        this.bytes = new byte[GetRecordSize()];
        System.Buffer.BlockCopy(source, start, bytes, 0, GetRecordSize());
        int offset = 0;
        float datePart = FieldCodec.DecodeFloatAt(bytes, offset);
        // Without 0x80 the time part decodes as 0.
        float timePart = 0;
        if ((GetFlags() & 0x80) > 0)
        {
            offset += 4;
            timePart = FieldCodec.DecodeFloatAt(bytes, offset);
        }

        DateTime = FieldCodec.FloatPairToDateTime(datePart, timePart);
        if ((GetFlags() & 0x20) > 0)
        {
            offset += 4;
            Open = FieldCodec.DecodeFloatAt(bytes, offset);
        }
        else
        {
            // Absent fields are reset to 0 so a reused instance keeps no values from an earlier
            // record.
            Open = 0;
        }

        if ((GetFlags() & 0x8) > 0)
        {
            offset += 4;
            High = FieldCodec.DecodeFloatAt(bytes, offset);
        }
        else
        {
            High = 0;
        }

        if ((GetFlags() & 0x10) > 0)
        {
            offset += 4;
            Low = FieldCodec.DecodeFloatAt(bytes, offset);
        }
        else
        {
            Low = 0;
        }

        offset += 4;
        Close = FieldCodec.DecodeFloatAt(bytes, offset);
        offset += 4;
        Volume = FieldCodec.DecodeFloatAt(bytes, offset);
        if ((GetFlags() & 0x40) > 0)
        {
            offset += 4;
            OpenInterest = FieldCodec.DecodeFloatAt(bytes, offset);
        }
        else
        {
            OpenInterest = 0;
        }
    }
}
