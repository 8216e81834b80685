// Stand-in for Mono.Android's Android.App namespace: Application, Activity (lifecycle driven by
// Android.App.Host), Dialog/AlertDialog/ProgressDialog (shown as overlays the device prints),
// notifications, PendingIntent, ActivityManager, DownloadManager, AlarmManager, and the manifest
// attributes ([Activity], [Application], [BroadcastReceiver], [IntentFilter], [MetaData], ...).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
	public enum Result
	{
		Canceled = 0,
		FirstUser = 1,
		Ok = -1,
	}

	public class Application : ContextWrapper
	{
		public Application () { }

		public Application (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		/// <summary>The application context (Android.App.Application.Context in Xamarin).</summary>
		public static Context Context => (Context) Host.Application ?? Host.FallbackContext;

		public virtual void OnCreate () { }

		public virtual void OnTerminate () { }

		public virtual void OnLowMemory () { }

		public virtual void OnTrimMemory (TrimMemory level) { }

		public virtual void OnConfigurationChanged (Android.Content.Res.Configuration newConfig) { }

		public static Application Current => Host.Application;

		public static Java.Lang.Object SynchronizationContext => null;

		readonly List<IActivityLifecycleCallbacks> lifecycleCallbacks = new List<IActivityLifecycleCallbacks> ();

		public void RegisterActivityLifecycleCallbacks (IActivityLifecycleCallbacks callback)
		{
			if (callback != null)
				lifecycleCallbacks.Add (callback);
		}

		public void UnregisterActivityLifecycleCallbacks (IActivityLifecycleCallbacks callback) => lifecycleCallbacks.Remove (callback);

		internal void Dispatch (Action<IActivityLifecycleCallbacks> a)
		{
			foreach (var c in lifecycleCallbacks.ToArray ())
				a (c);
		}

		public interface IActivityLifecycleCallbacks : IJavaObject, IDisposable
		{
			void OnActivityCreated (Activity activity, Bundle savedInstanceState);
			void OnActivityDestroyed (Activity activity);
			void OnActivityPaused (Activity activity);
			void OnActivityResumed (Activity activity);
			void OnActivitySaveInstanceState (Activity activity, Bundle outState);
			void OnActivityStarted (Activity activity);
			void OnActivityStopped (Activity activity);
		}
	}

	public enum FragmentTransit
	{
		Unset = -1,
		None = 0,
		EnterMask = 4096,
		ExitMask = 8192,
		FragmentOpen = 4097,
		FragmentFade = 4099,
		FragmentClose = 8194,
	}

	public enum TrimMemory
	{
		Complete = 80,
		Moderate = 60,
		Background = 40,
		UiHidden = 20,
		RunningCritical = 15,
		RunningLow = 10,
		RunningModerate = 5,
	}

	/// <summary>An activity: one screen. Host creates it from an Intent and moves it through its lifecycle.</summary>
	public class Activity : ContextWrapper
	{
		internal enum State { Initialized, Created, Started, Resumed, Paused, Stopped, Destroyed }

		internal State state = State.Initialized;
		internal Activity resultTo;
		internal object resultToWho;
		internal int requestCode = -1;
		internal Result resultCode = Result.Canceled;
		internal Intent resultData;
		Window window;
		bool finishing;
		bool hasFocus;

		public Activity () { }

		public Activity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public Intent Intent { get; set; }

		public virtual Window Window => window ?? (window = new Window (this));

		public Android.Views.IWindowManager WindowManager => Window.WindowManager;

		public virtual LayoutInflater LayoutInflater => LayoutInflater.From (this);

		public virtual MenuInflater MenuInflater => new MenuInflater (this);

		public Application Application => Host.Application;

		public bool IsFinishing => finishing;

		public bool IsDestroyed => state == State.Destroyed;

		/// <summary>
		/// Always false here. Android gives true while the activity is being destroyed to be
		/// recreated for a configuration change.
		/// </summary>
		public bool IsChangingConfigurations => false;

		public bool HasWindowFocus => hasFocus;

		public virtual View CurrentFocus => Window.CurrentFocus;

		public ComponentName ComponentName => new ComponentName (this, GetType ());

		public ComponentName CallingActivity => resultTo == null ? null : new ComponentName (this, resultTo.GetType ());

		public int TaskId => 1;

		public bool IsTaskRoot => Host.IsRoot (this);

		public string Title { get; set; }

		public Java.Lang.ICharSequence TitleFormatted => Title == null ? null : new Java.Lang.String (Title);

		public int RequestedOrientation { get; set; }

		/// <summary>
		/// Always null in this stub. Android gives the window's action bar when the theme has one.
		/// </summary>
		public ActionBar ActionBar => null;

		public Activity Parent => null;

		public virtual Android.App.FragmentManager FragmentManager => fragmentManager ?? (fragmentManager = new Android.App.FragmentManager ());

		Android.App.FragmentManager fragmentManager;

		public void SetTitle (int titleId) => Title = GetString (titleId);

		public virtual void SetContentView (int layoutResID) => Window.SetContentView (layoutResID);

		public virtual void SetContentView (View view) => Window.SetContentView (view);

		/// <summary>
		/// The params are ignored in this stub. Android lays the view out with them.
		/// </summary>
		public virtual void SetContentView (View view, ViewGroup.LayoutParams @params) => Window.SetContentView (view);

		public virtual void AddContentView (View view, ViewGroup.LayoutParams @params) => Window.AddContentView (view, @params);

		public virtual View FindViewById (int id) => Window.FindViewById (id);

		public T FindViewById<T> (int id) where T : View => Window.FindViewById<T> (id);

		public bool RequestWindowFeature (WindowFeatures featureId) => Window.RequestFeature (featureId);

		public void RunOnUiThread (Action action) => Looper.RunOnUi (action);

		public void RunOnUiThread (Java.Lang.IRunnable action) => Looper.RunOnUi (action.Run);

		public void SetResult (Result resultCode)
		{
			this.resultCode = resultCode;
			resultData = null;
		}

		public void SetResult (Result resultCode, Intent data)
		{
			this.resultCode = resultCode;
			resultData = data;
		}

		public virtual void Finish ()
		{
			if (finishing)
				return;
			finishing = true;
			Host.FinishActivity (this);
		}

		public virtual void FinishAffinity () => Host.FinishAll (this);

		public virtual void FinishAndRemoveTask () => Host.FinishAll (this);

		public void FinishActivity (int requestCode) => Host.FinishChild (this, requestCode);

		public bool MoveTaskToBack (bool nonRoot) => Host.MoveTaskToBack ();

		public virtual void Recreate () => Host.Recreate (this);

		public virtual void StartActivityForResult (Intent intent, int requestCode) => Host.StartActivity (this, intent, requestCode, null);

		/// <summary>
		/// The options are dropped here, as in StartActivity(intent, options). Android passes them
		/// on to the launch.
		/// </summary>
		public virtual void StartActivityForResult (Intent intent, int requestCode, Bundle options) => Host.StartActivity (this, intent, requestCode, null);

		public virtual void StartActivityForResult (Type activityType, int requestCode) => StartActivityForResult (new Intent (this, activityType), requestCode);

		public override void StartActivity (Intent intent) => Host.StartActivity (this, intent, -1, null);

		public override void StartActivity (Intent intent, Bundle options) => Host.StartActivity (this, intent, -1, null);

		/// <summary>
		/// This, InvalidateOptionsMenu, OpenOptionsMenu and ShowDialog do nothing in this stub. On
		/// Android, ShowDialog calls OnCreateDialog.
		/// </summary>
		public void OverridePendingTransition (int enterAnim, int exitAnim) { }

		public void RequestPermissions (string [] permissions, int requestCode) => Host.RequestPermissions (this, null, permissions, requestCode);

		public bool ShouldShowRequestPermissionRationale (string permission) => Host.ShouldShowRationale (permission);

		public void InvalidateOptionsMenu () { }

		public void OpenOptionsMenu () { }

		public void SetFinishOnTouchOutside (bool finish) { }

		public void RegisterForContextMenu (View view) { }

		public void ShowDialog (int id) { }

		internal void SetFocus (bool focus)
		{
			if (hasFocus == focus)
				return;
			hasFocus = focus;
			OnWindowFocusChanged (focus);
		}

		internal void DeliverResult (int requestCode, Result resultCode, Intent data) => OnActivityResult (requestCode, resultCode, data);

		internal void SetFinishing () => finishing = true;

		// Lifecycle callbacks.
		protected virtual void OnCreate (Bundle savedInstanceState) { }
		protected virtual void OnPostCreate (Bundle savedInstanceState) { }
		protected virtual void OnStart () { }
		protected virtual void OnRestart () { }
		protected virtual void OnResume () { }
		protected virtual void OnPostResume () { }
		protected virtual void OnPause () { }
		protected virtual void OnStop () { }
		protected virtual void OnDestroy () { }
		protected virtual void OnNewIntent (Intent intent) { }
		protected virtual void OnUserLeaveHint () { }
		protected virtual void OnSaveInstanceState (Bundle outState) { }
		protected virtual void OnRestoreInstanceState (Bundle savedInstanceState) { }
		protected virtual void OnActivityResult (int requestCode, Result resultCode, Intent data) { }
		protected virtual void OnTitleChanged (Java.Lang.ICharSequence title, Android.Graphics.Color color) { }
		public virtual void OnRequestPermissionsResult (int requestCode, string [] permissions, Permission [] grantResults) { }
		public virtual void OnWindowFocusChanged (bool hasFocus) { }
		public virtual void OnAttachedToWindow () { }
		public virtual void OnDetachedFromWindow () { }
		public virtual void OnContentChanged () { }
		public virtual void OnLowMemory () { }
		public virtual void OnTrimMemory (TrimMemory level) { }
		public virtual void OnConfigurationChanged (Android.Content.Res.Configuration newConfig) { }
		public virtual void OnUserInteraction () { }
		public virtual bool OnCreateOptionsMenu (IMenu menu) => false;
		public virtual bool OnPrepareOptionsMenu (IMenu menu) => true;
		public virtual bool OnOptionsItemSelected (IMenuItem item) => false;
		public virtual bool OnContextItemSelected (IMenuItem item) => false;
		public virtual bool OnTouchEvent (MotionEvent e) => false;
		public virtual bool DispatchTouchEvent (MotionEvent ev) => OnTouchEvent (ev);
		/// <summary>
		/// Always false here. Android hands the key to the window and then to OnKeyDown and
		/// OnKeyUp.
		/// </summary>
		public virtual bool DispatchKeyEvent (KeyEvent e) => false;
		public virtual bool OnKeyUp (Keycode keyCode, KeyEvent e) => false;
		public virtual bool OnKeyLongPress (Keycode keyCode, KeyEvent e) => false;

		/// <summary>
		/// Back calls OnBackPressed on key down in this stub. Android only starts tracking on key
		/// down and calls OnBackPressed from OnKeyUp.
		/// </summary>
		public virtual bool OnKeyDown (Keycode keyCode, KeyEvent e)
		{
			if (keyCode == Keycode.Back) {
				OnBackPressed ();
				return true;
			}
			return false;
		}

		public virtual void OnBackPressed ()
		{
			if (FragmentManagerBackPressed ())
				return;
			Finish ();
		}

		internal virtual bool FragmentManagerBackPressed () => false;

		// Called by Host; each runs the callback, then the app-wide lifecycle callbacks and fragments.
		internal virtual void PerformCreate (Bundle saved)
		{
			OnCreate (saved);
			state = State.Created;
			Host.Application?.Dispatch (c => c.OnActivityCreated (this, saved));
			OnPostCreate (saved);
		}

		internal virtual void PerformStart ()
		{
			OnStart ();
			state = State.Started;
			Host.Application?.Dispatch (c => c.OnActivityStarted (this));
		}

		internal void PerformRestart ()
		{
			OnRestart ();
			PerformStart ();
		}

		internal virtual void PerformResume ()
		{
			OnResume ();
			state = State.Resumed;
			Host.Application?.Dispatch (c => c.OnActivityResumed (this));
			OnPostResume ();
		}

		internal virtual void PerformPause ()
		{
			OnPause ();
			state = State.Paused;
			Host.Application?.Dispatch (c => c.OnActivityPaused (this));
		}

		internal virtual void PerformStop ()
		{
			OnStop ();
			state = State.Stopped;
			Host.Application?.Dispatch (c => c.OnActivityStopped (this));
		}

		internal virtual void PerformDestroy ()
		{
			OnDestroy ();
			state = State.Destroyed;
			Host.Application?.Dispatch (c => c.OnActivityDestroyed (this));
		}

		internal void PerformNewIntent (Intent intent) => OnNewIntent (intent);

		internal void PerformUserLeaveHint () => OnUserLeaveHint ();

		internal void PerformSaveInstanceState (Bundle outState) => OnSaveInstanceState (outState);

		internal void PerformRestoreInstanceState (Bundle saved) => OnRestoreInstanceState (saved);

		internal bool IsResumedState => state == State.Resumed;

		internal bool IsCreatedState => state >= State.Created && state < State.Destroyed;
	}

	/// <summary>A framework (non-support) fragment; the app attaches only support fragments, so this one only holds state.</summary>
	public class Fragment : Java.Lang.Object
	{
		public Fragment () { }

		public Fragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public Bundle Arguments { get; set; }

		public string Tag => null;

		public bool IsAdded => false;
	}

	/// <summary>The framework (non-support) fragment manager: the app uses only the support one; this holds nothing.</summary>
	public class FragmentManager : Java.Lang.Object
	{
		public int BackStackEntryCount => 0;
	}

	public class ActionBar : Java.Lang.Object
	{
		public bool IsShowing { get; private set; }
		public void Hide () => IsShowing = false;
		public void Show () => IsShowing = true;
	}

	/// <summary>
	/// A dialog window. Show() puts it on Host.Overlays (the device prints it and can press its
	/// buttons), Dismiss() takes it off.
	/// </summary>
	public class Dialog : Java.Lang.Object, IDialogInterface
	{
		readonly Context context;
		Window window;
		bool created;
		IDialogInterfaceOnDismissListener dismissListener;
		IDialogInterfaceOnCancelListener cancelListener;
		IDialogInterfaceOnShowListener showListener;
		IDialogInterfaceOnKeyListener keyListener;

		public Dialog (Context context) : this (context, 0) { }

		public Dialog (Context context, int themeResId)
		{
			this.context = context;
			ThemeResId = themeResId;
			OwnerActivity = context as Activity;
		}

		protected Dialog (Context context, bool cancelable, IDialogInterfaceOnCancelListener cancelListener) : this (context, 0)
		{
			Cancelable = cancelable;
			this.cancelListener = cancelListener;
		}

		public Dialog (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public int ThemeResId { get; }

		public Context Context => context;

		public Activity OwnerActivity { get; set; }

		public Window Window => window ?? (window = new Window (context));

		public LayoutInflater LayoutInflater => LayoutInflater.From (context);

		public bool IsShowing { get; private set; }

		/// <summary>Whether back (and Cancel) may close the dialog.</summary>
		public bool Cancelable { get; private set; } = true;

		public bool CanceledOnTouchOutside { get; private set; } = true;

		public event EventHandler DismissEvent;
		public event EventHandler CancelEvent;
		public event EventHandler ShowEvent;
		public event EventHandler<DialogKeyEventArgs> KeyPress;

		public virtual void SetContentView (int layoutResID) => Window.SetContentView (layoutResID);

		public virtual void SetContentView (View view) => Window.SetContentView (view);

		public virtual void SetContentView (View view, ViewGroup.LayoutParams @params) => Window.SetContentView (view);

		public virtual void AddContentView (View view, ViewGroup.LayoutParams @params) => Window.AddContentView (view, @params);

		public View FindViewById (int id) => Window.FindViewById (id);

		public T FindViewById<T> (int id) where T : View => Window.FindViewById<T> (id);

		public bool RequestWindowFeature (int featureId) => Window.RequestFeature ((WindowFeatures) featureId);

		public bool RequestWindowFeature (WindowFeatures featureId) => Window.RequestFeature (featureId);

		public virtual void SetTitle (int titleId) => SetTitle (context.GetString (titleId));

		public virtual void SetTitle (string title) => TitleText = title;

		public virtual void SetTitle (Java.Lang.ICharSequence title) => SetTitle (title?.ToString ());

		/// <summary>The title as set (the device prints it).</summary>
		public string TitleText { get; protected set; }

		public void SetCancelable (bool flag) => Cancelable = flag;

		public void SetCanceledOnTouchOutside (bool cancel)
		{
			if (cancel)
				Cancelable = true;
			CanceledOnTouchOutside = cancel;
		}

		public void SetOnDismissListener (IDialogInterfaceOnDismissListener listener) => dismissListener = listener;

		public void SetOnCancelListener (IDialogInterfaceOnCancelListener listener) => cancelListener = listener;

		public void SetOnShowListener (IDialogInterfaceOnShowListener listener) => showListener = listener;

		public void SetOnKeyListener (IDialogInterfaceOnKeyListener listener) => keyListener = listener;

		public virtual void Show ()
		{
			if (IsShowing) {
				if (hidden) {
					hidden = false;
					Host.AddOverlay (this);
				}
				return;
			}
			hidden = false;
			if (!created) {
				created = true;
				OnCreate (null);
			}
			OnStart ();
			IsShowing = true;
			Host.AddOverlay (this);
			showListener?.OnShow (this);
			ShowEvent?.Invoke (this, EventArgs.Empty);
		}

		public void Create ()
		{
			if (!created) {
				created = true;
				OnCreate (null);
			}
		}

		bool hidden;

		/// <summary>Hides the window; the dialog stays "showing" (Show brings it back).</summary>
		public void Hide ()
		{
			if (!IsShowing)
				return;
			hidden = true;
			Host.RemoveOverlay (this);
		}

		/// <summary>
		/// Dismiss listeners and DismissEvent run before Dismiss returns in this stub. Android
		/// posts them to the main thread.
		/// </summary>
		public virtual void Dismiss ()
		{
			if (!IsShowing)
				return;
			IsShowing = false;
			Host.RemoveOverlay (this);
			OnStop ();
			dismissListener?.OnDismiss (this);
			DismissEvent?.Invoke (this, EventArgs.Empty);
		}

		/// <summary>
		/// Cancel listeners run synchronously here. Android posts them as a message.
		/// </summary>
		public void Cancel ()
		{
			if (!IsShowing)
				return;
			cancelListener?.OnCancel (this);
			CancelEvent?.Invoke (this, EventArgs.Empty);
			Dismiss ();
		}

		/// <summary>The device's back key while this dialog is on top.</summary>
		public bool PressBack ()
		{
			var ev = new KeyEvent (KeyEventActions.Down, Keycode.Back);
			if (keyListener != null && keyListener.OnKey (this, Keycode.Back, ev))
				return true;
			if (KeyPress != null) {
				var args = new DialogKeyEventArgs (false, Keycode.Back, ev);
				KeyPress (this, args);
				if (args.Handled)
					return true;
			}
			if (OnKeyDown (Keycode.Back, ev))
				return true;
			OnBackPressed ();
			return true;
		}

		public virtual void OnBackPressed ()
		{
			if (Cancelable)
				Cancel ();
		}

		protected virtual void OnCreate (Bundle savedInstanceState) { }
		protected virtual void OnStart () { }
		protected virtual void OnStop () { }
		public virtual void OnAttachedToWindow () { }
		public virtual void OnDetachedFromWindow () { }
		public virtual void OnWindowFocusChanged (bool hasFocus) { }
		public virtual bool OnTouchEvent (MotionEvent e) => false;
		public virtual bool DispatchTouchEvent (MotionEvent ev) => OnTouchEvent (ev);
		public virtual bool OnKeyDown (Keycode keyCode, KeyEvent e) => false;
		public virtual bool OnKeyUp (Keycode keyCode, KeyEvent e) => false;
		public virtual bool OnKeyLongPress (Keycode keyCode, KeyEvent e) => false;
		public virtual bool OnKeyMultiple (Keycode keyCode, int count, KeyEvent e) => false;
	}

	/// <summary>
	/// An alert: title, message, optional items or custom view and up to three buttons, built as
	/// real views (Android.Widget) so the device can print and press them.
	/// </summary>
	public class AlertDialog : Dialog
	{
		internal readonly Dictionary<int, Action> handlers = new Dictionary<int, Action> ();
		readonly Dictionary<int, string> buttonTexts = new Dictionary<int, string> ();
		readonly Dictionary<int, Android.Widget.Button> buttons = new Dictionary<int, Android.Widget.Button> ();
		View customView;
		string [] items;
		Action<int> itemHandler;
		int checkedItem = -1;
		bool built;

		protected AlertDialog (Context context) : base (context) { }

		protected AlertDialog (Context context, int themeResId) : base (context, themeResId) { }

		protected AlertDialog (Context context, bool cancelable, IDialogInterfaceOnCancelListener cancelListener) : base (context, cancelable, cancelListener) { }

		/// <summary>The message as set (the device prints it).</summary>
		public string MessageText { get; private set; }

		/// <summary>The list items, if the dialog shows a list.</summary>
		public IReadOnlyList<string> Items => items;

		/// <summary>The custom view set with SetView, if any.</summary>
		public View CustomView => customView;

		public void SetMessage (string message)
		{
			MessageText = message;
			if (built)
				messageView.Text = message;
		}

		public void SetMessage (Java.Lang.ICharSequence message) => SetMessage (message?.ToString ());

		public override void SetTitle (string title)
		{
			base.SetTitle (title);
			if (built)
				titleView.Text = title;
		}

		/// <summary>
		/// Icons are dropped here and in the Builder. Android shows them.
		/// </summary>
		public void SetIcon (int iconId) { }

		public void SetIcon (Android.Graphics.Drawables.Drawable icon) { }

		public void SetView (View view) => customView = view;

		public void SetView (int layoutResId) => customView = LayoutInflater.From (Context).Inflate (layoutResId, null);

		public void SetView (View view, int left, int top, int right, int bottom) => customView = view;

		public void SetButton (int whichButton, string text, EventHandler<DialogClickEventArgs> handler) => SetButtonAction (whichButton, text, handler == null ? (Action) null : () => handler (this, new DialogClickEventArgs (whichButton)));

		public void SetButton (int whichButton, string text, IDialogInterfaceOnClickListener listener) => SetButtonAction (whichButton, text, listener == null ? (Action) null : () => listener.OnClick (this, whichButton));

		public void SetButton (string text, EventHandler<DialogClickEventArgs> handler) => SetButton (DialogInterface.ButtonPositive, text, handler);

		public void SetButton2 (string text, EventHandler<DialogClickEventArgs> handler) => SetButton (DialogInterface.ButtonNegative, text, handler);

		public void SetButton3 (string text, EventHandler<DialogClickEventArgs> handler) => SetButton (DialogInterface.ButtonNeutral, text, handler);

		internal void SetButtonAction (int which, string text, Action action)
		{
			buttonTexts [which] = text;
			handlers [which] = action;
			if (built && buttons.TryGetValue (which, out var b)) {
				b.Text = text;
				b.Visibility = string.IsNullOrEmpty (text) ? ViewStates.Gone : ViewStates.Visible;
			}
		}

		internal void SetItemsAction (string [] items, int checkedItem, Action<int> handler)
		{
			this.items = items;
			this.checkedItem = checkedItem;
			itemHandler = handler;
		}

		/// <summary>The button's view (after the dialog was shown or created), or null.</summary>
		public Android.Widget.Button GetButton (int whichButton)
		{
			Create ();
			return buttons.TryGetValue (whichButton, out var b) ? b : null;
		}

		public Android.Widget.ListView ListView => listView;

		/// <summary>Presses a button (DialogInterface.ButtonPositive/Negative/Neutral) as a tap would.</summary>
		public bool PerformButton (int which)
		{
			var b = GetButton (which);
			if (b == null || b.Visibility != ViewStates.Visible)
				return false;
			return b.PerformClick ();
		}

		/// <summary>Picks list item <paramref name="index"/> as a tap would.</summary>
		public bool PerformItem (int index)
		{
			if (items == null || index < 0 || index >= items.Length)
				return false;
			checkedItem = index;
			itemHandler?.Invoke (index);
			if (checkedItem >= 0 && !singleChoice)
				Dismiss ();
			return true;
		}

		// Framework ids of the alert's list and buttons (android.R.id.list, button1..3).
		public const int ListId = 0x0102000a, Button1Id = 0x01020019, Button2Id = 0x0102001a, Button3Id = 0x0102001b;

		internal bool singleChoice;
		Android.Widget.TextView titleView, messageView;
		Android.Widget.ListView listView;

		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			var ctx = Context;
			var root = new Android.Widget.LinearLayout (ctx) { Orientation = Android.Widget.Orientation.Vertical };
			titleView = new Android.Widget.TextView (ctx) { Id = Android.Resource.Id.Title, Text = TitleText };
			if (string.IsNullOrEmpty (TitleText))
				titleView.Visibility = ViewStates.Gone;
			root.AddView (titleView);
			messageView = new Android.Widget.TextView (ctx) { Id = Android.Resource.Id.Message, Text = MessageText };
			if (string.IsNullOrEmpty (MessageText))
				messageView.Visibility = ViewStates.Gone;
			root.AddView (messageView);
			if (items != null) {
				listView = new Android.Widget.ListView (ctx) { Id = ListId };
				listView.Adapter = new Android.Widget.ArrayAdapter<string> (ctx, singleChoice ? Android.Resource.Layout.SimpleListItemSingleChoice : Android.Resource.Layout.SimpleListItem1, items);
				listView.ItemClick += (s, e) => PerformItem (e.Position);
				root.AddView (listView);
			}
			if (customView != null) {
				if (customView.Parent is ViewGroup old)
					old.RemoveView (customView);
				root.AddView (customView);
			}
			foreach (var which in new [] { DialogInterface.ButtonNegative, DialogInterface.ButtonNeutral, DialogInterface.ButtonPositive }) {
				int w = which;
				var b = new Android.Widget.Button (ctx) {
					Id = w == DialogInterface.ButtonPositive ? Button1Id : w == DialogInterface.ButtonNegative ? Button2Id : Button3Id,
				};
				buttonTexts.TryGetValue (w, out var text);
				b.Text = text;
				b.Visibility = string.IsNullOrEmpty (text) ? ViewStates.Gone : ViewStates.Visible;
				b.Click += (s, e) => {
					handlers.TryGetValue (w, out var h);
					h?.Invoke ();
					Dismiss ();
				};
				buttons [w] = b;
				root.AddView (b);
			}
			Window.SetContentView (root);
			built = true;
		}

		public class Builder : Java.Lang.Object
		{
			readonly Context context;
			readonly int theme;
			string title, message;
			View view;
			int viewLayout;
			bool cancelable = true;
			readonly List<(int which, string text, Action<AlertDialog> action)> buttons = new List<(int, string, Action<AlertDialog>)> ();
			string [] items;
			int checkedItem = -1;
			bool singleChoice;
			Action<AlertDialog, int> itemAction;
			IDialogInterfaceOnDismissListener dismissListener;
			IDialogInterfaceOnCancelListener cancelListener;
			IDialogInterfaceOnKeyListener keyListener;
			EventHandler dismissHandler, cancelHandler;

			public Builder (Context context) : this (context, 0) { }

			public Builder (Context context, int themeResId)
			{
				this.context = context;
				theme = themeResId;
			}

			public Context Context => context;

			public Builder SetTitle (string title) { this.title = title; return this; }
			public Builder SetTitle (int titleId) => SetTitle (context.GetString (titleId));
			public Builder SetTitle (Java.Lang.ICharSequence title) => SetTitle (title?.ToString ());
			public Builder SetMessage (string message) { this.message = message; return this; }
			public Builder SetMessage (int messageId) => SetMessage (context.GetString (messageId));
			public Builder SetMessage (Java.Lang.ICharSequence message) => SetMessage (message?.ToString ());
			public Builder SetIcon (int iconId) => this;
			public Builder SetIcon (Android.Graphics.Drawables.Drawable icon) => this;
			public Builder SetView (View view) { this.view = view; viewLayout = 0; return this; }
			public Builder SetView (int layoutResId) { viewLayout = layoutResId; view = null; return this; }
			public Builder SetCustomTitle (View customTitleView) => this;
			public Builder SetCancelable (bool cancelable) { this.cancelable = cancelable; return this; }
			public Builder SetOnDismissListener (IDialogInterfaceOnDismissListener l) { dismissListener = l; return this; }
			public Builder SetOnCancelListener (IDialogInterfaceOnCancelListener l) { cancelListener = l; return this; }
			public Builder SetOnKeyListener (IDialogInterfaceOnKeyListener l) { keyListener = l; return this; }
			public Builder SetOnDismissListener (EventHandler h) { dismissHandler = h; return this; }
			public Builder SetOnCancelListener (EventHandler h) { cancelHandler = h; return this; }

			Builder Button (int which, string text, Action<AlertDialog> action)
			{
				buttons.RemoveAll (b => b.which == which);
				buttons.Add ((which, text, action));
				return this;
			}

			static Action<AlertDialog> Of (int which, EventHandler<DialogClickEventArgs> h) => h == null ? (Action<AlertDialog>) null : d => h (d, new DialogClickEventArgs (which));
			static Action<AlertDialog> Of (int which, IDialogInterfaceOnClickListener l) => l == null ? (Action<AlertDialog>) null : d => l.OnClick (d, which);

			public Builder SetPositiveButton (string text, EventHandler<DialogClickEventArgs> handler) => Button (DialogInterface.ButtonPositive, text, Of (DialogInterface.ButtonPositive, handler));
			public Builder SetPositiveButton (int textId, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton (context.GetString (textId), handler);
			public Builder SetPositiveButton (string text, IDialogInterfaceOnClickListener listener) => Button (DialogInterface.ButtonPositive, text, Of (DialogInterface.ButtonPositive, listener));
			public Builder SetPositiveButton (int textId, IDialogInterfaceOnClickListener listener) => SetPositiveButton (context.GetString (textId), listener);
			public Builder SetPositiveButton (Java.Lang.ICharSequence text, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton (text?.ToString (), handler);
			public Builder SetNegativeButton (string text, EventHandler<DialogClickEventArgs> handler) => Button (DialogInterface.ButtonNegative, text, Of (DialogInterface.ButtonNegative, handler));
			public Builder SetNegativeButton (int textId, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton (context.GetString (textId), handler);
			public Builder SetNegativeButton (string text, IDialogInterfaceOnClickListener listener) => Button (DialogInterface.ButtonNegative, text, Of (DialogInterface.ButtonNegative, listener));
			public Builder SetNegativeButton (int textId, IDialogInterfaceOnClickListener listener) => SetNegativeButton (context.GetString (textId), listener);
			public Builder SetNegativeButton (Java.Lang.ICharSequence text, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton (text?.ToString (), handler);
			public Builder SetNeutralButton (string text, EventHandler<DialogClickEventArgs> handler) => Button (DialogInterface.ButtonNeutral, text, Of (DialogInterface.ButtonNeutral, handler));
			public Builder SetNeutralButton (int textId, EventHandler<DialogClickEventArgs> handler) => SetNeutralButton (context.GetString (textId), handler);
			public Builder SetNeutralButton (string text, IDialogInterfaceOnClickListener listener) => Button (DialogInterface.ButtonNeutral, text, Of (DialogInterface.ButtonNeutral, listener));

			public Builder SetItems (string [] items, EventHandler<DialogClickEventArgs> handler)
			{
				this.items = items;
				singleChoice = false;
				itemAction = handler == null ? (Action<AlertDialog, int>) null : (d, i) => handler (d, new DialogClickEventArgs (i));
				return this;
			}

			public Builder SetItems (string [] items, IDialogInterfaceOnClickListener listener)
			{
				this.items = items;
				singleChoice = false;
				itemAction = listener == null ? (Action<AlertDialog, int>) null : (d, i) => listener.OnClick (d, i);
				return this;
			}

			public Builder SetItems (Java.Lang.ICharSequence [] items, EventHandler<DialogClickEventArgs> handler) => SetItems (items?.Select (i => i?.ToString ()).ToArray (), handler);

			public Builder SetItems (int itemsId, EventHandler<DialogClickEventArgs> handler) => SetItems (context.Resources.GetStringArray (itemsId), handler);

			public Builder SetSingleChoiceItems (string [] items, int checkedItem, EventHandler<DialogClickEventArgs> handler)
			{
				this.items = items;
				this.checkedItem = checkedItem;
				singleChoice = true;
				itemAction = handler == null ? (Action<AlertDialog, int>) null : (d, i) => handler (d, new DialogClickEventArgs (i));
				return this;
			}

			public Builder SetSingleChoiceItems (string [] items, int checkedItem, IDialogInterfaceOnClickListener listener)
			{
				this.items = items;
				this.checkedItem = checkedItem;
				singleChoice = true;
				itemAction = listener == null ? (Action<AlertDialog, int>) null : (d, i) => listener.OnClick (d, i);
				return this;
			}

			protected virtual AlertDialog NewDialog () => new AlertDialog (context, theme);

			public AlertDialog Create ()
			{
				var d = NewDialog ();
				Apply (d);
				return d;
			}

			internal void Apply (AlertDialog d)
			{
				if (title != null)
					d.SetTitle (title);
				if (message != null)
					d.SetMessage (message);
				if (view != null)
					d.SetView (view);
				else if (viewLayout != 0)
					d.SetView (viewLayout);
				d.SetCancelable (cancelable);
				foreach (var b in buttons) {
					var action = b.action;
					d.SetButtonAction (b.which, b.text, action == null ? (Action) null : () => action (d));
				}
				if (items != null) {
					var ia = itemAction;
					d.SetItemsAction (items, checkedItem, ia == null ? (Action<int>) null : i => ia (d, i));
					d.singleChoice = singleChoice;
				}
				if (dismissListener != null)
					d.SetOnDismissListener (dismissListener);
				if (cancelListener != null)
					d.SetOnCancelListener (cancelListener);
				if (keyListener != null)
					d.SetOnKeyListener (keyListener);
				if (dismissHandler != null)
					d.DismissEvent += dismissHandler;
				if (cancelHandler != null)
					d.CancelEvent += cancelHandler;
			}

			public AlertDialog Show ()
			{
				var d = Create ();
				d.Show ();
				return d;
			}
		}
	}

	/// <summary>
	/// The progress fields are only stored, and no progress bar is built, unlike Android's
	/// ProgressDialog.
	/// </summary>
	public class ProgressDialog : AlertDialog
	{
		public const int StyleSpinner = 0;
		public const int StyleHorizontal = 1;

		public ProgressDialog (Context context) : base (context) { }

		public ProgressDialog (Context context, int theme) : base (context, theme) { }

		public bool Indeterminate { get; set; } = true;
		public int Max { get; set; } = 100;
		public int Progress { get; set; }
		public ProgressDialogStyle Style { get; private set; }

		public void SetProgressStyle (ProgressDialogStyle style) => Style = style;
		public void SetProgressStyle (int style) => Style = (ProgressDialogStyle) style;
		public void SetIndeterminate (bool indeterminate) => Indeterminate = indeterminate;
		public void SetMax (int max) => Max = max;
		public void SetProgress (int value) => Progress = value;
		public void IncrementProgressBy (int diff) => Progress += diff;

		public static ProgressDialog Show (Context context, string title, string message) => Show (context, title, message, true, false);

		public static ProgressDialog Show (Context context, string title, string message, bool indeterminate) => Show (context, title, message, indeterminate, false);

		public static ProgressDialog Show (Context context, string title, string message, bool indeterminate, bool cancelable)
		{
			var d = new ProgressDialog (context);
			d.SetTitle (title);
			d.SetMessage (message);
			d.Indeterminate = indeterminate;
			d.SetCancelable (cancelable);
			d.Show ();
			return d;
		}

		public static ProgressDialog Show (Context context, Java.Lang.ICharSequence title, Java.Lang.ICharSequence message) => Show (context, title?.ToString (), message?.ToString ());
	}

	public enum ProgressDialogStyle
	{
		Spinner = 0,
		Horizontal = 1,
	}

	public class DatePickerDialog : AlertDialog
	{
		public DatePickerDialog (Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : this (context, 0, callBack, year, monthOfYear, dayOfMonth) { }

		public DatePickerDialog (Context context, int themeResId, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base (context, themeResId)
		{
			Year = year;
			Month = monthOfYear;
			Day = dayOfMonth;
			DateSet = callBack;
			// OK reports Year, Month and Day as last set through UpdateDate, not what DatePicker
			// holds. Android reads the picker when OK is pressed.
			SetButtonAction (DialogInterface.ButtonPositive, "OK", () => DateSet?.Invoke (this, new DateSetEventArgs (Year, Month, Day)));
			picker = new Android.Widget.DatePicker (context);
			picker.UpdateDate (year, monthOfYear, dayOfMonth);
			SetButtonAction (DialogInterface.ButtonNegative, "Cancel", null);
		}

		public int Year { get; private set; }
		public int Month { get; private set; }
		public int Day { get; private set; }

		event EventHandler<DateSetEventArgs> DateSet;

		readonly Android.Widget.DatePicker picker;

		/// <summary>The dialog's picker (its MinDate/MaxDate bound what the person can pick).</summary>
		public Android.Widget.DatePicker DatePicker => picker;

		/// <summary>The date the person picks (the device sets it before pressing OK).</summary>
		public void UpdateDate (int year, int month, int dayOfMonth)
		{
			Year = year;
			Month = month;
			Day = dayOfMonth;
			picker.UpdateDate (year, month, dayOfMonth);
		}

		public class DateSetEventArgs : EventArgs
		{
			public DateSetEventArgs (int year, int monthOfYear, int dayOfMonth)
			{
				Year = year;
				MonthOfYear = monthOfYear;
				DayOfMonth = dayOfMonth;
			}

			public int Year { get; }
			public int MonthOfYear { get; }
			public int DayOfMonth { get; }
			public DateTime Date => new DateTime (Year, MonthOfYear + 1, DayOfMonth);
		}
	}

	public enum NotificationImportance
	{
		Unspecified = -1000,
		None = 0,
		Min = 1,
		Low = 2,
		Default = 3,
		High = 4,
		Max = 5,
	}

	public enum NotificationPriority
	{
		Min = -2,
		Low = -1,
		Default = 0,
		High = 1,
		Max = 2,
	}

	[Flags]
	public enum NotificationDefaults
	{
		All = -1,
		Sound = 1,
		Vibrate = 2,
		Lights = 4,
	}

	[Flags]
	public enum NotificationFlags
	{
		ShowLights = 1,
		OngoingEvent = 2,
		Insistent = 4,
		OnlyAlertOnce = 8,
		AutoCancel = 16,
		NoClear = 32,
		ForegroundService = 64,
	}

	/// <summary>A posted notification (the device can print and open it: its ContentIntent).</summary>
	public class Notification : Java.Lang.Object
	{
		public string ContentTitle { get; internal set; }
		public string ContentText { get; internal set; }
		public string ChannelId { get; internal set; }
		public int SmallIcon { get; internal set; }
		public PendingIntent ContentIntent { get; set; }
		public NotificationFlags Flags { get; set; }
		public NotificationDefaults Defaults { get; set; }
		public int Priority { get; set; }
		public int Color { get; set; }
		public long When { get; set; }

		public override string ToString () => "Notification(" + ContentTitle + ": " + ContentText + ")";

		public class Builder : Java.Lang.Object
		{
			readonly Context context;
			readonly Notification n = new Notification ();

			public Builder (Context context) { this.context = context; }
			public Builder (Context context, string channelId) { this.context = context; n.ChannelId = channelId; }

			public Builder SetContentTitle (string title) { n.ContentTitle = title; return this; }
			public Builder SetContentTitle (Java.Lang.ICharSequence title) => SetContentTitle (title?.ToString ());
			public Builder SetContentText (string text) { n.ContentText = text; return this; }
			public Builder SetContentText (Java.Lang.ICharSequence text) => SetContentText (text?.ToString ());
			public Builder SetSmallIcon (int icon) { n.SmallIcon = icon; return this; }
			/// <summary>
			/// The large icon, sound, vibration, style, ticker and ShowWhen are ignored in this
			/// stub. Android applies them to the notification.
			/// </summary>
			public Builder SetLargeIcon (Android.Graphics.Bitmap icon) => this;
			public Builder SetAutoCancel (bool autoCancel) { if (autoCancel) n.Flags |= NotificationFlags.AutoCancel; else n.Flags &= ~NotificationFlags.AutoCancel; return this; }
			public Builder SetContentIntent (PendingIntent intent) { n.ContentIntent = intent; return this; }
			public Builder SetDefaults (NotificationDefaults defaults) { n.Defaults = defaults; return this; }
			public Builder SetDefaults (int defaults) { n.Defaults = (NotificationDefaults) defaults; return this; }
			public Builder SetPriority (int priority) { n.Priority = priority; return this; }
			public Builder SetColor (int color) { n.Color = color; return this; }
			public Builder SetChannelId (string channelId) { n.ChannelId = channelId; return this; }
			public Builder SetWhen (long when) { n.When = when; return this; }
			public Builder SetShowWhen (bool show) => this;
			/// <summary>
			/// False leaves OngoingEvent set in this stub. Android clears it.
			/// </summary>
			public Builder SetOngoing (bool ongoing) { if (ongoing) n.Flags |= NotificationFlags.OngoingEvent; return this; }
			public Builder SetSound (Android.Net.Uri sound) => this;
			public Builder SetVibrate (long [] pattern) => this;
			public Builder SetStyle (Style style) => this;
			public Builder SetTicker (string text) => this;
			/// <summary>
			/// Build hands back the same Notification on every call, so later setter calls change
			/// one already posted. Android builds a new one each time.
			/// </summary>
			public Notification Build () => n;
		}

		public abstract class Style : Java.Lang.Object { }

		public class BigTextStyle : Style
		{
			public BigTextStyle BigText (string text) => this;
			public BigTextStyle SetBigContentTitle (string title) => this;
		}
	}

	public class NotificationChannel : Java.Lang.Object
	{
		public NotificationChannel (string id, string name, NotificationImportance importance)
		{
			Id = id;
			Name = name;
			Importance = importance;
		}

		public NotificationChannel (string id, Java.Lang.ICharSequence name, NotificationImportance importance) : this (id, name?.ToString (), importance) { }

		public string Id { get; }
		public string Name { get; }
		public NotificationImportance Importance { get; set; }
		public string Description { get; set; }
		public void EnableLights (bool lights) { }
		public void EnableVibration (bool vibration) { }
		public void SetShowBadge (bool showBadge) { }
		public void SetSound (Android.Net.Uri sound, Java.Lang.Object audioAttributes) { }
		public int LightColor { get; set; }
		/// <summary>
		/// Always null in this stub, even after SetVibrationPattern. Android returns the pattern
		/// that was set.
		/// </summary>
		public long [] GetVibrationPattern () => null;
		public void SetVibrationPattern (long [] pattern) { }
	}

	/// <summary>The notification shade: Host.Notifications holds what was posted.</summary>
	public class NotificationManager : Java.Lang.Object
	{
		internal static readonly NotificationManager Instance = new NotificationManager ();

		readonly Dictionary<string, NotificationChannel> channels = new Dictionary<string, NotificationChannel> ();

		public void Notify (int id, Notification notification) => Host.PostNotification (null, id, notification);

		public void Notify (string tag, int id, Notification notification) => Host.PostNotification (tag, id, notification);

		public void Cancel (int id) => Host.CancelNotification (null, id);

		public void Cancel (string tag, int id) => Host.CancelNotification (tag, id);

		public void CancelAll () => Host.CancelNotification (null, null);

		/// <summary>
		/// An existing id is replaced whole here. Android keeps most settings of a channel already
		/// created.
		/// </summary>
		public void CreateNotificationChannel (NotificationChannel channel)
		{
			lock (channels)
				channels [channel.Id] = channel;
		}

		public NotificationChannel GetNotificationChannel (string channelId)
		{
			lock (channels)
				return channels.TryGetValue (channelId, out var c) ? c : null;
		}

		public bool AreNotificationsEnabled () => true;
	}

	[Flags]
	public enum PendingIntentFlags
	{
		OneShot = 1073741824,
		NoCreate = 536870912,
		CancelCurrent = 268435456,
		UpdateCurrent = 134217728,
		Immutable = 67108864,
		Mutable = 33554432,
	}

	/// <summary>An intent to be sent later (a notification tap): Send() starts or broadcasts it.</summary>
	public sealed class PendingIntent : Java.Lang.Object
	{
		internal enum Kind { Activity, Broadcast, Service }

		readonly Context context;
		readonly Kind kind;

		PendingIntent (Context context, Kind kind, int requestCode, Intent intent)
		{
			this.context = context;
			this.kind = kind;
			RequestCode = requestCode;
			Intent = intent;
		}

		public int RequestCode { get; }

		public Intent Intent { get; }

		public string CreatorPackage => Host.PackageName;

		/// <summary>
		/// Flags are ignored and every call gives a new object, so NoCreate never yields null and
		/// UpdateCurrent or CancelCurrent change nothing. Android matches an existing PendingIntent
		/// by request code and intent.
		/// </summary>
		public static PendingIntent GetActivity (Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent (context, Kind.Activity, requestCode, intent);

		public static PendingIntent GetActivity (Context context, int requestCode, Intent intent, PendingIntentFlags flags, Bundle options) => GetActivity (context, requestCode, intent, flags);

		public static PendingIntent GetBroadcast (Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent (context, Kind.Broadcast, requestCode, intent);

		public static PendingIntent GetService (Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent (context, Kind.Service, requestCode, intent);

		public void Send ()
		{
			var i = new Intent (Intent);
			switch (kind) {
			case Kind.Activity:
				i.AddFlags (ActivityFlags.NewTask);
				Host.StartActivity (context, i, -1, null);
				break;
			case Kind.Broadcast:
				Host.Broadcast (i);
				break;
			case Kind.Service:
				Host.StartService (context, i);
				break;
			}
		}

		/// <summary>
		/// Does nothing here. Android makes the PendingIntent unusable.
		/// </summary>
		public void Cancel () { }

		public IntentSender IntentSender => new IntentSender (this);

		public sealed class CanceledException : Java.Lang.Exception
		{
		}
	}

	public class IntentSender : Java.Lang.Object
	{
		internal IntentSender (PendingIntent pi)
		{
			PendingIntent = pi;
		}

		internal PendingIntent PendingIntent { get; }

		public class SendIntentException : Java.Lang.Exception { }
	}

	public class ActivityManager : Java.Lang.Object
	{
		internal static readonly ActivityManager Instance = new ActivityManager ();

		public void GetMemoryInfo (MemoryInfo outInfo)
		{
			// These figures are fixed or taken from the managed heap, not from device memory as on
			// Android. TotalMem is always 4 GiB (4 × 1024³ bytes), and AvailMem is that minus
			// GC.GetTotalMemory.
			outInfo.TotalMem = 4L * 1024 * 1024 * 1024;
			outInfo.AvailMem = Math.Max (0, outInfo.TotalMem - GC.GetTotalMemory (false));
			outInfo.Threshold = 128L * 1024 * 1024;
			outInfo.LowMemory = outInfo.AvailMem < outInfo.Threshold;
		}

		public int MemoryClass => 256;

		public int LargeMemoryClass => 512;

		/// <summary>The tasks, top first: the home screen's when the app was sent to the back, then the app's own (its activities).</summary>
		public IList<RunningTaskInfo> GetRunningTasks (int maxNum)
		{
			var stack = Host.Activities;
			var r = new List<RunningTaskInfo> ();
			if (Host.Background && maxNum > 0) {
				var home = new ComponentName ("com.android.launcher3", "com.android.launcher3.Launcher");
				r.Add (new RunningTaskInfo { TopActivity = home, BaseActivity = home, NumActivities = 1 });
				maxNum--;
			}
			if (stack.Count > 0 && maxNum > 0)
				r.Add (new RunningTaskInfo {
					TopActivity = stack [stack.Count - 1].ComponentName,
					BaseActivity = stack [0].ComponentName,
					NumActivities = stack.Count,
				});
			return r;
		}

		public IList<RunningAppProcessInfo> RunningAppProcesses => new List<RunningAppProcessInfo> {
			new RunningAppProcessInfo { ProcessName = Host.PackageName, Importance = !Host.Background && Host.ForegroundActivity != null && Host.ForegroundActivity.IsResumedState ? Importance.Foreground : Importance.Background },
		};

		public bool IsLowRamDevice => false;

		public class MemoryInfo : Java.Lang.Object
		{
			public long AvailMem;
			public long TotalMem;
			public long Threshold;
			public bool LowMemory;
		}

		public class RunningTaskInfo : Java.Lang.Object
		{
			public ComponentName TopActivity;
			public ComponentName BaseActivity;
			public int NumActivities;
			public int NumRunning => NumActivities;
			public int Id => 1;
		}

		public class RunningAppProcessInfo : Java.Lang.Object
		{
			public string ProcessName;
			public Importance Importance;
			public int Pid => System.Environment.ProcessId;
		}

		public enum Importance
		{
			Foreground = 100,
			Visible = 200,
			Service = 300,
			Background = 400,
			Empty = 500,
			Gone = 1000,
		}
	}

	public enum DownloadVisibility
	{
		Visible = 0,
		VisibleNotifyCompleted = 1,
		Hidden = 2,
		VisibleNotifyOnlyCompletion = 3,
	}

	[Flags]
	public enum DownloadStatus
	{
		Pending = 1,
		Running = 2,
		Paused = 4,
		Successful = 8,
		Failed = 16,
	}

	/// <summary>
	/// The download service. This device reaches only the stand-in servers on the loopback
	/// address: a download from there is fetched (progress, then Successful and the
	/// DOWNLOAD_COMPLETE broadcast); any other host waits for a network it never gets
	/// (Paused, waiting for network), as a device without a connection does.
	/// </summary>
	public class DownloadManager : Java.Lang.Object
	{
		public const string ActionDownloadComplete = "android.intent.action.DOWNLOAD_COMPLETE";
		public const string ActionNotificationClicked = "android.intent.action.DOWNLOAD_NOTIFICATION_CLICKED";
		public const string ExtraDownloadId = "extra_download_id";
		public const string ColumnId = "_id";
		public const string ColumnStatus = "status";
		public const string ColumnReason = "reason";
		public const string ColumnTotalSize = "total_size";
		public const string ColumnBytesDownloadedSoFar = "bytes_so_far";
		public const string ColumnLocalUri = "local_uri";
		public const string ColumnUri = "uri";
		public const string ColumnTitle = "title";
		public const int PausedWaitingForNetwork = 2;
		public const int ErrorHttpDataError = 1004;
		public const int ErrorFileError = 1001;

		internal static readonly DownloadManager Instance = new DownloadManager ();

		readonly List<Request> requests = new List<Request> ();

		public long Enqueue (Request request)
		{
			lock (requests) {
				requests.Add (request);
				request.Id = requests.Count;
			}
			Host.Log ("download enqueued: " + request.Uri);
			System.Threading.Tasks.Task.Run (() => Fetch (request));
			return request.Id;
		}

		static bool Loopback (Android.Net.Uri uri)
		{
			var host = uri?.Host;
			return host == "127.0.0.1" || host == "localhost" || host == "[::1]" || host == "::1";
		}

		async System.Threading.Tasks.Task Fetch (Request r)
		{
			if (!Loopback (r.Uri) || (r.Uri.Scheme != "http" && r.Uri.Scheme != "https")) {
				r.Set (DownloadStatus.Paused, PausedWaitingForNetwork);
				return;
			}
			var path = r.Destination?.Path ?? System.IO.Path.Combine (Host.ExternalStoragePath, "Download", r.Uri.LastPathSegment ?? ("download-" + r.Id));
			try {
				r.Set (DownloadStatus.Running, 0);
				System.IO.Directory.CreateDirectory (System.IO.Path.GetDirectoryName (path));
				using (var http = new System.Net.Http.HttpClient ())
				using (var response = await http.GetAsync (r.Uri.ToString (), System.Net.Http.HttpCompletionOption.ResponseHeadersRead)) {
					if (!response.IsSuccessStatusCode) {
						r.Set (DownloadStatus.Failed, (int) response.StatusCode);
					} else {
						r.Total = response.Content.Headers.ContentLength ?? -1;
						using (var input = await response.Content.ReadAsStreamAsync ())
						using (var output = System.IO.File.Create (path)) {
							var buffer = new byte [81920];
							int n;
							while ((n = await input.ReadAsync (buffer, 0, buffer.Length)) > 0) {
								await output.WriteAsync (buffer, 0, n);
								r.SoFar += n;
							}
						}
						if (r.Total < 0)
							r.Total = r.SoFar;
						r.LocalUri = Android.Net.Uri.FromFile (new Java.IO.File (path));
						r.Set (DownloadStatus.Successful, 0);
					}
				}
			} catch (System.IO.IOException) {
				r.Set (DownloadStatus.Failed, ErrorFileError);
			} catch (Exception) {
				r.Set (DownloadStatus.Failed, ErrorHttpDataError);
			}
			if (r.Removed)
				return;
			var done = new Android.Content.Intent (ActionDownloadComplete);
			done.PutExtra (ExtraDownloadId, r.Id);
			Host.Broadcast (done);
		}

		internal void Reset ()
		{
			lock (requests)
				requests.Clear ();
		}

		/// <summary>What the app asked to download (the device can print it).</summary>
		public IReadOnlyList<Request> Requests {
			get { lock (requests) return requests.ToArray (); }
		}

		/// <summary>
		/// Only the records go. Android also deletes the downloaded file.
		/// </summary>
		public int Remove (params long [] ids)
		{
			lock (requests) {
				foreach (var r in requests)
					if (ids.Contains (r.Id))
						r.Removed = true;
				return requests.RemoveAll (r => ids.Contains (r.Id));
			}
		}

		public Android.Database.ICursor InvokeQuery (Query query)
		{
			var rows = new List<object []> ();
			lock (requests)
				foreach (var r in requests)
					if (query.Ids == null || query.Ids.Contains (r.Id))
						lock (r)
							rows.Add (new object [] { r.Id, (int) r.Status, r.Reason, r.Total, r.SoFar, r.LocalUri?.ToString (), r.Uri?.ToString (), r.Title });
			return new Android.Database.RowsCursor (new [] { ColumnId, ColumnStatus, ColumnReason, ColumnTotalSize, ColumnBytesDownloadedSoFar, ColumnLocalUri, ColumnUri, ColumnTitle }, rows);
		}

		public Android.Net.Uri GetUriForDownloadedFile (long id)
		{
			lock (requests)
				return requests.FirstOrDefault (r => r.Id == id && r.Status == DownloadStatus.Successful)?.LocalUri;
		}

		public class Request : Java.Lang.Object
		{
			public Request (Android.Net.Uri uri)
			{
				Uri = uri;
			}

			public Android.Net.Uri Uri { get; }
			internal long Id;
			internal string Title;
			internal string Description;
			internal Android.Net.Uri Destination;
			internal DownloadStatus Status = DownloadStatus.Pending;
			internal int Reason;
			internal long Total = -1;
			internal long SoFar;
			internal Android.Net.Uri LocalUri;
			internal bool Removed;

			internal void Set (DownloadStatus status, int reason)
			{
				lock (this) {
					Status = status;
					Reason = reason;
				}
			}

			public Request SetTitle (string title) { Title = title; return this; }
			public Request SetTitle (Java.Lang.ICharSequence title) => SetTitle (title?.ToString ());
			public Request SetDescription (string description) { Description = description; return this; }
			public Request SetDescription (Java.Lang.ICharSequence description) => SetDescription (description?.ToString ());
			public Request SetMimeType (string mimeType) => this;
			public Request SetNotificationVisibility (DownloadVisibility visibility) => this;
			public Request SetVisibleInDownloadsUi (bool isVisible) => this;
			public Request SetAllowedOverMetered (bool allow) => this;
			public Request SetAllowedOverRoaming (bool allow) => this;
			public Request SetAllowedNetworkTypes (DownloadNetwork flags) => this;
			/// <summary>
			/// The header is dropped here, so the fetch sends none of the added headers, unlike
			/// Android.
			/// </summary>
			public Request AddRequestHeader (string header, string value) => this;
			public Request SetDestinationUri (Android.Net.Uri uri) { Destination = uri; return this; }
			public Request SetDestinationInExternalPublicDir (string dirType, string subPath) { Destination = Android.Net.Uri.FromFile (new Java.IO.File (System.IO.Path.Combine (Host.ExternalStoragePath, dirType ?? "", subPath ?? ""))); return this; }
			public Request SetDestinationInExternalFilesDir (Context context, string dirType, string subPath) { Destination = Android.Net.Uri.FromFile (new Java.IO.File (System.IO.Path.Combine (context.GetExternalFilesDir (dirType).AbsolutePath, subPath ?? ""))); return this; }
			public void AllowScanningByMediaScanner () { }
		}

		public class Query : Java.Lang.Object
		{
			internal long [] Ids;
			public Query SetFilterById (params long [] ids) { Ids = ids; return this; }
			/// <summary>
			/// The status filter is ignored, so InvokeQuery returns every matching id whatever its
			/// status, unlike Android.
			/// </summary>
			public Query SetFilterByStatus (DownloadStatus flags) => this;
		}
	}

	[Flags]
	public enum DownloadNetwork
	{
		Mobile = 1,
		Wifi = 2,
	}

	public enum AlarmType
	{
		RtcWakeup = 0,
		Rtc = 1,
		ElapsedRealtimeWakeup = 2,
		ElapsedRealtime = 3,
	}

	/// <summary>Alarms fire their PendingIntent on the UI thread when due (while the process runs).</summary>
	public class AlarmManager : Java.Lang.Object
	{
		internal static readonly AlarmManager Instance = new AlarmManager ();

		public const long IntervalFifteenMinutes = 900000;
		public const long IntervalHalfHour = 1800000;
		public const long IntervalHour = 3600000;
		public const long IntervalDay = 86400000;

		/// <summary>
		/// Each Set adds another alarm. Android first cancels any alarm already set for an equal
		/// PendingIntent.
		/// </summary>
		public void Set (AlarmType type, long triggerAtMillis, PendingIntent operation)
		{
			long delay = type == AlarmType.Rtc || type == AlarmType.RtcWakeup
				? triggerAtMillis - DateTimeOffset.UtcNow.ToUnixTimeMilliseconds ()
				: triggerAtMillis - SystemClock.ElapsedRealtime ();
			Looper.MainLooper.Enqueue (operation.Send, Math.Max (0, delay), operation);
		}

		public void SetExact (AlarmType type, long triggerAtMillis, PendingIntent operation) => Set (type, triggerAtMillis, operation);

		public void SetExactAndAllowWhileIdle (AlarmType type, long triggerAtMillis, PendingIntent operation) => Set (type, triggerAtMillis, operation);

		/// <summary>
		/// Fires once only here. Android repeats every intervalMillis.
		/// </summary>
		public void SetRepeating (AlarmType type, long triggerAtMillis, long intervalMillis, PendingIntent operation) => Set (type, triggerAtMillis, operation);

		public void SetInexactRepeating (AlarmType type, long triggerAtMillis, long intervalMillis, PendingIntent operation) => Set (type, triggerAtMillis, operation);

		/// <summary>
		/// Only alarms holding this very PendingIntent object are removed. Android cancels any
		/// alarm whose intent matches.
		/// </summary>
		public void Cancel (PendingIntent operation) => Looper.MainLooper.RemoveWhere ((t, a) => t == operation);
	}

	public class Instrumentation : Java.Lang.Object
	{
		public class ActivityResult : Java.Lang.Object { }
	}

	// Manifest attributes (the device reads [Activity], [Application], [BroadcastReceiver] and [IntentFilter]).

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ActivityAttribute : Attribute
	{
		public bool MainLauncher { get; set; }
		public string Label { get; set; }
		public string Icon { get; set; }
		public string RoundIcon { get; set; }
		public string Theme { get; set; }
		public string Name { get; set; }
		public string TaskAffinity { get; set; }
		public string ParentActivity { get; set; }
		public Type ParentActivityType { get => null; set { } }
		public ScreenOrientation ScreenOrientation { get; set; }
		public ConfigChanges ConfigurationChanges { get; set; }
		public LaunchMode LaunchMode { get; set; }
		public SoftInput WindowSoftInputMode { get; set; }
		public UiOptions UiOptions { get; set; }
		public bool ClearTaskOnLaunch { get; set; }
		public bool Exported { get; set; }
		public bool Enabled { get; set; } = true;
		public bool NoHistory { get; set; }
		public bool ExcludeFromRecents { get; set; }
		public bool AlwaysRetainTaskState { get; set; }
		public bool FinishOnTaskLaunch { get; set; }
		public bool HardwareAccelerated { get; set; }
		public bool Immersive { get; set; }
		public bool ResizeableActivity { get; set; }
		public bool StateNotNeeded { get; set; }
		public bool Permission { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = false, Inherited = false)]
	public sealed class ApplicationAttribute : Attribute
	{
		public string Label { get; set; }
		public string Icon { get; set; }
		public string RoundIcon { get; set; }
		public string Theme { get; set; }
		public string Name { get; set; }
		public bool AllowBackup { get; set; } = true;
		public bool Debuggable { get; set; }
		public bool LargeHeap { get; set; }
		public bool HardwareAccelerated { get; set; }
		public bool UsesCleartextTraffic { get; set; }
		public bool SupportsRtl { get; set; }
		public string NetworkSecurityConfig { get; set; }
		public Type BackupAgent { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ServiceAttribute : Attribute
	{
		public string Name { get; set; }
		public string Label { get; set; }
		public bool Enabled { get; set; } = true;
		public bool Exported { get; set; }
		public string Permission { get; set; }
		public string Process { get; set; }
		public bool IsolatedProcess { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute (string [] actions)
		{
			Actions = actions;
		}

		public string [] Actions { get; }
		public string [] Categories { get; set; }
		public int Priority { get; set; }
		public string Label { get; set; }
		public string Icon { get; set; }
		public bool AutoVerify { get; set; }
		public string DataScheme { get; set; }
		public string DataHost { get; set; }
		public string DataPath { get; set; }
		public string DataPathPrefix { get; set; }
		public string DataPathPattern { get; set; }
		public string DataPort { get; set; }
		public string DataMimeType { get; set; }
		public string [] DataSchemes { get; set; }
		public string [] DataHosts { get; set; }
		public string [] DataPathPrefixes { get; set; }
		public string [] DataMimeTypes { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = true, Inherited = false)]
	public sealed class MetaDataAttribute : Attribute
	{
		public MetaDataAttribute (string name)
		{
			Name = name;
		}

		public string Name { get; }
		public string Value { get; set; }
		public string Resource { get; set; }
	}

	[AttributeUsage (AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class UsesPermissionAttribute : Attribute
	{
		public UsesPermissionAttribute () { }
		public UsesPermissionAttribute (string name) { Name = name; }
		public string Name { get; set; }
		public int MaxSdkVersion { get; set; }
	}

	[AttributeUsage (AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class UsesFeatureAttribute : Attribute
	{
		public UsesFeatureAttribute () { }
		public UsesFeatureAttribute (string name) { Name = name; }
		public string Name { get; set; }
		public bool Required { get; set; }
	}

	[AttributeUsage (AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class PermissionAttribute : Attribute
	{
		public string Name { get; set; }
		public string Label { get; set; }
	}
}
