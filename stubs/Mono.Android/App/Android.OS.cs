// Stand-in for Mono.Android's Android.OS namespace: Bundle, the main Looper with its one UI-thread
// queue (drained by Android.App.Host.Pump), Handler, Build, Environment, CountDownTimer, Vibrator,
// PowerManager, Parcel/IParcelable.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Runtime;

namespace Android.OS
{
	public enum BuildVersionCodes
	{
		Base = 1,
		IceCreamSandwich = 14,
		JellyBean = 16,
		JellyBeanMr1 = 17,
		JellyBeanMr2 = 18,
		Kitkat = 19,
		KitkatWatch = 20,
		Lollipop = 21,
		LollipopMr1 = 22,
		M = 23,
		N = 24,
		NMr1 = 25,
		O = 26,
		OMr1 = 27,
		P = 28,
		Q = 29,
		R = 30,
	}

	public static class Build
	{
		public static string Brand => "standin";
		public static string Manufacturer => "standin";
		public static string Model => "Device stand-in";
		public static string Device => "standin";
		public static string Product => "standin";
		public static string Hardware => "standin";
		public static string Serial => "unknown";
		public static string Fingerprint => "standin/standin/standin:9/PQ3A/1:user/release-keys";

		public static class VERSION
		{
			public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
			public static string Release => "9";
			public static string Sdk => "28";
		}

		public static class VERSION_CODES
		{
			public const int Kitkat = 19;
			public const int Lollipop = 21;
			public const int M = 23;
			public const int N = 24;
			public const int O = 26;
		}
	}

	public interface IParcelable : IJavaObject, IDisposable
	{
		int DescribeContents ();
		void WriteToParcel (Parcel dest, ParcelableWriteFlags flags);
	}

	[Flags]
	public enum ParcelableWriteFlags
	{
		None = 0,
		ReturnValue = 1,
	}

	public sealed class Parcel : Java.Lang.Object
	{
		readonly List<object> values = new List<object> ();
		int position;

		public static Parcel Obtain () => new Parcel ();
		public void Recycle () { values.Clear (); position = 0; }
		/// <summary>
		/// Positions here count written values, not bytes as in Android's Parcel, so byte offsets
		/// do not carry over.
		/// </summary>
		public int DataPosition () => position;
		public void SetDataPosition (int pos) => position = pos;
		public void WriteString (string value) => values.Add (value);
		public void WriteInt (int value) => values.Add (value);
		public void WriteLong (long value) => values.Add (value);
		public void WriteDouble (double value) => values.Add (value);
		public string ReadString () => (string) values [position++];
		public int ReadInt () => (int) values [position++];
		public long ReadLong () => (long) values [position++];
		public double ReadDouble () => (double) values [position++];
	}

	/// <summary>A key/value map (android.os.Bundle); values are kept as given.</summary>
	public class Bundle : Java.Lang.Object
	{
		readonly Dictionary<string, object> map = new Dictionary<string, object> ();

		public Bundle () { }

		public Bundle (Bundle b)
		{
			if (b != null)
				PutAll (b);
		}

		public Bundle (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) { }

		public int Size () => map.Count;
		public bool IsEmpty => map.Count == 0;
		public ICollection<string> KeySet () => new List<string> (map.Keys);
		public bool ContainsKey (string key) => key != null && map.ContainsKey (key);
		public void Remove (string key) { if (key != null) map.Remove (key); }
		public void Clear () => map.Clear ();

		public void PutAll (Bundle bundle)
		{
			foreach (var kv in bundle.map)
				map [kv.Key] = kv.Value;
		}

		public object Get (string key) => key != null && map.TryGetValue (key, out var v) ? v : null;

		T GetValue<T> (string key, T defaultValue)
		{
			if (key != null && map.TryGetValue (key, out var v) && v is T t)
				return t;
			return defaultValue;
		}

