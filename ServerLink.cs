/*
 * Connects the client to its server over two channels: an HTTP API client built once in the static
 * constructor, and a WebSocket opened by ConnectAsync. Socket requests go through SendMessage,
 * which numbers them, stores their callbacks in the pending map and sends them encrypted.
 * ReceiveLoop reads whole messages, and HandleMessage either completes a pending request by its
 * number or passes the message to the push handler. Most public helpers instead call CallService,
 * which posts an action and payload over HTTP and may change the skin from the result code.
 * Background tasks started by the static constructor ping the server and poll for updates until
 * shutdown.
 */
using System;
using System.Linq;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using WelreTro.Framework.Shared;
using WelreTro.Utils;
using AutoUpdaterDotNET;
using Nito.AsyncEx;
using DataPro.Shared.Classes;

/// <summary>
/// All state is static and shared by every caller; the static constructor runs before first use, so
/// touching any member triggers the secret-key exchange and starts the background loops.
/// </summary>
internal static class ServerLink
{
	/// <summary>
	/// Signature for connected and disconnected handlers; each one is run on the thread pool and
	/// awaited as a task.
	/// </summary>
	public delegate Task AsyncHandler();

	public delegate void ResponseCallback(ActInfS request, ActRslS result);

	/// <summary>
	/// Receives every socket message that is not a response to a request.
	/// </summary>
	public delegate Task PushMessageHandler(JObject message);

	/// <summary>
	/// Serializes the AutoUpdater.Start calls made by UpdateLoop.
	/// </summary>
	private static object updateLock;

	private static string sessionIdName;

	private static bool useCookieSessionId;

	private static string cookieDomain;

	private static string setSessionIdName;

	private static string downloadBaseUrl;

	private static string serverUrl;

	private static string socketUrl;

	private static readonly string updateUrl;

	/// <summary>
	/// Milliseconds added to local time by ServerNow; starts at zero.
	/// </summary>
	private static double serverTimeOffset;

	/// <summary>
	/// Id for the next socket request; starts at 1 and is read and advanced only inside sendLock by
	/// SendMessage.
	/// </summary>
	private static int nextRequestId;

	/// <summary>
	/// Time of the last socket send or received message; KeepAlive sends a keep-alive once it is
	/// over 60 seconds old.
	/// </summary>
	private static DateTime lastActivity;

	private static ClientWebSocket socket;

	/// <summary>
	/// Created after each successful connect; its token is passed to every send and receive, and
	/// cancelling it ends ReceiveLoop.
	/// </summary>
	private static CancellationTokenSource cancellation;

	/// <summary>
	/// Held by SendMessage and DisconnectAsync, so a close never overlaps a send and request ids
	/// are handed out one at a time.
	/// </summary>
	private static readonly AsyncLock sendLock;

	private static AsyncHandler disconnected;

	private static AsyncHandler connected;

	private static PushMessageHandler pushHandler;

	/// <summary>
	/// Socket requests awaiting a reply, keyed by request id; HandleMessage removes an entry when
	/// the matching response arrives.
	/// </summary>
	private static ConcurrentDictionary<int, PendingRequest> pending;

	private static bool autoReconnect;

	private static int reconnectDelay;

	private static Task receiveTask;

	private static string machineKey;

	private static object machineKeyLock;

	private static Client api;

	/// <summary>
	/// Pairs a sent socket request with the callback to run when its response arrives.
	/// </summary>
	private sealed class PendingRequest
	{
		private ActInfS request;

		private ResponseCallback callback;

		public ActInfS Request()
		{
			return this.request;
		}

		public void SetRequest(ActInfS value)
		{
			this.request = value;
		}

		public ResponseCallback Callback()
		{
			return this.callback;
		}

		public void SetCallback(ResponseCallback value)
		{
			this.callback = value;
		}
	}

	/// <summary>
	/// Fields are set first because the Client initializer below reads several of them through the
	/// getters.
	/// </summary>
	static ServerLink()
	{
		updateLock = new object();
		sessionIdName = StringTable.Get(599784476);
		useCookieSessionId = false;
		cookieDomain = string.Empty;
		setSessionIdName = StringTable.Get(599784459);
		downloadBaseUrl = StringTable.Get(599784694);
		serverUrl = StringTable.Get(599784660);
		socketUrl = StringTable.Get(599784621);
		updateUrl = StringTable.Get(599784293);
		serverTimeOffset = 0.0;
		nextRequestId = 1;
		lastActivity = DateTime.MinValue;
		socket = null;
		sendLock = new AsyncLock();
		pushHandler = null;
		pending = new ConcurrentDictionary<int, PendingRequest>();
		autoReconnect = true;
		reconnectDelay = 5;
		receiveTask = null;
		machineKey = null;
		machineKeyLock = new object();
		// The Client is built once from the current field values and settings. Later calls to the
		// setters below change only this class's fields; ConnectAsync still reads those fields
		// for the socket URL.
		SetApi(new Client
		{
			ServerUrl = ServerUrl(),
			UseCookieSessionId = UseCookieSessionId(),
			SessionIdName = SessionIdName(),
			SetSessionIdName = SetSessionIdName(),
			UseProxy = AppSettings.GetUseProxy(),
			UseDefaultProxy = AppSettings.GetUseDefaultProxy(),
			ProxyPort = AppSettings.GetPortNumber(),
			ProxyAddress = AppSettings.GetProxyHost(),
			ProxyUsername = AppSettings.GetProxyUser(),
			ProxyPassword = AppSettings.GetProxyPassword(),
			ProxyDomain = AppSettings.GetProxyDomain()
		});
		// Set before InitSecretKey runs its key exchange on this Client.
		Api().SetSecretKeyAlias = StringTable.Get(599784226);
		Api().GetRSAPublicKeyAlias = StringTable.Get(599784232);
		// Runs synchronously inside type initialization, so the first caller of any member waits
		// for it; a failure only marks the main form disconnected and logs.
		InitSecretKey();
		// The task is not kept; the loop runs until the shutdown wait ends it.
		Task.Run(KeepAlive);
		// Only failed update checks are logged here.
		AutoUpdater.CheckForUpdateEvent += delegate(UpdateInfoEventArgs args)
		{
			if (args.Error != null)
			{
				Log.Write(LogType.Error, StringTable.Get(599784293));
			}
		};
		Task.Run(UpdateLoop);
	}

