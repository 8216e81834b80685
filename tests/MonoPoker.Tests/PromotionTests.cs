// The promotion jobs of the lobby (PM1–PM8), through the app's own code on the device
// stand-in: one device logs in once and each test goes from the lobby as a person would, checking
// what the app shows, the pages its web views load, the intents that leave the app and the requests
// the servers got (banners, contests and trophies come from the stand-in's state).
using System;
using DeviceHost;
using Xunit;

namespace MonoPoker.Tests
{
    [Collection("device")]
    public class PromotionTests : IClassFixture<LoggedInPhone>
    {
        /// <summary>
        /// The class fixture is built once for every test in this class, so the device's screen,
        /// open tables, enrolments and balances carry over from one test to the next.
        /// </summary>
        readonly LoggedInPhone fx;
        DeviceProcess Phone => fx.Phone;

        /// <summary>
        /// xUnit builds a new instance for each test, so this constructor runs before every test
        /// and brings the shared device back to the lobby whatever the previous test left open.
        /// </summary>
        public PromotionTests(LoggedInPhone fx)
        {
            this.fx = fx;
            // every test starts in the lobby, with the first visit's guided tour closed
            var s = Phone.Command("screen");
            // The screen returned by the lobby tap replaces s, so the Skip check below looks at
            // the lobby and not at the table that was open.
            if (s.Contains("== GameActivity =="))
                s = Phone.Command("tap button_Lobby");
            // Skip is tapped only when its button is listed, because the tour shows only on the
            // first visit and later tests find it closed.
            if (s.Contains("Button  \"Skip\""))
                Phone.Command("tap Skip");
        }

        /// <summary>Asserts the screen shows <paramref name="text"/>, letting the app run a little for it.</summary>
        string Shows(string s, string text, int seconds = 5)
        {
            // Until's text is appended rather than assigned, so the assertion passes whether the
            // text was already on the screen passed in or appeared while waiting; the combined
            // text is returned so callers can check further lines against it.
            if (!s.Contains(text))
                s += fx.Until(text, seconds);
            Assert.Contains(text, s);
            return s;
        }

        /// <summary>Opens the cash lobby's Hold'em tables (the lobby's idle state: no side panel chosen).</summary>
        string CashHoldem()
        {
            // The reply "no visible view" means the Hold'em tab is not on screen because another
            // side panel is chosen; tapping txtCashOuter brings the cash tabs back, and the tab is
            // tried once more.
            var s = Phone.Command("tap tvCashGameHoldem");
            if (s.Contains("no visible view"))
            {
                Phone.Command("tap txtCashOuter");
                s = Phone.Command("tap tvCashGameHoldem");
            }
            return s;
        }

        [Fact]
        public void PM1_PromotionsListTheRunningBannersAndABannerOpensItsPage()
        {
            var s = Phone.Command("tap txtPromotionsOuter");
            // This waits up to 5 seconds for the list to fill with two rows; the returned text
            // also carries the banner request checked next.
            s = Shows(s, "lvPromotions  ListView  [rows: 2]");
            Assert.Contains("rest: GET node api/v1/cms/banner/get-banners-v2", s);
            Assert.Contains("txvpromotionloading  TextView  \"Welcome Bonus\"", s);
            Assert.Contains("\"Weekend Freeroll\"", s);
            // A banner called Diwali must not appear among the two rows, so the list is filtered
            // and not every banner is shown.
            Assert.DoesNotContain("Diwali", s);

            // Rows are zero-based, so row 1 is the second banner, and its title is expected in the
            // page header.
            s = Phone.Command("item lvPromotions 1");
            Assert.Contains("txtHeaderPromotions  TextView  \"Weekend Freeroll\"", s);
            Assert.Contains("Promotion_webview  WebView  [url: https://www.cardroom.example/promotions/weekend-freeroll]", s);
            // Closing the page must take its web view off the screen.
            s = Phone.Command("tap imgPromotionClose");
            Assert.DoesNotContain("Promotion_webview", s);
        }

