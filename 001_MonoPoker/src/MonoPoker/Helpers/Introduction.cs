/*
 * Runs a step-by-step guided tour inside a RelativeLayout. Each step darkens the screen except one
 * region through CustomOverlay, places explanatory text beside that region, and shows a Prev /
 * page counter / Next bar plus a Skip button. The constructor builds the controls once and reads
 * the "IsGuideShown" preference; StartIntroduce(list, parent) must then be called to fill the
 * parent and show page 0. The Prev and Next buttons and horizontal swipes on the overlay all go
 * through OnChange, which moves currentPageCount and calls MakeView to reposition the hole, the
 * text and the buttons. Skip or Done hides the parent, stores "IsGuideShown" as true and logs an
 * analytics event.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Preferences;
using Android.Util;
using Android.Views;
using Android.Widget;
using MonoPoker.Global;
using System;
using System.Collections.Generic;

namespace MonoPoker.Helpers
{
    public class Introduction
    {
        /// <summary>
        /// Activity used to create the views and to read resources and window metrics.
        /// </summary>
        Activity context;
        /// <summary>
        /// Snapshot of "IsGuideShown" taken at construction; later writes to the preference do not
        /// update it, so it selects the analytics category for this whole run.
        /// </summary>
        bool IsIndroChecked;
        LinearLayout ButtonView;
        /// <summary>
        /// Steps passed to StartIntroduce; MakeView indexes it directly, so it must hold at least
        /// totalPageCount entries.
        /// </summary>
        List<IndroductionModel> List;
        Button BtnOne, BtnTwo, SkipBtn;
        TextView DisplayView, BtnInfoText;
        ISharedPreferences prefs;
        ISharedPreferencesEditor editor;

        RelativeLayout.LayoutParams buttonViewLayoutParams = new RelativeLayout.LayoutParams(
             ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
        /// <summary>
        /// Shared parameters for the explanation text; MakeView overwrites TopMargin and LeftMargin
        /// per page, and a position with no case keeps the previous page's values.
        /// </summary>
        RelativeLayout.LayoutParams DisplayViewLP = new RelativeLayout.LayoutParams(
             ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
        /// <summary>
        /// Minimum horizontal travel in pixels between touch down and up for a swipe; down at 100
        /// and up at 300 gives 200, which counts as a right swipe.
        /// </summary>
        private static readonly int MIN_DISTANCE = 150;
        private CustomOverlay OverLay;
        private RelativeLayout ParentView;
        /// <summary>
        /// Zero-based index of the step on screen, kept within 0 to totalPageCount - 1.
        /// </summary>
        private int currentPageCount;
        private int totalPageCount;
        private int ScreenHeight, ScreenWidth;
        /// <summary>
        /// All controls are created here once and then reused on every page. Prev starts disabled
        /// because the tour opens on page 0.
        /// </summary>
        public Introduction(Activity context)
        {
            this.context = context;
            prefs = PreferenceManager.GetDefaultSharedPreferences(context);
            IsIndroChecked = prefs.GetBoolean("IsGuideShown", false);
            editor = prefs.Edit();
            ScreenHeight = context.Resources.DisplayMetrics.HeightPixels;
            ScreenWidth = context.Resources.DisplayMetrics.WidthPixels;

            ButtonView = new LinearLayout(context); ButtonView.SetGravity(GravityFlags.Center); DisplayView = new TextView(context);

            BtnOne = new Button(context);
            BtnOne.Text = "Prev";
            BtnOne.Click += BtnOneClicked;
            BtnOne.SetBackgroundResource(Resource.Drawable.DisabledButton);
            BtnOne.SetTypeface(null, Android.Graphics.TypefaceStyle.Bold);
            BtnOne.Enabled = false;

            BtnTwo = new Button(context);
            BtnTwo.Text = "Next";
            BtnTwo.Click += BtnTwoClicked;
            BtnTwo.SetBackgroundResource(Resource.Drawable.PrimaryButtonBackground);
            BtnTwo.SetTypeface(null, Android.Graphics.TypefaceStyle.Bold);

            SkipBtn = new Button(context);
            SkipBtn.Text = "  Skip  ";
            SkipBtn.SetTextColor(Color.White);
            SkipBtn.Click += BtnSkipClicked;
            // Half-transparent black background so Skip stays readable over the overlay.
            SkipBtn.SetBackgroundColor(Color.ParseColor("#80000000"));
            SkipBtn.SetTypeface(null, Android.Graphics.TypefaceStyle.BoldItalic);

            ButtonView.Orientation = Orientation.Horizontal;
            BtnInfoText = new TextView(context);
            BtnInfoText.Gravity = GravityFlags.Center;
            BtnInfoText.SetTypeface(null, Android.Graphics.TypefaceStyle.Bold);

            // The counter's width comes from a dimension resource, so the bar keeps its width as
            // the counter text changes.
            RelativeLayout.LayoutParams InfoLayoutParam = new RelativeLayout.LayoutParams(
                context.Resources.GetDimensionPixelSize(Resource.Dimension.Width),
                ViewGroup.LayoutParams.WrapContent);
            InfoLayoutParam.SetMargins(10, 30, 10, 30);
            BtnInfoText.LayoutParameters = InfoLayoutParam;

            RelativeLayout.LayoutParams btnOneLayoutParam = new RelativeLayout.LayoutParams(
                context.Resources.GetDimensionPixelSize(Resource.Dimension.Skiplayoutheight),
                context.Resources.GetDimensionPixelSize(Resource.Dimension.Skiplayoutwidth)
                );
            btnOneLayoutParam.SetMargins(10, 30, 10, 30);
            BtnOne.LayoutParameters = btnOneLayoutParam;

            RelativeLayout.LayoutParams btnTwoLayoutParam = new RelativeLayout.LayoutParams(
                context.Resources.GetDimensionPixelSize(Resource.Dimension.Skiplayoutheight),
                context.Resources.GetDimensionPixelSize(Resource.Dimension.Skiplayoutwidth)
                );
            btnTwoLayoutParam.SetMargins(10, 30, 10, 30);
            BtnTwo.LayoutParameters = btnTwoLayoutParam;

            ButtonView.AddView(BtnOne);
            ButtonView.AddView(BtnInfoText);
            ButtonView.AddView(BtnTwo);
            DisplayView.SetTypeface(null, Android.Graphics.TypefaceStyle.Bold);
            // GetDimensionPixelSize already returns pixels, so the size is applied in Px units to
            // avoid scaling it twice.
            DisplayView.SetTextSize(ComplexUnitType.Px, context.Resources.GetDimensionPixelSize(Resource.Dimension.Textsize));
            BtnTwo.SetTextSize(ComplexUnitType.Px, context.Resources.GetDimensionPixelSize(Resource.Dimension.TextSizenext));
            BtnOne.SetTextSize(ComplexUnitType.Px, context.Resources.GetDimensionPixelSize(Resource.Dimension.TextSizenext));
            BtnInfoText.SetTextSize(ComplexUnitType.Px, context.Resources.GetDimensionPixelSize(Resource.Dimension.TextSizenext));
            SkipBtn.SetTextSize(ComplexUnitType.Px, context.Resources.GetDimensionPixelSize(Resource.Dimension.TextSizenext));
        }

        /// <summary>
        /// Hides the whole parent, which removes both the overlay and the controls, and records
        /// that the guide has been seen.
        /// </summary>
        private void BtnSkipClicked(object sender, EventArgs e)
        {
            ParentView.Visibility = ViewStates.Gone;
            editor.PutBoolean("IsGuideShown", true);
            editor.Apply();
            // One-based page the user skipped from; skipping on index 2 logs "UISkip3".
            var a = currentPageCount + 1;
            // The category shows whether the guide had already been shown before this Introduction
            // was built.
            if (IsIndroChecked == true)
                GlobalApp.Current.RegisterGoogleAnalyticsEvent("UI Assistance Tour", "UISkip" + a, "UI Assistance Tour");

            if (IsIndroChecked == false)
                GlobalApp.Current.RegisterGoogleAnalyticsEvent("UI Assistance Default", "UISkip" + a, "UI Assistance Default");
        }

        private void BtnTwoClicked(object sender, EventArgs e)
        {

            // The Next button doubles as Done on the last page, so its current text decides
            // whether to advance or to close.
            if (!(BtnTwo.Text.ToLower().Equals("done")))
                OnChange(true);
            else
            {
                ParentView.Visibility = ViewStates.Gone;
                editor.PutBoolean("IsGuideShown", true);
                editor.Apply();

            }
            if (IsIndroChecked == true && BtnTwo.Text.ToLower().Equals("done"))
                GlobalApp.Current.RegisterGoogleAnalyticsEvent("UI Assistance Tour", "Done", "UI Assistance Tour");
            if (IsIndroChecked == false && BtnTwo.Text.ToLower().Equals("done"))
                GlobalApp.Current.RegisterGoogleAnalyticsEvent("UI Assistance Default", "Done", "UI Assistance Default");

        }

        private void BtnOneClicked(object sender, EventArgs e)
        {
            OnChange(false);
        }

        /// <summary>
        /// Moves one page only when the move stays within 0 to totalPageCount - 1, renders the new
        /// page and marks the guide as seen. The button states below are then recomputed from the
        /// resulting page even when no move happened.
        /// </summary>
        private void OnChange(bool next)
        {

            if (next && currentPageCount < totalPageCount - 1)
            {
                currentPageCount++;
                MakeView(currentPageCount);

                editor.PutBoolean("IsGuideShown", true);
                editor.Apply();
            }
            else if (!next && currentPageCount > 0)
            {
                currentPageCount--;
                MakeView(currentPageCount);

                editor.PutBoolean("IsGuideShown", true);
                editor.Apply();

            }


            // With 3 pages, Next from index 1 reaches index 2 here: Next becomes Done, Prev is
            // enabled and Skip is hidden. A one-page tour also takes this branch, because index 0
            // equals totalPageCount - 1.
            if (currentPageCount == totalPageCount - 1)
            {
                BtnTwo.Text = "Done";
                BtnOne.Text = "Prev";
                BtnOne.Enabled = true;
                SkipBtn.Visibility = ViewStates.Gone;
                BtnOne.SetBackgroundResource(Resource.Drawable.PrimaryButtonBackground);
            }
            else if (currentPageCount == 0)
            {
                BtnTwo.Text = "Next";
                BtnOne.Text = "Prev";
                BtnOne.Enabled = false;
                SkipBtn.Visibility = ViewStates.Visible;
                BtnOne.SetBackgroundResource(Resource.Drawable.DisabledButton);
            }
            else
            {
                BtnOne.Text = "Prev";
                BtnTwo.Text = "Next";
                BtnOne.Enabled = true;
                SkipBtn.Visibility = ViewStates.Visible;
                BtnOne.SetBackgroundResource(Resource.Drawable.PrimaryButtonBackground);
            }
        }

        /// <summary>
        /// Swiping right goes back a page; on page 0 it does nothing.
        /// </summary>
        public void OnRightSwipe()
        {
            if (currentPageCount > 0)
            { OnChange(false); }
        }

        /// <summary>
        /// Swiping left goes forward a page; on the last page it does nothing and does not close
        /// the tour.
        /// </summary>
        public void OnLeftSwipe()
        {
            if (currentPageCount < totalPageCount - 1)
            { OnChange(true); }
        }

        /// <summary>
        /// A null or empty list does nothing and leaves the parent untouched. The rectangle chosen
        /// here only creates the overlay; MakeView(0) below computes it again in full.
        /// </summary>
        public void StartIntroduce(List<IndroductionModel> list, RelativeLayout parentView)
        {
            this.List = list;
            this.ParentView = parentView;
            if (list != null && list.Count > 0)
            {
                totalPageCount = list.Count;
                View view = null;
                // For a merged step, only the first merged view gives this starting rectangle.
                if (list[0].MergedView)
                {
                    view = List[0].MergedViewList[0];
                }
                else
                {
                    view = List[0].HighlightedView;
                }

                Rect rect = null;
                if (List[0].RectCopy == null)
                {
                    rect = GetBound(view);

                }
                else
                {
                    rect = List[0].RectCopy;
                }
                OverLay = new CustomOverlay(context, rect);
                RelativeLayout.LayoutParams parenmtparam = new RelativeLayout.LayoutParams(
                        ViewGroup.LayoutParams.MatchParent,
                        ViewGroup.LayoutParams.MatchParent);
                OverLay.LayoutParameters = parenmtparam;
                // The parent is cleared first, and the order of AddView sets the drawing order:
                // the overlay at the bottom, then the button bar, Skip and the text above it.
                parentView.RemoveAllViews();
                parentView.AddView(OverLay);
                // Swipes are detected on the overlay because it fills the whole parent.
                OverLay.Touch += OverLay_Touch;
                // Added without its own parameters; MakeView assigns its position.
                parentView.AddView(ButtonView);
                RelativeLayout.LayoutParams skipButtonLP = new RelativeLayout.LayoutParams(
                        ViewGroup.LayoutParams.WrapContent,
                        ViewGroup.LayoutParams.WrapContent);
                skipButtonLP.AddRule(LayoutRules.AlignParentBottom);
                skipButtonLP.AddRule(LayoutRules.AlignParentRight);
                skipButtonLP.BottomMargin = 40;
                skipButtonLP.RightMargin = 30;
                // Skip is fixed at the bottom right with margins of 40 and 30 pixels.
                parentView.AddView(SkipBtn, skipButtonLP);
                parentView.AddView(DisplayView);
                MakeView(0);
            }
        }

        /// <summary>
        /// Works out the highlighted rectangle for the step: RectCopy wins if set, otherwise the
        /// merged views or the single highlighted view. It then updates the overlay, the text, the
        /// counter and the button colors, and positions the button bar and the text around that
        /// rectangle.
        /// </summary>
        private void MakeView(int index)
        {
            View view = null;
            Rect rect = new Rect();
            if (List[index].RectCopy == null)
            {

                // The first view sets the whole rectangle, and each later view only adds its
                // height (vertical) or width (horizontal). Views at 100..150 and 150..200 stacked
                // vertically give top 100 and bottom 200. Because sizes are added and positions
                // are not, the result covers the views only when they sit end to end.
                if (List[index].MergedView)
                {
                    int i = 0;
                    foreach (var v in List[index].MergedViewList)
                    {
                        Rect r1 = GetBound(v);

                        if (List[index].MergedViewVertically)
                        {
                            rect.Bottom = rect.Bottom + (r1.Bottom - r1.Top);
                        }
                        else
                        {
                            rect.Right = rect.Right + (r1.Right - r1.Left);
                        }
                        if (i == 0)
                        {
                            rect.Top = r1.Top;
                            rect.Left = r1.Left;
                            rect.Bottom = r1.Bottom;
                            rect.Right = r1.Right;
                        }
                        i++;
                    }

                }
                else
                {
                    view = List[index].HighlightedView;
                    rect = GetBound(view);
                }
            }
            else
            {
                rect = List[index].RectCopy;
            }

            // Passing the rectangle drops the overlay's cached mask, so the next draw cuts the new
            // hole.
            OverLay.Rect(rect);

            DisplayView.Text = List[index].DisplayText;
            DisplayView.SetTextColor(List[index].TextColor);
            // The page index is stored here, so StartIntroduce and OnChange both leave
            // currentPageCount matching the page on screen.
            currentPageCount = index;

            // Index 1 of 4 pages shows "2/4".
            BtnInfoText.Text = (currentPageCount + 1) + "/" + totalPageCount;
            BtnInfoText.SetTextColor(List[index].TextColor);
            BtnOne.SetTextColor(List[index].TextColor);
            BtnTwo.SetTextColor(List[index].TextColor);

            // This only switches to Done; OnChange sets the text back to Next when moving away
            // from the last page.
            if (index == List.Count - 1)
            {
                BtnTwo.Text = "Done";
            }
            // buttonViewLayoutParams is one shared instance reused on every page. Rules from the previous page are
            // removed before the new ones are added.
            buttonViewLayoutParams.RemoveRule(LayoutRules.CenterHorizontal);
            buttonViewLayoutParams.RemoveRule(LayoutRules.CenterVertical);
            buttonViewLayoutParams.RemoveRule(LayoutRules.AlignParentLeft);
            buttonViewLayoutParams.RemoveRule(LayoutRules.AlignParentRight);
            buttonViewLayoutParams.RemoveRule(LayoutRules.AlignParentBottom);
            buttonViewLayoutParams.RemoveRule(LayoutRules.AlignParentTop);
            // Margins are not reset between pages, so a margin set for an earlier page's position
            // stays on later pages.
            switch (List[index].ButtonPosition)
            {
                case TextPosition.Bottom:
                    // The pixel dimension is divided by density and the result is used as pixels;
                    // 48 px at density 2 gives a 24 px margin.
                    buttonViewLayoutParams.BottomMargin = (int)(context.Resources.GetDimensionPixelSize(Resource.Dimension.Skiplayoutright)
                        / context.Resources.DisplayMetrics.Density);
                    buttonViewLayoutParams.AddRule(LayoutRules.CenterHorizontal);
                    buttonViewLayoutParams.AddRule(LayoutRules.AlignParentBottom);
                    break;
                case TextPosition.Top:
                    buttonViewLayoutParams.TopMargin = (int)(context.Resources.GetDimensionPixelSize(Resource.Dimension.Skiplayoutright)
                        / context.Resources.DisplayMetrics.Density);
                    buttonViewLayoutParams.AddRule(LayoutRules.CenterHorizontal);
                    buttonViewLayoutParams.AddRule(LayoutRules.AlignParentTop);
                    break;
                case TextPosition.Right:
                    buttonViewLayoutParams.LeftMargin = (int)(context.Resources.GetDimensionPixelSize(Resource.Dimension.Skiplayoutright)
                        / context.Resources.DisplayMetrics.Density);
                    buttonViewLayoutParams.AddRule(LayoutRules.CenterVertical);
                    buttonViewLayoutParams.AddRule(LayoutRules.AlignParentRight);
                    break;
                case TextPosition.Left:
                    buttonViewLayoutParams.RightMargin = (int)(context.Resources.GetDimensionPixelSize(Resource.Dimension.Skiplayoutright)
                        / context.Resources.DisplayMetrics.Density);
                    buttonViewLayoutParams.AddRule(LayoutRules.CenterVertical);
                    buttonViewLayoutParams.AddRule(LayoutRules.AlignParentLeft);
                    break;
                // These positions and the default add no rules, so the bar falls to the parent's
                // top-left, keeping any margins left from earlier pages.
                case TextPosition.BottomLeft:
                    break;
                case TextPosition.BottomRight:
                    break;
                default:
                    break;
            }

            ButtonView.LayoutParameters = buttonViewLayoutParams;

            Rect bounds = new Rect();
            // Measures the text with the view's own paint to place it beside the rectangle;
            // DisplayText must not be null.
            DisplayView.Paint.GetTextBounds(List[index].DisplayText, 0, List[index].DisplayText.Length, bounds);
            float h = bounds.Height();
            var metrics = new DisplayMetrics();
            context.WindowManager.DefaultDisplay.GetMetrics(metrics);
            // The width is capped just under the screen width; text 1200 pixels wide on a
            // 1080-pixel screen counts as 1070.
            var w = bounds.Width() >= metrics.WidthPixels ? metrics.WidthPixels - 10 : bounds.Width();
            switch (List[index].Textposition)
            {
                case TextPosition.Top:
                    DisplayViewLP.TopMargin = rect.Top - 30;
                    // Centers the text over the rectangle: a rectangle spanning 200..400 with w
                    // 300 gives 200 - 50 = 150, so the text spans 150..450.
                    DisplayViewLP.LeftMargin = rect.Left - (w - (rect.Right - rect.Left)) / 2;
                    break;
                case TextPosition.TopLeft:
                    DisplayViewLP.TopMargin = rect.Top - 30;
                    DisplayViewLP.LeftMargin = rect.Left + 5;
                    break;
                case TextPosition.TopRight:
                    DisplayViewLP.TopMargin = rect.Top - 30;
                    DisplayViewLP.LeftMargin = rect.Right + 5;
                    break;
                case TextPosition.Bottom:
                    DisplayViewLP.TopMargin = rect.Bottom + 30;
                    DisplayViewLP.LeftMargin = rect.Left - (w - (rect.Right - rect.Left)) / 2;
                    break;
                case TextPosition.BottomLeft:
                    DisplayViewLP.TopMargin = rect.Bottom + 30;
                    DisplayViewLP.LeftMargin = rect.Left + 5;
                    break;
                case TextPosition.BottomRight:
                    DisplayViewLP.TopMargin = rect.Bottom + 30;
                    DisplayViewLP.LeftMargin = rect.Right + 5;
                    break;
                case TextPosition.Right:
                    // Centers the text vertically on the rectangle: a rectangle spanning 100..200
                    // with h 40 gives 100 + 30 = 130.
                    DisplayViewLP.TopMargin = rect.Top + (rect.Bottom - rect.Top - (int)h) / 2;
                    DisplayViewLP.LeftMargin = rect.Right + 10;
                    break;
                case TextPosition.Left:
                    DisplayViewLP.TopMargin = rect.Top + (rect.Bottom - rect.Top - (int)h) / 2;
                    // Ends the text 10 pixels left of the rectangle, so its left margin is the
                    // text width plus 10 less than rect.Left.
                    DisplayViewLP.LeftMargin = rect.Left - w - 10;
                    break;
                default:
                    break;
            }
            DisplayView.LayoutParameters = DisplayViewLP;
            DisplayView.Gravity = GravityFlags.Center;
            DisplayView.TextAlignment = TextAlignment.ViewStart;
        }

        public void StartIntroduce(IndroductionModel model, View parentView)
        {
            BtnInfoText.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Returns the view's bounds in window coordinates; a view at (20, 300) sized 100 by 50
        /// gives (20, 300, 120, 350). These values are then used as margins inside the parent, so
        /// placement lines up only when the parent starts at the window's top-left. A view not yet
        /// laid out has a width and height of 0.
        /// </summary>
        public Rect GetBound(View view)
        {
            Rect rect = new Rect();
            int[] location = new int[2];
            view.GetLocationInWindow(location);
            var height = view.Height;
            var width = view.Width;

            rect.Left = location[0];
            rect.Top = location[1];
            rect.Right = location[0] + width;
            rect.Bottom = location[1] + height;

            return rect;
        }

        /// <summary>
        /// Records X on touch down and compares it on release; only horizontal travel counts. Down
        /// at 400 and up at 200 gives 200, which is over MIN_DISTANCE, and since x2 &lt; x1 it is a
        /// left swipe that moves to the next page.
        /// </summary>
        private void OverLay_Touch(object sender, View.TouchEventArgs e)
        {
            var motionEvent = e.Event;
            switch (motionEvent.Action)
            {
                case MotionEventActions.Down:
                    x1 = motionEvent.GetX();
                    break;
                case MotionEventActions.Up:
                    x2 = motionEvent.GetX();
                    if (Math.Abs(x2 - x1) > MIN_DISTANCE)
                    {
                        if (x2 > x1)
                        {
                            OnRightSwipe();
                        }
                        else
                        {
                            OnLeftSwipe();
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// X positions of the last touch down and up, in overlay coordinates.
        /// </summary>
        float x1, x2;
    }

    /// <summary>
    /// One step of the tour, read by StartIntroduce and MakeView.
    /// </summary>
    public class IndroductionModel
    {
        public string DisplayText { get; set; }

        public string ButtontextOne { get; set; }

        public string Buttontexttwo { get; set; }

        /// <summary>
        /// Where the explanation text sits relative to the highlighted rectangle.
        /// </summary>
        public TextPosition Textposition { get; set; }

        /// <summary>
        /// Which parent edge the Prev/Next bar attaches to; only Top, Bottom, Left and Right add
        /// rules.
        /// </summary>
        public TextPosition ButtonPosition { get; set; }

        public View HighlightedView { get; set; }
        /// <summary>
        /// Applied to the text, the counter and both navigation buttons.
        /// </summary>
        public Color TextColor { get; set; }

        /// <summary>
        /// When true, MergedViewList is used instead of HighlightedView and must contain at least
        /// one view.
        /// </summary>
        public bool MergedView { get; set; }

        /// <summary>
        /// Chooses whether merged views extend the rectangle downward (true) or rightward (false).
        /// </summary>
        public bool MergedViewVertically { get; set; }

        public List<View> MergedViewList { get; set; }

        /// <summary>
        /// When set, used as the highlight as given, and the views are ignored.
        /// </summary>
        public Rect RectCopy { get; set; }
    }
}
