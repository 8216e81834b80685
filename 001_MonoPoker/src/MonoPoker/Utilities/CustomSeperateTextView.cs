/*
 * Draws each character of Text in bold yellow at a fixed horizontal pitch. The spacing
 * (1.4×FontSize per character) and the measured size (height FontSize+15) are the same as in
 * CustomRectangularTextBackGround, so the two views come out the same size for the same text and
 * size.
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
    public class CustomSeperateTextView : View
    {
        /// <summary>
        /// Public field: assigning it directly skips both the relayout and the redraw that SetText
        /// triggers.
        /// </summary>
        public string Text = "";
        private float FontSize = 30;
        private Paint fillPaint = new Paint(PaintFlags.AntiAlias);
        private Paint strokePaint = new Paint(PaintFlags.AntiAlias);
        public CustomSeperateTextView(Context context) : base(context)
        {
            Initialize();
        }

        public CustomSeperateTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize();
        }

        public CustomSeperateTextView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            Initialize();
        }

        private void Initialize()
        {
        }

        /// <summary>
        /// Also calls Invalidate, so new glyphs are drawn even when the measured size does not
        /// change.
        /// </summary>
        public void SetText(string Text, float fontSize, Typeface font = null)
        {
            if (fontSize <= 0F) return;
            this.Text = Text;
            this.FontSize = fontSize;
            RequestLayout();
            Invalidate();
        }

        private float cornerRadius = 5;
        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            var chars = Text.ToArray();
            cornerRadius = (2 * FontSize) / 10;
            // The first glyph starts a quarter of FontSize in, and its baseline sits 5 + 11/12 of
            // FontSize down. At size 30 that puts it at x=8.5, y=32.5, which falls inside the
            // first box the background view draws at the same size.
            float x = 1f + (FontSize / 4f);
            float y = (10 / 2F) + (11 * FontSize) / 12f;

            // A fresh Paint is built on every draw, with the text size and the bold default
            // typeface applied at draw time.
            Paint fillPaint1 = new Paint(PaintFlags.AntiAlias);
            fillPaint1.Color = Color.Yellow;
            fillPaint1.TextSize = FontSize;
            fillPaint1.SetTypeface(Typeface.Create(Typeface.Default, TypefaceStyle.Bold));
            foreach (var ch in chars)
            {
                canvas.DrawText(ch.ToString(), x, y, fillPaint1);
                // Same 1.4×FontSize step as the background view: 42 px per character at size 30.
                x += (7 * FontSize) / 5F;
            }
        }

        /// <summary>
        /// Measurement matches the background view exactly. Width is 1 + n×1.4×FontSize and height
        /// is FontSize+15, with the same Exactly and AtMost handling.
        /// </summary>
        protected override void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            float width = widthMeasureSpec;
            float height = heightMeasureSpec;

            var chars = Text.ToArray();

            float fontSize = FontSize / 4f;
            float offY = (11 * FontSize) / 12f;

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

            SetMeasuredDimension((int)width, (int)System.Math.Ceiling(height));
        }
    }
}
