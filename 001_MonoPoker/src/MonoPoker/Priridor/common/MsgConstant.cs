/*
 * Holds the app's user-facing message texts as public static members. Most are plain text. Some
 * carry {0}/{1} items for string.Format, some carry named tokens in braces that need string
 * replacement, and some are HTML fragments meant to be joined in order. Only WaitingForMinimumMsg
 * is computed, and it reads the lobby filter state on every access. The fields are static and
 * writable rather than const, so an assignment anywhere changes the text for every later reader.
 */
namespace MonoPoker.Priridor.common
{
    public class MsgConstant
    {
        public static string WaitingForMinimumMsg
        {
            get
            {
                // The && chain stops at the first null, so a null lobbyfilter or cashFilter falls
                // to the else branch without throwing; lvs is read only when both exist.
                if (Global.GlobalApp.Current.lobbyfilter != null && Global.GlobalApp.Current.lobbyfilter.cashFilter != null && Global.GlobalApp.Current.lobbyfilter.cashFilter.lvs)
                {
                    return "The smarter you play, the luckier you'll be! Please wait for another player to join.";
                }
                else
                {
                    return "The smarter you play, the luckier you'll be! Please wait for another player to join.";
                }
            }
        }

        public static string exitSitGame = "You will be eliminated from the game. Continue to leave seat?";
        /// <summary>
        /// {name} is a named token, not a format item: string.Format throws FormatException on it,
        /// so callers must substitute it by string replacement.
        /// </summary>
        public static string muteUserMsg = "User {name} not found in room.";

        /// <summary>
        /// The \n gives a line break inside the text, and the count of four tables is literal text
        /// here.
        /// </summary>
        public static string MaxRoomJoinTourney = "Your Tourney has started. To participate, please exit one of the open rooms and go to Tourney lobby to join the Tourney Table.\n NOTE:You can play on only 4 tables at a time!";

        public static string CashierJoinTourney = "Your Tourney has started. To participate, please close cashier and go to Tourney lobby to join the Tourney Table.";

        /// <summary>
        /// {playerName} is a different token from the {name} used in the neighbouring mute
        /// messages, so a replacement for one does not fill the other.
        /// </summary>
        public static string alrdyMuteMsg = "User {playerName} is already in the list of muted players.";
        public static string SuccessFullMuteMsg = "User {name} was successfully added to muted players list";
        /// <summary>
        /// Both braces hold names rather than numbers, so each must be replaced as text before
        /// display, as with {name} above.
        /// </summary>
        public static string MAX_CHAT_MUTE_COUNT_MSG = "You cannot mute the chat of more than {MAX_CHAT_MUTE_COUNT} players.";
        public static string reportMessage = "You cannot report more than {MAX_REPORTED_ISSUE_COUNT} issues per session.";
        public static string reportMsg = "Issue has been successfully reported";
        public static string FeatureExcedMessage = "This feature cannot be used since your chips on table exceed the maximum buy-in";
        public static string msgForTopUp = "This feature will be available to you only after you take seat.";
        public static string maxRoomJoinMsg = "You have already joined maximum allowed rooms. Leave other rooms and try again.";
        /// <summary>
        /// {name} appears twice here, so the replacement must cover every occurrence;
        /// string.Replace does, while a single-occurrence substitution would leave the second token
        /// visible.
        /// </summary>
        public static string shotMoneyMsg = "Unable to grant seat, you have {chipsInAccount} {name} chips in your account. You need atleast {buyInLow} {name} chips to take seat.";
        public static string claimchips = "You have already claimed mystery chips today. Please try again tomorrow.";
        public static string logoutConf = "You have currently joined game rooms, are you sure you want to logout?";
        public static string uploadDocConf = "Your KYC document is currently being uploaded, Do you wish to cancel the process and logout?";
        public static string logoutUploadDocConf = "You have currently Joined room and your KYC document is being uploaded. If you Logout, you will need to upload document again.";
        public static string logInProgressMsg = "Login is in progress. Please wait.";
        public static string usernamePassWordEmptyMsg = "Username or password field is empty";
        public static string logInRqdMsg = "Please log in to continue";
        public static string faultdMsg = "Unable to process the request.";
        public static string lowerbuyin = "Unable to grant seat since enough chips are not available.Please reload more chips or try another room with lower buy-in.";
        public static string insufficientbalance = "Unable to grant chips as chips balance is not sufficient.";
        public static string vaildaitionMsg = "Please enter only numeric value in the text field.";

        public static string antBankingMsg = "Blinds will be deducted (as banking penalty) if you leave room. ";

