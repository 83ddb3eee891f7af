/*
 * Keeps a local SQLite copy of one data source: it downloads a password-protected zip through
 * ServerLink, extracts it into the data folder, checks and updates the database, and then writes
 * parsed messages into it. CheckAndRefreshAsync is the entry point. It checks the file's state and
 * index, syncs settings with the descriptor, applies server update statements, and if any check
 * fails it downloads once and checks again. Once the database is ready, StartWriteLoop runs
 * WriteLoopAsync, which builds insert and update SQL from the table's column list and the record
 * type's properties and then writes batches that Enqueue pushed into the shared buffer. FlushAsync
 * wakes the buffer, waits for the loop and marks the store cancelled, which stops later checks and
 * loops. The Load methods open connections with readOnly set and share one lazily built reader
 * configuration.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using DataPro.Shared;
using DataPro.Shared.Classes;
using ICSharpCode.SharpZipLib.Zip;
using Nito.AsyncEx;
using WelreTro.Data;
using WelreTro.Framework.Shared;
using WelreTro.Utils;

internal class SqliteDataStore
{
    /// <summary>
    /// Row limit per transaction in WriteLoopAsync, counted in records returned by
    /// InsertMessageAsync rather than in messages.
    /// </summary>
    private readonly int batchSize = 30000;

    private readonly string connectionString;

    private readonly string readOnlyConnectionString;

    private string sourceName;

    private string downloadPath;

    private bool isCancelled;

    /// <summary>
    /// Set as the zip password in ExtractArchiveAsync.
    /// </summary>
    private readonly string archivePassword = StringTable.Get(599724010);

    /// <summary>
    /// Last record stored or written per code taken from the message topic. It is filled from the
    /// database on a code's first message. A null entry is kept too, so a code with no stored row
    /// is not looked up again.
    /// </summary>
    private Dictionary<long, DataInfo> lastInfos = new Dictionary<long, DataInfo>();

    /// <summary>
    /// Built from the first reader opened by LoadItemAsync or LoadPageAsync and then reused by both
    /// without rebuilding.
    /// </summary>
    private DataReaderHelper.FRCCfg[] readerConfig;

    private readonly long sourceKey;

    private readonly DataSource descriptor;

    private string updateSql;

    private string insertSql;

    private List<NVP> columns;

    /// <summary>
    /// Task of the write loop, set by StartWriteLoop and awaited by FlushAsync; it stays null if
    /// the loop was never started.
    /// </summary>
    private Task pendingFlush;

    /// <summary>
    /// Kept parallel to columns: for each column, the index into the record type's GetProperties
    /// array, or -1 when no property matches.
    /// </summary>
    private List<int> columnIndexes;

    private Func<string, List<DataInfo>> parser;

    /// <summary>
    /// Enqueue pushes into this buffer, the write loop takes whole batches with GetAsync, and
    /// FlushAsync calls ReadyAndFlush on it.
    /// </summary>
    private readonly MultipleBuffer<Msg> messages = new MultipleBuffer<Msg>(0);

    public SqliteDataStore(DataSource source, long key)
    {
        sourceKey = key;
        descriptor = source;
        // A key of zero or less leaves the key part of the formatted name empty.
        SetSourceName(string.Format(StringTable.Get(599723955),
               Descriptor().GetSourceType(), key > 0L ? key.ToString(StringTable.Get(599723966)) : string.Empty));
        // This path is the database file itself: CheckAndRefreshAsync tests that it exists, and
        // DownloadArchiveAsync deletes it before each download.
        SetDownloadPath(AppPaths.GetDataFolder() + SourceName() + StringTable.Get(599723941));

        // Any record type other than DInfo or TInfo uses MInfo.Parse.
        if (source.GetRecordType() == typeof(DInfo)) SetParser(DInfo.Parse);
        else if (source.GetRecordType() == typeof(TInfo)) SetParser(TInfo.Parse);
        else SetParser(MInfo.Parse);

        connectionString = StringTable.Get(599723922) + DownloadPath() + StringTable.Get(599723911);
        // Both strings point to the same file; the read-only one only adds a suffix.
        readOnlyConnectionString = connectionString + StringTable.Get(599723604);
    }

    public int BatchSize() => batchSize;

    public string SourceName() => sourceName;

    protected void SetSourceName(string s) => sourceName = s;

    public string DownloadPath() => downloadPath;

    protected void SetDownloadPath(string s) => downloadPath = s;

    public bool IsCancelled() => isCancelled;

    private void SetCancelled(bool r) => isCancelled = r;

    private int CurrentIndex() => Descriptor().GetCurrentIndex();

    private Dictionary<string, string> Settings() => Descriptor().GetSettings();

    private string ArchivePassword() => archivePassword;

    protected long SourceKey() => sourceKey;

    protected DataSource Descriptor() => descriptor;

    protected string UpdateSql() => updateSql;

    protected void SetUpdateSql(string s) => updateSql = s;

    protected string InsertSql() => insertSql;

    protected void SetInsertSql(string s) => insertSql = s;

    protected List<NVP> Columns() => columns;

    protected void SetColumns(List<NVP> k) => columns = k;

    protected Task PendingFlush() => pendingFlush;

    protected void SetPendingFlush(Task k) => pendingFlush = k;

    protected List<int> ColumnIndexes() => columnIndexes;

    protected void SetColumnIndexes(List<int> m) => columnIndexes = m;

    protected Func<string, List<DataInfo>> Parser() => parser;

    protected void SetParser(Func<string, List<DataInfo>> f) => parser = f;

    protected MultipleBuffer<Msg> Messages() => messages;

    /// <summary>
    /// Deletes the old archive and the current database before fetching, so after a failed download
    /// no database file remains. It then streams the body to disk in 32 KB chunks, updating
    /// progress, and extracts the result.
    /// </summary>
    private async Task DownloadArchiveAsync()
    {
        ProgressForm.SetDetailText(WelreTro.Utils.LocalizeHelper.GetText(StringTable.Get(599720445), StringTable.Get(599720404)) +
                SourceName());

        string url = await ServerLink.GetTypeValue(Descriptor().GetSourceType(), SourceKey());
        // The archive is named after the last segment of the URL and is saved in the data folder.
        string fileName = Path.GetFileName(url);
        string archivePath = AppPaths.GetDataFolder() + fileName;
        if (File.Exists(archivePath))
        {
            File.Delete(archivePath);
        }

        if (File.Exists(DownloadPath()))
        {
            File.Delete(DownloadPath());
        }

        IWebProxy proxy = ServerLink.GetWebProxy();
        // Uses the application's proxy and cookies; the proxy is turned off when none is
        // configured.
        HttpClientHandler handler = new HttpClientHandler
        {
            Proxy = proxy,
            UseProxy = proxy != null,
            CookieContainer = ServerLink.GetCookies(),
            UseCookies = true
        };
        try
        {
            // ResponseHeadersRead lets the call return once headers arrive, so the body is
            // streamed to disk rather than buffered in memory.
            using (HttpClient client = new HttpClient(handler))
            using (HttpResponseMessage response =
                await client.SendAsync(new HttpRequestMessage(HttpMethod.Get, url),
                    HttpCompletionOption.ResponseHeadersRead))
            {
                response.EnsureSuccessStatusCode();
                // An unknown content length is reported as a total of 0.
                ProgressForm.SetTotalSize((double)(response.Content.Headers.ContentLength ?? 0));
                using (Stream stream = await response.Content.ReadAsStreamAsync())
                using (FileStream targetStream = new FileStream(archivePath, FileMode.Create))
                {
                    byte[] buffer = new byte[32768];
                    int count;
                    while ((count = await stream.ReadAsync(buffer, 0, 32768)) > 0)
                    {
                        await targetStream.WriteAsync(buffer, 0, count);
                        ProgressForm.AddSpeedSample(count);
                        ProgressForm.SetCompletedSize(ProgressForm.GetCompletedSize() + count);
                    }
                }
            }
        }
        finally
        {
            handler.Dispose();
        }

        // Extraction starts only after both streams are closed, so the archive is complete on
        // disk.
        await ExtractArchiveAsync(archivePath);
    }

    /// <summary>
    /// Reads entries in order and writes each one to the data folder under its entry name,
    /// replacing any existing file. Progress totals reset per entry. The archive is deleted only
    /// after every entry is written; if extraction throws, the archive stays.
    /// </summary>
    private async Task ExtractArchiveAsync(string path)
    {
        ProgressForm.SetDetailText(WelreTro.Utils.LocalizeHelper.GetText(StringTable.Get(599720114), StringTable.Get(599720087)) +
                SourceName());
        using (var zipFileEnumerator = new ZipInputStream(File.OpenRead(path)))
        {
            zipFileEnumerator.Password = ArchivePassword();

            ZipEntry zipEntry;

            while ((zipEntry = zipFileEnumerator.GetNextEntry()) != null)
            {
                var filePath = AppPaths.GetDataFolder() + zipEntry.Name;
                // Entries whose full path resolves outside the data folder, such as names with
                // "..\" segments, are skipped.
                if (!IsInsideFolder(AppPaths.GetDataFolder(), filePath)) continue;
                ProgressForm.SetTotalSize(zipEntry.Size);

                using (var fileStream = File.Create(filePath))
                {
                    var buffer = new byte[131072];
                    int count;

                    while ((count = await zipFileEnumerator.ReadAsync(buffer, 0, 131072)) > 0)
                    {
                        await fileStream.WriteAsync(buffer, 0, count);
                        ProgressForm.AddSpeedSample(count);
                        ProgressForm.SetCompletedSize(ProgressForm.GetCompletedSize() + count);
                    }
                }
            }
        }

        File.Delete(path);
    }

    /// <summary>
    /// The root is the directory containing basePath + "_", with a separator appended. For basePath
    /// "C:\Data\" the root is "C:\Data\", so "C:\Data\x.db" passes and "C:\Data\..\x.db", which
    /// becomes "C:\x.db", fails. The prefix test ignores case.
    /// </summary>
    private static bool IsInsideFolder(string basePath, string filePath)
    {
        string root = Path.GetDirectoryName(Path.GetFullPath((basePath ?? string.Empty) + "_")) ?? string.Empty;
        if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            root += Path.DirectorySeparatorChar;
        return Path.GetFullPath(filePath).StartsWith(root, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// The connection is already open when returned; the caller owns it and must dispose it.
    /// </summary>
    protected async Task<SQLiteConnection> OpenConnectionAsync(bool readOnly)
    {
        var connectString = readOnly ? readOnlyConnectionString : connectionString;

        var conn = new SQLiteConnection(connectString);

        await conn.OpenAsync();

        return conn;
    }

    /// <summary>
    /// Returns the query's single value for the code, or 0 when it is DBNull; any other value must
    /// be a boxed Int64 for the cast.
    /// </summary>
    public async Task<long> GetMaxKeyAsync(long code)
    {
        using (SQLiteConnection dbConnection = await OpenConnectionAsync(true))
        using (SQLiteCommand cmd = new SQLiteCommand(StringTable.Get(599721380), dbConnection))
        {
            cmd.Parameters.AddWithValue(StringTable.Get(599721270), code);
            object obj = await cmd.ExecuteScalarAsync();
            return obj != DBNull.Value ? (long)obj : 0L;
        }
    }

    /// <summary>
    /// Returns the first row mapped to the record type, or null when the query yields no rows.
    /// </summary>
    public virtual async Task<DataInfo> LoadItemAsync(int code)
    {
        using (SQLiteConnection dbConnection = await OpenConnectionAsync(true))
        using (SQLiteCommand cmd = new SQLiteCommand(StringTable.Get(599721232), dbConnection))
        {
            cmd.Parameters.AddWithValue(StringTable.Get(599721270), code);
            using (DbDataReader reader = await cmd.ExecuteReaderAsync())
            {
                // The config is built on the first call even when that query returns no rows.
                if (readerConfig == null)
                    readerConfig = DataReaderHelper.GetFRCfg(reader, Descriptor().GetRecordType());

                if (await reader.ReadAsync())
                    return (DataInfo)DataReaderHelper.ObjectFromReader(reader, Descriptor().GetRecordType(), readerConfig);
            }
        }

        return null;
    }

    /// <summary>
    /// Rows are sorted with DataInfo.Compare only after the connection is closed and then cut to
    /// the first maxCount. For example, 10 rows with maxCount 3 keep the three that sort first;
    /// maxCount of 0 or less keeps all rows.
    /// </summary>
    public virtual async Task<List<DataInfo>> LoadPageAsync(int code, int tradingKey, int maxCount)
    {
        var infos = new List<DataInfo>();
        using (SQLiteConnection dbConnection = await OpenConnectionAsync(true))
        using (SQLiteCommand cmd = new SQLiteCommand(StringTable.Get(599721612), dbConnection))
        {
            cmd.Parameters.AddWithValue(StringTable.Get(599721270), code);
            cmd.Parameters.AddWithValue(StringTable.Get(599721251), tradingKey);

            using (DbDataReader reader = await cmd.ExecuteReaderAsync())
            {
                if (readerConfig == null) readerConfig = DataReaderHelper.GetFRCfg(reader, Descriptor().GetRecordType());

                while (await reader.ReadAsync())
                {
                    infos.Add((DataInfo)DataReaderHelper.ObjectFromReader(reader, Descriptor().GetRecordType(), readerConfig));
                }
            }
        }

        if (infos.Count > 1)
        {
            infos.Sort(DataInfo.Compare);
            if (maxCount > 0 && infos.Count > maxCount)
            {
                infos.RemoveRange(maxCount, infos.Count - maxCount);
            }
        }

        return infos;
    }

    /// <summary>
    /// Returns the first two columns of each row as Int64 pairs, in the order the query returns
    /// them.
    /// </summary>
    public virtual async Task<List<KeyValuePair<long, long>>> LoadKeyPairsAsync()
    {
        using (SQLiteConnection dbConnection = await OpenConnectionAsync(true))
        using (SQLiteCommand cmd = new SQLiteCommand(StringTable.Get(599721065), dbConnection))
        {
            using (DbDataReader reader = await cmd.ExecuteReaderAsync())
            {
                List<KeyValuePair<long, long>> list = new List<KeyValuePair<long, long>>();
                while (await reader.ReadAsync()) list.Add(new KeyValuePair<long, long>(reader.GetInt64(0), reader.GetInt64(1)));

                return list;
            }
        }
    }

    /// <summary>
    /// Returns true only when the existing or freshly downloaded database passes the checks and its
    /// update list has run. Every other path returns false.
    /// </summary>
    public async Task<bool> CheckAndRefreshAsync(bool afterDownload)
    {
        bool isValid = File.Exists(DownloadPath());
        if (isValid && !IsCancelled())
        {
            var status = WelreTro.Utils.LocalizeHelper.GetText(StringTable.Get(599720979), StringTable.Get(599721196)) + SourceName();
            ProgressForm.SetDetailText(status);

            try
            {
                // A writable connection is used because the later steps change the database.
                using (SQLiteConnection dbConnection = await OpenConnectionAsync(false))
                using (SQLiteCommand dbCommand = new SQLiteCommand(StringTable.Get(599721165), dbConnection))
                {
                    // The state test runs only while the running flag is set and not on the pass
                    // right after a download. The scalar's text must equal a fixed value.
                    if (AppSettings.GetIsRunning() && !afterDownload)
                    {
                        object scalar = await dbCommand.ExecuteScalarAsync();
                        isValid = (scalar.ToString() == StringTable.Get(599721124));
                    }

                    if (isValid && !IsCancelled())
                    {
                        dbCommand.CommandText = StringTable.Get(599721107);
                        object scalar = await dbCommand.ExecuteScalarAsync();
                        // The stored index must be at least the descriptor's current index; a
                        // stored 7 against a current 8 fails and leads to a download. DBNull also
                        // fails.
                        isValid = (scalar != DBNull.Value && int.Parse(scalar.ToString()) >= CurrentIndex());
                    }
                    else
                    {
                        // This branch also runs on cancellation, which logs the same warning.
                        MainFormProvider.BlinkError();
                        Log.Write(LogType.Warning, StringTable.Get(599720804) + SourceName());
                    }

                    if (isValid && !IsCancelled())
                    {
                        // Collects the names that exist both in the database and in Settings; the
                        // Settings loop below skips these.
                        HashSet<string> hashSet = new HashSet<string>();
                        List<string> stale = new List<string>();
                        dbCommand.CommandText = StringTable.Get(599720760);
                        using (DbDataReader sqLiteDataReader = await dbCommand.ExecuteReaderAsync())
                        {
                            while (await sqLiteDataReader.ReadAsync())
                            {
                                string name = sqLiteDataReader.GetString(0);
                                // Settings stored in the database but absent from Settings are
                                // removed, once the reader is closed, by running a fixed prefix
                                // plus the name. Settings missing from the database are then
                                // created by running their SQL value.
                                if (!Settings().ContainsKey(name))
                                {
                                    stale.Add(name);
                                    continue;
                                }

                                hashSet.Add(name);
                            }
                        }

                        foreach (string name in stale)
                        {
                            dbCommand.CommandText = StringTable.Get(599720950) + name;
                            await dbCommand.ExecuteNonQueryAsync();
                        }

                        foreach (KeyValuePair<string, string> item in Settings())
                        {
                            if (hashSet.Contains(item.Key)) continue;

                            ProgressForm.SetDetailText(WelreTro.Utils.LocalizeHelper.GetText(StringTable.Get(599720932), StringTable.Get(599720907)) + SourceName());
                            dbCommand.CommandText = item.Value;
                            await dbCommand.ExecuteNonQueryAsync();
                        }

                        // Reads the last applied update key; DBNull marks the copy invalid and
                        // leads to a download.
                        dbCommand.CommandText = StringTable.Get(599720884);
                        object scalarAsync = await dbCommand.ExecuteScalarAsync();
                        isValid = scalarAsync != DBNull.Value;
                        if (isValid && !IsCancelled())
                        {
                            // The key is parsed from the value's text, so any numeric storage of
                            // it is accepted.
                            long lastKey = long.Parse(scalarAsync.ToString());
                            List<KeyValuePair<long, string>> list =
                                await ServerLink.GetTypeList(Descriptor().GetSourceType(), lastKey);
                            // An empty list writes nothing and still returns true.
                            if (list.Count > 0)
                            {
                                foreach (KeyValuePair<long, string> item in list)
                                {
                                    ProgressForm.SetDetailText(WelreTro.Utils.LocalizeHelper.GetText(StringTable.Get(599720563), StringTable.Get(599720532)) + SourceName());
                                    long key = item.Key;
                                    string value = item.Value;
                                    dbCommand.CommandText = value;
                                    await dbCommand.ExecuteNonQueryAsync();
                                    // lastKey tracks the highest update key applied. It is written
                                    // back only after every update has run. If one update fails,
                                    // the exception skips the write, and the next check requests
                                    // the list again from the old key.
                                    if (key > lastKey) lastKey = key;
                                }
                                // The new key is written into a fixed statement by string
                                // concatenation.
                                dbCommand.CommandText = StringTable.Get(599720523) + lastKey + StringTable.Get(599720490);
                                await dbCommand.ExecuteNonQueryAsync();
                            }

                            return true;
                        }

                        // Reached when the stored key was missing, which leads to a download, or
                        // on cancellation, which returns false below.
                        hashSet = null;
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure in the checks is logged with the inner exception, and with a stack
                // trace unless debugging is off, and then leads to a download attempt.
                e = e.InnerException ?? e;
                MainFormProvider.BlinkError();
                Log.Write(LogType.Error,
                    StringTable.Get(599720457) + SourceName() + StringTable.Get(599720660) +
                    e.Message + (DebugHelper.Level != DebugLevel.None ? StringTable.Get(599725677) + e.StackTrace : string.Empty));
                isValid = false;
            }
        }

        // Reached with a valid copy only after cancellation. afterDownload marks the pass after a download, so
        // there is never a second download and the recursion is at most one level deep.
        if (isValid || afterDownload || IsCancelled()) return false;

        try
        {
            // Only the Basic debug level logs the start of a download.
            if (DebugHelper.Level == DebugLevel.Basic)
                Log.Write(LogType.Info, StringTable.Get(599720642) + SourceName());

            await DownloadArchiveAsync();
            // The re-check runs with afterDownload set. This skips the running-state test and makes sure no
            // further download is started.
            return await CheckAndRefreshAsync(true);
        }
        catch (Exception e)
        {
            // Download or re-check failures end here and return false; the database file may be
            // gone, since it is deleted before downloading.
            e = e.InnerException ?? e;
            MainFormProvider.BlinkError();
            Log.Write(LogType.Error,
                StringTable.Get(599720623) + SourceName() + StringTable.Get(599720316) + e.Message +
                (DebugHelper.Level != DebugLevel.None ? StringTable.Get(599725677) + e.StackTrace : string.Empty));
        }

        return false;
    }

    public void StartWriteLoop()
    {
        // Runs the loop on the thread pool; FlushAsync awaits this task.
        SetPendingFlush(Task.Run(WriteLoopAsync));
    }

    public void Enqueue(Msg msg)
    {
        Messages().Push(msg);
    }

    /// <summary>
    /// Builds the column mapping and SQL first, then handles one batch per pass. The loop stops on
    /// shutdown, on cancellation, on a null or empty batch, or after one of the SQLite errors
    /// listed below.
    /// </summary>
    protected async Task WriteLoopAsync()
    {
        await this.LoadColumnsAsync();

        while (!ShutdownSignal.NeedToStop && !(IsCancelled()))
        {
            Queue<Msg> queue = await Messages().GetAsync();
            int count = 0;
            if (queue == null || queue.Count == 0) break;

            int totalCount = queue.Count;

            try
            {
                // Each batch uses one connection. A transaction is committed when count reaches
                // BatchSize or when a message with empty Data arrives, and a new one is started.
                using (var dbConnection = await OpenConnectionAsync(false))
                {
                    SQLiteTransaction transaction;

                    transaction = dbConnection.BeginTransaction();

                    while (queue.Count > 0)
                    {
                        var msg = queue.Dequeue();
                        // A message with empty Data only forces a commit; InsertMessageAsync
                        // returns 0 for it.
                        if (string.IsNullOrEmpty(msg.Data) || count >= BatchSize())
                        {
                            transaction.Commit();
                            transaction.Dispose();

                            transaction = dbConnection.BeginTransaction();

                            count = 0;
                        }

                        var cnt = count;

                        // count grows by the records a message wrote, not by one, so one large
                        // message can push past BatchSize; the commit then happens before the next
                        // message.
                        count = cnt + await this.InsertMessageAsync(dbConnection, msg);
                    }

                    transaction.Commit();
                    transaction.Dispose();
                    transaction = null;
                }
            }
            catch (SQLiteException se)
            {
                MainFormProvider.BlinkError();
                Log.Write(LogType.Error,
                    StringTable.Get(599720232) + SourceName() + StringTable.Get(599725677) + se.Message +
                    (DebugHelper.Level != DebugLevel.None ? StringTable.Get(599725677) + se.StackTrace : string.Empty));
                // These result codes set the running flag, disconnect and end the loop. Other
                // SQLite errors and all other exceptions are logged, and the loop goes on to the
                // next batch.
                if (se.ResultCode == SQLiteErrorCode.Error ||
                    se.ResultCode == SQLiteErrorCode.Corrupt ||
                    se.ResultCode == SQLiteErrorCode.CantOpen ||
                    se.ResultCode == SQLiteErrorCode.IoErr)
                {
                    AppSettings.SetIsRunning(true);
                    await ServerLink.DisconnectAsync();
                    return;
                }
            }
            catch (Exception e)
            {
                e = e.InnerException ?? e;
                MainFormProvider.BlinkError();
                Log.Write(LogType.Error,
                    StringTable.Get(599720302) + SourceName() + StringTable.Get(599720227) +
                    e.Message + (DebugHelper.Level != DebugLevel.None ? StringTable.Get(599725677) + e.StackTrace : string.Empty));
            }

            // Counters are updated with the batch's message count whether or not the writes
            // succeeded, except when the loop returned above.
            AppSettings.RecordDownload(totalCount);
            AppSettings.SubtractUploadVolume(totalCount);
            queue = null;
        }
    }

    /// <summary>
    /// Reads the table's column entries, skips two fixed names, and appends one fixed column last
    /// so that it appears once and at the end. Each column is matched to a record property, and the
    /// update SET list and the insert column and value lists are built from the matched columns,
    /// excluding that last fixed one.
    /// </summary>
    protected virtual async Task LoadColumnsAsync()
    {
        using (SQLiteConnection dbConnection = await OpenConnectionAsync(false))
        using (SQLiteCommand cmd = new SQLiteCommand(StringTable.Get(599720393), dbConnection))
        using (DbDataReader sqLiteDataReader = await cmd.ExecuteReaderAsync())
        {
            int tableNameOrdinal = sqLiteDataReader.GetOrdinal(StringTable.Get(599720361));
            int commandTextOrdinal = sqLiteDataReader.GetOrdinal(StringTable.Get(599720342));
            HashSet<string> hashSet = new HashSet<string>
            {
                StringTable.Get(599720323),
                StringTable.Get(599720329)
            };
            SetColumns(new List<NVP>());
            while (await sqLiteDataReader.ReadAsync())
            {
                string name = sqLiteDataReader.GetString(tableNameOrdinal);
                if (!hashSet.Contains(name))
                {
                    Columns().Add(new NVP
                    {
                        Name = name, Value = sqLiteDataReader.GetString(commandTextOrdinal)
                    });
                }
            }

            Columns().Add(new NVP
            {
                Name = StringTable.Get(599720329), Value = StringTable.Get(599720063)
            });
            hashSet = null;
        }

        StringBuilder insertColumns = new StringBuilder(StringTable.Get(599720041));
        StringBuilder insertValues = new StringBuilder(StringTable.Get(599721922));
        StringBuilder updateText = new StringBuilder(StringTable.Get(599720000));
        PropertyInfo[] properties = Descriptor().GetRecordType().GetProperties();
        var dictionary = new Dictionary<string, int>();

        // Keys are upper-case property names; Add throws if two properties differ only by case.
        for (int t = 0; t < properties.Length; t++)
            dictionary.Add(properties[t].Name.ToUpper(), t);

        SetColumnIndexes(new List<int>());
        foreach (NVP item in Columns())
        {
            // A fixed substring is removed before lookup. Because the keys are upper-case, the
            // remaining name must also be upper-case to match.
            string key = item.Name.Replace(StringTable.Get(599719992), string.Empty);
            if (dictionary.TryGetValue(key, out var value))
            {
                ColumnIndexes().Add(value);

                if (item.Name != StringTable.Get(599720329))
                {
                    // FindAll counts matched columns including this one. The first match gives 1
                    // and no comma, the second gives 2 and adds a comma, and so on.
                    if (ColumnIndexes().FindAll(i => i >= 0).Count > 1)
                    {
                        insertColumns.Append(',');
                        insertValues.Append(',');
                        updateText.Append(',');
                    }

                    updateText.Append(item.Name).Append(StringTable.Get(599719968))
                        .Append(item.Name);
                    insertColumns.Append(item.Name);
                    insertValues.Append('@').Append(item.Name);
                }

                continue;
            }

            // -1 keeps columnIndexes aligned with columns for unmatched names.
            ColumnIndexes().Add(-1);
        }

        updateText.Append(StringTable.Get(599719983));
        insertColumns.Append(StringTable.Get(599720188));
        insertValues.Append(StringTable.Get(599720148));

        SetUpdateSql(updateText.ToString());
        // The insert statement is the column part followed directly by the values part.
        SetInsertSql(insertColumns.Append(insertValues).ToString());
    }

    /// <summary>
    /// Wakes the buffer so the loop can drain and exit, waits for it, and only then sets the
    /// cancelled flag. The flag is never cleared, so later checks and loops stop at once.
    /// </summary>
    public virtual async Task FlushAsync()
    {
        this.Messages().ReadyAndFlush();

        if (this.PendingFlush() != null)
        {
            await this.PendingFlush();
        }

        SetCancelled(true);
    }

    /// <summary>
    /// The topic must split on '/' into exactly two parts, and the second must be an integer:
    /// "x/123" gives code 123. A non-numeric part throws, and the write loop's handler catches it.
    /// Returns the number of records parsed, or 0 when nothing was written.
    /// </summary>
    protected virtual async Task<int> InsertMessageAsync(SQLiteConnection conn, Msg msg)
    {
        if (string.IsNullOrEmpty(msg.Data)) return 0;

        string[] strArrs = msg.Topic.Split('/');
        if (strArrs.Length != 2) return 0;
        int SecuCode = int.Parse(strArrs[1]);
        var newInfos = this.Parser()(msg.Data);
        if (newInfos.Count == 0) return 0;

        // A code's first message loads its last stored row; a null result is cached too.
        if (!lastInfos.TryGetValue(SecuCode, out var lastInfo))
        {
            lastInfo = await LoadItemAsync(SecuCode);
            lastInfos[SecuCode] = lastInfo;
        }

        if (lastInfo != null)
        {
            var firstNewInfo = newInfos[0];

            // Runs only when the first new record has the same TradingKey as the cached one and a
            // larger AdjustRate. The factor passed is (1,000,000 − AdjustRate) / 1,000,000, so an
            // AdjustRate of 50,000 gives 0.95.
            if (firstNewInfo.TradingKey == lastInfo.TradingKey && firstNewInfo.AdjustRate > lastInfo.AdjustRate)
            {
                using (var cmd = new SQLiteCommand(StringTable.Get(599720074), conn))
                {
                    cmd.Parameters.AddWithValue(StringTable.Get(599723784), (1000000 - firstNewInfo.AdjustRate) / 1000000.0);
                    cmd.Parameters.AddWithValue(StringTable.Get(599721270), SecuCode);
                    cmd.Parameters.AddWithValue(StringTable.Get(599721251), lastInfo.TradingKey);
                    await cmd.ExecuteNonQueryAsync();
                }
            }
        }

        // Each record is tried as an update until one affects no rows. That record is then
        // inserted, and all later ones use the insert statement directly.
        bool isFirst = true;

        PropertyInfo[] properties = Descriptor().GetRecordType().GetProperties();
        using (var dbCommand = new SQLiteCommand(conn))
        {
            foreach (var newInfo in newInfos)
            {
                dbCommand.CommandText = isFirst ? UpdateSql() : InsertSql();
                dbCommand.Parameters.Clear();

                // Parameters are named with a fixed prefix plus the column name and take values
                // from the matched property; unmatched columns add no parameter.
                for (int index = 0; index < Columns().Count; index++)
                {
                    var propertyIndex = ColumnIndexes()[index];

                    if (propertyIndex >= 0)
                        dbCommand.Parameters.AddWithValue(StringTable.Get(599721900) + Columns()[index].Name, properties[propertyIndex].GetValue(newInfo));
                }

                dbCommand.Parameters.AddWithValue(StringTable.Get(599724029), SecuCode);
                if ((await dbCommand.ExecuteNonQueryAsync()) == 0)
                {
                    isFirst = false;
                    dbCommand.CommandText = InsertSql();
                    await dbCommand.ExecuteNonQueryAsync();
                }
            }
        }

        // The batch's last record becomes the cached one, so the next message's adjustment check
        // compares against it.
        lastInfos[SecuCode] = newInfos[newInfos.Count - 1];

        return newInfos.Count;
    }
}
