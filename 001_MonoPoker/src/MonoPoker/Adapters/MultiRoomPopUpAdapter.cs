/*
 * A list adapter for a pop-up where the user picks several rooms to join at once. Rows come from
 * GlobalApp.Current.listRoomNameGameType at construction, or from SetValues later. Each row shows
 * the game type and room name, plus a check box bound to MultiRoom.Selected. Ticking a box copies
 * the room into GlobalApp.Current.selectedJoinedRooms unless RoomJoinLimit has been reached, and
 * unticking removes it by RoomNameId. After every tap the Go-button callback is told whether any
 * room is selected.
 */
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Graphics;

using MonoPoker.Global;
using MonoPoker.Priridor.entities;
using MonoPoker.Utilities;
using System;

namespace MonoPoker.Adapters
{
    public class MultiRoomPopUpAdapter : BaseAdapter<MultiRoom>
    {
        /// <summary>
        /// Held by reference, so the Selected flags set by the click handler are written straight
        /// into the supplied list.
        /// </summary>
        List<MultiRoom> items;
        private Activity context;
        private Typeface typefaceAvanti;
        private Typeface typefacePaddingtonBold;
        /// <summary>
        /// Called after each check box tap: true when at least one room is selected, false when
        /// none is.
        /// </summary>
        private Action<bool> GobuttonAction;
        public MultiRoomPopUpAdapter(Activity context,Action<bool> GobuttonAction)
            : base()
        {
            this.context = context;
            // Both fonts are loaded once here and reused for every row.
            typefaceAvanti = Typeface.CreateFromAsset(context.Assets, "fonts/AvantiProB_0.otf");
            typefacePaddingtonBold = Typeface.CreateFromAsset(context.Assets, "fonts/Paddington_Bold_0.ttf");
            // The adapter starts on the global room list itself, not a copy, until SetValues
            // replaces it.
            items = GlobalApp.Current.listRoomNameGameType;
            this.GobuttonAction = GobuttonAction;
        }

        #region public void SetValues(List<MultiRoom> EntityList)

        public List<MultiRoom> GetRoomList()
        {
            return items;
        }
        /// <summary>
        /// Used to set values in new collection
        /// </summary>
        /// <param name="EntityList"></param>
        public void SetValues(List<MultiRoom> EntityList)
        {
            // Replaces the list and redraws; passing null makes Count report zero.
            items = EntityList;
            this.NotifyDataSetChanged();
        }
        #endregion

        #region public override MultiRoom this[int position]
        /// <summary>
        /// Gets the item by position and returns entity
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public override MultiRoom this[int position]
        {
            // A position within range returns the stored item, which may be null. With a non-null
            // list, an out-of-range, negative or empty-list position falls to the else branch,
            // where indexing throws ArgumentOutOfRangeException. A null list returns null.
            // Example: with 3 items, position 1 gives items[1] and position 5 throws.
            get
            {
                MultiRoom value = new MultiRoom();
                if (items != null && items.Count > 0 && position < items.Count)
                {
                    value = items[position] == null ? null : items[position];
                }
                else
                {
                    value = items == null ? null : items[position];
                }
                return value;
            }
        }
        #endregion

        #region public override int Count
        /// <summary>
        /// Provides count of availability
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
        #endregion

        #region public override long GetItemId(int position)
        /// <summary>
        /// Provides item id by position
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public override long GetItemId(int position)
        {

            // The id is the row position, so an item's id changes when the list changes.
            try
            {
                return position;
            }
            catch (System.Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "GetItemId in RoomsAdapter");
            }

            return position;
        }
        #endregion

        #region public override View GetView(int position, View convertView, ViewGroup parent)
        /// <summary>
        /// Creates a new view if needed and retuns whole view by each time.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="convertView"></param>
        /// <param name="parent"></param>
        /// <returns></returns>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A recycled row is reused when given. Otherwise the layout is inflated with a null
            // root, so its root layout attributes are not applied.
            View view = convertView;
            if (view == null)
            {
                view = context.LayoutInflater.Inflate(Resource.Layout.multiroom_gametableentity, null);
            }

