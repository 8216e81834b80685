// Stand-in for the Android Support Library v7 appcompat app parts (Xamarin.Android.Support.v7.AppCompat):
// Android.Support.V7.App.AppCompatActivity and AlertDialog (the platform AlertDialog's behaviour).
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Support.V7.App
{
	public class AppCompatActivity : Android.Support.V4.App.FragmentActivity
	{
		public AppCompatActivity () { }

		public AppCompatActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		/// <summary>
		/// Always null here, whereas the real property gives the activity's action bar and is null
		/// only when there is none.
		/// </summary>
		public ActionBar SupportActionBar => null;

		/// <summary>
		/// This stub ignores the toolbar, whereas the real method makes it the activity's action
		/// bar.
		/// </summary>
		public void SetSupportActionBar (Android.Views.View toolbar) { }

		public bool SupportRequestWindowFeature (int featureId) => Window.RequestFeature ((Android.Views.WindowFeatures) featureId);
	}

	public abstract class ActionBar : Java.Lang.Object
	{
		public abstract void Hide ();
		public abstract void Show ();
	}

	public class AlertDialog : Android.App.AlertDialog
	{
		protected AlertDialog (Context context) : base (context) { }

		protected AlertDialog (Context context, int themeResId) : base (context, themeResId) { }

		public new class Builder : Android.App.AlertDialog.Builder
		{
			public Builder (Context context) : base (context) { }

			public Builder (Context context, int themeResId) : base (context, themeResId) { }

			protected override Android.App.AlertDialog NewDialog () => new AlertDialog (Context, 0);

			public new AlertDialog Create () => (AlertDialog) base.Create ();

			public new AlertDialog Show ()
			{
				var d = Create ();
				d.Show ();
				return d;
			}

			public new Builder SetTitle (string title) { base.SetTitle (title); return this; }
			public new Builder SetTitle (int titleId) { base.SetTitle (titleId); return this; }
			public new Builder SetTitle (Java.Lang.ICharSequence title) { base.SetTitle (title); return this; }
			public new Builder SetMessage (string message) { base.SetMessage (message); return this; }
			public new Builder SetMessage (int messageId) { base.SetMessage (messageId); return this; }
			public new Builder SetMessage (Java.Lang.ICharSequence message) { base.SetMessage (message); return this; }
			public new Builder SetIcon (int iconId) { base.SetIcon (iconId); return this; }
			public new Builder SetView (Android.Views.View view) { base.SetView (view); return this; }
			public new Builder SetView (int layoutResId) { base.SetView (layoutResId); return this; }
			public new Builder SetCancelable (bool cancelable) { base.SetCancelable (cancelable); return this; }
			public new Builder SetPositiveButton (string text, EventHandler<DialogClickEventArgs> handler) { base.SetPositiveButton (text, handler); return this; }
			public new Builder SetPositiveButton (int textId, EventHandler<DialogClickEventArgs> handler) { base.SetPositiveButton (textId, handler); return this; }
			public new Builder SetPositiveButton (string text, IDialogInterfaceOnClickListener listener) { base.SetPositiveButton (text, listener); return this; }
			public new Builder SetNegativeButton (string text, EventHandler<DialogClickEventArgs> handler) { base.SetNegativeButton (text, handler); return this; }
			public new Builder SetNegativeButton (int textId, EventHandler<DialogClickEventArgs> handler) { base.SetNegativeButton (textId, handler); return this; }
			public new Builder SetNegativeButton (string text, IDialogInterfaceOnClickListener listener) { base.SetNegativeButton (text, listener); return this; }
			public new Builder SetNeutralButton (string text, EventHandler<DialogClickEventArgs> handler) { base.SetNeutralButton (text, handler); return this; }
			public new Builder SetItems (string [] items, EventHandler<DialogClickEventArgs> handler) { base.SetItems (items, handler); return this; }
			public new Builder SetOnDismissListener (IDialogInterfaceOnDismissListener l) { base.SetOnDismissListener (l); return this; }
			public new Builder SetOnCancelListener (IDialogInterfaceOnCancelListener l) { base.SetOnCancelListener (l); return this; }
		}
	}
}
