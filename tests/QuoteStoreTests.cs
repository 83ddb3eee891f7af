using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using DataPro.Shared.Classes;
using Nito.AsyncEx;
using WelreTro.Utils;
using Xunit;

public class QuoteStoreTests : KeepsSettings
{
    /// <summary>
    /// The store's connection string is a hidden string, so the test points it at a file of its
    /// own and hands the pushes to the store's insert as its write loop does.
    /// </summary>
    [Fact]
    public async Task PushedChartsAndMarketsReachTheSessionStore()
    {
        AppSettings.LoadSettings();
        string file = Path.GetTempFileName();
        RecordStore store = new RecordStore(new DataSession());
        typeof(SqliteDataStore).GetField("connectionString", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(store, "Data Source=" + file);
        MethodInfo insert = typeof(RecordStore).GetMethod("InsertMessageAsync", BindingFlags.NonPublic | BindingFlags.Instance);
        using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + file))
        {
            connection.Open();
            new SQLiteCommand("create table charts (symbol, timeframe, datachar); create table markets (symbol primary key, id, cid, timestamp)", connection).ExecuteNonQuery();

            await (Task<int>)insert.Invoke(store, new object[] { connection, new Msg { Topic = "/Chart/ABC", Data = "D1#xyz" } });
            string market = "[[{\"N\":\"symbol\",\"S\":\"ABC\"},{\"F\":2,\"N\":\"id\",\"S\":\"7\"},{\"F\":2,\"N\":\"cid\",\"S\":\"1\"}]]";
            Assert.Equal(1, await (Task<int>)insert.Invoke(store, new object[] { connection, new Msg { Topic = "/Market", Data = market } }));

            Assert.Equal("ABC|D1|xyz", new SQLiteCommand("select symbol || '|' || timeframe || '|' || datachar from charts", connection).ExecuteScalar());
            Assert.Equal("ABC|7|1", new SQLiteCommand("select symbol || '|' || id || '|' || cid from markets", connection).ExecuteScalar());
        }
        Assert.Equal("ABC", AppPaths.GetSymbols()[7].Symbol);
        File.Delete(file);
    }

    /// <summary>
    /// A message pushed while the source still waits for the server, before any store is built,
    /// waits for the stores and reaches its own.
    /// </summary>
    [Fact]
    public async Task MessagePushedBeforeTheStoresAreBuiltReachesItsStore()
    {
        AppSettings.LoadSettings();
        DataSource source = new DataSource(TypeEnum.Investing);
        Msg message = new Msg { Topic = "/5", Data = "1|0|1|1|1|1" };
        Task push = source.PushMessageAsync(message, 1);
        SqliteDataStore store = new SqliteDataStore(source, 1);
        source.SetCount(1);
        source.GetLoaders().Add(store);
        ((AsyncManualResetEvent)typeof(DataSource).GetField("ready", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(source)).Set();
        await push;
        MultipleBuffer<Msg> queued = (MultipleBuffer<Msg>)typeof(SqliteDataStore).GetField("messages", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(store);
        queued.ReadyAndFlush();
        Assert.Same(message, (await queued.GetAsync()).Single());
    }
}
