/*
 * Picks a record type from the TypeEnum value, then InitializeAsync reads status, settings and a
 * starting index from ServerLink and builds a list of SqliteDataStore objects numbered from 1.
 * Messages, key lookups and page reads go to a store chosen by that 1-based number.
 * FlushAndStopAsync flushes every store and sets the stopped flag, which initialization, building
 * and pushing all check. Messages pushed before initialization finishes wait on the ready event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DataPro.Shared.Classes;
using Nito.AsyncEx;

internal class DataSource
{
	private readonly TypeEnum sourceType;

	private readonly Type recordType;

	private int currentIndex;

	private int count;

	private bool isStopped;

	private Dictionary<string, string> settings;

	private List<SqliteDataStore> loaders = new List<SqliteDataStore>();

	/// <summary>
	/// Set once, at the end of InitializeAsync; nothing here resets it.
	/// </summary>
	protected AsyncManualResetEvent ready = new AsyncManualResetEvent();

	public DataSource(TypeEnum type)
	{
		sourceType = type;
		// Data maps to DInfo, Minute and Week map to MInfo, and any other value falls to TInfo.
		switch (type)
		{
		case TypeEnum.Data:
			recordType = typeof(DInfo);
			break;
		case TypeEnum.Minute:
		case TypeEnum.Week:
			recordType = typeof(MInfo);
			break;
		default:
			recordType = typeof(TInfo);
			break;
		}
	}

	public TypeEnum GetSourceType()
	{
		return sourceType;
	}

	public Type GetRecordType()
	{
		return recordType;
	}

	public int GetCurrentIndex()
	{
		return currentIndex;
	}

	private void SetCurrentIndex(int value)
	{
		currentIndex = value;
	}

	public int GetCount()
	{
		return count;
	}

	public void SetCount(int value)
	{
		count = value;
	}

	public bool GetIsStopped()
	{
		return isStopped;
	}

	private void SetIsStopped(bool value)
	{
		isStopped = value;
	}

	public Dictionary<string, string> GetSettings()
	{
		return settings;
	}

	private void SetSettings(Dictionary<string, string> value)
	{
		settings = value;
	}

	public List<SqliteDataStore> GetLoaders()
	{
		return loaders;
	}

	public void SetLoaders(List<SqliteDataStore> value)
	{
		loaders = value;
	}

	public async Task FlushAndStopAsync()
	{
		List<Task> list = new List<Task>();
		foreach (SqliteDataStore item in GetLoaders())
		{
			list.Add(item.FlushAsync());
		}
		await Task.WhenAll(list);
		// The flag is set only after all flushes finish; if any flush throws, WhenAll rethrows and
		// the flag stays false.
		SetIsStopped(true);
	}

	public async Task InitializeAsync()
	{
		// Once stopped, initialization is skipped and the ready event is never set.
		if (GetIsStopped())
		{
			return;
		}
		await ServerLink.GetStatus();
		settings = await ServerLink.GetTypeDictionary(GetSourceType());
		// The server's count for this type becomes the current index, not the store count.
		SetCurrentIndex(await ServerLink.GetTypeCount(GetSourceType()));
		await BuildItemsAsync();
		ready.Set();
	}

	protected virtual async Task BuildItemsAsync()
	{
		// The store count comes from the retry limit: a limit of 3 builds stores 1, 2 and 3 at
		// list positions 0 to 2.
		SetCount(AppSettings.GetRetryLimit());
		for (int i = 1; i <= GetCount(); i++)
		{
			if (GetIsStopped())
			{
				break;
			}
			SqliteDataStore store = new SqliteDataStore(this, i);
			await store.CheckAndRefreshAsync(false);
			// A store built while a stop happens is still added to the list, but its write loop is
			// not started.
			if (!GetIsStopped())
			{
				store.StartWriteLoop();
			}
			GetLoaders().Add(store);
		}
	}

	public virtual async Task PushMessageAsync(Msg message, int index)
	{
		if (GetIsStopped())
		{
			return;
		}
		// Messages block here until building has ended, so the check below sees every store built.
		await ready.WaitAsync();
		// Store indexes are 1-based: valid values run from 1 to the number of stores built, which
		// is the store count unless FlushAndStopAsync stopped the building. A rejected message
		// subtracts 1 from the upload volume.
		if (index < 1 || index > GetLoaders().Count || string.IsNullOrEmpty(message.Data))
		{
			AppSettings.SubtractUploadVolume(1L);
			return;
		}
		GetLoaders()[index - 1].Enqueue(message);
	}

	public virtual async Task<long> ResolveIdAsync(long id)
	{
		SymbolInfo symbol;
		// An unknown id returns -1; otherwise the symbol's CId picks the 1-based store.
		if (!AppPaths.GetSymbols().TryGetValue((int)id, out symbol))
		{
			return -1L;
		}
		return await GetLoaders()[(int)symbol.CId - 1].GetMaxKeyAsync(id);
	}

	public virtual async Task<DataInfo> FetchItemAsync(int itemId, int index)
	{
		return await GetLoaders()[index - 1].LoadItemAsync(itemId);
	}

	public virtual async Task<List<KeyValuePair<long, long>>> GatherItemsAsync()
	{
		List<KeyValuePair<long, long>> result = new List<KeyValuePair<long, long>>();
		// Iterates over a copy of the list, so stores added during an await do not break the loop;
		// results keep store order.
		foreach (SqliteDataStore store in GetLoaders().ToList())
		{
			result.AddRange(await store.LoadKeyPairsAsync());
		}
		return result;
	}

	public virtual async Task<List<DataInfo>> FetchRangeAsync(int index, int code, int tradingKey, int maxCount)
	{
		return await GetLoaders()[index - 1].LoadPageAsync(code, tradingKey, maxCount);
	}
}
