/*
 * Manages the game-table fragment's lifecycle and its per-table settings. OnAttach binds the
 * hosting activity and looks up this room's view model in the open-games list by ROOMNAME;
 * OnActivityCreated and ExtractFont then load typefaces. OnResume decides whether the contest
 * button shows and hides the loader when this table was opened last. Visibility changes and pause
 * and view teardown are passed on to the shared view model, and OnDetach releases drawables, the
 * hand-challenge handler and memory. The setting models built in InitialiseSettingsModel each
 * carry their checkbox label, start state and click handler.
 */
using System;
using System.Runtime;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.Net;
using Android.Opengl;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using CounterTextView;
using MonoPoker.Adapters;
using MonoPoker.Global;
using MonoPoker.Priridor;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using Newtonsoft.Json;
using Square.Picasso;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace MonoPoker.Fragments
{
	public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
	{
		/// <summary>
		/// Builds one SettingsModel per table option, each with its click handler and
		/// TableSettingsEnum tag. Most start unchecked, enabled and shown, but fold-to-bet starts
		/// disabled and leave-seat starts hidden and disabled. rebuyNXSetting gets no checkbox
		/// label here.
		/// </summary>
		public void InitialiseSettingsModel()
		{
			sitoutSetting = new SettingsModel();
			sitoutSetting.OnClicked = delegate { chkSitOut_Click(); };
			sitoutSetting.NameOnCheckBox = "SITOUT";
			sitoutSetting.isChecked = false;
			sitoutSetting.isEnabled = true;
			sitoutSetting.isHidden = false;
			sitoutSetting.SettingFor = TableSettingsEnum.SITOUT;

			sitoutNextHandSetting = new SettingsModel();
			sitoutNextHandSetting.OnClicked = delegate { chkSitOutNextBB_Click(); };
			sitoutNextHandSetting.NameOnCheckBox = "SITOUT NEXT BB";
			sitoutNextHandSetting.isChecked = false;
			sitoutNextHandSetting.isEnabled = true;
			sitoutNextHandSetting.isHidden = false;
			sitoutNextHandSetting.SettingFor = TableSettingsEnum.SITOUTNEXTHAND;

			rebuyNXSetting = new SettingsModel();
			rebuyNXSetting.OnClicked = chbAutoRebuyNx_Click;
			rebuyNXSetting.isChecked = false;
			rebuyNXSetting.isEnabled = true;
			rebuyNXSetting.isHidden = false;
			rebuyNXSetting.SettingFor = TableSettingsEnum.REBUYNX;

			autoMuckSetting = new SettingsModel();
			autoMuckSetting.OnClicked = chbAutoMuck_Click;
			autoMuckSetting.NameOnCheckBox = "AUTO MUCK";
			autoMuckSetting.isChecked = false;
			autoMuckSetting.isEnabled = true;
			autoMuckSetting.isHidden = false;
			autoMuckSetting.SettingFor = TableSettingsEnum.AUTOMUCK;

			autoRebuySetting = new SettingsModel();
			autoRebuySetting.OnClicked = chbAutoRebuy_Click;
			autoRebuySetting.NameOnCheckBox = "AUTO REBUY";
			autoRebuySetting.isChecked = false;
			autoRebuySetting.isEnabled = true;
			autoRebuySetting.isHidden = false;
			autoRebuySetting.SettingFor = TableSettingsEnum.AUTOREBUY;

			autoAddonSetting = new SettingsModel();
			autoAddonSetting.OnClicked = chbAutoAddon_Click;
			autoAddonSetting.NameOnCheckBox = "AUTO ADDON";
			autoAddonSetting.isChecked = false;
			autoAddonSetting.isEnabled = true;
			autoAddonSetting.isHidden = false;
			autoAddonSetting.SettingFor = TableSettingsEnum.AUTOADDON;

			foldToBetSetting = new SettingsModel();
			foldToBetSetting.OnClicked = ChbFoldToBet_Click;
			foldToBetSetting.NameOnCheckBox = "FOLD TO ANY BET";
			foldToBetSetting.isChecked = false;
			foldToBetSetting.isEnabled = false;
			foldToBetSetting.isHidden = false;
			foldToBetSetting.SettingFor = TableSettingsEnum.FOLDTOBET;

			runItTwiceSetting = new SettingsModel();
			runItTwiceSetting.OnClicked = chbMultiRun_Click;
			runItTwiceSetting.NameOnCheckBox = "RUN IT TWICE";
			runItTwiceSetting.isChecked = false;
			runItTwiceSetting.isEnabled = true;
			runItTwiceSetting.isHidden = false;
			runItTwiceSetting.SettingFor = TableSettingsEnum.RUNITTWICE;

			leaveSeatSetting = new SettingsModel();
			leaveSeatSetting.OnClicked = chkLeaveSeat_Click;
			leaveSeatSetting.NameOnCheckBox = "LEAVE SEAT";
			leaveSeatSetting.isChecked = false;
			leaveSeatSetting.isEnabled = false;
			leaveSeatSetting.isHidden = true;
			leaveSeatSetting.SettingFor = TableSettingsEnum.LEAVESEAT;

			leaveSeatNexthandSetting = new SettingsModel();
			leaveSeatNexthandSetting.OnClicked = delegate { chkLeaveSeatNextHand_Click(); };
			// The label reads "EXIT TABLE" when the cash lobby filter's lvs flag is set or the
			// room uses anti-bum-hunting, and "LEAVE SEAT" otherwise.
			if ((GlobalApp.Current != null && GlobalApp.Current.lobbyfilter != null && GlobalApp.Current.lobbyfilter.cashFilter != null && GlobalApp.Current.lobbyfilter.cashFilter.lvs)
			|| (CurrentViewModel != null && CurrentViewModel.roomInfo != null && CurrentViewModel.roomInfo.isAntiBumHunting))
			{
				leaveSeatNexthandSetting.NameOnCheckBox = "EXIT TABLE NEXT HAND";
			}
			else
			{
				leaveSeatNexthandSetting.NameOnCheckBox = "LEAVE SEAT NEXT HAND";
			}
			// This option is checked only when the model's lsnh flag is set and the player has a
			// seat, and it is enabled only while seated.
			leaveSeatNexthandSetting.isChecked = CurrentViewModel.lsnh && CurrentViewModel.IsTakeSeat == true;
			leaveSeatNexthandSetting.isEnabled = CurrentViewModel.IsTakeSeat;
			leaveSeatNexthandSetting.isHidden = true;

			// Shown only for ring games. The room's game type is trimmed and upper-cased before it
			// is compared, so " ring" matches a RING value of "RING".
			if (CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == GlobalApp.Current.RING)
			{
				leaveSeatNexthandSetting.isHidden = false;
			}
			leaveSeatNexthandSetting.SettingFor = TableSettingsEnum.LEAVESEATNEXTHAND;

			// menuList starts empty, and this method adds none of the models above to it.
			menuList = new List<SettingsModel>();
		}

		public override void OnResume()
		{
			base.OnResume();
			// Recovers the activity from the application when OnAttach did not set it.
			if (mActivity == null && GameApplication.Current != null && GameApplication.Current.GameActivity != null)
			{
				mActivity = GameApplication.Current.GameActivity;
			}
			try
			{

				// The contest button shows only for dynamic rooms outside tourney mode.
				// CheckContestForFreeRoll below can still hide it.
				if ((GlobalApp.Current != null && GlobalApp.Current.gameType.ToLower() != "tourney" && CurrentViewModel != null && CurrentViewModel.roomInfo != null && CurrentViewModel.roomInfo.isDynamic == true))
				{
					btnContest.Visibility = ViewStates.Visible;
				}
				else
				{
					btnContest.Visibility = ViewStates.Gone;
				}

				if (GlobalApp.Current != null && GlobalApp.Current.OpenGames != null)
				{
					if (CurrentViewModel != null)
					{
						// Hides the game loader and sets up the bet options only when this room is
						// the most recently opened game. An empty OpenGames list makes the index
						// -1, which throws into the catch, so the freeroll check is skipped as
						// well.
						if (GlobalApp.Current.OpenGames[GlobalApp.Current.OpenGames.Count - 1].RoomName == CurrentViewModel.RoomName)
						{
							LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, "OnResume", "OnResume called.", "Hide Loader");
							GameApplication.Current.GameActivity.HideGameLoader();
							SetCustomBetOptions();
						}
					}
				}
				CheckContestForFreeRoll();
			}
			catch (Exception ex)
			{
				LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "OnResume");
			}
			// The typefaces are reloaded on a worker thread, so resume does not wait on font
			// loading. Errors are logged under "OnRun".
			Task.Run(new Action(() =>
			 {
				 try
				 {
					 if (CurrentViewModel != null && CurrentViewModel.Seats != null && mActivity != null)
					 {
						 ExtractFont();
					 }
				 }
				 catch (Exception ex)
				 {
					 LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "OnRun");
				 }
			 }));
		}

		/// <summary>
		/// Only ever hides the contest button and never shows it. Because OnResume calls it after
		/// its own visibility choice, a FREEROLL chip type overrides a dynamic room.
		/// </summary>
		void CheckContestForFreeRoll()
		{
			if (CurrentViewModel.roomInfo.chipType.ToUpper().Equals("FREEROLL"))
				btnContest.Visibility = ViewStates.Gone;
		}

		public override bool UserVisibleHint
		{
			get
			{
				return base.UserVisibleHint;
			}
			// Passes the fragment's visibility to the view model and to the countdown view. The
			// hand-challenge toast is updated only after the hand-challenge call has been made.
			set
			{
				base.UserVisibleHint = value;
				if (CurrentViewModel != null)
				{
					CurrentViewModel.UserVisibleHint = value;
					if (CurrentViewModel.calledHandChallengeApi)
						CallHandChallengeToast(value);
				}

				if (countDownTV != null)
					countDownTV.IsViewVisible = value;
			}
		}


		public override void OnPause()
		{
			base.OnPause();
			// A paused fragment counts as not visible on the model even when the hint itself still
			// says visible.
			if (CurrentViewModel != null)
				CurrentViewModel.UserVisibleHint = false;
		}


		public override void OnActivityCreated(Bundle savedInstanceState)
		{
			base.OnActivityCreated(savedInstanceState);
			try
			{
				typefaceNunito = Typeface.CreateFromAsset(this.Activity.ApplicationContext.Assets, "fonts/NunitoSans-Regular.ttf");
				typefaceNunitoBold = Typeface.CreateFromAsset(this.Activity.ApplicationContext.Assets, "fonts/NunitoSans-Bold.ttf");
				typefaceNunitoSemibold = Typeface.CreateFromAsset(this.Activity.ApplicationContext.Assets, "fonts/NunitoSans-SemiBold.ttf");
			}
			catch (Exception ex)
			{
				LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "GameArea");
			}
		}

		public override void OnDestroyView()
		{
			base.OnDestroyView();
			if (CurrentViewModel != null)
				CurrentViewModel.UserVisibleHint = null;

			if (countDownTV != null)
			{
				// Keeps the countdown state on the view model after the view is disposed. A
				// counter that has already ended is stored as null.
				CurrentViewModel.counterTextViewModel = countDownTV.CounterTextViewModel.CounterEnd ? null : countDownTV.CounterTextViewModel;
				countDownTV.Dispose();
				countDownTV = null;
			}
		}

		public override void OnDetach()
		{
			try
			{
				// Walks the root view tree and drops its drawables before the fragment detaches.
				if (v != null)
					unbindDrawables(v);

				_CloseHandChallengeToast();
				if (CurrentViewModel != null && CurrentViewModel.handChallengeToastHandler != null)
				{
					try
					{
						// Passing null removes every pending callback and message on the handler,
						// so no hand-challenge toast can fire after detach.
						CurrentViewModel.handChallengeToastHandler.RemoveCallbacksAndMessages(null);
						CurrentViewModel.handChallengeToastHandler = null;
					}
					catch (Exception tEx)
					{
						LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, tEx, "OnDetach");
					}
				}
				// Requests a collection from both the .NET runtime and the Java runtime.
				GC.Collect();
				Java.Lang.Runtime.GetRuntime().Gc();
			}
			catch (Exception ex)
			{
				LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "OnDetach roomname" + ROOMNAME);
			}

			// Placed after the try block, so the base detach runs even when cleanup throws.
			base.OnDetach();
		}



		public override void OnDestroy()
		{
			base.OnDestroy();

		}

		/// <summary>
		/// Recurses depth-first, disposing each background drawable's managed wrapper and clearing
		/// its callback so the drawable no longer points at the view. Only non-adapter ViewGroups
		/// are descended into and emptied, because AdapterView does not support RemoveAllViews. Any
		/// exception ends the whole walk and is logged with the room name.
		/// </summary>
		public void unbindDrawables(View view)
		{
			try
			{
				if (view.Background != null)
				{
					if (view.Background is BitmapDrawable)
						((BitmapDrawable)view.Background).Dispose();
					else if (view.Background is ColorDrawable)
						((ColorDrawable)view.Background).Dispose();
					else if (view.Background is AnimationDrawable)
						((AnimationDrawable)view.Background).Dispose();
					else if (view.Background is TransitionDrawable)
						((TransitionDrawable)view.Background).Dispose();

					view.Background.SetCallback(null);
				}

				bool isAdapterView = view is AdapterView;
				bool isViewGroup = view is ViewGroup;
				if (isViewGroup && !isAdapterView)
				{
					for (int i = 0; i < ((ViewGroup)view).ChildCount; i++)
					{
						unbindDrawables(((ViewGroup)view).GetChildAt(i));
					}
					((ViewGroup)view).RemoveAllViews();
					// Resource id 0 removes the container's background.
					view.SetBackgroundResource(0);
				}
			}
			catch (Exception ex)
			{
				LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "unbindDrawables roomname" + ROOMNAME);
			}

		}

		[Obsolete]
		public override void OnAttach(Activity activity)
		{
			base.OnAttach(activity);

			// Sets the activity, vibrator and fonts before the view model is looked up. A room
			// missing from OpenGames leaves CurrentViewModel unchanged.
			mActivity = (FragmentActivity)activity;
			vibrator = (Vibrator)mActivity.GetSystemService(Context.VibratorService);
			ExtractFont();

			if (GlobalApp.Current != null && GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Count > 0 && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == ROOMNAME))
				CurrentViewModel = GlobalApp.Current.OpenGames.Find(a => a.RoomName == ROOMNAME).model;
		}
		/// <summary>
		/// OR-ing these flags into the current decor-view flags hides the status and navigation
		/// bars and lays content out behind them. ImmersiveSticky makes bars revealed by a swipe
		/// hide again on their own.
		/// </summary>
		public void ImmersiveMode(View decorView = null)
		{
			try
			{
				if (decorView == null)
					decorView = mActivity.Window.DecorView;

				int uiOptions = (int)decorView.SystemUiVisibility;
				uiOptions |= (int)SystemUiFlags.LayoutHideNavigation;
				uiOptions |= (int)SystemUiFlags.Fullscreen;
				uiOptions |= (int)SystemUiFlags.ImmersiveSticky;
				uiOptions |= (int)SystemUiFlags.LayoutFullscreen;
				uiOptions |= (int)SystemUiFlags.HideNavigation;
				uiOptions |= (int)SystemUiFlags.LayoutStable;
				decorView.SystemUiVisibility = (StatusBarVisibility)uiOptions;
			}
			catch (Exception ex)
			{
				LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "ImmersiveMode");
			}
		}
		/// <summary>
		/// Adds the same layout and hiding flags but uses Immersive instead of ImmersiveSticky.
		/// Because flags are only OR-ed in, any bit already set on the decor view stays set.
		/// </summary>
		public void RemoveImmersiveMode(View decorView = null)
		{
			try
			{
				if (decorView == null)
					decorView = mActivity.Window.DecorView;

				int uiOptions = (int)decorView.SystemUiVisibility;
				uiOptions |= (int)SystemUiFlags.LayoutHideNavigation;
				uiOptions |= (int)SystemUiFlags.Fullscreen;
				uiOptions |= (int)SystemUiFlags.LayoutStable;
				uiOptions |= (int)SystemUiFlags.LayoutFullscreen;
				uiOptions |= (int)SystemUiFlags.HideNavigation;

				uiOptions |= (int)SystemUiFlags.Immersive;
				decorView.SystemUiVisibility = (StatusBarVisibility)uiOptions;
			}
			catch (Exception ex)
			{
				LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "ImmersiveMode");
			}
		}

		public override void OnViewStateRestored(Bundle savedInstanceState)
		{
			base.OnViewStateRestored(savedInstanceState);
		}

		public override void OnSaveInstanceState(Bundle outState)
		{
			base.OnSaveInstanceState(outState);
		}

		/// <summary>
		/// Replaces every typeface field with the ones loaded through Utility, including the three
		/// Nunito faces set in OnActivityCreated. It needs mActivity set.
		/// </summary>
		void ExtractFont()
		{
			typefaceCalibri = Utility.getCalibri(mActivity.ApplicationContext);
			typefaceCards = Utility.getCardFont(mActivity.ApplicationContext);
			typefaceOswald = Utility.getOswald(mActivity.ApplicationContext);
			typefaceNunito = Utility.getNunito(mActivity.ApplicationContext);
			typefaceNunitoSemibold = Utility.getNunitoSemiBold(mActivity.ApplicationContext);
			typefaceNunitoBold = Utility.getNunitoBold(mActivity.ApplicationContext);
			typefacePaddington = Utility.gettypefacePaddington(mActivity.ApplicationContext);
			// Converts the density scale to dots per inch against Android's 160 dpi baseline,
			// truncating the result. For example, density 2.0 gives 320 and density 2.625 gives
			// 420.
			DEVICEDPI = (int)(mActivity.Resources.DisplayMetrics.Density * 160);
		}
	}
}
