using System;
using Android.App;
using Android.Widget;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using Android.Support.V4.App;
using Android.Graphics;
using Android.Views.InputMethods;
using Android.Media;
using MonoPoker.Utilities;
using MonoPoker.Helpers;

namespace MonoPoker.Controllers.Popups
{
    public class SeatOptionPopup : PopupWindow
    {
        /// <summary>
        /// Guards creation and replacement of the shared instance in GetInstance.
        /// </summary>
        private static readonly object padlock = new object();
        private static SeatOptionPopup instance = null;
        /// <summary>
        /// Callbacks set by the owner. Each is invoked only when non-null; the Action&lt;int&gt;
        /// ones receive the Tag of the tapped item view.
        /// </summary>
        public Action BtnSitHereClick;
        public Action BtnElrorioRecognitionClick;
        public Action<int> BtnSendItemClick;
        public Action<int> BtnExpressionClick;
        public Action BtnNotesClick;

        /// <summary>
        /// Loaded once from the activity's application context and applied only to the Sit Here
        /// button.
        /// </summary>
        Typeface typefaceCalibri;
        /// <summary>
        /// Remembered so GetInstance can tell whether the cached popup belongs to the calling
        /// activity, and used to look up send-item drawables by name.
        /// </summary>
        Activity parentActivity;

        /// <summary>
        /// Sizes in pixels, read once in the constructor with Resources.GetDimension. The
        /// Initialize methods and GetLocation combine them into the popup's width and height.
        /// </summary>
        float mainLayoutPaddingTopBottom;
        float mainLayoutPaddingLeftRight;
        float optionsLayoutPaddingTopBottom;
        float optionsLayoutPaddingLeftright;
        float layoutTopBotomMargins;
        float sendItemLayoutHeightOtherOptionsHeightWidth;
        float bountySendItemLayouWidth;
        float bountyLayoutHeight;
        float otherOptionsMarginLeftRight;
        float imgArrowHeightWidth;
        float spacingInOwnLayout;
        float expressionLayoutWidth;
        float expressionLayoutHeight;
        float bountyExtraHeight;

        /// <summary>
        /// View references resolved from the inflated layout in the constructor; the "Own" ones
        /// belong to the own-seat section.
        /// </summary>
        Button btnSitHere, btnNotes, btnAddaRecognition, btnAddaRecognitionOwn;
        LinearLayout llBountyValue, llSeatOptions, llOthers;
        LinearLayout llOwn, llSeatOptionsOwn, llOwnBountyValue;
        TextView tvBountyValue, tvOwnBountyValue;
        RelativeLayout rlExpressions, rlSendItem;


        /// <summary>
        /// The three send-item images carry item numbers in their Tag, and the paging handlers
        /// rewrite those tags.
        /// </summary>
        ImageView btnSendItemLeft, btnSendItemMiddle, btnSendItemRight, btnNavLeft, btnNavRight;
        Button btnSentItemDisable;
        Button btnExpressionTopLeft, btnExpressionTopRight, btnExpressionBottomLeft, btnExpressionBottomRight, btnNavTop, btnNavBottom, btnExpressionDisable;
        ImageView imgArrow;


        #region Properties
        /// <summary>
        /// Because one instance is reused, these flags keep their last values between showings, so
        /// callers should set every relevant one before calling an Initialize method.
        /// </summary>
        public bool ShowBountyView { get; set; }
        public bool ShowSendItemView { get; set; }
        public bool IsSendItemEnable { get; set; }
        public bool ShowElrorioRecognition { get; set; }
        public bool ShowNotes { get; set; }
        public bool ShowSitHere { get; set; }
        /// <summary>
        /// Set by InitializeForOthers or InitializeForOwn, then enlarged by GetLocation to make
        /// room for the arrow.
        /// </summary>
        public float CustomViewHeight { get; set; }
        public float CustomViewWidth { get; set; }
        public bool Own { get; set; }

