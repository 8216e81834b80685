/*
 * Builds a responsible-gaming notice. It inflates the popup, then on the UI thread composes an
 * HTML message from blinds, validationTime, ctab and istourney, renders it and wires the OK label
 * to BtnCloseClick(true). The view is returned as soon as RunOnUiThread returns, so when the
 * method is called off the UI thread the text may be filled only after return. When tab is
 * non-empty, a line ending in "here." is added. If validationTime is also empty, that word becomes
 * a link whose taps reach the ResponsebileGmaingClickableSpan action.
 */
using System;
using MonoPoker.Fragments;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Views;
using Android.Widget;
using MonoPoker.Global;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.entity;
using MonoPoker.Priridor.entities;
using MonoPoker.Utilities;
using Newtonsoft.Json.Linq;
using Xamarin.Essentials;
using Android.Text.Method;
using static Android.Resource;
using View = Android.Views.View;
using TextView = Android.Widget.TextView;

namespace MonoPoker.Controllers.Popups
{
    public class RgPopup
    {
        private Activity context;
        /// <summary>
        /// Holds the HTML built by the latest ShowResponsibleGamingPopUp call; every branch starts
        /// it afresh with an assignment.
        /// </summary>
        public string message;
        /// <summary>
        /// Raised with true when the OK label is tapped.
        /// </summary>
        internal Action<bool> BtnCloseClick;
        internal Action<View> ResponsebileGmaingClickableSpan;
        public RgPopup()
        {
        }
        //1: blinds (full: 10, 0)
        //2: validation date time: 01-10-2020 10:30:00
        // 3:tab type sbl, mtt, se 
        //Bool false for ringgame without rg redirection.
        public View ShowResponsibleGamingPopUp(Activity mActivity, Typeface typefaceCalibri, string roomName, string blinds, string validationTime, string tab, string ctab, bool istourney)
        {
            context = mActivity;
            View vwPopUp = null;
            vwPopUp = mActivity.LayoutInflater.Inflate(Resource.Layout.popup_responsiblegaming, null);
            mActivity.RunOnUiThread(() =>
            {
                try
                {
                    TextView txtWelcome = vwPopUp.FindViewById<TextView>(Resource.Id.txtWelcomeUserGold);
                    TextView btnOk = (TextView)vwPopUp.FindViewById<TextView>(Resource.Id.btnProceedToSitPopUp);
                    TextView txtDes = vwPopUp.FindViewById<TextView>(Resource.Id.txtDescriptionPopUpSitNow);
                    txtWelcome.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                    txtDes.SetTypeface(typefaceCalibri, TypefaceStyle.Normal);

                    txtWelcome.Text = @"Info";
                    // Ring and sit-and-go messages are chosen by ctab. "sbl" gives a buy-in limit
                    // text or a restrict-all SnG text, "se" gives a self-exclusion text, and any
                    // other value gives a blind-limit or "Don't Play" text. ctab is compared
                    // lower-cased.
                    if (!istourney)
                    {
                        if (ctab.ToLower().Equals("sbl"))
                        {
                            if (!blinds.ToLower().Equals("restrict_all"))
                            {
                                this.message = MsgConstant.buyinlimittxt1 + " <b>" + blinds + "</b> " + MsgConstant.sngbuyinlimittxt2 + MsgConstant.sngbuyinlimittxt3;

                                // A validationTime that is empty or contains "-1" skips the
                                // "after" clause; otherwise a value such as "10:30" is appended in
                                // bold after a line break. Contains is a substring test, so any
                                // value with "-1" anywhere in it is treated the same way.
                                if (!string.IsNullOrEmpty(validationTime) && !validationTime.Contains("-1"))
                                    this.message += MsgConstant.rgchangesettingtxt + " after <br><b>" + validationTime + "</b>";
                            }
                            else
                            {
                                this.message = MsgConstant.rgrestrictalltxt1 + " SnGs." + "<br>";
                                if (!string.IsNullOrEmpty(validationTime) && !validationTime.Contains("-1"))
                                    this.message += MsgConstant.rgchangesettingtxt + " after <br><b>" + validationTime + "</b>";
                            }
                        }
                        else if (ctab.ToLower().Equals("se"))
                        {
                            // An empty validationTime, or one containing "-1", reads as a
                            // permanent exclusion; otherwise the time is placed between
                            // selfExclusionMsgTxt3 and selfExclusionMsgTxt4.
                            if (string.IsNullOrEmpty(validationTime) || validationTime.Contains("-1"))
                                this.message = MsgConstant.selfExclusionMsgTxt1 + " permanently " + @MsgConstant.selfExclusionMsgTxt2;
                            else
                                this.message = MsgConstant.selfExclusionMsgTxt1 + " " + @MsgConstant.selfExclusionMsgTxt2 + " " + @MsgConstant.selfExclusionMsgTxt3 + " " + validationTime + " " + MsgConstant.selfExclusionMsgTxt4;
                        }
                        else
                        {
                            if (blinds.Contains("Don't Play"))
                            {
                                // A null constant becomes an empty string before the optional
                                // clause is appended.
                                this.message = MsgConstant.ringdontplaytxt1 ?? "";

                                if (!string.IsNullOrEmpty(validationTime) && !validationTime.Contains("-1"))
                                    this.message += MsgConstant.rgchangesettingtxt + " after <br><b>" + validationTime + "</b>";
                            }
                            else
                            {
                                this.message = MsgConstant.ringblindlimmittxt1 + " <b>" + blinds + "</b> " + MsgConstant.ringblindlimmittxt2;

                                if (!string.IsNullOrEmpty(validationTime) && !validationTime.Contains("-1"))
                                    this.message += MsgConstant.rgchangesettingtxt + " after <br><b>" + validationTime + "</b>";
                            }
                        }
                    }
                    else
                    {
                        // With a validationTime, tab is cleared, so neither the "from here" line
                        // nor the link is added. Blinds containing "restrict" then give the
                        // restrict-all text, "timelmt" in any case gives the self-exclusion text,
                        // and anything else gives the buy-in text. Without a validationTime, only
                        // the restrict-all and buy-in texts are possible, and tab is kept.
                        if (!string.IsNullOrEmpty(validationTime))
                        {
                            tab = string.Empty;
                            if (blinds.Contains("restrict"))
                            {
                                this.message = MsgConstant.rgrestrictalltxt1 + " real money tournaments." + "<br>";
                                if (!string.IsNullOrEmpty(validationTime) && !validationTime.Contains("-1"))
                                    this.message += MsgConstant.rgchangesettingtxt + " after <br><b>" + validationTime + "</b>";
                            }
                            else if (blinds.ToLower().Contains("timelmt"))
                            {
                                if (validationTime.Contains("-1"))
                                    this.message = MsgConstant.selfExclusionMsgTxt1 + " permanently " + MsgConstant.selfExclusionMsgTxt2;
                                else
                                    this.message = MsgConstant.selfExclusionMsgTxt1 + " " + MsgConstant.selfExclusionMsgTxt2 + " " + MsgConstant.selfExclusionMsgTxt3 + " " + validationTime + " " + MsgConstant.selfExclusionMsgTxt4;
                            }
                            else
                            {
                                this.message = MsgConstant.buyinlimittxt1 + " <b>" + blinds + "</b> " + MsgConstant.mttbuyinlimittxt2 + MsgConstant.mttbuyinlimittxt3;

                                if (!validationTime.Contains("-1"))
                                    this.message += MsgConstant.rgchangesettingtxt + " after <br><b>" + validationTime + "</b>";
                            }
                        }
                        else if (blinds.ToLower().Contains("restrict"))
                            this.message = MsgConstant.rgrestrictalltxt1 + " real money tournaments." + "<br>";
                        else
                            this.message = MsgConstant.buyinlimittxt1 + " <b>" + blinds + "</b> " + MsgConstant.mttbuyinlimittxt2 + MsgConstant.mttbuyinlimittxt3;
                    }

                    // This is added before commonMsgTxt, so commonMsgTxt always ends the message.
                    if (!string.IsNullOrEmpty(tab))
                        this.message += "<br>" +MsgConstant.rgchangesettingtxt+ " from here.";

                    this.message += MsgConstant.commonMsgTxt;
                    // Html.FromHtml renders <b> as bold and <br> as a line break; this plain
                    // render stays on screen unless the link branch below replaces it.
                    txtDes.SetText(Html.FromHtml(this.message), TextView.BufferType.Normal);

                    //Linkify
                    if (!string.IsNullOrEmpty(tab))
                    {
                        SpannableString spannableString = new SpannableString(Html.FromHtml(this.message));

                        // Removing the <b> tags and turning each <br> into one "#" matches the
                        // single newline that FromHtml produces. As long as no other markup is
                        // present, positions found here line up with the spanned text:
                        // "A<br>here." becomes "A#here.", which gives a link from 2 to 7 over the
                        // rendered text.
                        string textViewText = this.message.Replace("<b>", "").Replace("</b>", "").Replace("<br>", "#");

                        ResponsebileGmaingClickableSpan spResponsebileGmaingClickableSpan = new ResponsebileGmaingClickableSpan();
                        spResponsebileGmaingClickableSpan.Click -= ResponsebileGmaingClickableSpan_Click;
                        spResponsebileGmaingClickableSpan.Click += ResponsebileGmaingClickableSpan_Click;

                        // The link is made only when validationTime is empty; otherwise the plain
                        // render stays and only the movement method is set. IndexOf takes the
                        // first "here." in the message.
                        if (!string.IsNullOrEmpty(tab)
                            && string.IsNullOrEmpty(validationTime))
                        {
                            var startIndexOfLink = textViewText.IndexOf("here.");
                            var endIndexOfLink = startIndexOfLink + "here.".Length;
                            spannableString.SetSpan(spResponsebileGmaingClickableSpan, startIndexOfLink, endIndexOfLink, SpanTypes.ExclusiveExclusive);

                            txtDes.TextFormatted = spannableString;
                        }

                        txtDes.MovementMethod = LinkMovementMethod.Instance;
                    }

                    btnOk.Click -= CloseResponsibleGaming_Click;
                    btnOk.Click += CloseResponsibleGaming_Click;
                }
                catch (Exception ex)
                {
                    // Any failure while filling the popup, such as a null ctab on the ring path,
                    // is logged; the popup is still returned, partly filled.
                    LogManager.WriteToFile(LogManager.LogTags.RESPONSIBLE_GAMING, ex, "ShowResponsibleGamingPopUp()");
                }
            });
            return vwPopUp;
        }


        void ResponsebileGmaingClickableSpan_Click(View obj)
        {
            this.ResponsebileGmaingClickableSpan?.Invoke(obj);
        }

        private void CloseResponsibleGaming_Click(object sender, System.EventArgs e)
        {
            BtnCloseClick?.Invoke(true);
        }
    }
}
