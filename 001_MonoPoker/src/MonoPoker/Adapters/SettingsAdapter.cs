/*
 * Builds the rows of a settings list, one checkbox row per SettingsModel, and routes taps back to
 * each model's OnClicked callback. Rows for the sit-out timer, sit-out-next-hand and
 * leave-seat-next-hand settings take taps on the whole row and report false. Every other row takes
 * taps on the checkbox and reports its new checked state. For an active sit-out timer row, GetView
 * stores that row's views in fields, so a later updateSitOutTime call can refresh the countdown in
 * place without rebuilding the list. Failures while building rows or handling taps are written to
 * the log rather than thrown.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;

namespace MonoPoker.Adapters
{
    public class SettingsAdapter : BaseAdapter<SettingsModel>
    {
        private Activity context;
        private Typeface typefaceCalibri;
        private List<SettingsModel> menuItems;
        private DateTime otpTimeoutTime;
        public System.Timers.Timer OTPTimer;
        /// <summary>
        /// Set by showSitOutTimer to the most recently drawn active sit-out timer row's checkbox.
        /// </summary>
        public CheckBox checkBoxTimerSitout;
        public string sitoutTxt;

        public bool isEnabledSitout;

        private TextView txvTimerSettingsText;
        /// <summary>
        /// Both text fields are set together with the checkbox field. updateSitOutTime does nothing
        /// while any of the three is null.
        /// </summary>
        private TextView txvTimerSettingsTimer;


        public SettingsAdapter(Activity context, List<SettingsModel> menuItems)
        {
            this.context = context;
            this.menuItems = menuItems;
            typefaceCalibri = Typeface.CreateFromAsset(context.Assets, "fonts/Calibri.otf");
        }

        public override Java.Lang.Object GetItem(int position)
        {
            // Returns the position boxed as a Java object, not the model; the indexer returns the
            // SettingsModel.
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override SettingsModel this[int position]
        {
            get
            {
                // Returns whatever is stored at that position, null included; an index outside the
                // list throws.
                if (menuItems[position] != null)
                {
                    return menuItems[position];
                }
                else
                {
                    return null;
                }
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View row = null;
            try
            {
                // A new row is inflated on every call and convertView is never reused, so no
                // handler or state from an earlier row carries over. Passing parent with false
                // takes layout parameters from the list without attaching the row to it.
                row = context.LayoutInflater.Inflate(Resource.Layout.Settings_AdapterCell, parent, false);
                
                if (row != null)
                {
                    try
                    {
                        var padding = context.Resources.GetDimensionPixelSize(Resource.Dimension.padding_5);

                        // With a null or empty list, the freshly inflated row is returned unbound.
                        if (menuItems != null && menuItems.Count > 0)
                        {
                            var checkBox = row.FindViewById<CheckBox>(Resource.Id.checkBox);
                            var llSettingCheckBox = row.FindViewById<LinearLayout>(Resource.Id.llSettingCheckBox);
                            checkBox.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);

                            TextView txtCheckBox = row.FindViewById<TextView>(Resource.Id.txtCheckbox);
                            var txvRemainingTime = row.FindViewById<TextView>(Resource.Id.txvRemainingTime);
                            txtCheckBox.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);
                            txvRemainingTime.SetTypeface(typefaceCalibri, TypefaceStyle.Bold);

                            // Hidden by default; only an active sit-out timer with a non-blank
                            // RemainingTime shows it.
                            txvRemainingTime.Visibility = ViewStates.Gone;

                            if (menuItems[position].isChecked)
                            {
                                checkBox.Checked = true;
                            }
                            else
                            {
                                checkBox.Checked = false;
                            }

                            if (menuItems[position].isEnabled)
                            {
                                checkBox.Enabled = true;
                                txtCheckBox.SetTextColor(Color.ParseColor("#FFFFFF"));
                                checkBox.Clickable = true;
                                llSettingCheckBox.Clickable = true;
                                llSettingCheckBox.Enabled = true;
                            }
                            else
                            {
                                checkBox.Enabled = false;
                                txtCheckBox.SetTextColor(Color.ParseColor("#666666"));
                                checkBox.Clickable = false;
                                llSettingCheckBox.Clickable = false;
                                llSettingCheckBox.Enabled = false;
                                llSettingCheckBox.Click -= llSettingCheckBox_Click;
                                checkBox.Click -= checkBoxCommon_Click;

                            }

                            txtCheckBox.Text = menuItems[position].NameOnCheckBox;
                            // Only the sit-out timer setting with isSitoutTimerActive set
                            // registers its views for later countdown updates. Each qualifying
                            // GetView call overwrites the stored references.
                            if (menuItems[position].SettingFor == TableSettingsEnum.SITOUTTIMER && menuItems[position].isSitoutTimerActive)
                            {
                                showSitOutTimer(position, checkBox, menuItems[position].NameOnCheckBox, menuItems[position].isEnabled, txtCheckBox, txvRemainingTime);
                                // The IsNullOrWhiteSpace test also covers empty and null, so a
                                // blank string keeps the time hidden as well.
                                if (!string.IsNullOrEmpty(menuItems[position].RemainingTime) && !string.IsNullOrWhiteSpace(menuItems[position].RemainingTime))
                                {
                                    txvRemainingTime.Visibility = ViewStates.Visible;
                                    txvRemainingTime.SetTextColor(Color.ParseColor("#d4101a"));
                                    txvRemainingTime.SetText(menuItems[position].RemainingTime, TextView.BufferType.Spannable);
                                }
                                
                            }


                            if(menuItems[position].SettingFor == TableSettingsEnum.SITOUTTIMER || 
                                menuItems[position].SettingFor == TableSettingsEnum.SITOUTNEXTHAND || 
                                menuItems[position].SettingFor == TableSettingsEnum.LEAVESEATNEXTHAND)
                            {
                                // The position stored in Tag lets the shared handler find the
                                // model. The checkbox is made non-clickable so that taps fall
                                // through to the row.
                                llSettingCheckBox.Tag = position;
                                llSettingCheckBox.Click += llSettingCheckBox_Click;
                                checkBox.Clickable = false;
                            }
                            else
                            {
                                checkBox.Tag = position;
                                // Here the checkbox itself handles the tap, and its Tag carries
                                // the position.
                                checkBox.Click += checkBoxCommon_Click;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogManager.WriteToFile(LogManager.LogTags.SETTINGSADAPTER, ex, "Inside SettingsAdapter");
                    }
                }

                return row;
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.SETTINGSADAPTER,ex, "GetView SettingAdaptor");
                return row;
            }
        }

        private void llSettingCheckBox_Click(object sender, EventArgs e)
        {
            try
            {
                // Tag is converted back to the row position and checked against the list bounds
                // before use, so a tag that no longer fits the list is ignored.
                var TagPosition = Convert.ToInt32((sender as LinearLayout).Tag);
                
                if (menuItems != null && TagPosition > -1 && TagPosition < menuItems.Count)
                {
                    // Always passes false; the model's callback decides what a tap on these rows
                    // means.
                    menuItems[Convert.ToInt32((sender as LinearLayout).Tag)].OnClicked.Invoke(false);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.SETTINGSADAPTER, ex, "llSettingCheckBox_Click");
            }
        }

        private void checkBoxCommon_Click(object sender, EventArgs e)
        {
            try
            {
                // The checkbox has already toggled by the time Click fires, so this is the new
                // state: true after ticking an unticked box.
                var isChecked = (sender as CheckBox).Checked;

                // Unlike the row handler, there is no bounds check here; an out-of-range tag
                // throws and is logged by the catch.
                menuItems[Convert.ToInt32((sender as CheckBox).Tag)].OnClicked.Invoke(isChecked);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.SETTINGSADAPTER, ex, "checkBoxCommon_Click");
            }
        }

        public override int Count
        {
            get
            {
                // Assumes menuItems is not null.
                return menuItems.Count;
            }
        }

        /// <summary>
        /// Only records references for updateSitOutTime; nothing is drawn here, and position is not
        /// stored.
        /// </summary>
        protected void showSitOutTimer(int position, CheckBox checkBox, string txtSitout, bool isSitoutEnable, TextView txvSettingsText, TextView txvSettingsTimer)
        {
            checkBoxTimerSitout = checkBox;
            sitoutTxt = txtSitout;
            isEnabledSitout = isSitoutEnable;
            txvTimerSettingsTimer = txvSettingsTimer;
            txvTimerSettingsText = txvSettingsText;
        }

        /// <summary>
        /// remainningTime is shown exactly as given, and remainningTotalSeconds only decides
        /// visibility. For example, ("00:30", 30) shows the red timer, while any text with 0
        /// seconds hides it.
        /// </summary>
        public void updateSitOutTime(string remainningTime, int remainningTotalSeconds)
        {
            try
            {
                // Nothing happens until showSitOutTimer has stored a row's views.
                if ((checkBoxTimerSitout != null) && (txvTimerSettingsTimer != null) && (txvTimerSettingsText != null))
                {

                    if (remainningTotalSeconds == 0)
                    {
                        txvTimerSettingsTimer.Visibility = ViewStates.Gone;
                        // The label is reset to the stored sit-out text in both branches.
                        txvTimerSettingsText.SetText(sitoutTxt, TextView.BufferType.Spannable);
                    }
                    else
                    {
                        txvTimerSettingsTimer.Visibility = ViewStates.Visible;
                        txvTimerSettingsText.SetText(sitoutTxt, TextView.BufferType.Spannable);
                        txvTimerSettingsTimer.SetTextColor(Color.ParseColor("#d4101a"));
                        txvTimerSettingsTimer.SetText(remainningTime, TextView.BufferType.Spannable);
                    }
                }   
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.SETTINGSADAPTER, ex, "updateSitOutTime");
            }
        }
    }
}
