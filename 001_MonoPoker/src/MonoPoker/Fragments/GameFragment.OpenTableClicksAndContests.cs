/*
 * Drives the game screen's side controls: the strip of numbered open-table slots, the
 * sit-out-all-tables header button, and the contest popup with its web pages. Slot views are found
 * at runtime by building ids such as flOpenTable3 and txtTableName3, so slot numbers, tag values
 * and global lists in GlobalApp.Current must stay in step. Contest flow runs btnContest_Click →
 * CallingContestApiData → ShowContestList, then a row tap → ContestListView_ItemClick →
 * OpenWebView(int[], TextView). That dispatcher either claims, enrolls, or loads a page through
 * OpenWebView(string). The popups share fragment fields such as contest_gamearea_popup,
 * contestAdapterGameArea, LeaderBoard_webview and NotificationHolderTop, and each new popup
 * replaces the content held there. Most UI changes are wrapped in mActivity.RunOnUiThread, and
 * failures are caught and written to LogManager rather than thrown.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using MonoPoker.Controllers;
using MonoPoker.Priridor.entities;
using Android.Webkit;
using Android.Content;
using MonoPoker.Utilities;
using MonoPoker.Global;
using Android.Content.Res;
using Android.Content.PM;
using Android.Media;
using MonoPoker.Priridor.models;
using MonoPoker.Helpers;
using static Android.Widget.SeekBar;
using Android.Runtime;
using Java.Lang;
using MonoPoker.Priridor.Contest;
using MonoPoker.Adapters;
using MonoPoker.Controllers.Popups;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, IOnSeekBarChangeListener
    {
        #region Event Hanlders
        /// <summary>
        /// Switches the room pager to the table whose slot was tapped. The slot's Tag holds a room
        /// key, and the activity adapter turns it into a page index. A null or empty tag does
        /// nothing. A sender that is not a FrameLayout, or has no Tag, throws inside the try and is
        /// only logged.
        /// </summary>
        private void openTablesLayoutClick(object sender, EventArgs e)
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    var dataTag = (sender as FrameLayout).Tag.ToString();
                    if (!string.IsNullOrEmpty(dataTag))
                    {
                        // Passing false to SetCurrentItem jumps straight to the page with no
                        // smooth-scroll animation.
                        GameApplication.Current.GameActivity.mPager.SetCurrentItem(GameApplication.Current.GameActivity.mAdapter.GetRoomIndex(dataTag), false);
                    }
                }
                catch (System.Exception ex) { LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "openTablesLayoutClick"); }
            });
        }

        /// <summary>
        /// Syncs the sit-out-all-tables header button with the given flag, but only while the
        /// player holds a seat in this room. Unseated players get a hidden, deselected button, so
        /// an earlier "on" state is not left behind.
        /// </summary>
        public void UpdateSitoutAllTable(bool isSitoutAllTableActive)
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, "UpdateSitoutAllTable", $"Updating sitout all table header isSitoutAllTableActive:{isSitoutAllTableActive},IsTakeSeat:{CurrentViewModel.IsTakeSeat}", CurrentViewModel.RoomName);
                    if (CurrentViewModel.IsTakeSeat)
                    {
                        // The button is made visible on every call while seated, so it reappears
                        // after a seat is taken even if it was hidden before.
                        btnSitoutAllTable.Visibility = ViewStates.Visible;
                        btnSitoutAllTable.Selected = isSitoutAllTableActive;
                        // The button and its inner image have separate on/off drawables, and both
                        // must be switched together or they show mixed states.
                        if (isSitoutAllTableActive)
                        {
                            btnSitoutAllTable.SetBackgroundResource(Resource.Drawable.sitout_all_table_on);
                            btnSitoutAllTable_img.SetBackgroundResource(Resource.Drawable.sitoutAlltableImgOn);
                        }

                        else
                        {
                            btnSitoutAllTable.SetBackgroundResource(Resource.Drawable.sitout_all_table_off);
                            btnSitoutAllTable_img.SetBackgroundResource(Resource.Drawable.sitoutAlltableImgOff);
                        }
                    }
                    else
                    {
                        // Selected is cleared as well as hiding the button, so a later seat starts
                        // from the "off" state until a new flag arrives.
                        btnSitoutAllTable.Selected = false;
                        btnSitoutAllTable.Visibility = ViewStates.Gone;
                    }
                }
                catch (System.Exception ex) { LogManager.WriteToFile(LogManager.LogTags.SITOUT, ex, "UpdateSitoutAllTable"); }
            });
        }

        /// <summary>
        /// Asks GameController to refresh the sit-out-all-tables state across opened rooms, but
        /// only when this room is a ring game. Other game types do nothing. Errors, such as a
        /// missing roomInfo or gameType, are logged and swallowed.
        /// </summary>
        private void UpdateSitoutTableForAllRingGames()
        {
            try
            {
                // Only the room's own value is trimmed and upper-cased. GlobalApp.Current.RING is
                // compared as it is stored.
                if (CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == GlobalApp.Current.RING)
                {
                    LogManager.WriteToFile(LogManager.LogTags.SITOUT, "UpdateSitoutTableForAllRingGames", "Updating sitout all table for all opened ring rooms", CurrentViewModel.RoomName);
                    GameController.Current.UpdateSitoutAllTable();
                }
            }
            catch (System.Exception ex) { LogManager.WriteToFile(LogManager.LogTags.SITOUT, ex, "UpdateSitoutTableForAllRingGames"); }
        }

        /// <summary>
        /// Fills the numbered open-table slots for LVS tables. Slots 1..count belong to OpenGames,
        /// so LVS tabs start right after them. The first loop resets slots count+1..RoomJoinLimit.
        /// The second loop fills one slot per OpenGameTabs entry and labels them R{countOfRing},
        /// R{countOfRing+1}, and so on. Example: 2 open games, 3 tabs, limit 6, countOfRing 3 →
        /// slots 3–6 are reset, slots 3, 4 and 5 show tabs 0–2 as R3, R4 and R5, and slot 6 stays
        /// invisible.
        /// </summary>
        public void RegisterOpenTablesLVS(int countOfRing = 1) //For LVS join Open Table Layout
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, "RegisterOpenTables", "Showing all opened rooms", CurrentViewModel.RoomName);
                    // count stays 0 when OpenGames is null or empty, so LVS tabs then start at
                    // slot 1.
                    int count = 0;
                    if (GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Count > 0)
                    {
                        count = GlobalApp.Current.OpenGames.Count;
                    }

                    // Every slot after the regular open games is reset first, including ones about
                    // to be refilled. This way, slots past the new tab count end up hidden with no
                    // click handler.
                    for (int i = (1 + count); i <= GlobalApp.Current.RoomJoinLimit; i++)
                    {
                        var openTableId = "flOpenTable" + i;
                        // Ids are resolved by name at runtime, so the layout must declare
                        // flOpenTableN for each N up to RoomJoinLimit. A slot whose view is not
                        // found is skipped.
                        var resId = mActivity.Resources.GetIdentifier(openTableId, "id", mActivity.PackageName);
                        var frame_flOpenTable = v.FindViewById<FrameLayout>(resId);
                        if (frame_flOpenTable != null)
                        {
                            frame_flOpenTable.ClearAnimation();
                            frame_flOpenTable.Visibility = ViewStates.Invisible;
                            frame_flOpenTable.Click -= framehandler;
                        }
                    }

                    if (GlobalApp.Current != null && GlobalApp.Current.OpenGameTabs != null && GlobalApp.Current.OpenGameTabs.Count > 0)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, "RegisterOpenTables", "Opened Room Counts :" + GlobalApp.Current.OpenGameTabs.Count.ToString(), CurrentViewModel.RoomName);
                        // roomNo numbers the labels and is separate from the slot index, so labels
                        // can start at any value the caller passes.
                        int roomNo = countOfRing;
                        // i is a 1-based slot number, and (i - 1) - count maps it back to a
                        // zero-based tab index. The first filled slot, i = count + 1, reads
                        // OpenGameTabs[0].
                        for (int i = (1 + count); i <= (GlobalApp.Current.OpenGameTabs.Count + count); i++)
                        {
                            var openTableId = "flOpenTable" + i;
                            var txtTableNameId = "txtTableName" + i;
                            var txtTableNo_Id = "txtTableNo" + i;
                            var imgTimerViewId = "imgTimer" + i;

                            var txtTableNameResId = mActivity.Resources.GetIdentifier(txtTableNameId, "id", mActivity.PackageName);
                            var txtTableNo_ResId = mActivity.Resources.GetIdentifier(txtTableNo_Id, "id", mActivity.PackageName);
                            var flOpenTableResId = mActivity.Resources.GetIdentifier(openTableId, "id", mActivity.PackageName);
                            var imgTimerResId = mActivity.Resources.GetIdentifier(imgTimerViewId, "id", mActivity.PackageName);

                            var txtTableNo = v.FindViewById<TextView>(txtTableNo_ResId);
                            var txtTableName = v.FindViewById<TextView>(txtTableNameResId);
                            var imgTimer = v.FindViewById<ImageView>(imgTimerResId);
                            var frame_flOpenTable = v.FindViewById<FrameLayout>(flOpenTableResId);

                            // A slot is filled only when its name, number and frame views are all
                            // found. Otherwise the tab is passed over, but roomNo is still not
                            // advanced.
                            if (txtTableName != null && frame_flOpenTable != null && txtTableNo != null)
                            {
                                frame_flOpenTable.Visibility = ViewStates.Visible;
                                // The table name shows the blinds as "small/big", for example 5
                                // and 10 give "5/10".
                                txtTableName.Text = GlobalApp.Current.OpenGameTabs[(i - 1) - count].SmallBlind.ToString() + "/" + GlobalApp.Current.OpenGameTabs[(i - 1) - count].BigBlind.ToString();
                                txtTableNo.Text = string.Format("R{0}", roomNo);
                                imgTimer.Visibility = ViewStates.Visible;
                                roomNo++;
                                frame_flOpenTable.SetBackgroundResource(Resource.Drawable.Table_Open_Highlight);
                                txtTableName.Visibility = ViewStates.Visible;
                                // The Configid stored in Tag is read back by
                                // OpenLvsTablesLayoutClick, which parses it as an int to find this
                                // tab again.
                                frame_flOpenTable.Tag = GlobalApp.Current.OpenGameTabs[(i - 1) - count].Configid;
                                // The lambda is also kept in the fragmenthandler field. It
                                // forwards each tap to OpenLvsTablesLayoutClick.
                                frame_flOpenTable.Click += fragmenthandler = (sender, e) =>
                                {
                                    OpenLvsTablesLayoutClick(sender, e);
                                };

                                #region Fonts Setter On Open Table and its inner CardHolder for Hide CardHolder for Lvs game
                                // Each filled slot gets the bold Calibri face and a fixed grey
                                // name colour.
                                txtTableName.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                                txtTableNo.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                                txtTableName.SetTextColor(Color.ParseColor("#626262"));
                                // The card holder inside each slot is found by the same numeric
                                // suffix and hidden, because LVS slots show no cards.
                                var resid = mActivity.Resources.GetIdentifier("llCardHolder" + i.ToString(), "id", mActivity.PackageName);
                                var llCardHolder = frame_flOpenTable.FindViewById<LinearLayout>(resid);
                                llCardHolder.Visibility = ViewStates.Gone;
                                #endregion
                            }
                        }
                    }
                }
                catch (System.Exception ex) { LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "RegisterOpenTablesLVS"); }
            });
        }

        /// <summary>
        /// Parses the tapped slot's Tag back to the Configid set by RegisterOpenTablesLVS. It looks
        /// up the matching OpenGameTabs entry and opens the unjoin/waitlist popup for that id and
        /// room name. A non-numeric tag, or no matching entry, throws inside the try and is only
        /// logged.
        /// </summary>
        public void OpenLvsTablesLayoutClick(object sender, EventArgs e)
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    string configId = (sender as FrameLayout).Tag.ToString();
                    var data = GlobalApp.Current.OpenGameTabs.Find(a => a.Configid == int.Parse(configId));
                    UnjoinWaitPoUp(System.Convert.ToInt32(configId), data.roomName);
                }
                catch (System.Exception ex) { LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "OpenLvsTablesLayoutClick"); }
            });
        }

        //Common for LVS and Unjoin List
        private void UnjoinWaitPoUp(int gcId, string roomName)
        {
            // Any existing buy-in popup is closed first, so buyInFormPopUp only ever refers to the
            // popup on screen. The new popup's CloseAction goes back through CloseBuyInFormView,
            // which clears it the same way.
            CloseBuyInFormView();
            buyInFormPopUp = new CommonPopupWindow(mActivity, gcId, roomName);
            buyInFormPopUp.CloseAction += () =>
            {
                CloseBuyInFormView();
            };
            // The id is passed to the constructor and also written onto the inner
            // UnjoinWaitlistPopUp before the popup is shown centred over the whole window.
            buyInFormPopUp.UnjoinWaitlistPopUp.gcid = gcId;
            buyInFormPopUp.ShowAtLocation(mActivity.Window.DecorView, GravityFlags.Center, 0, 0);

        }

        private void HdPopUpContentHolder_Click(object sender, EventArgs e) //Virtual Click Listner For HdPopUpContentHolder To CloseMainMenu
        {
            CloseMainMenu();
        }

        private void BountCounterVirtualClickListner_Click(object sender, EventArgs e) //Virtual Click Listner For BountCounterVirtualClickListner To CloseBountyAmountCallOut
        {
            CloseBountyAmountCallOut();
        }

        /// <summary>
        /// Hides the bounty callout and its full-screen tap catcher on the UI thread. The catcher
        /// becomes Gone so it stops taking touches. The callout only becomes Invisible, so it keeps
        /// its layout space.
        /// </summary>
        private void CloseBountyAmountCallOut()
        {
            mActivity.RunOnUiThread(() =>
            {
                BountCounterVirtualClickListner.Visibility = ViewStates.Gone;
                layoutBountyAmount.Visibility = ViewStates.Invisible;
            });
        }

        /// <summary>
        /// Shows the hand-challenge bonus card and slides it to its resting position over 150 ms.
        /// HandChallengeAnimLock is set before anything else, and this method clears it only when
        /// an exception is thrown. The card shows the prize type and a "from → to" balance: from is
        /// userBalance minus bonus. Example: bonus "50", userBalance "250" → 200 → 250.
        /// </summary>
        private void SetHandSessionAnimView(int[] claimPosition, ClaimApiResponse? contestChalange)
        {
            try
            {
                HandChallengeAnimLock = true;
                View bonusView = v.FindViewById<View>(Resource.Id.HandBonusLayout);
                int bonus = 0, totalbounus = 0;
                bonusView.FindViewById<TextView>(Resource.Id.contestPrize).Text = contestChalange?.data.prizeType;
                // TryParse leaves 0 when the response, its data or the string is null or not an
                // integer. A missing bonus therefore shows the same number for from and to.
                int.TryParse(contestChalange?.data.bonus, out bonus);
                int.TryParse(contestChalange?.data.userBalance, out totalbounus);
                bonusView.FindViewById<TextView>(Resource.Id.bonusFrom).Text = (totalbounus - bonus).ToString();
                bonusView.FindViewById<TextView>(Resource.Id.bonusTo).Text = totalbounus.ToString();
                RelativeLayout holder = v.FindViewById<RelativeLayout>(Resource.Id.HandBonusHolder);
                // The holder is emptied and shown before the animation starts, so views left from
                // an earlier challenge do not stay on screen.
                holder.RemoveAllViews();
                holder.Visibility = ViewStates.Visible;
                bonusView.Visibility = ViewStates.Visible;
                ImageView imageView = bonusView.FindViewById<ImageView>(Resource.Id.contestTrophy);

                // The end-of-animation callback is built from the claim position, both values and
                // the views, and stored in mHandRunAnimationEnd. AnimatorListener runs it when the
                // slide finishes.
                mHandRunAnimationEnd = HandSessionAnimationEnd(claimPosition, bonusView, imageView, totalbounus, bonus, holder);
                AnimatorListener handChallengeAnimationEnd = new AnimatorListener(this.Context) { AnimationEnd = mHandRunAnimationEnd };
                bonusView.Animate().TranslationY(0).SetDuration(150).SetListener(handChallengeAnimationEnd);

            }
            catch (System.Exception e)
            {
                HandChallengeAnimLock = false;
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, e, $"{nameof(SetHandSessionAnimView)}");
            }
        }

        /// <summary>
        /// Opens the in-game contest list. Each tap first clears the contest highlight and logs an
        /// analytics event labelled with the game config id. When the button is not yet Selected,
        /// it locks and dims the button, shows the spinner, drops the previous popup and starts the
        /// fetch. ShowContestList later re-enables the button. While Selected stays true, taps only
        /// call PopUpRightContentHolderSetter(true) and do not refetch.
        /// </summary>
        public void btnContest_Click()
        {
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    ClearHighlighContest();
                    var category = "CONTESTS#";
                    var action = "OPEN PROGRESS BAR FROM GAME";
                    var label = CurrentViewModel.gameConfigID.ToString();
                    GlobalApp.Current.RegisterGoogleAnalyticsEvent(category, action, label);
                    if (!btnContest.Selected)
                    {

                        CloseMainMenu();
                        // The button is disabled while the request runs, so repeated taps cannot
                        // start a second fetch.
                        btnContest.Enabled = false;
                        btnContest.Selected = true;
                        btnContest.Alpha = 0.4f;
                        contestbtnProgress.Visibility = ViewStates.Visible;
                        contest_gamearea_popup = null;
                        CallingContestApiData();
                    }
                    else
                    {
                        PopUpRightContentHolderSetter(true);
                    }
                }
                catch (System.Exception ex)
                {
                    // On failure the button goes back to unselected, enabled and fully opaque,
                    // with the spinner hidden, so the next tap can try again.
                    LogManager.WriteToFile(LogManager.LogTags.MAIN_MENU, ex, "btnContest_Click");
                    btnContest.Selected = false;
                    btnContest.Enabled = true;
                    btnContest.Alpha = 1f;
                    contestbtnProgress.Visibility = ViewStates.Gone;
                }
            });
        }
        /// <summary>
        /// Requests contest data for this table and always ends in one of three outcomes: the real
        /// list, a lobby contest page, or a one-row placeholder. The request uses the room's
        /// bigBlindDecimal (held in smallBlind), the trimmed ringVariant, and the table id after
        /// the first '#' in ROOMNAME, for example "xyz#42" → "42". A ROOMNAME with no '#' throws
        /// here and is only logged.
        /// </summary>
        public void CallingContestApiData()
        {
            try
            {
                double smallBlind = CurrentViewModel.roomInfo.bigBlindDecimal;
                string ringVariant = CurrentViewModel.roomInfo.ringVariant.Trim();
                string tableId = ROOMNAME.Split('#')[1];
                

                ApiCallParameters apiCallParameters;
                GameController.Current.FormatContestInfoRequest(smallBlind, ringVariant, tableId, out apiCallParameters);
                TokenHandler.Current.MakePostCallJson(new ContestApiResponse(), apiCallParameters, (res) =>
                {
                    try
                    {
                        if (res != null)
                        {
                            // Both 200 and 1012 count as success. Any other code, or a null
                            // response, shows the placeholder list instead.
                            if (res?.code == 200 || res?.code == 1012)
                            {
                                List<ContestInGameAreaModel> currentList = new List<ContestInGameAreaModel>();
                                // Only a non-empty data list is mapped. Otherwise currentList
                                // stays empty and the lobby fallback below runs.
                                if (res.data != null && res.data.Count > 0)
                                {
                                    currentList = GameController.Current.MappingOfApiResponseWithContestModel(res.data);
                                }

                                // With nothing for this table, the lobby's contests are checked.
                                // If any exist, the button is restored and OpenWebView(null) opens
                                // the general contest page in place of the popup list. Otherwise
                                // the placeholder list is shown.
                                if (currentList == null || (currentList != null && currentList.Count == 0))
                                {
                                    LobbyController.Current.GetLobbyContest((response) =>
                                    {

                                        if (response.data != null && response.data.Count > 0)
                                        {
                                            btnContest.Enabled = true;
                                            btnContest.Alpha = 1f;
                                            contestbtnProgress.Visibility = ViewStates.Gone;
                                            OpenWebView(null);
                                        }

                                        else
                                        {
                                            // The placeholder is one registered row named "No
                                            // Contest Available" with five challenges at Progress
                                            // 1. It has the same shape ShowNoContestList builds.
                                            currentList = new List<ContestInGameAreaModel>()
                                            {
                                                new ContestInGameAreaModel()
                                                {
                                                    ContestName = "No Contest Available",
                                                    isRegistered = true,
                                                    Chalange = new List<ContestChalange>()
                                                    {
                                                        new ContestChalange()
                                                        {
                                                          Progress = 1
                                                        },
                                                        new ContestChalange()
                                                        {
                                                           Progress = 1
                                                        },
                                                        new ContestChalange()
                                                        {
                                                           Progress = 1
                                                        },
                                                        new ContestChalange()
                                                        {
                                                           Progress = 1
                                                        },
                                                        new ContestChalange()
                                                        {
                                                           Progress = 1
                                                        }
                                                    }
                                                }
                                            };
                                            ShowContestList(currentList);
                                        }

                                    }, (respose, error) =>
                                    {
                                        // A failed lobby request also ends in the placeholder, so
                                        // the button is always re-enabled by ShowContestList.
                                        currentList = new List<ContestInGameAreaModel>()
                                        {
                                            new ContestInGameAreaModel()
                                            {
                                                ContestName = "No Contest Available",
                                                isRegistered = true,
                                                Chalange = new List<ContestChalange>()
                                                {
                                                    new ContestChalange()
                                                    {
                                                        Progress = 1
                                                    },
                                                    new ContestChalange()
                                                    {
                                                        Progress = 1
                                                    },
                                                    new ContestChalange()
                                                    {
                                                        Progress = 1
                                                    },
                                                    new ContestChalange()
                                                    {
                                                        Progress = 1
                                                    },
                                                    new ContestChalange()
                                                    {
                                                        Progress = 1
                                                    }
                                                }
                                            }
                                        };
                                        ShowContestList(currentList);
                                    }, false);

                                }

                                else
                                {
                                    ShowContestList(currentList);
                                }

                            }
                            else
                            {
                                ShowNoContestList();
                            }
                        }
                        else
                        {
                            ShowNoContestList();
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // An exception while handling the response also shows the placeholder, so
                        // the spinner and disabled button are not left behind.
                        LogManager.WriteToFile(LogManager.LogTags.MAIN_MENU, ex, "1btnContest_Click");
                        List<ContestInGameAreaModel> objList = new List<ContestInGameAreaModel>()
                                                {
                                                    new ContestInGameAreaModel()
                                                    {
                                                        ContestName = "No Contest Available",
                                                        isRegistered = true,
                                                        Chalange = new List<ContestChalange>()
                                                        {
                                                            new ContestChalange()
                                                            {
                                                               Progress = 1
                                                            },
                                                            new ContestChalange()
                                                            {
                                                               Progress = 1
                                                            },
                                                            new ContestChalange()
                                                            {
                                                               Progress = 1
                                                            },
                                                            new ContestChalange()
                                                            {
                                                               Progress = 1
                                                            },
                                                            new ContestChalange()
                                                            {
                                                               Progress = 1
                                                            }
                                                        }
                                                    }
                                                };
                        ShowContestList(objList);
                    }
                }, (res, error) =>
                {
                    // The request's error callback takes the same placeholder path as an empty
                    // result.
                    List<ContestInGameAreaModel> objList = new List<ContestInGameAreaModel>()
                                                {
                                                    new ContestInGameAreaModel()
                                                    {
                                                        ContestName = "No Contest Available",
                                                       isRegistered = true,
                                                       Chalange = new List<ContestChalange>()
                                                        {
                                                            new ContestChalange()
                                                            {
                                                               Progress = 1
                                                            },
                                                            new ContestChalange()
                                                            {
                                                               Progress = 1
                                                            },
                                                            new ContestChalange()
                                                            {
                                                               Progress = 1
                                                            },
                                                            new ContestChalange()
                                                            {
                                                               Progress = 1
                                                            },
                                                            new ContestChalange()
                                                            {
                                                               Progress = 1
                                                            }
                                                        }
                                                    }
                                                };
                    ShowContestList(objList);

                }, "CallingContestApiData");

            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, $"{nameof(CallingContestApiData)}");
            }
        }

        /// <summary>
        /// Shows the standard "No Contest Available" placeholder: one registered row with five
        /// challenges at Progress 1.
        /// </summary>
        private void ShowNoContestList()
        {
            ShowContestList(new List<ContestInGameAreaModel>()
            {
                new ContestInGameAreaModel()
                {
                    ContestName = "No Contest Available",
                    isRegistered = true,
                    Chalange = new List<ContestChalange>()
                    {
                        new ContestChalange() { Progress = 1 },
                        new ContestChalange() { Progress = 1 },
                        new ContestChalange() { Progress = 1 },
                        new ContestChalange() { Progress = 1 },
                        new ContestChalange() { Progress = 1 }
                    }
                }
            });
        }

        /// <summary>
        /// Restores the contest button, inflates a fresh contest popup, binds the rows through a
        /// new ContestAdapterGameArea, and puts the popup in HdPopUpRightContentHolder in place of
        /// anything already there. The list height is sized to its rows but capped at three rows,
        /// plus 50 px of padding. Example with 100 px rows: 2 rows → 250 px, 5 rows → 350 px.
        /// </summary>
        private void ShowContestList(List<ContestInGameAreaModel> objList)
        {
            try
            {
                btnContest.Enabled = true;
                btnContest.Alpha = 1f;
                contestbtnProgress.Visibility = ViewStates.Gone;
                LinearLayout.LayoutParams childlayoutParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.WrapContent, LinearLayout.LayoutParams.WrapContent);
                contest_gamearea_popup = mActivity.LayoutInflater.Inflate(Resource.Layout.GameArea_OpenTable_ContestsView, null);
                contest_gamearea_popup.Tag = 11110000;
                // The wait overlay and loader inside the new popup are stored in fields, so other
                // code reaches the current popup's copies and not those of an earlier one.
                LLPleaseWaitContestPopup = contest_gamearea_popup.FindViewById<LinearLayout>(Resource.Id.PleaseWaitContestPopup);
                ContestProgressBarLoader = contest_gamearea_popup.FindViewById<ProgressBar>(Resource.Id.ContestProgressBarLoader);
                ListView lv = contest_gamearea_popup.FindViewById<ListView>(Resource.Id.lstContestsInGameArea);
                contestAdapterGameArea = new ContestAdapterGameArea(this.Activity, objList);
                lv.Adapter = contestAdapterGameArea;

                // Removing before adding keeps exactly one ItemClick handler on the list.
                lv.ItemClick -= ContestListView_ItemClick;
                lv.ItemClick += ContestListView_ItemClick;
                // This first product is only used for the comparison with three rows. The height
                // actually applied is recomputed in each branch.
                int totalHeight = objList.Count * mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.lobbycontestrow_height);

                int fixedHeight = mActivity.Resources.GetDimensionPixelSize(Resource.Dimension.lobbycontestrow_height);

                if (totalHeight < (fixedHeight * 3))
                {
                    totalHeight = objList.Count * fixedHeight + 50; //for add more height
                }

                else
                {
                    totalHeight = fixedHeight * 3 + 50; //for add more height
                }

                ViewGroup.LayoutParams layoutparams = lv.LayoutParameters;
                layoutparams.Height = totalHeight;
                // -1 is Android's MATCH_PARENT, so the list fills the popup's width.
                layoutparams.Width = -1;
                lv.LayoutParameters = layoutparams;
                lv.RequestLayout();

                contest_gamearea_popup.LayoutParameters = childlayoutParams;

                if (HdPopUpRightContentHolder.ChildCount > 0)
                {
                    HdPopUpRightContentHolder.RemoveAllViews();
                }
                HdPopUpRightContentHolder.AddView(contest_gamearea_popup);

                // The full popup layer is made visible after the content is added. Its tap catcher
                // is what closes the main menu.
                HdPopUpContentHolder.Visibility = ViewStates.Visible;
                LinearLayout opentablearrow = v.FindViewById<LinearLayout>(Resource.Id.gameopentablesarrow);

                // SetToolTip is posted so it runs after the holder has been laid out with the new
                // content. It can then position the popup and arrow against the contest button
                // from measured sizes.
                HdPopUpRightContentHolder.Post(delegate
                {
                    SetToolTip(HdPopUpRightContentHolder, btnContest, opentablearrow);
                });
            }
            catch (System.Exception ex) { LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "ShowContestList"); }
        }

        /// <summary>
        /// Maps a tapped row back to its model by matching the row TextView's Tag to LeagueId, then
        /// acts only for registered contests whose Claim is not 1. It sends analytics and lets
        /// OpenWebView(int[], TextView) choose between claim, enroll and page. The location is
        /// passed as null from here. A tag with no matching row throws and is only logged.
        /// </summary>
        private void ContestListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                TextView gametext = e.View.FindViewById<TextView>(Resource.Id.txtContestOpenGameArea);
                ContestInGameAreaModel row = contestAdapterGameArea.GetAdaptorList().Find(x => x.LeagueId == gametext.Tag.ToString());
                if (row.isRegistered && row.Claim != 1)
                {
                    #region Google Ana Call Back
                    var category = "CONTESTS#";
                    var action = "OPEN WINOW FROM GAME";
                    var label = "CONTEST WINDOW";
                    GlobalApp.Current.RegisterGoogleAnalyticsEvent(category, action, label);
                    #endregion

                    OpenWebView(null, gametext);
                }
            }
            catch (System.Exception ex) { LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "ContestListView_ItemClick"); }
        }

        /// <summary>
        /// Loads the contest or leaderboard page for a league id into NotificationHolderTop,
        /// replacing whatever it held. The URL comes from LobbyController's request formatter, and
        /// a null id is what the lobby fallback in CallingContestApiData passes. The web view gets
        /// this fragment's client and a JavaScript bridge named "txn", with caching off and DOM
        /// storage and multiple windows on.
        /// </summary>
        public void OpenWebView(string leagueid)
        {
            try
            {
                string serverUrl = string.Empty;
                LobbyController.Current.FormatLobbyHeaderContestInfoRequest(leagueid, out serverUrl);
                View leaderBoardAndContestView = base.LayoutInflater.Inflate(Resource.Layout.Leaderboard_popUp, null);
                LinearLayout.LayoutParams childlayoutParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                // The top holder is emptied before the new page view is added, so only one web
                // popup is shown at a time.
                NotificationHolderTop.RemoveAllViews();
                NotificationHolderTop.Visibility = ViewStates.Visible;
                LeaderBoard_webview = leaderBoardAndContestView.FindViewById<WebView>(Resource.Id.LeaderBoard_webview);
                imgLeaderBoardClose = leaderBoardAndContestView.FindViewById<ImageView>(Resource.Id.imgLeaderBoardClose);
                LLPleaseWaitLobbyLeaderBoardAndContest = leaderBoardAndContestView.FindViewById<LinearLayout>(Resource.Id.LLPleaseWaitLobbyLeaderBoardAndContest);
                // The close handler is detached and reattached, so even a reused image view gets
                // exactly one ImgLeaderBoardClose_Click.
                imgLeaderBoardClose.Click -= ImgLeaderBoardClose_Click;
                imgLeaderBoardClose.Click += ImgLeaderBoardClose_Click;
                LeaderBoard_webview.SetWebViewClient(new LeaderBoardAndContestWebViewClient(this));
                LeaderBoard_webview.LoadUrl(serverUrl);
                LeaderBoard_webview.Settings.UseWideViewPort = true;

                LeaderBoard_webview.Settings.JavaScriptEnabled = true;
                LeaderBoard_webview.Settings.CacheMode = CacheModes.NoCache;
                LeaderBoard_webview.Settings.DomStorageEnabled = true;
                LeaderBoard_webview.Settings.SetSupportMultipleWindows(true);
                LeaderBoard_webview.AddJavascriptInterface(new AdvantageJsInterface(Context), "txn"); ;
                leaderBoardAndContestView.LayoutParameters = childlayoutParams;
                NotificationHolderTop.AddView(leaderBoardAndContestView);
            }
            catch (System.Exception ex) { LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "OpenWebView in Game Area"); }
        }

        /// <summary>
        /// Chooses the action for a contest row from its button text, case-insensitively. "claim"
        /// goes to OnCliamSEC with the given location. "enroll" goes to EnrollSEC only when
        /// handChallengeStatus is loaded, its league id equals the row's Tag and ues is not -1.
        /// Every other case, including enroll without that match, opens the league page for the
        /// Tag. A null text view does nothing.
        /// </summary>
        public void OpenWebView(int[] location, TextView textView)
        {
            try
            {
                if (textView == null) return;
                switch (textView.Text.ToLower())
                {
                    case "claim":
                        OnCliamSEC(textView, location);
                        break;
                    case "enroll":
                        if (GlobalApp.Current.handChallengeStatus != null &&
                        GlobalApp.Current.handChallengeStatus.ldata != null &&
                        GlobalApp.Current.handChallengeStatus.ldata.lid == textView.Tag.ToString() &&
                        GlobalApp.Current.handChallengeStatus.ues != -1)
                        {
                            EnrollSEC(textView);
                        }
                        else
                        {
                            OpenWebView(textView.Tag.ToString());
                        }
                        break;
                    default:
                        OpenWebView(textView.Tag.ToString());
                        break;
                }
            }
            catch (System.Exception ex) { LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "OpenWebView in Game Area"); }
        }

        /// <summary>
        /// Shows an arbitrary URL in the same top web popup that OpenWebView(string) builds, with
        /// the same settings, close handler and "txn" bridge. It runs on the UI thread and has no
        /// try/catch, so an exception here is not logged.
        /// </summary>
        public void OpenExternalUrlWebView(string url)
        {
            mActivity.RunOnUiThread(() =>
            {
                View leaderBoardAndContestView = base.LayoutInflater.Inflate(Resource.Layout.Leaderboard_popUp, null);
                LinearLayout.LayoutParams childlayoutParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                NotificationHolderTop.RemoveAllViews();
                NotificationHolderTop.Visibility = ViewStates.Visible;
                LeaderBoard_webview = leaderBoardAndContestView.FindViewById<WebView>(Resource.Id.LeaderBoard_webview);
                imgLeaderBoardClose = leaderBoardAndContestView.FindViewById<ImageView>(Resource.Id.imgLeaderBoardClose);
                LLPleaseWaitLobbyLeaderBoardAndContest = leaderBoardAndContestView.FindViewById<LinearLayout>(Resource.Id.LLPleaseWaitLobbyLeaderBoardAndContest);
                imgLeaderBoardClose.Click -= ImgLeaderBoardClose_Click;
                imgLeaderBoardClose.Click += ImgLeaderBoardClose_Click;
                LeaderBoard_webview.SetWebViewClient(new LeaderBoardAndContestWebViewClient(this));
                LeaderBoard_webview.LoadUrl(url);
                LeaderBoard_webview.Settings.UseWideViewPort = true;

                LeaderBoard_webview.Settings.JavaScriptEnabled = true;
                LeaderBoard_webview.Settings.CacheMode = CacheModes.NoCache;
                LeaderBoard_webview.Settings.DomStorageEnabled = true;
                LeaderBoard_webview.Settings.SetSupportMultipleWindows(true);
                LeaderBoard_webview.AddJavascriptInterface(new AdvantageJsInterface(Context), "txn"); ;
                leaderBoardAndContestView.LayoutParameters = childlayoutParams;
                NotificationHolderTop.AddView(leaderBoardAndContestView);
            });
        }

        /// <summary>
        /// Closes the top web popup. It hides the keyboard, hides and empties
        /// NotificationHolderTop, and closes the main menu. It does nothing when the holder field
        /// is null.
        /// </summary>
        private void ImgLeaderBoardClose_Click(object sender, EventArgs e)
        {
            if (NotificationHolderTop != null)
            {
                HideKeyboardAll();
                NotificationHolderTop.Visibility = ViewStates.Gone;
                NotificationHolderTop.RemoveAllViews();
                CloseMainMenu();
            }
        }
        #endregion
    }
}
