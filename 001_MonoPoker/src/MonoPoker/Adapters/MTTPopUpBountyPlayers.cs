/*
 * Binds a list of bounty entries to the rows of a popup list. Each row shows a serial number, the
 * player's name and the bounty on that player, in grey text over alternating row colours. The
 * Activity supplies the layout inflater and the font asset. The list passed to the constructor is
 * read in place on every call, so changes to it appear once the list is redrawn.
 */
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MonoPoker.Priridor.models;

namespace MonoPoker.Adapters
{
    public class MTTPopUpBountyPlayers : BaseAdapter<mtt.MttSpecificBountyPlayers>
    {
        Android.App.Activity _CurrentContext;
        List<mtt.MttSpecificBountyPlayers> _lstBountyPlayers;
        Typeface typefaceCalibri;

        public MTTPopUpBountyPlayers(Activity currentContext, List<mtt.MttSpecificBountyPlayers> lstBountyPlayers)
        {
            _CurrentContext = currentContext;
            _lstBountyPlayers = lstBountyPlayers;
            // The font is loaded once per adapter and shared by every row, rather than loaded on
            // each GetView call.
            typefaceCalibri = Typeface.CreateFromAsset(_CurrentContext.ApplicationContext.Assets, "fonts/NunitoSans-Regular.ttf");
        }

        public override long GetItemId(int arg0)
        {
            return arg0;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var obj = _lstBountyPlayers[position];
            // A recycled row is reused as it is, and every field below is set again on each call,
            // so no text or colour from an earlier item remains.
            if (convertView == null)
                convertView = _CurrentContext.LayoutInflater.Inflate(Resource.Layout.MTTPopUpBountyPlayersCell, null);
            TextView bountyPlayer = (TextView)convertView.FindViewById<TextView>(Resource.Id.BountyPlayer);
            TextView bountyAmount = (TextView)convertView.FindViewById<TextView>(Resource.Id.BountyAmount);
            TextView txtSerial = (TextView)convertView.FindViewById<TextView>(Resource.Id.txtSerial);

            bountyPlayer.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
            bountyAmount.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
            txtSerial.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);

            bountyPlayer.SetTextColor(Color.ParseColor("#808080"));
            bountyAmount.SetTextColor(Color.ParseColor("#808080"));
            txtSerial.SetTextColor(Color.ParseColor("#808080"));

            bountyPlayer.SetText(obj.playerName.ToString(), TextView.BufferType.Normal);
            bountyAmount.SetText(obj.bountyOnPlayer.ToString(), TextView.BufferType.Normal);
            // The serial number comes from the row position, not from the item, and counts from 1:
            // position 0 shows 1, position 4 shows 5.
            txtSerial.SetText((position + 1).ToString(), TextView.BufferType.Normal);

            // Check for Color
            if (position % 2 == 0)
            {
                // Even positions (0, 2, 4, …) get the even-row colour and odd positions get the
                // odd-row colour.
                convertView.SetBackgroundResource(Resource.Color.BcPrizesEvenRow);
            }
            else
            {
                convertView.SetBackgroundResource(Resource.Color.BcPrizesOddRow);
            }
            return convertView;
        }
        public override int Count
        {
            get
            {
                // With no list, Count reports -1 rather than 0.
                if (_lstBountyPlayers != null)
                {
                    return _lstBountyPlayers.Count;
                }
                else
                    return -1;
            }
        }
        public override mtt.MttSpecificBountyPlayers this[int position]
        {
            get
            {
                if (_lstBountyPlayers != null)
                {
                    return _lstBountyPlayers[position];
                }
                else
                    return null;
            }
        }

    }
}