        public bool ShowExpressions { get; set; }
        public bool IsExpressionsEnable { get; set; }

        public int seatId { get; set; }
        public int PlayerId { get; set; }

        public string gameType { get; set; }

        /// <summary>
        /// Builds a new popup when none exists or the activity has changed. The replacement takes
        /// over the previous instance's bounty map so stored amounts survive the switch.
        /// </summary>
        public static SeatOptionPopup GetInstance(Activity mActivity)
        {
            // The lock makes concurrent first calls build one popup only; later calls return that
            // instance for the same activity, and a different activity gets a newly built popup.
            lock (padlock)
            {
                if (instance == null || instance.parentActivity != mActivity)
                {
                    SeatOptionPopup previous = instance;
                    instance = new SeatOptionPopup(mActivity);
                    if (previous != null)
                    {
                        instance.ProgressiveBountyAmountMap = previous.ProgressiveBountyAmountMap;
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Maps a player id to the bounty text shown for that player. This class only reads it in
        /// UpdateProgressiveBounty; GetInstance hands the same dictionary object on to a
        /// replacement instance.
        /// </summary>
        public System.Collections.Concurrent.ConcurrentDictionary<int, string> ProgressiveBountyAmountMap = new System.Collections.Concurrent.ConcurrentDictionary<int, string>();

        #endregion
        /// <summary>
        /// Private so instances come only from GetInstance. It inflates the layout, reads all
        /// dimensions and wires every click handler once, so re-initializing never adds handlers
        /// twice.
        /// </summary>
        private SeatOptionPopup(Activity mActivity)
        {
            // Width and height wrap the content; the computed CustomView sizes are used for
            // positioning only and are never assigned to these.
            Width = LinearLayout.LayoutParams.WrapContent;
            Height = LinearLayout.LayoutParams.WrapContent;

            // A non-focusable popup leaves keyboard focus with the activity window underneath.
            Focusable = false;
            // Removes default black background
            this.SetBackgroundDrawable(new BitmapDrawable());
            this.OutsideTouchable = true;

            this.ContentView = View.Inflate(mActivity, Resource.Layout.layout_seat_options_popup, null);

            this.typefaceCalibri = Utility.getCalibri(mActivity.ApplicationContext);
            this.parentActivity = mActivity;

            mainLayoutPaddingTopBottom = mActivity.Resources.GetDimension(Resource.Dimension.vertical_seperator_small);
            mainLayoutPaddingLeftRight = mActivity.Resources.GetDimension(Resource.Dimension.vertical_seperator_small_plus);

            // The own-layout spacing and the options padding share the same resource value.
            this.optionsLayoutPaddingTopBottom = this.spacingInOwnLayout = mActivity.Resources.GetDimension(Resource.Dimension.vertical_seperator_small_plus);
            this.optionsLayoutPaddingLeftright = mActivity.Resources.GetDimension(Resource.Dimension.vertical_seperator_small);
            this.layoutTopBotomMargins = mActivity.Resources.GetDimension(Resource.Dimension.vertical_seperator_small);
            this.sendItemLayoutHeightOtherOptionsHeightWidth = mActivity.Resources.GetDimension(Resource.Dimension.vertical_seperator_very_large_list);
            this.bountySendItemLayouWidth = mActivity.Resources.GetDimension(Resource.Dimension.horizontal_seperator_18);
            this.bountyLayoutHeight = mActivity.Resources.GetDimension(Resource.Dimension.button_width_screen_3);
            this.otherOptionsMarginLeftRight = mActivity.Resources.GetDimension(Resource.Dimension.vertical_seperator_small);
            this.imgArrowHeightWidth = mActivity.Resources.GetDimension(Resource.Dimension.horizontal_seperator_8);
            this.expressionLayoutWidth = mActivity.Resources.GetDimension(Resource.Dimension.horizontal_seperator_4);
            this.expressionLayoutHeight = mActivity.Resources.GetDimension(Resource.Dimension.button_width_screen_7);
            this.bountyExtraHeight = mActivity.Resources.GetDimension(Resource.Dimension.horizontal_seperator_8);


            llOthers = ContentView.FindViewById<LinearLayout>(Resource.Id.llOthers);
            btnSitHere = ContentView.FindViewById<Button>(Resource.Id.btnSitHere);
            btnNotes = ContentView.FindViewById<Button>(Resource.Id.btnNotes);
            btnAddaRecognition = ContentView.FindViewById<Button>(Resource.Id.BtnAddaRecognition);
            btnAddaRecognitionOwn = ContentView.FindViewById<Button>(Resource.Id.BtnAddaRecognitionOwn);
            llBountyValue = ContentView.FindViewById<LinearLayout>(Resource.Id.llBountyValue);
            tvBountyValue = ContentView.FindViewById<TextView>(Resource.Id.tvBountyValue);
            tvOwnBountyValue = ContentView.FindViewById<TextView>(Resource.Id.tvOwnBountyValue);
            llSeatOptions = ContentView.FindViewById<LinearLayout>(Resource.Id.llSeatOptions);
            llOwnBountyValue = ContentView.FindViewById<LinearLayout>(Resource.Id.llOwnBountyValue);
            llOwn = ContentView.FindViewById<LinearLayout>(Resource.Id.llOwn);
            llSeatOptionsOwn = ContentView.FindViewById<LinearLayout>(Resource.Id.llSeatOptionsOwn);

            rlExpressions = ContentView.FindViewById<RelativeLayout>(Resource.Id.rlExpressions);
            rlSendItem = ContentView.FindViewById<RelativeLayout>(Resource.Id.rlSendItem);

            // Both recognition buttons, in the others and the own sections, raise the same
            // callback.
            btnSitHere.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
            btnSitHere.Click += BtnSitHere_Click;
            btnAddaRecognition.Click += BtnAddaRecognition_Click;
            btnAddaRecognitionOwn.Click += BtnAddaRecognition_Click;



            btnSendItemLeft = ContentView.FindViewById<ImageView>(Resource.Id.btnSendItemLeft);
            btnSendItemMiddle = ContentView.FindViewById<ImageView>(Resource.Id.btnSendItemMiddle);
            btnSendItemRight = ContentView.FindViewById<ImageView>(Resource.Id.btnSendItemRight);
            btnSentItemDisable = ContentView.FindViewById<Button>(Resource.Id.btnSentItemDisable);
            btnNavLeft = ContentView.FindViewById<ImageView>(Resource.Id.btnNavLeft);
            btnNavRight = ContentView.FindViewById<ImageView>(Resource.Id.btnNavRight);

            btnSendItemLeft.Click += BtnSendItem_Click;
            btnSendItemMiddle.Click += BtnSendItem_Click;
            btnSendItemRight.Click += BtnSendItem_Click;
            btnNavLeft.Click += BtnSendItemNavLeft_Click;
            btnNavRight.Click += BtnSendItemNavRight_Click;

            btnExpressionTopLeft = ContentView.FindViewById<Button>(Resource.Id.btnExpressionTopLeft);
            btnExpressionTopRight = ContentView.FindViewById<Button>(Resource.Id.btnExpressionTopRight);
            btnExpressionBottomLeft = ContentView.FindViewById<Button>(Resource.Id.btnExpressionBottomLeft);
            btnExpressionBottomRight = ContentView.FindViewById<Button>(Resource.Id.btnExpressionBottomRight);
            btnExpressionDisable = ContentView.FindViewById<Button>(Resource.Id.btnExpressionDisable);
            btnNavTop = ContentView.FindViewById<Button>(Resource.Id.btnNavTop);
            btnNavBottom = ContentView.FindViewById<Button>(Resource.Id.btnNavBottom);

            btnExpressionTopLeft.Click += BtnExpression_Click;
            btnExpressionTopRight.Click += BtnExpression_Click;
            btnExpressionBottomLeft.Click += BtnExpression_Click;
            btnExpressionBottomRight.Click += BtnExpression_Click;
            btnNavTop.Click += BtnNavTop_Click;
            btnNavBottom.Click += BtnNavBottom_Click;
            btnNotes.Click += BtnNotes_Click;
        }

        //Other than own
        public void InitializeForOthers()
        {
            llOthers.Visibility = ViewStates.Visible;
            llOwn.Visibility = ViewStates.Gone;

            llBountyValue.Visibility = ViewStates.Visible;
            rlSendItem.Visibility = ViewStates.Visible;
            btnAddaRecognition.Visibility = ViewStates.Visible;
            btnNotes.Visibility = ViewStates.Visible;
            btnSitHere.Visibility = ViewStates.Visible;

            // Starts from the height with every row visible; each hidden row below subtracts its
            // own height plus its margins.
            CustomViewHeight = 6 * layoutTopBotomMargins +
                               2 * mainLayoutPaddingTopBottom +
                               2 * optionsLayoutPaddingTopBottom +
                               2 * sendItemLayoutHeightOtherOptionsHeightWidth + bountyLayoutHeight;

            // Counts the visible buttons among recognition, notes and sit here; the width formula
            // uses it.
            int buttonCount = 3;

            if (!ShowElrorioRecognition)
            {
                btnAddaRecognition.Visibility = ViewStates.Gone;
                buttonCount--;
            }
            if (!ShowNotes)
            {
                btnNotes.Visibility = ViewStates.Gone;
                buttonCount--;
            }
            if (!ShowSitHere)
            {
                btnSitHere.Visibility = ViewStates.Gone;
                buttonCount--;
            }

            // When Sit Here is the only option left, the bounty row is dropped too. This writes
            // the property, so it stays false on later showings until the caller sets it again.
            if (ShowBountyView && (!ShowNotes && !ShowSendItemView && !ShowElrorioRecognition && ShowSitHere))
            {
                ShowBountyView = false;
            }

            if (!ShowBountyView)
            {
                llBountyValue.Visibility = ViewStates.Gone;
                CustomViewHeight -= bountyLayoutHeight + 2 * layoutTopBotomMargins;
            }

            if (!ShowSendItemView)
            {
                rlSendItem.Visibility = ViewStates.Gone;
                CustomViewHeight -= sendItemLayoutHeightOtherOptionsHeightWidth + 2 * layoutTopBotomMargins;
            }

            // With all three buttons hidden, the whole options row and its padding go. Only the
            // send-item row and the bounty row can then remain.
            if (!ShowElrorioRecognition && !ShowNotes && !ShowSitHere)
            {
                llSeatOptions.Visibility = ViewStates.Gone;
                CustomViewHeight -= (sendItemLayoutHeightOtherOptionsHeightWidth + 2 * optionsLayoutPaddingTopBottom + 2 * layoutTopBotomMargins);
            }

            // A bounty or send-item row, or a full row of three buttons, fixes the width at the
            // bounty/send-item layout width plus padding. Otherwise the width fits the buttons:
            // for 2 buttons with padding 6, margins 4, side padding 4 and size 40 it is 12 + 16 +
            // 8 + 80 = 116.
            if (ShowBountyView || ShowSendItemView || buttonCount == 3)
            {
                CustomViewWidth = 2 * optionsLayoutPaddingTopBottom + bountySendItemLayouWidth;
            }
            else
            {
                CustomViewWidth = 2 * optionsLayoutPaddingTopBottom + buttonCount * 2 * otherOptionsMarginLeftRight + 2 * optionsLayoutPaddingLeftright + buttonCount * sendItemLayoutHeightOtherOptionsHeightWidth;
            }


            // Without the wider rows, the buttons become fixed squares with side margins, matching
            // the width formula in the else branch above. One LayoutParams object is shared by all
            // three buttons.
            if (!ShowBountyView && !ShowSendItemView)
            {
                LinearLayout.LayoutParams lp = new LinearLayout.LayoutParams((int)sendItemLayoutHeightOtherOptionsHeightWidth, (int)sendItemLayoutHeightOtherOptionsHeightWidth);
                lp.SetMargins((int)otherOptionsMarginLeftRight, 0, (int)otherOptionsMarginLeftRight, 0);

                btnAddaRecognition.LayoutParameters = lp;
                btnNotes.LayoutParameters = lp;
                btnSitHere.LayoutParameters = lp;
            }

            EnableDisbaleSendItem();
            // Setting the left tag to 4 and then running the left-paging handler shows the first
            // page. That handler computes 4 − 3 = 1, shows items 1 to 3 and disables left paging,
            // while the right arrow is reset to enabled just before.
            btnSendItemLeft.Tag = 4;

            btnNavRight.SetImageResource(Resource.Drawable.expressionright);
            btnNavRight.Enabled = true;
            btnNavLeft.PerformClick();
            // Run last so the bounty labels reflect the current PlayerId.
            UpdateProgressiveBounty();
        }

       

        /// <summary>
        /// Fills both bounty labels, for others and own, from the map entry of PlayerId. If the
        /// entry is missing or empty, the labels keep whatever text they had before. Tournament
        /// game types (MTT or STT, in any case) show the amount without the rupee sign; every other
        /// type prefixes ₹. Any exception is logged rather than thrown.
        /// </summary>
        public void UpdateProgressiveBounty() 
        {
            try
            {
                string progressiveBounty;
                ProgressiveBountyAmountMap.TryGetValue(PlayerId, out progressiveBounty);
                if (!string.IsNullOrEmpty(progressiveBounty))
                {
                    if (gameType.ToUpper() == "MTT" || gameType.ToUpper() == "STT")
                    {
                        tvBountyValue.Text = "Bounty Value - " + progressiveBounty.ToString().ToIndianFormat();
                        tvOwnBountyValue.Text = "Bounty Value - " + progressiveBounty.ToString().ToIndianFormat();
                    }
                    else
                    {
                        tvBountyValue.Text = "Bounty Value - ₹" + progressiveBounty.ToString().ToIndianFormat();
                        tvOwnBountyValue.Text = "Bounty Value - ₹" + progressiveBounty.ToString().ToIndianFormat();
                    }
                }
            }
            catch(Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.VIP, ex, "UpdateProgressiveBounty");
            }
        }
        /// <summary>
        /// Shows the own-seat section, with the recognition button beside a 2×2 expression grid and
        /// an optional bounty row. Example with spacing 6, button size 40 and expression width 80:
        /// the width is 5·6 + 40 + 80 = 150. Without recognition it is 150 − (40 + 18) = 92.
        /// </summary>
        public void InitializeForOwn()
        {
            llOthers.Visibility = ViewStates.Gone;
            llOwn.Visibility = ViewStates.Visible;
            // Resets to one line each time, because hiding recognition below switches the label to
            // two lines.
            tvOwnBountyValue.SetLines(1);

            llSeatOptionsOwn.Visibility = ViewStates.Visible;
            rlExpressions.Visibility = ViewStates.Visible;

            llOwnBountyValue.Visibility = ViewStates.Gone;

            // Height reserved for the bounty row; it grows by bountyExtraHeight when the label
            // wraps to two lines.
            float plusHeight = bountyLayoutHeight;

            CustomViewWidth = 5 * spacingInOwnLayout + sendItemLayoutHeightOtherOptionsHeightWidth + expressionLayoutWidth;
            if (ShowBountyView)
            {
                llOwnBountyValue.Visibility = ViewStates.Visible;
            }

            if (!ShowElrorioRecognition)
            {
                llSeatOptionsOwn.Visibility = ViewStates.Gone;
                CustomViewWidth -= (sendItemLayoutHeightOtherOptionsHeightWidth + 3 * spacingInOwnLayout);
                plusHeight += bountyExtraHeight;
                tvOwnBountyValue.SetLines(2);
            }

            // Without expressions the content is treated as square, so its height equals its width
            // plus the bounty block. The width shrinks by the grid column only when the bounty row
            // is also hidden, since the bounty row otherwise keeps that width.
            if (!ShowExpressions)
            {
                rlExpressions.Visibility = ViewStates.Gone;
                if (!ShowBountyView)
                {
                    CustomViewWidth -= (expressionLayoutWidth + spacingInOwnLayout);
                }
                CustomViewHeight = (CustomViewWidth) + (plusHeight + 2 * layoutTopBotomMargins);
            }
            else
            {
                //Expressions
                CustomViewHeight = expressionLayoutHeight + 2 * spacingInOwnLayout + (plusHeight + 2 * layoutTopBotomMargins);
                EnableDisbaleExpression();
            }

            // The bounty block was added to both height branches above, so it is removed here when
            // the bounty row is hidden.
            if (!ShowBountyView)
            {
                CustomViewHeight -= plusHeight + 2 * layoutTopBotomMargins;
            }
            UpdateProgressiveBounty();
            // Resets the expression grid to its first page of tags 1 to 4 every time the own view
            // is shown.
            btnNavTop.PerformClick();
        }

        /// <summary>
        /// Returns the popup's screen position through the ref parameters. It expects an Initialize
        /// method to have been called just before, because it adds the arrow size to
        /// CustomViewWidth and CustomViewHeight every time it runs. Left and Right seats put the
        /// popup beside the control and centre it vertically. Example: a control height of 100 and
        /// popup height of 160 give y = control y + (100 − 160) / 2 = control y − 30, using integer
        /// division.
        /// </summary>
        public void GetLocation(int[] controlXYLocation, int controlWidth, int controlHeight, Fragments.SeatPosition seatPosition, ref int popupXLocation, ref int popupYLocation)
        {
            // Index 0 is x and index 1 is y, in the same coordinate space as the returned
            // position.
            int controlXlocation = controlXYLocation[0];
            int controlYlocation = controlXYLocation[1];

            //reset visibility before set visibiltiy again
            if (imgArrow != null)
            {
                // Hides the arrow chosen on the previous call, since the seat side may differ this
                // time.
                imgArrow.Visibility = ViewStates.Invisible;
            }
            // Leave room for the arrow on each side
            CustomViewWidth += 2 * imgArrowHeightWidth;
            CustomViewHeight += 2 * imgArrowHeightWidth;

            switch (seatPosition)
            {
                case Fragments.SeatPosition.Left:
                    // The popup sits to the right of a left-hand seat, so its arrow is on its left
                    // edge.
                    popupXLocation = controlXlocation + controlWidth;
                    popupYLocation = controlYlocation + ((controlHeight - (int)CustomViewHeight) / 2);
                    imgArrow = ContentView.FindViewById<ImageView>(Resource.Id.btnLeftArrow);
                    break;
                case Fragments.SeatPosition.Top:
                    popupXLocation = controlXlocation + ((controlWidth - (int)CustomViewWidth) / 2);
                    popupYLocation = controlYlocation + controlHeight;
                    imgArrow = ContentView.FindViewById<ImageView>(Resource.Id.btnTopArrow);
                    break;
                case Fragments.SeatPosition.Right:
                    // For a right-hand seat the popup ends at the control's left edge.
                    popupXLocation = controlXlocation - (int)CustomViewWidth;
                    popupYLocation = controlYlocation + ((controlHeight - (int)CustomViewHeight) / 2);
                    imgArrow = ContentView.FindViewById<ImageView>(Resource.Id.btnRightArrow);
                    break;
                case Fragments.SeatPosition.Bottom:
                    popupXLocation = controlXlocation + ((controlWidth - (int)CustomViewWidth) / 2);
                    // For a bottom seat the popup's bottom edge meets the control's top.
                    popupYLocation = controlYlocation - ((int)CustomViewHeight);
                    imgArrow = ContentView.FindViewById<ImageView>(Resource.Id.btnBottomArrow);
                    break;
                default:
                    break;
            }

            imgArrow.Visibility = ViewStates.Visible;
        }

        private void BtnSitHere_Click(object sender, EventArgs e)
        {
            BtnSitHereClick?.Invoke();
        }

        private void BtnAddaRecognition_Click(object sender, EventArgs e)
        {
            BtnElrorioRecognitionClick?.Invoke();
        }

        /// <summary>
        /// Sends the tapped image's current Tag, which paging sets to the item number shown in it.
        /// </summary>
        private void BtnSendItem_Click(object sender, EventArgs e)
        {
            BtnSendItemClick?.Invoke(Convert.ToInt32((sender as ImageView).Tag));
        }

        /// <summary>
        /// Moves the send-item strip back by one page of three. Items are numbered from 1 and
        /// drawables are looked up by the name "senditem" plus the number, so pages start at 1, 4,
        /// 7, 10 and 13. Arriving at 1 disables left paging, and leaving the last page for 10
        /// re-enables right paging. Errors are logged and the strip keeps its state.
        /// </summary>
        private void BtnSendItemNavLeft_Click(object sender, EventArgs e)
        {
            try
            {
                // The current page's first item number comes from the left image's Tag, so the
                // tags are the only paging state.
                int previousTagId = Convert.ToInt32(btnSendItemLeft.Tag) - 3;
                // Set image
                btnSendItemLeft.SetImageResource(parentActivity.Resources.GetIdentifier("senditem" + previousTagId.ToString(), "drawable", parentActivity.PackageName));
                btnSendItemMiddle.SetImageResource(parentActivity.Resources.GetIdentifier("senditem" + (previousTagId + 1).ToString(), "drawable", parentActivity.PackageName));
                btnSendItemRight.SetImageResource(parentActivity.Resources.GetIdentifier("senditem" + (previousTagId + 2).ToString(), "drawable", parentActivity.PackageName));

                // Set tag
                btnSendItemLeft.Tag = previousTagId;
                btnSendItemMiddle.Tag = previousTagId + 1;
                btnSendItemRight.Tag = previousTagId + 2;

                // Set nav button state
                if (previousTagId == 1)
                {
                    btnNavLeft.SetImageResource(Resource.Drawable.expressionleftenable);
                    btnNavLeft.Enabled = false;
                }
                else if (previousTagId == 10)
                {
                    btnNavRight.SetImageResource(Resource.Drawable.expressionright);
                    btnNavRight.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.SEATOPTION_POPUP, ex, "BtnSendItemNavLeft_Click");
            }
        }

        /// <summary>
        /// Moves the strip forward by three. Leaving the first page (reaching 4) re-enables left
        /// paging, and reaching 13 disables right paging, so the last page shows items 13 to 15.
        /// </summary>
        private void BtnSendItemNavRight_Click(object sender, EventArgs e)
        {
            try
            {
                int nextTagId = Convert.ToInt32(btnSendItemLeft.Tag) + 3;
                // Set image
                btnSendItemLeft.SetImageResource(parentActivity.Resources.GetIdentifier("senditem" + nextTagId.ToString(), "drawable", parentActivity.PackageName));
                btnSendItemMiddle.SetImageResource(parentActivity.Resources.GetIdentifier("senditem" + (nextTagId + 1).ToString(), "drawable", parentActivity.PackageName));
                btnSendItemRight.SetImageResource(parentActivity.Resources.GetIdentifier("senditem" + (nextTagId + 2).ToString(), "drawable", parentActivity.PackageName));

                // Set tag
                btnSendItemLeft.Tag = nextTagId;
                btnSendItemMiddle.Tag = nextTagId + 1;
                btnSendItemRight.Tag = nextTagId + 2;

                // Set nav button state
                if (nextTagId == 4)
                {
                    btnNavLeft.SetImageResource(Resource.Drawable.expressionleft);
                    btnNavLeft.Enabled = true;
                }
                else if (nextTagId == 13)
                {
                    btnNavRight.SetImageResource(Resource.Drawable.expressionrightenable);
                    btnNavRight.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.SEATOPTION_POPUP, ex, "BtnSendItemNavRight_Click");
            }
        }

        /// <summary>
        /// Reads IsSendItemEnable when called. InitializeForOthers calls it, and callers can call
        /// it again after changing the flag without re-running the whole layout.
        /// </summary>
        public void EnableDisbaleSendItem()
        {
            if (IsSendItemEnable)
            {
                btnSentItemDisable.Visibility = ViewStates.Gone;
            }
            else
            {
                btnSentItemDisable.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// First expression page: assigns four drawables and expression ids 1 to 4, then disables
        /// the up button and enables the down button.
        /// </summary>
        private void BtnNavTop_Click(object sender, EventArgs e)
        {
            try
            {
                btnExpressionTopLeft.SetBackgroundResource(Resource.Drawable.ot);
                btnExpressionTopRight.SetBackgroundResource(Resource.Drawable.use_you);
                btnExpressionBottomLeft.SetBackgroundResource(Resource.Drawable.terrible);
                btnExpressionBottomRight.SetBackgroundResource(Resource.Drawable.awesome);

                btnExpressionTopLeft.Tag = 1;
                btnExpressionTopRight.Tag = 2;
                btnExpressionBottomLeft.Tag = 3;
                btnExpressionBottomRight.Tag = 4;

                btnNavTop.SetBackgroundResource(Resource.Drawable.expressionupenable);
                btnNavTop.Enabled = false;

                btnNavBottom.SetBackgroundResource(Resource.Drawable.expressiondown);
                btnNavBottom.Enabled = true;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.SEATOPTION_POPUP, ex, "BtnNavTop_Click");
            }
        }

        /// <summary>
        /// Second expression page with ids 5 to 8; the up and down button states are the reverse of
        /// the first page.
        /// </summary>
        private void BtnNavBottom_Click(object sender, EventArgs e)
        {
            try
            {
                btnExpressionTopLeft.SetBackgroundResource(Resource.Drawable.tongue);
                btnExpressionTopRight.SetBackgroundResource(Resource.Drawable.monkey);
                btnExpressionBottomLeft.SetBackgroundResource(Resource.Drawable.go_to_hell);
                btnExpressionBottomRight.SetBackgroundResource(Resource.Drawable.smile);

                btnExpressionTopLeft.Tag = 5;
                btnExpressionTopRight.Tag = 6;
                btnExpressionBottomLeft.Tag = 7;
                btnExpressionBottomRight.Tag = 8;

                btnNavTop.SetBackgroundResource(Resource.Drawable.expressionup);
                btnNavTop.Enabled = true;

                btnNavBottom.SetBackgroundResource(Resource.Drawable.expressiondownenable);
                btnNavBottom.Enabled = false;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.SEATOPTION_POPUP, ex, "BtnNavBottom_Click");
            }
        }

        private void BtnExpression_Click(object sender, EventArgs e)
        {
            // Forwards the expression id from the tapped button's Tag, which depends on the page
            // currently shown.
            BtnExpressionClick?.Invoke(Convert.ToInt32((sender as Button).Tag));
        }

        /// <summary>
        /// Called by InitializeForOwn only when expressions are shown. It applies
        /// IsExpressionsEnable as it stands at call time.
        /// </summary>
        public void EnableDisbaleExpression()
        {
            if (IsExpressionsEnable)
            {
                btnExpressionDisable.Visibility = ViewStates.Gone;
            }
            else
            {
                btnExpressionDisable.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Notes appears only in the other-player section.
        /// </summary>
        private void BtnNotes_Click(object sender, EventArgs e)
        {
            BtnNotesClick?.Invoke();
        }
    }
}
