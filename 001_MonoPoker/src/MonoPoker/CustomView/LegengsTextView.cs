/*
 * A horizontal row with a colored swatch, a title and a value, set up from the legend_text_item
 * XML attributes. Its property setters keep it in sync: each stores its value and then applies all
 * three values to the child views again.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Content.Res;

namespace MonoPoker.CustomView
{
    public class LegengsTextView : LinearLayout
    {
        /// <summary>
        /// Only the attribute-set constructor assigns the child views. The single-argument
        /// constructor leaves them null, and any property setter then fails when SetView reaches
        /// them.
        /// </summary>
        public readonly TextView TitleTextV;
        public readonly TextView ValueTextV;
        public readonly View ColorView;
        private string _titleText;
        private string _valueText;
        private Color _valueColor;


        public string TitleText
        {
            get
            {
                return _titleText;
            }

            set
            {
                _titleText = value;
                SetView();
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
                SetView();
            }
        }

        public Color ValueColor
        {
            get
            {
                return _valueColor;
            }

            set
            {
                _valueColor = value;
                SetView();
            }
        }

        public LegengsTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Every attribute is read before Recycle, because the TypedArray cannot be used after
            // it.
            TypedArray a = context.ObtainStyledAttributes(attrs, Resource.Styleable.legend_text_item, 0, 0);
            _titleText = a.GetString(Resource.Styleable.legend_text_item_legend_TextLabel);
            _valueText = a.GetString(Resource.Styleable.legend_text_item_value_TextLabel);
            _valueColor = (Android.Graphics.Color)a.GetColor(Resource.Styleable.legend_text_item_value_color, Android.Resource.Color.Transparent);
            a.Recycle();
            this.Orientation = Android.Widget.Orientation.Horizontal;
            var layoutInflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            // Passing true attaches the inflated children to this layout, which is why
            // FindViewById below can find them.
            layoutInflater.Inflate(Resource.Layout.legend_text_item, this, true);
            TitleTextV = FindViewById<TextView>(Resource.Id.lblLegendText);
            TitleTextV.Text = _titleText;
            ValueTextV = FindViewById<TextView>(Resource.Id.lblRightTitle);
            ValueTextV.Text = _valueText;
            ColorView = FindViewById<View>(Resource.Id.viewLegendColor);
            ColorView.SetBackgroundColor(_valueColor);
        }

        public LegengsTextView(Context context) : base(context)
        {

        }

        private void SetView()
        {
            TitleTextV.Text = _titleText;
            ValueTextV.Text = _valueText;
            ColorView.SetBackgroundColor(_valueColor);
        }
    }
}
