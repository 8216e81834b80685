/*
 * Lets the player ask for a hand history by email in one of three modes, chosen by radio buttons.
 * The modes are cash games (last N hands from a spinner, or a date range), lastsng games and last
 * tournaments (a typed count). OnCreateView finds the views and wires the radio handlers. Each
 * radio handler then rewrites the checked, enabled and alpha state of the other controls, and
 * EnableCashGameDates switches the date pickers on or off. The submit button calls
 * SendEmailHistory, which reads the checked radios into a type and count and passes them to
 * CheckEmailHandHistory; that method validates any dates, builds a URL through LobbyController and
 * shows the reply as a toast.
 */
using System;
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using MonoPoker.Global;
using MonoPoker.Utilities;
using Org.Json;
using Newtonsoft.Json;
using Android.Util;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Content.PM;
using Android.Text;
using MonoPoker.Controllers;
using Android.Content;
using Android.Renderscripts;
using static Android.Provider.Settings;
using Android.Views.InputMethods;
using Android.Net;
using Android.Support.V7.Widget;
using MonoPoker.Adapters;
using MonoPoker.Models;
using Android.Animation;
using Android.Support.V4.Graphics.Drawable;
using static Android.App.DatePickerDialog;
using System.Globalization;
using MonoPoker.Priridor.common;
using Android.Support.V4.Content;
using Com.Appsflyer;

namespace MonoPoker.Fragments
{
    public class EmailHandHistoryFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Root of the inflated layout, kept so OnCreateView can return it after the child views
        /// are looked up.
        /// </summary>
        Android.Views.View view;
        RelativeLayout rlEmailHandHistorySettings, rlEmailHandHistory;
        RelativeLayout fromdaterl, todaterl;
        RadioButton cashgamerdb, lasthandrdb, fromdaterdb, lasttournamentrdb, lastsngrdb;
        Spinner spinnerEmailHandHistory;
        EditText lasttournamentedittext, lastsngedittext;
        TextView fromedittext, toedittext, txtErrorMsg;
        RadioGroup radiogroupehh;
        Button submit;
        LinearLayout llPleaseWaitEmail;
        ProgressBar pcemail;
        DatePickerDialog FromdateCalenderdialog;
        DatePickerDialog Todatecalenderdialog;
        Typeface typefaceUbuntu, typefaceOswald, typefaceAvanti, typefaceAvantiBold, typefacePaddington, typefacePaddingtonBold, typefaceDigital, typefaceCalibri, typefaceCards;
		/// <summary>
		/// Set in OnAttach; Cashgamerdb_Click casts it to MainActivity to reach the activity window
		/// for immersive mode.
		/// </summary>
		private Context mContext;