	/// <summary>
	/// Starts an update check, then waits 1,800,000 ms (30 minutes) on the shutdown signal; the
	/// loop ends when NeedToStop is set or the wait returns false.
	/// </summary>
	public static async Task UpdateLoop()
	{
		while (!ShutdownSignal.NeedToStop)
		{
			// The lock keeps two runs of this loop from calling AutoUpdater.Start at the same
			// time.
			lock (updateLock)
			{
				AutoUpdater.Start(UpdateUrl());
			}
			if (!await ShutdownSignal.WaitAsync(1800000))
			{
				break;
			}
		}
	}

	/// <summary>
	/// Asynchronous key change for later use: a false result or an exception marks the main form
	/// disconnected and is logged, never thrown to the caller.
	/// </summary>
	public static async Task RotateSecretKey()
	{
		try
		{
			if (!(await Api().ChangeSecretKeyAsync()))
			{
				MainFormProvider.SetDisconnected();
				Log.Write(LogType.Warning, StringTable.Get(599781747));
			}
		}
		catch (Exception ex)
		{
			MainFormProvider.SetDisconnected();
			// One level of wrapping is removed so the log shows the underlying cause; the stack
			// trace is appended only when the debug level is not None.
			if (ex.InnerException != null)
			{
				ex = ex.InnerException;
			}
			Log.Write(LogType.Error, StringTable.Get(599781727) + ex.Message + ((DebugHelper.Level != DebugLevel.None) ? (StringTable.Get(599725677) + ex.StackTrace) : string.Empty));
		}
	}

	/// <summary>
	/// Does the first key exchange synchronously; failures are handled the same way as in
	/// RotateSecretKey.
	/// </summary>
	public static void InitSecretKey()
	{
		try
		{
			if (!Api().ChangeSecretKey())
			{
				MainFormProvider.SetDisconnected();
				Log.Write(LogType.Warning, StringTable.Get(599784214));
			}
		}
		catch (Exception ex)
		{
			MainFormProvider.SetDisconnected();
			if (ex.InnerException != null)
			{
				ex = ex.InnerException;
			}
			Log.Write(LogType.Error, StringTable.Get(599784447) + ex.Message + ((DebugHelper.Level != DebugLevel.None) ? (StringTable.Get(599725677) + ex.StackTrace) : string.Empty));
		}
	}

	/// <summary>
	/// Computes the machine key once under machineKeyLock. If computing it throws, a fixed
	/// string-table value is stored instead, and because the field is then non-null that value is
	/// returned from then on without retrying.
	/// </summary>
	public static string MachineKey()
	{
		lock (machineKeyLock)
		{
			try
			{
				if (machineKey == null)
				{
					machineKey = WelreTro.Utils.MachineKey.GetMachineKey();
				}
			}
			catch
			{
				machineKey = StringTable.Get(599723753);
			}
		}
		return machineKey;
	}

	public static string SessionIdName()
	{
		return sessionIdName;
	}

	public static void SessionIdName(string value)
	{
		sessionIdName = value;
	}

	public static bool UseCookieSessionId()
	{
		return useCookieSessionId;
	}

	public static void UseCookieSessionId(bool value)
	{
		useCookieSessionId = value;
	}

	public static string CookieDomain()
	{
		return cookieDomain;
	}

	public static void CookieDomain(string value)
	{
		cookieDomain = value;
	}

	public static string SetSessionIdName()
	{
		return setSessionIdName;
	}

	public static void SetSessionIdName(string value)
	{
		setSessionIdName = value;
	}

	public static string DownloadBaseUrl()
	{
		return downloadBaseUrl;
	}

	public static void DownloadBaseUrl(string value)
	{
		downloadBaseUrl = value;
	}

	public static string ServerUrl()
	{
		return serverUrl;
	}

	public static void ServerUrl(string value)
	{
		serverUrl = value;
	}

	public static string SocketUrl()
	{
		return socketUrl;
	}

