/*
 * Builds the lobby's Contact Us side panel and loads, filters and shows the ring and tournament
 * room lists for the main activity. FillListWithRoomListData resets the lobby views on the UI
 * thread. It then asks LobbyController for either the ring list or the tournament list, passing
 * FillRoomList or FillTourneyList as the callback. Those callbacks store the raw list on
 * GlobalApp.Current, keep a filtered result in _RoomsList or _TourneyRoomsList, bind it to an
 * adapter and finish in FillListCallback, which uses currentPanelState to pick the visible list
 * and may start the introduction guide. UpdateUserCount later rewrites per-room player counts in
 * those same shared lists and redraws the lobby when it is in view, while
 * UpdateUserAccountHeaderInfo and ShowLoyalty refresh the header's name, balance, level icon and
 * redeem button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Text;
using Org.Json;

using System.Net.NetworkInformation;

using Android.App;

using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Support.V7.App;
using Android.Util;
using Android.Runtime;
using Android.Provider;
using Xamarin.Essentials;

using MonoPoker.Global;
using MonoPoker.Helpers;
using MonoPoker.Priridor.models;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.common;
using MonoPoker.Fragments;
using MonoPoker.Controllers;
using MonoPoker.Adapters;
using MonoPoker.Receivers;
using MonoPoker.Utilities;
using Com.Tomergoldst.Tooltips;
using Square.Picasso;
using Android.Support.V7.Widget;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Java.Net;
using Newtonsoft.Json;
using Android.Graphics.Drawables;
using Java.Util;
using MonoPoker.Priridor;

namespace MonoPoker
{
    public partial class MainActivity : AppCompatActivity, View.IOnClickListener, ToolTipsManager.ITipListener
    {
        #region ContactUS implementation
        /// <summary>
        /// Shows the Contact Us panel in the right-hand popup holder in place of any fragment
        /// there, and wires its call, email and policy links. It sets currentPanelState to
        /// CONTACT_US, which FillListCallback reads later so that a list load finishing while this
        /// panel is open keeps the room lists hidden.
        /// </summary>
        private void ShowContactUsPopUp()
        {
            // Posting defers the scroll until the navigation scroll view has been laid out, so
            // FullScroll(Down) sees its final height; the inner RunOnUiThread makes sure the
            // scroll itself runs on the UI thread.
            NavigationScrollView.Post(() =>
            {
                RunOnUiThread(() =>
                {
                    NavigationScrollView.FullScroll(Android.Views.FocusSearchDirection.Down);
                });
            });
            // Match-parent in both directions so the inflated panel fills the popup holder.
            LinearLayout.LayoutParams lllp = new LinearLayout.LayoutParams(
                ViewGroup.LayoutParams.MatchParent,
                ViewGroup.LayoutParams.MatchParent);

            // Inflating with a null root drops the layout's own root layout parameters, which is
            // why they are set by hand on the next line.
            View detailslayout = LayoutInflater.Inflate(Resource.Layout.layoutContactUsPopUp, null);
            detailslayout.LayoutParameters = lllp;

            // The current fragment is removed before the panel is placed, so the fragment and the
            // panel do not stack in the right-hand area.
            RemoveFragment();
            SetPopUpHolderRight(detailslayout,false);
            currentPanelState = NavigationPanelState.CONTACT_US;
            TextView tvSupport = detailslayout.FindViewById<TextView>(Resource.Id.tvSupport);
            TextView lblContactCustomerCare = detailslayout.FindViewById<TextView>(Resource.Id.lblContactCustomerCare);
            TextView tvHelpMessage = detailslayout.FindViewById<TextView>(Resource.Id.tvHelpMessage);
            TextView txvEmailEquery = detailslayout.FindViewById<TextView>(Resource.Id.txvEmailEquery);
            TextView txvEmailIssue = detailslayout.FindViewById<TextView>(Resource.Id.txvEmailIssue);
            TextView txvEmailMarketting = detailslayout.FindViewById<TextView>(Resource.Id.txvEmailMarketting);
            TextView txvEmailFeedback = detailslayout.FindViewById<TextView>(Resource.Id.txvEmailFeedback);
            TextView txvEmailSupport = detailslayout.FindViewById<TextView>(Resource.Id.txvEmailSupport);
            TextView txvCall = detailslayout.FindViewById<TextView>(Resource.Id.txvCall);
            TextView txvFacebookSupport = detailslayout.FindViewById<TextView>(Resource.Id.txvFacebookSupport);
            TextView txvWhatsappSupport = detailslayout.FindViewById<TextView>(Resource.Id.txvWhatsappSupport);
            TextView txvSikayat = detailslayout.FindViewById<TextView>(Resource.Id.txvSikayat);
            TextView txvCertifications = detailslayout.FindViewById<TextView>(Resource.Id.txvCertifications);
            TextView txvPrivacy = detailslayout.FindViewById<TextView>(Resource.Id.txvPrivacy);
            TextView txvTerms = detailslayout.FindViewById<TextView>(Resource.Id.txvTerms);
            TextView txvCreativity = detailslayout.FindViewById<TextView>(Resource.Id.txvCreativity);
            TextView txvMapLink = detailslayout.FindViewById<TextView>(Resource.Id.txvMapLink);
            TextView txvMapGlobalLink = detailslayout.FindViewById<TextView>(Resource.Id.txvMapGlobalLink);
            
            // The labels and most links share one regular typeface; the four email views set
            // through Html below only get their text here and keep the typeface from the layout.
            tvSupport.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
            tvHelpMessage.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
            lblContactCustomerCare.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
            txvEmailSupport.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
            txvWhatsappSupport.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
            txvFacebookSupport.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
            txvCall.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
            txvCreativity.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
            txvSikayat.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
            txvCertifications.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
            txvPrivacy.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
            txvTerms.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
            txvMapLink.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
            txvMapGlobalLink.SetTypeface(typefacenunitosansregular, TypefaceStyle.Normal);
            // Html.FromHtml turns the underline and bold tags into spans so the text looks like a
            // link; each email click handler later reads this same visible text back as the mailto
            // address, so changing it here changes where mail goes.
            txvEmailEquery.SetText(Html.FromHtml("<u>info@company.example</u>"), TextView.BufferType.Normal);
            txvEmailIssue.SetText(Html.FromHtml("<u>bank@company.example</u>"), TextView.BufferType.Normal);
            txvEmailMarketting.SetText(Html.FromHtml("<u>affiliate@company.example</u>"), TextView.BufferType.Normal);
            txvEmailFeedback.SetText(Html.FromHtml("<u>feedback@company.example</u>"), TextView.BufferType.Normal);
            txvCall.SetText(Html.FromHtml("<u><b>1800-000-0000</b></u>"), TextView.BufferType.Normal);
            txvCertifications.SetText(Html.FromHtml("<u><b> Certifications </b></u>"), TextView.BufferType.Normal);
            txvPrivacy.SetText(Html.FromHtml("<u><b> Privacy Policy </b></u>"), TextView.BufferType.Normal);
            txvTerms.SetText(Html.FromHtml("<u><b> Terms of Use </b></u>"), TextView.BufferType.Normal);
            // From API level 23 on, CALL_PHONE is a runtime permission and must be checked before
            // placing the call; below that it is granted at install time, so the call starts at
            // once.
            txvCall.Click += delegate {
                if ((int)Android.OS.Build.VERSION.SdkInt < 23)
                {
                    MakeCall();
                }
                else
                {
                    if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.CallPhone) != (int)Android.Content.PM.Permission.Granted)
                    {
                        // When the permission is not yet granted, this click only asks for it and
                        // starts no call; the answer comes back to the activity's permission
                        // result callback under the REQUEST_ReadPhoneState request code.
                        ActivityCompat.RequestPermissions(this, new string[] { Android.Manifest.Permission.CallPhone },
                            REQUEST_ReadPhoneState);
                    }
                    else
                    {
                        MakeCall();
                    }
                }
            };
            // Builds a mailto URI from this view's displayed text plus a fixed subject and body,
            // giving mailto:<address>?subject=ISSUE&body=Message Here, and opens it with
            // ACTION_VIEW.
            txvEmailIssue.Click += delegate
            {
                var intent = new Intent(Intent.ActionView);
                var uri = new StringBuilder("mailto:");
                uri.Append(txvEmailIssue.Text);
                uri.Append("?subject=").Append("ISSUE");
                uri.Append("&body=").Append("Message Here");
                intent.SetData(Android.Net.Uri.Parse(uri.ToString()));
                // ResolveActivity returns null when no installed app handles mailto; the click
                // then does nothing, where StartActivity would otherwise throw
                // ActivityNotFoundException.
                if (intent.ResolveActivity(PackageManager) != null)
                {
                    StartActivity(intent);
                }
            };
            // Same mailto flow as the issue link, addressed to the text shown in this view.
            txvEmailEquery.Click += delegate
            {
                var intent = new Intent(Intent.ActionView);
                var uri = new StringBuilder("mailto:");
                uri.Append(txvEmailEquery.Text);
                uri.Append("?subject=").Append("ISSUE");
                uri.Append("&body=").Append("Message Here");
                intent.SetData(Android.Net.Uri.Parse(uri.ToString()));
                if (intent.ResolveActivity(PackageManager) != null)
                {
                    StartActivity(intent);
                }
            };
            // Same mailto flow, addressed to the feedback view's text.
            txvEmailFeedback.Click += delegate
            {
                var intent = new Intent(Intent.ActionView);
                var uri = new StringBuilder("mailto:");
                uri.Append(txvEmailFeedback.Text);
                uri.Append("?subject=").Append("ISSUE");
                uri.Append("&body=").Append("Message Here");
                intent.SetData(Android.Net.Uri.Parse(uri.ToString()));
                if (intent.ResolveActivity(PackageManager) != null)
                {
                    StartActivity(intent);
                }
            };
            // Same mailto flow, addressed to the affiliate view's text.
            txvEmailMarketting.Click += delegate
            {
                var intent = new Intent(Intent.ActionView);
                var uri = new StringBuilder("mailto:");
                uri.Append(txvEmailMarketting.Text);
                uri.Append("?subject=").Append("ISSUE");
                uri.Append("&body=").Append("Message Here");
                intent.SetData(Android.Net.Uri.Parse(uri.ToString()));
                if (intent.ResolveActivity(PackageManager) != null)
                {
                    StartActivity(intent);
                }
            };
            // The policy links open URLs held on GlobalApp.Current through OpenAdvantageLink, so
            // their targets come from app-wide state and not from this layout.
            txvTerms.Click += delegate
            {
                OpenAdvantageLink(MonoPoker.Global.GlobalApp.Current.TermsConditionUrl);
            };
            txvPrivacy.Click += delegate
            {
                OpenAdvantageLink(MonoPoker.Global.GlobalApp.Current.PrivacyPolicyUrl);
            };
            txvCertifications.Click += delegate
            {
                OpenAdvantageLink(MonoPoker.Global.GlobalApp.Current.CertificationUrl);
            };

        }

        /// <summary>
        /// Starts ACTION_CALL to a fixed number. ACTION_CALL dials without asking the user to
        /// confirm and needs CALL_PHONE, which the txvCall handler checks on API 23 and above
        /// before calling this.
        /// </summary>
        void MakeCall()
        {
            var uri = Android.Net.Uri.Parse("tel:18000000000");
            var intent = new Intent(Intent.ActionCall);
            intent.SetData(uri);
            StartActivity(intent);
        }
        #endregion

        #region UI Implementation
        /// <summary>
        /// Starts an asynchronous reload of the lobby list. isTourney picks the tournament feed
        /// over the ring feed. isUIAssistance is handed to the controller, comes back through the
        /// callback and reaches FillListCallback, where it forces the introduction guide. All of it
        /// runs inside RunOnUiThread because it changes views before the request goes out.
        /// </summary>
        void FillListWithRoomListData(bool isTourney = false, bool isUIAssistance = false)
        {
            RunOnUiThread(() => {
                try
                {
                    // The how-to-play banner is hidden first and shown again only for the Holdem++
                    // ring variant or the 5-card Omaha game type; when both hold, the Omaha label
                    // wins because it is tested first.
                    holdemplushowtoplayLL.Visibility = ViewStates.Gone;
                    txvlearnholdemplus.Visibility = ViewStates.Gone;
                    if (GlobalApp.Current.RingVariant == GlobalApp.Current.RING_HOLDEMPP || GlobalApp.Current.gameType == GlobalApp.Current.RING_OMAHA_5)
                    {
                        holdemplushowtoplayLL.Visibility = ViewStates.Visible;
                        txvlearnholdemplus.Visibility = ViewStates.Visible;
                        if (GlobalApp.Current.gameType == GlobalApp.Current.RING_OMAHA_5)
                            txvlearnholdemplus.Text = "Learn How to Play 5 Card PLO";
                        else
                            txvlearnholdemplus.Text = "Learn How to Play Holdem++";
                    }

                    // A new token source replaces roomListTokenSource on every reload.
                    roomListTokenSource = new CancellationTokenSource();

                    isMyLobbyVisible = true;
                    // NO_SELECTION marks the lobby list itself as the active panel;
                    // FillListCallback shows a list only if the state is still NO_SELECTION when
                    // the data arrives, so opening another panel during the load keeps the lists
                    // hidden.
                    currentPanelState = NavigationPanelState.NO_SELECTION;
                    if (GlobalApp.Current.IsLogged)
                    {
                        // For logged-in users the right popup is swapped for the lobby please-wait
                        // view while the list loads.
                        PopUpHolderRight.Visibility = ViewStates.Gone;
                        LLRightPleaseWaitLobby.Visibility = ViewStates.Visible;
                    }
                    llNoTableMessage.Visibility = ViewStates.Gone;

                    fbFilter.Visibility = ViewStates.Visible;
                    if (!isTourney)
                    {
                        // Ring path: both ring list views and the tournament footer are hidden
                        // until FillListCallback reveals the right list.
                        ConfigListView.Visibility = ViewStates.Gone;
                        RoomsListView.Visibility = ViewStates.Gone;
                        lobbytourneyfooter.Visibility = ViewStates.Gone;
                        Action<List<Game>, bool> callBack = FillRoomList;
                       
                        // The flat table list is requested unless the user prefers the config
                        // view, and SNG always uses it; FillRoomList and FillListCallback repeat
                        // this same test, so the adapter and view always match the endpoint.
                        // gametype takes RingVariant when it is set, else gameType: with an empty
                        // RingVariant and gameType SNG the query sends gametype=SNG and an empty
                        // ringvariant.
                        if (!UserPrefrences.IsConfigView || GlobalApp.Current.gameType == "SNG")                            
                        {
                            LobbyController.Current.Roomlist(isUIAssistance, callBack, string.Format("{0}api/v1/game/tableList?chiptype={1}&gametype={2}&ringvariant={3}&includeCZ={4}&include5CardPlo={5}", GlobalApp.Current.NodeAPI, GlobalApp.Current.ChipType, string.IsNullOrEmpty(GlobalApp.Current.RingVariant) ? GlobalApp.Current.gameType : GlobalApp.Current.RingVariant, GlobalApp.Current.RingVariant, "true", "true"));                            
                        }
                        else
                        {
                            // Config view: ringList is queried with gameType as its ringVariant
                            // parameter; UpdateUserCount later matches numeric config ids against
                            // the Id of each returned Game.
                            LobbyController.Current.Roomlist(isUIAssistance, callBack, string.Format("{0}api/v1/game/ringList?ringVariant={1}&chipType={2}",GlobalApp.Current.NodeAPI, GlobalApp.Current.gameType, GlobalApp.Current.ChipType));                           
                        }
                    }
                    else
                    {
                        // Clearing _TourneyRoomsList before the request makes UpdateUserCount skip
                        // tournament counts until FillTourneyList stores the new list.
                        tourneyRoomsListView.Visibility = ViewStates.Gone;
                        lobbytourneyfooter.Visibility = ViewStates.Visible;
                        _TourneyRoomsList = null;
                        Action<List<TourneyTableEntityList.Game>, bool> callBack = FillTourneyList;
                        LobbyController.Current.GetAsyncTourneyRoomList(isUIAssistance, callBack);
                  }
                }
                catch (Java.Lang.Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "FillListWithRoomListData()");
                }
            });
        }

        /// <summary>
        /// Ring-list callback from LobbyController. On a null list nothing is stored, no adapter is
        /// bound and FillListCallback is not run, so the views stay as FillListWithRoomListData
        /// left them.
        /// </summary>
        public void FillRoomList(List<Game> games,bool isUIAssistance)
        {
            _RoomsList = games;
          
              
            if (_RoomsList != null)
            {
                // The full list goes to GlobalApp.Current.RoomsList and the FilterOnGames result
                // to _RoomsList; UpdateUserCount writes counts into the global list and filters
                // again from it.
                GlobalApp.Current.RoomsList = _RoomsList;
                _RoomsList = LobbyController.Current.FilterOnGames(GlobalApp.Current.RoomsList);
                RunOnUiThread(() => {
                    //Adapter update
                    try
                    {
                        // Same view test as the request in FillListWithRoomListData, so the data
                        // lands in the adapter built for that endpoint.
                        if (!UserPrefrences.IsConfigView || GlobalApp.Current.gameType == "SNG")
                        {                            
                                    roomAdapter.SetValues(_RoomsList);                                   
                                    RoomsListView.Adapter = roomAdapter;
                                    RoomsListView.ChoiceMode = ChoiceMode.Single;                                                        
                        }
                        else
                        {
                            configAdapter.SetValues(_RoomsList);
                            ConfigListView.Adapter = configAdapter;
                            ConfigListView.ChoiceMode = ChoiceMode.Single;                                                
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "FillListWithRoomListData()");
                    }
                    // Runs inside the UI-thread action after binding, including when binding threw
                    // and was logged, so the loaders are cleared on that path too.
                    FillListCallback(false, isUIAssistance);
                });
            }
            

        }
        /// <summary>
        /// Tournament-list callback. The full list is stored on GlobalApp.Current as both
        /// TourneyRoomsList and TourneyList, while the FilterOnTourney result goes to
        /// _TourneyRoomsList and is bound; a null list leaves everything unchanged and skips
        /// FillListCallback.
        /// </summary>
        public void FillTourneyList(List<TourneyTableEntityList.Game> games,bool isUIAssistance)
        {
            _TourneyRoomsList = games;

            if (_TourneyRoomsList != null)
            {
                GlobalApp.Current.TourneyRoomsList = _TourneyRoomsList;
                GlobalApp.Current.TourneyList = _TourneyRoomsList;
                _TourneyRoomsList = LobbyController.Current.FilterOnTourney(GlobalApp.Current.TourneyRoomsList);
                try
                {
                    tourneyRoomAdapter.SetValues(_TourneyRoomsList);
                    tourneyRoomsListView.Adapter = tourneyRoomAdapter;
                    tourneyRoomsListView.ChoiceMode = ChoiceMode.Single;
                    // Starts from the empty state and shows the list only when the filtered result
                    // has items; for example, 12 tournaments filtered down to 0 leave the list
                    // hidden and the no-table message shown.
                    tourneyRoomsListView.Visibility = ViewStates.Gone;
                    llNoTableMessage.Visibility = ViewStates.Visible;
                    if (_TourneyRoomsList.Count > 0)
                    {
                        tourneyRoomsListView.Visibility = ViewStates.Visible;
                        llNoTableMessage.Visibility = ViewStates.Gone;
                    }

                }
                catch (Java.Lang.Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "FillListWithRoomListData-TourneyRoomsList");
                }
                // Reached even when binding threw a Java exception, since the catch only logs it.
                FillListCallback(true,isUIAssistance);
            }
        }

        /// <summary>
        /// Final step after either list loads: hides the loaders, clears the right popup unless the
        /// trophies or VIP panel is showing, then uses currentPanelState to choose the visible
        /// list.
        /// </summary>
        public void FillListCallback(bool isTourney,bool isUIAssistance)
        {
            HideLoaders();
          
            if (currentPanelState != NavigationPanelState.MY_TROUPHIES &&
                currentPanelState != NavigationPanelState.VIP_SECTION)
            {
                RemoveFragment();
                SetPopUpHolderRight(null,false);
                PopUpHolderRight.Visibility = ViewStates.Gone;
            }

            // Lists are shown only while no side panel is selected. On the tourney path
            // tourneyRoomsListView keeps the visibility FillTourneyList gave it, so an empty
            // result still shows the no-table message; under any other panel all three lists are
            // hidden.
            if (currentPanelState == NavigationPanelState.NO_SELECTION)
            {
                if (!isTourney)
                {
                    if (!UserPrefrences.IsConfigView || GlobalApp.Current.gameType == "SNG")                    
                    {                        
                           ConfigListView.Visibility = ViewStates.Gone;
                           RoomsListView.Visibility = ViewStates.Visible;                                                
                    }
                    else
                    {
                        RoomsListView.Visibility = ViewStates.Gone;
                       ConfigListView.Visibility = ViewStates.Visible;                    
                    }
                    tourneyRoomsListView.Visibility = ViewStates.Gone;
                }
                else
                {
                    RoomsListView.Visibility = ViewStates.Gone;
                    ConfigListView.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                RoomsListView.Visibility = ViewStates.Gone;
                ConfigListView.Visibility = ViewStates.Gone;
                tourneyRoomsListView.Visibility = ViewStates.Gone;
            }
             // The guide needs a known username, and then starts when the support view is visible,
             // when the caller asked for UI assistance, or on a logged-in user's first lobby visit
             // with no IsGuideShown key in prefs.
             if (!string.IsNullOrEmpty(GlobalApp.Current.Username))
            {
                if (supportView.Visibility == ViewStates.Visible||isUIAssistance ||
                    (GlobalApp.Current.IsLogged
                && !GlobalApp.Current.IsIntroductionDone && GlobalApp.Current.ForegroundActivity == CurrentActivity.LOBBY_ACTIVITY && 
                !prefs.Contains("IsGuideShown") && !prefs.GetBoolean("IsGuideShown", false)))
                {
                    IntroductionMaker();
                }
            }
        }

        /// <summary>
        /// Returns true when the active list view already holds at least one item. The config or
        /// rooms list is chosen by IsConfigView, and a non-empty tournament list also counts when
        /// gameType is "tourney": a config list with 0 items plus 3 tournaments gives true. Any
        /// exception is logged and yields false.
        /// </summary>
        private bool IsAdaptorNull()
        {
            bool bl = false;
            try
            {
                if (UserPrefrences.IsConfigView)
                {
                    if (ConfigListView.Adapter != null && ConfigListView.Adapter.Count > 0)
                    {
                        bl = true;
                    }
                }
                else
                {
                    if (RoomsListView.Adapter != null && RoomsListView.Adapter.Count > 0)
                    {
                        bl = true;
                    }
                }

                if (!string.IsNullOrEmpty(GlobalApp.Current.gameType) && GlobalApp.Current.gameType == "tourney")
                {
                    if (tourneyRoomsListView.Adapter != null && tourneyRoomsListView.Adapter.Count > 0)
                    {
                        bl = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "IsAdaptorNull()");
            }
            return bl;
        }

        public void UpdateUserAccountHeaderInfo(UserAccount userAccount)
        {
            // Posts its work to the UI thread, so it may be called from any thread.
            RunOnUiThread(() => {
                try
                {
                    if (txtOuterUserName != null && txtRealChipsCount != null)
                    {
                        txtOuterUserName.Text = GlobalApp.Current.Username;
                        // The shown balance is RealChips plus VipChips: 1500 real and 500 VIP
                        // chips are summed to 2000 before ToIndianFormat(true) formats it.
                        var realchipsString = (userAccount.RealChips + userAccount.VipChips).ToString().ToIndianFormat(true);
                        txtRealChipsCount.Text = "Balance:  " + realchipsString;
                    }
                    ShowLoyalty(userAccount.Level);
                    if (btnRedeem != null)
                    {
                        
                           // The redeem state comes from LobbyModel.Instance.objUserAccount, not
                           // from the userAccount argument; the button is disabled, dimmed to 0.7
                           // alpha and greyed when that account is missing or isReedemCrowns is
                           // false.
                           if (LobbyModel.Instance.objUserAccount != null && LobbyModel.Instance.objUserAccount.isReedemCrowns)
                           {
                               btnRedeem.Enabled = true;
                               btnRedeem.Alpha = 1f;
                               btnRedeem.SetTextColor(Android.Graphics.Color.ParseColor("#FFFFFF"));                            
                            }
                           else
                           {
                               btnRedeem.Enabled = false;
                               btnRedeem.Alpha = 0.7f;
                               btnRedeem.SetTextColor(Android.Graphics.Color.ParseColor("#7E7E7E"));                            
                            }
                        
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "UpdateUserAccountHeaderInfo()");
                }
            });
        }
        /// <summary>
        /// Maps the level name to one of five icons after upper-casing it, so the match ignores
        /// case. A null, empty or unknown level makes the button Invisible, which still keeps its
        /// space in the layout, unlike Gone. highlightAdvantage runs in every case.
        /// </summary>
        public void ShowLoyalty(String userLevel)
        {
            btnadda52_advantage.Visibility = ViewStates.Visible;
            if (!string.IsNullOrEmpty(userLevel))
            {
                if (userLevel.ToUpper() == "ROOKIE CLUB")
                {
                    btnadda52_advantage.SetImageResource(Resource.Drawable.RookieIcon);
                }
                else if (userLevel.ToUpper() == "JACKS DEN")
                {
                    btnadda52_advantage.SetImageResource(Resource.Drawable.Jacksden);
                }
                else if (userLevel.ToUpper() == "QUEENS HAVEN")
                {
                    btnadda52_advantage.SetImageResource(Resource.Drawable.queenshaven);
                }
                else if (userLevel.ToUpper() == "KINGS COURT")
                {
                    btnadda52_advantage.SetImageResource(Resource.Drawable.Kingscourt);
                }
                else if (userLevel.ToUpper() == "ACERS ADDA")
                {
                    btnadda52_advantage.SetImageResource(Resource.Drawable.acersadda);
                }
                else
                {
                    btnadda52_advantage.Visibility = ViewStates.Invisible;
                }
            }
            else
            {
                btnadda52_advantage.Visibility = ViewStates.Invisible;
            }
            highlightAdvantage();
        }

        /// <summary>
        /// Applies a server snapshot of players per room. Counts are first reset to 0, so rooms
        /// missing from the snapshot end at 0, and each entry then copies its count onto the
        /// matched room. ChipType "tourney", compared in lower case, picks the tournament branch; a
        /// null ChipType throws inside the try and is only logged.
        /// </summary>
        public void UpdateUserCount(UserCountList userCountList)
        {
            try
            {
                if (GlobalApp.Current.ChipType.ToLower() != "tourney")
                {
                    if ((_RoomsList != null) && (GlobalApp.Current.RoomsList != null))
                    {

                        // Counts are reset in both the filtered and the global list; when the
                        // snapshot has no users nothing else changes, so every room then shows 0.
                        _RoomsList.ForEach(room =>
                        {
                            room.UserCount = 0;
                        });

                        GlobalApp.Current.RoomsList.ForEach(room =>
                        {
                            room.UserCount = 0;
                        });


                        if (userCountList.Users != null && userCountList.Users.Count > 0)
                        {
                            foreach (var roomUser in userCountList.Users)
                            {                                
                                // In config view (but not SNG) the entries carry numeric config
                                // ids. TryParse leaves 0 when parsing fails, and ids of 0 or below
                                // are skipped; an entry "42" sets UserCount on the global room
                                // whose Id is 42.
                                if (UserPrefrences.IsConfigView && GlobalApp.Current.gameType != "SNG")
                                {
                                    int configId;
                                    int.TryParse(roomUser.roomnameOrConfigId, out configId);
                                    if (configId > 0)
                                    {
                                        var room = GlobalApp.Current.RoomsList.Where(c => c.Id.Equals(configId)).FirstOrDefault();
                                        if (room != null)
                                        {
                                            room.UserCount = roomUser.users;
                                        }
                                    }
                                }
                                else
                                {
                                    // Otherwise entries carry room names: an exact name match
                                    // wins, else the first room whose name contains "#" plus the
                                    // entry. Entry "7" matches "Table #7", but also "Table #70" if
                                    // that comes first in the list.
                                    var room = GlobalApp.Current.RoomsList.Where(c => c.roomname.Equals(roomUser.roomnameOrConfigId)).FirstOrDefault();
                                    if (room != null)
                                    {
                                        room.UserCount = roomUser.users;
                                    }
                                    else
                                    {
                                        var lowStakeRoomIdRoom = GlobalApp.Current.RoomsList.Where(c => c.roomname.ToString().Contains("#" + roomUser.roomnameOrConfigId)).FirstOrDefault();
                                        if (lowStakeRoomIdRoom != null)
                                        {
                                            lowStakeRoomIdRoom.UserCount = roomUser.users;
                                        }
                                    }
                                }
                            }
                            // _RoomsList is rebuilt from the updated global list with
                            // FilterOnGames, so it reflects the new counts.
                            _RoomsList = LobbyController.Current.FilterOnGames(GlobalApp.Current.RoomsList);
                        }
                    }
                }
                else
                {
                    // Tournament counts touch only _TourneyRoomsList and always match by numeric
                    // id; the lookup predicate skips null entries.
                    if (_TourneyRoomsList != null)
                    {
                        _TourneyRoomsList.ForEach(room => {
                            room.UserCount = 0;
                        });

                        if (userCountList.Users != null && userCountList.Users.Count > 0)
                        {
                            foreach (var roomUser in userCountList.Users)
                            {
                                int configId;
                                int.TryParse(roomUser.roomnameOrConfigId, out configId);
                                if (configId > 0)
                                {
                                    var room = _TourneyRoomsList.Where(c => c != null && c.Id.Equals(configId)).FirstOrDefault();
                                    if (room != null)
                                    {
                                        room.UserCount = roomUser.users;
                                    }
                                }
                            }
                        }
                    }       
                }

                // The list is redrawn only while the lobby activity is in front and the lobby list
                // or my-lobby panel is the current one; otherwise the counts are only stored for
                // the next render.
                if (GlobalApp.Current.ForegroundActivity == CurrentActivity.LOBBY_ACTIVITY && (currentPanelState == NavigationPanelState.NO_SELECTION || currentPanelState == NavigationPanelState.MY_LOBBY))
                {
                    RenderLobbyList();
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "UpdateUserCount()");
            }
        }
        #endregion
    }
}