        [Fact]
        public void PM2_TheContestMenuAndTheLeaderboardOpenTheLeaguesPages()
        {
            // the contest server counts the player's new contests on the trophy icon
            var s = Phone.Command("push socket contestNotificationCount {\"count\":\"3\"}");
            // The count arrives over the socket as the string "3", and the badge is expected to
            // show it unchanged.
            s = Shows(s, "btnContestCount  Button  \"3\"");

            s = Phone.Command("tap imgcontest");
            s = Shows(s, "lvContestList  ListView  [rows: 2]");
            Assert.Contains("rest: GET node api/v1/gamification/contests/challenges/notification/count", s);
            Assert.Contains("contestTxvName  TextView  \"Daily Hand Challenge\"", s);
            s = Phone.Command("item lvContestList 0");
            // The assertion ends at "token=", so it passes whatever token value follows.
            Assert.Contains("ContestWebview  WebView  [url: https://www.cardroom.example/challenges?leagueId=701&platform=monopoker-cash&token=", s);
            Phone.Command("tap imgContestWebClose");

            // The leaderboard list must load its entries, not the "LeaderBoard not found" text.
            s = Phone.Command("tap txtLeaderBoard");
            s = Shows(s, "\"Weekly Leaderboard\"");
            Assert.DoesNotContain("LeaderBoard not found", s);
            // Tapping by visible text opens that leaderboard, which is expected to carry league
            // 702 instead of 701.
            s = Phone.Command("tap Weekly Leaderboard");
            Assert.Contains("ContestWebview  WebView  [url: https://www.cardroom.example/challenges?leagueId=702&platform=monopoker-cash&token=", s);
            Phone.Command("tap imgContestWebClose");
        }

        [Fact]
        public void PM3_AHandChallengeOfTheTablesStakeIsOfferedAtTheTableEnrolsThePlayerAndCountsHisHandsAsTheMoneyBagDoes()
        {
            // the NL Hold'em 1/2 table: the stand-in's daily hand challenge runs on Hold'em with big blind 2
            var s = CashHoldem();
            // At most two extra taps on txtCashOuter are made while waiting for the fbView button,
            // which switches to the stake view.
            for (int i = 0; i < 2 && !s.Contains("fbView  FloatingActionButton"); i++)
                s = Phone.Command("tap txtCashOuter");
            // fbView is tapped only when the stake list is missing, so a stake view left open by
            // an earlier test is used as it is.
            if (!s.Contains("lvCash  ListView"))
                Phone.Command("tap fbView");
            fx.Until("lvCash  ListView", 5);
            // Row 0 is the first stake, the NL Hold'em 1/2 stake that the challenge runs on.
            Phone.Command("item lvCash 0");
            fx.Until("btnWatch", 5);
            // the stake's bounty (the stand-in's promotion of NL Hold'em 1/2) shows at the table
            s = Shows(Phone.Command("tap btnWatch"), "Textview_Bounty_Count  TextView  \"BOUNTY COUNT - 3\"", 10);
            Assert.Contains("rest: POST root socketio/getPromotionData", s);
            // the money bag's panel shows only once tapped, at the first tap, and its texts with it
            Assert.DoesNotContain("llMoneyBag", s);
            Assert.DoesNotContain("txtMoneyBag", s);
            // The first tap opens the panel, and with no hand played yet the count reads 0 of 10.
            s = Shows(Phone.Command("tap button_MoneyBag"), "txtMoneyBagHands  TextView  \"0/10\"");
            Assert.Contains("llMoneyBag  LinearLayout", s);
            Assert.Contains("txtMoneyBagHandslbl  TextView  \"CASH\"", s);
            // the money bag reads its campaign's window (the stand-in's runs all day)
            Assert.Contains("txtMoneyBagTime  TextView  \"00:00-23:59\"", s);
            // A second tap on the same button closes the panel and removes its texts again.
            s = Phone.Command("tap button_MoneyBag");
            Assert.DoesNotContain("llMoneyBag", s);
            Assert.DoesNotContain("txtMoneyBag", s);
            // the table asks for its hand challenge when it comes back from a lost connection
            s = Phone.Command("drop sfs");
            s = Shows(s, "txtMessage  TextView  \"Play 5 hands, win 100 Bonus: ENROLL\"", 10);
            Assert.Contains("rest: POST node api/v1/gamification/lobby/contests/enrollStatus", s);
            // no hand count shows before I enrol
            Assert.DoesNotContain("handcountLL", s);
            Assert.DoesNotContain("textview_Handcount", s);
            // Enrolling must show the success toast and send the league register request.
            s = Phone.Command("tap btnEnroll");
            s = Shows(s, "-- toast: \"Enrolled successfully\"");
            Assert.Contains("rest: POST node api/v1/gamification/league/register", s);
            // seated (the table RING#5001 has three players), my hands count in the header and in the stake's money bag
            Phone.Command("tap rlSitHere#4");
            // The buy-in is confirmed with the amount the form proposes.
            Phone.Command("tap btnBuyOK");
            // After sitting, the reopened money bag still reads 0 of 10, and the header's hand
            // count now appears at 0 of 5.
            s = Shows(Phone.Command("tap button_MoneyBag"), "txtMoneyBagHands  TextView  \"0/10\"");
            Assert.Contains("llMoneyBag  LinearLayout", s);
            Assert.Contains("handcountLL  LinearLayout", s);
            Assert.Contains("textview_Handcount  TextView  \"0/5\"", s);
            // One RoundEnd for this table's room, with delay 0, counts a single hand: the header
            // goes from 0/5 to 1/5 and the money bag from 0/10 to 1/10.
            s = Shows(Phone.Command("push sfs RoundEnd {\"roomName\":\"RING#5001\",\"delay\":0}"), "textview_Handcount  TextView  \"1/5\"");
            Shows(s, "txtMoneyBagHands  TextView  \"1/10\"");
            // Back in the lobby, the enrol button must not be on screen.
            Assert.DoesNotContain("btnEnroll", Phone.Command("tap button_Lobby"));
        }

