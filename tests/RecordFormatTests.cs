using System;
using System.Linq;
using DataPro.Shared.Classes;
using Xunit;

public class RecordFormatTests
{
    [Theory]
    [InlineData(0f)]
    [InlineData(1f)]
    [InlineData(-2.5f)]
    [InlineData(1240315f)]
    [InlineData(0.001f)]
    public void FieldCodecFloatsRoundTrip(float value)
    {
        Assert.Equal(value, FieldCodec.DecodeFloat(FieldCodec.EncodeFloat(value)));
    }

    [Fact]
    public void FieldCodecDatesRoundTripAndRejectBadOnes()
    {
        Assert.Equal(1240315f, FieldCodec.DateToFloat(new DateTime(2024, 3, 15)));
        Assert.Equal(new DateTime(2024, 3, 15), FieldCodec.FloatToDate(1240315f));
        var (date, time) = FieldCodec.DateToFloatPair(new DateTime(2024, 3, 15, 14, 30, 5));
        Assert.Equal(new DateTime(2024, 3, 15, 14, 30, 5), FieldCodec.FloatPairToDateTime(date, time));
        Assert.Equal(new DateTime(1900, 1, 1), FieldCodec.FloatToDate(1241315f));
        Assert.Equal(new DateTime(2024, 3, 15), FieldCodec.FloatPairToDateTime(date, 250000f));
        Assert.Equal(0f, FieldCodec.DateToFloat(DateTime.MinValue));
    }

    [Fact]
    public void PriceBarRecordRoundTripsAndWritesChangedValues()
    {
        PriceBar bar = new PriceBar(0xFF, 32) { DateTime = new DateTime(2024, 3, 15, 9, 30, 0), Open = 1, High = 3, Low = 0.5f, Close = 2, Volume = 100, OpenInterest = 7 };
        PriceBar read = new PriceBar(0xFF, 32);
        read.FromBytes(bar.ToBytes(), 0);
        Assert.Equal(new object[] { bar.DateTime, 1f, 3f, 0.5f, 2f, 100f, 7f }, new object[] { read.DateTime, read.Open, read.High, read.Low, read.Close, read.Volume, read.OpenInterest });

        read.Close = 4;
        PriceBar again = new PriceBar(0xFF, 32);
        again.FromBytes(read.ToBytes(), 0);
        Assert.Equal(4f, again.Close);
    }

    [Fact]
    public void RecordLinesParseWithDeltas()
    {
        DInfo day = (DInfo)DInfo.Parse("100|0|5|1.5|1|2|0.5|1.25|1|10|20|0|0|0|0|0|0|0|0|0|0|0|0|0|0#1|0|5|0.1|0|0|0|0.5|0|11|21|0|0|0|0|0|0|0|0|0|0|0|0|0|0").Last();
        Assert.Equal(new object[] { 101, 1.75, 11L, 21L, 5L }, new object[] { day.TradingKey, day.ClosePx, day.Vol, day.Val, day.OI });

        MInfo minute = (MInfo)MInfo.Parse("50|0|1|2|0.5|1.5|1|10|20|1|2|3|4##2|0|0|0|0|-0.25|0|11|21|0|0|0|0").Last();
        Assert.Equal(new object[] { 52, 1.25, 11L }, new object[] { minute.TradingKey, minute.ClosePx, minute.Vol });

        TInfo trade = (TInfo)TInfo.Parse("1000|0|10.5|10|300|1#3|0|-0.5|0|200|2").Last();
        Assert.Equal(new object[] { 1003, 10.0, 200L, 2L }, new object[] { trade.TradingKey, trade.ClosePx, trade.Vol, trade.Side });
        Assert.Equal(trade.Encode(null), TInfo.Parse(trade.Encode(null)).Cast<TInfo>().Single().Encode(null));
    }

    [Theory]
    [InlineData(TypeEnum.Data, typeof(DInfo))]
    [InlineData(TypeEnum.Minute, typeof(MInfo))]
    [InlineData(TypeEnum.Week, typeof(MInfo))]
    [InlineData(TypeEnum.Investing, typeof(TInfo))]
    [InlineData(TypeEnum.GUI, typeof(TInfo))]
    public void DataSourceMapsTypesToRecords(TypeEnum type, Type record)
    {
        Assert.Equal(record, new DataSource(type).GetRecordType());
    }
}
