/*
 * Drives an expandable list of registered tournament players. Each group row shows rank, name,
 * chip count and, in bounty tournaments, a bounty count. A group has one child row holding its
 * bounty amount, but only when that amount is positive. The list view asks GroupCount and
 * GetChildrenCount for the shape of the list, then calls GetGroupView and GetChildView for each
 * visible row. Both kinds of row inflate the same cell layout, and the current user's row, found
 * by a case-insensitive match against the global username, is highlighted and bold.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using MonoPoker.Global;
using MonoPoker.Priridor.entity;
using MonoPoker.Priridor.models;

namespace MonoPoker.Adapters
{
    public class MTTPopUpPRAdapter:BaseExpandableListAdapter
    {
        Android.App.Activity _CurrentContext;
        List<PlayerRegisteredEntity> _lstPlayers;
        /// <summary>
        /// Read in GetGroupView to decide whether the bounty column is shown.
        /// </summary>
        TourneyLobbyModel _currentTourneyModel;
        Typeface typeface;
        int font14;
        TextView bountyAmount;

        public MTTPopUpPRAdapter(Activity currentContext, List<PlayerRegisteredEntity> lstPlayers, TourneyLobbyModel currentTourneyModel)
        {
            _CurrentContext = currentContext;
            _currentTourneyModel = currentTourneyModel;
            _lstPlayers = lstPlayers;
            typeface = Typeface.CreateFromAsset(_CurrentContext.ApplicationContext.Assets, "fonts/NunitoSans-Regular.ttf");
            font14 = _CurrentContext.Resources.GetDimensionPixelSize(Resource.Dimension.font_14A);
        }

        public override Java.Lang.Object GetChild(int groupPosition, int childPosition)
        {
            // childPosition is ignored because a group has at most one child; the value returned
            // is the group's bountyAmt.
            return _lstPlayers[groupPosition].bountyAmt;
        }

        public override long GetChildId(int groupPosition, int childPosition)
        {
            return childPosition;
        }

        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            var obj = _lstPlayers[groupPosition];
            if (convertView == null)
                convertView = _CurrentContext.LayoutInflater.Inflate(Resource.Layout.MTTPopUpPlayerRegisteredCell, null);

            // Invisible rather than Gone keeps the space of these three columns, so the child's
            // bounty figure stays in line with the group row's bounty column.
            convertView.FindViewById(Resource.Id.txtPlayerRank).Visibility = ViewStates.Invisible;
            convertView.FindViewById(Resource.Id.tvPlayerName).Visibility = ViewStates.Invisible;
            convertView.FindViewById(Resource.Id.tvPlayerChips).Visibility = ViewStates.Invisible;


            TextView txtBountyCount = (TextView)convertView.FindViewById(Resource.Id.txtBountyCount);
            txtBountyCount.SetTypeface(typeface, TypefaceStyle.Normal);
            txtBountyCount.SetTextSize(ComplexUnitType.Px, font14);
            // The child shows bountyAmt, while the same view in the group row shows bountycnt.
            txtBountyCount.Text = obj.bountyAmt.ToString();
            txtBountyCount.SetBackgroundColor(Color.ParseColor("#FFFFFF"));
            txtBountyCount.SetTextColor(Color.ParseColor("#808080"));
            return convertView;
        }

        public override int GetChildrenCount(int groupPosition)
        {
            // A zero or negative bounty amount gives no child, so expanding that group shows
            // nothing; any positive amount gives exactly one child.
            if(_lstPlayers[groupPosition].bountyAmt <=0)
            {
                return 0;
            }
            return 1;
        }

        public override Java.Lang.Object GetGroup(int groupPosition)
        {
            return _lstPlayers[groupPosition];
        }

        public override long GetGroupId(int groupPosition)
        {
            return groupPosition;
        }

        public override bool IsChildSelectable(int groupPosition, int childPosition)
        {
            // Child rows take no selection or clicks.
            return false;
        }

        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            var obj = _lstPlayers[groupPosition];
            if (convertView == null)
                convertView = _CurrentContext.LayoutInflater.Inflate(Resource.Layout.MTTPopUpPlayerRegisteredCell, null);

            if (groupPosition % 2 == 0)
            {
                convertView.SetBackgroundResource(Resource.Color.BcPrizesEvenRow);
            }
            else
            {
                convertView.SetBackgroundResource(Resource.Color.BcPrizesOddRow);
            }

            TextView txtPlayerRank = (TextView)convertView.FindViewById(Resource.Id.txtPlayerRank);
            TextView tvPlayerName = (TextView)convertView.FindViewById(Resource.Id.tvPlayerName);
            TextView tvPlayerChips = (TextView)convertView.FindViewById(Resource.Id.tvPlayerChips);
            TextView txtBountyCount = (TextView)convertView.FindViewById(Resource.Id.txtBountyCount);


            txtPlayerRank.SetTypeface(typeface, TypefaceStyle.Normal);
            tvPlayerName.SetTypeface(typeface, TypefaceStyle.Normal);
            tvPlayerChips.SetTypeface(typeface, TypefaceStyle.Normal);
            txtBountyCount.SetTypeface(typeface, TypefaceStyle.Normal);


            txtPlayerRank.SetTextSize(ComplexUnitType.Px, font14);
            tvPlayerName.SetTextSize(ComplexUnitType.Px, font14);
            tvPlayerChips.SetTextSize(ComplexUnitType.Px, font14);
            txtBountyCount.SetTextSize(ComplexUnitType.Px, font14);

            // The bounty column is hidden by default. It is shown only when MttInfo exists and its
            // Mttinfo marks a bounty tourney; with a null MttInfo it stays Gone.
            txtBountyCount.Visibility = ViewStates.Gone;
            if (_currentTourneyModel.MttInfo != null && _currentTourneyModel.MttInfo.Mttinfo.isBountyTourney)
            {
                txtBountyCount.Visibility = ViewStates.Visible;
            }

            //Check for Color
            if (obj.playername.ToString().ToLower()!= GlobalApp.Current.Username.ToLower())
            {
                // Rows of other players get grey text over the alternating colour set above.
                txtPlayerRank.SetTextColor(Color.ParseColor("#808080"));
                tvPlayerName.SetTextColor(Color.ParseColor("#808080"));
                tvPlayerChips.SetTextColor(Color.ParseColor("#808080"));
                txtBountyCount.SetTextColor(Color.ParseColor("#808080"));
            }
            else
            {
                // The user's own row gets the BcPrizes colour in place of the alternating one,
                // plus bold text. The Normal typeface set above on every call keeps a recycled row
                // from staying bold.
                convertView.SetBackgroundResource(Resource.Color.BcPrizes);
                txtPlayerRank.SetTextColor(Color.ParseColor("#181818"));
                tvPlayerName.SetTextColor(Color.ParseColor("#181818"));
                tvPlayerChips.SetTextColor(Color.ParseColor("#181818"));
                txtBountyCount.SetTextColor(Color.ParseColor("#181818"));
                txtPlayerRank.SetTypeface(typeface, TypefaceStyle.Bold);
                tvPlayerName.SetTypeface(typeface, TypefaceStyle.Bold);
                tvPlayerChips.SetTypeface(typeface, TypefaceStyle.Bold);
                txtBountyCount.SetTypeface(typeface, TypefaceStyle.Bold);
            }

            txtPlayerRank.SetText(obj.rank.ToString(), TextView.BufferType.Normal);
            tvPlayerName.SetText(obj.playername.ToString(), TextView.BufferType.Normal);
            tvPlayerChips.SetText(obj.chips.ToString(), TextView.BufferType.Normal);
            txtBountyCount.SetText(obj.bountycnt.ToString(), TextView.BufferType.Normal);
            if (obj.bountycnt > 0)
            {
                // A positive bounty count is underlined. PaintFlags is replaced rather than
                // combined, so a recycled row with a zero or negative count loses the underline.
                txtBountyCount.PaintFlags= PaintFlags.UnderlineText;
            }
            else
            {
                txtBountyCount.PaintFlags = PaintFlags.LinearText;
            }
            return convertView;
        }

        public override int GroupCount
        {
            get
            {
                if (_lstPlayers != null)
                {
                    // With no list, GroupCount reports -1 rather than 0.
                    return _lstPlayers.Count;
                }
                else
                    return -1;
            }
        }

        public override bool HasStableIds
        {
            get
            {
                // Ids are just positions, which shift when the list changes, so they are reported
                // as not stable.
                return false;
            }
        }
    }
}