		public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager adds the returned view to the
            // container itself.
            view = inflater.Inflate(Resource.Layout.emailhandhistory, container, false);
            // Any failure while finding or wiring views is logged, and the view is still returned,
            // possibly only partly wired.
            try
            {
                view.FindViewById<TextView>(Resource.Id.emailhandhistory).SetTypeface(typefacePaddingtonBold, TypefaceStyle.Normal);
                radiogroupehh = view.FindViewById<RadioGroup>(Resource.Id.radiogroupehh);
                cashgamerdb = view.FindViewById<RadioButton>(Resource.Id.cashgamerdb);
                lasthandrdb = view.FindViewById<RadioButton>(Resource.Id.lasthandrdb);
                fromdaterdb = view.FindViewById<RadioButton>(Resource.Id.fromdaterdb);
                lasttournamentrdb = view.FindViewById<RadioButton>(Resource.Id.lasttournamentrdb);
                lastsngrdb = view.FindViewById<RadioButton>(Resource.Id.lastsngrdb);
                spinnerEmailHandHistory = view.FindViewById<Spinner>(Resource.Id.spinnerEmailHandHistory);
                fromdaterl = view.FindViewById<RelativeLayout>(Resource.Id.fromdaterl);
                todaterl = view.FindViewById<RelativeLayout>(Resource.Id.todaterl);
                fromedittext = view.FindViewById<TextView>(Resource.Id.fromedittext);
                toedittext = view.FindViewById<TextView>(Resource.Id.toedittext);
                lasttournamentedittext = view.FindViewById<EditText>(Resource.Id.lasttournamentedittext);
                lastsngedittext = view.FindViewById<EditText>(Resource.Id.lastsngedittext);
                txtErrorMsg = view.FindViewById<TextView>(Resource.Id.txtErrorMsg);
                txtErrorMsg.Visibility = ViewStates.Gone;
                submit = view.FindViewById<Button>(Resource.Id.email_submit);
                llPleaseWaitEmail = view.FindViewById<LinearLayout>(Resource.Id.llPleaseWaitEmail);
                pcemail = view.FindViewById<ProgressBar>(Resource.Id.pcemail);
                // Each handler is removed before it is added, so a view never ends up with the
                // same handler attached twice.
                cashgamerdb.Click -= Cashgamerdb_Click;
                cashgamerdb.Click += Cashgamerdb_Click;
                lasttournamentrdb.Click -= Lasttournamentrdb_Click;
                lasttournamentrdb.Click += Lasttournamentrdb_Click;
                lastsngrdb.Click -= Lastsngrdb_Click;
                lastsngrdb.Click += Lastsngrdb_Click;
                lasthandrdb.Click -= Lasthandrdb_Click;
                lasthandrdb.Click += Lasthandrdb_Click;
                fromdaterdb.Click -= Fromdaterdb_Click;
                fromdaterdb.Click += Fromdaterdb_Click;
                submit.Click -= Submit_Click;
                submit.Click += Submit_Click;
                // The wait indicator and progress bar start hidden, and nothing in this class
                // shows them again.
                llPleaseWaitEmail.Visibility = ViewStates.Gone;
                pcemail.Visibility = ViewStates.Gone;

                // The date range starts disabled; only Fromdaterdb_Click turns it on.
                EnableCashGameDates(false);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "ShowEmailHandHistory");
            }
            return view;
        }
        public void Submit_Click(object sender, EventArgs e)
        {
            SendEmailHistory();
        }
        /// <summary>
        /// Precedence runs cash, then last tournament, then lastsng. Under cash, lasthand sends the
        /// spinner text as the count. Under cash with fromdate, it sends two empty strings, which
        /// CheckEmailHandHistory treats as date-range mode. If no matching radio is checked, no
        /// request is made, but the analytics event below still fires.
        /// </summary>
        public void SendEmailHistory()
        {
            try
            {
                string eventName = string.Empty;
                if (cashgamerdb.Checked)
                {
                    if (lasthandrdb.Checked)
                    {
                        // The spinner's selected item is sent as text; for example, an item
                        // showing "10" results in CheckEmailHandHistory("hand", "10").
                        string gameCount = ((AdapterView)spinnerEmailHandHistory).SelectedItem.ToString();
                        CheckEmailHandHistory("hand", gameCount);


                    }
                    else if (fromdaterdb.Checked)
                    {

                        CheckEmailHandHistory(string.Empty, string.Empty);
                    }
                }
                else if (lasttournamentrdb.Checked)
                {
                    // The typed text is not checked here and may be empty. An empty count with
                    // "MTT" still takes the count branch of CheckEmailHandHistory, because only an
                    // empty type together with an empty count selects date mode.
                    string gameCount = lasttournamentedittext.Text;
                    CheckEmailHandHistory("MTT", gameCount);

                }
                else if (lastsngrdb.Checked)
                {
                    string gameCount = lastsngedittext.Text;
                    CheckEmailHandHistory("STT", gameCount);

                }
                // Registered after every branch, whether or not a request was sent or validation
                // failed.
                eventName = "Email Hand History#";
                GlobalApp.Current.RegisterGoogleAnalyticsEvent(eventName, string.Empty, string.Empty);

            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, nameof(Submit_Click));
            }
        }
        /// <summary>
        /// An empty type together with an empty count selects date-range mode. Any other pair
        /// builds a count-based URL. Errors are logged with the game type appended to the tag.
        /// </summary>
        public void CheckEmailHandHistory(string gameType, string gameCount)
        {
            try
            {
                if (string.IsNullOrEmpty(gameType) && string.IsNullOrEmpty(gameCount))
                {
                    // Removes the placeholder text, so a field the user never picked reads as
                    // empty.
                    string fromDate = fromedittext.Text.Replace("Start date...", "").Trim();
                    string toDate = toedittext.Text.Replace("End date...", "").Trim();

                    if (!string.IsNullOrEmpty(fromDate) && !string.IsNullOrEmpty(toDate))
                    {
                        DateTime fo;
                        // The TryParseExact result is ignored; if parsing fails, fo becomes
                        // DateTime.MinValue. Text written by HandleFromDataSet is already in
                        // dd/MM/yyyy, so picked dates parse.
                        DateTime.TryParseExact(fromDate, "dd/MM/yyyy", CultureInfo.CreateSpecificCulture("en-US"), System.Globalization.DateTimeStyles.None, out fo);
                        DateTime fo2;
                        DateTime.TryParseExact(toDate, "dd/MM/yyyy", CultureInfo.CreateSpecificCulture("en-US"), System.Globalization.DateTimeStyles.None, out fo2);
                        // Equal dates pass, so a single-day range is allowed.
                        if (fo <= fo2)
                        {
                           

                            // The URL is built from the original date strings, not from the parsed
                            // DateTime values.
                            string emailHandHistoryUrl = LobbyController.Current.GetEmailhandhistoryUrlByDate(fromDate, toDate);

                            LobbyController.Current.GetEmailHandHistoryAsync(emailHandHistoryUrl, (msg) =>
                            {
                                // The reply arrives through a callback; an empty or null message
                                // is replaced by the generic error text.
                                Toast.MakeText(Context, string.IsNullOrEmpty(msg) ? MsgConstant.Error_Message : msg, ToastLength.Long).Show();
                            });
                        }
                        else
						{
                            // The start date is later than the end date; the error stays visible
                            // until a picker or radio handler hides it again.
                            txtErrorMsg.Text = Resources.GetString(Resource.String.datemismatch);
                            txtErrorMsg.Visibility = ViewStates.Visible;
                        }
                    }
                    else if (string.IsNullOrEmpty(fromDate) && string.IsNullOrEmpty(toDate))
                    {
                        txtErrorMsg.Text = Resources.GetString(Resource.String.dateempty);
                        txtErrorMsg.Visibility = ViewStates.Visible;
                      
                    }
                    else if ((string.IsNullOrEmpty(fromDate) && !string.IsNullOrEmpty(toDate)) || (!string.IsNullOrEmpty(fromDate) && string.IsNullOrEmpty(toDate)))
                    {
                        txtErrorMsg.Text = Resources.GetString(Resource.String.dateempty);
                        txtErrorMsg.Visibility = ViewStates.Visible;
                      
                    }
                }
                else
                {
                    string emailHandHistoryUrl = LobbyController.Current.GetEmailHandHistory(gameCount, gameType);
                    LobbyController.Current.GetEmailHandHistoryAsync(emailHandHistoryUrl, (msg) =>
                    {
                        Toast.MakeText(Context, string.IsNullOrEmpty(msg) ? MsgConstant.Error_Message : msg, ToastLength.Long).Show();
                    });
                }
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, "EmaiHandHistory" + gameType);
            }
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            this.mContext = context;
        }

        /// <summary>
        /// Fullscreens the immersive.
        /// </summary>
        /// <param name="window">Window.</param>
        public void fullScreenImmersive(Window window)
        {
            if (window == null) return;
            fullScreenImmersive(window.DecorView);
        }

        /// <summary>
        /// Fullscreens the immersive.
        /// </summary>
        /// <param name="view">View.</param>
        public void fullScreenImmersive(View view)
        {
            // Immersive sticky mode needs API level 19. Below that, the view is left unchanged.
            if ((int)Build.VERSION.SdkInt >= 19)

            {
                // Flags are OR-ed onto the view's current visibility, so flags already set are
                // kept.
                int uiOptions = (int)view.SystemUiVisibility;

                uiOptions |= (int)SystemUiFlags.LayoutStable;

                uiOptions |= (int)SystemUiFlags.LayoutHideNavigation;

                uiOptions |= (int)SystemUiFlags.LayoutFullscreen;

                uiOptions |= (int)SystemUiFlags.HideNavigation;

                uiOptions |= (int)(SystemUiFlags.Fullscreen);

                uiOptions |= (int)SystemUiFlags.ImmersiveSticky;

                // Xamarin types this property as StatusBarVisibility, so the combined int is cast
                // back.
                view.SystemUiVisibility = (StatusBarVisibility)uiOptions;


            }

        }
        /// <summary>
        /// Converts a date to milliseconds since the Unix epoch, the unit DatePicker.MinDate and
        /// MaxDate expect, keeping only whole days. For example, 1.5 days after the epoch gives
        /// days.Days = 1, which yields 86,400,000 ms. It is used for both the minimum and the
        /// maximum bound.
        /// </summary>
        public long SetMaxDate(DateTime _dt_now)
        {
            var initDate = new DateTime(1970, 1, 1);
            var days = _dt_now - initDate;
            return (long)TimeSpan.FromDays(days.Days).TotalMilliseconds;
        }
        /// <summary>
        /// Tapping the row layout or the text view opens the same picker. These four handlers are
        /// only attached while EnableCashGameDates(true) is in effect.
        /// </summary>
        private void Todaterl_Click(object sender, EventArgs e)
        {
            try
            {
                TodateCalenderControl();
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, nameof(Todaterl_Click));
            }
        }
        private void Fromdaterl_Click(object sender, EventArgs e)
        {
            try
            {
                FromdateCalenderControl();
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, nameof(Fromdaterl_Click));
            }
        }
        private void Toedittext_Click(object sender, EventArgs e)
        {
            try
            {
                TodateCalenderControl();
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, nameof(Toedittext_Click));
            }
        }
        private void Fromedittext_Click(object sender, EventArgs e)
        {
            try
            {
                FromdateCalenderControl();
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, nameof(Fromedittext_Click));
            }
        }
        /// <summary>
        /// Opens the end-date picker, limited to six months before server time up to server time.
        /// The initial selection is the current end text if it parses, otherwise server time.
        /// </summary>
        private void TodateCalenderControl()
        {
            try
            {
                // Hides any previous validation error as soon as the user starts re-picking.
                txtErrorMsg.Visibility = ViewStates.Gone;
                DateTime todate = GlobalApp.Current.ServerDateTime;

                DateTime fromdate = GlobalApp.Current.ServerDateTime.AddMonths(-6);
                DateTime To = DateTime.MinValue;
                // The "End date..." placeholder fails to parse, so an unpicked field falls back to
                // today's server date.
                if (!DateTime.TryParseExact(toedittext.Text.Trim(), "dd/MM/yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"), System.Globalization.DateTimeStyles.None, out To))
                {
                    To = todate;
                }
                int cyear = To.Year;
                int cmonth = To.Month;
                int cday = To.Day;
                // DatePickerDialog months are zero-based, so the month is shifted down by one.
                Todatecalenderdialog = new DatePickerDialog(this.Context, Resource.Style.DatePickerTheme, HandleToDataSet, cyear, cmonth - 1, cday);
                Todatecalenderdialog.DatePicker.MinDate = SetMaxDate(fromdate);
                Todatecalenderdialog.DatePicker.MaxDate = SetMaxDate(todate);
                Todatecalenderdialog.SetTitle("Select Date");
                Todatecalenderdialog.SetOnShowListener(new OnShowDialogListner(RequireContext()));
                Todatecalenderdialog.Show();
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, nameof(TodateCalenderControl));
            }
        }

        /// <summary>
        /// Writes the picked date back as dd/MM/yyyy in en-US. This is the format that
        /// TodateCalenderControl and CheckEmailHandHistory parse, so the three must stay in step.
        /// </summary>
        private void HandleToDataSet(object sender, DateSetEventArgs e)
        {
            try
            {
                DateTime dt = e.Date;
                toedittext.Text = dt.ToString("dd/MM/yyyy", new CultureInfo("en-US"));

            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, nameof(HandleToDataSet));
            }
        }
        /// <summary>
        /// Mirrors TodateCalenderControl for the start date, with the same six-month window. An
        /// unparsable start also falls back to server time, not to the start of the window.
        /// </summary>
        private void FromdateCalenderControl()
        {
            try
            {
                txtErrorMsg.Visibility = ViewStates.Gone;
                DateTime todate = GlobalApp.Current.ServerDateTime;

                DateTime fromdate = GlobalApp.Current.ServerDateTime.AddMonths(-6);
                DateTime From = DateTime.MinValue;
                if (!DateTime.TryParseExact(fromedittext.Text.Trim(), "dd/MM/yyyy", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"), System.Globalization.DateTimeStyles.None, out From))
                {
                    From = todate;
                }


                int cyear = From.Year;
                int cmonth = From.Month;
                int cday = From.Day;



                FromdateCalenderdialog = new DatePickerDialog(this.Context, Resource.Style.DatePickerTheme, HandleFromDataSet, cyear, cmonth - 1, cday);
                FromdateCalenderdialog.DatePicker.MinDate = SetMaxDate(fromdate);
                FromdateCalenderdialog.DatePicker.MaxDate = SetMaxDate(todate);
                FromdateCalenderdialog.SetTitle("Select Date");
                FromdateCalenderdialog.SetOnShowListener(new OnShowDialogListner(RequireContext()));
                FromdateCalenderdialog.Show();
            }
            catch (Exception e)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, e, nameof(FromdateCalenderControl));
            }
        }

        /// <summary>
        /// Dismisses whichever pickers exist and clears the fields, so a second call does nothing.
        /// </summary>
        public void HideCalenderPicker()
        {
            if (FromdateCalenderdialog != null)
            {
                FromdateCalenderdialog.Dismiss();
                FromdateCalenderdialog = null;
            }
            if (Todatecalenderdialog != null)
            {
                Todatecalenderdialog.Dismiss();
                Todatecalenderdialog = null;
            }
        }

        /// <summary>
        /// Uses the same dd/MM/yyyy en-US format as HandleToDataSet, for the same reason.
        /// </summary>
        private void HandleFromDataSet(object sender, DateSetEventArgs e)
        {
            try
            {
                DateTime dt = e.Date;
                fromedittext.Text = dt.ToString("dd/MM/yyyy", new CultureInfo("en-US"));

            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, nameof(HandleFromDataSet));
            }
        }

        /// <summary>
        /// Switches to the lastsng mode. Only its count field stays enabled, and the other radios
        /// are unchecked. The cash sub-options are dimmed, disabled and unhooked, and the date
        /// range is switched off.
        /// </summary>
        private void Lastsngrdb_Click(object sender, EventArgs e)
        {
            try
            {
                if (lastsngrdb.Checked)
                {
                    txtErrorMsg.Visibility = ViewStates.Gone;
                    lasttournamentedittext.Enabled = false;
                    lastsngedittext.Enabled = true;
                    // lasthandrdb stays checked while it is disabled; Cashgamerdb_Click sets it
                    // checked again anyway.
                    lasthandrdb.Checked = true;
                    fromdaterdb.Checked = false;
                    lasttournamentrdb.Checked = false;
                    lastsngrdb.Checked = true;
                    cashgamerdb.Checked = false;

                    // Unhooking these handlers, on top of disabling the radios, keeps them inert
                    // until Cashgamerdb_Click re-adds the handlers.
                    lasthandrdb.Click -= Lasthandrdb_Click;
                    fromdaterdb.Click -= Fromdaterdb_Click;

                    lasthandrdb.Alpha = 0.5f;
                    fromdaterdb.Alpha = 0.5f;
                    lasthandrdb.Enabled = false;
                    fromdaterdb.Enabled = false;
                    spinnerEmailHandHistory.Enabled = false;
                    spinnerEmailHandHistory.Alpha = 0.5f;
                    // Disable date
                    EnableCashGameDates(false);
                    // Caps the count at two characters, so values run up to 99. The filter array
                    // is replaced on every click.
                    lastsngedittext.SetFilters(new IInputFilter[] {
                   new InputFilterLengthFilter(2)});

                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, nameof(Lastsngrdb_Click));
            }
        }

        /// <summary>
        /// Same as Lastsngrdb_Click, but only the tournament count field is enabled.
        /// </summary>
        private void Lasttournamentrdb_Click(object sender, EventArgs e)
        {
            try
            {
                if (lasttournamentrdb.Checked)
                {
                    txtErrorMsg.Visibility = ViewStates.Gone;
                    lasttournamentedittext.Enabled = true;
                    lastsngedittext.Enabled = false;
                    lasttournamentrdb.Checked = true;
                    lasthandrdb.Checked = true;
                    fromdaterdb.Checked = false;
                    lastsngrdb.Checked = false;
                    cashgamerdb.Checked = false;

                    lasthandrdb.Click -= Lasthandrdb_Click;
                    fromdaterdb.Click -= Fromdaterdb_Click;

                    lasthandrdb.Alpha = 0.5f;
                    fromdaterdb.Alpha = 0.5f;
                    lasthandrdb.Enabled = false;
                    fromdaterdb.Enabled = false;
                    spinnerEmailHandHistory.Enabled = false;
                    spinnerEmailHandHistory.Alpha = 0.5f;
                    // Disable date
                    EnableCashGameDates(false);
                    lasttournamentedittext.SetFilters(new IInputFilter[] {
                       new InputFilterLengthFilter(2)});
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, nameof(Lasttournamentrdb_Click));
            }
        }

        /// <summary>
        /// Switches to cash mode and re-enters immersive full screen on the activity window. It
        /// defaults the sub-mode to lasthand, re-hooks both sub-option handlers and turns the date
        /// range off.
        /// </summary>
        private void Cashgamerdb_Click(object sender, EventArgs e)
        {
            try
            {
                if (cashgamerdb.Checked)
                {
                    txtErrorMsg.Visibility = ViewStates.Gone;

                    MainActivity mainAct = this.mContext as MainActivity;
                    fullScreenImmersive(mainAct.Window);
                    lasttournamentedittext.Enabled = false;
                    lastsngedittext.Enabled = false;
                    cashgamerdb.Checked = true;
                    lasthandrdb.Checked = true;
                    fromdaterdb.Checked = false;
                    lasttournamentrdb.Checked = false;
                    lastsngrdb.Checked = false;


                    lasthandrdb.Click -= Lasthandrdb_Click;
                    lasthandrdb.Click += Lasthandrdb_Click;
                    fromdaterdb.Click -= Fromdaterdb_Click;
                    fromdaterdb.Click += Fromdaterdb_Click;

                    lasthandrdb.Alpha = 1f;
                    // fromdaterdb is enabled but dimmed; across these handlers, alpha marks the
                    // selected sub-option rather than whether a control is enabled.
                    fromdaterdb.Alpha = 0.5f;
                    lasthandrdb.Enabled = true;
                    fromdaterdb.Enabled = true;
                    spinnerEmailHandHistory.Enabled = true;
                    spinnerEmailHandHistory.Alpha = 1f;
                    EnableCashGameDates(false);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, nameof(Cashgamerdb_Click));
            }

        }

        /// <summary>
        /// Picks the last-hands cash sub-mode: the spinner is re-enabled and the date range is
        /// turned off.
        /// </summary>
        private void Lasthandrdb_Click(object sender, EventArgs e)
        {
            try
            {
                if (lasthandrdb.Checked)
                {
                    txtErrorMsg.Visibility = ViewStates.Gone;
                    lasthandrdb.Checked = true;
                    fromdaterdb.Checked = false;
                    lasthandrdb.Alpha = 1f;
                    fromdaterdb.Alpha = 0.5f;
                    spinnerEmailHandHistory.Enabled = true;
                    spinnerEmailHandHistory.Alpha = 1f;
                    // Disable date
                    EnableCashGameDates(false);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, nameof(Lasthandrdb_Click));
            }
        }

        /// <summary>
        /// Picks the date-range cash sub-mode: the spinner is dimmed and disabled, and the date
        /// pickers are hooked up.
        /// </summary>
        private void Fromdaterdb_Click(object sender, EventArgs e)
        {
            try
            {
                if (fromdaterdb.Checked)
                {
                    txtErrorMsg.Visibility = ViewStates.Gone;
                    lasthandrdb.Checked = false;
                    fromdaterdb.Checked = true;
                    // EnableCashGameDates(true) below sets these same flags again.
                    fromedittext.Enabled = true;
                    toedittext.Enabled = true;

                    lasthandrdb.Alpha = 0.5f;
                    fromdaterdb.Alpha = 1f;
                    spinnerEmailHandHistory.Enabled = false;
                    spinnerEmailHandHistory.Alpha = 0.5f;
                    EnableCashGameDates(true);
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, nameof(Fromdaterdb_Click));
            }
        }

        /// <summary>
        /// Always unhooks all four date click handlers first and re-adds them only when enabling.
        /// This keeps repeated calls from stacking handlers and leaves disabled fields without
        /// handlers.
        /// </summary>
        private void EnableCashGameDates(bool isEnable)
        {


            fromedittext.Enabled = isEnable;
            toedittext.Enabled = isEnable;

            fromdaterl.Click -= Fromdaterl_Click;
            todaterl.Click -= Todaterl_Click;
            fromedittext.Click -= Fromedittext_Click;
            toedittext.Click -= Toedittext_Click;

            fromdaterl.Enabled = isEnable;
            todaterl.Enabled = isEnable;
            fromedittext.Enabled = isEnable;
            toedittext.Enabled = isEnable;

            if (isEnable)
            {
                fromdaterl.Click += Fromdaterl_Click;
                todaterl.Click += Todaterl_Click;
                fromedittext.Click += Fromedittext_Click;
                toedittext.Click += Toedittext_Click;
                fromedittext.SetTextColor(Android.Graphics.Color.Black);
                toedittext.SetTextColor(Android.Graphics.Color.Black);
            }
            else
            {
                // ARGB string: black with alpha 0x40, about a quarter opacity, so disabled dates
                // appear greyed.
                fromedittext.SetTextColor(Android.Graphics.Color.ParseColor("#40000000"));
                toedittext.SetTextColor(Android.Graphics.Color.ParseColor("#40000000"));
            }
        }
    }
}
