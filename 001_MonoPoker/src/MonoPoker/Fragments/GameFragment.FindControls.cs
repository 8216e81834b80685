/*
 * Binds the views of the inflated table layout held in v to the fragment's fields, so the other
 * parts of this partial GameFragment class can later read and change the table screen through
 * them. One method does this in a fixed order. It looks up views, gives text views their Calibri,
 * Oswald or card typefaces, and sets starting visibility and keypad behavior from
 * CurrentViewModel.roomInfo. It then hooks the all-in seek bar to this fragment, re-registers
 * delegates, adjusts for aspect ratio and slides the name wrap view up. v, the typeface fields,
 * isTableFlag and isNewResolution must already hold their values when it is called.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V7.App;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Java.Lang;
using MonoPoker.Global;
using MonoPoker.Utilities;
using Square.Picasso;
using static Android.Widget.SeekBar;
using Random = System.Random;
using Exception = System.Exception;
using static MonoPoker.Global.GlobalApp;
using Android.Support.Design.Widget;
using static Android.Widget.AdapterView;
using Newtonsoft.Json;
using System.Linq;
using Android.Media;
using Java.Util;
using Newtonsoft.Json.Linq;
using Android.Support.V7.Widget;
using Android.Graphics.Drawables;
using Java.Security;
using Microsoft.AppCenter.Analytics;
using Android.Text;
using static Android.Support.V7.Widget.RecyclerView;
using CounterTextView;

namespace MonoPoker.Fragments
{
    public partial class GameFragment : Android.Support.V4.App.Fragment, IOnSeekBarChangeListener
    {
        /// <summary>
        /// Binds every table-screen control from the inflated view v, applies fonts, and sets
        /// initial visibility by room type. The room-dependent branches read
        /// CurrentViewModel.roomInfo, so the view model must be set before this runs. Any
        /// exception, including a missing view id, is logged and stops the rest
        /// of setup, leaving later fields unassigned.
        /// </summary>
        void FindControlsAndRegisterEvents()
        {
            // Every lookup and style call sits in this one try, so the order of the statements
            // below decides how much gets done. If an id is missing from the layout, FindViewById
            // returns null and the first member call on that null throws. Every statement after it
            // is then skipped, including the delegate registration near the end.
            try
            {
                #region BountyController

                // The bounty views are only bound here. This method gives them no typeface, text
                // or visibility, so they start however the layout declares them.
                layoutBountyCounter = v.FindViewById<LinearLayout>(Resource.Id.Linearlayout_Bounty_Counter);
                layoutBountyCount = v.FindViewById<LinearLayout>(Resource.Id.Linearlayout_Bounty_count);
                layoutBountyAmount = v.FindViewById<LinearLayout>(Resource.Id.Linearlayout_Bounty_amount);
                txtBountyCount = v.FindViewById<TextView>(Resource.Id.Textview_Bounty_Count);
                txtBountyAmount = v.FindViewById<TextView>(Resource.Id.Textview_Bounty_amount);

                #endregion

                //GAME AREA BG
                RLGameAreaBg = v.FindViewById<RelativeLayout>(Resource.Id.relativelayout_GameArea_BG);
                // Setting the background in code replaces any background the layout assigns to
                // this view.
                RLGameAreaBg.SetBackgroundResource(Resource.Drawable.AR_BG);

                txtRebuyTimerLeft = v.FindViewById<TextView>(Resource.Id.textview_Game_RebuyTimerLeft);
                // typefaceCalibri and the other typeface fields are read as they stand at this
                // point, so they must be loaded before this method runs for the text to get the
                // intended font.
                txtRebuyTimerLeft.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);

                txtAdminMsg = v.FindViewById<TextView>(Resource.Id.txtAdminMsg);
                txtAdminMsg.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);

                // The field is bound to the view whose id is txtAddShotClockMessage, so any code
                // writing to this field changes that view.
                txtFinalAddOnRunningOnAnotherTableMsg = v.FindViewById<TextView>(Resource.Id.txtAddShotClockMessage);
                txtFinalAddOnRunningOnAnotherTableMsg.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);

                //LAYOUT TOTAL POT & WRAPPER
                LLTotalPotOuter = v.FindViewById<LinearLayout>(Resource.Id.linearlayout_Game_totalPotOuter);
                // The two dealer images are bound with no typeface, image or visibility set here.
                imgDealerAnim = v.FindViewById<ImageView>(Resource.Id.img_Game_dealerAnim);
                imgDealerTop = v.FindViewById<ImageView>(Resource.Id.imgDealerTop);

                lblTotalPot = v.FindViewById<TextView>(Resource.Id.textview_Game_lblTotalPot);
                txtTotalPot = v.FindViewById<TextView>(Resource.Id.textview_Game_TotalPot);

                // Label and amount both use regular Calibri, not the bold weight given to the
                // action buttons further down.
                lblTotalPot.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);
                txtTotalPot.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);

                //DISCARDED CARD TIMER
                llGameDiscardedCard = v.FindViewById<LinearLayout>(Resource.Id.linearlayout_Game_DiscardedCard);
                // The discarded-card group has a face view, a small suit view and a big suit view.
                // The footer discard cards, board cards, multi-run cards and HP cards below share
                // this three-part pattern.
                rl_DiscardedCardBg = v.FindViewById<RelativeLayout>(Resource.Id.relativelayout_Game_DiscardedCardBg);

                txtLabelDiscardedCard = v.FindViewById<TextView>(Resource.Id.textview_Game_LabelDiscardedCard);
                txtDiscardedCardFace = v.FindViewById<TextView>(Resource.Id.textview_Game_DiscardedCardFace);
                txtDiscardedCardSuit = v.FindViewById<TextView>(Resource.Id.textview_Game_DiscardedCardSuit);
                txtDiscardedCardSuitBig = v.FindViewById<TextView>(Resource.Id.textview_Game_DiscardedCardSuitBig);
                txtDiscardTimer = v.FindViewById<TextView>(Resource.Id.textview_Game_DiscardedCardCountDown);
                RLDiscardTimerCircle = v.FindViewById<RelativeLayout>(Resource.Id.relativelayout_Game_DiscardedCardTimer);
                // pbPlayerTimerYellow is bound in this group but is neither styled nor shown here.
                pbPlayerTimerYellow = v.FindViewById<ProgressBar>(Resource.Id.progressbarPlayerTimerYellow);

                //Message and Button in next hand
                txtPostBBMessageInNextHand = v.FindViewById<TextView>(Resource.Id.txtPostBBMessageInNextHand);

                // In the discarded card the face takes typefaceOswald and both suit views take
                // typefaceCards at normal weight. The board and multi-run faces further down take
                // Calibri instead.
                txtLabelDiscardedCard.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtDiscardedCardFace.SetTypeface(typefaceOswald, TypefaceStyle.Bold);
                txtDiscardedCardSuit.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                txtDiscardedCardSuitBig.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                txtDiscardTimer.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtPostBBMessageInNextHand.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);

                //FOOTER OUTTER WRAPPER
                footerListViewModification = v.FindViewById<RelativeLayout>(Resource.Id.relativelayoutFooter_ListModification);
                // footerListViewModification and LLFooterGameWrap are bound without any visibility
                // change. Their starting state comes from the layout.
                LLFooterGameWrap = v.FindViewById<LinearLayout>(Resource.Id.linearlayout_Footer_GameWrap);

                //FOOTER
                footerBasicOuter = v.FindViewById<RelativeLayout>(Resource.Id.relativelayout_Footer_BasicOuter);
                footerBasic = v.FindViewById<LinearLayout>(Resource.Id.linearlayout_Footer_Basic);
                // The post-BB row and its container are bound here. chkPostBB inside that group is
                // styled and made clickable further down.
                llPostBB = v.FindViewById<LinearLayout>(Resource.Id.linearlayout_PostBB);

                llPostBBContainer = v.FindViewById<LinearLayout>(Resource.Id.ll_postBBContainer);

                footerSlider = v.FindViewById<LinearLayout>(Resource.Id.linearlayout_Footer_Silder);
                footeruserturn = v.FindViewById<LinearLayout>(Resource.Id.linearlayout_Footer_UserTurn);
                btnClose = v.FindViewById<Button>(Resource.Id.button_Footer_Close);
                btnPlay = v.FindViewById<Button>(Resource.Id.button_Footer_Play);
                llMuckTeaseButton = v.FindViewById<LinearLayout>(Resource.Id.llMuckTeaseButton);
                LLDiscardContainer = v.FindViewById<RelativeLayout>(Resource.Id.relativelayout_Footer_Discard);

                //chekbox
                chkPostBB = v.FindViewById<CheckBox>(Resource.Id.checkbox_Game_PostBB);
                // chkPostBB gets its font here, but its Clickable flag is set only after the
                // discard views are styled.
                chkPostBB.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);

                //BetTab User Left Side
                imgMinus = v.FindViewById<ImageView>(Resource.Id.imgMinus);
                imgPlus = v.FindViewById<ImageView>(Resource.Id.imgPlus);

                //Footer Slider Content
                //Seekbar View Root
                seekBarAllin = v.FindViewById<SeekBar>(Resource.Id.seekbar_Game_Allin);


                //Seekbar Function Call
                seekBarAllin.SetOnSeekBarChangeListener(this);
                // This fragment implements IOnSeekBarChangeListener, so slider moves are delivered
                // to this class's OnProgressChanged, OnStartTrackingTouch and OnStopTrackingTouch.
                // A SeekBar holds a single such listener, so calling this method again replaces
                // the listener rather than adding a second one.
                txtFtHalf = v.FindViewById<TextView>(Resource.Id.textview_Game_ftHalf);
                txtFtQtr = v.FindViewById<TextView>(Resource.Id.textview_Game_ftQtr);
                // The three fraction labels keep their layout text unless the room is one of the
                // Omaha variants. For those rooms the second and third labels are rewritten near
                // the end of this method.
                txtFtPot = v.FindViewById<TextView>(Resource.Id.textview_Game_ftPot);

                // BottomBar View Root Element
                btnCall = v.FindViewById<Button>(Resource.Id.button_Footer_Call);
                // The bottom bar buttons are only bound and given a typeface below. Their
                // visibility is left as the layout declares it, and btnJoinWaitlist gets no
                // typeface at all.
                btnFold = v.FindViewById<Button>(Resource.Id.button_Footer_Fold);
                btnRaise = v.FindViewById<Button>(Resource.Id.button_Footer_Raise);
                btnImBack = v.FindViewById<Button>(Resource.Id.button_Footer_Imback);
                btnFinalAddOn = v.FindViewById<Button>(Resource.Id.button_Footer_FianlAddOn);
                btnshowcard = v.FindViewById<Button>(Resource.Id.button_Footer_showcard);
                btnWinnerShowBothCard = v.FindViewById<Button>(Resource.Id.button_Footer_showBothCard);
                btnRabbitHunt = v.FindViewById<Button>(Resource.Id.button_Footer_RabbitHunt);
                btnJoinWaitlist = v.FindViewById<Button>(Resource.Id.button_Footer_JoinWaitlist);
                // imgAllin is bound as a TextView, which is why it can take a typeface a few lines
                // later.
                imgAllin = v.FindViewById<TextView>(Resource.Id.textview_Footer_AllIn);
                txtNextBlind = v.FindViewById<TextView>(Resource.Id.textview_Game_NextBlind);
                // KEYPAD ROOT ELEMENTS
                txtKeypadEntry = v.FindViewById<TextView>(Resource.Id.textview_Game_KeyPad_Entry);
                // The OK and decimal keys get their click handlers only further down, chosen by
                // the room's decimal setting. This method attaches no handler to the digit keys,
                // the entry field or imgKeypadBack.
                txtKeypadOk = v.FindViewById<TextView>(Resource.Id.textview_Keypad_Ok);
                txtKeypadDecimal = v.FindViewById<TextView>(Resource.Id.textview_Keypad_Decimal);
                txtKeypadOne = v.FindViewById<TextView>(Resource.Id.textview_Keypad_One);
                txtKeypadTwo = v.FindViewById<TextView>(Resource.Id.textview_Keypad_Two);
                txtKeypadThree = v.FindViewById<TextView>(Resource.Id.textview_Keypad_Three);
                txtKeypadFour = v.FindViewById<TextView>(Resource.Id.textview_Keypad_Four);
                txtKeypadFive = v.FindViewById<TextView>(Resource.Id.textview_Keypad_Five);
                txtKeypadSix = v.FindViewById<TextView>(Resource.Id.textview_Keypad_Six);
                txtKeypadSeven = v.FindViewById<TextView>(Resource.Id.textview_Keypad_Seven);
                txtKeypadEight = v.FindViewById<TextView>(Resource.Id.textview_Keypad_Eight);
                txtKeypadNine = v.FindViewById<TextView>(Resource.Id.textview_Keypad_Nine);
                txtKeypadZero = v.FindViewById<TextView>(Resource.Id.textview_Keypad_Zero);
                imgKeypadBack = v.FindViewById<ImageView>(Resource.Id.img_GameKeyPad_Back);

                //KEYPAD FONT
                txtKeypadOne.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                // The digit keys, the entry field and the three fraction labels use bold Calibri.
                // txtKeypadOk and txtKeypadDecimal get no typeface in this method.
                txtKeypadTwo.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtKeypadThree.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtKeypadFour.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtKeypadFive.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtKeypadSix.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtKeypadSeven.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtKeypadEight.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtKeypadNine.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtKeypadZero.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtKeypadEntry.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtFtHalf.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtFtQtr.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtFtPot.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                imgAllin.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtNextBlind.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);

                //ROOT ELELMENTS
                btnCall.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                // All of these action buttons share bold Calibri.
                btnFold.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                btnRaise.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                btnImBack.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                btnFinalAddOn.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                btnshowcard.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                btnWinnerShowBothCard.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                btnRabbitHunt.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                btnPlay.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                btnClose.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);

                //Discard funationality Load and register
                btnFooterCard1 = v.FindViewById<RelativeLayout>(Resource.Id.relativelayout_FooterDiscard_Card1);
                // The footer discard cards are RelativeLayout containers, each paired with face,
                // suit and big-suit text views, bound in the order 1, 2, 3.
                btnFooterCard2 = v.FindViewById<RelativeLayout>(Resource.Id.relativelayout_FooterDiscard_Card2);
                btnFooterCard3 = v.FindViewById<RelativeLayout>(Resource.Id.relativelayout_FooterDiscard_Card3);
                btnFooterCard1Face = v.FindViewById<TextView>(Resource.Id.textview_FooterDiscard_Card1Face);
                btnFooterCard2Face = v.FindViewById<TextView>(Resource.Id.textview_FooterDiscard_Card2Face);
                btnFooterCard3Face = v.FindViewById<TextView>(Resource.Id.textview_FooterDiscard_Card3Face);
                btnFooterCard1Suit = v.FindViewById<TextView>(Resource.Id.textview_FooterDiscard_Card1Suit);
                btnFooterCard2Suit = v.FindViewById<TextView>(Resource.Id.textview_FooterDiscard_Card2Suit);
                btnFooterCard3Suit = v.FindViewById<TextView>(Resource.Id.textview_FooterDiscard_Card3Suit);
                btnFooterCard1SuitBig = v.FindViewById<TextView>(Resource.Id.textview_FooterDiscard_Card1SuitBig);
                btnFooterCard2SuitBig = v.FindViewById<TextView>(Resource.Id.textview_FooterDiscard_Card2SuitBig);
                btnFooterCard3SuitBig = v.FindViewById<TextView>(Resource.Id.textview_FooterDiscard_Card3SuitBig);
                btnDiscard = v.FindViewById<Button>(Resource.Id.button_FooterDiscard_Discard);

                //Discard BG
                var txtDiscardFooterDiscardContainer = v.FindViewById<TextView>(Resource.Id.textview_FooterDiscard_Container);


                //DISCARD ROOT ELEMENTS
                btnFooterCard1Face.SetTypeface(typefaceOswald, TypefaceStyle.Bold);
                btnFooterCard2Face.SetTypeface(typefaceOswald, TypefaceStyle.Bold);
                btnFooterCard3Face.SetTypeface(typefaceOswald, TypefaceStyle.Bold);
                btnFooterCard1Suit.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                btnFooterCard2Suit.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                btnFooterCard3Suit.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                btnFooterCard1SuitBig.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                btnFooterCard2SuitBig.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                btnFooterCard3SuitBig.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                btnDiscard.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                // This container label is held only in a local variable, so it is styled here and
                // is not reachable from other methods afterwards.
                txtDiscardFooterDiscardContainer.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);

                // This is set only after all the discard styling above, so an exception anywhere
                // in between leaves the check box with the layout's clickable value.
                chkPostBB.Clickable = true;

                // The five pre-action check boxes are bound here. No checked state or listener is
                // set for them in this method.
                chkCheck = v.FindViewById<CheckBox>(Resource.Id.checkbox_Game_Cehck);
                chkCallAny = v.FindViewById<CheckBox>(Resource.Id.checkbox_Game_CallAny);
                chkCheckFold = v.FindViewById<CheckBox>(Resource.Id.checkbox_Game_CheckFold);
                chkFold = v.FindViewById<CheckBox>(Resource.Id.checkbox_Game_Fold);
                chkCall = v.FindViewById<CheckBox>(Resource.Id.checkbox_Game_Call);

                //CHECKBOX FONT
                chkCall.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                // All five check boxes share bold Calibri, matching the action buttons.
                chkCheck.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                chkCallAny.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                chkCheckFold.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                chkFold.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);

                //POPUPHOLDER & CONTENT
                PopUpContentHolder = v.FindViewById<RelativeLayout>(Resource.Id.relativelayout_PopUpHolder);
                // llCardWrapper is bound here and forced visible a few lines later.
                llCardWrapper = v.FindViewById<FrameLayout>(Resource.Id.ll_cardWrapper);

                //HANDSTRENGTH
                txtHandStrength = v.FindViewById<TextView>(Resource.Id.textview_Game_HandStrength);
                txtHandStrength.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                // The text color is set in code, overriding whatever color the layout gives the
                // hand-strength view.
                txtHandStrength.SetTextColor(Color.ParseColor("#ffffff"));

                ShowHideHandStrength(); //Hide Handstrength

                // The card wrapper is made visible regardless of how the layout starts it.
                llCardWrapper.Visibility = ViewStates.Visible;

                #region Header

                // btnMenu, btnMTT and btnSitoutAllTable are bound as LinearLayouts despite the btn
                // prefix. btnAchievement and btnSitoutAllTable_img are Buttons.
                btnMenu = v.FindViewById<LinearLayout>(Resource.Id.button_Menu);
                btnMTT = v.FindViewById<LinearLayout>(Resource.Id.button_MTTDetails);
                btnAchievement = v.FindViewById<Button>(Resource.Id.button_Achievement);
                btnSitoutAllTable = v.FindViewById<LinearLayout>(Resource.Id.btn_SitOutAllTable);
                // The MTT check trims and upper-cases gameType before comparing, so a value such
                // as " mtt" matches. roomInfo is null-checked but gameType is not, so a null
                // gameType throws at Trim and ends setup in the catch. Both branches hide the
                // sit-out-all button; only btnMTT differs. It is shown for MTT rooms and hidden
                // otherwise, including when roomInfo is null.
                btnSitoutAllTable_img = v.FindViewById<Button>(Resource.Id.btn_SitOutAllTable_img);

                //check if selected table is MTT and take decision from roomInfo
                if (CurrentViewModel.roomInfo != null && CurrentViewModel.roomInfo.gameType.Trim().ToUpper() == "MTT")
                {
                    btnSitoutAllTable.Visibility = ViewStates.Gone;
                    btnMTT.Visibility = ViewStates.Visible;
                }
                else
                {
                    btnSitoutAllTable.Visibility = ViewStates.Gone;
                    btnMTT.Visibility = ViewStates.Gone;
                }

                // On a decimal table the two keys swap roles. txtKeypadOk is relabeled "." and
                // routed to txtKeypadButton_Click. txtKeypadDecimal turns green and takes
                // imgKeypadOk_Click as the confirm key.
                if (CurrentViewModel.roomInfo != null && CurrentViewModel.roomInfo.isDecimalTable)
                {
                    txtKeypadOk.Text = ".";
                    txtKeypadDecimal.SetBackgroundResource(Resource.Drawable.greenButton);
                    // Handlers are added with +=, so running this method a second time on the same
                    // views would attach each handler again and fire it twice per tap.
                    txtKeypadOk.Click += txtKeypadButton_Click;
                    txtKeypadDecimal.Click += imgKeypadOk_Click;
                }
                else //Non Decimal Table
                {
                    // The decimal key is collapsed by writing width 0 into its existing layout
                    // params, and it is also disabled. This relies on the view already having
                    // layout params from its parent layout.
                    txtKeypadDecimal.LayoutParameters.Width = 0;
                    // On a non-decimal table txtKeypadOk keeps its layout label, turns green and
                    // acts as the confirm key.
                    txtKeypadOk.SetBackgroundResource(Resource.Drawable.greenButton);
                    txtKeypadOk.Click += imgKeypadOk_Click;
                    txtKeypadDecimal.Enabled = false;
                }
                // These header and popup containers are only bound. Their contents and visibility
                // are not touched in this method.
                llHdPopUpContent = v.FindViewById<LinearLayout>(Resource.Id.llHdPopUpContent);
                HdPopUpContentHolder = v.FindViewById<RelativeLayout>(Resource.Id.HdPopUpHolder);
                BountCounterVirtualClickListner = v.FindViewById<RelativeLayout>(Resource.Id.BountCounterVirtualClickListner);
                btnLobby = v.FindViewById<LinearLayout>(Resource.Id.button_Lobby);
                HdPopUpRightContentHolder = v.FindViewById<LinearLayout>(Resource.Id.HdPopUpRightContentHolder);
                llSettingHolder = v.FindViewById<RelativeLayout>(Resource.Id.llSettingHolder);
                btnSetting = v.FindViewById<LinearLayout>(Resource.Id.button_Setting);
                btnPreviousHand = v.FindViewById<LinearLayout>(Resource.Id.button_PreviousHand);
                imgDealerChat = v.FindViewById<LinearLayout>(Resource.Id.img_DealerChat);

                // Among the footer wrappers only footerBasicOuter is forced visible. The others
                // keep the visibility their layout gives them.
                footerBasicOuter.Visibility = ViewStates.Visible;
                //TIMER
                rlSelfTimer = v.FindViewById<RelativeLayout>(Resource.Id.relativelayout_SelfTimer);
                textviewStatus = v.FindViewById<TextView>(Resource.Id.textview_SelfStatus);
                // The green and red turn-timer bars are bound as separate views, and this method
                // shows neither of them.
                myTurnTimeProgressGreen = v.FindViewById<ProgressBar>(Resource.Id.progressbarMyTurnTimerGreen);
                myTurnTimeProgressRed = v.FindViewById<ProgressBar>(Resource.Id.progressbarMyTurnTimerRed);
                textviewStatus.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtRankName = v.FindViewById<TextView>(Resource.Id.txtRankName);
                txtRankName.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                LLPotWrapper = v.FindViewById<LinearLayout>(Resource.Id.ll_potWrapper);  //compleate Screen Container Pot Card Board Animation

                //POPUPHOLDER & CONTENT
                FullPopUpContentHolder = v.FindViewById<RelativeLayout>(Resource.Id.fullscreenPopUpHolder);

                //BUY-IN POPUP
                BuyInPopUpHolder = v.FindViewById<RelativeLayout>(Resource.Id.BuyInPopUpHolder);

                //Sub-BUY POPUP
                SubPopUpHolder = v.FindViewById<RelativeLayout>(Resource.Id.SubPopUpHolder);

                //BUY-IN POPUP with progress
                MttPopUpHolder = v.FindViewById<RelativeLayout>(Resource.Id.MttPopUpHolder);

                //Break time POPUP
                BreakTimePopUpContentHolder = v.FindViewById<RelativeLayout>(Resource.Id.BreakTimePopUpContentHolder);

                // The notification and reconnection holders, like the popup holders above them,
                // are bound without any change to their visibility or contents.
                NotificationHolderTop = v.FindViewById<RelativeLayout>(Resource.Id.NotificationHolderTop);
                ReconnectionHolderTop = v.FindViewById<RelativeLayout>(Resource.Id.ReconnectionHolderTop);

                llKeypad = v.FindViewById<LinearLayout>(Resource.Id.linearlayout_Game_KeyPad);

                //TableCard
                rlTableCard1 = v.FindViewById<RelativeLayout>(Resource.Id.rl_TableCard1);
                // Five board card slots, five multi-run slots and three HP slots each follow the
                // same pattern: a container plus face, suit and big-suit text views, numbered from
                // 1.
                rlTableCard2 = v.FindViewById<RelativeLayout>(Resource.Id.rl_TableCard2);
                rlTableCard3 = v.FindViewById<RelativeLayout>(Resource.Id.rl_TableCard3);
                rlTableCard4 = v.FindViewById<RelativeLayout>(Resource.Id.rl_TableCard4);
                rlTableCard5 = v.FindViewById<RelativeLayout>(Resource.Id.rl_TableCard5);
                tableCard1Face = v.FindViewById<TextView>(Resource.Id.txt_TableCard1Face);
                tableCard2Face = v.FindViewById<TextView>(Resource.Id.txt_TableCard2Face);
                tableCard3Face = v.FindViewById<TextView>(Resource.Id.txt_TableCard3Face);
                tableCard4Face = v.FindViewById<TextView>(Resource.Id.txt_TableCard4Face);
                tableCard5Face = v.FindViewById<TextView>(Resource.Id.txt_TableCard5Face);
                tableCard1Suit = v.FindViewById<TextView>(Resource.Id.txt_TableCard1Suit);
                tableCard2Suit = v.FindViewById<TextView>(Resource.Id.txt_TableCard2Suit);
                tableCard3Suit = v.FindViewById<TextView>(Resource.Id.txt_TableCard3Suit);
                tableCard4Suit = v.FindViewById<TextView>(Resource.Id.txt_TableCard4Suit);
                tableCard5Suit = v.FindViewById<TextView>(Resource.Id.txt_TableCard5Suit);
                tableCard1SuitBig = v.FindViewById<TextView>(Resource.Id.txt_TableCard1SuitBig);
                tableCard2SuitBig = v.FindViewById<TextView>(Resource.Id.txt_TableCard2SuitBig);
                tableCard3SuitBig = v.FindViewById<TextView>(Resource.Id.txt_TableCard3SuitBig);
                tableCard4SuitBig = v.FindViewById<TextView>(Resource.Id.txt_TableCard4SuitBig);
                tableCard5SuitBig = v.FindViewById<TextView>(Resource.Id.txt_TableCard5SuitBig);

                rlMultiRunCard1 = v.FindViewById<RelativeLayout>(Resource.Id.rl_MultiRunCard1);
                rlMultiRunCard2 = v.FindViewById<RelativeLayout>(Resource.Id.rl_MultiRunCard2);
                rlMultiRunCard3 = v.FindViewById<RelativeLayout>(Resource.Id.rl_MultiRunCard3);
                rlMultiRunCard4 = v.FindViewById<RelativeLayout>(Resource.Id.rl_MultiRunCard4);
                rlMultiRunCard5 = v.FindViewById<RelativeLayout>(Resource.Id.rl_MultiRunCard5);
                txtMultiRunCard1Face = v.FindViewById<TextView>(Resource.Id.txt_MultiRunCard1Face);
                txtMultiRunCard2Face = v.FindViewById<TextView>(Resource.Id.txt_MultiRunCard2Face);
                txtMultiRunCard3Face = v.FindViewById<TextView>(Resource.Id.txt_MultiRunCard3Face);
                txtMultiRunCard4Face = v.FindViewById<TextView>(Resource.Id.txt_MultiRunCard4Face);
                txtMultiRunCard5Face = v.FindViewById<TextView>(Resource.Id.txt_MultiRunCard5Face);
                txtMultiRunCard1Suit = v.FindViewById<TextView>(Resource.Id.txt_MultiRunCard1Suit);
                txtMultiRunCard2Suit = v.FindViewById<TextView>(Resource.Id.txt_MultiRunCard2Suit);
                txtMultiRunCard3Suit = v.FindViewById<TextView>(Resource.Id.txt_MultiRunCard3Suit);
                txtMultiRunCard4Suit = v.FindViewById<TextView>(Resource.Id.txt_MultiRunCard4Suit);
                txtMultiRunCard5Suit = v.FindViewById<TextView>(Resource.Id.txt_MultiRunCard5Suit);
                txtMultiRunCard1SuitBig = v.FindViewById<TextView>(Resource.Id.txt_MultiRunCard1SuitBig);
                txtMultiRunCard2SuitBig = v.FindViewById<TextView>(Resource.Id.txt_MultiRunCard2SuitBig);
                txtMultiRunCard3SuitBig = v.FindViewById<TextView>(Resource.Id.txt_MultiRunCard3SuitBig);
                txtMultiRunCard4SuitBig = v.FindViewById<TextView>(Resource.Id.txt_MultiRunCard4SuitBig);
                txtMultiRunCard5SuitBig = v.FindViewById<TextView>(Resource.Id.txt_MultiRunCard5SuitBig);

                rlTableCardHP1 = v.FindViewById<RelativeLayout>(Resource.Id.rl_TableCardHP1);
                rlTableCardHP2 = v.FindViewById<RelativeLayout>(Resource.Id.rl_TableCardHP2);
                rlTableCardHP3 = v.FindViewById<RelativeLayout>(Resource.Id.rl_TableCardHP3);
                tableCardHP1Face = v.FindViewById<TextView>(Resource.Id.txt_TableCardHP1Face);
                tableCardHP2Face = v.FindViewById<TextView>(Resource.Id.txt_TableCardHP2Face);
                tableCardHP3Face = v.FindViewById<TextView>(Resource.Id.txt_TableCardHP3Face);
                tableCardHP1Suit = v.FindViewById<TextView>(Resource.Id.txt_TableCardHP1Suit);
                tableCardHP2Suit = v.FindViewById<TextView>(Resource.Id.txt_TableCardHP2Suit);
                tableCardHP3Suit = v.FindViewById<TextView>(Resource.Id.txt_TableCardHP3Suit);
                tableCardHP1SuitBig = v.FindViewById<TextView>(Resource.Id.txt_TableCardHP1SuitBig);
                tableCardHP2SuitBig = v.FindViewById<TextView>(Resource.Id.txt_TableCardHP2SuitBig);
                tableCardHP3SuitBig = v.FindViewById<TextView>(Resource.Id.txt_TableCardHP3SuitBig);

                // This assigns RLGameAreaBg again from the same id used at the top of the method,
                // so the field holds the same view and the background set there stays on it.
                RLGameAreaBg = v.FindViewById<RelativeLayout>(Resource.Id.relativelayout_GameArea_BG);



                //// DEFAULT FONT
                tableCard1Face.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                // Board and multi-run faces use bold Calibri rather than the Oswald used for the
                // discard faces. All their suit views use typefaceCards at normal weight.
                tableCard2Face.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                tableCard3Face.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                tableCard4Face.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                tableCard5Face.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtMultiRunCard1Face.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtMultiRunCard2Face.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtMultiRunCard3Face.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtMultiRunCard4Face.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtMultiRunCard5Face.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                tableCard1Suit.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                tableCard2Suit.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                tableCard3Suit.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                tableCard4Suit.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                tableCard5Suit.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                tableCard1SuitBig.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                tableCard2SuitBig.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                tableCard3SuitBig.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                tableCard4SuitBig.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                tableCard5SuitBig.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                txtMultiRunCard1Suit.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                txtMultiRunCard2Suit.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                txtMultiRunCard3Suit.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                txtMultiRunCard4Suit.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                txtMultiRunCard5Suit.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                txtMultiRunCard1SuitBig.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                txtMultiRunCard2SuitBig.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                txtMultiRunCard3SuitBig.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                txtMultiRunCard4SuitBig.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                txtMultiRunCard5SuitBig.SetTypeface(typefaceCards, TypefaceStyle.Normal);

                // The three HP slots use the same face and suit typefaces as the board cards.
                tableCardHP1Face.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                tableCardHP2Face.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                tableCardHP3Face.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                tableCardHP1Suit.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                tableCardHP2Suit.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                tableCardHP3Suit.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                tableCardHP1SuitBig.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                tableCardHP2SuitBig.SetTypeface(typefaceCards, TypefaceStyle.Normal);
                tableCardHP3SuitBig.SetTypeface(typefaceCards, TypefaceStyle.Normal);

                //MONEY-BAG
                llMoneyBag = v.FindViewById<LinearLayout>(Resource.Id.llMoneyBag);
                // The money-bag button and container are bound but not styled. All six money-bag
                // text views get bold Calibri below.
                btnMoneyBag = v.FindViewById<Button>(Resource.Id.button_MoneyBag);
                txtMoneyBagHandslbl = v.FindViewById<TextView>(Resource.Id.txtMoneyBagHandslbl);
                txtMoneyBagHandssp = v.FindViewById<TextView>(Resource.Id.txtMoneyBagHandssp);
                txtMoneyBagHands = v.FindViewById<TextView>(Resource.Id.txtMoneyBagHands);
                txtMoneyBagTimelbl = v.FindViewById<TextView>(Resource.Id.txtMoneyBagTimelbl);
                txtMoneyBagTimesp = v.FindViewById<TextView>(Resource.Id.txtMoneyBagTimesp);
                txtMoneyBagTime = v.FindViewById<TextView>(Resource.Id.txtMoneyBagTime);

                //MIX MONEY BAG DEFAULT FONT
                txtMoneyBagHandslbl.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtMoneyBagHandssp.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtMoneyBagHands.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtMoneyBagTimelbl.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtMoneyBagTimesp.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                txtMoneyBagTime.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);

                // The two switch images and their wrapper are only bound; this method does not
                // decide which image shows.
                imgSwitchOn = v.FindViewById<ImageView>(Resource.Id.imgSwitchOn);
                imgSwitchOff = v.FindViewById<ImageView>(Resource.Id.imgSwitchOff);
                LLDealMakingSwitch = v.FindViewById<LinearLayout>(Resource.Id.DealMakingSwitch);

                #endregion Header

                #region Contest

                // The contest button and its progress bar are hidden a little further down. The
                // button is shown again only for dynamic rooms.
                lblToalPlayer = v.FindViewById<TextView>(Resource.Id.txtcontest_Total_Players);
                lblAcceptedPlayer = v.FindViewById<TextView>(Resource.Id.txtcontest_Player_joined);
                btnContest = v.FindViewById<Button>(Resource.Id.contest);
                RLContestBtn = v.FindViewById<RelativeLayout>(Resource.Id.RLContestBtn);
                contestbtnProgress = v.FindViewById<ProgressBar>(Resource.Id.contestbtnProgress);
                #endregion

                #region footerSlickClock

                // The join-table wrapper is hidden as soon as it is bound, and its progress bar is
                // hidden a few lines later.
                btnJoinTable = v.FindViewById<Button>(Resource.Id.jointable);
                RLJoinTablebtn = v.FindViewById<RelativeLayout>(Resource.Id.RLJoinTablebtn);
                joinTablePb = v.FindViewById<ProgressBar>(Resource.Id.Pb_jointable);
                RLJoinTablebtn.Visibility = ViewStates.Gone;
                // The hand-count row and its text are bound without any typeface or visibility
                // change.
                handcountLL = v.FindViewById<LinearLayout>(Resource.Id.handcountLL);
                txthandcount = v.FindViewById<TextView>(Resource.Id.textview_Handcount);

                #endregion

                // Both progress bars and the contest button are hidden first. The next check can
                // then only turn the button back on, so it ends up visible only for a dynamic
                // room.
                joinTablePb.Visibility = ViewStates.Gone;
                contestbtnProgress.Visibility = ViewStates.Gone;
                btnContest.Visibility = ViewStates.Gone;
                // Both CurrentViewModel and roomInfo are null-checked here, so a missing room
                // leaves the contest button hidden.
                if (CurrentViewModel != null && CurrentViewModel.roomInfo != null && CurrentViewModel.roomInfo.isDynamic)
                {
                    btnContest.Visibility = ViewStates.Visible;
                }

                #region Admin Msg Timer

                // The admin-message popup holder is only bound, while its auto post-BB text gets
                // regular Calibri.
                UserAdminmsgPopUpHolder = v.FindViewById<RelativeLayout>(Resource.Id.UserAdminmsgPopUpHolder);
                txtautopostbbmsg = v.FindViewById<TextView>(Resource.Id.txtautopostbbmsg);
                txtautopostbbmsg.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);

                #endregion
                // The discard button starts disabled with grey text. The enabled state and the
                // text color are separate settings, so they are set here as a pair.
                btnDiscard.Enabled = false;
                btnDiscard.SetTextColor(Color.ParseColor("#666666"));
                BBJ = v.FindViewById<LinearLayout>(Resource.Id.llBBJ);

                // The two delegate calls run only when every lookup and style call above has
                // succeeded, and in this order, unregister first.
                UnregisterDelegate();
                RegisterDelegate();
                // ringVariant is checked for null or empty, then trimmed and upper-cased before
                // being compared with the three constants from GlobalApp.Current, so those
                // constants must be upper case to match. For example, " omaha " becomes "OMAHA"
                // before the comparison. A match relabels the second and third slider fractions;
                // any other variant leaves the layout labels as they are.
                if (CurrentViewModel.roomInfo != null && !string.IsNullOrEmpty(CurrentViewModel.roomInfo.ringVariant) && (CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA /*"OMAHA"*/ || CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA_HL/*"OMAHA_HL"*/ || CurrentViewModel.roomInfo.ringVariant.Trim().ToUpper() == GlobalApp.Current.RING_OMAHA_5/*"OMAHA5"*/))
                {
                    txtFtQtr.Text = "2/3";
                    txtFtPot.Text = "3/4";
                }
                RLheaderGameWrap = v.FindViewById<FrameLayout>(Resource.Id.RLheaderGameWrap);
                #region activetableIndicator

                rlActiveSeat = v.FindViewById<RelativeLayout>(Resource.Id.rlActiveSeat);

                // FOR HANDLING DYNAMIC SEAT ADDITION
                RLSeatHolder8 = v.FindViewById<RelativeLayout>(Resource.Id.relativelayout_Holder_Seat8);
                // RLSeatHolder8 is bound for every room, but the left and right seat holder rows
                // are bound only when isTableFlag is false. Otherwise this method does not assign
                // those two fields.
                if (!isTableFlag)
                {
                    LeftSeatHolderLL = v.FindViewById<LinearLayout>(Resource.Id.linearlayout_Game_seatHolder_8);
                    RightSeatHolderLL = v.FindViewById<LinearLayout>(Resource.Id.linearlayout_Seat_Holder_Right);
                }
                #endregion

                // The aspect-ratio step runs only for isNewResolution, after every view above has
                // been bound. The final statement then fetches the name wrap view without storing
                // it. TranslationY sets an absolute target in pixels, so repeated calls end at -50
                // instead of sliding further, and the distance is not scaled for screen density.
                // SetListener(null) clears any listener an earlier animation left on that view's
                // animator.
                if (isNewResolution)
                {
                    ScreenCompiatableWithAspectRatio();
                }

                //animation on class end
                v.FindViewById<View>(Resource.Id.linearNameWrap).Animate().TranslationY(-50).SetDuration(300).SetListener(null);
            }
            catch (Exception ex)
            {
                // Through the Exception alias this catch takes System.Exception, which in this
                // Android binding also covers Java-side exceptions. Both kinds are logged and not
                // rethrown. The log text is the method name followed by the room, for example
                // "FindControlsAndRegisterEvents roomName:Table1".
                LogManager.WriteToFile(LogManager.LogTags.GAMEAREA, ex, "FindControlsAndRegisterEvents" + $" roomName:{ROOMNAME}");
            }
        }
    }
}
