/*
 * Binds a list of Game rooms to Android list rows, inflating one layout_configroomlist row per
 * game. SetValues stores the list and triggers a refresh, after which the list view reads Count
 * and calls GetView for each visible position. GetView first resets a recycled row to its default
 * look. It then fills in the game type, blinds or prize, buy-in, name and player count, and picks
 * the play button's text and style. For STT games that choice comes from the game's status; for
 * other games it comes from the waiting and joined lists held on GlobalApp.Current. Fonts and the
 * two button text sizes are loaded once in the constructor and reused for every row.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Widget;
using MonoPoker.Global;
using MonoPoker.Priridor.entities;
using MonoPoker.Utilities;
using Square.Picasso;

namespace MonoPoker.Adapters
{
    public class ConfigRoomAdapter : BaseAdapter<Game>
    {
        /// <summary>
        /// Rows to display; stays null until SetValues is called, and every member treats null as
        /// an empty list.
        /// </summary>
        List<Game> items;
        /// <summary>
        /// Activity used to reach assets, resources and the layout inflater.
        /// </summary>
        Android.App.Activity context;
        /// <summary>
        /// Typefaces are created once per adapter rather than on every GetView call.
        /// </summary>
        Android.Graphics.Typeface typefaceNunito;
        Android.Graphics.Typeface typefaceNunitoBold;
        Android.Graphics.Typeface typefaceNunitoSemibold;

        /// <summary>
        /// Pixel text sizes for the play button: font14 for the normal Play label, font13 for the
        /// longer waiting label. The literals are replaced in the constructor.
        /// </summary>
        int font14 = 10;
        int font13 = 9;

        public ConfigRoomAdapter(Android.App.Activity context)
        {
            this.context = context;
            typefaceNunito = Typeface.CreateFromAsset(context.Assets, "fonts/NunitoSans-Regular.ttf");
            typefaceNunitoBold = Typeface.CreateFromAsset(context.Assets, "fonts/NunitoSans-Bold.ttf");
            typefaceNunitoSemibold = Typeface.CreateFromAsset(context.Assets, "fonts/NunitoSans-SemiBold.ttf");

            // GetDimensionPixelSize converts the dimension resources to whole pixels, matching the
            // ComplexUnitType.Px unit used when they are applied in GetView.
            font14 = context.Resources.GetDimensionPixelSize(Resource.Dimension.font_14);
            font13 = context.Resources.GetDimensionPixelSize(Resource.Dimension.font_13);
        }

        /// <summary>
        /// Returns the same list instance that was passed to SetValues, or null if none was set.
        /// </summary>
        public List<Game> GetRoomList()
        {
            return items;
        }

        /// <summary>
        /// Keeps the caller's list by reference, so later edits to that list show only after
        /// another refresh.
        /// </summary>
        public void SetValues(List<Game> EntityList)
        {
            this.items = EntityList;
            // Makes the attached list view re-read Count and rebind the visible rows through
            // GetView.
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Returns the stored game for an in-range position, which may itself be null, and returns
        /// null when no list is set.
        /// </summary>
        public override Game this[int position]
        {
            get
            {
                Game game = new Game();
                if (items != null && items.Count > 0 &&
                    position < items.Count)
                {
                    game = items[position] != null ? items[position] : null;
                }
                else
                {
                    game = (items == null ? null : items[position]);
                }
                return game;
            }
        }
        /// <summary>
        /// Reports 0 when no list is set, so the list view requests no rows.
        /// </summary>
        public override int Count
        {
            get
            {
                if (items != null)
                    return items.Count;
                else
                    return 0;
            }
        }

        /// <summary>
        /// Uses the row position itself as the item id.
        /// </summary>
        public override long GetItemId(int position)
        {
            try
            {
                return position;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "GetItemId");
            }
            return position;
        }

        /// <summary>
        /// Fills one row for the game at the position, reusing convertView when the list view
        /// supplies a recycled row.
        /// </summary>
        public override Android.Views.View GetView(int position, Android.Views.View convertView, Android.Views.ViewGroup parent)
        {
            Android.Views.View view = convertView;
            // Inflates a new row only when there is nothing to recycle; it is inflated without a
            // parent.
            if (view == null)
            {
                view = context.LayoutInflater.Inflate(Resource.Layout.layout_configroomlist, null);
            }

            try
            {
                if (items != null)
                {
                    Game item = items[position] != null ? items[position] : null;
                    if (item != null)
                    {
                        // The ViewHolderConfig holder is reassigned from this row's view on every
                        // call, so its references point at the current row while it is being
                        // filled.
                        ViewHolderConfig.imgAnonymous = view.FindViewById<ImageView>(Resource.Id.imgAnonymous);
                        ViewHolderConfig.imgRunItTwice = view.FindViewById<ImageView>(Resource.Id.imgRunItTwice);
                        ViewHolderConfig.imgBBJP = view.FindViewById<ImageView>(Resource.Id.imgBBJP);
                        ViewHolderConfig.txtRoomName = view.FindViewById<TextView>(Resource.Id.txtRoomName);
                        ViewHolderConfig.txtGameType = view.FindViewById<TextView>(Resource.Id.txtGameType);
                        ViewHolderConfig.txtBlinds = view.FindViewById<TextView>(Resource.Id.txtBlinds);
                        ViewHolderConfig.txtBlindsSep = view.FindViewById<Android.Views.View>(Resource.Id.txtBlindsSep);
                        ViewHolderConfig.txtBuyIn = view.FindViewById<TextView>(Resource.Id.txtBuyIn);
                        ViewHolderConfig.txtTotalRoomPlayer = view.FindViewById<TextView>(Resource.Id.txtTotalRoomPlayer);
                        ViewHolderConfig.btnPlay = view.FindViewById<TextView>(Resource.Id.btnPlay);
                        ViewHolderConfig.btnPlaySprint = view.FindViewById<TextView>(Resource.Id.btnPlaySprint);

                        // Resets to defaults because a recycled row may still show icons, grey
                        // text or a disabled button from the game it showed before. The later
                        // branches only switch on what applies to this game.
                        ViewHolderConfig.imgAnonymous.Visibility = Android.Views.ViewStates.Gone;
                        ViewHolderConfig.imgRunItTwice.Visibility = Android.Views.ViewStates.Gone;
                        ViewHolderConfig.imgBBJP.Visibility = Android.Views.ViewStates.Gone;
                        ViewHolderConfig.txtBlinds.Visibility = Android.Views.ViewStates.Visible;
                        ViewHolderConfig.txtBlindsSep.Visibility = Android.Views.ViewStates.Visible;

                        // STT games take their type from rv using substring matching, and show a
                        // prize instead of blinds. In both branches the first matching check wins,
                        // and if none matches the type label is not set here.
                        if (item.GameType.Trim().ToUpper() == "STT")
                        {
                            if (item.rv != null && item.rv.ToUpper().Contains(GlobalApp.Current.RING_OMAHA_HL))
                            {
                                ViewHolderConfig.txtGameType.Text = "Hi/Lo";
                            }
                            else if (item.rv != null && item.rv.ToUpper().Contains(GlobalApp.Current.RING_OMAHA))
                            {
                                ViewHolderConfig.txtGameType.Text = GlobalApp.Current.RING_OMAHA_TEXT;
                            }
                            else if (item.rv != null && item.rv.ToUpper().Contains(GlobalApp.Current.RING_HOLDEM))
                            {
                                ViewHolderConfig.txtGameType.Text = "NL Hold'em";
                            }
                            else if (item.rv != null && item.rv.ToUpper().Contains(GlobalApp.Current.RING_HOLDEMPP))
                            {
                                ViewHolderConfig.txtGameType.Text = "Hold'em++";
                            }
                            else if (item.rv != null && item.rv.ToUpper().Contains(GlobalApp.Current.RING_CP))
                            {
                                ViewHolderConfig.txtGameType.Text = "CP";
                            }
                            else if (item.rv != null && item.rv.ToUpper().Contains(GlobalApp.Current.RING_OMAHA_5))
                            {
                                ViewHolderConfig.txtGameType.Text = "5 Card PLO";
                            }

                            // A non-empty PrizeType adds a Ticket suffix. For example, Prize 500
                            // shows as "Prize: 500 Ticket", and as "Prize: 500" when PrizeType is
                            // empty.
                            if (string.IsNullOrEmpty(item.PrizeType))
                            {
                                ViewHolderConfig.txtBlinds.Text = string.Format("Prize: {0}", item.Prize);
                            }
                            else
                            {
                                ViewHolderConfig.txtBlinds.Text = string.Format("Prize: {0} Ticket", item.Prize);
                            }
                            // STT buy-in comes from buyInText, while other games use Fee.
                            ViewHolderConfig.txtBuyIn.Text = string.Format("Buy-In: {0}", item.buyInText);
                        }
                        else
                        {
                            // Other games match RingVariant after trimming and uppercasing, using
                            // exact equality. The five-card Omaha check alone uses Contains.
                            if (item.RingVariant != null && item.RingVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA_HL)
                            {
                                ViewHolderConfig.txtGameType.Text = "Hi/Lo";
                            }
                            else if (item.RingVariant != null && item.RingVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA)
                            {
                                ViewHolderConfig.txtGameType.Text = GlobalApp.Current.RING_OMAHA_TEXT;
                            }
                            else if (item.RingVariant != null && item.RingVariant.Trim().ToUpper() == GlobalApp.Current.RING_HOLDEM)
                            {
                                ViewHolderConfig.txtGameType.Text = "NL Hold'em";
                            }
                            else if (item.RingVariant != null && item.RingVariant.Trim().ToUpper() == GlobalApp.Current.RING_HOLDEMPP)
                            {
                                ViewHolderConfig.txtGameType.Text = "Hold'em++";
                            }
                            else if (item.RingVariant != null && item.RingVariant.Trim().ToUpper() == GlobalApp.Current.RING_CP)
                            {
                                ViewHolderConfig.txtGameType.Text = "CP";
                            }
                            else if (item.RingVariant != null && item.RingVariant.ToUpper().Contains(GlobalApp.Current.RING_OMAHA_5))
                            {
                                ViewHolderConfig.txtGameType.Text = "5 Card PLO";
                            }

                            ViewHolderConfig.txtBlinds.Text = string.Format("Blinds: {0}", item.Blinds);
                            ViewHolderConfig.txtBuyIn.Text = string.Format("Buy-In: {0}", item.Fee);
                        }

                        // Convert.ToBoolean accepts "true" or "false" in any casing. Any other
                        // non-empty text throws, and the outer catch then leaves the rest of the
                        // row unbound.
                        if (!string.IsNullOrEmpty(item.IS_ANONYNOUMS_TABLE) && Convert.ToBoolean(item.IS_ANONYNOUMS_TABLE))
                        {
                            ViewHolderConfig.imgAnonymous.Visibility = Android.Views.ViewStates.Visible;
                        }
                        // The run-it-twice icon shows when isMR reads "1" after trimming, or
                        // "true" in any casing.
                        if (item.isMR != null && !string.IsNullOrEmpty(item.isMR.ToString()))
                        {
                            if (item.isMR.ToString().Trim() == "1" || item.isMR.ToString().ToLower() == "true")
                            {
                                ViewHolderConfig.imgRunItTwice.Visibility = Android.Views.ViewStates.Visible;
                            }
                        }

                        ViewHolderConfig.txtRoomName.Text = item.Remarks;
                        ViewHolderConfig.txtTotalRoomPlayer.Text = item.UserCount.ToString();

                        // Alternates row backgrounds by position, so position 4 gets color_6b6b6b
                        // and position 3 gets color_969696. Status and joined checks below may
                        // replace this with colorlightgray.
                        if (position % 2 == 0)
                        {
                            view.SetBackgroundResource(Resource.Color.color_6b6b6b);

                        }
                        else
                        {
                            view.SetBackgroundResource(Resource.Color.color_969696);
                        }

                        // The play button's tag carries the room name for STT games and the Id as
                        // text for others. Click handling elsewhere can read it from there.
                        ViewHolderConfig.btnPlay.Tag = item.GameType.Trim().ToUpper() == "STT" ? item.roomname : item.Id.ToString();
                        ViewHolderConfig.btnPlaySprint.Tag = item.Id;
                        // The sprint button is always hidden here, although its tag is still set
                        // to the Id.
                        ViewHolderConfig.btnPlaySprint.Visibility = Android.Views.ViewStates.Gone;
                        ViewHolderConfig.btnPlay.Visibility = Android.Views.ViewStates.Visible;

                        // Restores enabled state, normal text colours and the solid player icon
                        // before the status styling. This undoes the greyed look a recycled ENDED
                        // row would otherwise keep.
                        ViewHolderConfig.btnPlay.Enabled = true;
                        ViewHolderConfig.txtRoomName.SetTextColor(Color.ParseColor("#4c4c4c"));
                        ViewHolderConfig.txtBlinds.SetTextColor(Color.ParseColor("#000000"));
                        ViewHolderConfig.txtBlindsSep.SetBackgroundResource(Resource.Color.colorgray);
                        ViewHolderConfig.txtBuyIn.SetTextColor(Color.ParseColor("#000000"));
                        ViewHolderConfig.txtGameType.SetTextColor(Color.ParseColor("#000000"));
                        ViewHolderConfig.txtTotalRoomPlayer.SetTextColor(Color.ParseColor("#000000"));
                        ViewHolderConfig.txtTotalRoomPlayer.SetCompoundDrawablesWithIntrinsicBounds(Resource.Drawable.player_solid, 0, 0, 0);

                        // STT button state follows Status, checked in order: ENDED, then
                        // Registering, then Running or full, then Playing, then any other status.
                        if (item.GameType.Trim().ToUpper() == "STT")
                        {
                            // An ended game gets a disabled Closed button, and every text, the
                            // separator and the player icon turn grey.
                            if (item.Status.Trim().ToUpper() == "ENDED")
                            {
                                ViewHolderConfig.btnPlay.Enabled = false;
                                ViewHolderConfig.btnPlay.Text = Utility.FirstCharToUpper("CLOSED".Trim().ToLower());
                                ViewHolderConfig.btnPlay.SetBackgroundResource(Resource.Drawable.button_bg_white_stt_closed);
                                ViewHolderConfig.btnPlay.SetTextColor(Color.ParseColor("#8c8c8c"));
                                ViewHolderConfig.txtRoomName.SetTextColor(Color.ParseColor("#8c8c8c"));
                                ViewHolderConfig.txtBlinds.SetTextColor(Color.ParseColor("#8c8c8c"));
                                ViewHolderConfig.txtBlindsSep.SetBackgroundResource(Resource.Color.colordisabledgray);
                                ViewHolderConfig.txtBuyIn.SetTextColor(Color.ParseColor("#8c8c8c"));
                                ViewHolderConfig.txtGameType.SetTextColor(Color.ParseColor("#8c8c8c"));
                                ViewHolderConfig.txtTotalRoomPlayer.SetTextColor(Color.ParseColor("#8c8c8c"));
                                ViewHolderConfig.txtTotalRoomPlayer.SetCompoundDrawablesWithIntrinsicBounds(Resource.Drawable.player_solid_gray, 0, 0, 0);
                            }
                            else if (item.Status.Trim().ToLower() == "Registering".ToLower())
                            {
                                // Registering is tested before the full-table check. A registering
                                // game whose UserCount equals MaxPlayers therefore still shows
                                // Register.
                                ViewHolderConfig.btnPlay.Text = Utility.FirstCharToUpper("REGISTER".Trim().ToLower());
                                ViewHolderConfig.btnPlay.SetBackgroundResource(Resource.Drawable.button_bg_white_stt);
                                ViewHolderConfig.btnPlay.SetTextColor(Color.ParseColor("#e41919"));
                            }
                            else if (item.Status.Trim().ToLower() == "Running".ToLower() || item.MaxPlayers == item.UserCount)
                            {
                                // Shown for a Running status, or for any status not matched above
                                // once UserCount equals MaxPlayers.
                                ViewHolderConfig.btnPlay.Text = Utility.FirstCharToUpper("Running");
                                ViewHolderConfig.btnPlay.SetBackgroundResource(Resource.Drawable.button_bg_white_stt_running);
                                ViewHolderConfig.btnPlay.SetTextColor(Color.ParseColor("#d28820"));
                            }
                            else if (item.Status.Trim().ToLower() == "Playing".ToLower())
                            {
                                // A Playing game also gets the light grey row background,
                                // replacing the alternating colour.
                                view.SetBackgroundResource(Resource.Color.colorlightgray);
                                ViewHolderConfig.btnPlay.Text = Utility.FirstCharToUpper("Playing".Trim().ToLower());
                                ViewHolderConfig.btnPlay.SetBackgroundResource(Resource.Drawable.button_bg_white_stt_playing);
                                ViewHolderConfig.btnPlay.SetTextColor(Color.ParseColor("#ffffff"));
                            }
                            else
                            {
                                // Any other status is shown as its own text, lowercased and passed
                                // through Utility.FirstCharToUpper.
                                ViewHolderConfig.btnPlay.Text = Utility.FirstCharToUpper(item.Status.Trim().ToLower());
                                // For these other statuses the row is highlighted when an entry in
                                // OpenGames has the same room name.
                                if (item != null && GlobalApp.Current.OpenGames != null && GlobalApp.Current.OpenGames.Count > 0 &&
                                    GlobalApp.Current.OpenGames.Exists(a => a.RoomName == item.roomname))
                                {
                                    view.SetBackgroundResource(Resource.Color.colorlightgray);
                                }
                            }
                        }
                        else
                        {
                            // Non-STT rows show the waiting label when the game's wls flag is set
                            // or an open game tab carries this game's Id as its Configid.
                            if ((item != null && item.wls) || (GlobalApp.Current.OpenGameTabs != null && GlobalApp.Current.OpenGameTabs.Count > 0 &&
                                GlobalApp.Current.OpenGameTabs.Exists(a => a.Configid == item.Id)))
                            {
                                // The waiting label uses the smaller font13 pixel size, while Play
                                // below restores font14. Setting the size in both branches keeps a
                                // recycled row from keeping the wrong size.
                                ViewHolderConfig.btnPlay.Text = "Waiting | X";
                                ViewHolderConfig.btnPlay.SetTextSize(Android.Util.ComplexUnitType.Px, font13);
                                ViewHolderConfig.btnPlay.SetBackgroundResource(Resource.Drawable.button_bg_white_play_strip);
                                ViewHolderConfig.btnPlay.SetTextColor(Color.ParseColor("#181818"));
                            }
                            else
                            {
                                ViewHolderConfig.btnPlay.Text = Utility.FirstCharToUpper("PLAY".Trim().ToLower());
                                ViewHolderConfig.btnPlay.SetTextSize(Android.Util.ComplexUnitType.Px, font14);
                                ViewHolderConfig.btnPlay.SetBackgroundResource(Resource.Drawable.button_bg_white_stt);
                                ViewHolderConfig.btnPlay.SetTextColor(Color.ParseColor("#e41919"));
                            }

                            // Runs after the waiting check, so a game listed in gameJoinedList
                            // always ends with the Play label in the playing style and a light
                            // grey background. The text size is not reset here, so a waiting row
                            // keeps font13.
                            if (item != null && GlobalApp.Current.gameJoinedList != null && GlobalApp.Current.gameJoinedList.Count > 0 &&
                                GlobalApp.Current.gameJoinedList.Exists(a => a == item.Id))
                            {
                                view.SetBackgroundResource(Resource.Color.colorlightgray);
                                ViewHolderConfig.btnPlay.Text = Utility.FirstCharToUpper("PLAY".Trim().ToLower());
                                ViewHolderConfig.btnPlay.SetBackgroundResource(Resource.Drawable.button_bg_white_stt_playing);
                                ViewHolderConfig.btnPlay.SetTextColor(Color.ParseColor("#ffffff"));
                            }
                        }

                        // Typefaces are applied on every bind with fixed styles, so every row
                        // looks the same whether its view is new or recycled.
                        ViewHolderConfig.txtGameType.SetTypeface(typefaceNunitoSemibold, Android.Graphics.TypefaceStyle.Bold);
                        ViewHolderConfig.txtRoomName.SetTypeface(typefaceNunito, Android.Graphics.TypefaceStyle.Normal);
                        ViewHolderConfig.txtTotalRoomPlayer.SetTypeface(typefaceNunito, Android.Graphics.TypefaceStyle.Normal);
                        ViewHolderConfig.txtBuyIn.SetTypeface(typefaceNunitoSemibold, Android.Graphics.TypefaceStyle.Normal);
                        ViewHolderConfig.txtBlinds.SetTypeface(typefaceNunitoSemibold, Android.Graphics.TypefaceStyle.Normal);
                        ViewHolderConfig.btnPlay.SetTypeface(typefaceNunitoSemibold, Android.Graphics.TypefaceStyle.Normal);

                        // The jackpot icon stays hidden, as reset above, when JACKPOT_ID is empty
                        // or "-1". Otherwise it becomes visible with an image chosen by the id.
                        if (!string.IsNullOrEmpty(item.JACKPOT_ID) && !item.JACKPOT_ID.Equals("-1"))
                        {
                            ViewHolderConfig.imgBBJP.Visibility = Android.Views.ViewStates.Visible;

                            if (item.JACKPOT_ID.Equals("1"))
                            {
                                ViewHolderConfig.imgBBJP.SetImageResource(Resource.Drawable.jackpot1);
                            }
                            else if (item.JACKPOT_ID.Equals("2"))
                            {
                                ViewHolderConfig.imgBBJP.SetImageResource(Resource.Drawable.jackpot2);
                            }
                            else
                            {
                                // Any JACKPOT_ID other than "1", "2" or "-1" uses the third
                                // jackpot image.
                                ViewHolderConfig.imgBBJP.SetImageResource(Resource.Drawable.jackpot3);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Errors while binding are only written to the console. The row is still returned
                // as far as it was filled before the failure.
                System.Console.WriteLine("ConfigRoomAdapter", ex);
            }

            // Always returns a view, even for a null item or an empty list, because the list view
            // needs one for every position it asks for.
            return view;
        }

        /// <summary>
        /// Forwards to the base adapter; SetValues depends on this to refresh the list.
        /// </summary>
        public override void NotifyDataSetChanged()
        {
            base.NotifyDataSetChanged();
        }

        /// <summary>
        /// Forwards disposal to the base adapter without releasing anything held by this class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