		public void PutString (string key, string value) => map [key] = value;
		public void PutInt (string key, int value) => map [key] = value;
		public void PutLong (string key, long value) => map [key] = value;
		public void PutDouble (string key, double value) => map [key] = value;
		public void PutFloat (string key, float value) => map [key] = value;
		public void PutBoolean (string key, bool value) => map [key] = value;
		public void PutBundle (string key, Bundle value) => map [key] = value;
		public void PutStringArray (string key, string [] value) => map [key] = value;
		public void PutIntArray (string key, int [] value) => map [key] = value;
		public void PutStringArrayList (string key, IList<string> value) => map [key] = value;
		public void PutParcelable (string key, IParcelable value) => map [key] = value;
		public void PutParcelableArray (string key, IParcelable [] value) => map [key] = value;
		public void PutSerializable (string key, Java.IO.ISerializable value) => map [key] = value;
		public void PutCharSequence (string key, Java.Lang.ICharSequence value) => map [key] = value;

		public string GetString (string key)
		{
			var v = Get (key);
			return v is Java.Lang.ICharSequence cs ? cs.ToString () : v as string;
		}

		public string GetString (string key, string defaultValue) => ContainsKey (key) ? GetString (key) ?? defaultValue : defaultValue;
		public int GetInt (string key) => GetValue (key, 0);
		public int GetInt (string key, int defaultValue) => GetValue (key, defaultValue);
		public long GetLong (string key) => GetValue (key, 0L);
		public long GetLong (string key, long defaultValue) => GetValue (key, defaultValue);
		public double GetDouble (string key) => GetValue (key, 0d);
		public double GetDouble (string key, double defaultValue) => GetValue (key, defaultValue);
		public float GetFloat (string key) => GetValue (key, 0f);
		public float GetFloat (string key, float defaultValue) => GetValue (key, defaultValue);
		public bool GetBoolean (string key) => GetValue (key, false);
		public bool GetBoolean (string key, bool defaultValue) => GetValue (key, defaultValue);
		public Bundle GetBundle (string key) => Get (key) as Bundle;
		public string [] GetStringArray (string key) => Get (key) as string [];
		public int [] GetIntArray (string key) => Get (key) as int [];
		public IList<string> GetStringArrayList (string key) => Get (key) as IList<string>;
		public Java.Lang.Object GetParcelable (string key) => Get (key) as Java.Lang.Object;
		public Java.IO.ISerializable GetSerializable (string key) => Get (key) as Java.IO.ISerializable;
		public Java.Lang.ICharSequence GetCharSequence (string key) => Get (key) as Java.Lang.ICharSequence;

		public override string ToString () => "Bundle[" + string.Join (", ", map.Keys) + "]";
	}

	/// <summary>
	/// The message queue of the one UI thread. Work posted from any thread waits here until
	/// Android.App.Host.Pump runs it on the thread that pumps.
	/// </summary>
	public sealed class Looper : Java.Lang.Object
	{
		sealed class Item
		{
			public long Due;
			public long Seq;
			public Action Action;
			public object Token;
		}

		static readonly Looper main = new Looper ();
		static int uiThreadId = -1;

		readonly List<Item> queue = new List<Item> ();
		readonly object gate = new object ();
		long seq;

		Looper () { }

		public static Looper MainLooper => main;

		/// <summary>
		/// Gives null on every thread but the UI thread, even after Prepare, unlike Android, which
		/// returns the calling thread's prepared looper.
		/// </summary>
		public static Looper MyLooper () => IsUiThread ? main : null;

		public static void Prepare () { }

		/// <summary>
		/// Returns at once, unlike Android, where Loop blocks and runs the queue; here
		/// Android.App.Host.Pump drains it.
		/// </summary>
		public static void Loop () { }

		public Java.Lang.Thread Thread => new Java.Lang.Thread ();

		/// <summary>True on the thread that pumps the main queue (the UI thread).</summary>
		public static bool IsUiThread => uiThreadId == -1 || uiThreadId == System.Environment.CurrentManagedThreadId;

		internal static void BindUiThread ()
		{
			uiThreadId = System.Environment.CurrentManagedThreadId;
			if (!(SynchronizationContext.Current is UiSynchronizationContext))
				SynchronizationContext.SetSynchronizationContext (new UiSynchronizationContext ());
		}

