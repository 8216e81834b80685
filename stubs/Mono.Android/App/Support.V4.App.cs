// Stand-in for the Android Support Library v4 fragment and compat parts (Xamarin.Android.Support.Fragment,
// .Compat, .Core.Utils): Android.Support.V4.App (Fragment, FragmentActivity, FragmentManager,
// FragmentTransaction, DialogFragment, ActivityCompat, NotificationCompat, NotificationManagerCompat,
// TaskStackBuilder, ShareCompat) and Android.Support.V4.Content (ContextCompat, LocalBroadcastManager,
// FileProvider). Fragments really attach: their views go into the container found by id.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V4.App
{
	using View = Android.Views.View;

	/// <summary>A support fragment: its lifecycle follows its manager's host (activity or parent fragment).</summary>
	public class Fragment : Java.Lang.Object
	{
		internal const int Initializing = 0, Created = 1, ActivityCreated = 2, Started = 3, Resumed = 4;

		internal int state = Initializing;
		internal FragmentManager manager;
		internal int containerId;
		internal string tag;
		internal bool added, hidden, detached, removing, inBackStack;
		internal ViewGroup container;
		View view;
		FragmentManager childManager;
		Bundle arguments;
		Bundle savedState;

		public Fragment () { }

		public Fragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public static Fragment Instantiate (Context context, string fname) => Instantiate (context, fname, null);

		public static Fragment Instantiate (Context context, string fname, Bundle args)
		{
			var t = Host.AppAssembly?.GetType (fname) ?? Type.GetType (fname);
			var f = (Fragment) Activator.CreateInstance (t);
			f.Arguments = args;
			return f;
		}

		public FragmentActivity Activity => manager?.HostActivity;

		public Context Context => (Context) manager?.HostActivity;

		public FragmentManager FragmentManager => manager;

		public FragmentManager ChildFragmentManager => childManager ?? (childManager = new FragmentManager (this));

		public Fragment ParentFragment => manager?.ParentFragment;

		public Bundle Arguments {
			get => arguments;
			set {
				if (state > Initializing && manager != null && manager.IsStateSaved)
					throw new Java.Lang.IllegalStateException ("Fragment already active and state has been saved");
				arguments = value;
			}
		}

		public View View => view;

		public string Tag => tag;

		public int Id => containerId;

		public bool IsAdded => manager != null && added;

		public bool IsDetached => detached;

		public bool IsHidden => hidden;

		public bool IsRemoving => removing;

		/// <summary>
		/// Always false in this stub. The support library returns true for a fragment inflated from
		/// a layout's fragment tag.
		/// </summary>
		public bool IsInLayout => false;

		public bool IsResumed => state >= Resumed;

		public bool IsVisible => IsAdded && !hidden && view != null && view.Visibility == ViewStates.Visible;

		public bool IsStateSaved => manager != null && manager.IsStateSaved;

		public bool RetainInstance { get; set; }

		public bool HasOptionsMenu { get; private set; }

		public void SetHasOptionsMenu (bool hasMenu) => HasOptionsMenu = hasMenu;

		public bool MenuVisibility { get; set; } = true;

		public void SetMenuVisibility (bool menuVisible) => MenuVisibility = menuVisible;

		bool userVisibleHint = true;

		public virtual bool UserVisibleHint {
			get => userVisibleHint;
			set => userVisibleHint = value;
		}

		public Fragment TargetFragment { get; private set; }

		public int TargetRequestCode { get; private set; }

		public void SetTargetFragment (Fragment fragment, int requestCode)
		{
			TargetFragment = fragment;
			TargetRequestCode = requestCode;
		}

		public Android.Content.Res.Resources Resources => RequireContext ().Resources;

		public LayoutInflater LayoutInflater => LayoutInflater.From (RequireContext ());

		public virtual LayoutInflater OnGetLayoutInflater (Bundle savedInstanceState) => LayoutInflater.From (RequireContext ());

		public Context RequireContext () => Context ?? throw new Java.Lang.IllegalStateException ("Fragment " + this + " not attached to a context.");

		public FragmentActivity RequireActivity () => Activity ?? throw new Java.Lang.IllegalStateException ("Fragment " + this + " not attached to an activity.");

		public FragmentManager RequireFragmentManager () => manager ?? throw new Java.Lang.IllegalStateException ("Fragment " + this + " not associated with a fragment manager.");

		public Fragment RequireParentFragment () => ParentFragment ?? throw new Java.Lang.IllegalStateException ("Fragment " + this + " is not a child Fragment.");

		public Bundle RequireArguments () => arguments ?? throw new Java.Lang.IllegalStateException ("Fragment " + this + " does not have any arguments.");

		public View RequireView () => view ?? throw new Java.Lang.IllegalStateException ("Fragment " + this + " did not return a View from onCreateView() or this was called before onCreateView().");

		public string GetString (int resId) => Resources.GetString (resId);

		public string GetString (int resId, params Java.Lang.Object [] formatArgs) => Resources.GetString (resId, formatArgs);

		public string GetText (int resId) => Resources.GetString (resId);

		public void StartActivity (Intent intent)
		{
			if (Activity == null)
				throw new Java.Lang.IllegalStateException ("Fragment " + this + " not attached to Activity");
			Activity.StartActivity (intent);
		}

		/// <summary>
		/// The options bundle is ignored here, while the support library passes it on to the
		/// activity.
		/// </summary>
		public void StartActivity (Intent intent, Bundle options) => StartActivity (intent);

		/// <summary>As the support library does: the activity starts it with the fragment's index in the upper 16 bits of the request code, and its OnActivityResult hands the result back here.</summary>
		public void StartActivityForResult (Intent intent, int requestCode)
		{
			if (Activity == null)
				throw new Java.Lang.IllegalStateException ("Fragment " + this + " not attached to Activity");
			if (requestCode == -1) {
				Activity.StartActivityForResult (intent, -1);
				return;
			}
			if ((requestCode & 0xffff0000) != 0)
				throw new Java.Lang.IllegalArgumentException ("Can only use lower 16 bits for requestCode");
			Activity.StartActivityForResult (intent, Activity.EncodeRequest (this, requestCode));
		}

		/// <summary>
		/// The options bundle is dropped here. The support library forwards it with the request.
		/// </summary>
		public void StartActivityForResult (Intent intent, int requestCode, Bundle options) => StartActivityForResult (intent, requestCode);

		public void RequestPermissions (string [] permissions, int requestCode)
		{
			if (Activity == null)
				throw new Java.Lang.IllegalStateException ("Fragment " + this + " not attached to Activity");
			if ((requestCode & 0xffff0000) != 0)
				throw new Java.Lang.IllegalArgumentException ("Can only use lower 16 bits for requestCode");
			Host.RequestPermissions (Activity, null, permissions, Activity.EncodeRequest (this, requestCode));
		}

		public bool ShouldShowRequestPermissionRationale (string permission) => Host.ShouldShowRationale (permission);

		internal void DeliverActivityResult (int requestCode, Result resultCode, Intent data) => OnActivityResult (requestCode, (int) resultCode, data);

		// Callbacks.
		public virtual void OnAttach (Context context)
		{
			var a = Activity;
			if (a != null)
				OnAttach ((Android.App.Activity) a);
		}

		public virtual void OnAttach (Android.App.Activity activity) { }
		public virtual void OnAttachFragment (Fragment childFragment) { }
		public virtual void OnCreate (Bundle savedInstanceState) { }
		public virtual View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
		public virtual void OnViewCreated (View view, Bundle savedInstanceState) { }
		public virtual void OnActivityCreated (Bundle savedInstanceState) { }
		public virtual void OnViewStateRestored (Bundle savedInstanceState) { }
		public virtual void OnStart () { }
		public virtual void OnResume () { }
		public virtual void OnPause () { }
		public virtual void OnStop () { }
		public virtual void OnDestroyView () { }
		public virtual void OnDestroy () { }
		public virtual void OnDetach () { }
		public virtual void OnSaveInstanceState (Bundle outState) { }
		public virtual void OnHiddenChanged (bool hidden) { }
		public virtual void OnLowMemory () { }
		public virtual void OnConfigurationChanged (Android.Content.Res.Configuration newConfig) { }
		public virtual void OnActivityResult (int requestCode, int resultCode, Intent data) { }
		public virtual void OnRequestPermissionsResult (int requestCode, string [] permissions, Permission [] grantResults) { }
		public virtual void OnCreateOptionsMenu (IMenu menu, MenuInflater inflater) { }
		public virtual bool OnOptionsItemSelected (IMenuItem item) => false;
		public virtual void SetInitialSavedState (SavedState state) { }

		public class SavedState : Java.Lang.Object { }

		/// <summary>Moves this fragment up or down its lifecycle to <paramref name="target"/>.</summary>
		internal void MoveToState (int target)
		{
			if (detached && target > Created)
				target = Created;
			if (!added && !inBackStack && target > Initializing)
				target = Initializing;
			while (state < target) {
				switch (state) {
				case Initializing:
					OnAttach (Context);
					manager.ParentFragment?.OnAttachFragment (this);
					OnCreate (savedState);
					state = Created;
					ChildFragmentManager.DispatchState (Created);
					break;
				case Created:
					CreateView ();
					state = ActivityCreated;
					ChildFragmentManager.DispatchState (ActivityCreated);
					break;
				case ActivityCreated:
					OnStart ();
					state = Started;
					ChildFragmentManager.DispatchState (Started);
					AfterStart ();
					break;
				case Started:
					OnResume ();
					state = Resumed;
					ChildFragmentManager.DispatchState (Resumed);
					break;
				}
			}
			while (state > target) {
				switch (state) {
				case Resumed:
					ChildFragmentManager.DispatchState (Started);
					OnPause ();
					state = Started;
					break;
				case Started:
					ChildFragmentManager.DispatchState (ActivityCreated);
					BeforeStop ();
					OnStop ();
					state = ActivityCreated;
					break;
				case ActivityCreated:
					ChildFragmentManager.DispatchState (Created);
					DestroyView ();
					state = Created;
					break;
				case Created:
					ChildFragmentManager.DispatchState (Initializing);
					OnDestroy ();
					OnDetach ();
					state = Initializing;
					AfterDestroy ();
					break;
				}
			}
		}

		void CreateView ()
		{
			container = containerId != 0 ? manager.FindContainer (containerId) : null;
			if (containerId != 0 && container == null && !IsDialogFragment)
				throw new Java.Lang.IllegalArgumentException ("No view found for id 0x" + containerId.ToString ("x") + " for fragment " + this);
			var inflater = OnGetLayoutInflater (savedState);
			view = OnCreateView (inflater, container, savedState);
			if (view != null) {
				if (container != null && !IsDialogFragment) {
					if (view.Parent is ViewGroup old && old != container)
						old.RemoveView (view);
					if (view.Parent == null)
						container.AddView (view);
					if (hidden)
						view.Visibility = ViewStates.Gone;
				}
				OnViewCreated (view, savedState);
			}
			OnCreatedView (view);
			OnActivityCreated (savedState);
			OnViewStateRestored (savedState);
		}

		void DestroyView ()
		{
			BeforeDestroyView ();
			OnDestroyView ();
			if (view != null && view.Parent is ViewGroup parent)
				parent.RemoveView (view);
			view = null;
			container = null;
		}

		internal virtual bool IsDialogFragment => false;
		internal virtual void OnCreatedView (View view) { }
		internal virtual void AfterStart () { }
		internal virtual void BeforeStop () { }
		internal virtual void BeforeDestroyView () { }
		internal virtual void AfterDestroy () { }

		internal void SetHidden (bool value)
		{
			if (hidden == value)
				return;
			hidden = value;
			if (view != null && !IsDialogFragment)
				view.Visibility = value ? ViewStates.Gone : ViewStates.Visible;
			OnHiddenChanged (value);
		}

		public override string ToString () => GetType ().Name + "{" + (tag != null ? " tag=" + tag : "") + (containerId != 0 ? " id=0x" + containerId.ToString ("x") : "") + "}";
	}

	/// <summary>Manages a host's fragments: transactions (run on the UI thread after Commit), the back stack, lookups.</summary>
	public class FragmentManager : Java.Lang.Object
	{
		public const int PopBackStackInclusive = 1;

		readonly FragmentActivity activity;
		readonly Fragment parent;
		internal readonly List<Fragment> active = new List<Fragment> ();
		readonly List<BackStackRecord> backStack = new List<BackStackRecord> ();
		// committed transactions and asynchronous pops, run in the order they were asked for
		readonly List<Action> pending = new List<Action> ();
		readonly List<IOnBackStackChangedListener> listeners = new List<IOnBackStackChangedListener> ();
		int hostState = Fragment.Initializing;
		int nextId;
		bool executing;

		internal FragmentManager (FragmentActivity activity)
		{
			this.activity = activity;
		}

		internal FragmentManager (Fragment parent)
		{
			this.parent = parent;
		}

		internal FragmentActivity HostActivity => activity ?? parent?.Activity;

		internal Fragment ParentFragment => parent;

		public bool IsStateSaved { get; internal set; }

		public bool IsDestroyed { get; private set; }

		internal ViewGroup FindContainer (int id)
		{
			if (parent != null)
				return parent.View?.FindViewById (id) as ViewGroup;
			return activity?.FindViewById (id) as ViewGroup;
		}

		public FragmentTransaction BeginTransaction () => new BackStackRecord (this);

		/// <summary>The fragments now added, in the order they were added.</summary>
		public IList<Fragment> Fragments => active.Where (f => f.added).ToList ();

		public int BackStackEntryCount => backStack.Count;

		public IBackStackEntry GetBackStackEntryAt (int index) => backStack [index];

		public Fragment FindFragmentById (int id)
		{
			for (int i = active.Count - 1; i >= 0; i--)
				if (active [i].added && (active [i].containerId == id || active [i].View?.Id == id))
					return active [i];
			for (int i = active.Count - 1; i >= 0; i--)
				if (active [i].containerId == id)
					return active [i];
			return null;
		}

		public Fragment FindFragmentByTag (string tag)
		{
			if (tag == null)
				return null;
			for (int i = active.Count - 1; i >= 0; i--)
				if (active [i].added && active [i].tag == tag)
					return active [i];
			for (int i = active.Count - 1; i >= 0; i--)
				if (active [i].tag == tag)
					return active [i];
			return null;
		}

		public void AddOnBackStackChangedListener (IOnBackStackChangedListener listener) => listeners.Add (listener);

		public void RemoveOnBackStackChangedListener (IOnBackStackChangedListener listener) => listeners.Remove (listener);

		public bool ExecutePendingTransactions ()
		{
			if (executing)
				throw new Java.Lang.IllegalStateException ("FragmentManager is already executing transactions");
			bool did = false;
			executing = true;
			try {
				while (true) {
					Action r;
					lock (pending) {
						if (pending.Count == 0)
							break;
						r = pending [0];
						pending.RemoveAt (0);
					}
					r ();
					did = true;
				}
			} finally {
				executing = false;
			}
			return did;
		}

		internal int Enqueue (BackStackRecord r, bool allowStateLoss)
		{
			if (IsStateSaved && !allowStateLoss)
				throw new Java.Lang.IllegalStateException ("Can not perform this action after onSaveInstanceState");
			if (r.addToBackStack)
				r.id = nextId++;
			EnqueueAction (() => Run (r));
			return r.addToBackStack ? r.id : -1;
		}

		void EnqueueAction (Action a)
		{
			lock (pending)
				pending.Add (a);
			Looper.MainLooper.Enqueue (() => { if (!executing) ExecutePendingTransactions (); }, 0, this);
		}

		internal void RunNow (BackStackRecord r)
		{
			// Only this transaction runs now; ones committed earlier stay pending (as commitNow does).
			if (executing)
				throw new Java.Lang.IllegalStateException ("FragmentManager is already executing transactions");
			executing = true;
			try {
				Run (r);
			} finally {
				executing = false;
			}
		}

		void Run (BackStackRecord r)
		{
			r.Execute (forward: true);
			if (r.addToBackStack) {
				backStack.Add (r);
				foreach (var op in r.ops)
					if (op.cmd == Op.Remove || op.cmd == Op.Replace)
						foreach (var f in op.removed.Append (op.cmd == Op.Remove ? op.fragment : null).Where (x => x != null))
							f.inBackStack = true;
				BackStackChanged ();
			}
		}

		void BackStackChanged ()
		{
			foreach (var l in listeners.ToArray ())
				l.OnBackStackChanged ();
		}

		// queued behind the transactions committed before it, as on Android
		public void PopBackStack () => EnqueueAction (() => PopLast ());

		public void PopBackStack (string name, int flags) => EnqueueAction (() => PopByName (name, flags));

		public void PopBackStack (int id, int flags) => EnqueueAction (() => PopById (id, flags));

		public bool PopBackStackImmediate ()
		{
			ExecutePendingTransactions ();
			return PopLast ();
		}

		bool PopLast ()
		{
			if (backStack.Count == 0)
				return false;
			PopTo (backStack.Count - 1);
			return true;
		}

		public bool PopBackStackImmediate (string name, int flags)
		{
			ExecutePendingTransactions ();
			return PopByName (name, flags);
		}

		bool PopByName (string name, int flags)
		{
			int index = backStack.Count - 1;
			if (name != null) {
				index = backStack.FindLastIndex (r => r.name == name);
				if (index < 0)
					return false;
				if ((flags & PopBackStackInclusive) == 0)
					index++;
			} else if ((flags & PopBackStackInclusive) != 0)
				index = 0;
			if (index >= backStack.Count || index < 0)
				return false;
			PopTo (index);
			return true;
		}

		public bool PopBackStackImmediate (int id, int flags)
		{
			ExecutePendingTransactions ();
			return PopById (id, flags);
		}

		bool PopById (int id, int flags)
		{
			int index = backStack.FindLastIndex (r => r.id == id);
			if (index < 0)
				return false;
			if ((flags & PopBackStackInclusive) == 0)
				index++;
			if (index >= backStack.Count)
				return false;
			PopTo (index);
			return true;
		}

		void PopTo (int index)
		{
			while (backStack.Count > index) {
				var r = backStack [backStack.Count - 1];
				backStack.RemoveAt (backStack.Count - 1);
				r.Execute (forward: false);
			}
			BackStackChanged ();
		}

		internal void AddFragment (Fragment f)
		{
			if (f.added && f.manager == this)
				throw new Java.Lang.IllegalStateException ("Fragment already added: " + f);
			if (f.manager != null && f.manager != this)
				throw new Java.Lang.IllegalStateException ("Fragment " + f + " is already attached to another FragmentManager");
			f.manager = this;
			f.added = true;
			f.removing = false;
			f.inBackStack = false;
			active.Remove (f);
			active.Add (f);
			f.MoveToState (hostState);
		}

		internal void RemoveFragment (Fragment f, bool keep)
		{
			f.added = false;
			f.removing = true;
			f.inBackStack = keep;
			f.MoveToState (keep ? Fragment.Created : Fragment.Initializing);
			if (!keep) {
				active.Remove (f);
				f.manager = null;
			}
		}

		internal void AttachFragment (Fragment f)
		{
			if (!f.detached)
				return;
			f.detached = false;
			f.added = true;
			if (!active.Contains (f))
				active.Add (f);
			f.MoveToState (hostState);
		}

		internal void DetachFragment (Fragment f)
		{
			if (f.detached)
				return;
			f.detached = true;
			f.MoveToState (Fragment.Created);
		}

		/// <summary>Brings every fragment to the host's new state.</summary>
		internal void DispatchState (int state)
		{
			hostState = state;
			if (state >= Fragment.Created)
				IsStateSaved = false;
			if (state > Fragment.Initializing && !executing)
				ExecutePendingTransactions ();
			foreach (var f in active.ToArray ())
				if (f.added || (f.inBackStack && state < f.state))
					f.MoveToState (f.added ? state : Math.Min (state, Fragment.Created));
			if (state == Fragment.Initializing && activity != null && activity.IsDestroyed)
				IsDestroyed = true;
		}

		internal void SaveState (Bundle outState)
		{
			foreach (var f in active.Where (x => x.added && x.state >= Fragment.Created).ToArray ())
				f.OnSaveInstanceState (outState);
			IsStateSaved = true;
		}

		internal bool HandleBack ()
		{
			foreach (var f in active.Where (x => x.added && x.state >= Fragment.Created).Reverse ())
				if (f.ChildFragmentManager.BackStackEntryCount > 0 && f.ChildFragmentManager.PopBackStackImmediate ())
					return true;
			return PopBackStackImmediate ();
		}

		public interface IOnBackStackChangedListener : IJavaObject, IDisposable
		{
			void OnBackStackChanged ();
		}

		public interface IBackStackEntry : IJavaObject, IDisposable
		{
			int Id { get; }
			string Name { get; }
		}

		internal enum Op { Add, Replace, Remove, Hide, Show, Detach, Attach }

		internal sealed class Operation
		{
			public Op cmd;
			public Fragment fragment;
			public int containerId;
			public string tag;
			public List<Fragment> removed = new List<Fragment> ();
		}

		internal sealed class BackStackRecord : FragmentTransaction, IBackStackEntry
		{
			readonly FragmentManager fm;
			internal readonly List<Operation> ops = new List<Operation> ();
			internal bool addToBackStack;
			internal string name;
			internal int id = -1;
			bool committed;

			public BackStackRecord (FragmentManager fm)
			{
				this.fm = fm;
			}

			public int Id => id;
			public string Name => name;

			FragmentTransaction Add (Op cmd, Fragment f, int containerId = 0, string tag = null)
			{
				if (f == null)
					throw new Java.Lang.IllegalArgumentException ("Fragment must not be null");
				if (tag != null && f.tag != null && f.tag != tag)
					throw new Java.Lang.IllegalStateException ("Can't change tag of fragment " + f + ": was " + f.tag + " now " + tag);
				ops.Add (new Operation { cmd = cmd, fragment = f, containerId = containerId, tag = tag });
				return this;
			}

			public override FragmentTransaction Add (Fragment fragment, string tag) => Add (Op.Add, fragment, 0, tag);
			public override FragmentTransaction Add (int containerViewId, Fragment fragment) => Add (Op.Add, fragment, containerViewId);
			public override FragmentTransaction Add (int containerViewId, Fragment fragment, string tag) => Add (Op.Add, fragment, containerViewId, tag);
			public override FragmentTransaction Replace (int containerViewId, Fragment fragment) => Add (Op.Replace, fragment, containerViewId);
			public override FragmentTransaction Replace (int containerViewId, Fragment fragment, string tag) => Add (Op.Replace, fragment, containerViewId, tag);
			public override FragmentTransaction Remove (Fragment fragment) => Add (Op.Remove, fragment);
			public override FragmentTransaction Hide (Fragment fragment) => Add (Op.Hide, fragment);
			public override FragmentTransaction Show (Fragment fragment) => Add (Op.Show, fragment);
			public override FragmentTransaction Detach (Fragment fragment) => Add (Op.Detach, fragment);
			public override FragmentTransaction Attach (Fragment fragment) => Add (Op.Attach, fragment);

			public override FragmentTransaction AddToBackStack (string name)
			{
				addToBackStack = true;
				this.name = name;
				return this;
			}

			public override FragmentTransaction DisallowAddToBackStack ()
			{
				if (addToBackStack)
					throw new Java.Lang.IllegalStateException ("This transaction is already being added to the back stack");
				// Nothing is recorded, so a later AddToBackStack on this transaction still
				// succeeds. In the support library that call throws IllegalStateException.
				return this;
			}

			public override bool IsEmpty => ops.Count == 0;

			void CheckCommit ()
			{
				if (committed)
					throw new Java.Lang.IllegalStateException ("commit already called");
				committed = true;
			}

			public override int Commit ()
			{
				CheckCommit ();
				return fm.Enqueue (this, false);
			}

			public override int CommitAllowingStateLoss ()
			{
				CheckCommit ();
				return fm.Enqueue (this, true);
			}

			public override void CommitNow ()
			{
				if (addToBackStack)
					throw new Java.Lang.IllegalStateException ("This transaction is already being added to the back stack");
				CheckCommit ();
				if (fm.IsStateSaved)
					throw new Java.Lang.IllegalStateException ("Can not perform this action after onSaveInstanceState");
				fm.RunNow (this);
			}

			public override void CommitNowAllowingStateLoss ()
			{
				CheckCommit ();
				fm.RunNow (this);
			}

			internal void Execute (bool forward)
			{
				if (forward) {
					foreach (var op in ops) {
						var f = op.fragment;
						switch (op.cmd) {
						case Op.Add:
							Place (f, op);
							fm.AddFragment (f);
							break;
						case Op.Replace:
							op.removed.Clear ();
							foreach (var old in fm.active.Where (x => x.added && x.containerId == op.containerId && x != f).ToList ()) {
								op.removed.Add (old);
								fm.RemoveFragment (old, addToBackStack);
							}
							Place (f, op);
							if (!(f.added && f.manager == fm))
								fm.AddFragment (f);
							break;
						case Op.Remove:
							fm.RemoveFragment (f, addToBackStack);
							break;
						case Op.Hide:
							f.SetHidden (true);
							break;
						case Op.Show:
							f.SetHidden (false);
							break;
						case Op.Detach:
							fm.DetachFragment (f);
							break;
						case Op.Attach:
							fm.AttachFragment (f);
							break;
						}
					}
				} else {
					for (int i = ops.Count - 1; i >= 0; i--) {
						var op = ops [i];
						var f = op.fragment;
						switch (op.cmd) {
						case Op.Add:
							fm.RemoveFragment (f, false);
							break;
						case Op.Replace:
							fm.RemoveFragment (f, false);
							foreach (var old in op.removed)
								fm.AddFragment (old);
							break;
						case Op.Remove:
							fm.AddFragment (f);
							break;
						case Op.Hide:
							f.SetHidden (false);
							break;
						case Op.Show:
							f.SetHidden (true);
							break;
						case Op.Detach:
							fm.AttachFragment (f);
							break;
						case Op.Attach:
							fm.DetachFragment (f);
							break;
						}
					}
				}
			}

			static void Place (Fragment f, Operation op)
			{
				if (op.tag != null)
					f.tag = op.tag;
				if (op.containerId != 0) {
					if (f.containerId != 0 && f.containerId != op.containerId && f.added)
						throw new Java.Lang.IllegalStateException ("Can't change container ID of fragment " + f);
					f.containerId = op.containerId;
				}
			}
		}
	}

	public abstract class FragmentTransaction : Java.Lang.Object
	{
		public const int TransitNone = 0;
		public const int TransitUnset = -1;
		public const int TransitFragmentOpen = 4097;
		public const int TransitFragmentClose = 8194;
		public const int TransitFragmentFade = 4099;
		public const int TransitEnterMask = 4096;
		public const int TransitExitMask = 8192;

		public abstract FragmentTransaction Add (Fragment fragment, string tag);
		public abstract FragmentTransaction Add (int containerViewId, Fragment fragment);
		public abstract FragmentTransaction Add (int containerViewId, Fragment fragment, string tag);
		public abstract FragmentTransaction Replace (int containerViewId, Fragment fragment);
		public abstract FragmentTransaction Replace (int containerViewId, Fragment fragment, string tag);
		public abstract FragmentTransaction Remove (Fragment fragment);
		public abstract FragmentTransaction Hide (Fragment fragment);
		public abstract FragmentTransaction Show (Fragment fragment);
		public abstract FragmentTransaction Detach (Fragment fragment);
		public abstract FragmentTransaction Attach (Fragment fragment);
		public abstract FragmentTransaction AddToBackStack (string name);
		public abstract FragmentTransaction DisallowAddToBackStack ();
		public abstract bool IsEmpty { get; }
		public abstract int Commit ();
		public abstract int CommitAllowingStateLoss ();
		public abstract void CommitNow ();
		public abstract void CommitNowAllowingStateLoss ();

		/// <summary>
		/// Always true in this stub. The support library returns false once DisallowAddToBackStack
		/// has been called.
		/// </summary>
		public bool IsAddToBackStackAllowed => true;
		/// <summary>
		/// Transitions, animations, reordering, shared elements and breadcrumbs are accepted and
		/// ignored here. The support library applies them when the transaction runs.
		/// </summary>
		public FragmentTransaction SetTransition (int transit) => this;
		public FragmentTransaction SetTransitionStyle (int styleRes) => this;
		public FragmentTransaction SetCustomAnimations (int enter, int exit) => this;
		public FragmentTransaction SetCustomAnimations (int enter, int exit, int popEnter, int popExit) => this;
		public FragmentTransaction SetReorderingAllowed (bool reorderingAllowed) => this;
		public FragmentTransaction SetAllowOptimization (bool allowOptimization) => this;
		public FragmentTransaction SetPrimaryNavigationFragment (Fragment fragment) => this;
		public FragmentTransaction AddSharedElement (View sharedElement, string name) => this;
		public FragmentTransaction SetBreadCrumbTitle (string text) => this;
	}

	/// <summary>An activity hosting support fragments (SupportFragmentManager).</summary>
	public class FragmentActivity : Android.App.Activity
	{
		FragmentManager fragments;

		public FragmentActivity () { }

		public FragmentActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public FragmentManager SupportFragmentManager => fragments ?? (fragments = new FragmentManager (this));

		protected override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			SupportFragmentManager.DispatchState (Fragment.Created);
		}

		protected override void OnStart ()
		{
			base.OnStart ();
			SupportFragmentManager.IsStateSaved = false;
			SupportFragmentManager.ExecutePendingTransactions ();
			SupportFragmentManager.DispatchState (Fragment.ActivityCreated);
			SupportFragmentManager.DispatchState (Fragment.Started);
		}

		protected override void OnPostResume ()
		{
			base.OnPostResume ();
			OnResumeFragments ();
		}

		protected virtual void OnResumeFragments ()
		{
			SupportFragmentManager.DispatchState (Fragment.Resumed);
		}

		protected override void OnPause ()
		{
			base.OnPause ();
			SupportFragmentManager.DispatchState (Fragment.Started);
		}

		protected override void OnStop ()
		{
			base.OnStop ();
			SupportFragmentManager.DispatchState (Fragment.ActivityCreated);
		}

		protected override void OnDestroy ()
		{
			base.OnDestroy ();
			SupportFragmentManager.DispatchState (Fragment.Initializing);
		}

		protected override void OnSaveInstanceState (Bundle outState)
		{
			base.OnSaveInstanceState (outState);
			SupportFragmentManager.SaveState (outState);
		}

		internal override bool FragmentManagerBackPressed ()
		{
			if (fragments == null)
				return false;
			return fragments.HandleBack ();
		}

		public override void OnBackPressed ()
		{
			if (FragmentManagerBackPressed ())
				return;
			Finish ();
		}

		// Requests made by fragments: index (upper 16 bits of the request code, minus one) -> fragment.
		readonly Dictionary<int, Fragment> pendingFragmentRequests = new Dictionary<int, Fragment> ();
		int nextRequestIndex;

		internal int EncodeRequest (Fragment fragment, int requestCode)
		{
			int index = nextRequestIndex;
			nextRequestIndex = (nextRequestIndex + 1) % 0xfffe;
			pendingFragmentRequests [index] = fragment;
			return ((index + 1) << 16) + (requestCode & 0xffff);
		}

		Fragment TakeRequester (int requestCode)
		{
			int index = (requestCode >> 16) - 1;
			if (!pendingFragmentRequests.TryGetValue (index, out var f))
				return null;
			pendingFragmentRequests.Remove (index);
			return f;
		}

		/// <summary>Hands a fragment's result to that fragment (the base call the app's override makes).</summary>
		protected override void OnActivityResult (int requestCode, Result resultCode, Intent data)
		{
			SupportFragmentManager.IsStateSaved = false;
			if ((requestCode >> 16) != 0) {
				var f = TakeRequester (requestCode);
				if (f != null && f.IsAdded)
					f.OnActivityResult (requestCode & 0xffff, (int) resultCode, data);
				return;
			}
			base.OnActivityResult (requestCode, resultCode, data);
		}

		public override void OnRequestPermissionsResult (int requestCode, string [] permissions, Permission [] grantResults)
		{
			if ((requestCode >> 16) != 0) {
				var f = TakeRequester (requestCode);
				if (f != null && f.IsAdded)
					f.OnRequestPermissionsResult (requestCode & 0xffff, permissions, grantResults);
				return;
			}
			base.OnRequestPermissionsResult (requestCode, permissions, grantResults);
		}

		/// <summary>
		/// Does nothing in this stub, whereas FragmentActivity in the support library asks for the
		/// options menu to be rebuilt.
		/// </summary>
		public void SupportInvalidateOptionsMenu () { }

		public void SupportFinishAfterTransition () => Finish ();

		public void StartActivityFromFragment (Fragment fragment, Intent intent, int requestCode) => fragment.StartActivityForResult (intent, requestCode);

		public virtual void OnAttachFragment (Fragment fragment) { }
	}

	/// <summary>A fragment shown in its own dialog (Show adds it; dismissing the dialog removes it).</summary>
	public class DialogFragment : Fragment, IDialogInterfaceOnCancelListener, IDialogInterfaceOnDismissListener
	{
		public const int StyleNormal = 0;
		public const int StyleNoTitle = 1;
		public const int StyleNoFrame = 2;
		public const int StyleNoInput = 3;

		Dialog dialog;
		bool dismissed = true;
		bool viewDestroyed;

		public DialogFragment () { }

		public DialogFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public Dialog Dialog => dialog;

		public bool ShowsDialog { get; set; } = true;

		public bool Cancelable { get; set; } = true;

		public int Theme { get; private set; }

		public int Style { get; private set; }

		public void SetStyle (int style, int theme)
		{
			Style = style;
			Theme = theme;
		}

		public void SetStyle (int style) => Style = style;

		public Dialog RequireDialog () => dialog ?? throw new Java.Lang.IllegalStateException ("DialogFragment " + this + " does not have a Dialog.");

		public void SetCancelable (bool cancelable)
		{
			Cancelable = cancelable;
			dialog?.SetCancelable (cancelable);
		}

		internal override bool IsDialogFragment => ShowsDialog;

		public virtual void Show (FragmentManager manager, string tag)
		{
			dismissed = false;
			manager.BeginTransaction ().Add (this, tag).Commit ();
		}

		public virtual int Show (FragmentTransaction transaction, string tag)
		{
			dismissed = false;
			transaction.Add (this, tag);
			return transaction.Commit ();
		}

		public void ShowNow (FragmentManager manager, string tag)
		{
			dismissed = false;
			manager.BeginTransaction ().Add (this, tag).CommitNow ();
		}

		public virtual void Dismiss () => DismissInternal (false);

		public virtual void DismissAllowingStateLoss () => DismissInternal (true);

		void DismissInternal (bool allowStateLoss)
		{
			if (dismissed)
				return;
			dismissed = true;
			if (dialog != null)
				dialog.Dismiss ();
			if (FragmentManager != null && IsAdded) {
				var t = FragmentManager.BeginTransaction ().Remove (this);
				if (allowStateLoss)
					t.CommitAllowingStateLoss ();
				else
					t.Commit ();
			}
		}

		/// <summary>
		/// Style is stored but never applied to the dialog here. The support library drops the
		/// title for StyleNoTitle and StyleNoFrame, and turns off focus for StyleNoInput.
		/// </summary>
		public virtual Dialog OnCreateDialog (Bundle savedInstanceState) => new Dialog (RequireActivity (), Theme);

		public virtual void OnCancel (IDialogInterface dialog) { }

		public virtual void OnDismiss (IDialogInterface dialog)
		{
			if (!viewDestroyed)
				DismissInternal (true);
		}

		public override LayoutInflater OnGetLayoutInflater (Bundle savedInstanceState)
		{
			if (ShowsDialog && dialog == null) {
				dialog = OnCreateDialog (savedInstanceState);
				dialog.SetCancelable (Cancelable);
				dialog.SetOnCancelListener (this);
				dialog.SetOnDismissListener (this);
			}
			return base.OnGetLayoutInflater (savedInstanceState);
		}

		internal override void OnCreatedView (View view)
		{
			viewDestroyed = false;
			if (ShowsDialog && dialog != null && view != null) {
				if (view.Parent is ViewGroup p)
					p.RemoveView (view);
				dialog.SetContentView (view);
			}
		}

		internal override void AfterStart ()
		{
			if (ShowsDialog && dialog != null && !dismissed)
				dialog.Show ();
		}

		internal override void BeforeStop ()
		{
			if (dialog != null && dialog.IsShowing)
				dialog.Hide ();
		}

		internal override void BeforeDestroyView ()
		{
			viewDestroyed = true;
			if (dialog != null) {
				var d = dialog;
				dialog = null;
				d.Dismiss ();
			}
		}

		internal override void AfterDestroy ()
		{
			dismissed = true;
		}
	}

	/// <summary>Pages of fragments for a ViewPager: each page's fragment is added into the pager (its container).</summary>
	public abstract class FragmentStatePagerAdapter : Android.Support.V4.View.PagerAdapter
	{
		public const int BehaviorSetUserVisibleHint = 0;
		public const int BehaviorResumeOnlyCurrentFragment = 1;

		readonly FragmentManager fm;
		readonly Dictionary<int, Fragment> fragments = new Dictionary<int, Fragment> ();
		FragmentTransaction current;
		Fragment primary;

		protected FragmentStatePagerAdapter (FragmentManager fm)
		{
			this.fm = fm;
		}

		/// <summary>
		/// The behavior argument is ignored. In the support library,
		/// BehaviorResumeOnlyCurrentFragment caps non-current pages at started rather than resumed.
		/// </summary>
		protected FragmentStatePagerAdapter (FragmentManager fm, int behavior) : this (fm) { }

		protected FragmentStatePagerAdapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public abstract Fragment GetItem (int position);

		public override Java.Lang.Object InstantiateItem (ViewGroup container, int position)
		{
			if (fragments.TryGetValue (position, out var f))
				return f;
			if (fm == null)
				throw new Java.Lang.IllegalStateException ("FragmentStatePagerAdapter has no FragmentManager");
			if (current == null)
				current = fm.BeginTransaction ();
			f = GetItem (position);
			fragments [position] = f;
			if (f != primary)
				f.UserVisibleHint = false;
			current.Add (container.Id, f);
			return f;
		}

		public override void DestroyItem (ViewGroup container, int position, Java.Lang.Object @object)
		{
			var f = (Fragment) @object;
			fragments.Remove (position);
			if (current == null)
				current = fm.BeginTransaction ();
			current.Remove (f);
			if (f == primary)
				primary = null;
		}

		public override void SetPrimaryItem (ViewGroup container, int position, Java.Lang.Object @object)
		{
			var f = @object as Fragment;
			if (f == primary)
				return;
			if (primary != null)
				primary.UserVisibleHint = false;
			if (f != null)
				f.UserVisibleHint = true;
			primary = f;
		}

		public override void FinishUpdate (ViewGroup container)
		{
			if (current != null) {
				var t = current;
				current = null;
				t.CommitNowAllowingStateLoss ();
			}
		}

		public override bool IsViewFromObject (View view, Java.Lang.Object @object) => ((Fragment) @object).View == view;

		/// <summary>
		/// Returns null, so page fragment states are not kept across a restore. The support library
		/// saves each page's fragment state here.
		/// </summary>
		public override IParcelable SaveState () => null;

		public override void RestoreState (IParcelable state, Java.Lang.ClassLoader loader) { }
	}

	/// <summary>
	/// Inherits removal of pages that leave the pager. The support library's FragmentPagerAdapter
	/// detaches them instead, which keeps the fragment instances.
	/// </summary>
	public abstract class FragmentPagerAdapter : FragmentStatePagerAdapter
	{
		protected FragmentPagerAdapter (FragmentManager fm) : base (fm) { }

		protected FragmentPagerAdapter (FragmentManager fm, int behavior) : base (fm, behavior) { }

		protected FragmentPagerAdapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}

	public static class ActivityCompat
	{
		public static void RequestPermissions (Android.App.Activity activity, string [] permissions, int requestCode)
			=> Host.RequestPermissions (activity, null, permissions, requestCode);

		public static bool ShouldShowRequestPermissionRationale (Android.App.Activity activity, string permission) => Host.ShouldShowRationale (permission);

		public static Permission CheckSelfPermission (Context context, string permission) => Host.CheckPermission (permission);

		public static void StartActivityForResult (Android.App.Activity activity, Intent intent, int requestCode, Bundle options) => activity.StartActivityForResult (intent, requestCode);

		public static void FinishAffinity (Android.App.Activity activity) => activity.FinishAffinity ();

		public static void Recreate (Android.App.Activity activity) => activity.Recreate ();

		public interface IOnRequestPermissionsResultCallback : IJavaObject, IDisposable
		{
			void OnRequestPermissionsResult (int requestCode, string [] permissions, Permission [] grantResults);
		}
	}

	public class NotificationCompat : Java.Lang.Object
	{
		public const int PriorityMin = -2;
		public const int PriorityLow = -1;
		public const int PriorityDefault = 0;
		public const int PriorityHigh = 1;
		public const int PriorityMax = 2;
		public const int DefaultAll = -1;
		public const int DefaultSound = 1;
		public const int DefaultVibrate = 2;
		public const int DefaultLights = 4;
		public const int VisibilityPublic = 1;
		public const int VisibilityPrivate = 0;

		public class Builder : Java.Lang.Object
		{
			readonly Notification.Builder b;

			public Builder (Context context) { b = new Notification.Builder (context); }
			public Builder (Context context, string channelId) { b = new Notification.Builder (context, channelId); }

			public Builder SetContentTitle (string title) { b.SetContentTitle (title); return this; }
			public Builder SetContentTitle (Java.Lang.ICharSequence title) { b.SetContentTitle (title); return this; }
			public Builder SetContentText (string text) { b.SetContentText (text); return this; }
			public Builder SetContentText (Java.Lang.ICharSequence text) { b.SetContentText (text); return this; }
			public Builder SetSmallIcon (int icon) { b.SetSmallIcon (icon); return this; }
			/// <summary>
			/// This setter, along with SetShowWhen, SetSound, SetVibrate, SetVisibility, SetStyle,
			/// SetTicker and SetNumber, is ignored in this stub. NotificationCompat.Builder applies
			/// all of them to the notification.
			/// </summary>
			public Builder SetLargeIcon (Android.Graphics.Bitmap icon) => this;
			public Builder SetAutoCancel (bool autoCancel) { b.SetAutoCancel (autoCancel); return this; }
			public Builder SetContentIntent (PendingIntent intent) { b.SetContentIntent (intent); return this; }
			public Builder SetDefaults (int defaults) { b.SetDefaults (defaults); return this; }
			public Builder SetPriority (int priority) { b.SetPriority (priority); return this; }
			public Builder SetColor (int color) { b.SetColor (color); return this; }
			public Builder SetChannelId (string channelId) { b.SetChannelId (channelId); return this; }
			public Builder SetWhen (long when) { b.SetWhen (when); return this; }
			public Builder SetShowWhen (bool show) => this;
			public Builder SetOngoing (bool ongoing) { b.SetOngoing (ongoing); return this; }
			public Builder SetSound (Android.Net.Uri sound) => this;
			public Builder SetVibrate (long [] pattern) => this;
			public Builder SetVisibility (int visibility) => this;
			public Builder SetStyle (Style style) => this;
			public Builder SetTicker (string text) => this;
			public Builder SetNumber (int number) => this;
			public Notification Build () => b.Build ();
		}

		public abstract class Style : Java.Lang.Object { }

		/// <summary>
		/// Every setter here is ignored, so the built notification never shows expanded text. The
		/// support library's BigTextStyle does show it.
		/// </summary>
		public class BigTextStyle : Style
		{
			public BigTextStyle () { }
			public BigTextStyle (Builder builder) { }
			public BigTextStyle BigText (string text) => this;
			public BigTextStyle BigText (Java.Lang.ICharSequence text) => this;
			public BigTextStyle SetBigContentTitle (string title) => this;
			public BigTextStyle SetSummaryText (string text) => this;
		}
	}

	public sealed class NotificationManagerCompat : Java.Lang.Object
	{
		static readonly NotificationManagerCompat instance = new NotificationManagerCompat ();

		public static NotificationManagerCompat From (Context context) => instance;

		public bool AreNotificationsEnabled () => NotificationManager.Instance.AreNotificationsEnabled ();

		public void Notify (int id, Notification notification) => NotificationManager.Instance.Notify (id, notification);

		public void Notify (string tag, int id, Notification notification) => NotificationManager.Instance.Notify (tag, id, notification);

		public void Cancel (int id) => NotificationManager.Instance.Cancel (id);

		public void CancelAll () => NotificationManager.Instance.CancelAll ();
	}

	/// <summary>Builds the back stack for an intent (parent activities first), then starts them.</summary>
	public sealed class TaskStackBuilder : Java.Lang.Object
	{
		readonly Context context;
		readonly List<Intent> intents = new List<Intent> ();

		TaskStackBuilder (Context context)
		{
			this.context = context;
		}

		public static TaskStackBuilder Create (Context context) => new TaskStackBuilder (context);

		public TaskStackBuilder AddNextIntent (Intent nextIntent)
		{
			intents.Add (nextIntent);
			return this;
		}

		/// <summary>
		/// Only the intent itself is added here. The support library also adds the manifest parent
		/// activities ahead of it.
		/// </summary>
		public TaskStackBuilder AddNextIntentWithParentStack (Intent nextIntent) => AddNextIntent (nextIntent);

		/// <summary>
		/// These overloads add nothing in this stub. The support library adds the parent chain
		/// declared in the manifest.
		/// </summary>
		public TaskStackBuilder AddParentStack (Android.App.Activity sourceActivity) => this;

		public TaskStackBuilder AddParentStack (Type sourceActivityClass) => this;

		public TaskStackBuilder AddParentStack (ComponentName sourceActivityName) => this;

		public int IntentCount => intents.Count;

		public Intent EditIntentAt (int index) => intents [index];

		/// <summary>
		/// Only the last intent is wrapped in this stub, unlike the support library, which builds
		/// one PendingIntent over all the intents.
		/// </summary>
		public PendingIntent GetPendingIntent (int requestCode, int flags) => intents.Count == 0 ? null : PendingIntent.GetActivity (context, requestCode, intents [intents.Count - 1], (PendingIntentFlags) flags);

		public void StartActivities ()
		{
			for (int i = 0; i < intents.Count; i++) {
				var intent = new Intent (intents [i]);
				if (i == 0)
					intent.AddFlags (ActivityFlags.NewTask | ActivityFlags.ClearTask);
				context.StartActivity (intent);
			}
		}
	}

	public sealed class ShareCompat : Java.Lang.Object
	{
		public sealed class IntentBuilder : Java.Lang.Object
		{
			readonly Android.App.Activity activity;
			readonly Intent intent = new Intent (Intent.ActionSend);
			string chooserTitle;

			IntentBuilder (Android.App.Activity activity)
			{
				this.activity = activity;
			}

			public static IntentBuilder From (Android.App.Activity launchingActivity) => new IntentBuilder (launchingActivity);

			public IntentBuilder SetType (string mimeType) { intent.SetType (mimeType); return this; }
			public IntentBuilder SetText (string text) { intent.PutExtra (Intent.ExtraText, text); return this; }
			public IntentBuilder SetText (Java.Lang.ICharSequence text) => SetText (text?.ToString ());
			public IntentBuilder SetSubject (string subject) { intent.PutExtra (Intent.ExtraSubject, subject); return this; }
			public IntentBuilder SetChooserTitle (string title) { chooserTitle = title; return this; }
			public IntentBuilder SetChooserTitle (int resId) => SetChooserTitle (activity.GetString (resId));
			public IntentBuilder SetChooserTitle (Java.Lang.ICharSequence title) => SetChooserTitle (title?.ToString ());
			public IntentBuilder SetStream (Android.Net.Uri streamUri) { intent.PutExtra (Intent.ExtraStream, streamUri); return this; }
			public IntentBuilder SetEmailTo (string [] addresses) { intent.PutExtra (Intent.ExtraEmail, addresses); return this; }
			public Intent Intent => intent;
			public Intent CreateChooserIntent () => Intent.CreateChooser (intent, chooserTitle);
			public void StartChooser () => activity.StartActivity (CreateChooserIntent ());
		}
	}
}

