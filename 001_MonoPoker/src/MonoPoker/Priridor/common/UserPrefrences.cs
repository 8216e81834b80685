/*
 * Keeps the player's client settings and theme choices in static members, so every screen reads
 * and writes one shared copy for the life of the process. UserPrefrences holds the toggles,
 * action-panel button labels, per-table-size seat choices and custom bet presets. The suit classes
 * hold hex colours for each deck style, and TableThemeSettings and CardThemeColor hold the current
 * selections. Nothing here loads or saves values: every member starts at its type default until
 * assigned, except THEME and the colour fields.
 */
using MonoPoker.Priridor.entities;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace MonoPoker.Priridor.common
{
    public static class UserPrefrences
    {

        /// <summary>
        /// There is no setter and the getter returns a literal, so the theme cannot change at run
        /// time.
        /// </summary>
        public static string THEME { 
            get
            {
                return "poolside";
            } 
        }
        /// <summary>
        /// ConcurrentBag lets several threads add without locks, but it keeps no order and accepts
        /// duplicates, and it cannot remove a chosen item: TryTake returns an arbitrary one.
        /// </summary>
        public static ConcurrentBag<ImgModel> TableImagesList = new ConcurrentBag<ImgModel>();
        public static ConcurrentBag<ImgModel> BackgroundImagesList = new ConcurrentBag<ImgModel>();

        /// <summary>
        /// The internal setter means only code in this assembly can assign it, and it reads null
        /// until then.
        /// </summary>
        public static DefaultImage DefaultImgs { get; internal set; }

        public static string AVTARNAME
        {
            get;
            set;
        }

        public static bool SOUNDMUTE
        {
            get;
            set;
        }
        public static bool ISSHOWHANDSTRENGTH
        {
            get;
            set;
        }
        public static bool SHOWHANDRANKING
        {
            get;
            set;
        }
        public static bool ISVIBRATEENABLED
        {
            get;
            set;
        }
        public static bool ISAUTOPOSTBB
        {
            get;
            set;
        }
        public static bool HideEmptyTables
        {
            get;
            set;
        }
        public static bool HideFullTables
        {
            get;
            set;
        }
        public static bool IsConfigView
        {
            get;
            set;
        }
        public static bool FourColorDeck
        {
            get;
            set;
        }
        public static bool AutoMuck
        {
            get;
            set;
        }

        public static bool IsSendItem
        {
            get;
            set;
        }

        public static bool IsEmoji
        {
            get;
            set;
        }

        public static int remainingPokerWalletLimit
        {
            get;
            set;
        }

        public static string ActionPanelPreFlopButton1
        {
            get;
            set;
        }

        public static string ActionPanelPreFlopButton2
        {
            get;
            set;
        }

        public static string ActionPanelPreFlopButton3
        {
            get;
            set;
        }

        public static string ActionPanelPreFlopButton4
        {
            get;
            set;
        }

        public static string ActionPanelPostFlopButton1
        {
            get;
            set;
        }

        public static string ActionPanelPostFlopButton2
        {
            get;
            set;
        }

        public static string ActionPanelPostFlopButton3
        {
            get;
            set;
        }

        public static string ActionPanelPostFlopButton4
        {
            get;
            set;
        }

        public static bool isBigBlind
        {
            get;
            set;
        }

        /// <summary>
        /// One plain field for each table size (2, 4, 6, 8 and 9 seats), each 0 until assigned.
        /// </summary>
        public static int seatId2Table;

        public static int seatId4Table;

        public static int seatId6Table;

        public static int seatId9Table;
        public static int seatId8Table;

        /// <summary>
        /// Both bet presets are null until assigned, and a new preset's dictionaries and arrays are
        /// null too, because the constructors are empty.
        /// </summary>
        public static CustomBetPreFlop customBetPreFlop
        {
            get;set;
        }
        public static CustomBetPostFlop customBetPostFlop
        {
            get;set;
        }


        public static bool IsFinalTabelChecked
        {
            get;
            set;
        }
    }




    #region colorstates
    /// <summary>
    /// Hearts and spades keep one colour in both classic and four-colour styles, while the diamond
    /// and club values differ between the two, so only those two suits change with FourColorDeck.
    /// </summary>
    public static class HeartTheme
    {
        public static string ClassicColor = "#ff0000";
        public static string FourColorDeck = "#ff0000";
        public static string FullColorGloss = "#ffffff";
        /// <summary>
        /// FoldedColor and FullColorGloss have the same value in all four suit classes.
        /// </summary>
        public static string FoldedColor = "#4f4f4f";
    }
    public static class DiamondTheme
    {
        public static string ClassicColor = "#ff0000";
        public static string FourColorDeck = "#0d19a3";
        public static string FullColorGloss = "#ffffff";
        public static string FoldedColor = "#4f4f4f";
    }
    public static class SpadeTheme
    {
        public static string ClassicColor = "#000000";
        public static string FourColorDeck = "#000000";
        public static string FullColorGloss = "#ffffff";
        public static string FoldedColor = "#4f4f4f";
    }
    public static class ClubTheme
    {
        public static string ClassicColor = "#000000";
        public static string FourColorDeck = "#007514";
        public static string FullColorGloss = "#ffffff";
        public static string FoldedColor = "#4f4f4f";
    }
    #endregion colorstates

    public static class TableThemeSettings
    {
        public static string selectedTableOuterBG { get; set; }
        public static string selectedTableBG { get; set; }
    }

    public static class CardThemeColor
    {
        /// <summary>
        /// Both are null until assigned, so readers must handle the unset case.
        /// </summary>
        public static CardSettings currentTheme { get; set; }
        public static BackCardSettings currentBCTheme { get; set; }

        public static string color { get; set; }
    }

    public class CustomBetPreFlop
    {
        public CustomBetPreFlop()
        {

        }

        /// <summary>
        /// Keyed by int and null until set, since the constructor assigns nothing.
        /// </summary>
        public Dictionary<int, double> Max { get; set; }

        public Dictionary<int, double> Min { get; set; }

        public Dictionary<int, double> Pot { get; set; }

        public Dictionary<int, double> BB { get; set; }

        public Dictionary<int, double> SB { get; set; }
        public string[] TextArray { get; set; }
        public string[] DispTextArray { get; set; }
    }

    public class CustomBetPostFlop
    {
        public CustomBetPostFlop()
        {

        }

        public Dictionary<int, double> Max { get; set; }

        public Dictionary<int, double> Min { get; set; }

        public Dictionary<int, double> Pot { get; set; }

        /// <summary>
        /// PotPercentage and CustomPotPercentageEnabled exist only in the post-flop preset, and SB
        /// and BB only in the pre-flop one.
        /// </summary>
        public Dictionary<int, double> PotPercentage { get; set; }

        public Dictionary<int, double> CustomPotPercentageEnabled { get; set; }
        public string[] TextArray { get; set; }
        public string[] DispTextArray { get; set; }
    }
    public class PrivateTableBlinds
    {
        public int[] blinds { get; set; }
        public string[] blindsK { get; set; }
        public int[] buyin { get; set; }
        public string[] buyinK { get; set; }
        public string ct { get; set; }
        public int ts { get; set; }
        public string ringVariant { get; set; }
    }
}