		static long Now => System.Diagnostics.Stopwatch.GetTimestamp () * 1000 / System.Diagnostics.Stopwatch.Frequency;

		internal static long UptimeMillis => Now;

		internal void Enqueue (Action action, long delayMillis, object token)
		{
			if (action == null)
				return;
			lock (gate) {
				queue.Add (new Item { Due = Now + Math.Max (0, delayMillis), Seq = seq++, Action = action, Token = token });
				Monitor.PulseAll (gate);
			}
		}

		internal void RemoveWhere (Func<object, Action, bool> match)
		{
			lock (gate)
				queue.RemoveAll (i => match (i.Token, i.Action));
		}

		internal bool Has (Func<object, Action, bool> match)
		{
			lock (gate)
				return queue.Exists (i => match (i.Token, i.Action));
		}

		Item TakeDue ()
		{
			lock (gate) {
				Item best = null;
				long now = Now;
				foreach (var i in queue)
					if (i.Due <= now && (best == null || i.Due < best.Due || (i.Due == best.Due && i.Seq < best.Seq)))
						best = i;
				if (best != null)
					queue.Remove (best);
				return best;
			}
		}

		/// <summary>Runs due work until nothing is due and nothing new arrives for <paramref name="quiet"/>, or until <paramref name="max"/> has passed.</summary>
		internal int Pump (TimeSpan max, TimeSpan quiet)
		{
			BindUiThread ();
			long deadline = Now + (long) max.TotalMilliseconds;
			long quietUntil = Now + (long) quiet.TotalMilliseconds;
			int ran = 0;
			while (true) {
				var item = TakeDue ();
				if (item != null) {
					ran++;
					try {
						item.Action ();
					} catch (Exception e) {
						Android.App.Host.ReportCrash (e);
					}
					quietUntil = Now + (long) quiet.TotalMilliseconds;
					continue;
				}
				lock (gate) {
					long now = Now;
					if (now >= deadline)
						return ran;
					long next = long.MaxValue;
					foreach (var i in queue)
						next = Math.Min (next, i.Due);
					long until;
					if (next <= deadline)
						until = next;
					else if (now >= quietUntil)
						return ran;
					else
						until = Math.Min (deadline, quietUntil);
					long wait = Math.Max (1, until - now);
					if (Monitor.Wait (gate, (int) Math.Min (wait, int.MaxValue)))
						quietUntil = Now + (long) quiet.TotalMilliseconds;
				}
			}
		}

		internal void Clear ()
		{
			lock (gate)
				queue.Clear ();
		}

		/// <summary>Number of items queued (due now or later).</summary>
		internal int Pending {
			get { lock (gate) return queue.Count; }
		}

		/// <summary>Runs a callback on the UI thread: now if already on it, else queued.</summary>
		internal static void RunOnUi (Action action)
		{
			if (IsUiThread)
				action ();
			else
				main.Enqueue (action, 0, null);
		}
	}

	/// <summary>Lets `await` continue on the UI thread, as on a device.</summary>
	sealed class UiSynchronizationContext : SynchronizationContext
	{
		public override void Post (SendOrPostCallback d, object state) => Looper.MainLooper.Enqueue (() => d (state), 0, null);

		public override void Send (SendOrPostCallback d, object state)
		{
			if (Looper.IsUiThread) {
				d (state);
				return;
			}
			using (var done = new ManualResetEventSlim ()) {
				Looper.MainLooper.Enqueue (() => { try { d (state); } finally { done.Set (); } }, 0, null);
				done.Wait ();
			}
		}

		public override SynchronizationContext CreateCopy () => this;
	}

	public class Message : Java.Lang.Object
	{
		public int What;
		public int Arg1;
		public int Arg2;
		public Java.Lang.Object Obj;
		public Bundle Data { get; set; } = new Bundle ();
		public Handler Target { get; set; }