        public static string mttExitRoomMsg = "You will be on Sitout mode & blinds will get deducted. Are you sure you want to exit?";
        /// <summary>
        /// X and 'CN' in these two texts are plain characters, not format items, so string.Format
        /// leaves them unchanged and they must be replaced some other way.
        /// </summary>
        public static string handchallengeExitROOMMsg = "You are X hands far from completing the target, are you sure you want to leave now? If you leave seat, your target will start from 0";
        public static string handchallengeExitRoomMessage = "If you leave now, you may loose current 'CN'. You are just X hands away from completing the target.";
        public static string exitRoomMsg = "Are you sure you want to exit currently joined room?";
        public static string exitRoomOldMsgTourney = "If you exit room you will be eliminated from the tourney. Are you sure you want to exit?";
        public static string exitRoomMsgTourney = "You will be on Sitout mode & blinds will get deducted. Are you sure you want to exit?";
        public static string moneyDectectionMsg = "Money will be forfeited on leaving. Continue to leave seat? ";
        public static string reportIssuseMsg = "Do you want to report this issue? ";
        public static string topRequstAgainMsg = "Requesting again for topup will cancel your previous request. Do you want to topup again?";
        /// <summary>
        /// {buyInLow} is a named token shared with takeSeatMsg below; both need text replacement
        /// rather than string.Format.
        /// </summary>
        public static string takeSeatSTTMsg = "Your {buyInLow} chips will be deducted. Please click Yes button to continue?";
        public static string takeSeatMsg = "Take seat with {buyInLow} chips.";
        public static string declaredMsg = "Are you sure all sets are made and you want to declare?";
        public static string penaltyMsg = "Max Points Penalty will be deducted on leaving . Continue to leave seat ?";
        public static string deductedMsg = "Your Full hand will be deducted on leaving. Continue to leave seat ?";
        public static string discardJokerMsg = "You are about to discard Joker" ;
        public static string maxAllowGroupingMsg = "You have already created maximum allowed groups. Please add these cards to existing group.";
        public static string notAllowPickMsg = "You are not allowed to pick a discarded joker. Please pick card from the deck";
        public static string selectCardMsg = "Please select a card first";
        public static string disconnectionMsg = "Sorry! User action could not be completed because of disconnection";
        /// <summary>
        /// Contains HTML &lt;br&gt; tags, which show as literal text unless the view renders HTML.
        /// </summary>
        public static string WaitingForFulltableMsg = "Beyond the wait lies the poker world of bet, bluff and brains.<br> Keep calm and play smart!<br> SnG will start when all players takes the seat.";

        public static string TOPUP_NOT_ALLOWED_MSG = "This feature cannot be used since your chips on table exceed the requested amount.";
        /// <summary>
        /// {0} is a positional item, so string.Format(topNotAllowedInsufficientChipsCash, 250) ends
        /// the text with "Cash tables is 250".
        /// </summary>
        public static string topNotAllowedInsufficientChipsCash = "Top-up can not be processed as you don't have sufficient balance in your account. Your Balance for Cash tables is {0}";
        public static string topNotAllowedInsufficientChipsFreeroll = "Top-up can not be processed as you don't have sufficient balance in your account. Your Balance for Freeroll tables is {0}";
        public static string topNotAllowedInsufficientChips = "Insufficient balance. Please add money in your account";
        /// <summary>
        /// The items appear in reverse order, so string.Format(text, 500, "Cash") gives "Your
        /// available Cash balance is 500": the first argument is the amount and the second is the
        /// label.
        /// </summary>
        public static string topNotAllowedInsufficientChipsCash_ib = "Top-up can not be processed as you don't have sufficient balance in your account. Your available {1} balance is {0}";

        public static string CONFIRM_REMOVE_BUDDY_MSG = "Do you really want to remove this user from your Buddy list ?";
        public static string CONFIRM_ACCEPT_BUDDY_MSG = "Do you really want to add this user to your Buddy list ?";
        public static string CONFIRM_DECLINE_BUDDY_MSG = "Declined users will not be able to send you Buddy requests again. Do you really want to decline ?";
        public static string VALIDATE_PING_SELF_USERNAME_MSG = "You cannot ping yourself.";
        public static string VALIDATE_BUDDY_SELF_USERNAME_MSG = "You cannot add yourself into your Buddy list.";
        public static string BUDDY_ROOM_JOIN_FAILED_MSG = "Room you were trying to join doesnt exists anymore.";

        public static string unRegisterNotMSG = "*Once registered you will not be able to unregister";
        public static string bingCutMSG = "DO you want to cut big blind in your account";
        public static string VipConversionMaxAmountError = "Maximum 8 digits are allowed";
        public static string VipConversionNotNumericError = "Amount should be numeric";
        public static string VipConversionZeroAmountError = "Amount cannot be zero";
        public static string topUpFailedMiniMumMsg = "amount requested should be greater than  minimum amount";
        public static string topUpFailedLessThanTableMoneyMsg = "amount requested should be greater than your table money";
        public static string topUpFailedMsgBuyINHigh = "amount requested should  not be greater than maximum  buy-in of table";

