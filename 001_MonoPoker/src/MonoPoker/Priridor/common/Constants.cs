/*
 * Holds the fixed values the poker client shares: the game name, account-block notices, identifier
 * strings and file names for splash, table and logo images, labels for bet-size buttons, and two
 * ladders of private-table stakes, one for Hold'em and one for Omaha. Nothing here computes
 * anything; every member is static or const and is reached through the class name. Fields that are
 * neither const nor readonly can be reassigned at run time, and the arrays and lists can be
 * changed in place, so every reader sees whatever state they end up in.
 */
namespace MonoPoker.Priridor.common {
    using System.Collections.Generic;
    using System;
    using Android.App;
    using Android.OS;
    using Android.Util;
    using Android.Runtime;
    using Android.Views;
    using Android.Widget;
    using Android.Content;
    using Android.Graphics;

    /// <summary>
    /// A plain holder class with no instance members; its values are read through the type, and no
    /// instance holds any state.
    /// </summary>
    public class Constants {
        /// <summary>
        /// Name given to ShowRank for the winner's hand-rank animation.
        /// </summary>
        public static class RankAnimName
        {
            /// <summary>
            /// Being const, this text is copied into each caller when it is compiled, so changing
            /// it needs those callers rebuilt too.
            /// </summary>
            public const string RANKNAME = "RANKNAME";
        }
        /// <summary>
        /// A public static field rather than a const, so its value is read at run time and can be
        /// replaced by any code that can see it.
        /// </summary>
        public static string Game_Poker = "Poker";
        /// <summary>
        /// Notice text for a block with no end; it and the two strings below are plain English
        /// sentences held in code rather than in resources.
        /// </summary>
        public static string permanentMsg = "Sorry! Your account is blocked.";

        /// <summary>
        /// Notice text for a suspension of limited length; unlike fortimeMsg it is complete as it
        /// stands.
        /// </summary>
        public static string temporaryMsg = "Your account has been temporarily suspended.";

        /// <summary>
        /// This text ends with "until" and no trailing space, so any code that appends an end time
        /// has to add its own separator.
        /// </summary>
        public static string fortimeMsg = "Your account is blocked until";

        /// <summary>
        /// These three hold short identifier strings, not an actual path, URL or flag value; the
        /// real data is kept elsewhere under these names.
        /// </summary>
        public static String SplashImageLocalPath = "splash_image_local_path";
        public static String SplashImageUrl = "splash_image_Url";
        public static String SplashImageChanged = "splash_image_changed";

        /// <summary>
        /// Unlike the splash keys above, this one is internal and readonly: it is visible only
        /// inside this assembly and cannot be reassigned after the type is set up.
        /// </summary>
        internal static readonly String SplashFgImageUrl = "splash_fg_image_Url";

        /// <summary>
        /// Each image comes as a pair: the _PATH constant holds a file name ending in .png, and the
        /// _NAME constant holds an identifier string.
        /// </summary>
        public const String MERGED_TABLE_IMG_PATH = "merged_image.png";
        public const String MERGED_TABLE_IMG_NAME = "merged_table_img_name";

        public const String FINAL_TABLE_DEF_IMG_PATH = "final_table_def_image.png";
        public const String FINAL_TABLE_DEF_IMG_NAME = "final_table_def_image_name";
        /// <summary>
        /// LOGO_IMG_PATH holds an identifier string, "logo_image_path", not a file name ending in
        /// .png as the other _PATH constants do.
        /// </summary>
        public const String LOGO_IMG_NAME = "logo_image_name";
        public const String LOGO_IMG_PATH = "logo_image_path";
        public const String FINAL_TABLE_SPE_IMG_PATH = "final_table_spe_image.png";
        public const String FINAL_TABLE_SPE_IMG_NAME = "final_table_spe_image_name";

        /// <summary>
        /// Internal readonly identifiers, one for the background images and one for the table
        /// images, each ending in _json.
        /// </summary>
        internal static readonly String BGIMGS_JSON = "bgImgs_json";
        internal static readonly String TABLEIMGS_JSON = "tableImgs_json";

        /// <summary>
        /// Labels for the two ways of buying more chips; AddOn's text is "Final-AddOn", not just
        /// its own field name.
        /// </summary>
        public static String AddOn = "Final-AddOn";
        public static String Rebuy = "Rebuy";

        /// <summary>
        /// Six labels for pre-flop bet buttons; the first five match those in
        /// preFlopBetOptionBBArray, and only the last differs, "Small Blind" here against "BB/Call"
        /// there.
        /// </summary>
        public static string[] preFlopBetOptionSBArray = new string[6] {"Min", "Pot 1/2", "Pot 3/4", "Pot", "Max", "Small Blind"
        };