namespace Android.Support.V4.Content
{
	public class ContextCompat : Java.Lang.Object
	{
		public static int GetColor (Context context, int id) => context.Resources.GetColor (id);

		public static Android.Graphics.Drawables.Drawable GetDrawable (Context context, int id) => context.Resources.GetDrawable (id);

		public static Android.Content.Res.ColorStateList GetColorStateList (Context context, int id) => context.Resources.GetColorStateList (id);

		public static Permission CheckSelfPermission (Context context, string permission) => Host.CheckPermission (permission);

		/// <summary>
		/// The options bundle is dropped, whereas ContextCompat passes it to StartActivity.
		/// </summary>
		public static void StartActivity (Context context, Intent intent, Bundle options) => context.StartActivity (intent);

		/// <summary>
		/// Calls StartService here. ContextCompat calls StartForegroundService on Android 8.0 and
		/// later.
		/// </summary>
		public static void StartForegroundService (Context context, Intent intent) => context.StartService (intent);

		/// <summary>
		/// Gives one entry only. ContextCompat returns a directory for each external storage
		/// volume.
		/// </summary>
		public static Java.IO.File [] GetExternalFilesDirs (Context context, string type) => new [] { context.GetExternalFilesDir (type) };

		public static Java.IO.File GetDataDir (Context context) => context.DataDir;
	}