		public static Message Obtain () => new Message ();
		public static Message Obtain (Handler h, int what) => new Message { Target = h, What = what };
		public void SendToTarget () => Target?.SendMessage (this);
	}

	/// <summary>Posts work into the main queue (every handler here is on the main looper).</summary>
	public class Handler : Java.Lang.Object
	{
		readonly Action<Message> callback;

		public Handler () { }

		/// <summary>
		/// The looper is ignored, so work always goes to the main queue, unlike Android, which
		/// posts to the given looper.
		/// </summary>
		public Handler (Looper looper) { }

		public Handler (Action<Message> handler)
		{
			callback = handler;
		}

		public Handler (Looper looper, ICallback callback)
		{
			this.icallback = callback;
		}

		readonly ICallback icallback;

		public interface ICallback : IJavaObject, IDisposable
		{
			bool HandleMessage (Message msg);
		}

		public Looper Looper => Looper.MainLooper;

		public virtual void HandleMessage (Message msg)
		{
			callback?.Invoke (msg);
		}

		public void DispatchMessage (Message msg)
		{
			if (icallback != null && icallback.HandleMessage (msg))
				return;
			HandleMessage (msg);
		}

		public bool Post (Action action) => PostDelayed (action, 0);

		public bool Post (Java.Lang.IRunnable r) => PostDelayed (r, 0);

		public bool PostDelayed (Action action, long delayMillis)
		{
			Looper.MainLooper.Enqueue (action, delayMillis, this);
			return true;
		}

		public bool PostDelayed (Java.Lang.IRunnable r, long delayMillis)
		{
			if (r == null)
				return false;
			Looper.MainLooper.Enqueue (new RunnableAction (r).Run, delayMillis, this);
			return true;
		}

		public bool PostAtTime (Java.Lang.IRunnable r, long uptimeMillis) => PostDelayed (r, uptimeMillis - SystemClock.UptimeMillis ());

		public void RemoveCallbacks (Java.Lang.IRunnable r)
		{
			Looper.MainLooper.RemoveWhere ((token, a) => token == this && a.Target is RunnableAction ra && ra.Runnable == r);
		}

		public void RemoveCallbacks (Action action)
		{
			Looper.MainLooper.RemoveWhere ((token, a) => token == this && a == action);
		}

		public void RemoveCallbacksAndMessages (Java.Lang.Object token)
		{
			// The token is ignored and everything from this handler is removed, unlike Android,
			// where a non-null token removes only matching callbacks and messages.
			Looper.MainLooper.RemoveWhere ((t, a) => t == this || (t is MessageToken m && m.Handler == this));
		}

		public void RemoveMessages (int what)
		{
			Looper.MainLooper.RemoveWhere ((t, a) => t is MessageToken m && m.Handler == this && m.What == what);
		}

		public bool HasMessages (int what) => Looper.MainLooper.Has ((t, a) => t is MessageToken m && m.Handler == this && m.What == what);

		public Message ObtainMessage () => new Message { Target = this };

		public Message ObtainMessage (int what) => new Message { Target = this, What = what };

		public Message ObtainMessage (int what, Java.Lang.Object obj) => new Message { Target = this, What = what, Obj = obj };

		public bool SendMessage (Message msg) => SendMessageDelayed (msg, 0);

		public bool SendEmptyMessage (int what) => SendMessage (new Message { What = what });

		public bool SendEmptyMessageDelayed (int what, long delayMillis) => SendMessageDelayed (new Message { What = what }, delayMillis);

		public bool SendMessageDelayed (Message msg, long delayMillis)
		{
			msg.Target = this;
			Looper.MainLooper.Enqueue (() => DispatchMessage (msg), delayMillis, new MessageToken { Handler = this, What = msg.What });
			return true;
		}

		sealed class MessageToken
		{
			public Handler Handler;
			public int What;
		}

		sealed class RunnableAction
		{
			public readonly Java.Lang.IRunnable Runnable;
			public RunnableAction (Java.Lang.IRunnable r) { Runnable = r; }
			public void Run () => Runnable.Run ();
		}
	}

