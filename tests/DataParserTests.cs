using System.Data;
using System.IO;
using System.Text;
using WelreTro.Data;
using WelreTro.Utils;
using Xunit;

public class DataParserTests
{
    public class Rec
    {
        public string Name { get; set; }
        public int Qty { get; set; }
    }

    [Fact]
    public void EncodingKeepsTheSeparatorAfterAnEmptyFirstField()
    {
        Rec first = new Rec { Name = "", Qty = 5 };
        Assert.Equal("|5", DataParserHelper.ObjectToString(first));
        Assert.Equal("|2", DataParserHelper.NextObjectToString(new Rec { Name = "", Qty = 7 }, first));
        Assert.Equal("|5", DataParserHelper.GetDiff(typeof(Rec), null, first));
        Assert.Equal("a|5", DataParserHelper.NextObjectToString(typeof(Rec), new Rec { Name = "a", Qty = 5 }, null));
    }

    [Fact]
    public void ReaderMapsColumnsOfEachQueryAndImportsUnknownTypesAsText()
    {
        DataTable byName = new DataTable();
        byName.Columns.Add("name", typeof(string));
        byName.Columns.Add("qty", typeof(int));
        byName.Rows.Add("a", 1);
        DataTable byQty = new DataTable();
        byQty.Columns.Add("qty", typeof(int));
        byQty.Columns.Add("name", typeof(string));
        byQty.Rows.Add(2, "b");
        Assert.Equal("a", DataReaderHelper.FromDataTable<Rec>(byName)[0].Name);
        Rec read = DataReaderHelper.FromDataTable<Rec>(byQty)[0];
        Assert.Equal(new object[] { "b", 2 }, new object[] { read.Name, read.Qty });

        DataTable csv = DataReaderHelper.GetDataTableFromCsv(new StringReader("Name,Qty\r\nRec,Int32\r\nx,3\r\n"), false, true);
        Assert.Equal(typeof(string), csv.Columns["Name"].DataType);
        Assert.Equal(new object[] { "x", 3 }, csv.Rows[0].ItemArray);
    }

    [Fact]
    public void CacheKeepsEntriesInsertedWithoutExpiry()
    {
        using (CachedData cache = Cache.Create())
        {
            cache.Insert("kept", "value");
            Assert.Equal(0, cache.DeleteExpired());
            Assert.Equal("value", cache.Get("kept"));
        }
    }

    [Fact]
    public void RsaRoundTripKeepsAccentedText()
    {
        var pair = RSAEncryptionHelper.GenerateKeyPair(RSAStrength.L1024);
        using (MemoryStream encrypted = RSAEncryptionHelper.Encrypt("Größe café", RSAEncryptionHelper.GetPublicKey(pair)))
            Assert.Equal("Größe café", Encoding.UTF8.GetString(RSAEncryptionHelper.Decrypt(encrypted, pair).ToArray()));
    }
}
