/*
 * Builds the rows of a tournament lobby list, one per Game entity, each showing a type badge, a
 * name, the buy-in, the prize, the player count, the start date and time, and a status label.
 * GetView looks up the row's views into the static fields of TourneyViewHolder. It then works out
 * a status string from the game type, the app-wide tourneyStatusList and the game's own MttStatus
 * and dates, and changes it for tournaments in tourneyJoinedList. ApplyDrawableBasedOnStatus reads
 * those same static fields to restyle the row, so it must run after GetView has assigned them.
 * SetValues swaps the data list and triggers a redraw.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Java.Lang;
using MonoPoker.Global;
using MonoPoker.Helpers;
using MonoPoker.Priridor.entities;
using MonoPoker.Utilities;

namespace MonoPoker.Adapters
{
    /// <summary>
    /// Count and GetView read the items field, so the rows always reflect the list passed to the
    /// constructor or the one from the latest SetValues call.
    /// </summary>
    public class TourneyRoomAdapter : ArrayAdapter<TourneyTableEntityList.Game>
    {
        private Context context = null;
        private List<TourneyTableEntityList.Game> items;
        /// <summary>
        /// The three typefaces are loaded once per adapter and reused on every bind, so scrolling
        /// never creates fonts; the font files must exist under fonts/ in the app assets.
        /// </summary>
        private Typeface typefaceNunito;
        private Typeface typefaceNunitoBold;
        private Typeface typefaceNunitoSemibold;

        /// <summary>
        /// Passes list_tournament_table to the base class as the row layout and keeps its own
        /// reference to the list, which is the one the overrides below read.
        /// </summary>
        public TourneyRoomAdapter(Context context, List<TourneyTableEntityList.Game> _items)
            : base(context, Resource.Layout.list_tournament_table, _items)
        {
            this.context = context;
            this.items = _items;
            this.typefaceNunito = Typeface.CreateFromAsset(context.Assets, "fonts/NunitoSans-Regular.ttf");
            this.typefaceNunitoBold = Typeface.CreateFromAsset(context.Assets, "fonts/NunitoSans-Bold.ttf");
            this.typefaceNunitoSemibold = Typeface.CreateFromAsset(context.Assets, "fonts/NunitoSans-SemiBold.ttf");
        }

        /// <summary>
        /// Returns the same list object the adapter binds from, so changes a caller makes to it
        /// appear after the next redraw.
        /// </summary>
        public List<TourneyTableEntityList.Game> GetRoomList()
        {
            return items;
        }

        /// <summary>
        /// A null list is accepted: Count then reports zero rows, and GetView skips binding.
        /// </summary>
        public void SetValues(List<TourneyTableEntityList.Game> EntityList)
        {
            items = EntityList;
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Guards against a null list so the ListView sees an empty lobby instead of failing.
        /// </summary>
        public override int Count
        {
            get
            {
                if (items != null)
                {
                    return items.Count;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// The id is simply the row position, so ids are not stable for a tournament once the list
        /// is replaced or reordered.
        /// </summary>
        public override long GetItemId(int position)
        {
            try
            {
                return (long)position;
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.MTT_LOBBY, ex, "TourneyRoomAdapter");
            }
            return position;
        }

        /// <summary>
        /// Reuses convertView when the list recycles a row, so every visible property must be set
        /// or reset on each bind. Otherwise values from the tournament previously shown in that row
        /// would leak into this one. Any exception is logged and the row is still returned,
        /// possibly half-bound.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View rowView = convertView;
            if (rowView == null)
            {
                LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
                // Inflating with a null parent creates a new row the first time a slot is needed;
                // later binds receive it back as convertView.
                rowView = inflater.Inflate(Resource.Layout.list_tournament_table, null);
            }
            try
            {
                if (items != null && rowView != null)
                {
                    // A null entry skips all binding, so a recycled row keeps whatever it showed
                    // before.
                    var item = items[position] == null ? null : items[position];
                    if (item != null)
                    {
                        // These static fields are shared by every row; all thirteen are reassigned
                        // here on each bind, so the styling below always targets this row's views.
                        TourneyViewHolder.txtTourneyGameType = (TextView)rowView.FindViewById(Resource.Id.txtTourneyGameType);
                        TourneyViewHolder.txtTourneyRoomName = (TextView)rowView.FindViewById(Resource.Id.txtTourneyRoomName);
                        TourneyViewHolder.txtTourneyEntryFee = (TextView)rowView.FindViewById(Resource.Id.txtTourneyEntryFee);
                        TourneyViewHolder.txtTourneyUsers = (TextView)rowView.FindViewById(Resource.Id.txtTourneyUsers);
                        TourneyViewHolder.txtTourneyPrize = (TextView)rowView.FindViewById(Resource.Id.txtTourneyPrize);
                        TourneyViewHolder.txtTourneyPrizeCount = (TextView)rowView.FindViewById(Resource.Id.txtTourneyPrizecount);
                        TourneyViewHolder.txtGameStartDate = (TextView)rowView.FindViewById(Resource.Id.txtGameStateDate);
                        TourneyViewHolder.txtGameStartTime = (TextView)rowView.FindViewById(Resource.Id.txtGameStateTime);
                        TourneyViewHolder.txtTourneyState = (TextView)rowView.FindViewById(Resource.Id.txtTourneyState);
                        TourneyViewHolder.imgBountyIcon = (ImageView)rowView.FindViewById(Resource.Id.imgBountyIcon);
                        TourneyViewHolder.imgProgressiveBountyIcon = (ImageView)rowView.FindViewById(Resource.Id.imgProgressiveBountyIcon);
                        TourneyViewHolder.imgWinTheButton = (ImageView)rowView.FindViewById(Resource.Id.winTheBtnIndicatorIcon);
                        TourneyViewHolder.txtPrizeSep = (View)rowView.FindViewById(Resource.Id.txtPrizeSep);

                        string roomStatus = string.Empty;
                        // The out parameter below overwrites this initial value either way. A
                        // failed parse leaves DateTime.MinValue, and the shown date, time and
                        // late-registration window are then computed from it.
                        DateTime sd = GlobalApp.Current.ServerDateTime;
                        DateTime.TryParseExact(item.StartDate, "dd MMM yyyy hh:mm tt", CultureInfo.CreateSpecificCulture("en-US"), DateTimeStyles.None, out sd);
                       
                        // Sit-and-go games skip all status logic and always show PLAY.
                        // ApplyDrawableBasedOnStatus has no case for PLAY, so the raw text stays
                        // with the default styling set below.
                        if (item.GameType.Trim().Equals("STT"))
                        {
                            roomStatus = "PLAY";
                        }
                        else if (GlobalApp.Current.tourneyStatusList != null && GlobalApp.Current.tourneyStatusList.ContainsKey(item.Id))
                        {
                            // When the id is in the shared tourneyStatusList, its numeric code
                            // decides the status and MttStatus is ignored. Codes 1 and 3 give
                            // RUNNING, 2 gives LATE REG. or RUNNING depending on LateReg, 0 gives
                            // ENDED and 4 gives CANCELLED. Any other code leaves roomStatus empty,
                            // which shows an empty label with no status styling.
                            if (GlobalApp.Current.tourneyStatusList[item.Id] == 1 || GlobalApp.Current.tourneyStatusList[item.Id] == 3)
                            {
                                roomStatus = "RUNNING";
                            }
                            else if (GlobalApp.Current.tourneyStatusList[item.Id] == 2)
                            {
                                if (item.LateReg.Trim().ToLower().Equals("true"))
                                {
                                    roomStatus = "LATE REG.";
                                }
                                else
                                {
                                    roomStatus = "RUNNING";
                                }
                            }
                            else if (GlobalApp.Current.tourneyStatusList[item.Id] == 0)
                            {
                                roomStatus = "ENDED";
                            }
                            else if (GlobalApp.Current.tourneyStatusList[item.Id] == 4)
                            {
                                roomStatus = "CANCELLED";
                            }
                        }
                        else if (item.MttStatus.Trim().Equals("Registering") || item.MttStatus.Trim().Equals("Announced"))
                        {
                            // RegStartDate must match the month-first, 24-hour pattern exactly.
                            // ParseExact throws otherwise, and the outer catch then logs the error
                            // and leaves the row partly bound.
                            DateTime rd = DateTime.ParseExact(item.RegStartDate, "MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                            // Before registration opens the row shows JOIN, displayed as View; for
                            // example, with server time 6:00 PM and a registration start of 6:30
                            // PM, Compare is negative. From 6:30 PM onward it shows REGISTERING,
                            // displayed as Register.
                            if (DateTime.Compare(GlobalApp.Current.ServerDateTime, rd) < 0)
                            {
                                roomStatus = "JOIN";
                            }
                            else
                            {
                                roomStatus = "REGISTERING";
                            }
                        }
                        else if (item.MttStatus.Trim().Equals("Active") || item.MttStatus.Trim().Equals("Started") || item.MttStatus.Trim().Equals("Break") || item.MttStatus.Trim().Equals("ITM"))
                        {
                            // In-the-money tournaments never offer late registration, even when
                            // LateReg is "true".
                            if (item.LateReg.Trim().Equals("true") && !item.MttStatus.Trim().Equals("ITM"))
                            {
                                // The window is measured from the parsed start time: a start of
                                // 7:00 PM with LateRegPeriod "30" ends at 7:30 PM. Server time
                                // 7:30 PM still shows LATE REG. because the check is <= 0; 7:31 PM
                                // shows RUNNING.
                                DateTime startDate = (sd).AddMinutes(System.Convert.ToDouble(item.LateRegPeriod));
                                if (DateTime.Compare(GlobalApp.Current.ServerDateTime, startDate) <= 0)
                                {
                                    roomStatus = "LATE REG.";
                                }
                                else
                                {
                                    roomStatus = "RUNNING";
                                }
                            }
                            else
                            {
                                roomStatus = "RUNNING";
                            }
                        }
                        else if (item.MttStatus.Trim().Equals("Completed"))
                        {
                            roomStatus = "ENDED";
                        }
                        else if (item.MttStatus.Trim().Equals("Cancelled"))
                        {
                            roomStatus = "CANCELLED";
                        }
                        else if (item.MttStatus.Trim().ToLower().Equals("latereg"))
                        {
                            roomStatus = "LATE REG.";
                        }
                        else
                        {
                            // Any MttStatus not matched above is treated as finished and the row
                            // is greyed out and disabled.
                            roomStatus = "ENDED";
                        }

                        // The badge is chosen in two passes. The first picks R+A (rebuy with
                        // add-on), RE (re-entry) or FO. The bounty check that follows then
                        // overwrites it, so a progressive bounty game shows PKO and a plain bounty
                        // game shows KO, whatever its rebuy settings.
                        TourneyViewHolder.txtTourneyGameType.Text = string.Empty;
                        if (item.IsRebuy.Equals("true") && item.AddonAllowed)
                        {
                            TourneyViewHolder.txtTourneyGameType.Text = "R+A";
                        }
                        else if (item.IsReentry)
                        {
                            TourneyViewHolder.txtTourneyGameType.Text = "RE";
                        }
                        else
                        {
                            TourneyViewHolder.txtTourneyGameType.Text = "FO";
                        }
                        if (item.IsBountyMTT.Equals("true") && !item.IS_PROGRESSIVE_BOUNTY_TOURNEY)
                        {
                            TourneyViewHolder.txtTourneyGameType.Text = "KO";
                        }
                        else if (item.IS_PROGRESSIVE_BOUNTY_TOURNEY)
                        {
                            TourneyViewHolder.txtTourneyGameType.Text = "PKO";
                        }

                        // The name limit shrinks as more indicator icons share the row. It is 23
                        // characters with none, 20 with one, and 18 with both. For example, a
                        // 25-character name on a PKO win-the-button game shows its first 18
                        // characters plus "...".
                        if (!string.IsNullOrEmpty(item.Remarks) && item.IS_PROGRESSIVE_BOUNTY_TOURNEY && item.IS_WIN_THE_BUTTON)
                        {
                            if(item.Remarks.Length > 18)
                            {
                                TourneyViewHolder.txtTourneyRoomName.Text = item.Remarks.Substring(0, 18) + "...";
                            }
                            else
                            {
                                TourneyViewHolder.txtTourneyRoomName.Text = item.Remarks;
                            }
                        }
                        else if (!string.IsNullOrEmpty(item.Remarks) && (item.IS_PROGRESSIVE_BOUNTY_TOURNEY || item.IS_WIN_THE_BUTTON))
                        {
                            if (item.Remarks.Length > 20)
                            {
                                TourneyViewHolder.txtTourneyRoomName.Text = item.Remarks.Substring(0, 20) + "...";
                            }
                            else
                            {
                                TourneyViewHolder.txtTourneyRoomName.Text = item.Remarks;
                            }
                        }
                        else if (!string.IsNullOrEmpty(item.Remarks) && !item.IS_PROGRESSIVE_BOUNTY_TOURNEY && !item.IS_WIN_THE_BUTTON)
                        {
                            if (item.Remarks.Length > 23)
                            {
                                TourneyViewHolder.txtTourneyRoomName.Text = item.Remarks.Substring(0, 23) + "...";
                            }
                            else
                            {
                                TourneyViewHolder.txtTourneyRoomName.Text = item.Remarks;
                            }
                        }
                        else
                        {
                            // Reached only when Remarks is null or empty, which is assigned as is.
                            TourneyViewHolder.txtTourneyRoomName.Text = item.Remarks;
                        }

                        // The currency marker is detected case-insensitively and stripped, and the
                        // rest of the string is lowercased too. For example, "Real 100" becomes
                        // "Buy In: ₹ 100", "VIP 50" becomes "Buy In: 50", and any other fee is
                        // shown unchanged.
                        if (item.Fee.ToLower().Contains("real"))
                        {
                            TourneyViewHolder.txtTourneyEntryFee.Text = string.Format("Buy In: ₹ {0}", item.Fee.ToLower().Replace("real", "").Trim());
                        }
                        else if (item.Fee.ToLower().Contains("vip"))
                        {
                            TourneyViewHolder.txtTourneyEntryFee.Text = string.Format("Buy In: {0}", item.Fee.ToLower().Replace("vip", "").Trim());
                        }
                        else
                        {
                            TourneyViewHolder.txtTourneyEntryFee.Text = string.Format("Buy In: {0}", item.Fee);
                        }

                        // Hidden by default so a recycled row that earlier showed a "+N" count
                        // does not keep it; only the multi-prize branch makes it visible again.
                        TourneyViewHolder.txtTourneyPrizeCount.Visibility = ViewStates.Gone;
                        if (item.PrizeArr != null)
                        {
                            var multiple = item.PrizeArr;
                            if (multiple.Count > 0)
                            {
                                // With several prizes only the first is named and the rest are
                                // counted. For example, three entries starting with amount 500 and
                                // chip type "promo" show "Prize: 500 IB" and "  +2  ". A VIP first
                                // prize shows only its amount.
                                var firstValue = multiple[0];
                                if (multiple.Count > 1)
                                {
                                    if (!firstValue.chipType.Equals("VIP"))
                                    {
                                        var chipType = firstValue.chipType == "promo" ? "IB" : firstValue.chipType;
                                        TourneyViewHolder.txtTourneyPrize.Text = "Prize: " + firstValue.amount + " " + chipType;
                                    }
                                    else
                                    {
                                        TourneyViewHolder.txtTourneyPrize.Text = "Prize: " + firstValue.amount + " ";
                                    }
                                    var cnt = multiple.Count - 1;
                                    TourneyViewHolder.txtTourneyPrizeCount.Text = "  +" + cnt + "  ";
                                    TourneyViewHolder.txtTourneyPrizeCount.Visibility = ViewStates.Visible;

                                }
                                else
                                {
                                    // A single prize shows its chip type as received, without the
                                    // promo-to-IB mapping used above.
                                    TourneyViewHolder.txtTourneyPrize.Text = "Prize: " + firstValue.amount + " " + firstValue.chipType;
                                }
                            }
                            else
                            {
                                // With an empty PrizeArr, or none at all in the branch below, the
                                // Prize string is shown. If it parses as a number it is formatted
                                // by ToIndianFormat; otherwise it is displayed raw.
                                if (double.TryParse(item.Prize, out double result))
                                {
                                    TourneyViewHolder.txtTourneyPrize.Text = string.Format("Prize: {0}", result.ToString().ToIndianFormat());
                                }
                                else
                                {
                                    TourneyViewHolder.txtTourneyPrize.Text = string.Format("Prize: {0}", item.Prize);
                                }
                            }

                        }
                        else
                        {
                            if (double.TryParse(item.Prize, out double result))
                            {
                                TourneyViewHolder.txtTourneyPrize.Text = string.Format("Prize: {0}", result.ToString().ToIndianFormat());
                            }
                            else
                            {
                                TourneyViewHolder.txtTourneyPrize.Text = string.Format("Prize: {0}", item.Prize);
                            }
                        }

                        TourneyViewHolder.txtTourneyUsers.Text = item.UserCount.ToString();
                        // The date and time both come from the parsed StartDate, not from the
                        // server clock.
                        TourneyViewHolder.txtGameStartDate.Text = sd.ToString("MMM d,");
                        TourneyViewHolder.txtGameStartTime.Text = sd.ToString("hh:mm tt");

                        // All three icons are hidden first so recycled rows start clean. Then a
                        // progressive bounty icon wins over the plain bounty icon, and the
                        // win-the-button icon is shown on its own.
                        TourneyViewHolder.imgBountyIcon.Visibility = ViewStates.Gone;
                        TourneyViewHolder.imgProgressiveBountyIcon.Visibility = ViewStates.Gone;
                        TourneyViewHolder.imgWinTheButton.Visibility = ViewStates.Gone;

                        if (item.IS_PROGRESSIVE_BOUNTY_TOURNEY)
                        {
                            TourneyViewHolder.imgProgressiveBountyIcon.Visibility = ViewStates.Visible;
                        }
                        else if (!string.IsNullOrEmpty(item.IsBountyMTT) && item.IsBountyMTT.Trim().ToUpper() == "TRUE")
                        {
                            TourneyViewHolder.imgBountyIcon.Visibility = ViewStates.Visible;
                        }
                        if (item.IS_WIN_THE_BUTTON)
                        {
                            TourneyViewHolder.imgWinTheButton.Visibility = ViewStates.Visible;
                        }

                        // Alternating backgrounds by row parity; the joined and closed styling
                        // further down can replace this.
                        if (position % 2 == 0)
                        {
                            rowView.SetBackgroundResource(Resource.Drawable.game_list_selector);
                        }
                        else
                        {
                            rowView.SetBackgroundResource(Resource.Drawable.game_list_selector_alternative);
                        }
                        if (item != null)
                        {
                            // For tournaments the player has joined, the gradient background
                            // replaces the striped one. REGISTERING becomes Registered, which
                            // ApplyDrawableBasedOnStatus matches as REGISTERED after upper-casing.
                            // RUNNING and LATE REG. become PLAYING, while ENDED and CANCELLED stay
                            // as they are.
                            if (GlobalApp.Current.tourneyJoinedList != null && GlobalApp.Current.tourneyJoinedList.Count > 0 && GlobalApp.Current.tourneyJoinedList.Exists((int a) => a == item.Id))
                            {
                                rowView.SetBackgroundResource(Resource.Drawable.mtt_list_selector_gradient);
                                if (roomStatus.Equals("REGISTERING"))
                                { roomStatus = "Registered"; }
                                else if (roomStatus.Equals("RUNNING") || roomStatus.Equals("LATE REG."))
                                { roomStatus = "PLAYING"; }
                            }
                        }

                        // Resets every color and icon to the open-row look on each bind.
                        // ApplyDrawableBasedOnStatus only greys rows for ENDED and CANCELLED, so
                        // without this reset a recycled closed row would stay grey when it shows
                        // an open tournament.
                        TourneyViewHolder.txtTourneyRoomName.SetTextColor(Color.ParseColor("#4c4c4c"));
                        TourneyViewHolder.txtTourneyPrize.SetTextColor(Color.ParseColor("#000000"));
                        TourneyViewHolder.txtTourneyEntryFee.SetTextColor(Color.ParseColor("#000000"));
                        TourneyViewHolder.txtGameStartDate.SetTextColor(Color.ParseColor("#4c4c4c"));
                        TourneyViewHolder.txtGameStartTime.SetTextColor(Color.ParseColor("#000000"));
                        TourneyViewHolder.txtTourneyUsers.SetTextColor(Color.ParseColor("#000000"));
                        TourneyViewHolder.txtTourneyGameType.SetTextColor(Color.ParseColor("#000000"));
                        TourneyViewHolder.txtPrizeSep.SetBackgroundResource(Resource.Color.app_black);
                        TourneyViewHolder.txtTourneyUsers.SetCompoundDrawablesWithIntrinsicBounds(Resource.Drawable.mtt_list_player_icon_black, 0, 0, 0);
                        TourneyViewHolder.imgProgressiveBountyIcon.SetImageResource(Resource.Drawable.mtt_progressive_bounty_black);
                        TourneyViewHolder.imgWinTheButton.SetImageResource(Resource.Drawable.mtt_indicator_button_black);
                        TourneyViewHolder.imgBountyIcon.SetImageResource(Resource.Drawable.mtt_bounty_black);
                        rowView.Enabled = true;

                        // The raw status is set first and the tournament id is stored in the
                        // label's Tag. ApplyDrawableBasedOnStatus then replaces the text with a
                        // display label for every status it recognizes.
                        TourneyViewHolder.txtTourneyState.Text = roomStatus;
                        TourneyViewHolder.txtTourneyState.Tag = item.Id;

                        // Must run after the defaults above, because its closed-row branches
                        // override the colors, icons, row background and Enabled flag set there.
                        ApplyDrawableBasedOnStatus(roomStatus, rowView);
                        // Fonts are applied on every bind, after all text has been set.
                        TourneyViewHolder.txtTourneyGameType.SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Bold);
                        TourneyViewHolder.txtTourneyRoomName.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        TourneyViewHolder.txtTourneyEntryFee.SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Normal);
                        TourneyViewHolder.txtTourneyPrize.SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Normal);
                        TourneyViewHolder.txtTourneyUsers.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        TourneyViewHolder.txtGameStartDate.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        TourneyViewHolder.txtGameStartTime.SetTypeface(typefaceNunito, TypefaceStyle.Normal);
                        TourneyViewHolder.txtTourneyState.SetTypeface(typefaceNunitoSemibold, TypefaceStyle.Bold);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Errors while binding a row are logged under the lobby tag; the row is still
                // returned so the list can keep drawing.
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "TourneyRoomAdapter");
            }
            return rowView;
        }

        /// <summary>
        /// Styles the status label, and for closed rows the whole row, through the
        /// TourneyViewHolder static fields. It therefore acts on whichever row GetView bound most
        /// recently, and is only meaningful right after that bind. An unrecognized status,
        /// including PLAY and the empty string, leaves everything unchanged.
        /// </summary>
        public void ApplyDrawableBasedOnStatus(string status, View rowView)
        {
            try
            {
                // Matching is on the trimmed, upper-cased status, so GetView's mixed-case
                // "Registered" reaches the REGISTERED case.
                switch (status.Trim().ToUpper())
                {
                    case "RUNNING":
                        TourneyViewHolder.txtTourneyState.Text = Utility.FirstCharToUpper("Running");
                        TourneyViewHolder.txtTourneyState.SetBackgroundResource(Resource.Drawable.tourney_state_running);
                        TourneyViewHolder.txtTourneyState.SetTextColor(Color.ParseColor("#d28820"));
                        break;
                    case "LATE REG.":
                        TourneyViewHolder.txtTourneyState.Text = "Late Reg.".Trim();
                        TourneyViewHolder.txtTourneyState.SetBackgroundResource(Resource.Drawable.tourney_state_late);
                        TourneyViewHolder.txtTourneyState.SetTextColor(Color.ParseColor("#ffffff"));
                        break;
                    // Finished tournaments show Closed and turn every text, icon, separator and
                    // the row background to the grey resources.
                    case "ENDED":
                        TourneyViewHolder.txtTourneyState.Text = Utility.FirstCharToUpper(("CLOSED").Trim().ToLower());
                        TourneyViewHolder.txtTourneyState.SetBackgroundResource(Resource.Drawable.tourney_state_closed);
                        TourneyViewHolder.txtTourneyState.SetTextColor(Color.ParseColor("#8c8c8c"));
                        rowView.SetBackgroundResource(Resource.Drawable.mtt_list_selector_gray);
                        TourneyViewHolder.txtTourneyRoomName.SetTextColor(Color.ParseColor("#8c8c8c"));
                        TourneyViewHolder.txtTourneyPrize.SetTextColor(Color.ParseColor("#8c8c8c"));
                        TourneyViewHolder.txtTourneyEntryFee.SetTextColor(Color.ParseColor("#8c8c8c"));
                        TourneyViewHolder.txtGameStartDate.SetTextColor(Color.ParseColor("#8c8c8c"));
                        TourneyViewHolder.txtGameStartTime.SetTextColor(Color.ParseColor("#8c8c8c"));
                        TourneyViewHolder.txtTourneyUsers.SetTextColor(Color.ParseColor("#8c8c8c"));
                        TourneyViewHolder.txtTourneyGameType.SetTextColor(Color.ParseColor("#8c8c8c"));
                        TourneyViewHolder.txtPrizeSep.SetBackgroundResource(Resource.Color.app_white_2);
                        TourneyViewHolder.txtTourneyUsers.SetCompoundDrawablesWithIntrinsicBounds(Resource.Drawable.mtt_list_player_icon, 0, 0, 0);
                        TourneyViewHolder.imgProgressiveBountyIcon.SetImageResource(Resource.Drawable.mtt_progressive_bounty_gray);
                        TourneyViewHolder.imgWinTheButton.SetImageResource(Resource.Drawable.mtt_indicator_button_gray);
                        TourneyViewHolder.imgBountyIcon.SetImageResource(Resource.Drawable.mtt_bounty_gray);
                        // Closed and cancelled rows are disabled. GetView sets Enabled back to
                        // true on every bind before this runs, so a recycled row is enabled again
                        // when it is rebound to an open tournament.
                        rowView.Enabled = false;
                        break;
                    // Cancelled tournaments get exactly the same Closed styling and disabled row
                    // as ended ones.
                    case "CANCELLED":
                        TourneyViewHolder.txtTourneyState.Text = Utility.FirstCharToUpper(("CLOSED").Trim().ToLower());
                        TourneyViewHolder.txtTourneyState.SetBackgroundResource(Resource.Drawable.tourney_state_closed);
                        TourneyViewHolder.txtTourneyState.SetTextColor(Color.ParseColor("#8c8c8c"));
                        rowView.SetBackgroundResource(Resource.Drawable.mtt_list_selector_gray);
                        TourneyViewHolder.txtTourneyRoomName.SetTextColor(Color.ParseColor("#8c8c8c"));
                        TourneyViewHolder.txtTourneyPrize.SetTextColor(Color.ParseColor("#8c8c8c"));
                        TourneyViewHolder.txtTourneyEntryFee.SetTextColor(Color.ParseColor("#8c8c8c"));
                        TourneyViewHolder.txtGameStartDate.SetTextColor(Color.ParseColor("#8c8c8c"));
                        TourneyViewHolder.txtGameStartTime.SetTextColor(Color.ParseColor("#8c8c8c"));
                        TourneyViewHolder.txtTourneyUsers.SetTextColor(Color.ParseColor("#8c8c8c"));
                        TourneyViewHolder.txtTourneyGameType.SetTextColor(Color.ParseColor("#8c8c8c"));
                        TourneyViewHolder.txtPrizeSep.SetBackgroundResource(Resource.Color.app_white_2);
                        TourneyViewHolder.txtTourneyUsers.SetCompoundDrawablesWithIntrinsicBounds(Resource.Drawable.mtt_list_player_icon, 0, 0, 0);
                        TourneyViewHolder.imgProgressiveBountyIcon.SetImageResource(Resource.Drawable.mtt_progressive_bounty_gray);
                        TourneyViewHolder.imgWinTheButton.SetImageResource(Resource.Drawable.mtt_indicator_button_gray);
                        TourneyViewHolder.imgBountyIcon.SetImageResource(Resource.Drawable.mtt_bounty_gray);
                        rowView.Enabled = false;
                        break;
                    case "JOIN":
                        // JOIN, before registration opens, is displayed as View.
                        TourneyViewHolder.txtTourneyState.Text = Utility.FirstCharToUpper(("VIEW").Trim().ToLower());
                        TourneyViewHolder.txtTourneyState.SetBackgroundResource(Resource.Drawable.tourney_state_green);
                        TourneyViewHolder.txtTourneyState.SetTextColor(Color.ParseColor("#e41919"));
                        break;
                    case "REGISTERING":
                        // REGISTERING is displayed as Register, with the same background and text
                        // color as View.
                        TourneyViewHolder.txtTourneyState.Text = Utility.FirstCharToUpper(("REGISTER").Trim().ToLower());
                        TourneyViewHolder.txtTourneyState.SetBackgroundResource(Resource.Drawable.tourney_state_green);
                        TourneyViewHolder.txtTourneyState.SetTextColor(Color.ParseColor("#e41919"));
                        break;
                    case "REGISTERED":
                        // The player's own registrations show Joined with a separate background.
                        TourneyViewHolder.txtTourneyState.Text = Utility.FirstCharToUpper(("JOINED").Trim().ToLower());
                        TourneyViewHolder.txtTourneyState.SetBackgroundResource(Resource.Drawable.tourney_state_registered);
                        TourneyViewHolder.txtTourneyState.SetTextColor(Color.ParseColor("#181818"));
                        break;
                    case "PLAYING":
                        // PLAYING appears only for joined tournaments that are running or in late
                        // registration.
                        TourneyViewHolder.txtTourneyState.Text = Utility.FirstCharToUpper(("Playing").Trim().ToLower());
                        TourneyViewHolder.txtTourneyState.SetBackgroundResource(Resource.Drawable.status_playing);
                        TourneyViewHolder.txtTourneyState.SetTextColor(Color.ParseColor("#ffffff"));
                        break;
                }
            }
            catch (System.Exception ex)
            {
                // Failures are logged under the tourney tag and leave the label as GetView set it.
                LogManager.WriteToFile(LogManager.LogTags.TOURNEY, ex, "ApplyDrawableBasedOnStatus");
            }
        }

    }
}