        public static string amountBwtBuyINlowAndHighMsg = "Please enter a valid amount between the minimum and maximum buy in for this table.";
        public static string MAX_WAITLISTED_USERS_REACHED = "You cannot join the wait list at present since max number of allowed users have already joined the wait list.";

        public static string MTT_MSG_REBUY_COUNTDOWN_TIMER_RUNNING = "Re-Buy active";
        public static string MTT_MSG_REBUY_COUNTDOWN_TIMER_STOPPED = "Re-Buy over";
        public static string MTT_MSG_REBUY_STATUS_OPEN = "Re-Buy is going on";
        public static string MTT_MSG_REBUY_STATUS_CLOSED = "Re-Buy duration is over";

        public static string MTT_MSG_ADDON_COUNTDOWN_TIMER_RUNNING = "Final Add-On active";
        public static string MTT_MSG_ADDON_COUNTDOWN_TIMER_STOPPED = "Final Add-On over";
        public static string MTT_MSG_ADDON_STATUS_OPEN = "Final Add-On is going on";
        public static string MTT_MSG_ADDON_STATUS_CLOSED = "Final Add-On duration is over";

        public static string MTT_MSG_LR_COUNTDOWN_TIMER_RUNNING = "Late-Registration active";
        public static string MTT_MSG_LR_COUNTDOWN_TIMER_STOPPED = "Late-Registration over";
        public static string MTT_MSG_LR_STATUS_OPEN = "Late-Registration is going on";
        public static string MTT_MSG_LR_STATUS_CLOSED = "Late-Registration duration is over";

        public static string FAV_MSG_EMPTY = "No added favourites.";
        public static string FAV_MSG_ADD_ERROR = "Problem arise in adding game to your favorite list.";
        public static string FAV_MSG_DEL_ERROR = "Problem arise in deleting game.";
        public static string DUMMY_CHIPS_CAPTION = "Practice";


        //Disconnection Messages
        public static string NETWORK_DISCONNECTION_MESSAGE = "No Internet connection detected.\n Please connect and try again.";
        public static string FACEBOOK_ERROR_MESSAGE = "No Internet connection detected.\n Please connect and try again.";
        public static string FACEBOOK_CANCEL_MESSAGE = "No Internet connection detected.\n Please connect and try again.";

        //MTT INFO page exception
        public static string mttInfoExceptionMsg = "Unable to access this tourney at this time. Please try again later.";

        public static string buyInErrorRealMsg = "You do not have sufficient Chips Balance";
        public static string buyInErrorFreerollMsg = "You do not have sufficient Chips Balance";
        public static string buyInErrorLoyaltyMsg = "You do not have sufficient Loyalty Balance";
        public static string buyInErrorTicketMsg = "You do not have this Ticket";

        public static string buyInErrorLoyaltyBountyMsg = "You do not have sufficient Balance / Loyalty";
        public static string buyInErrorTicketBountyMsg = "You do not have sufficient Balance / Ticket";

        /// <summary>
        /// The plain amount text includes the rupee sign; the VIP variant below omits it.
        /// </summary>
        public static string BOUNTY_AMOUNT = "Amount ₹";
        public static string BOUNTY_AMOUNT_VIP = "Amount ";
        
        public static string BOUNTY_COUNTER = "BOUNTY COUNT - ";

        /// <summary>
        /// The percent signs follow the format items as literal text, so string.Format(text, 60,
        /// 40) reads "60% will be added ... rest 40%".
        /// </summary>
        public static string PROGRESSIVE_BOUNTY_INFO = "Note: If a player wins a bounty, {0}% will be added in player's own Account immediately and rest {1}% will be added in player's own Bounty value.";
        /// <summary>
        /// The rupee and non-rupee pair works as BOUNTY_AMOUNT does, with the amount as format item
        /// {0}.
        /// </summary>
        public static string PROGRESSIVE_BOUNTY_AMOUNT = "Bounty Amount ₹ {0}";
        public static string PROGRESSIVE_BOUNTY_AMOUNT_VIP = "Bounty Amount {0}";

        /// <summary>
        /// Uses &lt;br/&gt; and &lt;i&gt; markup, so it needs a view that renders HTML.
        /// </summary>
        public static string VIP_TRANSFER_MSG = "This action will end your current VIP session and transfer all your VIP chips to Poker Wallet.<br/><br/><i>NOTE: TDS will be deducted, if applicable.</i>";

        public static string PASSWORD_CHANGED = "Your password has been changed successfully.Please login again with your new password.";

