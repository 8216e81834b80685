// The player's tools and settings (I2 gameplay and lobby preferences, I3 bet-size
// presets, I4 the look, I7 a recognised player's profile, I10 e-mailed hand history), through the
// app's own code on the device stand-in: one device logs in once; each test opens the lobby's
// Settings (or a table) as a person would. With --log the screen carries the requests the servers
// got ("** sfs: USER COMMAND {…}", "** rest: …"), which the tests check besides the screen.
using System;
using System.Linq;
using DeviceHost;
using Server;
using Xunit;

namespace MonoPoker.Tests
{
    public sealed class PhoneInSettings : IDisposable
    {
        public DeviceProcess Phone { get; } = new DeviceProcess("--log", "--no-socket");

        public PhoneInSettings()
        {
            Phone.StartAtLogin();
            Phone.LogIn("Balance:  2500");
            Phone.Command("tap Skip");
        }

        /// <summary>Lets the app run until the screen shows <paramref name="text"/> (or the time is up); returns all it showed meanwhile.</summary>
        public string Until(string text, int seconds = 15) => Phone.Until(text, seconds);

        /// <summary>The lobby's Settings panel, opened anew (from a table too).</summary>
        public string Settings()
        {
            if (Phone.Screen().Contains("== GameActivity =="))
                Phone.Command("tap button_Lobby");
            return Phone.Command("tap txtSettings");
        }

        public void Dispose() => Phone.Dispose();
    }

    [Collection("Device")]
    public class PreferenceTests : IClassFixture<PhoneInSettings>
    {
        readonly PhoneInSettings fx;
        DeviceProcess Phone => fx.Phone;

        public PreferenceTests(PhoneInSettings fx)
        {
            this.fx = fx;
        }

        /// <summary>Asserts the server got <paramref name="line"/>; its log line may come with a later screen.</summary>
        void Sent(ref string s, string line)
        {
            if (!s.Contains(line))
                s += fx.Until(line, 5);
            Assert.Contains(line, s);
        }

        /// <summary>The cash lobby's Hold'em tables (room view), from a table too.</summary>
        string CashTables()
        {
            if (Phone.Screen().Contains("== GameActivity =="))
                Phone.Command("tap button_Lobby");
            return Phone.Command("tap tvCashGameHoldem");
        }

        /// <summary>Opens the empty NL Hold'em 1/2 table (RING#5002) from the cash lobby unless a table is open.</summary>
        void AtTable()
        {
            if (Phone.Screen().Contains("== GameActivity =="))
                return;
            CashTables();
            Phone.Command("item lvCashFreerollRooms 1");
            fx.Until("RLSeatHolder1");
        }

        /// <summary>Logs out and in as <paramref name="user"/>; returns the cash lobby's Hold'em tables once the game server answered the log-in.</summary>
        string LogInAs(string user)
        {
            Phone.LogOutAndIn(user);
            fx.Until("sfs: " + user + " user.getUserSettings");
            Phone.Command("wait 1");
            return CashTables();
        }

        [Fact]
        public void I2_HideEmptyTablesIsSavedAndTheLobbyLeavesThemOutAndASeatPreferenceIsSavedOrCleared()
        {
            Assert.Contains("txtTotalRoomPlayer  TextView  \"0/6\"", CashTables());
            fx.Settings();
            Phone.Command("tap rlGameSettings");
            var s = Phone.Command("tap rlSettingsHideEmptyTables");
            Assert.Contains("chkSettingHideEmptyTables  CheckBox  [checked]", s);
            Sent(ref s, "sfs: player1 game.userPreferencesJSON {\"UP_HIDE_EMPTY_TABLES\":true");
            s = CashTables();
            Assert.DoesNotContain("\"0/6\"", s);
            Assert.Contains("txtTotalRoomPlayer  TextView  \"3/6\"", s);
            // a log-in brings the player's own preferences: player2 saved none, player1's come back
            Assert.Contains("txtTotalRoomPlayer  TextView  \"0/6\"", LogInAs("player2"));
            s = LogInAs("player1");
            Assert.DoesNotContain("\"0/6\"", s);
            Assert.Contains("txtTotalRoomPlayer  TextView  \"3/6\"", s);

            // the server keeps it: the panel opens with the box ticked; unticking brings the empty tables back
            fx.Settings();
            s = Phone.Command("tap rlGameSettings");
            Assert.Contains("chkSettingHideEmptyTables  CheckBox  [checked]", s);
            s = Phone.Command("tap rlSettingsHideEmptyTables");
            Sent(ref s, "sfs: player1 game.userPreferencesJSON {\"UP_HIDE_EMPTY_TABLES\":false");
            Assert.Contains("txtTotalRoomPlayer  TextView  \"0/6\"", CashTables());

            // seat preference on nine-seat tables
            fx.Settings();
            s = Phone.Command("tap rlGameSettings_SeatPreferences");
            Assert.Contains("txtSeat9  TextView  \"9\"", s);
            s = Phone.Command("tap txtSeat3");
            Sent(ref s, "sfs: player1 game.userPreferencesJSON {\"seatId9Table\":3");
            // the chosen seat tapped again: any seat
            s = Phone.Command("tap txtSeat3");
            Sent(ref s, "sfs: player1 game.userPreferencesJSON {\"seatId9Table\":0");
        }