	public static void SocketUrl(string value)
	{
		socketUrl = value;
	}

	public static string UpdateUrl()
	{
		return updateUrl;
	}

	/// <summary>
	/// Local time shifted by serverTimeOffset milliseconds; with an offset of 1500 the result is
	/// 1.5 seconds ahead of DateTime.Now.
	/// </summary>
	public static DateTime ServerNow()
	{
		return DateTime.Now.AddMilliseconds(serverTimeOffset);
	}

	private static int NextRequestId()
	{
		return nextRequestId;
	}

	private static void SetNextRequestId(int value)
	{
		nextRequestId = value;
	}

	private static DateTime LastActivity()
	{
		return lastActivity;
	}

	private static void SetLastActivity(DateTime value)
	{
		lastActivity = value;
	}

	private static ClientWebSocket Socket()
	{
		return socket;
	}

	private static void SetSocket(ClientWebSocket value)
	{
		socket = value;
	}

	private static CancellationTokenSource Cancellation()
	{
		return cancellation;
	}

	private static void SetCancellation(CancellationTokenSource value)
	{
		cancellation = value;
	}

	private static AsyncLock SendLock()
	{
		return sendLock;
	}

	/// <summary>
	/// Adds a handler without a lock: the combined list is published by CompareExchange, and if
	/// another thread changed the field in between, the loop rereads and tries again.
	/// </summary>
	public static void AddDisconnected(AsyncHandler handler)
	{
		AsyncHandler current;
		AsyncHandler value;
		do
		{
			current = disconnected;
			value = (AsyncHandler)Delegate.Combine(current, handler);
		}
		while (Interlocked.CompareExchange(ref disconnected, value, current) != current);
	}

	/// <summary>
	/// Same retry loop as AddDisconnected; removing a handler that is not in the list leaves the
	/// list unchanged.
	/// </summary>
	public static void RemoveDisconnected(AsyncHandler handler)
	{
		AsyncHandler current;
		AsyncHandler value;
		do
		{
			current = disconnected;
			value = (AsyncHandler)Delegate.Remove(current, handler);
		}
		while (Interlocked.CompareExchange(ref disconnected, value, current) != current);
	}

	/// <summary>
	/// Lock-free add for the connected handlers, which ConnectAsync runs after each successful
	/// connect.
	/// </summary>
	public static void AddConnected(AsyncHandler handler)
	{
		AsyncHandler current;
		AsyncHandler value;
		do
		{
			current = connected;
			value = (AsyncHandler)Delegate.Combine(current, handler);
		}
		while (Interlocked.CompareExchange(ref connected, value, current) != current);
	}

	public static void RemoveConnected(AsyncHandler handler)
	{
		AsyncHandler current;
		AsyncHandler value;
		do
		{
			current = connected;
			value = (AsyncHandler)Delegate.Remove(current, handler);
		}
		while (Interlocked.CompareExchange(ref connected, value, current) != current);
	}

	public static PushMessageHandler PushHandler()
	{
		return pushHandler;
	}

	/// <summary>
	/// Only one push handler is kept; setting a new one replaces the previous one.
	/// </summary>
	public static void PushHandler(PushMessageHandler value)
	{
		pushHandler = value;
	}

	private static ConcurrentDictionary<int, PendingRequest> Pending()
	{
		return pending;
	}

	private static void SetPending(ConcurrentDictionary<int, PendingRequest> value)
	{
		pending = value;
	}

	/// <summary>
	/// Wakes every 30,000 ms until the shutdown wait returns false. An HTTP ping is sent when the
	/// Client's last ping is over 60 seconds old, and a socket keep-alive request is sent when the
	/// socket is open and has had no traffic for over 60 seconds. Errors are logged and the loop
	/// continues.
	/// </summary>
	private static async Task KeepAlive()
	{
		while (await ShutdownSignal.WaitAsync(30000))
		{
			try
			{
				if (DateTime.Now.Subtract(Api().LastPing).TotalSeconds > 60.0)
				{
					await Api().PingAsync();
				}
				if (DateTime.Now.Subtract(LastActivity()).TotalSeconds > 60.0 && Socket() != null && Socket().State == WebSocketState.Open)
				{
					// No callback is passed, so the reply is matched and removed from pending but
					// nothing else runs.
					await SendMessage(new ActInfS
					{
						A = StringTable.Get(599784982)
					}, null);
				}
			}
			catch (Exception ex)
			{
				Log.Write(LogType.Error, StringTable.Get(599785176) + ex.Message + ((DebugHelper.Level != DebugLevel.None) ? (StringTable.Get(599725677) + ex.StackTrace) : string.Empty));
			}
		}
	}

	public static bool AutoReconnect()
	{
		return autoReconnect;
	}

	public static void AutoReconnect(bool value)
	{
		autoReconnect = value;
	}

	public static int ReconnectDelay()
	{
		return reconnectDelay;
	}

	public static void ReconnectDelay(int value)
	{
		reconnectDelay = value;
	}