        /// <summary>
        /// Same positions as the array above: index 0 is "Min", 3 is "Pot", 4 is "Max", and 5 holds
        /// the blind-specific choice.
        /// </summary>
        public static string[] preFlopBetOptionBBArray = new string[6] {"Min", "Pot 1/2", "Pot 3/4", "Pot", "Max", "BB/Call"
        };

        /// <summary>
        /// Seven post-flop labels, which adds "Pot 2/3" and "Pot %". Indexes therefore differ from
        /// the pre-flop arrays: "Pot" is at 5 here but at 3 there, and "Max" at 6 here against 4
        /// there.
        /// </summary>
        public static string[] postFlopBetOptionArray = new string[7] {"Min", "Pot 1/2", "Pot 2/3", "Pot 3/4", "Pot %", "Pot", "Max"
        };

        /// <summary>
        /// Thirteen Hold'em stake levels, from blinds 1/2 up to 1000/2000, in rising order. In
        /// every entry the big blind is twice the small blind, the second buy-in is larger than the
        /// first, and ct is "VIP". For 1/2 the buy-ins are 20 and 80, that is 10 and 40 big blinds.
        /// </summary>
        public static List<PrivateTableBlinds> PrivateTableHoldemBlindList = new List<PrivateTableBlinds>() {
            new PrivateTableBlinds() {
                // Each level keeps numbers and display text in parallel arrays, blinds with
                // blindsK and buyin with buyinK, so editing one means editing the other. Multiples
                // of 1000 are written with a K suffix (4000 as "4K", 120000 as "120K"), while
                // 1600, not a whole thousand, is written out.
                blinds = new int[2] {1, 2
                },
                blindsK = new string[2] {"1", "2"
                },
                buyin = new int[2] {20, 80
                },
                buyinK = new string[2] {"20", "80"
                },
                ct = "VIP"
            },
            new PrivateTableBlinds() {
                blinds = new int[2] {2, 4
                },
                blindsK = new string[2] {"2", "4"
                },
                buyin = new int[2] {
                    100,
                    400
                },
                buyinK = new string[2] {
                    "100",
                    "400"
                },
                ct = "VIP"
            },
            new PrivateTableBlinds() {
                blinds = new int[2] {
                    3,
                    6
                },
                blindsK = new string[2] {
                    "3",
                    "6"
                },
                buyin = new int[2] {
                    150,
                    600
                },
                buyinK = new string[2] {
                    "150",
                    "600"
                },
                ct = "VIP"
            },
            new PrivateTableBlinds() {
                blinds = new int[2] {
                    5,
                    10
                },
                blindsK = new string[2] {
                    "5",
                    "10"
                },
                buyin = new int[2] {
                    400,
                    1600
                },
                buyinK = new string[2] {
                    "400",
                    "1600"
                },
                ct = "VIP"
            },
            new PrivateTableBlinds() {
                blinds = new int[2] {
                    10,
                    20
                },
                blindsK = new string[2] {
                    "10",
                    "20"
                },
                buyin = new int[2] {
                    1000,
                    4000
                },
                buyinK = new string[2] {
                    "1K",
                    "4K"
                },
                ct = "VIP"
            },
            new PrivateTableBlinds() {
                blinds = new int[2] {
                    15,
                    30
                },
                blindsK = new string[2] {
                    "15",
                    "30"
                },
                buyin = new int[2] {
                    1000,
                    4000
                },
                buyinK = new string[2] {
                    "1K",
                    "4K"
                },
                ct = "VIP"
            },
            new PrivateTableBlinds() {
                blinds = new int[2] {
                    25,
                    50
                },
                blindsK = new string[2] {
                    "25",
                    "50"
                },
                buyin = new int[2] {
                    5000,
                    10000
                },
                buyinK = new string[2] {
                    "5K",
                    "10K"
                },
                ct = "VIP"
            },
            new PrivateTableBlinds() {
                blinds = new int[2] {
                    50,
                    100
                },
                blindsK = new string[2] {
                    "50",
                    "100"
                },
                buyin = new int[2] {
                    5000,
                    20000
                },
                buyinK = new string[2] {
                    "5K",
                    "20K"
                },
                ct = "VIP"
            },
            new PrivateTableBlinds() {
                blinds = new int[2] {
                    100,
                    200
                },
                blindsK = new string[2] {
                    "100",
                    "200"
                },
                buyin = new int[2] {
                    20000,
                    40000
                },
                buyinK = new string[2] {
                    "20K",
                    "40K"
                },
                ct = "VIP"
            },
            new PrivateTableBlinds() {
                blinds = new int[2] {
                    200,
                    400
                },
                blindsK = new string[2] {
                    "200",
                    "400"
                },
                buyin = new int[2] {
                    20000,
                    80000
                },
                buyinK = new string[2] {
                    "20K",
                    "80K"
                },
                ct = "VIP"
            },
            new PrivateTableBlinds() {
                blinds = new int[2] {
                    300,
                    600
                },
                blindsK = new string[2] {
                    "300",
                    "600"
                },
                buyin = new int[2] {
                    30000,
                    120000
                },
                buyinK = new string[2] {
                    "30K",
                    "120K"
                },
                ct = "VIP"
            },
            new PrivateTableBlinds() {
                blinds = new int[2] {
                    500,
                    1000
                },
                blindsK = new string[2] {
                    "500",
                    "1K"
                },
                buyin = new int[2] {
                    50000,
                    200000
                },
                buyinK = new string[2] {
                    "50K",
                    "200K"
                },
                ct = "VIP"
            },
            new PrivateTableBlinds() {
                blinds = new int[2] {
                    1000,
                    2000
                },
                blindsK = new string[2] {
                    "1K",
                    "2K"
                },
                buyin = new int[2] {
                    100000,
                    400000
                },
                buyinK = new string[2] {
                    "100K",
                    "400K"
                },
                ct = "VIP"
            },
        };

