/*
 * Fills the rows of a tournament table list. Each row shows a table's short name, its player
 * count, spectator count and latency, plus a Play or Watch label. The label and the text colour
 * depend on whether the current user's player id appears in that table's players list; the id is
 * read once from the global app state when the adapter is built. A matching row is drawn dark on
 * white with Play, and every other row is grey with Watch over alternating row colours. The raw
 * table identifier is stored on the label's Tag for whatever later reads that view.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace MonoPoker.Adapters
{
    public class MTTPopUpGRLAdapter : BaseAdapter<mtt.MttTable>
    {
        Android.App.Activity _CurrentContext;
        List<mtt.MttTable> _lstGameRoom;
        Typeface typeface;
        int font14;
        /// <summary>
        /// Starts at -1 and is overwritten in the constructor. Because it is read only once, a
        /// change of player id after construction is not seen by this adapter.
        /// </summary>
        int MyPlayerId = -1;

        public MTTPopUpGRLAdapter(Activity currentContext, List<mtt.MttTable> lstGameRoom)
        {
            _CurrentContext = currentContext;
            _lstGameRoom = lstGameRoom;
            typeface = Typeface.CreateFromAsset(_CurrentContext.ApplicationContext.Assets, "fonts/NunitoSans-Regular.ttf");
            MyPlayerId = Global.GlobalApp.Current.GetMyPlayerId;
            // Pixel size of the font_14A dimension. It is later applied with ComplexUnitType.Px,
            // so the resource's pixel value is used as it stands.
            font14 = _CurrentContext.Resources.GetDimensionPixelSize(Resource.Dimension.font_14A);
        }

        public override long GetItemId(int arg0)
        {
            return arg0;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var obj = _lstGameRoom[position];
            if (convertView == null)
                convertView = _CurrentContext.LayoutInflater.Inflate(Resource.Layout.MTTPopUpGameRoomCell, null);
            TextView txtTableName = (TextView)convertView.FindViewById(Resource.Id.txtTableName);
            TextView txtPlayer = (TextView)convertView.FindViewById(Resource.Id.txtPlayer);
            TextView txtSpectators = (TextView)convertView.FindViewById(Resource.Id.txtSpectators);
            TextView txtLatency = (TextView)convertView.FindViewById(Resource.Id.txtLatency);

            TextView btnPlayWatch = (TextView)convertView.FindViewById(Resource.Id.btnPlayWatch);
            txtTableName.SetTypeface(typeface, TypefaceStyle.Normal);
            txtPlayer.SetTypeface(typeface, TypefaceStyle.Normal);
            txtSpectators.SetTypeface(typeface, TypefaceStyle.Normal);
            txtLatency.SetTypeface(typeface, TypefaceStyle.Normal);
            btnPlayWatch.SetTypeface(typeface, TypefaceStyle.Normal);

            txtTableName.SetTextSize(ComplexUnitType.Px, font14);
            txtPlayer.SetTextSize(ComplexUnitType.Px, font14);
            txtSpectators.SetTextSize(ComplexUnitType.Px, font14);
            txtLatency.SetTextSize(ComplexUnitType.Px, font14);
            btnPlayWatch.SetTextSize(ComplexUnitType.Px, font14);




            // Check for Color
            if (position % 2 == 0)
            {
                // The alternating colour is set first; a row where the user is seated replaces it
                // with white further down.
                convertView.SetBackgroundResource(Resource.Color.BcPrizesEvenRow);
            }
            else
            {
                convertView.SetBackgroundResource(Resource.Color.BcPrizesOddRow);
            }

            // Expects tbl to contain '#'. The upper-cased string is split on '#' and the second
            // piece is shown, so "mtt#t1" becomes "MTT#T1" and then "T1". A name without '#' has
            // no second piece, and the index throws.
            txtTableName.SetText(obj.tbl.ToUpper().Split('#')[1].ToString(), TextView.BufferType.Normal);
            txtPlayer.SetText(obj.pl.ToString(), TextView.BufferType.Normal);
            txtSpectators.SetText(obj.st.ToString(), TextView.BufferType.Normal);
            txtLatency.SetText(obj.lt.ToString(), TextView.BufferType.Normal);

            // Check for Player/Watch
            btnPlayWatch.SetText(Html.FromHtml("Watch"), TextView.BufferType.Normal);
            // Watch and grey are the defaults, so a table with an empty players list keeps them
            // and never enters the loop.
            btnPlayWatch.SetTextColor(Color.ParseColor("#808080"));
            txtTableName.SetTextColor(Color.ParseColor("#808080"));
            txtPlayer.SetTextColor(Color.ParseColor("#808080"));
            txtSpectators.SetTextColor(Color.ParseColor("#808080"));
            txtLatency.SetTextColor(Color.ParseColor("#808080"));
            for (int i = 0; i < obj.players.Count; i++)
            {
                // Each entry is converted to a 64-bit integer and compared with the int player id.
                // The first match switches the row to Play and breaks out, so the else branch only
                // re-applies the defaults for entries checked before a match.
                if (MyPlayerId == Convert.ToInt64(obj.players[i]))
                {
                    btnPlayWatch.SetText(Html.FromHtml("Play"), TextView.BufferType.Normal);
                    btnPlayWatch.SetTextColor(Color.ParseColor("#181818"));
                    txtTableName.SetTextColor(Color.ParseColor("#181818"));
                    txtPlayer.SetTextColor(Color.ParseColor("#181818"));
                    txtSpectators.SetTextColor(Color.ParseColor("#181818"));
                    txtLatency.SetTextColor(Color.ParseColor("#181818"));
                    // This solid white replaces the alternating colour set above. Both are set on
                    // every call, so a recycled view does not stay white for a table the user is
                    // not at.
                    convertView.SetBackgroundColor(Color.ParseColor("#ffffff"));
                    break;                    
                }
                else
                {
                    btnPlayWatch.SetText(Html.FromHtml("Watch"), TextView.BufferType.Normal);
                    btnPlayWatch.SetTextColor(Color.ParseColor("#808080"));
                    txtTableName.SetTextColor(Color.ParseColor("#808080"));
                    txtPlayer.SetTextColor(Color.ParseColor("#808080"));
                    txtSpectators.SetTextColor(Color.ParseColor("#808080"));
                    txtLatency.SetTextColor(Color.ParseColor("#808080"));
                }
            }
            // Holds the unmodified tbl value, not the shortened name shown in the row.
            btnPlayWatch.Tag = obj.tbl;
            return convertView;
        }
        public override int Count
        {
            get
            {
                if (_lstGameRoom != null)
                {
                    // With no list, Count reports -1 rather than 0.
                    return _lstGameRoom.Count;
                }
                else
                    return -1;
            }
        }
        public override mtt.MttTable this[int position]
        {
            get
            {
                if (_lstGameRoom != null)
                {
                    return _lstGameRoom[position];
                }
                else
                    return null;
            }
        }

    }


}
