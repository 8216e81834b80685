/*
 * Hosts every open poker table as a page in one landscape screen and routes server game events to
 * the right table. Nearly every public method takes a room name, finds that room's page fragment
 * through the pager adapter with GetCurrentGameFragment, and forwards the event; it does nothing
 * when the room has no live page or the user object is missing. The global OpenGames list of room
 * models and the adapter's pages are kept in step: AddNewFragmentPager adds a page only for a room
 * already in OpenGames, and RoomExitExecute removes the model first, then the page, and returns to
 * the lobby when no room remains. The room choice arrives in a GAME_BUNDLE intent extra, read in
 * OnCreate or OnNewIntent, and OnResume acts on it and then clears it. OnStop starts a
 * disconnection timer when the app goes to the background and OnResume disposes it, while
 * IsApplicationInBackground decides whether a turn raises a system notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using static MonoPoker.Global.GlobalApp;
using MonoPoker.Priridor.models;
using MonoPoker.Global;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Android.Content;
using MonoPoker.Adapters;
using Sfs2X.Entities;
using MonoPoker.Fragments;
using Sfs2X.Entities.Data;
using Sfs2X.Core;
using Newtonsoft.Json.Linq;
using System.Linq.Expressions;
using MonoPoker.Priridor.entities;
using Android.Runtime;
using MonoPoker.Controllers;
using MonoPoker.Tourney;
using Android.Views;
using Android.Graphics;
using Android.Support.V4.App;
using Android.Support.V4.View;
using MonoPoker.Library;
using Android.Views.Animations;
using MonoPoker.Priridor.common;
using static MonoPoker.Utilities.Connection;

namespace MonoPoker
{
    /// <summary>
    /// Because the activity handles Orientation and ScreenSize changes itself, a rotation or resize
    /// does not recreate it, so the pager and its fragments survive. The screen is also locked to
    /// landscape, and AdjustResize shrinks the layout when the soft keyboard opens.
    /// </summary>
    [Activity(Label = "GameActivity", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Landscape, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class GameActivity : GameRoomScreen
    {
        /// <summary>
        /// OnCreate passes this to the pager as OffscreenPageLimit, so up to six pages on each side
        /// of the visible table keep their fragment views alive instead of being torn down. It is
        /// public and static, so a change here affects every later OnCreate.
        /// </summary>
        public static int OffScrrenLimit = 6;
        /// <summary>
        /// Holds one GameFragment per open room, and most event methods reach a table through it.
        /// It is created only when the pager view exists, so it stays null otherwise.
        /// </summary>
        public ViewPagerAdapter mAdapter;

        /// <summary>
        /// Shows one table at a time. Several methods use its CurrentItem as the table the user is
        /// looking at and ignore the room name they receive.
        /// </summary>
        public NonSwipeableViewPager mPager;
        /// <summary>
        /// Handler on the creating thread, used only to schedule the automatic HideGameLoader call
        /// 9000 ms after ShowGameLoader.
        /// </summary>
        Handler h = new Handler();
        /// <summary>
        /// Room to open as a new page when it has none. It is set from the intent bundle and
        /// emptied by OnResume once handled, so later resumes do not act on it again.
        /// </summary>
        string ROOM_TO_JOIN;
        /// <summary>
        /// Room whose page should be brought to the front. It is set from the intent bundle,
        /// checked in OnCreate against OpenGames, and emptied by OnResume after use.
        /// </summary>
        string LANDING_GAME_ROOM;
        public PageIndicator mIndicator;
        
        /// <summary>
        /// The loading dialog now showing, or null when none is. HideGameLoader sets it back to
        /// null after dismissing it.
        /// </summary>
        private ProgressDialog pdProgress;
        public List<CheckBox> chkEntryChipCheckBoxes;
        /// <summary>
        /// Fetched in OnCreate and used only for the extra 500 ms vibration that follows a turn
        /// notification on devices below API 26.
        /// </summary>
        Vibrator vibrator;

        public GameActivity()
        {
        }

        /// <summary>
        /// The Xamarin runtime calls this constructor when it needs a managed wrapper for an
        /// existing Java-side instance, so it must stay for the activity to be re-wrapped.
        /// </summary>
        public GameActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        #region Overridden Methods

        /// <summary>
        /// Reads the room choice from the intent and leaves for the lobby when the landing room is
        /// no longer open. Otherwise it sets up a fullscreen layout and the pager with its adapter
        /// and page listener. Failures are logged, not rethrown, and IsGameAreaAlreadyOpened is set
        /// at the end unless the early return to the lobby was taken.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, "OnCreate", "OnCreate called.", "GameArea");

            try 
	        {	        
                if (this == null)
                {
                    Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
                    System.Environment.Exit(0); // Close the app
                }

                // Publishes this instance globally. The page listener and other callers reach the
                // adapter and pager through GameApplication.Current.GameActivity, so it must be
                // set before any event is routed here.
                GameApplication.Current.GameActivity = this;
                vibrator = (Vibrator)GetSystemService(Android.Content.Context.VibratorService);


                // Both room names are only stored here; OnResume decides what to do with them once
                // the connection state is known.
                if (Intent != null)
                {
                    Bundle tempBundle = Intent.GetBundleExtra("GAME_BUNDLE");
                    if (!tempBundle.IsEmpty)
                    {
                        this.LANDING_GAME_ROOM = tempBundle.GetString("LANDING_GAME_ROOM");
                        this.ROOM_TO_JOIN = tempBundle.GetString("ROOM_TO_JOIN");
                    }
                }

                //if open games count >0 and required room in intnet is not exists in open games then goto lobby/MainActivity.
               
                if (GlobalApp.Current.OpenGames != null && !String.IsNullOrEmpty(LANDING_GAME_ROOM) && !GlobalApp.Current.OpenGames.Exists(a=> a.RoomName == LANDING_GAME_ROOM))
                {
                    // GoToLobby finishes this activity. The return skips the window and pager
                    // setup below and leaves IsGameAreaAlreadyOpened unchanged.
                    GoToLobby();
                    return;
                }

                // KeepScreenOn stops the display from sleeping while a table is open.
                this.Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);
                this.Window.SetFlags(WindowManagerFlags.KeepScreenOn, WindowManagerFlags.KeepScreenOn);

                ImmersiveMode();
                SetContentView(Resource.Layout.GameActivity);

                // Adds LayoutHideNavigation on top of the flags ImmersiveMode set, so content is
                // laid out as if the navigation bar were hidden.
                View decor = Window.DecorView;
                var uiOption = (int)decor.SystemUiVisibility;
                uiOption |= (int)Android.Views.SystemUiFlags.LayoutHideNavigation;
                decor.SystemUiVisibility = (StatusBarVisibility)uiOption;

                mPager = FindViewById<NonSwipeableViewPager>(Resource.Id.view_pager);

                // Runs only while IsGameAreaAlreadyOpened is false, emptying the fragment
                // manager's list before a new adapter is attached to the pager.
                if (!GameApplication.Current.IsGameAreaAlreadyOpened && SupportFragmentManager.Fragments != null && SupportFragmentManager.Fragments.Count >= 0)
                {
                    SupportFragmentManager.Fragments.Clear();
                }

                // Without the pager view none of this setup happens and mAdapter stays null; the
                // null checks on mAdapter in the other methods cover that state.
                if (mPager != null)
                {
                    this.mPager.OffscreenPageLimit = OffScrrenLimit;
                    this.mAdapter = new ViewPagerAdapter(this, mPager, SupportFragmentManager);
                    this.mPager.Adapter = mAdapter;
                    // The listener updates FrontRoomName and the background state of each page
                    // whenever another page is selected.
                    this.mPager.SetOnPageChangeListener(new MyPageChangeListener(this));
                    this.mPager.SetPagingEnabled(true);
                }
	        }
	        catch (Java.Lang.RuntimeException ex)
	        {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "OnCreate");
	        }
            catch (System.Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "OnCreate");
            }

            // Set even when the setup above threw and was logged, so the fragment-clearing step
            // does not run again while the flag stays true.
            GameApplication.Current.IsGameAreaAlreadyOpened = true;
        }

       

        /// <summary>
        /// Records the screen name and starts the node socket when GlobalApp reports it
        /// unconnected. Exceptions from either step are logged, not rethrown.
        /// </summary>
        protected override void OnStart()
        {
            try
            {
                base.OnStart();
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, "OnStart", "OnStart called.", "GameArea");
                GlobalApp.Current.SetScreenName("gamearea");
                if (GlobalApp.Current != null && !GlobalApp.Current.IsNodeConnected)
                {
                    NodeSocket.Instance.initSocket();
                }
            }
            catch (System.Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "OnStart");
            }
        }

        /// <summary>
        /// Acts only when the app has gone to the background. It mutes sound on every page and,
        /// when the SmartFox connection is up and no timer is pending, starts a timer of
        /// DisconnectInterval milliseconds. OnResume disposes that timer, so coming back before it
        /// elapses cancels the disconnect.
        /// </summary>
        protected override void OnStop()
        {
            try
            {
                base.OnStop();
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, "OnStop", "OnStop called.", "GameArea");
                if (GameApplication.Current.IsAppInBackground) { DisableAudio(); }
                // The null check on DisconnectionTimer stops a second OnStop from stacking another
                // timer and handler while one is already counting.
                if (GameApplication.Current.IsAppInBackground && ConnectionState.IsSmartFoxConnected && GlobalApp.Current.DisconnectionTimer == null)
                {
                    // The Elapsed handler lives on GlobalApp rather than on this activity, and
                    // OnResume disposes this same shared timer.
                    GlobalApp.Current.DisconnectionTimer = new System.Timers.Timer(GlobalApp.Current.DisconnectInterval);
                    GlobalApp.Current.DisconnectionTimer.Elapsed += GlobalApp.Current.DisconnectionTimer_Elapsed;
                    GlobalApp.Current.DisconnectionTimer.Enabled = true;
                }
            }
            catch (System.Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "OnStop");
            }
        }

        #endregion

        /// <summary>
        /// Passes a challenge result to the table only when the room is still in OpenGames and has
        /// a live page.
        /// </summary>
        internal void OnChallangesCongrates(string output, string roomname, bool isMoney)
        {
            if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomname))
            {
                var game = GetCurrentGameFragment(roomname);
                if (game != null)
                {
                    game.OnChallangesCongrates(output, roomname, isMoney);
                }
            }
        }

        /// <summary>
        /// Works through the static GameActivity reference rather than this, so it acts on
        /// whichever game screen is registered. It does nothing once GoToLobby has cleared that
        /// reference.
        /// </summary>
        public void DisableAudio()
        {
            try
            {
                if (GameApplication.Current.GameActivity != null && GameApplication.Current.GameActivity.mAdapter != null)
                {
                    var fragments = GameApplication.Current.GameActivity.mAdapter.GetActiveGameFragments();
                    if (fragments != null)
                    {
                        foreach (var item in fragments)
                        {
                            if (item != null)
                            {
                                item.DisableAudio();
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "DisableAudio");
            }
        }

        /// <summary>
        /// Sets the sound-disabled flag on every open room model, including rooms without a live
        /// page, and StartSound clears it again. DisableAudio, by contrast, acts on the page
        /// fragments.
        /// </summary>
        public void StopSound()
        {
            try
            {
                if (GlobalApp.Current.OpenGames != null)
                {
                    foreach (var item in GlobalApp.Current.OpenGames)
                    {
                        item.model.IsSoundDisable = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "StopSound");
            }
        }
     

        public void StartSound()
        {
            try
            {
                if (GlobalApp.Current.OpenGames != null)
                {
                    foreach (var item in GlobalApp.Current.OpenGames)
                    {
                        item.model.IsSoundDisable = false;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "StartSound");
            }
        }

        /// <summary>
        /// Handles a new intent delivered to the running screen. A bundle stores both room names,
        /// and when it came from a turn notification the pager jumps to the landing room on the UI
        /// thread. A null intent only refreshes the adapter, and an intent without the bundle does
        /// nothing. OnResume later acts on the stored rooms as well.
        /// </summary>
        protected override void OnNewIntent(Intent intent)
        {
            try
            {
                base.OnNewIntent(intent);

                if (intent != null)
                {
                    Bundle bundle = intent.GetBundleExtra("GAME_BUNDLE");
                    if (bundle != null)
                    {
                        this.LANDING_GAME_ROOM = bundle.GetString("LANDING_GAME_ROOM");
                        this.ROOM_TO_JOIN = bundle.GetString("ROOM_TO_JOIN");
                        bool isFromNotification = bundle.GetBoolean("IS_FROM_NOTIFICATION");
                        RunOnUiThread(() =>
                        {
                            try
                            {
                                if (isFromNotification && !string.IsNullOrEmpty(LANDING_GAME_ROOM))
                                {
                                    // GetRoomIndex returns -1 for a room with no page, and the
                                    // pager then stays where it is. Passing false turns off the
                                    // scroll animation.
                                    int index = mAdapter.GetRoomIndex(LANDING_GAME_ROOM);
                                    if (mPager != null && index > -1)
                                    {
                                        mPager.SetCurrentItem(index, false);
                                    }
                                }
                            }
                            catch (System.Exception ex) { Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "OnNewIntent"); }
                        });

                        if (mPager != null)
                        {
                            this.mPager.SetPagingEnabled(true);
                        }
                    }
                }
                else
                {
                    if (mPager != null && mAdapter != null)
                    {
                        try
                        {
                            RunOnUiThread(() =>
                            {
                                mAdapter.NotifyDataSetChanged();
                            });
                        }
                        catch (System.Exception ex) { Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "OnNewIntent"); }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "OnNewIntent");
            }
        }

        public override void OnWindowFocusChanged(bool hasFocus)
        {
            base.OnWindowFocusChanged(hasFocus);
        }
        #region room exit and enter methods

        /// <summary>
        /// Adds a page only for a room that is already in OpenGames. The adapter receives the
        /// pager's current index and the room model's wait-list and anti-bum-hunting flags. A room
        /// missing from OpenGames, or a missing pager, adds nothing.
        /// </summary>
        public void AddNewFragmentPager(string roomToJoin)
		{
			try
			{
                if (mPager != null)
                {
                    // Despite its name, this is the index of the visible page, and the adapter
                    // receives it as a position argument.
                    int pageCount = mPager.CurrentItem;
                    if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Any(a=> a.RoomName == roomToJoin))
                    {   
                        mAdapter.AddFragment(typeof(GameFragment), roomToJoin, pageCount, -1, GlobalApp.Current.OpenGames.Find(a=> a.RoomName == roomToJoin).model.roomInfo.isTableFromWaitList, GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomToJoin).model.roomInfo.isAntiBumHunting);
                    }
                }
			}
			catch (System.Exception ex)
			{
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "AddNewFragmentPager");
			}
		}

        /// <summary>
        /// Marks every open room model as in the background, then marks the one whose OpenGames
        /// index equals the pager's current index as in the foreground. This relies on OpenGames
        /// and the pages sharing one order. With the pager on page 2 and three open games, games 0
        /// and 1 become background and game 2 foreground; with only two games nothing changes.
        /// </summary>
        public void GetCurrentpage()
        {
            if (mPager != null)
            {
                int pageCount = mPager.CurrentItem;
                if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Count > pageCount)
                {
                    foreach (var item in GlobalApp.Current.OpenGames)
                    {
                        item.model.IsFragmentInBackGround = true;
                    }

                    GlobalApp.Current.OpenGames[pageCount].model.IsFragmentInBackGround = false;
                }
            }
        }

        #endregion

        /// <summary>
        /// Dismisses any loading dialog before the screen leaves the foreground.
        /// </summary>
        protected override void OnPause()
        {
            base.OnPause();
            HideGameLoader();
        }

        protected override void OnResumeFragments()
        {
            base.OnResumeFragments();
        }

        /// <summary>
        /// Brings the screen back: clears the background flags, drops the promotions image loader,
        /// cancels any disconnection timer started in OnStop and re-applies immersive mode. With a
        /// live connection it opens or fronts the requested room, clears both room fields and
        /// restores joined rooms. When no communication object exists at all, it returns to the
        /// lobby.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, "OnResume", "OnResume called.", "GameArea");

            try
            {
                //To check whether if user left game area without proper functioning of onStop method
                GlobalApp.Current.IsAppInBackground = false;
                GlobalApp.Current.IsGameView = true;
                GlobalApp.Current.ForegroundActivity = CurrentActivity.GAME_ACTIVITY;
                
                // Disposes the shared promotions image loader held on GlobalApp and clears the
                // reference.
                if (GlobalApp.Current.picassoPromotions != null)
                {
                    GlobalApp.Current.picassoPromotions.Dispose();
                    GlobalApp.Current.picassoPromotions = null;
                }

                // Reaching this before the timer's interval elapses stops the background
                // disconnect that OnStop set up.
                if (GlobalApp.Current.DisconnectionTimer != null)
                {
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, "OnStart", "Stop disconnection timer", "GAMEAREA");
                    GlobalApp.Current.DisconnectionTimer.Dispose();
                    GlobalApp.Current.DisconnectionTimer = null;
                }

                ImmersiveMode();

                if (!ConnectionState.IsSfsCommNull)
                {
                    if (ConnectionState.IsSmartFoxConnected && !ConnectionState.IsMySelfNull)
                    {
                        // ROOM_TO_JOIN takes priority. When it names an open room without a page,
                        // a page is added; when it is not in OpenGames, IsGameView is set false.
                        // LANDING_GAME_ROOM is considered only when ROOM_TO_JOIN is empty.
                        if (!string.IsNullOrEmpty(ROOM_TO_JOIN))
                        {
                            if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == ROOM_TO_JOIN))
                            {
                                if (GetCurrentGameFragment(ROOM_TO_JOIN) == null)
                                {
                                    AddNewFragmentPager(ROOM_TO_JOIN);
                                }
                                
                            }
                            else
                            {
                                GlobalApp.Current.IsGameView = false;
                            }
                        }
                        else if (!string.IsNullOrEmpty(LANDING_GAME_ROOM) && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == LANDING_GAME_ROOM))
                        {
                            if (GetCurrentGameFragment(LANDING_GAME_ROOM) == null)
                            {
                                AddNewFragmentPager(LANDING_GAME_ROOM);
                            }

                            // The landing room is brought to the front even when its page already
                            // existed. GetRoomIndex gives -1 when the page is still missing, which
                            // leaves the pager unchanged.
                            int index = mAdapter.GetRoomIndex(LANDING_GAME_ROOM);
                            if (mPager != null && index > -1)
                            {
                                mPager.SetCurrentItem(index, false);
                            }
                        }
                        // Both fields are emptied after any handling so a later resume does not
                        // add or jump to a room again. They are reset only on this connected path.
                        ROOM_TO_JOIN = string.Empty;
                        LANDING_GAME_ROOM = string.Empty;

                        // Runs every time the connected path is taken, after any page has been
                        // added above.
                        GlobalApp.Current.sfsclient.RestoreJoinedRooms();
                    }

                    if (GlobalApp.Current != null)
                    {
                        // Server time is requested whenever the communication object exists,
                        // whether or not the connection is up.
                        Utilities.Utility.GetServerTime(true);
                    }

                    var fragments = GameApplication.Current.GameActivity.mAdapter.GetActiveGameFragments();

                    if (GlobalApp.Current.ConnectingToSFSServer)
                    {
                        //Show alert box on every open fragment because Alert Messages are stored at Fragment level 
                        // only after push game fragment on top they will be shown
                        if (fragments != null)
                        {
                            foreach (var v in fragments)
                            {
                                // Pages whose v is null are skipped; the others each show the
                                // reconnecting alert.
                                if (v != null && v.v != null)
                                {
                                    v.ShowNetworkAlertBox("CONNECTION", "Reconnecting", "msg");
                                }
                            }
                        }
                    }
                }
                else
                {                    
                    // No communication object exists, so the screen leaves for the lobby.
                    GoToLobby();
                }
            }
            catch (System.Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "OnResume");
            }
        }

        /// <summary>
        /// Clears the global GameActivity reference before starting the lobby and finishing, so
        /// events routed through GameApplication.Current.GameActivity find no screen while this one
        /// closes.
        /// </summary>
        public void GoToLobby()
        {
            Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, "GoToLobby", "Going back to lobby", "GAMEAREA");
            GameApplication.Current.GameActivity = null;
            StartActivity(typeof(MainActivity));
            Finish();
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            base.OnRestoreInstanceState(savedInstanceState);
        }

        /// <summary>
        /// After the base call, it strips drawables from the whole layout tree and requests both a
        /// managed and a Java garbage collection. The global GameActivity reference is cleared only
        /// when no room is open, so a destroy with rooms still open leaves it set. Only
        /// Java.Lang.Exception is caught here.
        /// </summary>
        protected override void OnDestroy()
        {
            try
            {
                base.OnDestroy();
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, "OnDestroy", "OnDestroy called.", "GameArea");
                var root = FindViewById(Resource.Id.main_layout);
                if (root != null) { unbindDrawables(root); }
                GC.Collect();
                Java.Lang.Runtime.GetRuntime().Gc();
                if (GlobalApp.Current.OpenGames == null || GlobalApp.Current.OpenGames.Count == 0) { GameApplication.Current.GameActivity = null; }                
            }
            catch (Java.Lang.Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "OnDestroy");
            }
        }

        /// <summary>
        /// Walks the view tree depth first. On each background it disposes the managed wrapper of
        /// the four listed drawable types and detaches the callback, then recurses into the
        /// children and empties each group. AdapterView groups are neither emptied nor visited,
        /// because RemoveAllViews is not supported on them.
        /// </summary>
        private void unbindDrawables(View view)
        {
            try
            {
                if (view.Background != null)
                {
                    if (view.Background is Android.Graphics.Drawables.BitmapDrawable) { ((Android.Graphics.Drawables.BitmapDrawable)view.Background).Dispose(); }
                    else if (view.Background is Android.Graphics.Drawables.ColorDrawable) { ((Android.Graphics.Drawables.ColorDrawable)view.Background).Dispose(); }
                    else if (view.Background is Android.Graphics.Drawables.AnimationDrawable) { ((Android.Graphics.Drawables.AnimationDrawable)view.Background).Dispose(); }
                    else if (view.Background is Android.Graphics.Drawables.TransitionDrawable) { ((Android.Graphics.Drawables.TransitionDrawable)view.Background).Dispose(); }
                    // Clearing the callback unlinks the drawable from its view. This runs for
                    // every background, not just the four types disposed above.
                    view.Background.SetCallback(null);
                }

                bool isViewGroup = view is ViewGroup;
                bool isAdapterView = view is AdapterView;

                if (isViewGroup && !isAdapterView)
                {
                    // ChildCount is read on every pass and children are removed only after the
                    // loop, so each child is visited exactly once.
                    for (int i = 0; i < ((ViewGroup)view).ChildCount; i++)
                    {
                        unbindDrawables(((ViewGroup)view).GetChildAt(i));
                    }

                    ((ViewGroup)view).RemoveAllViews();
                    ((ViewGroup)view).SetBackgroundResource(0);
                }
            }
            catch (System.Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "unbindDrawables");
            }
        }


        #region Game Event Response Related Codes

        /// <summary>
        /// Forwards the game-start event to the room's page. Like the other forwarding methods
        /// here, it does nothing when the room has no page or the user object is missing.
        /// </summary>
        public void GameStartedExecute(string roomName)
		{
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null) { fragment.OnGameStartedExecute(); }
		}

        public void displayDealerChat(string dealerChat, string roomName)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null) { fragment.DisplayDealerChat(dealerChat); }
        }

        #endregion

        /// <summary>
        /// Adds layout and hide flags to whatever is already set. Content is laid out behind the
        /// status and navigation bars, both bars are hidden, and ImmersiveSticky lets a swipe show
        /// them briefly before they hide again. It is called at create, at resume and after the
        /// loader hides.
        /// </summary>
        public void ImmersiveMode()
        {
            var decorView = Window.DecorView;
            var uiOptions = (int)decorView.SystemUiVisibility;

            uiOptions |= (int)SystemUiFlags.LayoutStable;
            uiOptions |= (int)SystemUiFlags.LayoutHideNavigation;
            uiOptions |= (int)SystemUiFlags.LayoutFullscreen;
            uiOptions |= (int)SystemUiFlags.HideNavigation;
            uiOptions |= (int)SystemUiFlags.ImmersiveSticky;
            uiOptions |= (int)SystemUiFlags.Fullscreen;

            decorView.SystemUiVisibility = (StatusBarVisibility)uiOptions;
        }

        #region All Listener Respective Methods
        // Self: Pot Money In Game Arena Returns
        public void PotMoneyReturnExecute(string roomName)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null) { fragment.PotMoneyReturnExecute(); }
        }

        /// <summary>
        /// After the table handles the action, the open-tables tab blinks when the acting player is
        /// the local player. A room missing from OpenGames throws on that lookup, which is logged
        /// under its own tag.
        /// </summary>
        public void UserActionExecute(string roomName, int animduration, long timestamp)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null) { fragment.UserActionExecute(animduration, timestamp); }

            //blink sound with the tab bar
            try
            {
                // Compares the playerId of this room model's UserAction with myPlayerId. A failed
                // lookup is caught below and does not undo the action already shown.
                if (GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName).model.UserAction.playerId == GlobalApp.Current.myPlayerId)
                {
                    BlinkOpenTables(roomName);
                }
            }
            catch (Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.BLINK_OPEN_TABLES, ex, "UserActionExecute");
            }
        }

        /// <summary>
        /// Redraws seat states with all three flags passed as false.
        /// </summary>
        public void DisplaySeatsState(string roomName)
		{
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null) { fragment.DisplaySeatsState(false, false, false); }
		}

        // on room joined
        public void DisplayGameSeats(string roomName, List<JArray> seatsArray)
        {
            // Receives the raw seat arrays sent when a room is joined and hands them to the page
            // unparsed.
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null) { fragment.DisplaySeats(seatsArray); }
        }

        public void GameTimerExecute(GameStartEntity gameSatrtEntity, string roomName)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null) { fragment.GameTimerExecute(gameSatrtEntity); }
        }

        public void OnAllin(string roomName)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null)
            {
                fragment.OnAllInResponse();
            }
        }

        public void PotInfoExecute(string roomName)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null) { fragment.PotInfoExecute(); }

        }

        public void AccoutInfoExecute(string roomName)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null) { 
                fragment.AccountInfoExecute();
            }
        }

        public void PlayersInfoExecute(string roomName)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null) { fragment.PlayersInfoExecute(); }
        }

        /// <summary>
        /// A timestamp of 0 is passed through unchanged when the caller gives none.
        /// </summary>
        public void DealerInfoExecute(string roomName, double timestamp = 0)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null) { fragment.DealerInfoExecute(timestamp); }
        }
        //        // Self/Other: Hole cards in Canvas View
        public void HoleCardExecute(string roomName, int animduration = 0, long timestamp = 0)
        {
            // Shows every player's cards, then re-enables the deal-making switch and hides its
            // popup. Any failure is logged by message only.
            try
            {
                GameFragment fragment = GetCurrentGameFragment(roomName);
                if (fragment != null) { fragment.ShowAllPlayersCard(animduration, timestamp); }

                fragment.EnableDealMakingSwitchBox();
                fragment.HideDealMakingPopUp();
            }
            catch (Exception ex)
            {
                Utilities.LogManager.WriteToFile(ex.Message);
            }
        }
        //        // Self/Other: Community cards in Canvas view
        public void CommunityCardExecute(string roomName, bool IsFromCallBack = false)
        {
            // IsFromCallBack is passed through so the page can tell a callback-driven redraw from
            // a fresh deal.
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null) { fragment.CommunityCardExecute(IsFromCallBack); }
        }

        //Info message from server on top and Admin announcement.
        public void GameMessageInfoExecute(string infoMessage, string roomName,string type = "")
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null)
            {
                fragment.GameInfoMessageExecute(infoMessage, type);
            }
        }

        public void ShowAntePot(string roomName)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null)
            {
                fragment.ShowAntePot();
            }
        }

        /// <summary>
        /// Has three outcomes. An STT table records the clicked seat from TakeSeat and refreshes
        /// account info. A RING table with a pending TakeSeat and no userAccount allows the seat,
        /// records it and sends an account request. Every other table lets the page handle the
        /// permission itself.
        /// </summary>
        public void AllowTakeSeatExecute(string roomName)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null)
            {
                if (fragment.CurrentViewModel.roomInfo.gameType == "STT")
                {
                    fragment.CurrentViewModel.SttSeatClicked = fragment.CurrentViewModel.TakeSeat.seatId;
                    fragment.CurrentViewModel.IsSttSitClicked = true;
                    fragment.AccountInfoExecute();
                }
                else if (fragment.CurrentViewModel.roomInfo.gameType == "RING" && fragment.CurrentViewModel.TakeSeat != null && fragment.CurrentViewModel.userAccount == null)
                {
                    fragment.CurrentViewModel.isTakeSeatAllowed = true;
                    fragment.CurrentViewModel.RingSeatClicked = fragment.CurrentViewModel.TakeSeat.seatId;
                    fragment.SendAccountRequest();
                }
                else
                {
                    fragment.AllowTakeSeatExecute();
                }
            }
        }

        /// <summary>
        /// Shows the warning on the visible page whatever room roomName names; roomName only fills
        /// in the message.
        /// </summary>
        public void ShowExitRoomWarning(string roomName)
        {
            try
            {
                GameFragment fragment = (GameFragment)mAdapter.GetFragment(mPager.CurrentItem);
                if (fragment != null)
                {
                    fragment.ShowMaxRoomJoinExitMsg(roomName);
                }
            }
            catch (Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "ShowExitRoomWarning");
            }
        }

        /// <summary>
        /// Handles a room exit in one of two ways. Normally the room model's timers are disposed,
        /// the model leaves OpenGames, the joined-user list is requested and the page work follows
        /// on the UI thread. Once a logout request has been sent, only the model is disposed and
        /// removed, with no page change, request or navigation.
        /// </summary>
        public void RoomExitExecute(string roomName)
        {
            try
            {
                if (!GlobalApp.Current.IslogOutRequestSent)
                {
                    if (GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
                    {
                        if (GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
                        {
                            GameViews gameView = GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName);
                            gameView.model.DisposeAllTimers();
                            GlobalApp.Current.OpenGames.Remove(gameView);
                            // Sent only on the normal path, after the model has left OpenGames.
                            LobbyController.Current.sendUserJoinedListRequest();
                        }

                        RunOnUiThread(() =>
                        {
                            // The last room closing fetches account info and returns to the lobby;
                            // otherwise this room's page is removed, and when it was the screen's
                            // only page (a game screen opened from the lobby holds just its own
                            // table) an open room takes its place. The check runs on the UI
                            // thread after the model has been removed.
                            if (GlobalApp.Current.OpenGames.Count <= 0)
                            {
                                LobbyController.Current.GetAccountInfo(string.Empty, string.Empty);
                                GoToLobby();
                            }
                            else
                            {
                                if (GlobalApp.Current.OpenGames.Count > 0 && GetCurrentGameFragment(roomName) != null)
                                {
                                    mAdapter.RemoveFragment(roomName);
                                    if (mAdapter.Count == 0)
                                    {
                                        AddNewFragmentPager(GlobalApp.Current.OpenGames[0].RoomName);
                                    }
                                }
                            }
                        });
                    }
                }
                else
                {
                    if (GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
                    {
                        GameViews gameView = GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName);
                        gameView.model.DisposeAllTimers();
                        GlobalApp.Current.OpenGames.Remove(gameView);
                    }
                }


            }
            catch (System.Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "RoomExitExecute");
            }
        }

        /// <summary>
        /// Forwards the reconnection cleanup to one room's page, using the lookup that requires the
        /// user object.
        /// </summary>
        public void ClearAssetsOnReconnection(string roomName)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null)
            {
                fragment.ClearAssetsOnReconnection();
            }
        }

        /// <summary>
        /// Runs on reconnection. For every open room it clears the auto add-on and rebuy choices,
        /// the re-entry info and the buy-in and game timers. For rooms with a page it also resets
        /// turn state and, on the UI thread, removes turn panels, closes buy-in forms, cancels the
        /// turn notification and clears animations and assets. The stored room data loses its auto
        /// add-on and rebuy flags last.
        /// </summary>
        public void RemoveAllUserTurn()
        {
            if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Count > 0)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.RECONNECTION, "RemoveAllUserTurn", "Removing assets on game table on reconnection.", "GAMEAREA");
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.RECONNECTION, "RemoveAllUserTurn", "Open games count:" + GlobalApp.Current.OpenGames.Count.ToString(), "GAMEAREA");
                foreach (var view in GlobalApp.Current.OpenGames)
                {
                    GameModel model = view.model;
                    if (model != null)
                    {
                        model.isHidePlayButton = false;
                        model.autoAddonChecked = false;
                        model.autoRebuyChecked = false;
                        model.autoRebuyNxChecked = false;
                        model.ReentryChipinfo = null;

                        // Each timer is disposed and nulled, so later null checks see no running
                        // timer.
                        if (model.buyInTimer != null)
                        {
                            Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.RECONNECTION, "RemoveAllUserTurn", "Stoping buyinTimer for roomName:" + view.RoomName, "GAMEAREA");
                            model.buyInTimer.Dispose();
                            model.buyInTimer = null;
                        }

                        if (model.GameTimer != null)
                        {
                            Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.RECONNECTION, "RemoveAllUserTurn", "Stoping gameTimer for roomName:" + view.RoomName, "GAMEAREA");
                            model.GameTimer.Dispose();
                            model.GameTimer = null;
                        }
                    }

                    if (!String.IsNullOrEmpty(view.RoomName))
                    {
                        // Uses the reconnection lookup, which does not require the user object, so
                        // pages are still found while that object is missing.
                        GameFragment fragment = GetCurrentGameFragmentReconnection(view.RoomName);
                        if (fragment != null)
                        {
                            model.TurnTime = 0;
                            model.CurrentTurnPlayerId = 0;
                            model.IsClientReady = false;
                            model.winnerInfo = null;
                            model.AdminMsg = string.Empty;
                            // The model fields above are reset at once on the calling thread,
                            // while the view work is posted to the UI thread.
                            RunOnUiThread(() =>
                            {
                                try
                                {
                                    fragment.RemoveUserTurnPanel();
                                    fragment.CloseBuyInForm();
                                    ClearNotification(view.RoomName);
                                    fragment.ClearCardAnimation(false);
                                    fragment.ClearAssetsOnReconnection();
                                }
                                catch (System.Exception ex) { Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.RECONNECTION, ex, "RemoveAllUserturn"); }
                            });
                        }
                    }
                }
            }

            // Reset auto rebuy addon
            foreach (var item in GlobalApp.Current.roomDataStored)
            {
                // Runs even when no game is open, clearing the same two flags in every stored room
                // data entry.
                item.autoAddonChecked = false;
                item.autoRebuyChecked = false;              
            }
        }
                
        /// <summary>
        /// Does nothing when the room has no page. Otherwise all the work runs on the UI thread,
        /// and the room model is read there.
        /// </summary>
        public void UserTurnExecute(int turnId, string roomName)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null)
            {
                RunOnUiThread(() =>
                    {
                        try
                        {
                            //blink sound with the tab bar
                            GameModel GameModel = GlobalApp.Current.OpenGames.Find(a => a.RoomName == roomName)?.model;
                            if (GameModel != null && GameModel.roomInfo != null && GameModel.roomInfo.gameType != null)
                            {
                                bool isValidMySeat = true;
                                // In MTT and STT rooms, sit-out mode stops the local seat from
                                // counting: the table does not blink and no notification is sent,
                                // though the page still gets the turn. For example, an STT room in
                                // sit-out with turnId equal to myPlayerId only updates the table.
                                if (GameModel.IsSitOutModeActive)
                                {
                                    if (GameModel.roomInfo.gameType.Trim().ToUpper() == "MTT" || GameModel.roomInfo.gameType.Trim().ToUpper() == "STT")
                                    {
                                        isValidMySeat = false;
                                    }
                                }
                                if (isValidMySeat && turnId == GlobalApp.Current.myPlayerId)
                                {
                                    BlinkOpenTables(roomName);
                                }
                                // IsApplicationInBackground also refreshes the global
                                // IsAppInBackground flag. The notification needs the app in the
                                // background and IsMyTurn set on the model.
                                if (IsApplicationInBackground(this) && GameModel.IsMyTurn)
                                {
                                    if (isValidMySeat)
                                    {
                                        SendUserTurnNotification(roomName);
                                    }
                                }
                                fragment.UserTurnExecute(turnId, true);
                            }
                        }
                        catch (Exception ex) { Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.USERTURN, ex, "UserTurnExecute() roomName:"+ roomName); }
                    });                
            }
        }

        /// <summary>
        /// Logs the call, then has GameController update the open-table tab for this room.
        /// </summary>
        public void BlinkOpenTables(string roomName)
        {
            Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, "BlinkOpenTables", "BlinkOpenTables called", roomName);
            GameController.Current.UpdateOpenTable(roomName);
        }

        /// <summary>
        /// Tells every active page to redraw its open-table tab for roomName, on the UI thread.
        /// </summary>
        public void UpdateOpenTableForAllRooms(string roomName)
        {
            RunOnUiThread(() =>
            {
                try
                {
                    if (mAdapter != null)
                    {
                        Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, "UpdateOpenTableForAllRooms", "Updating open table for all opened rooms", roomName);
                        var fragments = mAdapter.GetActiveGameFragments();
                        foreach (var item in fragments)
                        {
                            if (item != null)
                            {
                                item.UpdateOpenTableTab(roomName);
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.BLINK_OPEN_TABLES, ex, "UpdateOpenTableForAllRooms");
                }
            });
        }

        /// <summary>
        /// Posts a notification that reopens this screen with LANDING_GAME_ROOM set to the room and
        /// IS_FROM_NOTIFICATION true, which OnNewIntent uses to jump to that page. The notification
        /// id is the part of the room name after the first '#', so each room replaces its own
        /// notification and ClearNotification can cancel it. A name without '#' throws and is only
        /// logged.
        /// </summary>
        public void SendUserTurnNotification(String roomName)
        {
            RunOnUiThread(() =>
            {
                try
                {
                    Intent intent = new Intent(this, typeof(GameActivity));
                    Bundle bundle = new Bundle();
                    bundle.PutString("ROOM_TO_JOIN", string.Empty);
                    bundle.PutString("LANDING_GAME_ROOM", roomName);
                    bundle.PutBoolean("IS_FROM_NOTIFICATION", true);
                    intent.PutExtra("GAME_BUNDLE", bundle);
                    // For a room name like "Table#17", Split gives "Table" and "17", so the id is
                    // 17. A non-numeric second part throws FormatException, which is caught below.
                    int notificationId = Convert.ToInt32(roomName.Split('#')[1]);

                    Android.Support.V4.App.TaskStackBuilder stackBuilder = Android.Support.V4.App.TaskStackBuilder.Create(this);
                    stackBuilder.AddParentStack(this);
                    stackBuilder.AddNextIntent(intent);
                    // The room's id serves as the request code, and CancelCurrent replaces an
                    // older pending intent for the same room with one carrying the current bundle,
                    // while other rooms keep their own.
                    var pendingIntent = PendingIntent.GetActivity(this, notificationId, intent, PendingIntentFlags.CancelCurrent);
                    NotificationManager manager = (NotificationManager)GetSystemService(Context.NotificationService);

                    Notification.Builder builder;

                    // On API 26 and above a notification must name a channel, and the channel's
                    // vibration setting takes the place of the per-notification defaults used on
                    // older versions.
                    if ((int)Android.OS.Build.VERSION.SdkInt >= 26)
                    {
                        string NOTIFICATIONCHANNELID = "cardroom_channel_id";
                        string USERCHANNELNAME = "Cardroom Poker";
                        builder = new Notification.Builder(this)
                           .SetAutoCancel(true)
                           .SetChannelId(NOTIFICATIONCHANNELID)
                           .SetContentIntent(pendingIntent)
                           .SetContentTitle("User Turn")
                           .SetContentText("Turn Received in " + roomName)
                           .SetSmallIcon(Resource.Drawable.icon);

                        builder.SetColor((int)Color.ParseColor("#e21f26"));
                        builder.SetLargeIcon(BitmapFactory.DecodeResource(Resources, Resource.Drawable.logo));
                        // Android keeps one channel per id, so repeating this call on every turn
                        // still leaves a single channel.
                        NotificationChannel notificationChannel = new NotificationChannel(NOTIFICATIONCHANNELID, USERCHANNELNAME, NotificationImportance.High);
                        notificationChannel.EnableVibration(true);
                        manager.CreateNotificationChannel(notificationChannel);
                    }
                    else if ((int)Android.OS.Build.VERSION.SdkInt >= 21)
                    {
                        builder = new Notification.Builder(this)
                        .SetAutoCancel(true)
                        .SetContentIntent(pendingIntent)
                        .SetContentTitle("User Turn")
                        .SetContentText("Turn Received in " + roomName)
                        .SetSmallIcon(Resource.Drawable.icon);

                        builder.SetColor((int)Color.ParseColor("#e21f26"));

                        builder.SetLargeIcon(BitmapFactory.DecodeResource(Resources, Resource.Drawable.logo));
                        builder.SetPriority((int)NotificationPriority.High);
                        builder.SetDefaults(NotificationDefaults.Sound | NotificationDefaults.Vibrate);
                    }
                    else
                    {
                        // Vibration pattern in milliseconds: wait 0, vibrate 300, pause 150,
                        // vibrate 300.
                        long[] pattern = new long[] { 0, 300, 150, 300 };

                        builder = new Notification.Builder(this)
                        .SetAutoCancel(true)
                        .SetContentIntent(pendingIntent)
                        .SetSmallIcon(Resource.Drawable.icon)
                        .SetContentTitle("User Turn")
                        .SetContentText("Turn Received in " + roomName)
                        .SetVibrate(pattern);

                        builder.SetLargeIcon(BitmapFactory.DecodeResource(Resources, Resource.Drawable.logo));
                    }

                    manager.Notify(notificationId, builder.Build());

                    // Below API 26 the phone also vibrates directly for 500 ms, on top of any
                    // notification vibration.
                    if ((int)Android.OS.Build.VERSION.SdkInt < 26)
                    {
                        if (vibrator != null)
                        {
                            vibrator.Vibrate(500);
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "SendUserTurnNotification");
                }
            });
        }



        /// <summary>
        /// Cancels the room's turn notification on the UI thread, using the same id rule as
        /// SendUserTurnNotification. A room name without a numeric part after '#' is logged.
        /// </summary>
        public void ClearNotification(String roomName)
        {
            RunOnUiThread(() =>
            {
                try
                {
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.USERTURN, "ClearNotification", "Clearing user turn notification", roomName);
                    int notificationId = Convert.ToInt32(roomName.Split('#')[1]);
                    NotificationManager manager = (NotificationManager)GetSystemService(Context.NotificationService);
                    manager.Cancel(notificationId);
                }
                catch (System.Exception ex)
                {
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "ClearNotification");
                }
            });
        }

        public void RemovePlayerTimer(String roomName)
        {
            try
            {
                GameFragment fragment = GetCurrentGameFragment(roomName);
                if (fragment != null) { fragment.RemovePlayerTimer(); }
            }
            catch (System.Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "RemovePlayerTimer");
            }
        }

        public void RoundEndExecute(int delayForNextRound, String roomName)
        {
            try
            {
                GameFragment fragment = GetCurrentGameFragment(roomName);
                if (fragment != null) { fragment.RoundEndExecute(delayForNextRound, roomName); }
            }
            catch (System.Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "RoundEndExecute");
            }

        }

        /// <summary>
        /// isMyTurn chooses between the local player's timer bar and another player's.
        /// </summary>
        public void UpdateProgress(String roomName, bool isMyTurn)
        {
            try
            {
                GameFragment fragment = GetCurrentGameFragment(roomName);
                if (fragment != null)
                {
                    if (!isMyTurn) { fragment.PlayerTimerProgress(); }
                    else { fragment.SelfTimerProgress(); }
                }
            }
            catch (System.Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "UpdateProgress");
            }
        }

        /// <summary>
        /// isPlayAudio is passed on only for the local player's time bank.
        /// </summary>
        public void UpdateTimeBankProgress(String roomName, bool isMyTurn, bool isPlayAudio = false)
        {
            try
            {
                GameFragment fragment = GetCurrentGameFragment(roomName);
                if (fragment != null)
                {
                    if (!isMyTurn) { fragment.TimeBankProgress(); }
                    else { fragment.SelfTimeBankProgress(isPlayAudio); }
                }
            }
            catch (System.Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "UpdateTimeBankProgress");
            }
        }

        public void RemoveTimeBank(String roomName, int playerID)
        {
            try
            {
                GameFragment fragment = GetCurrentGameFragment(roomName);
                if (fragment != null) { fragment.RemoveTimeBank(playerID); }
            }
            catch (System.Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "RemoveTimeBank");
            }
        }

        public void RemoveSelfTimeBank(String roomName)
        {
            try
            {
                GameFragment fragment = GetCurrentGameFragment(roomName);
                if (fragment != null) { fragment.RemoveSelfTimeBank(); }
            }
            catch (System.Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "RemoveSelfTimeBank");
            }
        }

        
        /// <summary>
        /// Routes by the response's fRoom field rather than by a room-name argument.
        /// </summary>
        internal void OnBuyinResponse(BuyInFormModel response)
        {
            GameFragment fragment = GetCurrentGameFragment(response.fRoom);
            if (fragment != null)
            {
                fragment.OnBuyinResponse(response);
            }
        }

        public void RemoveSelfTimer(String roomName)
        {
            try
            {
                GameFragment fragment = GetCurrentGameFragment(roomName);
                if (fragment != null) { fragment.HideMyTimerProgress(); }
            }
            catch (System.Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "RemoveSelfTimer");
            }
        }

        /// <summary>
        /// The winner display is posted to the UI thread, while the deal-making switch is disabled
        /// on the calling thread. Off the UI thread, the switch can therefore change before the
        /// winners show.
        /// </summary>
        public void WinnerExecute(String roomName)
        {
            try
            {
                GameFragment fragment = GetCurrentGameFragment(roomName);
                if (fragment != null) {
                    RunOnUiThread(() => fragment.WinnerExecute(this, EventArgs.Empty));
                    fragment.DisableDealMakingSwitchBox();
                }
            }
            catch (System.Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "WinnerExecute");
            }
        }

        public void SttWinnerExecute(String roomName)
        {
            try
            {
                GameFragment fragment = GetCurrentGameFragment(roomName);
                if (fragment != null) { fragment.SttWinnerExecute(); }
            }
            catch (System.Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "SttWinnerExecute");
            }
        }

        public void SttLooserExecute(String roomName)
        {
            try
            {
                GameFragment fragment = GetCurrentGameFragment(roomName);
                if (fragment != null) { fragment.SttLooserExecute(); }
            }
            catch (System.Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "SttLooserExecute");
            }
        }

        public void PlayerAwayExecute(String roomName)
        {
            try
            {
                GameFragment fragment = GetCurrentGameFragment(roomName);
                if (fragment != null) { fragment.PlayerAwayExecute(); }
            }
            catch (System.Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "PlayerAwayExecute");
            }
        }
        public void WaitListUpdateExecute(String roomName)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null) { fragment.OnWaitListUpdate(); }
        }

        public void SitOutExecute(String roomName)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null) { fragment.OnSitOutResponse(); }
        }

        /// <summary>
        /// Passes the room name and the blind, time and tab values straight through to the page's
        /// popup.
        /// </summary>
        public void ShowResponsibleGamingPopUp(String roomName, String blinds, String validationTime, String tab, String ctab)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null) { fragment.ShowResponsibleGamingPopUp(roomName, blinds, validationTime, tab, ctab); }
        }

        public void OnBountyUpdate(String roomName)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null) { fragment.OnBountyUpdate(); }
        }

        public void OnMttBlindResponse(String roomName)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null) { fragment.OnBlindInfo(); }
        }

        public void UpdateBBStack(String roomName)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null) { fragment.UpdateBBStack(); }
        }

        public void ShowToastMsg(String roomName)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null) { fragment.ShowToastMsg(); }
        }

        public void ShowPvtTableExpirePopUp(String roomName, string Message)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null) { fragment.ShowExpirePopup(roomName,Message); }
        }

        public void ShowTableDestroyPopUp(String roomName, string Message,int timer)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null) { fragment.ShowTableDestroyPopUp(Message, timer); }
        }

        public void OnAnteTaken(String roomName)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null) { fragment.OnAnteTaken(); }
        }

        public void OnRebuyInfo(String roomName)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null) { fragment.OnRebuyChipInfo(); }
        }

        public void OnRebuyTimer(String roomName)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null) { fragment.OnRebuyTimer(); }
        }

       
        public void OnRebuySuccessList(String roomName)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null) { fragment.OnRebuySuccessUserList(); }
        }

        public void OnMuckTeaseResponse(String roomName)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null) { fragment.OnMuckTeaseResponse(); }
        }

        /// <summary>
        /// Shows the loss reason on the visible page only.
        /// </summary>
        public void OnConnectionLost(String Reason)
        {
            GameFragment fragment = (GameFragment)mAdapter.GetFragment(mPager.CurrentItem);
            if (fragment != null)
            {
                fragment.OnConnectionLost(Reason);
            }
        }

        /// <summary>
        /// Hides the loader and lets every active page react. It then flags every open room model
        /// as rebuilt after reconnection, including rooms without a page.
        /// </summary>
        public void OnConnectionResume()
        {
            HideGameLoader();
            var fragments = GameApplication.Current.GameActivity.mAdapter.GetActiveGameFragments();

            if (fragments != null)
            {
                foreach (var item in fragments)
                {
                    item.OnConnectionResume();
                }
            }

            foreach (var item in GlobalApp.Current.OpenGames)
            {
                item.model.IsViewCreatedFromReconnection = true;
            }



        }

        /// <summary>
        /// Same steps as OnConnectionResume, except the room models are not flagged.
        /// </summary>
        public void OnConnectionRetry()
        {
            HideGameLoader();
            var fragments = GameApplication.Current.GameActivity.mAdapter.GetActiveGameFragments();

            if (fragments != null)
            {
                foreach (var item in fragments)
                {
                    item.OnConnectionRetry();
                }
            }
        }

        /// <summary>
        /// Handles a forced disconnect on the UI thread. It stops send-item and emoji animations on
        /// every page, mutes audio, hides the loader, clears global data, records
        /// FROM_GAME_ACTIVITY as the disconnect source and sets the screen name. The lobby opens
        /// only in the foreground; in the background the screen stays and the recorded source
        /// remains set.
        /// </summary>
        public void OnUserDisconnect()
        {
            RunOnUiThread(() =>
            {
                try
                {
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.USER_DISCONNECT, "OnUserDisconnect", "User forcefully disconnect.", "GAMEAREA");
                    var fragments = GameApplication.Current.GameActivity.mAdapter.GetActiveGameFragments();
                    if (fragments != null)
                    {
                        foreach (var item in fragments)
                        {
                            item.StopSendItemEmoji(true, true);
                        }
                    }
                    DisableAudio();
                    HideGameLoader();
                    Utilities.Utility.ClearGlobalData();
                    GlobalApp.Current.userDisconnect = UserDisconnect.FROM_GAME_ACTIVITY;
                    GlobalApp.Current.SetScreenName("lobbylogout");

                    if (!IsApplicationInBackground(this))
                    {
                        Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.USER_DISCONNECT, "OnUserDisconnect", "Destory game area and go to lobby", "GAMEAREA");
                        GoToLobby();
                    }
                }
                catch (System.Exception ex)
                {
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.USER_DISCONNECT, ex, "OnUserDisconnect");
                }
            });
        }

        /// <summary>
        /// Runs the same cleanup as OnUserDisconnect, without stopping animations, and records the
        /// failure in ReconnectionFailed instead.
        /// </summary>
        public void OnReconnectionFailure()
        {
            RunOnUiThread(() =>
            {
                try
                {
                    HideGameLoader();
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.RECONNECTION, "OnReconnectionFailure", "Reconnection attempt failed.", "GAMEAREA");
                    DisableAudio();
                    Utilities.Utility.ClearGlobalData();
                    GlobalApp.Current.ReconnectionFailed = ReconnectionFailure.FROM_GAME_ACTIVITY;
                    GlobalApp.Current.SetScreenName("lobbylogout");

                    if (!IsApplicationInBackground(this))
                    {
                        GoToLobby();
                    }
                }
                catch (System.Exception ex)
                {
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.RECONNECTION, ex, "OnReconnectionFailure");
                }
            });
        }

        public void OnVipToRealConvertExecute(string roomName)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null)
            {
                fragment.VipToRealConvert();
            }
        }

        public void OnTopUpResponse(string roomName)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null)
            {
                fragment.TopUpReponse();
            }
        }

        #endregion

        /// <summary>
        /// Asks each active page to re-read the lobby settings.
        /// </summary>
        public void UpdateLobbySettingPreferenceInAllGames()
        {
            if (mAdapter != null)
            {
                var fragments = mAdapter.GetActiveGameFragments();
                foreach (var item in fragments)
                {
                    if (item != null)
                    {
                        item.onUpdateLobbySettingPrefrences();
                    }
                }
            }
        }

        /// <summary>
        /// Applies a seat preference from settings. A preferedID of 0 with a table size clears the
        /// preference on open tables of that size. A preferedID of 0 with tableSize -1 clears it on
        /// every table. Any other id sets it on tables of that size and refreshes their pages; for
        /// example, (6, 3) makes seat 3 preferred on every open 6-player table.
        /// </summary>
        public void UpdateSeatPreferenceInAllGames(int tableSize, int preferedID)
        {
            if (mAdapter != null)
            {
                //clear preference on user select own table.
                if (preferedID == 0 && tableSize != -1)
                {
                    foreach (var item in GlobalApp.Current.OpenGames)
                    {
                        if (item.model.roomInfo.players == tableSize)
                        {
                            // Before the preference is cleared, a seated table keeps it as
                            // lastSeatedPreferenceSeatId; an unseated table simply loses it.
                            if (item.model.IsTakeSeat)
                            {
                                item.model.lastSeatedPreferenceSeatId = item.model.currentUserPreferenceSeatId;
                            }

                            item.model.currentUserPreferenceSeatId = 0;
                            item.model.IsSeatPreferencesEnabled = false;
                        }
                    }
                }
                else if (preferedID == 0 && tableSize == -1)
                {
                    foreach (var item in GlobalApp.Current.OpenGames)
                    {
                        if (item.model.IsTakeSeat)
                        {
                            item.model.lastSeatedPreferenceSeatId = item.model.currentUserPreferenceSeatId;
                        }

                        item.model.currentUserPreferenceSeatId = 0;
                        item.model.IsSeatPreferencesEnabled = false;
                    }
                }
                else
                {
                    foreach (var item in GlobalApp.Current.OpenGames)
                    {
                        if (tableSize == item.model.roomInfo.players)
                        {
                            item.model.currentUserPreferenceSeatId = preferedID;
                            item.model.IsSeatPreferencesEnabled = true;
                        }
                    }

                    // Only the set case refreshes pages: their send-item and emoji animations stop
                    // and the session seat preference is redrawn. The clear cases change models
                    // only.
                    var fragments = GameApplication.Current.GameActivity.mAdapter.GetActiveGameFragments();
                    foreach (var item in fragments)
                    {
                        if (item != null && item.CurrentViewModel.roomInfo.players == tableSize)
                        {
                            item.StopSendItemEmoji(true, true);
                            item.UpdateSessionalSeatPreference(false);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Has the adapter rebind its pages after its data changed, on the UI thread.
        /// </summary>
        public void RefreshViews()
        {
            RunOnUiThread(() =>
            {
                this.mAdapter.NotifyDataSetChanged();
            });
        }

        #region New implementahion
        /// <summary>
        /// Exported under this name so a layout onClick attribute can reach it. The room name comes
        /// from the clicked view's Tag.
        /// </summary>
        [Java.Interop.Export("txtWatchMttListGameRoom_Click")]
        public void txtWatchMttListGameRoom_Click(View txtWatchMttListGameRoom)
        {
            try
            {
                if (txtWatchMttListGameRoom != null)
                {
                    string roomName = Convert.ToString((txtWatchMttListGameRoom as TextView).Tag);
                    if (!string.IsNullOrEmpty(roomName))
                    {
                        // Below RoomJoinLimit, an open room is brought to the front and any other
                        // room is joined. At or over the limit only an already open room can be
                        // brought forward, and any other shows the max-room alert on the visible
                        // page. With a limit of 4 and 4 open games, tapping a fifth room shows the
                        // alert.
                        if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Count < GlobalApp.Current.RoomJoinLimit)
                        {
                            // Set the selected game tab
                            if (GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
                            {
                                if (GetCurrentGameFragment(roomName) != null)
                                {
                                    // The MTT list is hidden only when the room's page exists;
                                    // otherwise nothing changes on screen.
                                    TourneyRoomViewController.Instance.HideMTT();
                                    int index = mAdapter.GetRoomIndex(roomName);
                                    if (mPager != null && index > -1)
                                    {
                                        mPager.SetCurrentItem(index, false);
                                    }
                                }
                            }
                            else
                            {
                                LobbyController.Current.joinRoom(roomName);
                            }
                        }
                        else if (GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
                        {
                            if (GetCurrentGameFragment(roomName) != null)
                            {
                                TourneyRoomViewController.Instance.HideMTT();
                                int index = mAdapter.GetRoomIndex(roomName);
                                if (mPager != null && index > -1)
                                {
                                    mPager.SetCurrentItem(index, false);
                                }
                            }
                        }
                        else
                        {
                            GameFragment fragment = (GameFragment)mAdapter.GetFragment(mPager.CurrentItem);
                            if (fragment != null)
                            {
                                fragment.ShowAlertBox(string.Empty, MsgConstant.maxRoomJoinMsg, "ok", -1);
                            }
                        }

                    }
                    // Paging is re-enabled after any click on a non-null view, whichever branch
                    // ran.
                    if (mPager != null)
                    {
                        this.mPager.SetPagingEnabled(true);
                    }
                }
            }
            catch (System.Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "txtWatchMttListGameRoom_Click");
            }
        }


        /// <summary>
        /// The page is added on the UI thread, while RestoreJoinedRooms runs at once on the calling
        /// thread. When called off the UI thread, it can therefore run before the page exists.
        /// </summary>
        public void InitiateNewGame(string roomName)
        {
            RunOnUiThread(() =>
            {
                try {
                    AddNewFragmentPager(roomName);
                }
                catch (System.Exception ex)
                {
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "InitiateNewGame");
                }
            });
            
            GlobalApp.Current.sfsclient.RestoreJoinedRooms();
        }

        /// <summary>
        /// Acts on the visible page, not on roomName's own page, and only when that page has room
        /// info.
        /// </summary>
        public void InitiateNewTourney(string roomName, int configId, string roomNameRemarks)
        {
            if (mAdapter != null)
            {
                GameFragment fragment = (GameFragment)mAdapter.GetFragment(mPager.CurrentItem);
                if (fragment != null && fragment.CurrentViewModel.roomInfo != null)
                {
                    fragment.InitiateNewTourney(roomName, configId, roomNameRemarks);
                }
            }
        }

        /// <summary>
        /// Forwards the tournament result as received; no amounts are computed here.
        /// </summary>
        public void MttWinningDetails(string roomName, List<int> winningAmount, List<string> winType, int bountyAmount, bool panReq, bool isForceEnd, string targetTourney, int mttRankwinner)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null)
            {
                fragment.MttWinningDetails(roomName, winningAmount, winType, bountyAmount, panReq, isForceEnd, targetTourney, mttRankwinner);
            }
        }

        public void OnBreakTimeMessage(String roomName, String message)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null) { fragment.OnBreakTourneyMessage(message); }
        }

        public void OnBreakTourneyTimer(String roomName)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null)
            {
                fragment.OnTourneyBreakTimer();
                fragment.EnableDealMakingSwitchBox();
            }
        }

        public void OnCpTimer(String roomName)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null) { fragment.OnCpTime(); }
        }

        /// <summary>
        /// The page is looked up on the calling thread, then the discarded card is handled on a
        /// thread-pool task.
        /// </summary>
        public void OnCpDiscardedCard(String roomName)
        {
            var fragment = GetCurrentGameFragment(roomName);
            Task.Run(() =>
            {
                if (fragment != null)
                {
                    fragment.OnCpDiscardedCard();
                }
            });
        }

        public void OnCpSelectedCard(String roomName)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null) { fragment.OnCpSelecedCard(); }
        }

        #endregion

        #region Code to handle soft key events

        //Back key of Android OS
        public override void OnBackPressed()
        {
            // OnBackPressed does not call the base, so the back key never closes this screen; a
            // toast points the user to the lobby button instead.
            HideGameLoader();
            Toast.MakeText(this, "Press lobby to return to lobby.", ToastLength.Short).Show();
        }

        public override Boolean OnKeyDown(Android.Views.Keycode keyCode, KeyEvent e)
        {
            return base.OnKeyDown(keyCode, e);
        }

        public override Boolean OnKeyUp(Android.Views.Keycode keyCode, KeyEvent e)
        {
            return base.OnKeyUp(keyCode, e);
        }

        #endregion

        /// <summary>
        /// The lookup every forwarding method uses. It returns null when the user object is missing
        /// or the adapter or pager is not set up, so events arriving in those states are dropped.
        /// </summary>
        private GameFragment GetCurrentGameFragment(string roomName)
        {
            if (!ConnectionState.IsMySelfNull && mAdapter != null && mPager != null)
            {
                return (GameFragment)mAdapter.GetFragment(roomName);
            }
            return null;
        }

        /// <summary>
        /// Same guard as the room-name lookup, but finds the page by table id, for calls that carry
        /// an id instead of a name.
        /// </summary>
        private GameFragment GetCurrentGameFragment(int tableId)
        {
            if (!ConnectionState.IsMySelfNull && mAdapter != null && mPager != null)
            {
                return (GameFragment)mAdapter.GetFragmentById(tableId);
            }
            return null;
        }

        /// <summary>
        /// Leaves out the user-object check, so reconnection cleanup can still find pages while
        /// that object is null.
        /// </summary>
        private GameFragment GetCurrentGameFragmentReconnection(string roomName)
        {
            if (mAdapter != null && mPager != null)
            {
                return (GameFragment)mAdapter.GetFragment(roomName);
            }
            return null;
        }

        /// <summary>
        /// Both steps run on the UI thread, with audio disabled before the screen finishes.
        /// </summary>
        public void FinishGameActivity()
        {
            RunOnUiThread(() =>
            {
                DisableAudio();
                GoToLobby();
            });
        }

        /// <summary>
        /// Counts the app as backgrounded when the top activity of the most recent running task
        /// belongs to another package; when no task is returned it counts as foreground. The result
        /// is also written to GlobalApp.Current.IsAppInBackground, which ShowNotesPopup and
        /// UpdateSeatOnAllRoom read.
        /// </summary>
        private Boolean IsApplicationInBackground(Context context)
        {
            IList<ActivityManager.RunningTaskInfo> tasks = ((ActivityManager)context.GetSystemService(Android.Content.Context.ActivityService)).GetRunningTasks(1);
            if (tasks.Count > 0)
            {
                if (!tasks[0].TopActivity.PackageName.Equals(context.PackageName))
                {
                    GlobalApp.Current.IsAppInBackground = true;
                    return true;
                }
            }
            GlobalApp.Current.IsAppInBackground = false;
            return false;
        }

        public void OpenReEntryForm(string RoomName)
        {
            RunOnUiThread(() =>
            {
                GameFragment fragment = GetCurrentGameFragment(RoomName);

                if (fragment != null)
                {
                    fragment.OpenReEntryForm();
                }
            });
        }

        /// <summary>
        /// This method and the similar ones below first check that the room is still in OpenGames,
        /// so a room that has left the list is ignored even if its page remains.
        /// </summary>
        public void ShowPostBBMsgInNextHand(string roomName)
        {
            if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
            {
                var fragment = GetCurrentGameFragment(roomName);
                if (fragment != null)
                {
                    fragment.ShowPostBBMsgInNextHand();
                }
            }
        }

        public void ShowOmahaHandStrength(string roomName)
        {
            if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
            {
                var fragment = GetCurrentGameFragment(roomName);
                if (fragment != null)
                {
                    fragment.ShowHideHandStrength();
                }
            }

        }

        public void ShowPreviousHandDeatils(string roomName)
        {
            if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
            {
                var fragment = GetCurrentGameFragment(roomName);
                if (fragment != null)
                {
                    fragment.ShowPreviousHandDeatils();
                }
            }
        }

        public void EnableDisablePreviousHand(string roomName)
        {
            if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
            {
                var fragment = GetCurrentGameFragment(roomName);
                if (fragment != null)
                {
                    fragment.EnableDisablePreviousHand();
                }
            }
        }

        public void EnableAndDisableFoldToBet(string roomName)
        {
            if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
            {
                var fragment = GetCurrentGameFragment(roomName);
                if (fragment != null)
                {
                    fragment.EnableAndDisableFoldToBet();
                }
            }
        }

        public void ShowHandForHandMessage(string roomName)
        {
            if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
            {
                var fragment = GetCurrentGameFragment(roomName);
                if (fragment != null)
                {
                    fragment.ShowHandForHandMessage();
                }
            }
        }

        /// <summary>
        /// Acts on the visible page, and only when that page is an MTT table.
        /// </summary>
        public void RemoveReenterPopUpITM(string roomName)
        {
            if (mAdapter != null)
            {
                GameFragment fragment = (GameFragment)mAdapter.GetFragment(mPager.CurrentItem);
                if (fragment != null && fragment.CurrentViewModel.roomInfo != null && fragment.CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "MTT")
                {
                    fragment.HideRegistrationPopupITM();
                }
            }
        }

        /// <summary>
        /// Shows an admin message on each active page whose table matches one of the target game
        /// types. A freeroll table matches FREEROLL. A ring table must also match one of the listed
        /// blinds, written as small/big. Other tables match on game type unless they are freeroll.
        /// Each page's admin timer counter is reset once for every listed type.
        /// </summary>
        public void OnAdminMessage(AdminMessageEntity adminMessageEntity)
        {
            var fragments = GameApplication.Current.GameActivity.mAdapter.GetActiveGameFragments();

            if (fragments != null)
            {
                foreach (var item in fragments)
                {
                    if (adminMessageEntity.gametype != null)
                    {
                        foreach (var gameType in adminMessageEntity.gametype)
                        {
                            item.CurrentViewModel.GameAreaUserAdminTimerCounter = 0;

                            if (item.CurrentViewModel.roomInfo.chipType.ToLower() == "freeroll" && gameType.ToUpper() == "FREEROLL")
                            {
                                item.UserAdminMessage(adminMessageEntity.adminMsg, adminMessageEntity.act_nam, adminMessageEntity.act_val);
                            }
                            else if (item.CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == GlobalApp.Current.RING && item.CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == gameType.ToUpper() && item.CurrentViewModel.roomInfo.chipType.ToLower() != "freeroll")
                            {
                                if (adminMessageEntity.blinds != null)
                                {
                                    foreach (var blind in adminMessageEntity.blinds)
                                    {
                                        var fragment1 = GameApplication.Current.GameActivity.mAdapter.GetActiveGameFragments();
                                        foreach (var item1 in fragment1)
                                        {
                                            // For smallBlindDecimal 1 and bigBlindDecimal 2 this
                                            // builds "1/2", which is compared, trimmed, with each
                                            // listed blind. Each equal entry shows the message
                                            // once, because break leaves the inner loop at the
                                            // first match. A ring table with no matching blind
                                            // gets nothing, since the last branch is not reached
                                            // for it.
                                            string blinds = item.CurrentViewModel.roomInfo.smallBlindDecimal.ToString() + "/" + item.CurrentViewModel.roomInfo.bigBlindDecimal.ToString();

                                            if ((blind.Trim()) == (blinds.Trim()))
                                            {
                                                item.UserAdminMessage(adminMessageEntity.adminMsg, adminMessageEntity.act_nam, adminMessageEntity.act_val);
                                                break;
                                            }
                                        }
                                    }

                                }
                            }
                            else if (item.CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == gameType.ToUpper() && item.CurrentViewModel.roomInfo.chipType.ToLower() != "freeroll")
                            {
                                item.UserAdminMessage(adminMessageEntity.adminMsg, adminMessageEntity.act_nam, adminMessageEntity.act_val);
                            }
                        }

                    }
                }
            }
        }

        #region Loader methods

        /// <summary>
        /// Dismisses the loading dialog and clears the reference, then re-applies immersive mode.
        /// With no dialog showing, only the mode is re-applied.
        /// </summary>
        public void HideGameLoader()
        {
            RunOnUiThread(() =>
            {
                try
                {
                    if (pdProgress != null)
                    {
                        pdProgress.Dismiss();
                        pdProgress = null;
                    }
                    
                    ImmersiveMode();
                }
                catch (System.Exception ex)
                {
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "HideGameLoader");
                }
            });
        }

        /// <summary>
        /// Shows an indeterminate loading dialog and schedules HideGameLoader for 9000 ms later, so
        /// the loader closes on its own if nothing hides it sooner.
        /// </summary>
        public void ShowGameLoader()
        {
            RunOnUiThread(() =>
            {
                pdProgress = ProgressDialog.Show(this, "", "Loading..", true);
                h.PostDelayed(HideGameLoader, 9000);
            });
        }
        #endregion

        #region regv5 methods

        public void ShowAutoAddonRebuy(string roomName)
        {
            if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
            {
                var fragment = GetCurrentGameFragment(roomName);
                if (fragment != null)
                {
                    fragment.ShowTablePreference();
                }
            }
        }
        public void ShowFinalAddOnButton(string roomName)
        {
            if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
            {
                var fragment = GetCurrentGameFragment(roomName);
                if (fragment != null)
                {
                    fragment.ShowFinalAddOnButton();
                }
            }
        }
        #endregion

        #region PRogressive bounty method


        public void ShowProgressiveBountyOnTable(string roomName)
        {
            if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
            {
                var fragment = GetCurrentGameFragment(roomName);
                if (fragment != null)
                {
                    fragment.ShowProgressBountyOnSeat();
                }
            }
        }

        #endregion

        #region Sitout All Implementions
        /// <summary>
        /// Works out whether every seated ring table already has a sit-out request, either now or
        /// at the next big blind, and passes the answer to each active ring page. With no seated
        /// ring tables, All returns true, so the pages get true.
        /// </summary>
        public void UpdateSitoutAllTable()
        {
            try
            {
                if (mAdapter != null)
                {
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.SITOUT, "UpdateSitoutAllTable", "Updating sitout all table for all opened ring rooms", "GameActivity");
                    if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Count > 0)
                    {
                        bool isValidSitoutAll = false;
                        isValidSitoutAll = GlobalApp.Current.OpenGames.ToList().Where(g => g.model.IsTakeSeat && g.model.roomInfo.gameType.Trim().ToUpper() == GlobalApp.Current.RING).All(g => g.model.IsSitoutRequested || g.model.IsSitoutSitoutNextBB);

                        var fragments = mAdapter.GetActiveGameFragments();
                        foreach (var item in fragments)
                        {
                            if (item != null && item.CurrentViewModel != null && item.CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == GlobalApp.Current.RING)
                            {
                                item.UpdateSitoutAllTable(isValidSitoutAll);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.BLINK_OPEN_TABLES, ex, "UpdateOpenTableForAllRooms");
            }
        }


        #endregion

        #region Promotions Implementation

        public void GetPromotionData()
        {
            try
            {
                var activeFragment = GameApplication.Current.GameActivity.mAdapter.GetActiveGameFragments();
                if (activeFragment != null)
                {
                    foreach (var frag in activeFragment)
                    {
                        frag.GetPromotionData();
                    }
                }
            }
            catch (Exception ex) { Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.NODE_SOCKET, "GetPromotionData", "", ex.Message); }
        }

        #endregion

        #region moneyBagPromotion

        public void ShowMoneyBagMessage(string roomName)
        {
            if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
            {
                var fragment = GetCurrentGameFragment(roomName);
                if (fragment != null)
                {
                    fragment.ShowMoneyBagWinnerPopup();
                }
            }
        }

        public void ShowMoneyBagIcon(string roomName) {
            if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
            {
                var fragment = GetCurrentGameFragment(roomName);
                if (fragment != null)
                {
                    fragment.ShowMoneyBagIcon(true);
                }
            }
        }

        public void UpdateBountyCashGame(string roomName)
        {
            if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
            {
                var fragment = GetCurrentGameFragment(roomName);
                if (fragment != null)
                {
                    fragment.ShowCashGameBounty();
                }
            }
        }

        /// <summary>
        /// Ends a money-bag promotion on the room by hiding its icon with ShowMoneyBagIcon(false)
        /// and closing its popup.
        /// </summary>
        public void MoneyBagEnd(string roomName)
        {
            if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
            {
                var fragment = GetCurrentGameFragment(roomName);
                if (fragment != null)
                {
                    fragment.ShowMoneyBagIcon(false);
                    fragment.HideMoneyBagPopup();
                }
            }
        }

        // Bounty (jackpot) and money-bag promotions reported by the casino socket, shown on the open tables.
        public void DisplayJackpot()
        {
            // When OpenGames is null, the empty list makes this a no-op. ToList takes a snapshot
            // before UpdateBountyCashGame runs for each room.
            foreach (var gameView in GlobalApp.Current.OpenGames?.Where(a => a.model?.objBountyInfo != null).ToList() ?? new List<GameViews>())
                UpdateBountyCashGame(gameView.RoomName);
        }

        /// <summary>
        /// Copies only the bounty level into the room's stored bounty data, then redraws the
        /// cash-game bounty. A null message, or any missing link in the data chain, does nothing.
        /// </summary>
        public void DisplayJackpotMsg(Priridor.poker.BountyMessage bountyMessage, GameViews gameView)
        {
            var bountyData = gameView?.model?.promotionData?.respData?.bountyData;
            if (bountyMessage == null || bountyData == null)
                return;
            bountyData.bountyLevel = bountyMessage.bountyLevel;
            UpdateBountyCashGame(gameView.RoomName);
        }

        public void DisplayCashierBag()
        {
            foreach (var gameView in GlobalApp.Current.OpenGames?.Where(a => a.model?.objMoneyBagInfo != null).ToList() ?? new List<GameViews>())
                ShowMoneyBagIcon(gameView.RoomName);
        }

        /// <summary>
        /// Stores the message on the room's promotion data, then shows that room's winner popup.
        /// </summary>
        public void DisplayMoneyBagMsg(Priridor.poker.MoneyBagMessage moneyBagMessage, GameViews gameView)
        {
            var respData = gameView?.model?.promotionData?.respData;
            if (moneyBagMessage == null || respData == null)
                return;
            respData.moneyBagMessage = moneyBagMessage;
            ShowMoneyBagMessage(gameView.RoomName);
        }

        /// <summary>
        /// Back to the lobby from a table (roomName, of config configid); the table stays open.
        /// </summary>
        public void GoToCasinoLobby(string roomName, string configid)
        {
            // configid is only logged; the lobby is opened on the UI thread.
            Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, "GoToCasinoLobby", "configid:" + configid, roomName);
            RunOnUiThread(GoToLobby);
        }

        /// <summary>
        /// Redraws the note colours of the seated players on the tables of config configid (all
        /// tables when configid is null).
        /// </summary>
        public void updateSeatOnPlayerNoteChange(string configid)
        {
            // The config filter compares GetConfigId() as a string, so configid "12" matches
            // tables whose id prints as 12. Only occupied seats with a positive playerId are
            // redrawn, and pages without Seats are skipped.
            RunOnUiThread(() =>
            {
                var fragments = mAdapter?.GetActiveGameFragments();
                if (fragments == null)
                    return;
                foreach (var item in fragments)
                {
                    if (item.CurrentViewModel?.Seats == null || (configid != null && item.CurrentViewModel.GetConfigId().ToString() != configid))
                        continue;
                    foreach (var seat in item.CurrentViewModel.Seats.Where(a => a.occupied && a.playerId > 0).ToList())
                        item.UpdateNotes(seat.playerId);
                }
            });
        }

        public void MoneyBagCountUpdate(string roomName)
        {
            if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
            {
                var fragment = GetCurrentGameFragment(roomName);
                if (fragment != null)
                {
                    fragment.UpdateMoneyBagCount();
                }
            }
        }


        #endregion

        /// <summary>
        /// Shows or hides the disaster-recovery popup on every active page with the same message
        /// and flag.
        /// </summary>
        public void ShowOrHide_DisasterRecoveryPopup(string msg, bool isDisasterPopUpVisibile)
        {
            var fragments = GameApplication.Current.GameActivity.mAdapter.GetActiveGameFragments();

            if (fragments != null)
            {
                foreach (var item in fragments)
                {
                    item.ShowOrHide_DisasterRecoveryPopup(msg, isDisasterPopUpVisibile);
                }
            }
        }

        /// <summary>
        /// The deal-making methods below share one shape: check that the room is open, find its
        /// page, act on it, and log any exception.
        /// </summary>
        public void ShowDealMakingPopup(string roomName)
        {
            try
            {
                if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
                {
                    var fragment = GetCurrentGameFragment(roomName);
                    if (fragment != null)
                    {
                        fragment.ShowDealMakingPopup();
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "ShowDealMakingPopup");
            }
        }

        public void ShowDealMakingSwitch(string roomName)
        {
            try
            {
                if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
                {
                    var fragment = GetCurrentGameFragment(roomName);
                    if (fragment != null)
                    {
                        fragment.ShowDealMakingSwitchBox();
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "ShowDealMakingSwitch");
            }
        }

        public void UpdateDealMakingPopUp(string roomName)
        {
            try
            {
                if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
                {
                    var fragment = GetCurrentGameFragment(roomName);
                    if (fragment != null)
                    {
                        fragment.UpdateDealMakingPopUpStatus();
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "UpdateDealMakingPopUp");
            }
        }

        /// <summary>
        /// Despite its name, this only re-enables the deal-making switch and hides its popup.
        /// </summary>
        public void GameTimer(string roomName)
        {
            try
            {
                if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
                {
                    var fragment = GetCurrentGameFragment(roomName);
                    if (fragment != null)
                    {
                        fragment.EnableDealMakingSwitchBox();
                        fragment.HideDealMakingPopUp();
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "GameTimer");
            }
        }

        public void HideDealMakingSwitch(string roomName)
        {
            try
            {
                if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
                {
                    var fragment = GetCurrentGameFragment(roomName);
                    if (fragment != null)
                    {
                        fragment.HideDealMakingSwitch();
                        fragment.HideDealMakingPopUp();
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.LogManager.WriteToFile(ex.Message);
            }
        }

        #region features 17092019
        public void OnEmoji(int emojiId, int localSeatId, string roomName)
        {
            if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
            {
                var fragment = GetCurrentGameFragment(roomName);
                if (fragment != null)
                {
                    fragment.OnEmoji(emojiId, localSeatId);
                }
            }
        }

        public void OnSendItem(int fromSeatId, int toSeatId, int sendItemId, string roomName)
        {
            if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
            {
                var fragment = GetCurrentGameFragment(roomName);
                if (fragment != null)
                {
                    fragment.OnSendItem(fromSeatId, toSeatId, sendItemId);
                }
            }
        }

        /// <summary>
        /// Skipped while the global background flag is set.
        /// </summary>
        public void ShowNotesPopup(string roomName, UserNoteEntity entity)
        {
            if (!GlobalApp.Current.IsAppInBackground && GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
            {

                var fragment = GetCurrentGameFragment(roomName);
                if (fragment != null)
                {
                    fragment.ShowNotesPopup(entity);
                }
            }
        }

        /// <summary>
        /// Redraws one player's note on every active page, and is skipped while the global
        /// background flag is set.
        /// </summary>
        public void UpdateSeatOnAllRoom(int playerId)
        {
            if (!GlobalApp.Current.IsAppInBackground)
            {
                var fragments = GameApplication.Current.GameActivity.mAdapter.GetActiveGameFragments();

                if (fragments != null)
                {
                    foreach (var item in fragments)
                    {
                        item.UpdateNotes(playerId);
                    }
                }
            }
        }

        #endregion

        #region final table theme
        public void OnFinalTheme(string roomName)
        {
            if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
            {
                var fragment = GetCurrentGameFragment(roomName);
                if (fragment != null)
                {
                    fragment.SetTableTheme();
                }
            }
        }



        #endregion
      
        #region private room highlighn contest

        public void HighlightContest(string roomName)
        {
            GameFragment fragment = GetCurrentGameFragment(roomName);
            if (fragment != null)
            {
                fragment.HighlighContest();
            }
        }

        public void HighlightContestCard()
        {
            try
            {
                var fragments = GameApplication.Current.GameActivity.mAdapter.GetActiveGameFragments();
                if (fragments != null)
                {
                    foreach (var item in fragments)
                    {
                        if (item != null)
                        {
                            item.HighLightCard_Contest();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "APIResponse:HighlightContestCard");
            }
        }

        public void ClearHighlightContest()
        {
            try
            {
                var fragments = GameApplication.Current.GameActivity.mAdapter.GetActiveGameFragments();
                if (fragments != null)
                {
                    foreach (var item in fragments)
                    {
                        if (item != null)
                        {
                            item.ClearHighlighContest();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "APIResponse:HighlightContestCard");
            }
        }

        /// <summary>
        /// Opens the contest web view for leagueId on the room's own page.
        /// </summary>
        public void OpenContestWindowCTA(string leagueId, string roomName)
        {
            try
            {
                if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
                {
                    var fragment = GetCurrentGameFragment(roomName);
                    if (fragment != null)
                    {
                        fragment.OpenWebView(leagueId);
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "OpenContestWindowCTA");
            }
        }

        public void OpenExternalUrlCTA(string leagueId, string roomName)
        {
            try
            {
                if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
                {
                    var fragment = GetCurrentGameFragment(roomName);
                    if (fragment != null)
                    {
                        fragment.OpenExternalUrlWebView(leagueId);
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "OpenExternalUrlCTA");
            }
        }

        /// <summary>
        /// configid is parsed with Convert.ToInt32: null gives 0, and non-numeric text throws
        /// FormatException, which the catch logs.
        /// </summary>
        public void OpenMttLobbyCTA(string configid, string roomName)
        {
            try
            {
                if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Exists(a => a.RoomName == roomName))
                {
                    var fragment = GetCurrentGameFragment(roomName);
                    if (fragment != null)
                    {
                        int configID = Convert.ToInt32(configid);
                        fragment.UserAdminMttLobby(configID);
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "OpenMttLobbyCTA");
            }
        }

        /// <summary>
        /// This overload takes no room name and acts on the visible page.
        /// </summary>
        public void OpenMttLobbyCTA(string configid)
        {
            try
            {
                GameFragment fragment = (GameFragment)mAdapter.GetFragment(mPager.CurrentItem);
                if (fragment != null)
                {
                    int configID = Convert.ToInt32(configid);
                    fragment.UserAdminMttLobby(configID);
                }
            }
            catch (Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "OpenMttLobbyCTA");
            }
        }

        #endregion


        #region Responsible gaming

        /// <summary>
        /// Acts only on the visible page, and only when that page is an MTT table.
        /// </summary>
        public void ValidateResposibleGaming_SendRequest(string tab)
        {
            if (mAdapter != null)
            {
                GameFragment fragment = (GameFragment)mAdapter.GetFragment(mPager.CurrentItem);
                if (fragment != null && fragment.CurrentViewModel.roomInfo != null && fragment.CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "MTT")
                {
                    fragment.ShowResposibleGaming(tab);
                }
            }
        }

        #endregion

        /// <summary>
        /// Registers open tables on every page. The buy-in form is closed only on the page
        /// currently shown.
        /// </summary>
        public void OpenTabOnGameArea()
        {
            try
            {
                foreach (var item in GlobalApp.Current.OpenGames)
                {
                    GameFragment fragment = GetCurrentGameFragment(item.RoomName);
                    if (fragment != null)
                    {
                        fragment.RegisterOpenTables();

                        GameFragment selectedFragment = (GameFragment)mAdapter.GetFragment(mPager.CurrentItem);
                        if (selectedFragment != null && selectedFragment == fragment)
                        {
                            fragment.CloseBuyInFormView();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "OpenTabonGameArea");
            }
        }

        /// <summary>
        /// Exported so a layout onClick attribute can reach it. It builds {x, y, width, height}:
        /// width and height go into slots 2 and 3 first, then GetLocationOnScreen fills slots 0 and
        /// 1 with the view's screen position. A button 120 wide and 40 high at (300, 500) gives
        /// {300, 500, 120, 40}.
        /// </summary>
        [Java.Interop.Export("joinbtn_click")]
        public void JoinBtn_Click(View joinBtn)
        {
            try
            {
                GameFragment fragment = (GameFragment)mAdapter.GetFragment(mPager.CurrentItem);
                
                string category = "CONTESTS#";
                string action = "OPEN WINOW FROM GAME";
                string label = "CONTEST WINDOW";
                // The analytics event is registered before the web view opens on the visible page.
                GlobalApp.Current.RegisterGoogleAnalyticsEvent(category, action, label);

                TextView view = (joinBtn as TextView);
                string leagueId = Convert.ToString((view).Tag);
                int[] loc = new int[4];
                loc[2] = joinBtn.Width;
                loc[3] = joinBtn.Height;                
                view.GetLocationOnScreen(loc);
                
                fragment.OpenWebView(loc, view);                
            }
            catch (System.Exception ex)
            {
                Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "JoinBtn_Click");
            }
        }

        /// <summary>
        /// An empty message shows nothing; a null one throws inside the posted action, and the
        /// exception is logged.
        /// </summary>
        internal void showToastMsg(String toastMsg)
        {
            RunOnUiThread(() =>
            {
                try {
                    if (toastMsg.Length > 0)
                        Toast.MakeText(this, toastMsg, ToastLength.Short).Show();
                        
                }
                catch (System.Exception ex)
                {
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "showToastMsg");
                }
            });
        }

        #region Hand Session Challenge methods

        /// <summary>
        /// Marks the table found by tableId as challengeable and stores the new count. The count
        /// view is shown only when the user is seated there.
        /// </summary>
        public void HandChallengeCountUpdate(int handCount, int tableId)
        {
            RunOnUiThread(() =>
            {
                try
                {
                    var fragment = GetCurrentGameFragment(tableId);
                    if (fragment != null) {
                        fragment.CurrentViewModel.IsHandChallengable = true;
                        fragment.CurrentViewModel.HandChallengeCount = handCount;

                        if (fragment.CurrentViewModel.IsTakeSeat) { fragment.SetHandChallengeCountView(true); }
                    }
                }
                catch (Exception ex) { Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "HandChallengeCountUpdate"); }
            });
        }

        /// <summary>
        /// With onlyThisRoom false every open room is reset; with true, only roomname is.
        /// calledHandChallengeApi is cleared on each matched page, but the count reset and the
        /// reconnection happen only on pages whose UserVisibleHint is true.
        /// </summary>
        public void RestHandSessionChallengeView(string roomname, bool onlyThisRoom = false)
        {
            if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Count > 0)
            {
                foreach (var view in GlobalApp.Current.OpenGames)
                {
                    if(!onlyThisRoom || (onlyThisRoom && view.RoomName == roomname))
                    {
                        GameFragment fragment = GetCurrentGameFragment(view.RoomName);
                        if (fragment != null)
                        {
                            fragment.CurrentViewModel.calledHandChallengeApi = false;

                            if (fragment.CurrentViewModel.UserVisibleHint == false) { continue; }

                            fragment.ResetHandCount();
                            fragment?.HandChallengeConnection();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads roomName from the server object. lsnh changes only when that key is present, and
        /// the message stays "NA" when msg is absent; the page's leave-seat checkbox handler then
        /// runs with that message.
        /// </summary>
        public void LeaveSeatNextHandResponse(SFSObject response)
        {
            if (GlobalApp.Current.OpenGames != null && response != null)
            {
                string roomName = response.GetUtfString("roomName");
                GameFragment fragment = GetCurrentGameFragment(roomName);
                if (fragment != null)
                {
                    string msg = "NA";
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.SITOUT, "LeaveSeatNextHandResponse", "Updating GameModel.roominfo.lsnh", roomName);
                    if (response.ContainsKey("lsnh"))
                    {
                        fragment.CurrentViewModel.lsnh = response.GetBool("lsnh");
                    }
                    if (response.ContainsKey("msg"))
                    {
                        msg = response.GetUtfString("msg");
                    }
                    fragment.chkLeaveSeatNextHand_Click(msg);
                }
            }
        }
        #endregion

        #region Pager Change Listener
        /// <summary>
        /// Page listener that reaches the activity through the static GameActivity reference rather
        /// than through its stored context.
        /// </summary>
        public class MyPageChangeListener : Java.Lang.Object, NonSwipeableViewPager.IOnPageChangeListener
        {
            Context _context;

            public MyPageChangeListener(Context context)
            {
                _context = context;
            }

            public void OnPageScrollStateChanged(int p0)
            {

            }

            public void OnPageScrolled(int p0, float p1, int p2)
            {

            }

            /// <summary>
            /// Sets FrontRoomName from the page at the selected position, which assumes the active
            /// fragments are in page order; a position past the end of the list throws and is
            /// logged. Every page then goes to the background with its seat popup removed, and the
            /// page at the pager's CurrentItem comes back to the foreground.
            /// </summary>
            public void OnPageSelected(int position)
            {
                try
                {
                    if (GameApplication.Current.GameActivity != null && GameApplication.Current.GameActivity.mAdapter != null && GameApplication.Current.GameActivity.mAdapter.GetActiveGameFragments() != null)
                    {
                        List<GameFragment> fragments = GameApplication.Current.GameActivity.mAdapter.GetActiveGameFragments();
                        GlobalApp.Current.FrontRoomName = fragments[position].ROOMNAME;
                        foreach (var item in fragments)        
                        {
                            item.RemoveSeatOptionsPopup();
                            item.FragmentInBackGround(true);

                        }
                        var game = (GameFragment)GameApplication.Current.GameActivity.mAdapter.GetFragment(GameApplication.Current.GameActivity.mPager.CurrentItem);
                        if (game != null)
                        {
                            game.FragmentInBackGround(false);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "OnPageSelected");
                }
            }
        }

        #endregion

    }
}