        //Generic Error Message
        public static string Error_Message = "Sorry, something went wrong. Please try again.";
        /// <summary>
        /// A separate field from the getter at the top; that getter returns its own literals and
        /// does not read this one.
        /// </summary>
        public static string WaitingForMinimumMsgLvs = "The smarter you play,the luckier you'll be, Please wait for another player to join.";
        public static string VipConversionInsufficentChips = "You don't have vip chips in account.";
        //VIP to Poker wallet full transfer
        public static string VipConversionErrorMsg = "There was a problem in submitting your request.";
        public static string PartialVipConversionErrorMsg = "Please enter a valid amount.";
        /// <summary>
        /// The trailing space lets the amount be appended straight after "is".
        /// </summary>
        public static string PartialMinAmount = "Minimum transferable amount is ";
        /// <summary>
        /// Three positional items: {0} the requested amount, {1} the TDS amount and {2} the chips
        /// moved, going by where each sits in the sentence.
        /// </summary>
        public static string PartialTransferMsg = "You have requested partial VIP transfer of {0}.TDS amount applicable is {1}.{2} chips will be transferred to your poker wallet";

        /// <summary>
        /// The doubled backslash puts the two characters backslash and n into the text, not a line
        /// break as the single \n in MaxRoomJoinTourney does.
        /// </summary>
        public static string InsufficientChipsMsg = "You have insufficient balance in your account to take seat at this table. \\n Your available Balance for {0} tables is {1}";

        /// <summary>
        /// {1} comes before {0} in the text, so string.Format(text, "Cash", 100) reads "minimum 100
        /// Cash".
        /// </summary>
        public static string InsufficientChips = "You have insufficient balance in your account, you must have minimum {1} {0} to continue playing on this table.";
        public static string InsufficientChipsPrivateTableMsg = "You have insufficient Real Money balance in your account, you must have minimum {0} Real Money balance to continue playing on this table.<br> Note : Bonus cannot be used on Private Tables";
        public static string InsufficientChipsSNG = "You have insufficient balance in your account to take seat at this table. \\n Your available Balance for {0} tables is {1}";

        public static string PostBBCheckMsg = "Check to post Big Blind and start the game from next hand";
        public static string PostBBUnCheckMsg = "Uncheck to wait until you are dealt into the Big Blind position";

        public static string VERIFY_OTP_ATTEMPTS_OVER_MESSAGE = "Sorry you have reached to the maximun number of attempts.";
        //Responsible Gaming
        public static string ringblindlimmittxt1 = "You have imposed a table limit of";
        public static string ringblindlimmittxt2 = "on Ring game play.<br><br>You will not be able to play on any table in which the blinds exceed this value.<br>";

        public static string ringdontplaytxt1 = "You have selected <b>'Don't Play All'</b> which will prevent you from playing all real money ring games.<br>";

        /// <summary>
        /// Ends with "in all" and no object, so text naming the game kind must follow it.
        /// </summary>
        public static string rgrestrictalltxt1 = "You have selected <b>'Restrict All'</b> which will prevent you from registering in all";
        public static string rgchangesettingtxt = "<br>You can change your settings";

        /// <summary>
        /// Like the ring-limit pair, this ends with "of". Either sngbuyinlimittxt2 or
        /// mttbuyinlimittxt2 follows the limit value, and then the matching txt3.
        /// </summary>
        public static string buyinlimittxt1 = "You have imposed a buy-in limit of";
        public static string sngbuyinlimittxt2 = "for SnGs.<br><br>";
        public static string mttbuyinlimittxt2 = "for tournaments.<br><br>";
        public static string sngbuyinlimittxt3 = "You will not be able to register in any SnG in which the buy-in exceeds this limit.<br>";
        public static string mttbuyinlimittxt3 = "You will not be able to register in any tournament in which the buy-in exceeds this limit.<br>";

        public static string selfExclusionMsgTxt1 = "You have ";
        public static string selfExclusionMsgTxt2 = "excluded yourself from participating in all gaming activities.<br><br>";
        /// <summary>
        /// This opens a &lt;b&gt; tag that selfExclusionMsgTxt4 closes, so the end date must be
        /// placed between the two for the bold to cover only the date.
        /// </summary>
        public static string selfExclusionMsgTxt3 = "Self Exclusion period ends on :<br><b>";
        public static string selfExclusionMsgTxt4 = "</b><br>";

        /// <summary>
        /// Starts with two &lt;br&gt; tags, so whatever it is appended to is separated by a blank
        /// line.
        /// </summary>
        public static string commonMsgTxt = "<br><br>For any further clarification, please contact at info@talrodor.com";

        public static string imageSizeError = "Only JPG/PNG/JPEG formats of size less than 5MB accepted.";



   }
}