	/// <summary>android.os.Process: this process. KillProcess of our own pid ends the app process (as on a device).</summary>
	public static class Process
	{
		public static int MyPid () => System.Environment.ProcessId;

		public static int MyTid () => System.Environment.CurrentManagedThreadId;

		public static int MyUid () => 10001;

		public static void KillProcess (int pid) => Android.App.Host.KillProcess (pid);

		public static void SetThreadPriority (int priority) { }

		public static void SendSignal (int pid, int signal) { }
	}

	public static class SystemClock
	{
		public static long UptimeMillis () => Looper.UptimeMillis;
		/// <summary>
		/// Returns the same as UptimeMillis, unlike Android, where ElapsedRealtime also counts time
		/// spent in deep sleep.
		/// </summary>
		public static long ElapsedRealtime () => Looper.UptimeMillis;
		public static void Sleep (long ms) => System.Threading.Thread.Sleep ((int) ms);
	}

	/// <summary>Counts down on the UI thread: OnTick every interval, OnFinish at the end.</summary>
	public abstract class CountDownTimer : Java.Lang.Object
	{
		readonly long millisInFuture;
		readonly long countDownInterval;
		long stopAt;
		int generation;

		protected CountDownTimer (long millisInFuture, long countDownInterval)
		{
			this.millisInFuture = millisInFuture;
			this.countDownInterval = countDownInterval;
		}

		public abstract void OnTick (long millisUntilFinished);

		public abstract void OnFinish ();

		public CountDownTimer Start ()
		{
			int gen = ++generation;
			if (millisInFuture <= 0) {
				Looper.MainLooper.Enqueue (() => { if (gen == generation) OnFinish (); }, 0, this);
				return this;
			}
			stopAt = Looper.UptimeMillis + millisInFuture;
			Looper.MainLooper.Enqueue (() => Step (gen), 0, this);
			return this;
		}

		void Step (int gen)
		{
			if (gen != generation)
				return;
			long left = stopAt - Looper.UptimeMillis;
			if (left <= 0) {
				generation++;
				OnFinish ();
				return;
			}
			OnTick (left);
			if (gen != generation)
				return;
			long delay = Math.Min (left, countDownInterval);
			Looper.MainLooper.Enqueue (() => Step (gen), Math.Max (1, delay), this);
		}

		public void Cancel ()
		{
			generation++;
			Looper.MainLooper.RemoveWhere ((t, a) => t == this);
		}
	}

	/// <summary>Storage paths, all under the data dir given to Android.App.Host.Start.</summary>
	public static class Environment
	{
		public const string MediaMounted = "mounted";
		public static string DirectoryPictures => "Pictures";
		public static string DirectoryDownloads => "Download";
		public static string DirectoryDocuments => "Documents";
		public static string DirectoryDcim => "DCIM";

		public static string ExternalStorageState => MediaMounted;

		public static Java.IO.File ExternalStorageDirectory => new Java.IO.File (Android.App.Host.ExternalStoragePath);

		public static Java.IO.File DataDirectory => new Java.IO.File (Android.App.Host.DataDir);

		public static Java.IO.File GetExternalStoragePublicDirectory (string type) => new Java.IO.File (System.IO.Path.Combine (Android.App.Host.ExternalStoragePath, type ?? ""));
	}

	public class Vibrator : Java.Lang.Object
	{
		public bool HasVibrator => true;

		/// <summary>Last vibration asked for (the device can print it).</summary>
		public long LastMillis { get; private set; }

		public void Vibrate (long milliseconds) => LastMillis = milliseconds;

		/// <summary>
		/// Records the number of pattern entries, not a duration, and ignores repeat.
		/// </summary>
		public void Vibrate (long [] pattern, int repeat) => LastMillis = pattern == null ? 0 : pattern.Length;

		public void Vibrate (VibrationEffect effect) => LastMillis = effect?.Millis ?? 0;

		public void Cancel () => LastMillis = 0;
	}