        [Fact]
        public void I2_HandStrengthTickedAtATableGoesToTheServerAndShowsInTheLobbySettings()
        {
            AtTable();
            Phone.Command("tap button_Menu");
            var s = Phone.Command("tap hdCgPreferences");
            bool was = s.Contains("chbHandStrength  CheckBox  [checked]");
            s = Phone.Command("tap chbHandStrength");
            Sent(ref s, "sfs: player1 game.userPreferencesJSON {\"showHandStrength\":" + (!was).ToString().ToLowerInvariant());
            fx.Settings();
            s = Phone.Command("tap rlGameSettings");
            Assert.Contains("chkSettingHandStrength  CheckBox" + (was ? "\n" : "  [checked]"), s);
            // and back from the lobby
            s = Phone.Command("tap rlSettingsHandStrength");
            Sent(ref s, "sfs: player1 game.userPreferencesJSON {\"UP_SHOW_HAND_STRENGTH\":" + was.ToString().ToLowerInvariant());
        }

        [Fact]
        public void I3_BetOptionsAskForTheCustomPotPercentThenApplyAndSave()
        {
            fx.Settings();
            var s = Phone.Command("tap rlBetOptions");
            Assert.Contains("bu_apply  Button  [disabled]", s);
            // post-flop button 1: "Pot %" with a custom percentage
            Phone.Command("item spin_1 4");
            s = Phone.Command("item spin_2 5");
            Assert.Contains("et_spin_2  EditText", s);
            s = Phone.Command("tap bu_apply");
            Assert.Contains("\"Please enter custom pot %.\"", s);
            Assert.DoesNotContain("user.saveUserSettings", s);

            // the field's 1..150 filter takes a digit typed over the selected value, and lets the
            // field be cleared
            var filter = new MonoPoker.Helpers.InputFilterMinMax(1, 150);
            Assert.Null(filter.FilterFormatted(new Java.Lang.String("3"), 0, 1, new Android.Text.SpannableString("25"), 0, 2));
            Assert.Null(filter.FilterFormatted(new Java.Lang.String(""), 0, 0, new Android.Text.SpannableString("25"), 0, 2));
            Assert.NotNull(filter.FilterFormatted(new Java.Lang.String("9"), 0, 1, new Android.Text.SpannableString("25"), 2, 2));
            Phone.Command("type et_spin_2 25");
            s = Phone.Command("tap bu_apply");
            Assert.Contains("\"New bet setting have been applied\"", s);
            Sent(ref s, "sfs: player1 user.saveUserSettings {\"keys\":[{\"keyName\":\"APP_PRE_FLOP_BUTTON1\"");
            // the typed 25 is what is saved and shown, though Done was never pressed on the keyboard
            Assert.Contains("{\"keyName\":\"APP_POST_FLOP_BUTTON1\",\"keyValue\":\"Custom#25\"", s);
            Assert.Contains("tf_set_on_button_1  TextView  \"25%\"", s);
            Assert.Contains("bu_apply  Button  [disabled]", Phone.Screen());
        }

        [Fact]
        public void I4_ACardThemeIsAppliedAndSaved()
        {
            string CardSettings()
            {
                fx.Settings();
                Phone.Command("tap rlThemeSettings");
                return Phone.Command("tap rlCardSettings");
            }
            string Saved(string key, string value) =>
                "sfs: player1 user.saveUserSettings {\"keys\":[{\"keyName\":\"" + key + "\",\"keyValue\":\"" + value + "\",";
            var s = CardSettings();
            Assert.Contains("btnThemeApply  Button  [disabled]", s);
            // the face not in use now and back design 3
            bool classic = s.Contains("radioButtonClassic  RadioButton  [checked]");
            Phone.Command("tap " + (classic ? "radioButton4Color" : "radioButtonClassic"));
            Phone.Command("tap imgbackcardBG3");
            s = Phone.Command("tap btnThemeApply");
            Assert.Contains("\"Saved Successfully .\"", s);
            Sent(ref s, Saved("cardtype", classic ? "fourcolordeck" : "classic"));
            Sent(ref s, Saved("bcardtype", "bcard3"));
            // reopened, only the saved back design's tick shows; only the face changes: the saved back design goes with it
            s = CardSettings();
            Assert.Contains("btnThemeApply  Button  [disabled]", s);
            Assert.Contains("btnbackcardBG3icon  ", s);
            foreach (var other in new[] { 1, 2, 4 })
                Assert.DoesNotContain("btnbackcardBG" + other + "icon  ", s);
            Phone.Command("tap radioButtonFullColor");
            s = Phone.Command("tap btnThemeApply");
            Sent(ref s, Saved("cardtype", "fullcolorgloss"));
            Sent(ref s, Saved("bcardtype", "bcard3"));
            // only the back design changes: the saved face goes with it; the saved design leaves Apply off
            CardSettings();
            Assert.Contains("btnThemeApply  Button  [disabled]", Phone.Command("tap imgbackcardBG3"));
            Phone.Command("tap imgbackcardBG2");
            s = Phone.Command("tap btnThemeApply");
            Sent(ref s, Saved("cardtype", "fullcolorgloss"));
            Sent(ref s, Saved("bcardtype", "bcard2"));
            // the table themes appInitData lists open the table chooser
            s = Phone.Command("tap rlTableThemeSettings");
            Assert.Contains("btnTableThemeApply  Button", s);
        }