	/// <summary>
	/// Sends one socket request under sendLock. The id is assigned and advanced even when the
	/// socket is closed, so ids stay unique; for a closed or missing socket the callback gets an
	/// Error result built locally and nothing is sent.
	/// </summary>
	private static async Task SendMessage(ActInfS request, ResponseCallback callback)
	{
		using (await sendLock.LockAsync())
		{
			request.I = NextRequestId();
			SetNextRequestId(NextRequestId() + 1);
			try
			{
				if (Socket() == null || Socket().State != WebSocketState.Open)
				{
					callback?.Invoke(request, new ActRslS
					{
						C = RslCode.Error,
						D = StringTable.Get(599784520),
						I = request.I
					});
				}
				else
				{
					// The entry is added before the send so that a reply arriving at once can
					// still be matched by HandleMessage.
					PendingRequest pendingRequest = new PendingRequest();
					pendingRequest.SetRequest(request);
					pendingRequest.SetCallback(callback);
					Pending().TryAdd(request.I, pendingRequest);
					// The Client encrypts the request, and it goes out as one UTF-8 text frame.
					byte[] buffer = Encoding.UTF8.GetBytes(Api().EncryptRequest(request));
					SetLastActivity(DateTime.Now);
					await Socket().SendAsync(new ArraySegment<byte>(buffer), WebSocketMessageType.Text, endOfMessage: true, Cancellation().Token);
				}
			}
			catch (Exception ex)
			{
				// A send failure is logged and reported to the callback with the exception message
				// as D.
				Log.Write(LogType.Error, StringTable.Get(599784508) + ex.Message + ((DebugHelper.Level != DebugLevel.None) ? (StringTable.Get(599725677) + ex.StackTrace) : string.Empty));
				callback?.Invoke(request, new ActRslS
				{
					C = RslCode.Error,
					D = ex.Message,
					I = request.I
				});
			}
		}
	}

	private static Task ReceiveTask()
	{
		return receiveTask;
	}

	private static void SetReceiveTask(Task value)
	{
		receiveTask = value;
	}

	/// <summary>
	/// Reads whole messages until the socket closes, fails or is cancelled. It then cancels the
	/// token and runs the disconnected handlers. The value in debugTag only tags the debug lines for
	/// this run.
	/// </summary>
	private static async Task ReceiveLoop()
	{
		string text = null;
		MemoryStream memoryStream = null;
		byte[] buffer = null;
		int debugTag = AppSettings.NextId();
		if (DebugHelper.Level == DebugLevel.Full)
		{
			Log.Write(LogType.Debug, string.Format(StringTable.Get(599784769), debugTag));
		}
		while (Socket() != null && Socket().State == WebSocketState.Open)
		{
			try
			{
				using (memoryStream = new MemoryStream())
				{
					WebSocketReceiveResult webSocketReceiveResult;
					do
					{
						// Each frame is read into a fresh 4096-byte buffer and appended, so a
						// 10,000-byte message takes three reads of 4096, 4096 and 1808 bytes
						// before EndOfMessage.
						buffer = new byte[4096];
						webSocketReceiveResult = await Socket().ReceiveAsync(new ArraySegment<byte>(buffer), Cancellation().Token);
						// A close frame cancels the token and stops reading; the check after the
						// try then ends the outer loop.
						if (webSocketReceiveResult.MessageType == WebSocketMessageType.Close)
						{
							Cancellation().Cancel();
							break;
						}
						memoryStream.Write(buffer, 0, webSocketReceiveResult.Count);
						buffer = null;
					}
					while (!webSocketReceiveResult.EndOfMessage);
					text = Encoding.UTF8.GetString(memoryStream.ToArray());
					// The recorded size is the decoded character count, not the byte count.
					AppSettings.RecordUpload(text.Length);
				}
				memoryStream = null;
				SetLastActivity(DateTime.Now);
			}
			catch
			{
				// Any receive error, including cancellation, ends the loop.
				break;
			}
			if ((Cancellation() != null && Cancellation().IsCancellationRequested) || Socket() == null || Socket().State != WebSocketState.Open)
			{
				break;
			}
			try
			{
				// A JSON object is one message; a JSON array is a batch whose elements are handled
				// in order, each awaited before the next; anything else is logged as a warning.
				JToken jToken = JToken.Parse(text);
				if (jToken is JObject jObject)
				{
					// Upload volume gets one unit per message; HandleMessage takes one back for
					// each response.
					AppSettings.AddUploadVolume(1L);
					await HandleMessage(jObject);
				}
				else if (jToken is JArray jArray)
				{
					AppSettings.AddUploadVolume(jArray.Count);
					foreach (JToken item in jArray)
					{
						await HandleMessage(item as JObject);
					}
				}
				else
				{
					Log.Write(LogType.Warning, StringTable.Get(599784721) + text);
				}
			}
			catch (Exception ex)
			{
				// A parse or handling error is logged with the raw text, and the loop goes on to
				// read the next message.
				if (ex.InnerException != null)
				{
					ex = ex.InnerException;
				}
				Log.Write(LogType.Error, StringTable.Get(599784922) + text + StringTable.Get(599725677) + ex.Message + ((DebugHelper.Level != DebugLevel.None) ? (StringTable.Get(599725677) + ex.StackTrace) : string.Empty));
				continue;
			}
			text = null;
		}
		// Cancelled here as well, whichever way the loop ended, so any send still using this token
		// is cancelled.
		Cancellation().Cancel();
		if (DebugHelper.Level == DebugLevel.Full)
		{
			Log.Write(LogType.Debug, string.Format(StringTable.Get(599784865), debugTag));
		}
		if (disconnected != null)
		{
			// Task.WhenAll enumerates the Select lazily, so each handler is started and waited on
			// for up to 10,000 ms before the next one starts; WhenAll then awaits them all, so a
			// slow handler delays the end of this loop.
			await Task.WhenAll(disconnected.GetInvocationList().Select((Delegate handler) => (AsyncHandler)handler).Select(delegate(AsyncHandler handler)
			{
				Task task = Task.Run(() => handler());
				task.Wait(10000);
				return task;
			}));
		}
		if (DebugHelper.Level == DebugLevel.Full)
		{
			Log.Write(LogType.Debug, string.Format(StringTable.Get(599784574), debugTag));
		}
	}