	/// <summary>In-process broadcasts: registered receivers get them on the UI thread.</summary>
	public sealed class LocalBroadcastManager : Java.Lang.Object
	{
		static readonly LocalBroadcastManager instance = new LocalBroadcastManager ();
		readonly List<(BroadcastReceiver receiver, IntentFilter filter)> receivers = new List<(BroadcastReceiver, IntentFilter)> ();
		Context context;

		public static LocalBroadcastManager GetInstance (Context context)
		{
			instance.context = context?.ApplicationContext ?? context;
			return instance;
		}

		internal static void Reset ()
		{
			lock (instance.receivers)
				instance.receivers.Clear ();
		}

		public void RegisterReceiver (BroadcastReceiver receiver, IntentFilter filter)
		{
			lock (receivers)
				receivers.Add ((receiver, filter));
		}

		public void UnregisterReceiver (BroadcastReceiver receiver)
		{
			lock (receivers)
				receivers.RemoveAll (r => r.receiver == receiver);
		}

		/// <summary>
		/// Receivers are matched on action alone in this stub. The support library also matches the
		/// filter's categories, data type and scheme.
		/// </summary>
		public bool SendBroadcast (Intent intent)
		{
			List<(BroadcastReceiver receiver, IntentFilter filter)> targets;
			lock (receivers)
				targets = receivers.Where (r => r.filter.HasAction (intent.Action)).ToList ();
			if (targets.Count == 0)
				return false;
			var copy = new Intent (intent);
			Looper.MainLooper.Enqueue (() => {
				foreach (var r in targets)
					r.receiver.OnReceive (context, copy);
			}, 0, this);
			return true;
		}