        [Fact]
        public void I10_HandHistoryOfTheLastTournamentsAndOfTheLastCashHandsIsMailed()
        {
            fx.Settings();
            Phone.Command("tap rlEmailHandHistorySettings");
            Phone.Command("tap lasttournamentrdb");
            Phone.Command("type lasttournamentedittext 5");
            var s = Phone.Command("tap email_submit");
            s += fx.Until("will be mailed", 5);
            Assert.Contains("rest: GET tomcat pokerrest/emailHandHistory/v1/handHistoryData -> 200", s);
            Assert.Contains("\"The hand history of your last 5 tournaments will be mailed to player1@mail.example.\"", s);

            // the cash-game mode's count list: the second count
            Phone.Command("tap cashgamerdb");
            Phone.Command("item spinnerEmailHandHistory 1");
            s = Phone.Command("tap email_submit");
            s += fx.Until("hands will be mailed", 5);
            Assert.Contains("\"The hand history of your last 10 cash game hands will be mailed to player1@mail.example.\"", s);
        }

        [Fact]
        public void I10_HandHistoryByDatesNeedsBothDatesInOrder()
        {
            fx.Settings();
            Phone.Command("tap rlEmailHandHistorySettings");
            Phone.Command("tap cashgamerdb");
            Phone.Command("tap fromdaterdb");
            var s = Phone.Command("tap email_submit");
            Assert.Contains("txtErrorMsg  TextView  \"Please select both dates.\"", s);

            DateTime early = DateTime.Today.AddDays(-20), late = DateTime.Today.AddDays(-10);
            Pick("fromedittext", late);
            Pick("toedittext", early);
            s = Phone.Command("tap email_submit");
            Assert.Contains("txtErrorMsg  TextView  \"The start date must not be after the end date.\"", s);
            Assert.DoesNotContain("emailHandHistory", s);

            Pick("fromedittext", early);
            Pick("toedittext", late);
            s = Phone.Command("tap email_submit");
            s += fx.Until("will be mailed", 5);
            Assert.Contains("\"The hand history of your hands from " + early.ToString("dd/MM/yyyy") + " to " + late.ToString("dd/MM/yyyy") + " will be mailed to player1@mail.example.\"", s);
        }

        /// <summary>Picks <paramref name="day"/> in the date picker the field opens.</summary>
        void Pick(string field, DateTime day)
        {
            Assert.Contains("title: \"Select Date\"", Phone.Command("tap " + field));
            Phone.Command("date " + day.ToString("yyyy-MM-dd"));
            Assert.Contains(field + "  TextView  \"" + day.ToString("dd/MM/yyyy") + "\"", Phone.Command("tap positive"));
        }

        [Fact]
        public void I7_ARecognisedPlayersBadgeOpensTheirAchievements()
        {
            AtTable();
            // the server seats player2, whom the room recognises, on seat 1
            var free = string.Concat(Enumerable.Range(2, 5).Select(i => ",{\\\"seatId\\\":" + i + ",\\\"occupied\\\":false}"));
            var s = Phone.Command("push sfs SeatInfo {\"roomName\":\"RING#5002\",\"seatinfo\":\"{\\\"seats\\\":[{\\\"seatId\\\":1,\\\"occupied\\\":true,\\\"playerId\\\":" +
                StandInState.CreateDefault().Find("player2").UserId + ",\\\"playerName\\\":\\\"player2\\\",\\\"chipsLeftDecimal\\\":100.0}" + free + "]}\"}");
            Assert.Contains("imgElrorio52  ImageView", s);
            s = Phone.Command("tap rlSitHere");
            s = Phone.Command("tap BtnAddaRecognition");
            s += fx.Until("lblTournamentName", 5);
            Assert.Contains("rest: POST tomcat PokerService/user/getRecognizedUserData -> 200", s);
            Assert.Contains("txtName  TextView  \"player2\"", s);
            Assert.Contains("lblTournamentName  TextView  \"Sunday Special winner\"", s);
            Assert.Contains("lblTournamentMonths  TextView  \"Mar 2026,Sep 2026\"", s);
            Phone.Command("tap closepopup");
        }
    }
}