        [Fact]
        public void PM4_ReferAFriendShowsTheBonusSharesTheLinkAndShowsTheHistory()
        {
            var s = Phone.Command("tap txtReferFriend");
            // The bonus amount of 500 comes from the RAFBonus request checked next.
            s = Shows(s, "txtReferFriendAndBonus  TextView  \"500\"");
            Assert.Contains("rest: GET raf RAFService/RAFBonus", s);
            // The WhatsApp share leaves the app with a plain-text SEND intent; back returns to the
            // popup for the next share button.
            s = Phone.Command("tap imgbtnWhatsapp");
            Assert.Contains("-- left the app: Intent { act=android.intent.action.SEND typ=text/plain", s);
            Phone.Command("back");
            // The More button leaves the app through the system chooser instead of a direct SEND.
            s = Phone.Command("tap imgbtnMore");
            Assert.Contains("-- left the app: Intent { act=android.intent.action.CHOOSER", s);
            Phone.Command("back");
            // the policy page is the server's HTML
            s = Phone.Command("tap txtReferEarnPolicy");
            // The web view loads a data: URL built from the policy HTML that RAFPolicy returned,
            // not a page address, and it is shown disabled.
            s = Shows(s, "termsAndConditionWebView  WebView  [disabled, url: data:text/html;charset=utf-8,<p>Refer a friend: you earn a bonus");
            Assert.Contains("rest: GET raf RAFService/RAFPolicy -> 200", s);
            Phone.Command("tap imgcross");
            // The history comes from RAFHistory, and with no referrals the count reads 0.
            s = Phone.Command("tap txtHistory");
            s = Shows(s, "txtReferredFriend  TextView  \"0\"");
            Assert.Contains("rest: GET raf RAFService/RAFHistory", s);
            // Closing the popup must remove the bonus text with it.
            s = Phone.Command("tap llReferFriendPopupClose");
            Assert.DoesNotContain("txtReferFriendAndBonus", s);
        }

