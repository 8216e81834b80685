/*
 * Lists a tournament's registered players as rows of rank number and user name, and marks the
 * logged-in user's own row. Rows are reused through a holder kept in the view's Tag. Every bind
 * sets both colour and typeface style, so a reused row never keeps the other row's style. Any
 * exception during binding is logged, and the view is returned as it stands.
 */
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using MonoPoker.Utilities;
using mtt;
using System;
using System.Collections.Generic;

namespace MonoPoker.Adapters.Tourney
{
    public class TourneyRegisteredPlayerAdapter : BaseAdapter<MttRank>
    {
        Activity Context;
        List<MttRank> RegisteredPlayerList;
        Typeface typefaceCalibri;
        /// <summary>
        /// The current user's name, compared with each row's name; a null value is treated as empty
        /// in that comparison.
        /// </summary>
        string userName = string.Empty;

        public TourneyRegisteredPlayerAdapter(Activity activity, List<MttRank> playerList, string userName)
        {
            Context = activity;
            RegisteredPlayerList = playerList;
            this.userName = userName;
            // The typeface is loaded from the asset font once and shared by all rows.
            typefaceCalibri = Typeface.CreateFromAsset(Context.Assets, "fonts/AvantiProB_0.otf");
        }

        public override MttRank this[int position]
        {
            get
            {
                if (RegisteredPlayerList != null)
                    return RegisteredPlayerList[position];
                else
                    return null;

            }
        }

        public override int Count
        {
            get
            {
                if (RegisteredPlayerList != null)
                    return RegisteredPlayerList.Count;
                else
                    return -1;

            }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = convertView;
            RegisteredPlayerViewHolder holder = null;

            try
            {

                if (view != null)
                    holder = view.Tag as RegisteredPlayerViewHolder;

                if (holder == null)
                {
                    holder = new RegisteredPlayerViewHolder();
                    view = Context.LayoutInflater.Inflate(Resource.Layout
                        .lyt_userslist_item_view, null);
                    holder.SerialNo = view.FindViewById<TextView>(Resource.Id
                        .txt_serial_no);
                    holder.PlayerName = view.FindViewById<TextView>(Resource.Id
                        .txt_user_name);
                    view.Tag = holder;
                }

                string serialNo = RegisteredPlayerList[position].rnk.ToString();
                // The usr value is cast to object before ToString, so the ToString of its runtime
                // type supplies the name shown.
                string playerName =((object)RegisteredPlayerList[position].usr).ToString();

                holder.SerialNo.Text = serialNo;
                holder.PlayerName.Text = playerName;
                // The comparison uses the whole name and ignores case: "Abc" matches a userName of
                // "abc" but "abc12" does not. A null userName matches only an empty name.
                if (playerName.ToLower() != (userName ?? string.Empty).ToLower())
                {
                    holder.SerialNo.SetTextColor(Color.ParseColor("#000000"));
                    holder.PlayerName.SetTextColor(Color.ParseColor("#000000"));
                    holder.SerialNo.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                    holder.PlayerName.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                }
                else
                {
                    // The current user's row is drawn bold in grey #777575; every other row uses
                    // black text at normal weight.
                    holder.SerialNo.SetTextColor(Color.ParseColor("#777575"));
                    holder.PlayerName.SetTextColor(Color.ParseColor("#777575"));
                    holder.SerialNo.SetTypeface(typefaceCalibri,TypefaceStyle.Bold);
                    holder.PlayerName.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                }
            }

            catch (Exception ex)
            {
                // Errors are written to the lobby log rather than rethrown, so the list keeps
                // drawing other rows.
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "RoomsAdapter");
            }

            return view;
        }
    }

    /// <summary>
    /// Keeps a row's two labels so reused rows skip the layout search. It derives from
    /// Java.Lang.Object so it can be stored in Tag.
    /// </summary>
    public class RegisteredPlayerViewHolder : Java.Lang.Object
    {
        public TextView SerialNo { get; set; }
        public TextView PlayerName { get; set; }
    }
}
