/*
 * Shows and hides popups over the game view and sets the card-back images on other players' seats.
 * The recognition popup takes its data from a global list of player-id/response pairs, or from a
 * service call whose usable answer is added to that list before showing. The notes popup is built,
 * shown, saved and dismissed on the UI thread through the shared notesPopup field, and its title
 * name comes from the occupied seat of userPlayerIdNotes. Card backs are shown by building a
 * drawable name and looking it up by name with Resources.GetIdentifier. For the arrival path the
 * name comes from the card theme, fold state, ring variant and seat side; for the per-round path
 * it comes from the dealt-card round and seat side. Every card-back step reads seat state from
 * CurrentViewModel and finds seat views under the root view v.
 */
using System;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Graphics;
using Android.Views.Animations;
using Android.Content;
using MonoPoker.Priridor.models;
using System.Collections.Generic;
using System.Linq;
using Android.Net;
using Android.Graphics.Drawables;
using poker;
using MonoPoker.Controllers.Popups;
using static Android.Views.ViewGroup;
using MonoPoker.Global;
using MonoPoker.Priridor.common;
using Android.Animation;
using MonoPoker.Utilities;
using MonoPoker.Controllers;
using Android.Content.Res;
using Newtonsoft.Json;
using MonoPoker.Priridor.entities;
using System.Net.Http;
using Android.Runtime;
using System.Net.Http.Headers;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, SeekBar.IOnSeekBarChangeListener
    {
        /// <summary>
        /// Opens the recognition popup for the player seated at seatId. It first removes any seat
        /// options popup, then creates a new popup and looks up the seat's playerId. Nothing is
        /// shown when the id is zero or below. A cached response is shown at once. Otherwise the
        /// service is asked, and the popup is shown only once a usable answer arrives. If the call
        /// fails or returns no types, the new popup object stays in the field without ever being
        /// shown.
        /// </summary>
        public void ShowElrorioRecognitionPopup(int seatId)
        {
            RemoveSeatOptionsPopup();
            elrorioRecognitionPopup = new ElrorioRecognitionPopup(this.mActivity);
            elrorioRecognitionPopup.BtnCloseClick = () => RemoveElrorioRecognitionPopup();
            var playerid = CurrentViewModel.Seats.Where(x => x.seatId == seatId).FirstOrDefault().playerId;
            if (playerid > 0)
            {
                // The cache is searched by Key, and only the first entry for a player is used, so
                // a player opened once reuses that response for as long as the entry stays in the
                // global list.
                if (GlobalApp.Current.elrorio52RecognizePlayerDetails.Any(x => x.Key == playerid))
                {
                    var currentEntry = GlobalApp.Current.elrorio52RecognizePlayerDetails.Where(x => x.Key == playerid).FirstOrDefault();
                    var resp = currentEntry.Value;
                    elrorioRecognitionPopup.Elrorio52RecModel = resp;
                    ShowElrorioRecognitionPopup();
                }
                else
                {
                    // The service takes the player id as a string under "userId", e.g. player 1234
                    // is sent as "1234".
                    Dictionary<string, object> param = new Dictionary<string, object>();
                    param.Add("userId", playerid.ToString());
                    LobbyController.Current.CommonPokerServiceApiCall<Elrorio52RecRespData>("PokerService/user/getRecognizedUserData", delegate (PokerServiceCommonModel<Elrorio52RecRespData> output)
                    {
                        // Both a non-null respData and respCode 200 are needed; any other code or
                        // an empty body leaves the popup unshown and nothing cached.
                        if (output.respData != null && output.respCode == 200)
                        {
                            if (output.respData.types.Count > 0)
                            {
                                // Only responses with at least one type are cached. An empty types
                                // list is neither cached nor shown, so the next open for that
                                // player calls the service again.
                                GlobalApp.Current.elrorio52RecognizePlayerDetails.Add(new KeyValuePair<int, Elrorio52RecRespData>(playerid, output.respData));
                                elrorioRecognitionPopup.Elrorio52RecModel = output.respData;
                                ShowElrorioRecognitionPopup();
                            }
                        }
                    }, param, TOKENTYPE.NON);
                }
            }
        }

        /// <summary>
        /// Shared by the cached path and the service path. Elrorio52RecModel must already be set,
        /// because Initialize runs before the popup is placed on screen.
        /// </summary>
        void ShowElrorioRecognitionPopup()
        {
            elrorioRecognitionPopup.Initialize();
            elrorioRecognitionPopup.ShowAtLocation(View, GravityFlags.NoGravity, 0, 0);
            // Immersive mode is applied to the popup content only from API level 19, the level
            // where Android's immersive system UI flags exist.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 19)
                ImmersiveMode(elrorioRecognitionPopup.ContentView);
        }

        /// <summary>
        /// Dismisses on the UI thread but keeps the field set, unlike the notes methods, which also
        /// clear their field.
        /// </summary>
        public void RemoveElrorioRecognitionPopup()
        {
            this.mActivity.RunOnUiThread(() =>
            {
                if (elrorioRecognitionPopup != null)
                {
                    elrorioRecognitionPopup.Dismiss();
                }
            });
        }

        /// <summary>
        /// Builds the notes popup for a note entity, but the displayed name and the playerid come
        /// from the userPlayerIdNotes field, not from the entity. That field must therefore be set
        /// for the intended player before this call, or the name falls back to an empty string. The
        /// room name is set before showing, while playerid is assigned only after ShowAtLocation.
        /// Any exception is written to the NOTES log and swallowed, so callers get no signal that
        /// the popup failed to appear.
        /// </summary>
        public void ShowNotesPopup(UserNoteEntity entity)
        {
            this.mActivity.RunOnUiThread(() =>
            {
                try
                {
                    notesPopup = new NotesPopup(mActivity, entity, GetFullPlayerName(userPlayerIdNotes));
                    // The cancel button is wired to DismissNotesPopup, so cancelling discards
                    // edits instead of going through SaveNotes.
                    notesPopup.BtnCancelClick = () => DismissNotesPopup();
                    notesPopup.roomName = this.ROOMNAME;
                    notesPopup.ShowAtLocation(View, GravityFlags.NoGravity, 0, 0);
                    notesPopup.playerid = userPlayerIdNotes;
                    if ((int)Android.OS.Build.VERSION.SdkInt >= 19)
                        ImmersiveMode(notesPopup.ContentView);
                }
                catch (Exception e)
                {
                    LogManager.WriteToFile(LogManager.LogTags.NOTES, e, "ShowNotesPopup");
                }
            });
        }

        /// <summary>
        /// The saving close path: notes are saved before the popup is dismissed and the field
        /// cleared. ImmersiveMode(null) is called even when no popup exists. Unlike
        /// DismissNotesPopup, no exception handling wraps these calls.
        /// </summary>
        public void RemoveNotesPopup()
        {
            this.mActivity.RunOnUiThread(() =>
            {
                if (notesPopup != null)
                {
                    notesPopup.SaveNotes();
                    notesPopup.Dismiss();
                    notesPopup = null;
                }
                ImmersiveMode(null);
            });
        }

        /// <summary>
        /// The discarding close path: it dismisses without SaveNotes and calls ImmersiveMode(null)
        /// only when a popup was actually open. Errors are logged under the NOTES tag.
        /// </summary>
        public void DismissNotesPopup()
        {
            this.mActivity.RunOnUiThread(() =>
            {
                try
                {
                    if (notesPopup != null)
                    {
                        notesPopup.Dismiss();
                        notesPopup = null;

                        ImmersiveMode(null);
                    }
                }
                catch (Exception e)
                {
                    LogManager.WriteToFile(LogManager.LogTags.NOTES, e, "DismissNotesPopup");
                }
            });
        }

        /// <summary>
        /// Returns the name on the first occupied seat holding playerId. An id of zero or below, a
        /// null seat list, or no occupied match all yield an empty string. The Any check before
        /// Where keeps FirstOrDefault from being dereferenced when there is no match.
        /// </summary>
        private string GetFullPlayerName(int playerId)
        {
            string playerName = string.Empty;
            if (playerId > 0 && CurrentViewModel.Seats != null && CurrentViewModel.Seats.Any(a => a.playerId == playerId && a.occupied))
                playerName = CurrentViewModel.Seats.Where(a => a.playerId == playerId && a.occupied).FirstOrDefault().playerName;
            return playerName;
        }

        /// <summary>
        /// Shows card backs for every other active player once cards are dealt. It returns early
        /// unless IsCardDealt is set, then needs all of the following: no winner sequence running,
        /// IsGameRestart set, and at least two occupied seats that are Active or AllIn. Each
        /// qualifying seat is passed to the per-seat overload, which checks its own conditions
        /// again.
        /// </summary>
        public void ShowArrivalPlayerBackCard()
        {
            try
            {
                LogManager.WriteToFile(LogManager.LogTags.SEATINFO, "ShowArrivalPlayerBackCard", "Showing player back cards IsCardDealt:" + CurrentViewModel.IsCardDealt, CurrentViewModel.RoomName);
                if (!CurrentViewModel.IsCardDealt)
                    return;
                LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, "ShowArrivalPlayerBackCard", "Display back card to all other playering players", CurrentViewModel.RoomName);
                if (CurrentViewModel.Seats != null)
                {
                    int count = 0;
                    // The local player's seat is included in this count. A table with the local
                    // player plus one active opponent gives 2, so it passes.
                    count = CurrentViewModel.Seats.Count(a => a.occupied == true && (a.playing == PlayStates.Active || a.playing == PlayStates.AllIn));
                    if (CurrentViewModel != null && CurrentViewModel.Seats != null && !CurrentViewModel.IsWinnerExecuting && count >= 2 && CurrentViewModel.IsGameRestart)
                    {
                        // Reserved seats and the local player are skipped only here; the per-seat
                        // overload also skips the local player but does not check reserved.
                        foreach (var player in CurrentViewModel.Seats.Where(a => a.playerId > 0 && a.occupied == true && a.reserved == false && (a.playing == PlayStates.Active || a.playing == PlayStates.AllIn) && a.playerId != GlobalApp.Current.GetMyPlayerId))
                        {
                            ShowArrivalPlayerBackCard(player.seatId);
                        }
                    }
                }
            }
            catch (Java.Lang.Exception jex)
            {
                LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, jex, "ShowArrivalPlayerBackCard");
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, e, "ShowArrivalPlayerBackCard");
            }
        }

        /// <summary>
        /// Sets the card-back image for one opponent seat. It requires no running winner sequence
        /// and at least two occupied Active or AllIn seats, but it does not check IsCardDealt or
        /// IsGameRestart. A direct call can therefore draw backs that the no-argument overload
        /// would hold back. It changes views without RunOnUiThread, so as with any Android view
        /// change it must be called on the UI thread.
        /// </summary>
        public void ShowArrivalPlayerBackCard(int seatid)
        {
            try
            {
                LogManager.WriteToFile(LogManager.LogTags.SEATINFO, "ShowArrivalPlayerBackCard", "Showing player back cards for seatId:" + seatid, CurrentViewModel.RoomName);
                int count = 0;
                count = CurrentViewModel.Seats.Count(a => a.occupied == true && (a.playing == PlayStates.Active || a.playing == PlayStates.AllIn));
                if (CurrentViewModel.Seats != null && CurrentViewModel != null && CurrentViewModel.Seats != null && !CurrentViewModel.IsWinnerExecuting && count >= 2)
                {
                    // The seat must be occupied, Active or AllIn, held by a positive player id,
                    // and not the local player; otherwise nothing is drawn.
                    var player = CurrentViewModel.Seats.Where(a => a.seatId == seatid && a.occupied == true && (a.playing == PlayStates.Active || a.playing == PlayStates.AllIn) && a.playerId != GlobalApp.Current.GetMyPlayerId && a.playerId > 0).FirstOrDefault();
                    if (player != null)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, "ShowArrivalPlayerBackCard", string.Format("SeatId:{0},PlayerId:{1},PlayerName:{2}", player.seatId, player.playerId, player.playerName), CurrentViewModel.RoomName);
                        LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, "ShowArrivalPlayerBackCard", "Identify card holder playerName:" + player.playerName, CurrentViewModel.RoomName);
                        RelativeLayout card0;
                        // Seat containers are found by resource name, e.g. seat 3 resolves the id
                        // named "RLSeatHolder3". When no such view is found, the seat is skipped.
                        string viewName = "RLSeatHolder" + player.seatId;
                        int resIDcard0 = mActivity.Resources.GetIdentifier(viewName, "id", mActivity.PackageName);
                        card0 = v.FindViewById<RelativeLayout>(resIDcard0);
                        if (card0 != null)
                        {
                            // seatHandCard, seatUserName and seatMoney hold id names that are
                            // resolved inside the seat container, so each seat layout must use
                            // those same child ids.
                            int resIDnormal = mActivity.Resources.GetIdentifier(seatHandCard, "id", mActivity.PackageName);
                            TextView txtnormal = card0.FindViewById<TextView>(resIDnormal);
                            int resIDnomalname = mActivity.Resources.GetIdentifier(seatUserName, "id", mActivity.PackageName);
                            int resIDnomalmoney = mActivity.Resources.GetIdentifier(seatMoney, "id", mActivity.PackageName);
                            TextView txtnormalname = card0.FindViewById<TextView>(resIDnomalname);
                            TextView txtnormalmoney = card0.FindViewById<TextView>(resIDnomalmoney);
                            // The drawable prefix follows the card-back theme; themes other than
                            // BCard2, BCard3 and BCard4 keep "card_back_". For example, theme
                            // BCard3, a folded seat 2, a variant equal to RING_OMAHA after Trim
                            // and ToUpper, and LeftCardDisplay at 4 give
                            // "card_type3_back_fold_omaha_right".
                            String name = "card_back_";
                            if (CardThemeColor.currentBCTheme == BackCardSettings.BCard2)
                            {
                                name = "card_type2_back_";
                            }
                            else if (CardThemeColor.currentBCTheme == BackCardSettings.BCard3)
                            {
                                name = "card_type3_back_";
                            }
                            else if (CardThemeColor.currentBCTheme == BackCardSettings.BCard4)
                            {
                                name = "card_type4_back_";
                            }
                            // Folded state is keyed by seatId and must be true; a seat missing
                            // from FoldedPlayers is drawn as not folded.
                            if (CurrentViewModel.FoldedPlayers.ContainsKey(player.seatId) && CurrentViewModel.FoldedPlayers[player.seatId])
                            {
                                LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, "ShowArrivalPlayerBackCard", "Showing folded back cards playerName:" + player.playerName, CurrentViewModel.RoomName);
                                // Folded seats get one text color on both name and money; the
                                // other branch resets both, so a seat reused after a fold gets its
                                // normal colors back.
                                txtnormalname.SetTextColor(Color.ParseColor("#696969"));
                                txtnormalmoney.SetTextColor(Color.ParseColor("#696969"));
                                // A null or empty ring variant uses the hold'em images, as does
                                // any variant that matches none of the checks below.
                                if (string.IsNullOrEmpty(CurrentViewModel.roomInfo.ringVariant))
                                {
                                    // Seats numbered at or below LeftCardDisplay use the "_right"
                                    // images and higher seats use "_left"; the same split applies
                                    // in every branch of this method.
                                    if (player.seatId <= LeftCardDisplay)
                                    {
                                        txtnormal.SetBackgroundResource(mActivity.Resources.GetIdentifier(name + "fold_holdem_right", "drawable", mActivity.PackageName));
                                    }
                                    else
                                    {
                                        txtnormal.SetBackgroundResource(mActivity.Resources.GetIdentifier(name + "fold_holdem_left", "drawable", mActivity.PackageName));
                                    }
                                }
                                else if (CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_CP)
                                {
                                    // For the RING_CP variant, players listed in
                                    // disCardedPlayerIds (keyed by playerId, not seatId) get
                                    // hold'em images, while the rest get pineapple images.
                                    if (CurrentViewModel.disCardedPlayerIds.ContainsKey(player.playerId))
                                    {
                                        if (player.seatId <= LeftCardDisplay)
                                        {
                                            txtnormal.SetBackgroundResource(mActivity.Resources.GetIdentifier(name + "fold_holdem_right", "drawable", mActivity.PackageName));
                                        }
                                        else
                                        {
                                            txtnormal.SetBackgroundResource(mActivity.Resources.GetIdentifier(name + "fold_holdem_left", "drawable", mActivity.PackageName));
                                        }
                                    }
                                    else
                                    {
                                        if (player.seatId <= LeftCardDisplay)
                                        {
                                            txtnormal.SetBackgroundResource(mActivity.Resources.GetIdentifier(name + "fold_pineapple_right", "drawable", mActivity.PackageName));
                                        }
                                        else
                                        {
                                            txtnormal.SetBackgroundResource(mActivity.Resources.GetIdentifier(name + "fold_pineapple_left", "drawable", mActivity.PackageName));
                                        }
                                    }
                                }
                                else if (CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA_5)
                                {
                                    if (player.seatId <= LeftCardDisplay)
                                    {
                                        txtnormal.SetBackgroundResource(mActivity.Resources.GetIdentifier(name + "fold_omaha5_right", "drawable", mActivity.PackageName));
                                    }
                                    else
                                    {
                                        txtnormal.SetBackgroundResource(mActivity.Resources.GetIdentifier(name + "fold_omaha5_left", "drawable", mActivity.PackageName));
                                    }
                                }
                                else if (CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA || CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA_HL)
                                {
                                    if (player.seatId <= LeftCardDisplay)
                                    {
                                        txtnormal.SetBackgroundResource(mActivity.Resources.GetIdentifier(name + "fold_omaha_right", "drawable", mActivity.PackageName));
                                    }
                                    else
                                    {
                                        txtnormal.SetBackgroundResource(mActivity.Resources.GetIdentifier(name + "fold_omaha_left", "drawable", mActivity.PackageName));
                                    }
                                }
                                else
                                {
                                    if (player.seatId <= LeftCardDisplay)
                                    {
                                        txtnormal.SetBackgroundResource(mActivity.Resources.GetIdentifier(name + "fold_holdem_right", "drawable", mActivity.PackageName));
                                    }
                                    else
                                    {
                                        txtnormal.SetBackgroundResource(mActivity.Resources.GetIdentifier(name + "fold_holdem_left", "drawable", mActivity.PackageName));
                                    }
                                }
                            }
                            else
                            {
                                // The non-folded branch picks images by the same rules but without
                                // the "fold_" part. For example, a non-folded seat 6 with
                                // LeftCardDisplay 4 in the default theme gets
                                // "card_back_holdem_left" when the variant is empty.
                                LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, "ShowArrivalPlayerBackCard", "Showing normal back cards playerName:" + player.playerName, CurrentViewModel.RoomName);
                                txtnormalname.SetTextColor(Color.ParseColor("#ffffff"));
                                txtnormalmoney.SetTextColor(Color.ParseColor("#FECB31"));
                                if (string.IsNullOrEmpty(CurrentViewModel.roomInfo.ringVariant))
                                {
                                    if (player.seatId <= LeftCardDisplay)
                                    {
                                        txtnormal.SetBackgroundResource(mActivity.Resources.GetIdentifier(name + "holdem_right", "drawable", mActivity.PackageName));
                                    }
                                    else
                                    {
                                        txtnormal.SetBackgroundResource(mActivity.Resources.GetIdentifier(name + "holdem_left", "drawable", mActivity.PackageName));
                                    }
                                }
                                else if (CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_CP)
                                {
                                    // As in the folded branch, RING_CP players already in
                                    // disCardedPlayerIds fall back to hold'em images.
                                    if (CurrentViewModel.disCardedPlayerIds.ContainsKey(player.playerId))
                                    {
                                        if (player.seatId <= LeftCardDisplay)
                                        {
                                            txtnormal.SetBackgroundResource(mActivity.Resources.GetIdentifier(name + "holdem_right", "drawable", mActivity.PackageName));
                                        }
                                        else
                                        {
                                            txtnormal.SetBackgroundResource(mActivity.Resources.GetIdentifier(name + "holdem_left", "drawable", mActivity.PackageName));
                                        }
                                    }
                                    else
                                    {
                                        if (player.seatId <= LeftCardDisplay)
                                        {
                                            txtnormal.SetBackgroundResource(mActivity.Resources.GetIdentifier(name + "pineapple_right", "drawable", mActivity.PackageName));
                                        }
                                        else
                                        {
                                            txtnormal.SetBackgroundResource(mActivity.Resources.GetIdentifier(name + "pineapple_left", "drawable", mActivity.PackageName));
                                        }
                                    }
                                }
                                else if (CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA || CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA_HL)
                                {
                                    if (player.seatId <= LeftCardDisplay)
                                    {
                                        txtnormal.SetBackgroundResource(mActivity.Resources.GetIdentifier(name + "omaha_right", "drawable", mActivity.PackageName));
                                    }
                                    else
                                    {
                                        txtnormal.SetBackgroundResource(mActivity.Resources.GetIdentifier(name + "omaha_left", "drawable", mActivity.PackageName));
                                    }
                                }
                                else if (CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA_5)
                                {
                                    if (player.seatId <= LeftCardDisplay)
                                    {
                                        txtnormal.SetBackgroundResource(mActivity.Resources.GetIdentifier(name + "omaha5_right", "drawable", mActivity.PackageName));
                                    }
                                    else
                                    {
                                        txtnormal.SetBackgroundResource(mActivity.Resources.GetIdentifier(name + "omaha5_left", "drawable", mActivity.PackageName));
                                    }
                                }
                                else
                                {
                                    if (player.seatId <= LeftCardDisplay)
                                    {
                                        txtnormal.SetBackgroundResource(mActivity.Resources.GetIdentifier(name + "holdem_right", "drawable", mActivity.PackageName));
                                    }
                                    else
                                    {
                                        txtnormal.SetBackgroundResource(mActivity.Resources.GetIdentifier(name + "holdem_left", "drawable", mActivity.PackageName));
                                    }
                                }
                            }
                            // The card view is made visible only after its background is set, and
                            // only when the seat container was found.
                            txtnormal.Visibility = ViewStates.Visible;
                        }
                    }
                }
            }
            catch (Java.Lang.Exception jex)
            {
                LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, jex, "ShowArrivalPlayerBackCard");
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, e, "ShowArrivalPlayerBackCard");
            }
        }

        /// <summary>
        /// Shows a card back for one seat by dealt-card round, posted to the UI thread so callers
        /// on any thread can use it. Unlike the arrival overloads, it ignores the card theme, fold
        /// state and seat occupancy. It also splits sides on middleSeatId instead of
        /// LeftCardDisplay. Exceptions are logged and swallowed.
        /// </summary>
        public void ShowPlayerBackCard(int seatid, int cardDealtRound)
        {
            this.mActivity.RunOnUiThread(() =>
            {
                try
                {
                    // Seat ids of zero or below are ignored.
                    if (seatid > 0)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, "ShowPlayerBackCard", string.Format("Showing player back cards cardDealtRound:{0} seatid:{1}", cardDealtRound, seatid), CurrentViewModel.RoomName);
                        RelativeLayout card0;
                        string viewName = "RLSeatHolder" + seatid;
                        int resIDcard0 = mActivity.Resources.GetIdentifier(viewName, "id", mActivity.PackageName);
                        card0 = v.FindViewById<RelativeLayout>(resIDcard0);
                        if (card0 != null)
                        {
                            String name = "card_back";
                            // Rounds 2 to 5 choose hold'em, pineapple, omaha and omaha5 images;
                            // any other value keeps the bare "card_back" name.
                            if (cardDealtRound == 2)
                            {
                                name = "card_back_holdem";
                            }
                            else if (cardDealtRound == 3)
                            {
                                name = "card_back_pineapple";
                            }
                            else if (cardDealtRound == 4)
                            {
                                name = "card_back_omaha";
                            }
                            else if (cardDealtRound == 5)
                            {
                                name = "card_back_omaha5";
                            }
                            // For example, round 4 at seat 6 with middleSeatId 5 resolves
                            // "card_back_omaha_left", while seat 5 would get
                            // "card_back_omaha_right".
                            name += seatid <= CurrentViewModel.middleSeatId ? "_right" : "_left";
                            // When no drawable has the built name, GetIdentifier returns 0, and
                            // SetBackgroundResource with 0 removes the background instead of
                            // failing.
                            int resIDnomal = mActivity.Resources.GetIdentifier(name, "drawable", mActivity.PackageName);
                            int resIDnormal = mActivity.Resources.GetIdentifier(seatHandCard, "id", mActivity.PackageName);
                            TextView txtnormal = card0.FindViewById<TextView>(resIDnormal);
                            // This path checks that the hand-card view exists before using it; the
                            // arrival path dereferences it without that check.
                            if (txtnormal != null)
                            {
                                txtnormal.SetBackgroundResource(resIDnomal);
                                txtnormal.Visibility = ViewStates.Visible;
                            }
                        }
                    }
                }
                catch (Java.Lang.Exception jex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, jex, "ShowPlayerBackCard");
                }
                catch (Exception e)
                {
                    LogManager.WriteToFile(LogManager.LogTags.HANDCARDS, e, "ShowPlayerBackCard");
                }
            });
        }
    }
}