        [Fact]
        public void PM5_TheAdvantageBannerOpensTheLoyaltyPageAndALevelUpShowsItsPopup()
        {
            // The URL is checked in two parts, so the uid value between them can be anything.
            var s = Phone.Command("tap advantage");
            Assert.Contains("contest_webview  WebView  [url: https://www.cardroom.example/advantage?uid=", s);
            Assert.Contains("&platform=monopoker-cash", s);

            // The pushed level update carries the level name and the crowns that the popup texts
            // are built from.
            s = Phone.Command("push socket levelUpdate {\"userId\":\"1001\",\"levelName\":\"Jacks Den\",\"crowns\":50}");
            s = Shows(s, "txtPopUpRange  TextView  \"You have climbed up to the  Jacks Den.\"");
            Assert.Contains("txtPopUpCrown  TextView  \"Your have been awarded 50 Crowns.\"", s);
            // the lobby's badge shows the new level
            Shows(s, "imgadvantage52  ImageView  [image: drawable/Jacksden]");
            // (at log-in it showed the account's level); the next account update, which a bonus credit asks for, keeps the new one
            Assert.Contains("imgadvantage52  ImageView  [image: drawable/RookieIcon]", fx.FirstLobby);
            // A bonus credit makes the app send a game.account request to the game server, which
            // is waited for in the log.
            Shows(Phone.Command("push socket bonusCredit {}"), "sfs: player1 game.account");
            // After the account update has been answered, the badge must still show the level from
            // the push.
            Assert.Contains("imgadvantage52  ImageView  [image: drawable/Jacksden]", Phone.Command("wait 1"));
            // Tapping the popup's heading dismisses it.
            s = Phone.Command("tap txtPopUpHeading");
            Assert.DoesNotContain("txtPopUpRange", s);
        }

        [Fact]
        public void PM6_MyTrophiesListTheTournamentsIWonAndKnowMoreShowsTheRules()
        {
            var s = Phone.Command("tap txt_my_trophy_inner");
            // The trophy list is expected to hold exactly one won tournament, Sunday Special.
            s = Shows(s, "trouphyplist_dialog  ListView  [rows: 1]");
            Assert.Contains("rest: GET tomcat pokerrest/userreports/v1/myVirtualTrophy", s);
            Assert.Contains("\"Sunday Special\"", s);
            s = Phone.Command("tap txvknowmore");
            s = Shows(s, "Win a tournament to earn its trophy.");
            Assert.Contains("rest: GET tomcat pokerrest/userreports/v1/virtualTrophyCriteria", s);

            // a photo with the trophy: the camera permission first (asked for once), then the trophy's camera screen
            s = Phone.Command("item trouphyplist_dialog 0") + fx.Until("Photos with Trophy can not be taken if permission is denied.", 3);
            // When the explanation shows, the permission is granted and the row is selected again,
            // since the first selection stopped at the prompt.
            if (s.Contains("Photos with Trophy"))
            {
                Phone.Command("tap Continue");
                Phone.Command("tap allow");
                s = Phone.Command("item trouphyplist_dialog 0");
            }
            // The camera screen shows the chosen trophy's name.
            s = Shows(s, "== TrophyCameraActivity ==");
            Assert.Contains("txtTrophyCameraName  TextView  \"Sunday Special\"", s);
            // Capturing hands off to the system camera through an IMAGE_CAPTURE intent; cancelling
            // it returns to the trophy screen.
            s = Phone.Command("tap btnTrophyCapture");
            Assert.Contains("-- left the app: Intent { act=android.media.action.IMAGE_CAPTURE", s);
            Phone.Command("camera cancel");
            // Closing the camera screen goes back to the main activity.
            s = Phone.Command("tap btnTrophyClose");
            Assert.Contains("== MainActivity ==", s);
        }