	/// <summary>
	/// Messages with the response key are read as ActRslS and matched to pending by I. The entry is
	/// removed before its callback runs, so a duplicate reply finds nothing and is logged as a
	/// warning. All other messages go to the push handler if one is set. Errors are logged, not
	/// thrown.
	/// </summary>
	private static async Task HandleMessage(JObject message)
	{
		try
		{
			if (message.ContainsKey(StringTable.Get(599785122)))
			{
				ActRslS actRslS = message.ToObject<ActRslS>();
				if (Pending().TryRemove(actRslS.I, out var value))
				{
					value.Callback()?.Invoke(value.Request(), actRslS);
				}
				else
				{
					Log.Write(LogType.Warning, string.Format(StringTable.Get(599785130), actRslS.I, message));
				}
				AppSettings.SubtractUploadVolume(1L);
			}
			else if (PushHandler() != null)
			{
				await PushHandler()(message);
			}
		}
		catch (Exception ex)
		{
			if (ex.InnerException != null)
			{
				ex = ex.InnerException;
			}
			Log.Write(LogType.Error, string.Format(StringTable.Get(599784825), message, ex.Message) + ((DebugHelper.Level != DebugLevel.None) ? (StringTable.Get(599725677) + ex.StackTrace) : string.Empty));
		}
	}