        /// <summary>
        /// Nine Omaha stake levels, starting at 5/10 rather than 1/2 and ending at the same
        /// 1000/2000 as Hold'em. From 50/100 upward the entries match the Hold'em list; below that
        /// the buy-ins differ, for example 200 and 1000 at 5/10.
        /// </summary>
        public static List<PrivateTableBlinds> PrivateTableOmahaBlindList = new List<PrivateTableBlinds>() {
            new PrivateTableBlinds() {
                // Same layout as the Hold'em entries: blinds as small and big blind, buyin as two
                // amounts with the smaller first, and K-formatted copies of both.
                blinds = new int[2] {
                    5,
                    10
                },
                blindsK = new string[2] {
                    "5",
                    "10"
                },
                buyin = new int[2] {
                    200,
                    1000
                },
                buyinK = new string[2] {
                    "200",
                    "1K"
                },
                ct = "VIP"
            },
            new PrivateTableBlinds() {
                blinds = new int[2] {
                    10,
                    20
                },
                blindsK = new string[2] {
                    "10",
                    "20"
                },
                buyin = new int[2] {
                    500,
                    2000
                },
                buyinK = new string[2] {
                    "500",
                    "2K"
                },
                ct = "VIP"
            },
            new PrivateTableBlinds() {
                blinds = new int[2] {
                    25,
                    50
                },
                blindsK = new string[2] {
                    "25",
                    "50"
                },
                buyin = new int[2] {
                    2000,
                    6000
                },
                buyinK = new string[2] {
                    "2K",
                    "6K"
                },
                ct = "VIP"
            },
            new PrivateTableBlinds() {
                blinds = new int[2] {
                    50,
                    100
                },
                blindsK = new string[2] {
                    "50",
                    "100"
                },
                buyin = new int[2] {
                    5000,
                    20000
                },
                buyinK = new string[2] {
                    "5K",
                    "20K"
                },
                ct = "VIP"
            },
            new PrivateTableBlinds() {
                blinds = new int[2] {
                    100,
                    200
                },
                blindsK = new string[2] {
                    "100",
                    "200"
                },
                buyin = new int[2] {
                    10000,
                    40000
                },
                buyinK = new string[2] {
                    "10K",
                    "40K"
                },
                ct = "VIP"
            },
            new PrivateTableBlinds() {
                blinds = new int[2] {
                    200,
                    400
                },
                blindsK = new string[2] {
                    "200",
                    "400"
                },
                buyin = new int[2] {
                    20000,
                    80000
                },
                buyinK = new string[2] {
                    "20K",
                    "80K"
                },
                ct = "VIP"
            },
            new PrivateTableBlinds() {
                blinds = new int[2] {
                    300,
                    600
                },
                blindsK = new string[2] {
                    "300",
                    "600"
                },
                buyin = new int[2] {
                    30000,
                    120000
                },
                buyinK = new string[2] {
                    "30K",
                    "120K"
                },
                ct = "VIP"
            },
            new PrivateTableBlinds() {
                blinds = new int[2] {
                    500,
                    1000
                },
                blindsK = new string[2] {
                    "500",
                    "1K"
                },
                buyin = new int[2] {
                    50000,
                    200000
                },
                buyinK = new string[2] {
                    "50K",
                    "200K"
                },
                ct = "VIP"
            },
            new PrivateTableBlinds() {
                blinds = new int[2] {
                    1000,
                    2000
                },
                blindsK = new string[2] {
                    "1K",
                    "2K"
                },
                buyin = new int[2] {
                    100000,
                    400000
                },
                buyinK = new string[2] {
                    "100K",
                    "400K"
                },
                ct = "VIP"
            },
        };
    }
}