        [Fact]
        public void PM7_RabbitsAreTransferredToAnotherPlayerWithinTheBalance()
        {
            var s = Phone.Command("tap txtSettings");
            // The rabbit balance of 5 comes from the rabbithunt getdata request.
            s = Shows(s, "txtRabbitBalance  TextView  \"Rabbit balance: 5\"");
            Assert.Contains("rest: GET tomcat pokerrest/rabbithunt/v1/getdata", s);
            // No validation message may show before a transfer is attempted.
            Assert.DoesNotContain("txtValidate", s);
            s = Phone.Command("tap tvEarnRabbits");
            Assert.Contains("txtRabbitInfo  TextView  \"Cash games: 50 hands earn 1 rabbits. Time: 60 minutes earn 1 rabbits. MTT: 5 tourneys earn 2 rabbits. STT: 10 tourneys earn 1 rabbits.\"", s);
            s = Phone.Command("tap rlRabbitHunt");
            Assert.DoesNotContain("txtValidate", s);
            Phone.Command("type etRabbitUsername player2");
            // 7 is more than the balance of 5, so only the amount error shows, and no
            // transferchips request is sent.
            Phone.Command("type etRabbitTransferAmount 7");
            s = Phone.Command("tap rlRabbitTransfer");
            Assert.Contains("txtValidateRabbitAmount  TextView  \"Enter a whole number of rabbits from 1 up to your rabbit balance\"", s);
            Assert.DoesNotContain("txtValidateUserName", s);
            Assert.DoesNotContain("transferchips", s);

            // 2 is within the balance, so the transfer goes to the server, and the balance becomes
            // 5 − 2 = 3.
            Phone.Command("type etRabbitTransferAmount 2");
            s = Phone.Command("tap rlRabbitTransfer");
            s = Shows(s, "2 Rabbit Transferred Successfully");
            Assert.Contains("rest: GET tomcat pokerrest/rabbithunt/v1/transferchips", s);
            s = Shows(s, "txtRabbitBalance  TextView  \"Rabbit balance: 3\"");
        }

        [Fact]
        public void PM7_ATransferNeedsAPlayerNameAndTheServerRefusesAnUnknownPlayer()
        {
            var s = Phone.Command("tap txtSettings");
            // Only the label's start is checked, because the balance on this shared device depends
            // on whether the successful transfer test ran first.
            s = Shows(s, "txtRabbitBalance  TextView  \"Rabbit balance: ");
            s = Phone.Command("tap rlRabbitHunt");
            Assert.DoesNotContain("txtValidateUserName", s);
            // Typing nothing after the id leaves the name field empty, which is rejected on the
            // device with the name error alone and no server request.
            Phone.Command("type etRabbitUsername ");
            Phone.Command("type etRabbitTransferAmount 1");
            s = Phone.Command("tap rlRabbitTransfer");
            Assert.Contains("txtValidateUserName  TextView  \"Enter the user name of an existing player\"", s);
            Assert.DoesNotContain("txtValidateRabbitAmount", s);
            Assert.DoesNotContain("transferchips", s);

            // A name that is filled in but unknown reaches the server, which refuses it; the same
            // name error shows, and the typed name stays in the field.
            Phone.Command("type etRabbitUsername nobody9");
            s = Phone.Command("tap rlRabbitTransfer");
            s = Shows(s, "rest: GET tomcat pokerrest/rabbithunt/v1/transferchips");
            s = Shows(s, "txtValidateUserName  TextView  \"Enter the user name of an existing player\"");
            Assert.DoesNotContain("Rabbit Transferred Successfully", s);
            Assert.Contains("etRabbitUsername  EditText  \"nobody9\"", s);
        }

        [Fact]
        public void PM8_HowToPlayTheTutorialAndTheHelpTourTeachTheGame()
        {
            var s = Phone.Command("tap txtHowToPlay");
            // How to play loads an embedded YouTube video in the leaderboard web view.
            Assert.Contains("LeaderBoard_webview  WebView  [url: https://www.youtube.com/embed/", s);
            s = Phone.Command("tap txvTutorial");
            // The tutorial reuses the same web view, with a user_id parameter added to its page
            // URL.
            Assert.Contains("LeaderBoard_webview  WebView  [url: https://www.cardroom.example/interactive-tutorial?user_id=", s);
            Phone.Command("tap imgLeaderBoardClose");

            // the tour starts from the idle lobby
            CashHoldem();
            // The help tour opens at its first of four steps.
            s = Phone.Command("tap imghelp");
            Assert.Contains("TextView  \"1/4\"", s);
            Assert.Contains("\"Play cash games on the tables of your choice.\"", s);
            // Next moves to the second step, about tournaments.
            s = Phone.Command("tap Next");
            Assert.Contains("\"Join tournaments and win big prize pools.\"", s);
            // Skip ends the tour, so its Next button is gone.
            s = Phone.Command("tap Skip");
            Assert.DoesNotContain("\"Next\"", s);
        }
    }
}
