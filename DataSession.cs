/*
 * Routes every read and incoming message of this GUI data source to a single RecordStore.
 * Initialization sets the count to one, builds a fresh store, registers it as a loader, awaits its
 * refresh, then starts its write loop. Incoming messages are queued into that store once the ready
 * wait completes.
 */
using DataPro.Shared.Classes;
using WelreTro.Utils;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

internal sealed class DataSession : DataSource
{
    RecordStore store;
    public DataSession() : base(TypeEnum.GUI)
    {
        store = new RecordStore(this);
    }

    #region Initialization
    
    protected override async Task BuildItemsAsync()
    {
        SetCount(1);
        // Replaces the store made in the constructor; this new instance is the one registered,
        // refreshed and started.
        store = new RecordStore(this);
        GetLoaders().Add(store);
        await store.CheckAndRefreshAsync(false);
        // The write loop starts only after the awaited refresh has finished.
        store.StartWriteLoop();
    }
    
    #endregion

    #region Transactions

    public override async Task PushMessageAsync(Msg message, int index)
    {
        // Once stopped, incoming messages are dropped rather than queued.
        if (GetIsStopped())
        {
            return;
        }
        await ready.WaitAsync();
        store.Enqueue(message);
    }

    public async Task<SymbolInfo> GetRecordAsync(string recordKey)
    {
        return await store.FindRecord(recordKey);
    }
    public async Task<List<SymbolInfo>> GetRecordsAsync(bool marketsOnly)
    {
        return await store.ListRecords(marketsOnly);
    }

    #endregion

    #region Common

    public override async Task<long> ResolveIdAsync(long id)
    {
        // Ids not found in AppPaths.GetSymbols() yield -1 without reaching the store.
        if (AppPaths.GetSymbols().TryGetValue(id, out _))
        {
            return await store.GetMaxKeyAsync(id);
        }
        return -1;
    }

    public override async Task<DataInfo> FetchItemAsync(int itemId, int index)
    {
        return await store.LoadItemAsync(itemId);
    }

    public override async Task<List<KeyValuePair<long, long>>> GatherItemsAsync()
    {
        return await store.LoadKeyPairsAsync();
    }

    /// <summary>
    /// The index argument is not passed on; only code, tradingKey and maxCount reach the store.
    /// </summary>
    public override async Task<List<DataInfo>> FetchRangeAsync(int index, int code, int tradingKey, int maxCount = 0)
    {
        return await store.LoadPageAsync(code, tradingKey, maxCount);
    }

    #endregion
}
