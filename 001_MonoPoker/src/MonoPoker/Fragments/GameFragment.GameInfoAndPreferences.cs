/*
 * Builds the two right-hand pop-ups of a game table and keeps player preferences in step across
 * open tables. The game-info handler inflates one layout, hides its three sections, then reveals
 * and fills the ones that fit the room's game type from CurrentViewModel. The preferences handler
 * wires four check boxes to the static UserPrefrences values. A check-box click writes the static
 * value first, then sends it to the server and refreshes every active game fragment through
 * updatePreferences, which always runs its work on the UI thread. Both pop-ups end the same way:
 * the holder is cleared, the new view added and shown, and a tooltip positioned after a Post.
 */
using System;
using System.Threading.Tasks;
using Android;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using static Android.Widget.SeekBar;
using Android.Text;
using Android.Text.Style;
using Color = Android.Graphics.Color;
using MonoPoker.Helpers;
using MonoPoker.Priridor.common;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, IOnSeekBarChangeListener
    {
        /// <summary>
        /// Inflates a fresh game_info view on each click, so the values shown are a snapshot of
        /// CurrentViewModel at the moment of the tap.
        /// </summary>
        void btnHdGameInfo_Click(object sender, EventArgs e)
        {
            LinearLayout.LayoutParams LayoutContent = new LinearLayout.LayoutParams((int)LinearLayout.LayoutParams.MatchParent, (int)LinearLayout.LayoutParams.MatchParent);
            // Inflated with a null parent, so the root's own layout attributes are not applied;
            // the MatchParent parameters built above are set on the view explicitly on the next
            // line instead.
            View PopUpContent = ((Android.App.Activity)mActivity).LayoutInflater.Inflate(Resource.Layout.game_info, null);
            PopUpContent.LayoutParameters = LayoutContent;
            // All three sections start hidden, and the game-type checks below turn on only the
            // ones that apply. STT shows game info and blind info. RING shows game info only. MTT
            // shows blind info and tourney stats.
            PopUpContent.FindViewById<LinearLayout>(Resource.Id.layoutBlindEvent).Visibility = ViewStates.Gone;
            PopUpContent.FindViewById<LinearLayout>(Resource.Id.layoutTournamentInfo).Visibility = ViewStates.Gone;
            PopUpContent.FindViewById<LinearLayout>(Resource.Id.layoutTournamentStatInfo).Visibility = ViewStates.Gone;
            // STT must match exactly after trimming, while RING is compared upper-cased against
            // the global constant, so its case does not matter.
            if (CurrentViewModel.roomInfo.gameType.Trim() == "STT" || CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == MonoPoker.Global.GlobalApp.Current.RING)
            {
                PopUpContent.FindViewById<LinearLayout>(Resource.Id.layoutTournamentInfo).Visibility = ViewStates.Visible;
                // Section headings are underlined by rendering a small HTML fragment with
                // Html.FromHtml into a spannable buffer. Every label and value then gets
                // typefaceCalibri, bold for the heading and normal for the rest.
                PopUpContent.FindViewById<TextView>(Resource.Id.lblGameInfoEvent).SetText(Html.FromHtml("<u>Game Info</u>"), TextView.BufferType.Spannable);
                PopUpContent.FindViewById<TextView>(Resource.Id.lblGameInfoEvent).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Bold);
                PopUpContent.FindViewById<TextView>(Resource.Id.lblGameType).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                PopUpContent.FindViewById<TextView>(Resource.Id.txtGameType).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                PopUpContent.FindViewById<TextView>(Resource.Id.txtActionTime).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                PopUpContent.FindViewById<TextView>(Resource.Id.txtGameActionTime).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                PopUpContent.FindViewById<TextView>(Resource.Id.txtBuyIn).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                PopUpContent.FindViewById<TextView>(Resource.Id.lblBuyIn).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                PopUpContent.FindViewById<TextView>(Resource.Id.txtBlinds).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                PopUpContent.FindViewById<TextView>(Resource.Id.lblBlinds).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                PopUpContent.FindViewById<TextView>(Resource.Id.lblGameNo).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                PopUpContent.FindViewById<TextView>(Resource.Id.txtGameNo).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                PopUpContent.FindViewById<TextView>(Resource.Id.lblTableNo).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                PopUpContent.FindViewById<TextView>(Resource.Id.txtTableNo).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                PopUpContent.FindViewById<TextView>(Resource.Id.lblMinStack).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                PopUpContent.FindViewById<TextView>(Resource.Id.txtMinBuyIn).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                PopUpContent.FindViewById<TextView>(Resource.Id.txtRequestPause).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                PopUpContent.FindViewById<TextView>(Resource.Id.lblRequestPause).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                // Variant suffix in parentheses, e.g. a ringVariant of "abc" gives " (abc)". The
                // Omaha variant is replaced by the upper-cased display text from GlobalApp instead
                // of its raw code.
                string ringVariant = " (" + CurrentViewModel.ringVariant + ")";
                if (CurrentViewModel.ringVariant.ToUpper() == MonoPoker.Global.GlobalApp.Current.RING_OMAHA)
                {
                    ringVariant = " (" + MonoPoker.Global.GlobalApp.Current.RING_OMAHA_TEXT.ToUpper() + ")";
                }
                // STT rooms are labelled SNG, and other types show their own gameType. The variant
                // suffix is always appended.
                PopUpContent.FindViewById<TextView>(Resource.Id.txtGameType).Text = ((CurrentViewModel.roomInfo.gameType == "STT" ? "SNG" : CurrentViewModel.roomInfo.gameType) + ringVariant);
                PopUpContent.FindViewById<TextView>(Resource.Id.txtGameActionTime).Text = CurrentViewModel.roomInfo.turnTime + " sec";
                // STT shows one fixed buy-in, and other types show the low/high range. E.g. a low
                // of 100 and a high of 1000 become "100/1000", with each side passed through
                // ToIndianFormat using the table's decimal flag.
                PopUpContent.FindViewById<TextView>(Resource.Id.txtBuyIn).Text = CurrentViewModel.roomInfo.gameType == "STT" ? CurrentViewModel.roomInfo.buyInLowDecimal.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable) : CurrentViewModel.roomInfo.buyInLowDecimal.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable) + "/" + CurrentViewModel.roomInfo.buyInHighDecimal.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                PopUpContent.FindViewById<TextView>(Resource.Id.txtBlinds).Text = CurrentViewModel.roomInfo.smallBlindDecimal.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable) + "/" + CurrentViewModel.roomInfo.bigBlindDecimal.ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                // txtGameNo holds the round id here. For an STT room with a prize amount, it is
                // overwritten further down with the prize list.
                PopUpContent.FindViewById<TextView>(Resource.Id.txtGameNo).Text = CurrentViewModel.RoundId.ToString();
                // The room name is expected to contain '#'. The text between the first and second
                // '#' is taken as the table number, e.g. "Table#12" gives "12".
                string[] tablenoSplit = CurrentViewModel.roomInfo.roomName.Split('#');
                string tableno = tablenoSplit[1];
                PopUpContent.FindViewById<TextView>(Resource.Id.txtTableNo).Text = tableno;
                // Combines timeBank as seconds with timeBankMaxHands shown as minutes, e.g. 30 and
                // 5 give "30 Sec/ 5 Min". When the time bank is off, the row reads "Disable".
                if (CurrentViewModel.roomInfo.isTimeBank)
                {
                    PopUpContent.FindViewById<TextView>(Resource.Id.txtRequestPause).Text = CurrentViewModel.roomInfo.timeBank.ToString() + " Sec/ " + CurrentViewModel.roomInfo.timeBankMaxHands.ToString() + " Min";
                }
                else
                {
                    PopUpContent.FindViewById<TextView>(Resource.Id.txtRequestPause).Text = "Disable";
                }
                // The min buy-in field shows the cool-off time in minutes. It shows a dash for
                // FREEROLL chips, matched case-insensitively.
                if (CurrentViewModel.roomInfo.chipType.ToUpper() == "FREEROLL")
                {
                    PopUpContent.FindViewById<TextView>(Resource.Id.txtMinBuyIn).Text = "-";
                }
                else
                {
                    PopUpContent.FindViewById<TextView>(Resource.Id.txtMinBuyIn).Text = CurrentViewModel.roomInfo.coolOffTime.ToString() + " Min";
                }
                // STT-only overrides. The game-number row becomes the prize row when an amount
                // exists, and the pause row is relabelled Time Bank.
                if (CurrentViewModel.roomInfo.gameType.Trim() == "STT")
                {
                    if (!string.IsNullOrEmpty(CurrentViewModel.roomInfo.amount))
                    {
                        PopUpContent.FindViewById<TextView>(Resource.Id.lblGameNo).Text = "SNG Prize";
                        // A comma marks a list of prize entries, each shaped like "x#amount#type".
                        // Only parts 1 and 2 are read, so each non-empty entry needs at least
                        // three '#'-separated parts. E.g. "a#500#real,b#200#seat" gives "500 , 200
                        // Ticket", with the amounts after ToIndianFormat.
                        if (CurrentViewModel.roomInfo.amount.Contains(","))
                        {
                            string amts = string.Empty;
                            string[] amtarr = CurrentViewModel.roomInfo.amount.Split(',');
                            for (int i = 0; i < amtarr.Length; i++)
                            {
                                // Empty entries, such as the one after a trailing comma, are
                                // skipped entirely.
                                if (amtarr[i] != null && !string.IsNullOrEmpty(Convert.ToString(amtarr[i])))
                                {
                                    string[] arrAmt = amtarr[i].Split('#');
                                    string ticket = ((object)arrAmt[2]).ToString();
                                    // A ticket is any non-blank type other than real, vip, promo
                                    // or freeroll, compared in lower case. Such amounts get a "
                                    // Ticket" suffix, and the listed types show as plain amounts.
                                    if (ticket != null && (ticket.ToLower() != "real" && ticket.ToLower() != "vip" && ticket.ToLower() != "promo" && ticket.ToLower() != "freeroll" && !string.IsNullOrEmpty(ticket) && !string.IsNullOrWhiteSpace(ticket)))
                                    {
                                        amts = amts + ((object)arrAmt[1]).ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable) + " Ticket";
                                    }
                                    else
                                    {
                                        amts += (((object)arrAmt[1]).ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable));
                                    }
                                    // The separator is added only when the next entry is
                                    // non-empty. So "a#500#real," produces just "500", with no
                                    // trailing separator.
                                    if (i + 1 < amtarr.Length && amtarr[i + 1] != null && !string.IsNullOrEmpty(Convert.ToString(amtarr[i + 1])))
                                    {
                                        amts += " , ";
                                    }
                                }
                            }
                            PopUpContent.FindViewById<TextView>(Resource.Id.txtGameNo).Text = amts;
                        }
                        else
                        {
                            // Without a comma, the whole amount string is formatted as a single
                            // value and no ticket check is made.
                            PopUpContent.FindViewById<TextView>(Resource.Id.txtGameNo).Text = ((object)CurrentViewModel.roomInfo.amount).ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                        }
                    }
                    // For STT the pause row is relabelled and its time-bank text is written again
                    // in the same "Sec/ Min" form.
                    PopUpContent.FindViewById<TextView>(Resource.Id.lblRequestPause).Text = "Time Bank";
                    if (CurrentViewModel.roomInfo.isTimeBank)
                    {
                        PopUpContent.FindViewById<TextView>(Resource.Id.txtRequestPause).Text = CurrentViewModel.roomInfo.timeBank.ToString() + " Sec/ " + CurrentViewModel.roomInfo.timeBankMaxHands.ToString() + " Min";
                    }
                    else
                    {
                        PopUpContent.FindViewById<TextView>(Resource.Id.txtRequestPause).Text = "Disable";
                    }
                }
            }
            // Blind section for STT and MTT. The eight blind and countdown text views are stored
            // in fragment fields rather than locals, so they stay reachable after this method
            // returns.
            if (CurrentViewModel.roomInfo.gameType.Trim() == "STT" || CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "MTT")
            {
                PopUpContent.FindViewById<LinearLayout>(Resource.Id.layoutBlindEvent).Visibility = ViewStates.Visible;
                PopUpContent.FindViewById<TextView>(Resource.Id.lblHdBlindTimerEvent).SetText(Html.FromHtml("<u>Blind Info</u>"), TextView.BufferType.Spannable);
                PopUpContent.FindViewById<TextView>(Resource.Id.lblHdCurrentBlindTimerEvent).SetText(Html.FromHtml("<u>Current Blinds</u>"), TextView.BufferType.Spannable);
                PopUpContent.FindViewById<TextView>(Resource.Id.lblHdTimeElapsedTimerEvent).SetText(Html.FromHtml("<u>Time Remaining</u>"), TextView.BufferType.Spannable);
                PopUpContent.FindViewById<TextView>(Resource.Id.lblHdNextBlindTimerEvent).SetText(Html.FromHtml("<u>Next</u>"), TextView.BufferType.Spannable);
                PopUpContent.FindViewById<TextView>(Resource.Id.lblHdBlindTimerEvent).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Bold);
                PopUpContent.FindViewById<TextView>(Resource.Id.lblSNGMin).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                PopUpContent.FindViewById<TextView>(Resource.Id.lblSmallBlindTimerEvent).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                PopUpContent.FindViewById<TextView>(Resource.Id.lblBigBlindTimerEvent).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                PopUpContent.FindViewById<TextView>(Resource.Id.lblHdCurrentBlindTimerEvent).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                PopUpContent.FindViewById<TextView>(Resource.Id.lblHdTimeElapsedTimerEvent).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                PopUpContent.FindViewById<TextView>(Resource.Id.txtBlindMinLeftEvent).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                PopUpContent.FindViewById<TextView>(Resource.Id.txtBlindSecLeftEvent).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                PopUpContent.FindViewById<TextView>(Resource.Id.lblHdNextBlindTimerEvent).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);

                txtCurrentSmallBlind = PopUpContent.FindViewById<TextView>(Resource.Id.txtSmallBlindTimerEvent);
                txtCurrentBigBlind = PopUpContent.FindViewById<TextView>(Resource.Id.txtBigBlindTimerEvent);
                txtCurrentAnte = PopUpContent.FindViewById<TextView>(Resource.Id.txtSmallAnteTimerEvent);
                txtNextSmallBlind = PopUpContent.FindViewById<TextView>(Resource.Id.txtNextSmallBlindTimerEvent);
                txtNextBigblind = PopUpContent.FindViewById<TextView>(Resource.Id.txtNextBigBlindTimerEvent);
                txtNextAnte = PopUpContent.FindViewById<TextView>(Resource.Id.txtNextAnteTimerEvent);
                txtBlindMinLeft = PopUpContent.FindViewById<TextView>(Resource.Id.txtBlindMinLeft);
                txtBlindSecLeft = PopUpContent.FindViewById<TextView>(Resource.Id.txtBlindSecLeft);

                txtCurrentSmallBlind.SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                txtCurrentBigBlind.SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                txtCurrentAnte.SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                txtNextSmallBlind.SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                txtNextBigblind.SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                txtNextAnte.SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                txtBlindMinLeft.SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                txtBlindSecLeft.SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);

                // Without MttBlindInfo, the blind and countdown views keep the layout's default
                // text.
                if (CurrentViewModel.MttBlindInfo != null)
                {
                    txtCurrentSmallBlind.Text = ((object)CurrentViewModel.MttBlindInfo.CurentSmallBlind).ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                    txtCurrentBigBlind.Text = ((object)CurrentViewModel.MttBlindInfo.CurentBigBlind).ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                    txtCurrentAnte.Text = ((object)CurrentViewModel.MttBlindInfo.CurentAnteBlind).ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                    txtNextSmallBlind.Text = ((object)CurrentViewModel.MttBlindInfo.NextSmallBlind).ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                    txtNextBigblind.Text = ((object)CurrentViewModel.MttBlindInfo.NextBigBlind).ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                    txtNextAnte.Text = ((object)CurrentViewModel.MttBlindInfo.NextAnteBlind).ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                    // Counter is split into minutes and seconds, each padded to two digits, e.g.
                    // 125 gives "02" and "05". Zero or a negative counter shows "00" and "00".
                    int min = 0;
                    int sec = 0;
                    if (CurrentViewModel.MttBlindInfo.Counter > 0)
                    {
                        min = CurrentViewModel.MttBlindInfo.Counter / 60;
                        sec = CurrentViewModel.MttBlindInfo.Counter % 60;
                    }
                    txtBlindMinLeft.Text = string.Format("{0:00}", min);
                    txtBlindSecLeft.Text = string.Format("{0:00}", sec);
                }
            }
            // Tourney statistics appear only for MTT, and are filled only once an MttUpdate is
            // present on the view model.
            if (CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "MTT")
            {
                PopUpContent.FindViewById<LinearLayout>(Resource.Id.layoutTournamentStatInfo).Visibility = ViewStates.Visible;
                PopUpContent.FindViewById<TextView>(Resource.Id.lblTournamentInfoEvent).SetText(Html.FromHtml("<u>Tourney Info</u>"), TextView.BufferType.Spannable);
                PopUpContent.FindViewById<TextView>(Resource.Id.lblTournamentInfoEvent).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Bold);
                PopUpContent.FindViewById<TextView>(Resource.Id.lblAvgStack).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                PopUpContent.FindViewById<TextView>(Resource.Id.txtAvgStack).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                PopUpContent.FindViewById<TextView>(Resource.Id.lblTimeBank).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                PopUpContent.FindViewById<TextView>(Resource.Id.txtTimeBank).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                PopUpContent.FindViewById<TextView>(Resource.Id.lblPlayerRemaining).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                PopUpContent.FindViewById<TextView>(Resource.Id.txtPlayerRemaining).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                PopUpContent.FindViewById<TextView>(Resource.Id.lblNextBreak).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                PopUpContent.FindViewById<TextView>(Resource.Id.txtNextBreak).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                PopUpContent.FindViewById<TextView>(Resource.Id.lblRankInfo).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                PopUpContent.FindViewById<TextView>(Resource.Id.txtRankInfo).SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                if (CurrentViewModel.MttUpdate != null)
                {
                    PopUpContent.FindViewById<TextView>(Resource.Id.txtAvgStack).Text = ((object)CurrentViewModel.MttUpdate.AvgChipStack).ToString().ToIndianFormat(CurrentViewModel.roomInfo.isDecimalTable);
                    PopUpContent.FindViewById<TextView>(Resource.Id.txtPlayerRemaining).Text = ((object)CurrentViewModel.MttUpdate.PlayersRemain).ToString();
                    // A rank of -1 leaves the rank text at its layout default.
                    if (CurrentViewModel.MttUpdate.Rank != -1)
                    {
                        PopUpContent.FindViewById<TextView>(Resource.Id.txtRankInfo).Text = CurrentViewModel.MttUpdate.Rank.ToString();
                    }

                    // The time bank here shows seconds only, unlike the "Sec/ Min" form used in
                    // the game-info section.
                    PopUpContent.FindViewById<TextView>(Resource.Id.txtTimeBank).Text = CurrentViewModel.roomInfo.timeBank.ToString() + " Sec.";
                    // A null or empty BreakTime shows "NA". Any other value is shown followed by "
                    // Min.".
                    if (string.IsNullOrEmpty(CurrentViewModel.MttUpdate.BreakTime))
                    {
                        PopUpContent.FindViewById<TextView>(Resource.Id.txtNextBreak).Text = "NA";
                    }
                    else
                    {
                        PopUpContent.FindViewById<TextView>(Resource.Id.txtNextBreak).Text = (CurrentViewModel.MttUpdate.BreakTime + " Min.");
                    }
                }
            }
            // The holder shows one pop-up at a time, so previous content is removed before the new
            // view is added.
            HdPopUpRightContentHolder.RemoveAllViews();
            HdPopUpRightContentHolder.AddView(PopUpContent);
            HdPopUpContentHolder.Visibility = ViewStates.Visible;
            // The arrow is looked up in the fragment's root view v, not in the pop-up content. It
            // is passed with btnMenu so SetToolTip can place the holder relative to them.
            LinearLayout opentablearrow = v.FindViewById<LinearLayout>(Resource.Id.opentablearrowHD);
            // SetToolTip is queued with Post so it runs on a later UI-thread pass, after the newly
            // added content is attached and can be measured.
            HdPopUpRightContentHolder.Post(() =>
            {
                SetToolTip(HdPopUpRightContentHolder, btnMenu, opentablearrow);
            });
        }
        /// <summary>
        /// Shows the preferences pop-up. It binds four check boxes to fragment fields, syncs them
        /// with UserPrefrences, and attaches click handlers to the freshly inflated boxes. Any
        /// exception while building it is logged under the PREFERENCE tag, and the rest of the
        /// method is skipped.
        /// </summary>
        void btnHdPreferences_Click(object sender, EventArgs e)
        {
            try
            {
                var TopScreenSectionHT = MonoPoker.Global.GlobalApp.Current.GetMyPlayerId;
                LinearLayout.LayoutParams LayoutContent = new LinearLayout.LayoutParams((int)LinearLayout.LayoutParams.MatchParent, (int)LinearLayout.LayoutParams.MatchParent);
                View PopUpContent = ((Android.App.Activity)mActivity).LayoutInflater.Inflate(Resource.Layout.game_preferences, null);
                PopUpContent.LayoutParameters = LayoutContent;

                // Stored in fragment fields so that updatePreferences can reach them, including
                // when it is called on this fragment through another fragment's syncPreferences.
                // They stay null in a fragment whose preferences pop-up was never opened.
                chbDisplayHandStrength = PopUpContent.FindViewById<CheckBox>(Resource.Id.chbHandStrength);
                chbMuteSound = PopUpContent.FindViewById<CheckBox>(Resource.Id.chbMuteSound);
                chbVibrate = PopUpContent.FindViewById<CheckBox>(Resource.Id.chbVibrate);
                chbAutoMuckHand = PopUpContent.FindViewById<CheckBox>(Resource.Id.chbAutoMuck);

                chbDisplayHandStrength.SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                chbMuteSound.SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                chbVibrate.SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);
                chbAutoMuckHand.SetTypeface(typefaceCalibri, Android.Graphics.TypefaceStyle.Normal);

                // Called before the handlers are attached, so the boxes already show the current
                // static values, including the Omaha HL lock-out, when the pop-up first appears.
                updatePreferences();

                // Hand strength differs from the other three boxes. After the static value is
                // written, every active game fragment updates its hand-strength display and its
                // check boxes on the UI thread, while only the server request runs on a background
                // task.
                chbDisplayHandStrength.Click += (a, b) =>
                {
                    UserPrefrences.ISSHOWHANDSTRENGTH = chbDisplayHandStrength.Checked;
                    ((Android.App.Activity)mActivity).RunOnUiThread(() =>
                    {
                        foreach (var item in MonoPoker.Global.GameApplication.Current.GameActivity.mAdapter.GetActiveGameFragments())
                        {
                            item.ShowHideHandStrength();
                            item.updatePreferences();
                        }
                    });
                    // On a background task, the preference is sent under this room's name with the
                    // "bool" type tag, and then the main activity is told to pick up the change.
                    Task.Run(() =>
                    {
                        MonoPoker.Controllers.GameController.Current.UserPrefrencesRequest(CurrentViewModel.roomInfo.roomName, UserPrefrencesKey.showHandStrength, UserPrefrences.ISSHOWHANDSTRENGTH.ToString(), "bool");
                        MonoPoker.Global.GameApplication.Current.MainActivity.UpdatePrefrencesFromGame();
                    });
                };
                // Sound, vibrate and auto-muck follow one pattern. The static value is written on
                // the UI thread, then a background task sends it to the server, refreshes every
                // active fragment's boxes through syncPreferences, and notifies the main activity.
                // Writing the static value before starting the task means the other fragments read
                // the new value.
                chbMuteSound.Click += (a, b) =>
                {
                    UserPrefrences.SOUNDMUTE = chbMuteSound.Checked;
                    Task.Run(() =>
                    {
                        MonoPoker.Controllers.GameController.Current.UserPrefrencesRequest(CurrentViewModel.roomInfo.roomName, UserPrefrencesKey.soundMute, UserPrefrences.SOUNDMUTE.ToString(), "bool");
                        syncPreferences();
                        MonoPoker.Global.GameApplication.Current.MainActivity.UpdatePrefrencesFromGame();
                    });
                };
                chbVibrate.Click += (a, b) =>
                {
                    UserPrefrences.ISVIBRATEENABLED = chbVibrate.Checked;
                    Task.Run(() =>
                    {
                        MonoPoker.Controllers.GameController.Current.UserPrefrencesRequest(CurrentViewModel.roomInfo.roomName, UserPrefrencesKey.vibrateMode, UserPrefrences.ISVIBRATEENABLED.ToString(), "bool");
                        syncPreferences();
                        MonoPoker.Global.GameApplication.Current.MainActivity.UpdatePrefrencesFromGame();
                    });
                };
                chbAutoMuckHand.Click += (a, b) =>
                {
                    UserPrefrences.AutoMuck = chbAutoMuckHand.Checked;
                    Task.Run(() =>
                    {
                        MonoPoker.Controllers.GameController.Current.UserPrefrencesRequest(CurrentViewModel.roomInfo.roomName, UserPrefrencesKey.autoMuck, UserPrefrences.AutoMuck.ToString(), "bool");
                        syncPreferences();
                        MonoPoker.Global.GameApplication.Current.MainActivity.UpdatePrefrencesFromGame();
                    });

                };

                // Same hand-off as the game-info pop-up: replace the holder's content, show it,
                // then position the tooltip after a Post.
                HdPopUpRightContentHolder.RemoveAllViews();
                HdPopUpRightContentHolder.AddView(PopUpContent);
                HdPopUpContentHolder.Visibility = ViewStates.Visible;
                LinearLayout opentablearrow = v.FindViewById<LinearLayout>(Resource.Id.opentablearrowHD);
                HdPopUpRightContentHolder.Post(() =>
                {
                    SetToolTip(HdPopUpRightContentHolder, btnMenu, opentablearrow);
                });

            }
            catch (Exception ex)
            {
                MonoPoker.Utilities.LogManager.WriteToFile(MonoPoker.Utilities.LogManager.LogTags.PREFERENCE, ex, " btnHdPreferences_Click ");
            }
        }
        /// <summary>
        /// Pushes the static UserPrefrences values into this fragment's check boxes and applies the
        /// sound setting. The work always goes through RunOnUiThread, so syncPreferences and the
        /// background tasks above can call it from any thread. Each box is null-checked because the
        /// fields are set only once the preferences pop-up has been opened.
        /// </summary>
        private void updatePreferences()
        {
            ((Android.App.Activity)mActivity).RunOnUiThread(() =>
            {
                try
                {
                    // Muting stops audio at once. With sound on, the HURRYUP sound is played when
                    // it is this player's turn and either TurnTime is 5 or less or a time-bank
                    // timer exists.
                    if (chbMuteSound != null)
                    {
                        chbMuteSound.Checked = UserPrefrences.SOUNDMUTE;
                        if (UserPrefrences.SOUNDMUTE == true)
                        {
                            DisableAudio();
                        }
                        else if (CurrentViewModel.IsMyTurn && CurrentViewModel.TurnTime <= 5)
                        {
                            PlayAudio("HURRYUP");
                        }
                        else if (CurrentViewModel.TimeBankTimer != null && CurrentViewModel.IsMyTurn)
                        {
                            PlayAudio("HURRYUP");
                        }
                    }
                    if (chbVibrate != null)
                    {
                        chbVibrate.Checked = UserPrefrences.ISVIBRATEENABLED;
                    }

                    if (chbDisplayHandStrength != null)
                    {
                        // Omaha HL rooms lock this box: it is unchecked, disabled and greyed out.
                        // UserPrefrences.ISSHOWHANDSTRENGTH itself is not changed, so other rooms
                        // still show the stored choice.
                        if (!string.IsNullOrEmpty(CurrentViewModel.roomInfo.ringVariant) && CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == MonoPoker.Global.GlobalApp.Current.RING_OMAHA_HL)
                        {
                            chbDisplayHandStrength.Checked = false;
                            chbDisplayHandStrength.Enabled = false;
                            chbDisplayHandStrength.SetTextColor(Color.ParseColor("#666666"));
                        }
                        else
                        {
                            chbDisplayHandStrength.Enabled = true;
                            chbDisplayHandStrength.SetTextColor(Color.ParseColor("#ffffff"));
                            // Checked is assigned only when it differs. The handlers listen to
                            // Click, which a programmatic Checked change does not raise, so
                            // refreshing here does not re-send the preference.
                            if (chbDisplayHandStrength.Checked != UserPrefrences.ISSHOWHANDSTRENGTH)
                            {
                                chbDisplayHandStrength.Checked = UserPrefrences.ISSHOWHANDSTRENGTH;
                            }
                        }
                    }

                    if (chbAutoMuckHand != null)
                    {
                        // Auto-muck gets the same Omaha HL lock as hand strength. Clickable is
                        // also switched off so taps are ignored, and switched back on for other
                        // variants.
                        if (!string.IsNullOrEmpty(CurrentViewModel.roomInfo.ringVariant) && CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == MonoPoker.Global.GlobalApp.Current.RING_OMAHA_HL)
                        {
                            chbAutoMuckHand.Checked = false;
                            chbAutoMuckHand.SetTextColor(Color.ParseColor("#666666"));
                            chbAutoMuckHand.Enabled = false;
                            chbAutoMuckHand.Clickable = false;
                        }
                        else
                        {
                            chbAutoMuckHand.SetTextColor(Color.ParseColor("#ffffff"));
                            chbAutoMuckHand.Enabled = true;
                            chbAutoMuckHand.Clickable = true;

                            if (chbAutoMuckHand.Checked != UserPrefrences.AutoMuck)
                            {
                                chbAutoMuckHand.Checked = UserPrefrences.AutoMuck;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are logged under the GAMEAREA tag. Boxes already updated before the
                    // failure keep their new state.
                    Utilities.LogManager.WriteToFile(Utilities.LogManager.LogTags.GAMEAREA, ex, "updatePrefernces");
                }
            });
        }
        /// <summary>
        /// Refreshes the check boxes of every fragment returned by GetActiveGameFragments on the UI
        /// thread, so all open tables show the same preference state after a change.
        /// </summary>
        private void syncPreferences()
        {
            ((Android.App.Activity)mActivity).RunOnUiThread(() =>
            {
                foreach (var item in MonoPoker.Global.GameApplication.Current.GameActivity.mAdapter.GetActiveGameFragments())
                {
                    item.updatePreferences();
                }
            });
        }

        /// <summary>
        /// Applies the leave-seat choice. It records the choice on the view model, sends it to the
        /// server for this room, and sets a toast with duration 3 on the matching OpenGames entry.
        /// It then closes the settings pop-up and asks the game activity to show that room's toast.
        /// The room must be present in OpenGames, because the model is read straight from the Find
        /// result.
        /// </summary>
        public void chkLeaveSeat_Click(bool isChecked)
        {
            CurrentViewModel.isLeaveSeatRequested = isChecked;
            MonoPoker.Controllers.GameController.Current.SendLeaveSeatRequest(CurrentViewModel.RoomName, CurrentViewModel.isLeaveSeatRequested);
            var gameModel = MonoPoker.Global.GlobalApp.Current.OpenGames.Find(_ => _.RoomName == CurrentViewModel.RoomName).model;
            // A new ToastEntity replaces any previous one on the model before its duration and
            // message are set.
            gameModel.toastEntity = new MonoPoker.Priridor.entities.ToastEntity();
            int duration = 3;
            gameModel.toastEntity.duration = duration;
            // leaveSeatSetting is kept in step with the view-model flag.
            leaveSeatSetting.isChecked = isChecked;
            // The message text comes from string resources and is chosen by the new flag: the
            // enable message when the box is checked, the disable message otherwise.
            if (CurrentViewModel.isLeaveSeatRequested)
            {
                gameModel.toastEntity.msg = Resources.GetString(MonoPoker.Resource.String.msg_enable_leave_seat);
            }
            else
            {
                gameModel.toastEntity.msg = Resources.GetString(MonoPoker.Resource.String.msg_disable_leave_seat);
            }
            // The settings pop-up is closed before the toast is requested for this room.
            CloseSettingPopup();
            MonoPoker.Global.GameApplication.Current.GameActivity.ShowToastMsg(CurrentViewModel.RoomName);
        }
    }
}
