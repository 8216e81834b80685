/*
 * Binds a list of Game objects to rows of an Android list, one room per row, for a lobby screen.
 * SetValues stores the list and asks the view to redraw. The list then reads Count and calls
 * GetView for each visible position. GetView fills or reuses a ListItemRooms row with the game
 * type, blinds, buy-in, player count, average stack, icons, fonts and a background. Besides the
 * adapter's own list, it reads shared settings from GlobalApp.Current: the ring-variant codes,
 * gameType and OpenGames. Any exception while filling a row is logged under the LOBBY tag, and the
 * row is returned as far as it was filled.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Java.Lang;
using MonoPoker.Global;
using MonoPoker.Priridor.entities;
using MonoPoker.Utilities;
using Android.Graphics;
using MonoPoker.Priridor.models;

namespace MonoPoker.Adapters
{
    public class RoomsAdapter : BaseAdapter<Game>
    {
        /// <summary>
        /// Holds no list until SetValues is called, so Count and GetView both check it for null.
        /// </summary>
        private List<Game> items;
        private Activity context;
        /// <summary>
        /// The three typefaces are loaded once in the constructor and reused for every row instead
        /// of being read from assets on each GetView.
        /// </summary>
        private Typeface typefaceNunito;
        private Typeface typefaceNunitoBold;
        private Typeface typefaceNunitoSemibold;
        /// <summary>
        /// The Activity supplies both the asset manager for the fonts and the LayoutInflater used
        /// in GetView.
        /// </summary>
        public RoomsAdapter(Activity context)
            : base()
        {
            this.context = context;

            typefaceNunito = Typeface.CreateFromAsset(context.Assets, "fonts/NunitoSans-Regular.ttf");
            typefaceNunitoBold = Typeface.CreateFromAsset(context.Assets, "fonts/NunitoSans-Bold.ttf");
            typefaceNunitoSemibold = Typeface.CreateFromAsset(context.Assets, "fonts/NunitoSans-SemiBold.ttf");
        }

        /// <summary>
        /// Returns the stored list itself, so changes made to it are not shown until
        /// NotifyDataSetChanged is called.
        /// </summary>
        public List<Game> GetRoomList() { return items; }

        /// <summary>
        /// Keeps the caller's list reference as it is, and a null list is allowed, giving Count 0.
        /// The redraw that follows makes the list query Count and GetView again.
        /// </summary>
        public void SetValues(List<Game> EntityList)
        {
            items = EntityList;
            NotifyDataSetChanged();
        }

        public override Game this[int position]
        {
            get
            {
                Game entity = new Game();

                // For a valid index on a non-empty list this returns the stored element, which may
                // be null. When the list is null, the else branch returns null.
                if (items != null && items.Count > 0 && position < items.Count)
                {
                    entity = items[position] ==null?null:items[position];
                }
                else
                {
                    entity = items == null ? null : items[position];
                }
                return entity;
            }
        }

        public override int Count
        {
            get
            {
                // A missing list counts as empty, so the list shows no rows before SetValues.
                if (items != null)
                {
                    return items.Count;
                }
                return 0;
            }
        }

        public override long GetItemId(int position)
        {
            try
            {
                // The item id is simply the position, so an id names a slot in the current list
                // rather than a particular game.
                return position;
            }
            catch (System.Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, "GetItemId in RoomsAdapter");
            }

            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView;

            // A recycled row keeps its old contents and settings, which is why the steps below
            // reset visibility before filling in new values.
            if (view == null) 
            {
                view = context.LayoutInflater.Inflate(Resource.Layout.ListItemRooms, null);
            }

            try
            {
                if (items != null)
                {
                    Game item = items[position] == null ? null : items[position];
                    if (item != null) 
                    {
                        // These lookups run on every call and overwrite the ViewHolder fields each
                        // time. Nothing is cached on the row itself.
                        ViewHolder.imgAnonymous = view.FindViewById<ImageView>(Resource.Id.imgAnonymous);
                        ViewHolder.imgRunItTwice = view.FindViewById<ImageView>(Resource.Id.imgRunItTwice);
                        ViewHolder.imgBBJP = view.FindViewById<ImageView>(Resource.Id.imgBBJP);
                        ViewHolder.txtRoomName = view.FindViewById<TextView>(Resource.Id.txtRoomName);
                        ViewHolder.txtGameType = view.FindViewById<TextView>(Resource.Id.txtGameType);
                        ViewHolder.txtBlinds = view.FindViewById<TextView>(Resource.Id.txtBlinds);
                        ViewHolder.txtBlindsSep = view.FindViewById<View>(Resource.Id.txtBlindsSep);
                        ViewHolder.txtBuyIn = view.FindViewById<TextView>(Resource.Id.txtBuyIn);
                        ViewHolder.txtTotalRoomPlayer = view.FindViewById<TextView>(Resource.Id.txtTotalRoomPlayer);
                        ViewHolder.txtAverageStack = view.FindViewById<TextView>(Resource.Id.txtAverageStack);

                        // Resets icons and blinds to their defaults so that a recycled row does
                        // not carry over state from the game it showed before.
                        ViewHolder.imgAnonymous.Visibility = ViewStates.Gone;
                        ViewHolder.imgRunItTwice.Visibility = ViewStates.Gone;
                        ViewHolder.imgBBJP.Visibility = ViewStates.Gone;
                        ViewHolder.txtBlinds.Visibility = ViewStates.Visible;
                        ViewHolder.txtBlindsSep.Visibility = ViewStates.Visible;

                        // The first matching variant wins. Each variant is compared trimmed and
                        // upper-cased, except the five-card check, which only tests containment.
                        // STT is checked only when no ring variant matched, and it also hides the
                        // blinds line.
                        if (item.RingVariant != null && item.RingVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA_HL) {
                            ViewHolder.txtGameType.Text = "Hi/Lo"; 
                        } else if (item.RingVariant != null && item.RingVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA) {
                            ViewHolder.txtGameType.Text = GlobalApp.Current.RING_OMAHA_TEXT; 
                        } else if (item.RingVariant != null && item.RingVariant.Trim().ToUpper() == GlobalApp.Current.RING_HOLDEM) { 
                            ViewHolder.txtGameType.Text = "NL Hold'em"; 
                        } else if (item.RingVariant != null && item.RingVariant.Trim().ToUpper() == GlobalApp.Current.RING_HOLDEMPP) { 
                            ViewHolder.txtGameType.Text = "Hold'em++"; 
                        } else if (item.RingVariant != null && item.RingVariant.Trim().ToUpper() == GlobalApp.Current.RING_CP) { 
                            ViewHolder.txtGameType.Text = "CP"; 
                        } else if (item.RingVariant != null && item.RingVariant.ToUpper().Contains(GlobalApp.Current.RING_OMAHA_5)) {
                            ViewHolder.txtGameType.Text = "5 Card PLO"; 
                        } else if (item.GameType.Trim().ToUpper() == "STT") {
                            ViewHolder.txtGameType.Text = "SNG";
                            ViewHolder.txtBlinds.Visibility = ViewStates.Gone;
                            ViewHolder.txtBlindsSep.Visibility = ViewStates.Gone;
                        }

                        ViewHolder.txtBlinds.Text = string.Format("Blinds: {0}", item.Blinds);

                        // Convert.ToBoolean accepts only "true" or "false" in any case. Other text
                        // throws, and the catch below logs it.
                        if (!string.IsNullOrEmpty(item.IS_ANONYNOUMS_TABLE) && System.Convert.ToBoolean(item.IS_ANONYNOUMS_TABLE)) {
                            ViewHolder.imgAnonymous.Visibility = ViewStates.Visible;
                        }

                        if (Utility.BooleanNullToFalse(item.isMR)) {
                            ViewHolder.imgRunItTwice.Visibility = ViewStates.Visible;
                        }

                        ViewHolder.txtRoomName.Text = item.Remarks;
                        ViewHolder.txtBuyIn.Text = string.Format("Buy-In: {0}", item.Fee);
                        // This plain count stays for SNG lists. Otherwise the branch below
                        // replaces it.
                        ViewHolder.txtTotalRoomPlayer.Text = item.UserCount.ToString();

                        // This decision uses the global gameType for the whole list, not the
                        // GameType of each item. For example, with UserCount 4 and MaxPlayers 9
                        // the row shows "4/9", or just "4" when antiBumHunting is set.
                        if (GlobalApp.Current.gameType != "SNG")
                        {
                            if (item.antiBumHunting)
                            {
                                ViewHolder.txtTotalRoomPlayer.Text = item.UserCount.ToString();
                            }
                            else
                            {
                                ViewHolder.txtTotalRoomPlayer.Text = item.UserCount.ToString() + "/" + item.MaxPlayers.ToString();

                            }

                            ViewHolder.txtAverageStack.Text = string.Format("Avg. Stack: {0}", item.avgStack);
                            ViewHolder.txtAverageStack.Visibility = ViewStates.Visible;
                        }
                        else
                        {
                            // Invisible rather than Gone, so the hidden stack line still takes up
                            // its space in the row layout.
                            ViewHolder.txtAverageStack.Visibility = ViewStates.Invisible;
                        }

                        // Rows alternate shades by index: position 0 is dark, 1 is light, 2 is
                        // dark again.
                        if (position % 2 == 0) {
                            view.SetBackgroundResource(Resource.Drawable.list_item_selector_dark_overlay);
                        } else {
                            view.SetBackgroundResource(Resource.Drawable.list_item_selector_light_overlay);
                        }

                        // Runs after the alternating shade so that a room already open, matched by
                        // name in OpenGames, always shows the selected background.
                        if (item !=null && GlobalApp.Current.OpenGames !=null && GlobalApp.Current.OpenGames.Count > 0 && GlobalApp.Current.OpenGames.Exists(openGame=>openGame.RoomName == item.roomname))
                        {
                            view.SetBackgroundResource(Resource.Drawable.rooms_selected_bg);
                        }

                        ViewHolder.txtGameType.SetTypeface(typefaceNunitoSemibold, Android.Graphics.TypefaceStyle.Normal);
                        ViewHolder.txtRoomName.SetTypeface(typefaceNunito, Android.Graphics.TypefaceStyle.Normal);
                        ViewHolder.txtTotalRoomPlayer.SetTypeface(typefaceNunito, Android.Graphics.TypefaceStyle.Normal);
                        ViewHolder.txtBuyIn.SetTypeface(typefaceNunitoSemibold, Android.Graphics.TypefaceStyle.Normal);
                        ViewHolder.txtBlinds.SetTypeface(typefaceNunitoSemibold, Android.Graphics.TypefaceStyle.Normal);
                        ViewHolder.txtAverageStack.SetTypeface(typefaceNunito, Android.Graphics.TypefaceStyle.Normal);

                        // An empty id or "-1" leaves the jackpot icon hidden. "1" picks the small
                        // ticket, "2" the medium one, and any other value, for example "3", the
                        // large one.
                        if (!string.IsNullOrEmpty(item.JACKPOT_ID) && !item.JACKPOT_ID.Equals("-1")) {
                            ViewHolder.imgBBJP.Visibility = ViewStates.Visible;

                            if (item.JACKPOT_ID.Equals("1")) {
                                ViewHolder.imgBBJP.SetImageResource(Resource.Drawable.small_jp_ticket);
                            } else if (item.JACKPOT_ID.Equals("2")) {
                                ViewHolder.imgBBJP.SetImageResource(Resource.Drawable.medium_jp_ticket);
                            } else {

                                ViewHolder.imgBBJP.SetImageResource(Resource.Drawable.large_jp_ticket);
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, "RoomsAdapter");
            }
            return view;

        }

        public override void NotifyDataSetChanged()
        {

            // Delegates entirely to the base adapter, which tells attached views to re-read Count
            // and rebind their rows.
            base.NotifyDataSetChanged();
        }

        protected override void Dispose(bool disposing)
        {
            // Adds nothing beyond the base disposal.
            base.Dispose(disposing);
        }
    }
}
