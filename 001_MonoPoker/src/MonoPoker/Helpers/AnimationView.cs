/*
 * Draws a poker-chip bitmap on a transparent SurfaceView as a trail along a Bezier curve. The
 * trail first grows point by point and then shrinks from its oldest end. Drawing runs on a worker
 * thread started by RunAnim and stopped by PauseAnim. Work that touches views is posted through
 * the supplied Handler. On that Handler, PaddingAnimation switches a second view's margins between
 * its original and shaken values, and on its first call counts a TextView from numbers[0] to
 * numbers[1]. The RunAnim overload that takes a resource id also plays a sound, which StopPlayer
 * releases. When the trail is empty, OnComplete is raised on a thread-pool task and the drawing
 * thread ends.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Animation;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using MonoPoker.Utilities;

namespace MonoPoker.Helpers
{
    public class AnimationView : SurfaceView
    {
        public Action OnComplete;
        /// <summary>
        /// Only _e starts at (0,0); _s, _cp1 and _cp2 start null. So the curve ends at the top-left
        /// unless ep is set, and a null cp2 selects the quadratic form.
        /// </summary>
        private Android.Graphics.Point _s, _cp1, _cp2, _e = new Android.Graphics.Point(0, 0);
        /// <summary>
        /// Each setter also raises a flag so that Run keeps a caller-supplied point instead of
        /// computing its default.
        /// </summary>
        public Android.Graphics.Point cp1 { get { return _cp1; } set { _cp1 = value; cp1Set = true; } }
        public Android.Graphics.Point cp2 { get { return _cp2; } set { _cp2 = value; cp2Set = true; } }
        public Android.Graphics.Point sp { get { return _s; } set { _s = value; sSet = true; } }
        public Android.Graphics.Point ep { get { return _e; } set { _e = value; eSet = true; } }

        private Thread thread;
        private bool CanDraw;
        private Canvas canvas;
        private bool cp1Set, sSet, eSet, cp2Set;
        private ISurfaceHolder surfaceHolder;
        private static Bitmap chipBitmap;
        /// <summary>
        /// The number of curve points added per frame, each going into its own list. Run indexes
        /// speedSavedPoint by this value, and that array was sized from it during construction, so
        /// the two must match.
        /// </summary>
        public int speed = 1;
        /// <summary>
        /// number of dot in per frame
        /// </summary>
        public int densityPerFrame = 5;
        /// <summary>
        /// sleep time for each frame
        /// </summary>
        public int frameSleep = 20;
        /// <summary>
        /// One trail list per speed slot: the growth phase appends to it and the shrink phase
        /// removes its oldest entry each frame.
        /// </summary>
        private List<Point>[] speedSavedPoint;
        private int chipHeight;
        private int chipWidth;
        private Context context;
        private Handler handler;
        private View vibrateView;
        /// <summary>
        /// The plain fields keep vibrateView's original margins; the New fields hold the shaken
        /// margins read from dimension resources.
        /// </summary>
        private int padBottom, padBottomNew;
        private int padTop, padTopNew;
        private int padRight, padRightNew;
        private int padLeft, padLeftNew;
        private TextView textView;
        /// <summary>
        /// numbers[0] is the counter's start value and numbers[1] its end; PaddingAnimation reads
        /// both, so at least two entries are needed.
        /// </summary>
        private int[] numbers;
        private int WorkingHeight;
        private FrameLayout.LayoutParams lpVibratingView;
        /// <summary>
        /// A toggle shared by the origin-chip jitter in Run and the margin switch in
        /// PaddingAnimation.
        /// </summary>
        private bool evenodd;
        private Point atzero;
        private MediaPlayer player;
        private int MediaResourceId = -1;
        bool musicPlaying;
        /// <summary>
        /// Run sets this on every growth frame and PaddingAnimation clears it when it starts the
        /// counter. The counter therefore starts once, on the first shrink-phase margin update.
        /// </summary>
        bool firstCall = true;
        /// <summary>
        /// Casting vibrateView's LayoutParameters to FrameLayout.LayoutParams requires that view to
        /// sit in a FrameLayout. The top margin is the only one that keeps its original value when
        /// shaken.
        /// </summary>
        public AnimationView(Context context, int WorkingHeight, Handler handler, View vibrateView, TextView textView, int[] numbers)
            : base(context)
        {
            this.context = context;
            this.handler = handler;
            this.vibrateView = vibrateView;
            this.WorkingHeight = WorkingHeight;
            lpVibratingView = (FrameLayout.LayoutParams)vibrateView.LayoutParameters;
            padBottom = lpVibratingView.BottomMargin;
            padTop = lpVibratingView.TopMargin;
            padRight = lpVibratingView.RightMargin;
            padLeft = lpVibratingView.LeftMargin;
            padBottomNew = context.Resources.GetDimensionPixelSize(Resource.Dimension.vibrate_margin_bottom);
            padLeftNew = padRightNew = context.Resources.GetDimensionPixelSize(Resource.Dimension.vibrate_margin_right);
            padTopNew = padTop;
            this.textView = textView;
            this.numbers = numbers;
            this.init();
        }

        /// <summary>
        /// SetZOrderOnTop with a transparent format puts the surface above the window, and cleared
        /// pixels then show the views underneath.
        /// </summary>
        private void init()
        {
            surfaceHolder = this.Holder;
            SetZOrderOnTop(true);
            chipBitmap = BitmapFactory.DecodeResource(this.Resources, Resource.Mipmap.poker_chips);
            chipHeight = chipBitmap.Height;
            chipWidth = chipBitmap.Width;
            surfaceHolder.SetFormat(Format.Transparent);
            speedSavedPoint = new List<Point>[speed];
            for (int i = 0; i < speed; i++)
            {
                speedSavedPoint[i] = new List<Point>();
            }
        }

        /// <summary>
        /// With defaults (densityPerFrame 5, speed 1), the growth phase adds points at t = 0, 0.05
        /// … 0.95 over 20 frames. The shrink phase then removes one per frame for 20 more. At 20 ms
        /// per frame, that is roughly 0.8 s plus drawing time. t never reaches 1.
        /// </summary>
        public void Run()
        {
            int densityof100 = densityPerFrame;
            int l = 0;
            try
            {
                while (CanDraw)
                {
                    if (surfaceHolder.Surface.IsValid)
                    {
                        if (l < 100)
                        {
                            canvas = surfaceHolder.Surface.LockHardwareCanvas();
                            // Defaults are filled only on the first frame: the start point is
                            // bottom-right of the working area, offset by one chip, and cp1 is at
                            // a quarter of the width at WorkingHeight. atzero is the curve's t = 0
                            // point.
                            if (l == 0)
                            {
                                if (!sSet)
                                {
                                    _s = new Android.Graphics.Point(canvas.Width - chipWidth, WorkingHeight - chipHeight);
                                }
                                if (!cp1Set)
                                {
                                    cp1 = new Android.Graphics.Point(canvas.Width / 4, WorkingHeight);
                                }
                                atzero = CalculateBezierPoint(0, _s, _cp1, _cp2, _e);
                            }
                            // Clearing with PorterDuff Clear wipes the previous frame, so only the
                            // current trail stays visible.
                            canvas?.DrawColor(Color.Transparent, PorterDuff.Mode.Clear);
                            for (int i = 0; i < speed; i++)
                            {
                                Android.Graphics.Point p = CalculateBezierPoint(l / 100f, _s, _cp1, _cp2, _e);
                                speedSavedPoint[i].Add(p);
                                l += densityof100;
                            }
                            for (int i = 0; i < speedSavedPoint[0].Count; i++)
                            {
                                for (int r = 0; r < speed; r++)
                                {
                                    Android.Graphics.Point p = speedSavedPoint[r][i];
                                    canvas.DrawBitmap(chipBitmap, p.X, p.Y, null);
                                }
                                // Runs once per trail point, so within a frame the origin chip is
                                // drawn alternately at its start position and 20% of a chip width
                                // to the left, giving a jitter.
                                if (!evenodd)
                                {
                                    evenodd = true;
                                    canvas.DrawBitmap(chipBitmap, atzero.X, atzero.Y, null);
                                }
                                else
                                {
                                    evenodd = false;
                                    canvas.DrawBitmap(chipBitmap, atzero.X - (int)(chipWidth * .2), atzero.Y, null);
                                }
                            }
                            surfaceHolder.Surface.UnlockCanvasAndPost(canvas);
                            firstCall = true;
                        }
                        else
                        {
                            // l stays at or above 100 from here on, so every later frame takes
                            // this branch and shortens the trail by one point per list.
                            canvas = surfaceHolder.Surface.LockHardwareCanvas();
                            canvas?.DrawColor(Color.Transparent, PorterDuff.Mode.Clear);
                            for (int i = 0; i < speed; i++)
                            {
                                speedSavedPoint[i].RemoveAt(0);
                            }
                            for (int i = 0; i < speedSavedPoint[0].Count; i++)
                            {
                                for (int r = 0; r < speed; r++)
                                {
                                    Android.Graphics.Point p = speedSavedPoint[r][i];
                                    canvas.DrawBitmap(chipBitmap, p.X, p.Y, null);
                                }
                            }
                            surfaceHolder.Surface.UnlockCanvasAndPost(canvas);
                            // When the last point is gone, the sound is stopped and the margins
                            // restored. OnComplete is raised on a thread-pool task, not on the
                            // drawing thread or the UI thread, and the loop ends.
                            if (speedSavedPoint[0].Count == 0)
                            {
                                Thread.Sleep(frameSleep);
                                StopPlayer();
                                System.Threading.Tasks.Task.Run(() =>
                                {
                                    OnComplete?.Invoke();
                                });
                                break;
                            }
                            // View margins can only be changed on the UI thread, so the shake is
                            // posted to the Handler on every shrink frame.
                            handler.Post(() =>
                            {
                                PaddingAnimation(vibrateView, false);
                            });
                        }
                        Thread.Sleep(frameSleep);
                    }
                }
            }
            catch(Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "Exception animating:");
                StopPlayer();
            }
        }

        /// <summary>
        /// Acts only when a sound was started. Passing true restores the original margins, and the
        /// player is released only while musicPlaying is set, because the completion handler
        /// already releases a finished player.
        /// </summary>
        void StopPlayer()
        {
            if (player != null && handler != null)
            {
                handler.Post(() =>
                {
                    try
                    {
                        PaddingAnimation(vibrateView, true);
                        if (musicPlaying)
                        {
                            player.Release();
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "Player Release ex:" + ex.Message);
                    }
                });
            }
        }

        /// <summary>
        /// Clearing CanDraw lets the loop exit after its current frame. Join then blocks the caller
        /// until the drawing thread has ended, and retries if Join throws.
        /// </summary>
        public void PauseAnim()
        {
            CanDraw = false;
            StopPlayer();
            while (true)
            {
                try
                {
                    thread?.Join();
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "Thread pause ex:" + ex.Message);
                    continue;
                }
                break;
            }
            thread = null;
        }

        /// <summary>
        /// Each call starts a fresh thread; l is local to Run, so the curve restarts from t = 0.
        /// </summary>
        public void RunAnim()
        {
            CanDraw = true;
            thread = new Thread(Run);
            thread.Start();
        }

        /// <summary>
        /// The resource id is stored before number is called, since number reads it; the drawing
        /// thread is already running when the sound starts.
        /// </summary>
        public void RunAnim(int MediaResourceid)
        {

            MediaResourceId = MediaResourceid;
            CanDraw = true;
            thread = new Thread(Run);
            thread.Start();
            number(context);
        }
        /// <summary>
        /// Uses the cubic form when both control points are present, and otherwise the quadratic
        /// form with c1 only. Each term is truncated to int separately. Quadratic example: t = 0.5,
        /// s = (100,0), c1 = (0,100), e = (0,0) gives x = 0.25·100 = 25 and y = 0.5·100 = 50.
        /// </summary>
        Point CalculateBezierPoint(float t, Point s, Point c1, Point c2, Point e)
        {
            float u, tt, uu;
            if (c1 != null && c2 != null)
            {
                u = 1.0f - t;
                tt = t * t;
                uu = u * u;
                float uuu = uu * u;
                float ttt = tt * t;
                Point p = new Point((int)(s.X * uuu), (int)(s.Y * uuu));
                p.X += (int)(3f * uu * t * c1.X);
                p.Y += (int)(3f * uu * t * c1.Y);
                p.X += (int)(3f * u * tt * c2.X);
                p.Y += (int)(3f * u * tt * c2.Y);
                p.X += (int)(ttt * e.X);
                p.Y += (int)(ttt * e.Y);
                return p;
            }
            else
            {
                // Here u and uu hold the x and y results, not the 1−t powers used above.
                u = (1.0f - t) * (1.0f - t) * s.X + 2 * (1.0f - t) * t * c1.X + t * t * e.X;
                uu = (1.0f - t) * (1.0f - t) * s.Y + 2 * (1.0f - t) * t * c1.Y + t * t * e.Y;
                return new Point((int)u, (int)uu);
            }

        }
        /// <summary>
        /// Does nothing when no resource id was given. MediaPlayer.Create returns null when it
        /// cannot create a player, and the resulting exception is logged. On completion the player
        /// releases itself and clears musicPlaying.
        /// </summary>
        public void number(Context ctx)
        {
            if (MediaResourceId != -1)
            {
                try
                {
                    player = MediaPlayer.Create(ctx, MediaResourceId);
                    player.Start();
                    musicPlaying = true;
                    player.Completion += (sender, e) =>
                    {
                        MediaPlayer mp = sender as MediaPlayer;
                        musicPlaying = false;
                        mp.Release();
                    };
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "Exception playing mp3:"+ex.Message);
                }
            }
        }
        /// <summary>
        /// last = true always restores the original margins. Otherwise each call switches between
        /// the shaken and original margins using the shared evenodd toggle.
        /// </summary>
        private void PaddingAnimation(View view, bool last = false)
        {
            if (view == null)
                return;
            try
            {
                if (firstCall && textView != null && numbers != null)
                {
                    firstCall = false;
                    ValueAnimator animatortv = ValueAnimator.OfInt(numbers[0], numbers[1]);
                    // The counter lasts about twice the trail's frame time plus 200 ms. With
                    // defaults: (20 · (100 / 5) / 1) · 2 + 200 = 1000 ms. The division is integer,
                    // and a zero densityPerFrame throws into the catch.
                    animatortv.SetDuration((frameSleep * (100 / densityPerFrame) / speed) * 2 + 200);
                    animatortv.Update += (object sender, ValueAnimator.AnimatorUpdateEventArgs e) =>
                    {
                        textView.Text = animatortv.AnimatedValue + "";
                    };
                    animatortv.Start();
                }

                // The animated 0–5 value is never read: each update just applies the chosen
                // margins, so the margins jump rather than ease.
                ValueAnimator animator = ValueAnimator.OfInt(0, 5);
                animator.SetDuration(100);
                if (!evenodd && !last)
                {
                    evenodd = true;
                    animator.Update += (object sender, ValueAnimator.AnimatorUpdateEventArgs e) =>
                    {
                        lpVibratingView.SetMargins(padLeftNew, padTopNew, padRightNew, padBottomNew);
                        view.LayoutParameters = lpVibratingView;
                    };
                    animator.SetInterpolator(new DecelerateInterpolator(2.0f));
                    animator.Start();
                }
                else
                {
                    evenodd = false;
                    animator.Update += (object sender, ValueAnimator.AnimatorUpdateEventArgs e) =>
                    {
                        lpVibratingView.SetMargins(padLeft, padTop, padRight, padBottom);
                        view.LayoutParameters = lpVibratingView;
                    };
                    animator.SetInterpolator(new DecelerateInterpolator(2.0f));
                    animator.Start();

                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "PaddingAnimation:" + ex.Message);
            }
        }
        /// <summary>
        /// PauseAnim joins the drawing thread first, so no frame can draw the bitmap after it is
        /// recycled. Failures are logged instead of thrown.
        /// </summary>
        public void DisposeOff()
        {
            try
            {
                PauseAnim();
                chipBitmap.Recycle();
                chipBitmap = null;
                surfaceHolder = null;
                base.Dispose();
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "DisposeOff:" + ex.Message);
            }
        }
    }
}
