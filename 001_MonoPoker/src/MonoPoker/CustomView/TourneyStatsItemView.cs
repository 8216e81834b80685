/*
 * A stat tile with an image and one of two text layouts. The linear layout is a block of head, sub
 * and value text; the table layout holds up to two head/value rows. Values come first from the
 * tourney_stat XML attributes and later from property setters. Setting HeadText or SubText
 * switches to the linear layout when a head text exists. Setting HeadText1 or HeadText2 switches
 * to the table when either row head exists. The value setters only update text in place, and
 * whichever layout was applied last stays visible.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace MonoPoker.CustomView
{
    public class TourneyStatsItemView : LinearLayout
    {
        public TextView HeadTV, HeadTV1, HeadTV2, SubTV, ValueTV, ValueTV1, ValueTV2;
        public ImageView image;
        public LinearLayout LinearTextLL;
        public TableLayout HorizontalTextRL;
        /// <summary>
        /// The backing values are the source of truth, and the Set*Strings methods copy them into
        /// the views each time a layout is applied again.
        /// </summary>
        private string _headText1, _headText2, _headText, _subText, _valueText1, _valueText2, _valueText;
        private Drawable _imageResourceId;


        public Drawable ImageResourceId
        {
            get
            {
                return _imageResourceId;
            }

            // Stores the drawable even when the image view does not exist, but shows it only when
            // the view is present.
            set
            {
                _imageResourceId = value;
                if (image != null)
                {
                    image.SetImageDrawable(value);
                }
            }
        }

        public string HeadText1
        {
            get
            {
                return _headText1;
            }

            set
            {
                _headText1 = value;
                SetHorizontalStrings();
            }
        }

        public string ValueText1
        {
            get
            {
                return _valueText1;
            }

            set
            {
                _valueText1 = value;
                if (ValueTV1 != null)
                {
                    ValueTV1.Text = value;
                }
            }
        }

        public string ValueText2
        {
            get
            {
                return _valueText2;
            }

            set
            {
                _valueText2 = value;
                if (ValueTV2 != null)
                {
                    ValueTV2.Text = value;
                }
            }
        }

        public string ValueText
        {
            get
            {
                return _valueText;
            }

            set
            {
                _valueText = value;
                if (ValueTV != null)
                {
                    ValueTV.Text = value;
                }
            }
        }

        public string HeadText2
        {
            get
            {
                return _headText2;
            }

            set
            {
                _headText2 = value;
                SetHorizontalStrings();
            }
        }

        public string HeadText
        {
            get
            {
                return _headText;
            }

            set
            {
                _headText = value;
                SetLinearStrings();
            }
        }

        public string SubText
        {
            get
            {
                return _subText;
            }

            set
            {
                _subText = value;
                SetLinearStrings();
            }
        }

        /// <summary>
        /// Creates no child views, so on an instance built this way only the value and image
        /// setters, which check for null, can be used.
        /// </summary>
        public TourneyStatsItemView(Context context) : base(context)
        {

        }


        public TourneyStatsItemView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // An exception anywhere in setup is printed and swallowed, and any view fields not yet
            // reached stay unassigned.
            try
            {
                TypedArray a = context.ObtainStyledAttributes(attrs, Resource.Styleable.tourney_stat, 0, 0);
                _headText1 = a.GetString(Resource.Styleable.tourney_stat_head_Text_value_1);
                _headText2 = a.GetString(Resource.Styleable.tourney_stat_head_Text_value_2);
                _headText = a.GetString(Resource.Styleable.tourney_stat_head_Text);
                _subText = a.GetString(Resource.Styleable.tourney_stat_sub_Text);
                _valueText1 = a.GetString(Resource.Styleable.tourney_stat_value_Text_value_1);
                _valueText2 = a.GetString(Resource.Styleable.tourney_stat_value_Text_value_2);
                _valueText = a.GetString(Resource.Styleable.tourney_stat_value_Text);
                _imageResourceId = a.GetDrawable(Resource.Styleable.tourney_stat_ImageResourceId);
                a.Recycle();
                this.Orientation = Android.Widget.Orientation.Vertical;
                SetGravity(GravityFlags.Center);
                var layoutInflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
                layoutInflater.Inflate(Resource.Layout.tourney_stats_item, this, true);
                LinearTextLL = FindViewById<LinearLayout>(Resource.Id.viewLinearText);
                HorizontalTextRL = FindViewById<TableLayout>(Resource.Id.rlRow);
                HeadTV1 = FindViewById<TextView>(Resource.Id.lblHorizontalText1);
                HeadTV2 = FindViewById<TextView>(Resource.Id.lblHorizontalText2);
                HeadTV = FindViewById<TextView>(Resource.Id.lblText1);
                SubTV = FindViewById<TextView>(Resource.Id.lblText2);
                ValueTV1 = FindViewById<TextView>(Resource.Id.lblRightTitle1);
                ValueTV2 = FindViewById<TextView>(Resource.Id.lblRightTitle2);
                ValueTV = FindViewById<TextView>(Resource.Id.lblRightTitle);
                image = FindViewById<ImageView>(Resource.Id.imgResource);
                // With no image attribute, the image view keeps whatever the layout defines.
                if (_imageResourceId != null)
                {
                    image.SetImageDrawable(_imageResourceId);
                }
                // The calls run in this order, so when XML sets both a head text and a row head,
                // the table layout is applied second and wins.
                SetLinearStrings();
                SetHorizontalStrings();
            } catch (Exception ex)
            {
                System.Console.WriteLine(ex.StackTrace);
            }
            
        }
        /// <summary>
        /// Does nothing when both row heads are empty, so it never hides the table by itself.
        /// </summary>
        private void SetHorizontalStrings()
        {
            // Example: head1 "Rank" with head2 empty shows the table and hides the linear block;
            // row 1 shows "Rank" with ValueText1 and row 2 is hidden.
            if (!string.IsNullOrEmpty(_headText1) || !string.IsNullOrEmpty(_headText2))
            {
                LinearTextLL.Visibility = ViewStates.Gone;
                HorizontalTextRL.Visibility = ViewStates.Visible;
                // All four views are made visible first, so a row hidden by an earlier call comes
                // back once its head is set.
                HeadTV2.Visibility = ViewStates.Visible;
                ValueTV2.Visibility = ViewStates.Visible;
                HeadTV1.Visibility = ViewStates.Visible;
                ValueTV1.Visibility = ViewStates.Visible;

                if (string.IsNullOrEmpty(_headText2))
                {
                    HeadTV2.Visibility = ViewStates.Gone;
                    ValueTV2.Visibility = ViewStates.Gone;
                }
                else
                {
                    HeadTV2.Text = _headText2;
                    ValueTV2.Text = _valueText2;
                }
                if (string.IsNullOrEmpty(_headText1))
                {
                    HeadTV1.Visibility = ViewStates.Gone;
                    ValueTV1.Visibility = ViewStates.Gone;
                }
                else
                {
                    HeadTV1.Text = _headText1;
                    ValueTV1.Text = _valueText1;
                }
            }
        }

        /// <summary>
        /// Acts only when a head text exists; an empty head leaves the current layout as it is.
        /// </summary>
        private void SetLinearStrings()
        {
            if (!string.IsNullOrEmpty(_headText))
            {
                LinearTextLL.Visibility = ViewStates.Visible;
                HorizontalTextRL.Visibility = ViewStates.Gone;
                SubTV.Visibility = ViewStates.Visible;
                HeadTV.Visibility = ViewStates.Visible;
                HeadTV.Text = _headText;
                ValueTV.Text = _valueText;
                // An empty sub text hides that line and leaves the head and value.
                if (string.IsNullOrEmpty(_subText))
                {
                    SubTV.Visibility = ViewStates.Gone;
                }
                else
                {
                    SubTV.Text = _subText;
                }
            }
        }
    }
}
