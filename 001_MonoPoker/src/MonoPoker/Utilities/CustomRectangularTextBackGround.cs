/*
 * Draws one rounded box per character of Text, black fill with a gray outline, in a left-to-right
 * row; the characters themselves are not drawn. SetText stores the text and size and requests
 * layout. OnMeasure sizes the view from the character count and FontSize, and OnDraw repeats the
 * same box geometry.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using System;
using System.Linq;

namespace MonoPoker.Utilities
{
    public class CustomRectangularTextBackGround : View
    {
        /// <summary>
        /// Public field: assigning it directly skips RequestLayout, so the measured width does not
        /// follow until something else triggers a layout.
        /// </summary>
        public string Text = "";
        private float FontSize = 30;
        private Paint fillPaint = new Paint(PaintFlags.AntiAlias);
        private Paint strokePaint = new Paint(PaintFlags.AntiAlias);
        public CustomRectangularTextBackGround(Context context) : base(context)
        {
            Initialize();
        }

        public CustomRectangularTextBackGround(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public CustomRectangularTextBackGround(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        private void Initialize()
        {
            fillPaint.SetStyle(Paint.Style.Fill);
            fillPaint.Color = Color.Black;

            strokePaint.SetStyle(Paint.Style.Stroke);
            strokePaint.Color = Color.Gray;
            // Uses the starting FontSize of 30, giving a 3 px outline. Later SetText calls do not
            // change it.
            strokePaint.StrokeWidth = FontSize / 10f;
        }

        /// <summary>
        /// A size of zero or less returns before anything is stored, so the previous text and size
        /// stay in place.
        /// </summary>
        public void SetText(string Text, float fontSize, Typeface font = null)
        {
            if (fontSize <= 0F) return;
            this.Text = Text;
            this.FontSize = fontSize;
            RequestLayout();
        }

        private float cornerRadius = 5;
        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            var chars = Text.ToArray();

            float strokeWidth = FontSize / 5f;
            // The corner radius is 0.4 of FontSize, for example 12 at size 30.
            cornerRadius = (4 * FontSize) / 10;
            float x = 1f;
            float y = (10 / 2F);

            foreach (var ch in chars)
            {
                // Each box is FontSize+4 wide. It runs from y=5 down to FontSize+10, so it is
                // FontSize+5 tall. The step of 1.4×FontSize leaves a gap of 0.4×FontSize−4. At
                // size 30 the step is 42 and the gap 8.
                var rect = new RectF(x, y, x + FontSize + 4, FontSize + 10);
                canvas.DrawRoundRect(rect, cornerRadius, cornerRadius, fillPaint);
                canvas.DrawRoundRect(rect, cornerRadius, cornerRadius, strokePaint);
                x += (7 * FontSize) / 5F;
            }
        }

        /// <summary>
        /// Width is the x reached after one step per character: 1 + n×1.4×FontSize, so 4 characters
        /// at size 30 give 169. Height is FontSize+15, or 45 at size 30. An Exactly width keeps the
        /// computed value, while an Exactly height takes the given size. AtMost caps either
        /// dimension.
        /// </summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            float width = widthMeasureSpec;
            float height = heightMeasureSpec;

            var chars = Text.ToArray();
            float x = 1f;
            float y = (10 / 2F);

            foreach (var ch in chars)
            {
                var rect = new RectF(x, y, x + FontSize + 4, FontSize + 10);
                x += (7 * FontSize) / 5F;
            }

            width = x;
            height = (10 / 2F) + FontSize + 10;
            MeasureSpecMode widthMode = View.MeasureSpec.GetMode(widthMeasureSpec);
            float widthSize = View.MeasureSpec.GetSize(widthMeasureSpec);

            MeasureSpecMode heightMode = View.MeasureSpec.GetMode(heightMeasureSpec);
            float heightSize = View.MeasureSpec.GetSize(heightMeasureSpec);

            if (widthMode == MeasureSpecMode.Exactly)
            {
                //Must be this size
            }
            else if (widthMode == MeasureSpecMode.AtMost)
            {
                // Can't be bigger than...
                width = System.Math.Min(width, widthSize);
            }

            if (heightMode == MeasureSpecMode.Exactly)
            {
                //Must be this size
                height = heightSize;
            }
            else if (heightMode == MeasureSpecMode.AtMost)
            {
                height = System.Math.Min(height, heightSize);
                //Can't be bigger than...
            }

            // Width is truncated to an int, while height is rounded up.
            SetMeasuredDimension((int)width, (int)System.Math.Ceiling(height));
        }
    }
}