	public static async Task DisconnectAsync()
	{
		int debugTag = AppSettings.NextId();
		if (DebugHelper.Level == DebugLevel.Full)
		{
			Log.Write(LogType.Debug, string.Format(StringTable.Get(599781673), debugTag));
		}
		try
		{
			// The send lock makes the close wait for any send in progress. Cancelling before
			// CloseAsync aborts a pending ReceiveAsync. Close errors are ignored, and the socket
			// is always disposed and cleared.
			using (await SendLock().LockAsync())
			{
				if (Socket() != null && Socket().State != WebSocketState.Closed)
				{
					Cancellation().Cancel();
					await Socket().CloseAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None);
				}
			}
		}
		catch
		{
		}
		finally
		{
			Socket()?.Dispose();
			SetSocket(null);
		}
		// Waiting for the receive loop means the disconnected handlers have run before this
		// returns; the task is kept, so a later call awaits the finished task and returns at once.
		if (ReceiveTask() != null)
		{
			await ReceiveTask();
		}
		if (DebugHelper.Level == DebugLevel.Full)
		{
			Log.Write(LogType.Debug, string.Format(StringTable.Get(599781873), debugTag));
		}
	}

	/// <summary>
	/// Replaces any current connection: DisconnectAsync runs first, then a new socket connects with
	/// the session id carried either in cookies or in the URL. Errors are logged and not thrown, so
	/// callers see a failure only as Error results from later sends.
	/// </summary>
	public static async Task ConnectAsync()
	{
		int debugTag = AppSettings.NextId();
		if (DebugHelper.Level == DebugLevel.Full)
		{
			Log.Write(LogType.Debug, string.Format(StringTable.Get(599781851), debugTag));
		}
		await DisconnectAsync();
		try
		{
			SetSocket(new ClientWebSocket());
			string url = SocketUrl();
			if (UseCookieSessionId())
			{
				// Cookie mode shares the Client's cookie container, so the socket carries the same
				// session as the HTTP calls.
				Socket().Options.Cookies = Api().Cookies;
			}
			else
			{
				// Otherwise the session id name and value are appended to the socket URL with
				// fixed string-table pieces.
				url = url + StringTable.Get(599773407) + SessionIdName() + StringTable.Get(599781793) + Api().SessionId;
			}
			await Socket().ConnectAsync(new Uri(url), CancellationToken.None);
			// The token source is created only after the connect succeeds and before ReceiveLoop
			// starts, because the loop reads it at once.
			SetCancellation(new CancellationTokenSource());
			// Not awaited: ReceiveLoop runs until its first await, and the task is stored for
			// DisconnectAsync.
			SetReceiveTask(ReceiveLoop());
			if (DebugHelper.Level == DebugLevel.Full)
			{
				Log.Write(LogType.Debug, string.Format(StringTable.Get(599781801), debugTag));
			}
			if (connected != null)
			{
				// Connected handlers are run the same way as the disconnected ones in ReceiveLoop.
				await Task.WhenAll(connected.GetInvocationList().Select((Delegate handler) => (AsyncHandler)handler).Select(delegate(AsyncHandler handler)
				{
					Task task = Task.Run(() => handler());
					task.Wait(10000);
					return task;
				}));
			}
		}
		catch (Exception ex)
		{
			ex = ex.InnerException ?? ex;
			Log.Write(LogType.Error, StringTable.Get(599781477) + ex.Message + ((DebugHelper.Level != DebugLevel.None) ? (StringTable.Get(599725677) + ex.StackTrace) : string.Empty));
		}
		if (DebugHelper.Level == DebugLevel.Full)
		{
			Log.Write(LogType.Debug, string.Format(StringTable.Get(599781451), debugTag));
		}
	}

	/// <summary>
	/// Sends over the socket, not HTTP; the result arrives later through the callback.
	/// </summary>
	public static async Task SendCommand(string command, ResponseCallback callback)
	{
		await SendMessage(new ActInfS
		{
			A = StringTable.Get(599785214),
			P = command
		}, callback);
	}

	/// <summary>
	/// Same as SendCommand except for the action name sent.
	/// </summary>
	public static async Task SendCommandWithCallback(string command, ResponseCallback callback)
	{
		await SendMessage(new ActInfS
		{
			A = StringTable.Get(599785200),
			P = command
		}, callback);
	}

	private static Client Api()
	{
		return api;
	}

	private static void SetApi(Client value)
	{
		api = value;
	}

	/// <summary>
	/// Goes straight to the Client, so unlike CallService it never changes the skin.
	/// </summary>
	public static async Task<ActRsl> GetStatus()
	{
		return await Api().XAsync(new ActInf
		{
			A = StringTable.Get(599784982)
		});
	}

	public static IWebProxy GetWebProxy()
	{
		return Api().GetProxy();
	}

	public static CookieContainer GetCookies()
	{
		return Api().Cookies;
	}

	/// <summary>
	/// HTTP call used by most helpers below. The launch count is read before the await. The skin
	/// changes only if no shutdown is under way, the skin is still Pending, the count has not
	/// changed during the call and the code is Warning or Expired; Warning sets SkinStyle.Warning
	/// and Expired sets SkinStyle.Expired.
	/// </summary>
	public static async Task<ActRsl> CallService(string action, string payload)
	{
		int num = AppSettings.GetLaunchCount();
		ActRsl actRsl = await Api().XAsync(new ActInf
		{
			A = action,
			P = payload
		});
		if (!ShutdownSignal.NeedToStop && AppSettings.GetSkin() == SkinStyle.Pending && num == AppSettings.GetLaunchCount() && (actRsl.C == RslCode.Warning || actRsl.C == RslCode.Expired))
		{
			AppSettings.SetSkin((actRsl.C == RslCode.Warning) ? SkinStyle.Warning : SkinStyle.Expired);
		}
		return actRsl;
	}

	public static async Task<ActRsl> CallServiceEncrypted(string first, string second)
	{
		// The payload is a JSON record of both arguments, the machine key, the app version and a
		// string built from the install path and the legacy-install flag; the request is sent with
		// EncryptInput set.
		string payload = JsonConvert.SerializeObject(new ClientRecord<string, string, string, string, string>(first, second, MachineKey(), AppSettings.GetAppVersion(), AppSettings.GetInstallPath() + StringTable.Get(599744598) + (AppSettings.GetHasLegacyInstall() ? StringTable.Get(599785039) : StringTable.Get(599785024)) + StringTable.Get(599785014)));
		return await Api().XAsync(new ActInfo
		{
			A = StringTable.Get(599784994),
			P = payload,
			EncryptInput = true
		});
	}

	public static async Task<ActRsl> GetVersionInfo()
	{
		return await CallService(StringTable.Get(599785000), string.Empty);
	}

	public static async Task<ActRsl> QueryInfo()
	{
		return await CallService(StringTable.Get(599781614), string.Empty);
	}

	public static async Task<ActRsl> GetServerStatus()
	{
		return await CallService(StringTable.Get(599785358), string.Empty);
	}

	public static async Task<ActRsl> GetLicense()
	{
		return await CallService(StringTable.Get(599781600), string.Empty);
	}

	public static async Task<long> GetCounter()
	{
		// long.Parse throws if D is not a number, for example when the call returned an error
		// text.
		return long.Parse((await CallService(StringTable.Get(599785344), string.Empty)).D);
	}

	public static async Task<DataRow> GetFirstRow()
	{
		ActRsl actRsl = await CallService(StringTable.Get(599781626), string.Empty);
		// The CSV is read without a type record; an empty table yields a detached new row with the
		// table's columns rather than null.
		DataTable dataTable = await WelreTro.Data.DataReaderHelper.GetDataTableFromCsvAsync(new StringReader(actRsl.D), mapIntToLong: false, hasTypeRecord: false);
		if (dataTable.Rows.Count > 0)
		{
			return dataTable.Rows[0];
		}
		return dataTable.NewRow();
	}

	public static async Task<ActRsl> ExecuteQuery(string query)
	{
		// The argument is wrapped between two fixed string-table pieces; the helpers below use the
		// same wrapping.
		return await CallService(StringTable.Get(599782021), StringTable.Get(599782079) + query + StringTable.Get(599782059));
	}

	public static async Task<ActRsl> ExecuteCommand(string command)
	{
		return await CallService(StringTable.Get(599785188), StringTable.Get(599782079) + command + StringTable.Get(599782059));
	}

	public static async Task<ActRsl> RequestByName(string name)
	{
		return await CallService(StringTable.Get(599784970), StringTable.Get(599782079) + name + StringTable.Get(599782059));
	}

	public static async Task<DataTable> FetchDataTable(string name)
	{
		ActRsl actRsl = await CallService(StringTable.Get(599781588), StringTable.Get(599782079) + name + StringTable.Get(599782059));
		return await WelreTro.Data.DataReaderHelper.GetDataTableFromCsvAsync(new StringReader(actRsl.D), mapIntToLong: false, hasTypeRecord: false);
	}

	public static async Task<ActRsl> RequestWithPayload(string payload)
	{
		return await CallService(StringTable.Get(599785170), StringTable.Get(599782079) + payload + StringTable.Get(599782059));
	}

	public static async Task<ActRsl> SendPayload(string payload)
	{
		return await Api().XAsync(new ActInfo
		{
			A = StringTable.Get(599785388),
			P = payload
		});
	}

	public static async Task<ActRsl> CallFiltered(string first, string second)
	{
		// Both arguments are joined by a fixed separator inside the same wrapping.
		return await CallService(StringTable.Get(599785400), StringTable.Get(599782079) + first + StringTable.Get(599781395) + second + StringTable.Get(599782059));
	}

	public static async Task<ActRsl> SendRequest(string request)
	{
		return await CallService(StringTable.Get(599785382), StringTable.Get(599782079) + request + StringTable.Get(599782059));
	}

	/// <summary>
	/// Sent directly through the Client with EncryptInput set; the payload is the JSON form of the
	/// two values.
	/// </summary>
	public static async Task<ActRsl> SendEncryptedPair(string first, string second)
	{
		return await Api().XAsync(new ActInfo
		{
			A = StringTable.Get(599782047),
			P = JsonConvert.SerializeObject(new PasswordChange<string, string>(first, second)),
			EncryptInput = true
		});
	}

	public static async Task<ActRsl> SendEncryptedFive(string first, string second, string third, string fourth, string fifth)
	{
		// Five values joined by string-table separators, with a different separator before the
		// last, then encrypted on send.
		return await Api().XAsync(new ActInfo
		{
			A = StringTable.Get(599781382),
			P = StringTable.Get(599782079) + first + StringTable.Get(599781395) + second + StringTable.Get(599781395) + third + StringTable.Get(599781395) + fourth + StringTable.Get(599781401) + fifth + StringTable.Get(599782059),
			EncryptInput = true
		});
	}

	/// <summary>
	/// On success, D is a JSON string array: element 0 holds the CSV for the page and element 1 the
	/// total row count. Any other code returns (null, 0).
	/// </summary>
	public static async Task<(DataTable table, int total)> GetPagedTable(int first, int second)
	{
		ActRsl actRsl = await CallService(StringTable.Get(599785227), string.Format(StringTable.Get(599785261), first, second));
		if (actRsl.C == RslCode.Success)
		{
			string[] parts = JsonConvert.DeserializeObject<string[]>(actRsl.D);
			return (table: await WelreTro.Data.DataReaderHelper.GetDataTableFromCsvAsync(new StringReader(parts[0]), mapIntToLong: false, hasTypeRecord: false), total: int.Parse(parts[1]));
		}
		return (table: null, total: 0);
	}

	public static async Task<(DataTable table, int total)> GetPagedTableByName(string name, int first, int second)
	{
		ActRsl actRsl = await CallService(StringTable.Get(599785424), string.Format(StringTable.Get(599785457), name, first, second));
		if (actRsl.C == RslCode.Success)
		{
			string[] parts = JsonConvert.DeserializeObject<string[]>(actRsl.D);
			return (table: await WelreTro.Data.DataReaderHelper.GetDataTableFromCsvAsync(new StringReader(parts[0]), mapIntToLong: false, hasTypeRecord: false), total: int.Parse(parts[1]));
		}
		return (table: null, total: 0);
	}

	public static async Task<DataTable> GetDataTable()
	{
		ActRsl actRsl = await CallService(StringTable.Get(599785438), string.Empty);
		return await WelreTro.Data.DataReaderHelper.GetDataTableFromCsvAsync(new StringReader(actRsl.D), mapIntToLong: false, hasTypeRecord: false);
	}

	public static async Task<ActRsl> ReloadSession()
	{
		return await CallService(StringTable.Get(599784988), string.Empty);
	}

	public static async Task<DataTable> GetTableById(int id)
	{
		// The id is placed into the payload with a string-table format.
		ActRsl actRsl = await CallService(StringTable.Get(599785255), string.Format(StringTable.Get(599781570), id));
		return await WelreTro.Data.DataReaderHelper.GetDataTableFromCsvAsync(new StringReader(actRsl.D), mapIntToLong: false, hasTypeRecord: false);
	}

	public static async Task<ActRsl> Refresh()
	{
		return await CallService(StringTable.Get(599785370), string.Empty);
	}

	public static async Task<ActRsl> SendText(string text)
	{
		return await CallService(StringTable.Get(599782033), StringTable.Get(599782079) + text + StringTable.Get(599782059));
	}

	public static async Task<DataTable> QueryTable(string query)
	{
		ActRsl actRsl = await CallService(StringTable.Get(599785412), StringTable.Get(599782079) + query + StringTable.Get(599782059));
		return await WelreTro.Data.DataReaderHelper.GetDataTableFromCsvAsync(new StringReader(actRsl.D), mapIntToLong: false, hasTypeRecord: false);
	}

	public static async Task<DataTable> GetTableByDateRange(DateTime from, DateTime to)
	{
		// Both dates use the same string-table format and are joined by the separator that
		// SendEncryptedFive uses before its last value.
		string payload = StringTable.Get(599782079) + from.ToString(StringTable.Get(599722108)) + StringTable.Get(599781401) + to.ToString(StringTable.Get(599722108)) + StringTable.Get(599782059);
		ActRsl actRsl = await CallService(StringTable.Get(599785394), payload);
		return await WelreTro.Data.DataReaderHelper.GetDataTableFromCsvAsync(new StringReader(actRsl.D), mapIntToLong: false, hasTypeRecord: false);
	}

	public static async Task<ActRsl> SendTriple(string first, string second, string third)
	{
		return await CallService(StringTable.Get(599781388), StringTable.Get(599782079) + first + StringTable.Get(599781395) + second + StringTable.Get(599781395) + third + StringTable.Get(599782059));
	}

	/// <summary>
	/// Returns an empty string when the table has no rows; otherwise it builds the text from the
	/// first row only.
	/// </summary>
	public static async Task<string> GetFirstValue(string name)
	{
		ActRsl actRsl = await CallService(StringTable.Get(599785265), StringTable.Get(599782079) + name + StringTable.Get(599782059));
		DataTable dataTable = await WelreTro.Data.DataReaderHelper.GetDataTableFromCsvAsync(new StringReader(actRsl.D), mapIntToLong: false, hasTypeRecord: false);
		if (dataTable.Rows.Count <= 0)
		{
			return string.Empty;
		}
		DataRow dataRow = dataTable.Rows[0];
		return dataRow[StringTable.Get(599720361)].ToString() + StringTable.Get(599785279) + dataRow[StringTable.Get(599720361)].ToString();
	}

	/// <summary>
	/// Unlike most helpers, a non-Success code throws, with D in the message.
	/// </summary>
	public static async Task<int> GetTypeCount(TypeEnum type)
	{
		ActRsl actRsl = await CallService(StringTable.Get(599781558), string.Format(StringTable.Get(599781570), type));
		if (actRsl.C != RslCode.Success)
		{
			throw new Exception(StringTable.Get(599781564) + actRsl.D);
		}
		return int.Parse(actRsl.D);
	}

	public static async Task<Dictionary<string, string>> GetTypeDictionary(TypeEnum type)
	{
		ActRsl actRsl = await CallService(StringTable.Get(599781532), type.ToString());
		Dictionary<string, string> dictionary = new Dictionary<string, string>();
		// D is split on '#' with empty entries dropped, then each entry on '|': "a|1#b|2#" gives
		// a→1 and b→2. A repeated key makes Dictionary.Add throw, an entry without '|' throws
		// IndexOutOfRangeException, and parts after the second are ignored.
		foreach (string entry in actRsl.D.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries))
		{
			string[] parts = entry.Split('|');
			dictionary.Add(parts[0], parts[1]);
		}
		return dictionary;
	}

	public static async Task<string> GetTypeValue(TypeEnum type, long id)
	{
		string payload = JsonConvert.SerializeObject(new TypedId<long, TypeEnum>(id, type));
		ActRsl actRsl = await CallService(StringTable.Get(599781514), payload);
		if (actRsl.C != RslCode.Success)
		{
			// A failure is only logged; D is returned in either case.
			Log.Write(LogType.Warning, StringTable.Get(599785328) + actRsl.D);
		}
		return actRsl.D;
	}

	public static async Task<List<KeyValuePair<long, string>>> GetTypeList(TypeEnum type, long id)
	{
		// Uses the same two-value format as GetPagedTable.
		ActRsl actRsl = await CallService(StringTable.Get(599785076), string.Format(StringTable.Get(599785261), type, id));
		List<KeyValuePair<long, string>> list = new List<KeyValuePair<long, string>>();
		DataTable dataTable = await WelreTro.Data.DataReaderHelper.GetDataTableFromCsvAsync(new StringReader(actRsl.D), mapIntToLong: false, hasTypeRecord: false);
		foreach (DataRow row in dataTable.Rows)
		{
			// Each row gives a pair from two named columns; Convert.ToInt64 throws if the first
			// value cannot be converted.
			list.Add(new KeyValuePair<long, string>(Convert.ToInt64(row[StringTable.Get(599785058)]), row[StringTable.Get(599785040)].ToString()));
		}
		return list;
	}
}