	public class VibrationEffect : Java.Lang.Object
	{
		public const int DefaultAmplitude = -1;
		internal long Millis;
		public static VibrationEffect CreateOneShot (long milliseconds, int amplitude) => new VibrationEffect { Millis = milliseconds };
	}

	public class PowerManager : Java.Lang.Object
	{
		public const int PartialWakeLock = 1;
		public const int ScreenDimWakeLock = 6;
		public const int ScreenBrightWakeLock = 10;
		public const int FullWakeLock = 26;

		public bool IsScreenOn => Android.App.Host.ScreenOn;
		public bool IsInteractive => Android.App.Host.ScreenOn;

		public WakeLock NewWakeLock (WakeLockFlags levelAndFlags, string tag) => new WakeLock ();
		public WakeLock NewWakeLock (int levelAndFlags, string tag) => new WakeLock ();

		public class WakeLock : Java.Lang.Object
		{
			public bool IsHeld { get; private set; }
			public void Acquire () => IsHeld = true;
			/// <summary>
			/// The timeout is ignored, so the lock stays held until Release, unlike Android, which
			/// releases it when the timeout ends.
			/// </summary>
			public void Acquire (long timeout) => IsHeld = true;
			public void Release () => IsHeld = false;
		}
	}

	[Flags]
	public enum WakeLockFlags
	{
		Partial = 1,
		ScreenDim = 6,
		ScreenBright = 10,
		Full = 26,
		AcquireCausesWakeup = 268435456,
		OnAfterRelease = 536870912,
	}

	public class StrictMode : Java.Lang.Object
	{
		public static void SetThreadPolicy (ThreadPolicy policy) { }
		public static void SetVmPolicy (VmPolicy policy) { }

		public sealed class ThreadPolicy : Java.Lang.Object
		{
			public sealed class Builder : Java.Lang.Object
			{
				public Builder PermitAll () => this;
				public ThreadPolicy Build () => new ThreadPolicy ();
			}
		}

		public sealed class VmPolicy : Java.Lang.Object
		{
			public sealed class Builder : Java.Lang.Object
			{
				public Builder DetectFileUriExposure () => this;
				public VmPolicy Build () => new VmPolicy ();
			}
		}
	}

	public class OperationCanceledException : Java.Lang.RuntimeException
	{
	}

	/// <summary>Background work with its result delivered on the UI thread.</summary>
	public abstract class AsyncTask : Java.Lang.Object
	{
		public enum Status { Pending, Running, Finished }

		volatile bool cancelled;

		public Status GetStatus () => status;

		Status status = Status.Pending;

		public bool IsCancelled => cancelled;

		protected abstract Java.Lang.Object DoInBackground (params Java.Lang.Object [] @params);

		protected virtual void OnPreExecute () { }

		protected virtual void OnPostExecute (Java.Lang.Object result) { }

		protected virtual void OnCancelled () { }

		/// <summary>
		/// mayInterruptIfRunning is ignored and the background thread is never interrupted, unlike
		/// Android, where true interrupts a running task.
		/// </summary>
		public bool Cancel (bool mayInterruptIfRunning)
		{
			if (status == Status.Finished)
				return false;
			cancelled = true;
			return true;
		}

		public AsyncTask Execute (params Java.Lang.Object [] @params)
		{
			if (status != Status.Pending)
				throw new Java.Lang.IllegalStateException ("Cannot execute task: the task is already running or has been executed.");
			status = Status.Running;
			OnPreExecute ();
			System.Threading.Tasks.Task.Run (() => {
				Java.Lang.Object result = null;
				Exception error = null;
				try {
					result = DoInBackground (@params);
				} catch (Exception e) {
					error = e;
				}
				Looper.MainLooper.Enqueue (() => {
					status = Status.Finished;
					if (error != null)
						throw error;
					if (cancelled)
						OnCancelled ();
					else
						OnPostExecute (result);
				}, 0, this);
			});
			return this;
		}
	}
}

namespace Android.OS.Storage
{
	public class StorageManager : Java.Lang.Object
	{
	}
}
