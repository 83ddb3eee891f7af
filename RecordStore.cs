/*
 * Stores quote, chart and market records in SQLite and reads quotes back, either by symbol or as a
 * list. InsertMessageAsync routes each incoming message by its topic. Quote topics go to the base
 * store, and chart topics add one charts row. Market topics either clear the markets table or
 * update or insert one markets row per parsed entry. Market writes take their timestamp from
 * NextSequence, whose first call seeds a counter from the markets table and then empties that
 * table.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Threading.Tasks;
using DataPro.Shared.Classes;
using WelreTro.Data;
using WelreTro.Framework.Shared;
using WelreTro.Utils;

internal sealed class RecordStore : SqliteDataStore
{
    #region Constructors

    /// <summary>
    /// Конструктор.
    /// </summary>
    public RecordStore(DataSession session) : base(session, 0) { }

    #endregion

    #region Пріватні методи

    /// <summary>
    /// A value of -1 marks the counter as not yet seeded; NextSequence replaces it on its first
    /// call and increments it on every call.
    /// </summary>
    private long _lastSequence = -1;

    /// <summary>
    /// Возвращает котировку по его имени.
    /// </summary>
    /// <param name="recordName"></param>
    public async Task<SymbolInfo> FindRecord(string recordName)
    {
        // Stays null when no quote row matches, so callers get null for an unknown symbol.
        SymbolInfo q = null;

        using (SQLiteConnection dbc = await OpenConnectionAsync(true))
        using (SQLiteCommand cmd = new SQLiteCommand("select * from quotes where symbol=@symbol", dbc))
        {
            cmd.Parameters.AddWithValue("@symbol", recordName);

            // Only the first matching row is mapped; any further rows are ignored.
            using (var reader = await cmd.ExecuteReaderAsync())
                if (await reader.ReadAsync())
                    q = DataReaderHelper.ObjectFromReader<SymbolInfo>(reader);
        }

        return q;
    }

    protected override async Task<int> InsertMessageAsync(SQLiteConnection dbc, Msg msg)
    {
        // IndexOf returning 0 is a prefix test, so any topic beginning with /Quote goes to the
        // base implementation.
        if (msg.Topic.IndexOf("/Quote") == 0)
            return await base.InsertMessageAsync(dbc, msg);

        if (msg.Topic.IndexOf("/Chart") == 0)
        {
            // Splitting /Chart/ABC gives an empty first element, then Chart and ABC, which is why
            // the length must be 3 and the symbol sits at index 2.
            string[] topic = msg.Topic.Split(new[] { '/' });

            // The topic is /Chart/<symbol>.
            if (topic.Length != 3)
                return 0;

            // Data holds the timeframe and the chart payload separated by '#'; only the first two
            // parts are stored.
            string[] data = msg.Data.Split('#');

            using (var cmd = new SQLiteCommand("insert into charts (symbol, timeframe, datachar) values (@symbol, @timeframe, @datachar)", dbc))
            {
                cmd.Parameters.AddWithValue("@timeframe", data[0]);
                cmd.Parameters.AddWithValue("@datachar", data[1]);
                cmd.Parameters.AddWithValue("@symbol", topic[2]);

                await cmd.ExecuteNonQueryAsync();
            }

            // Chart rows are not counted, so this branch returns 0 just like unhandled topics.
            return 0;
        }

        if (msg.Topic == "/Market")
        {
            // An empty payload clears every market row and notifies listeners instead of parsing
            // anything.
            if (String.IsNullOrEmpty(msg.Data))
            {
                using (SQLiteCommand cmd = new SQLiteCommand("delete from markets", dbc))
                    await cmd.ExecuteNonQueryAsync();

                await AppPaths.NotifyListenersOnMarketUpdateAsync();

                return 0;
            }

            int rows = 0;

            // One sequence value is taken per message, so every row inserted from this message
            // gets the same timestamp.
            long ticks = await NextSequence(dbc);
            
            foreach(var values in QuoteInfo.Parse(msg.Data))
            {
                // Element 0 is the symbol and the rest are column name and value pairs; an entry
                // holding only a symbol is skipped and not counted.
                if (values.Count <= 1)
                    continue;
                
                using (SQLiteCommand cmd = new SQLiteCommand(dbc))
                {
                    var cols = new System.Text.StringBuilder("insert or replace into markets (symbol,");
                    var vals = new System.Text.StringBuilder("@symbol,");

                    // The update is tried first; the insert text is built alongside it so it can
                    // reuse the same parameters if no row exists.
                    var update = new System.Text.StringBuilder(
                        "update markets set ");
                    for (int i = 1; i < values.Count; ++i)
                    {
                        if (i > 1)
                        {
                            cols.Append(',');
                            vals.Append(',');
                            update.Append(',');
                        }
                        // Column names come from the data, so they are double-quoted with embedded
                        // quotes doubled, while values always go through parameters. For symbol
                        // ABC with bid and ask this yields update markets set "bid"=@p1,"ask"=@p2
                        // where symbol=@symbol.
                        string col = "\"" + values[i].Name.Replace("\"", "\"\"") + "\"";
                        string tag = "@p" + i;

                        update.Append(col).Append('=').Append(tag);

                        cols.Append(col);
                        vals.Append(tag);

                        cmd.Parameters.AddWithValue(tag, values[i].Value);
                    }
                    update.Append(" where symbol=@symbol");

                    cols.Append(",timestamp) values (");
                    vals.Append(",@timestamp)");

                    cmd.Parameters.AddWithValue("@timestamp", ticks);
                    cmd.Parameters.AddWithValue("@symbol", values[0].Value);
                    
                    cmd.CommandText = update.ToString();

                    // Zero changed rows means the symbol is new, so the insert or replace
                    // statement is assembled from cols and vals and runs with the same parameters.
                    if (await cmd.ExecuteNonQueryAsync() == 0)
                    {
                        if (DebugHelper.Level == DebugLevel.Full)
                            Log.Write(LogType.Debug, $"Подгружается котировка сервера {values[0].Value}");
                        cmd.CommandText = cols.Append(vals).ToString();

                        await cmd.ExecuteNonQueryAsync();
                        
                        var quote = new SymbolInfo
                        {
                            Symbol = values[0].Value.ToString()
                        };

                        int idFieldsRead = 0;

                        // Scans every pair, symbol included, for id and cid; the listener
                        // notification fires only once both are found, and the scan stops there.
                        foreach(var p in values)
                        {
                            switch(p.Name)
                            {
                                case "id":
                                    ++idFieldsRead;
                                    quote.Id = (long)p.Value;
                                    break;
                                case "cid":
                                    ++idFieldsRead;
                                    quote.CId = (long)p.Value;
                                    break;
                            }

                            if (idFieldsRead == 2)
                            {
                                await AppPaths.NotifyListenersOnUpdateAsync(quote);
                                break;
                            }
                        }

                        // A missing id or cid only logs a warning; the inserted row is kept.
                        if(idFieldsRead != 2)
                            Log.Write(LogType.Warning, $"Установлено только {idFieldsRead} свечей для рынка {values[0].Value}");
                    }
                }

                // Counts every entry with at least one column, whether it was updated or inserted.
                ++rows;
            }

            return rows;
        }

        // Any other topic is ignored.
        return 0;
    }

    #region Database(Private)

    /// <summary>
    /// Возвращает следующий порядковый номер обновления.
    /// </summary>
    /// <param name="connection">БД</param>
    public async Task<long> NextSequence(SQLiteConnection connection)
    {
        // Seeding happens once per store instance. The count of non-null timestamps becomes the
        // base, and then the markets table is emptied.
        if (_lastSequence == -1)
        {
            try
            {
                using (SQLiteCommand cmd = new SQLiteCommand("select count(timestamp) from markets", connection))
                {
                    var res = await cmd.ExecuteScalarAsync();

                    if (res != DBNull.Value)
                        _lastSequence = (long)res;
                    else
                        _lastSequence = 0;

                    cmd.CommandText = "delete from markets";

                    await cmd.ExecuteNonQueryAsync();
                }
            }
            catch
            {
                // If counting or deleting fails, the sequence starts over from 0.
                _lastSequence = 0;
            }
        }

        // Because of the pre-increment, the first value is the count plus one: 5 timestamped rows
        // give 6, and an empty table gives 1.
        return ++_lastSequence;
    }

    #endregion

    /// <summary>
    /// Возвращает список котировок.
    /// </summary>
    /// <param name="marketsOnly">Добавлять ли условие к запросу</param>
    public async Task<List<SymbolInfo>> ListRecords(bool marketsOnly)
    {
        string sql = "select * from quotes";

        // The subquery limits the result to quotes whose symbol currently has a markets row.
        if(marketsOnly)
            sql += " where symbol in (select symbol from markets)";
        
        // The connection, command and reader are disposed only after the whole list has been read.
        using (SQLiteConnection dbc = await OpenConnectionAsync(true))
        using (SQLiteCommand cmd = new SQLiteCommand(sql, dbc))
        using (var reader = await cmd.ExecuteReaderAsync())
            return await DataReaderHelper.FromReaderAsync<SymbolInfo>(reader, null);
    }

    #endregion
}
