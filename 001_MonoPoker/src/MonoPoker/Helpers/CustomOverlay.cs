/*
 * Dims the whole view with translucent black except for one rectangle, which stays clear so the
 * content beneath shows through. DispatchDraw draws any children, then builds a mask bitmap the
 * size of the view when needed and draws it on top. The mask is cached until Rect() or a new
 * layout sets it to null, so the next draw rebuilds it at the current size and with the current
 * rectangle.
 */
using Android.Annotation;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using System;

namespace MonoPoker.Helpers
{
    public class CustomOverlay : LinearLayout
    {
        /// <summary>
        /// Cached mask; null means the next DispatchDraw must rebuild it.
        /// </summary>
        private Bitmap bitmap;

        /// <summary>
        /// Area left uncovered, in the mask bitmap's own pixel coordinates.
        /// </summary>
        private Rect rect;

        public CustomOverlay(Context context, Rect rect) : base(context)
        {
            this.rect = rect;
        }

        public CustomOverlay(Context context, IAttributeSet attrs) :
            base(context, attrs)
        {
        }

        public CustomOverlay(Context context, IAttributeSet attrs, int defStyleAttr) :
            base(context, attrs, defStyleAttr)
        {
        }

        [TargetApi(Value = (int)(BuildVersionCodes.Lollipop))]
        public CustomOverlay(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) :
            base(context, attrs, defStyleAttr, defStyleRes)
        {
        }

        public void Rect(Rect values)
        {
            try
            {
                rect = values;

                if (bitmap != null)
                {
                    // Releases the old mask's pixel memory at once instead of waiting for the
                    // garbage collector.
                    bitmap.Recycle();
                    bitmap.Dispose();
                    bitmap = null;
                }

                System.GC.Collect();

                this.Invalidate();
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so callers never see them.
                System.Console.WriteLine("Exception Recreating Overlay:" + ex.Message);
            }
        }

        protected override void DispatchDraw(Canvas canvas)
        {
            base.DispatchDraw(canvas);

            if (bitmap == null)
            {
                bitmap = Bitmap.CreateBitmap(Width, Height, Bitmap.Config.Argb8888);
                createWindowFrame();
            }

            canvas.DrawBitmap(bitmap, 0, 0, null);
        }

        protected void createWindowFrame()
        {
            Canvas osCanvas = new Canvas(bitmap);

            RectF outerRectangle = new RectF(0, 0, Width, Height);

            Paint paint = new Paint(PaintFlags.AntiAlias);

            paint.Color = Color.ParseColor("#BF000000");

            osCanvas.DrawRect(outerRectangle, paint);

            paint.Color = Color.Transparent;

            // SrcOut with a transparent source clears every pixel it covers, cutting the window
            // out of the dark fill.
            paint.SetXfermode(new PorterDuffXfermode(PorterDuff.Mode.SrcOut));

            osCanvas.DrawRect(rect, paint);
        }

        public override bool IsInEditMode
        {
            get
            {
                return true;
            }
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            base.OnLayout(changed, l, t, r, b);

            // A new layout may change the size, so the mask is dropped and rebuilt at the new
            // Width and Height on the next draw.
            bitmap = null;
        }
    }
}