		public void SendBroadcastSync (Intent intent)
		{
			List<(BroadcastReceiver receiver, IntentFilter filter)> targets;
			lock (receivers)
				targets = receivers.Where (r => r.filter.HasAction (intent.Action)).ToList ();
			foreach (var r in targets)
				r.receiver.OnReceive (context, intent);
		}
	}

	/// <summary>content:// URIs for the app's files: content://AUTHORITY/files/RELATIVE-PATH (relative to the data dir).</summary>
	public class FileProvider : Java.Lang.Object
	{
		/// <summary>
		/// Everything under the data dir maps to a fixed files segment here. The support library
		/// uses the roots declared in the provider's XML paths meta-data.
		/// </summary>
		public static Android.Net.Uri GetUriForFile (Context context, string authority, Java.IO.File file)
		{
			var full = System.IO.Path.GetFullPath (file.AbsolutePath);
			var root = System.IO.Path.GetFullPath (Host.DataDir);
			if (!full.StartsWith (root))
				throw new Java.Lang.IllegalArgumentException ("Failed to find configured root that contains " + full);
			var rel = full.Substring (root.Length).TrimStart (System.IO.Path.DirectorySeparatorChar).Replace (System.IO.Path.DirectorySeparatorChar, '/');
			return Android.Net.Uri.Parse ("content://" + authority + "/files/" + rel);
		}

		internal static string PathFor (Android.Net.Uri uri)
		{
			if (uri?.Scheme != "content")
				return null;
			var path = uri.Path ?? "";
			if (!path.StartsWith ("/files/"))
				return null;
			return System.IO.Path.Combine (Host.DataDir, path.Substring ("/files/".Length).Replace ('/', System.IO.Path.DirectorySeparatorChar));
		}
	}
}

namespace Android.Support.V4.Content.Res
{
	public static class ResourcesCompat
	{
		/// <summary>
		/// The theme is ignored here. ResourcesCompat resolves the drawable against the theme it is
		/// given.
		/// </summary>
		public static Android.Graphics.Drawables.Drawable GetDrawable (Android.Content.Res.Resources res, int id, Android.Content.Res.Resources.Theme theme) => res.GetDrawable (id);

		public static int GetColor (Android.Content.Res.Resources res, int id, Android.Content.Res.Resources.Theme theme) => res.GetColor (id);
	}
}