            try
            {
                if (items != null)
                {

                    // Null entries leave the row as inflated or recycled.
                    MultiRoom item = items[position] == null ? null : items[position];
                    if (item != null)
                    {
                        //get reference of view items by id
                        MultiRoomRowViews.txtGameTypeMultiRoom = view.FindViewById<TextView>(Resource.Id.txtGameTypeMultiRoom);
                        MultiRoomRowViews.txtRoomNameMultiRoomPopup = view.FindViewById<TextView>(Resource.Id.txtRoomNameMultiRoomPopup);
                        MultiRoomRowViews.CheckBoxMultiroom = view.FindViewById<CheckBox>(Resource.Id.CheckBoxMultiroom);
                        // Removing before adding keeps exactly one handler per check box, even
                        // when a recycled row is bound again.
                        MultiRoomRowViews.CheckBoxMultiroom.Click -= CheckBoxMultiroom_Click;
                        MultiRoomRowViews.CheckBoxMultiroom.Click += CheckBoxMultiroom_Click;
                        // Setting Checked in code does not raise Click, so binding a row never
                        // changes the selection.
                        MultiRoomRowViews.CheckBoxMultiroom.Checked = item.Selected;
                        // The Tag carries the row position so the shared click handler knows which
                        // item was tapped. It is reset on every bind because rows are recycled.
                        MultiRoomRowViews.CheckBoxMultiroom.Tag = position;
                        MultiRoomRowViews.txtGameTypeMultiRoom.SetTypeface(typefacePaddingtonBold, TypefaceStyle.Normal);
                        MultiRoomRowViews.txtRoomNameMultiRoomPopup.SetTypeface(typefaceAvanti, TypefaceStyle.Normal);
                        MultiRoomRowViews.CheckBoxMultiroom.SetTypeface(typefacePaddingtonBold, TypefaceStyle.Normal);


                        MultiRoomRowViews.txtGameTypeMultiRoom.Text = item.GameType;
                        MultiRoomRowViews.txtRoomNameMultiRoomPopup.Text = item.roomname;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // A binding error is logged and the row is still returned, possibly still showing
                // values from a recycled view.
                LogManager.WriteToFile(LogManager.LogTags.JOIN_ROOM, ex, "MultiRoomPopUpAdapter");
            }

            return view;
        }
        /// <summary>
        /// When Click fires, the box has already toggled, so Checked is the new state. Selected is
        /// cleared first and set back only if the room is accepted. Example: with a limit of 10 and
        /// 10 rooms already chosen, ticking an eleventh shows the toast and leaves Selected false.
        /// </summary>
        void CheckBoxMultiroom_Click(object sender, System.EventArgs e)
        {
                var button = sender as CheckBox;
                int pos = (int)(sender as CheckBox).Tag;
                items[pos].Selected = false;
                if (button.Checked)
                {
                if (GlobalApp.Current.selectedJoinedRooms.Count >= GlobalApp.Current.RoomJoinLimit)
                {
                    Toast.MakeText(context, Resource.String.You_can_join_maximum_10_tables, ToastLength.Short).Show();
                }
                else
                {
                    items[pos].Selected = true;
                    // Only roomname, RoomNameId and IsTakeSeat are copied into a new MultiRoom, so
                    // the global entry is a separate object from the row item.
                    MultiRoom value = new MultiRoom();
                    value.roomname = items[pos].roomname;
                    value.RoomNameId = items[pos].RoomNameId;
                    value.IsTakeSeat = items[pos].IsTakeSeat;
                    GlobalApp.Current.selectedJoinedRooms.Add(value);
                }
            }
                else
                {
                    string roomid = items[pos].RoomNameId;
                    // Matches on RoomNameId because the stored entry is a separate copy; only the
                    // first match is removed.
                    MultiRoom item = GlobalApp.Current.selectedJoinedRooms.Where(x => x.RoomNameId == roomid).FirstOrDefault();
                    if (item != null)
                    {
                        GlobalApp.Current.selectedJoinedRooms.Remove(item);
                    }
                }
                if (GlobalApp.Current.selectedJoinedRooms.Count >0)
                {
                        GobuttonAction(true);
                }
                else
                {
                    GobuttonAction(false);
                }
                // The redraw reapplies each row's Checked from Selected, which is what unticks a
                // box refused at the limit.
                this.NotifyDataSetChanged();
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
    }
