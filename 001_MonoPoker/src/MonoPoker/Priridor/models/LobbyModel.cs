/*
 * Holds client-side models for a poker lobby and table: SettingsModel describes one checkbox
 * setting with its callback, GameViews ties a GameModel and room name to Android views and toggles
 * turn-button visibility, and LobbyModel is a lazily created shared instance that keeps account
 * and sprint buy-in state. LobbyModel turns SFSObject payloads into UserAccount and
 * SprintBuyInDetails objects, stores each result in its own property and also returns it, so later
 * reads of objUserAccount or SprintBuyInInfo see the most recently parsed payload. GameViews
 * releases its model and room name through the standard dispose pattern.
 */
using System;
using MonoPoker.Priridor.entities;
using MonoPoker.Utilities;
using Sfs2X.Entities.Data;
namespace MonoPoker.Priridor.models
{
    /// <summary>
    /// One checkbox-style table setting; SettingFor says which setting it is, and the flags and
    /// RemainingTime carry its display state.
    /// </summary>
    public class SettingsModel
    {
        public Action<bool> OnClicked;
        public TableSettingsEnum SettingFor { get; set; }
        public string NameOnCheckBox { get; set; }
        public bool isEnabled { get; set; }
        public bool isHidden { get; set; }
        public bool isChecked { get; set; }
        public bool isSitoutTimerActive { get; set; }
        public string RemainingTime { get; set; }

        /// <summary>
        /// Sets only five members; isChecked and isSitoutTimerActive start false and RemainingTime
        /// starts null until set separately.
        /// </summary>
        public SettingsModel(TableSettingsEnum SettingFor, string NameOnCheckBox, bool isEnabled, bool isHidden, Action<bool> onClicked)
        {
            this.isHidden = isHidden;
            this.isEnabled = isEnabled;
            this.NameOnCheckBox = NameOnCheckBox;
            this.SettingFor = SettingFor;
            OnClicked = onClicked;
        }

        /// <summary>
        /// Leaves every member at its default, including a null OnClicked, so any caller must check
        /// OnClicked before invoking it.
        /// </summary>
        public SettingsModel()
        {

        }
    }

    public class GameViews : IDisposable
    {
        /// <summary>
        /// Set at the end of every Dispose(bool) call, so a second call skips the clearing work.
        /// </summary>
        private bool IsDisposed;

        public GameModel model
        {
            get;
            set;
        }
        public String RoomName { get; set; }
        public bool IsTourney { get; set; }
        public string GameConfigId { get; set; }
        // Table views the casino-socket code shows and hides: the card table, the buy-chips button
        // and the turn buttons (fold, check, call, raise, all-in); views not set are skipped.
        public Android.Views.View CardTable { get; set; }
        public Android.Views.View btnBuyChips { get; set; }
        public Android.Views.View[] TurnButtons { get; set; } = new Android.Views.View[5];
        /// <summary>
        /// Arguments map by position onto TurnButtons indices 0 to 4; for example (true, false,
        /// true, false, false) makes slots 0 and 2 Visible and sets the other non-null slots to
        /// Gone, which also removes them from layout. TurnButtons must keep at least five entries,
        /// since every index is read.
        /// </summary>
        public void ShowTurnButtons(bool fold, bool check, bool call, bool raise, bool allIn)
        {
            bool[] show = { fold, check, call, raise, allIn };
            for (int i = 0; i < show.Length; i++)
                if (TurnButtons[i] != null) TurnButtons[i].Visibility = show[i] ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;
        }
        public void Dispose()
        {
            Dispose(true);
            // Keeps the finalizer from running later, since the references it would handle are
            // already cleared.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Clears model and RoomName only when reached from Dispose(); the finalizer passes false
        /// and leaves them untouched, as is usual for managed references during finalization.
        /// </summary>
        protected void Dispose(bool Disposing)
        {
            if (!IsDisposed)
            {
                if (Disposing)
                {
                    model = null;
                    RoomName = null;
                }
            }
            IsDisposed = true;
        }

        ~GameViews()
        {
            Dispose(false);
        }

    }

    public class LobbyModel
    {
        #region Constructor/Instance
        public LobbyModel()
        {

        }

        private static LobbyModel instance = null;
        private static readonly object padlock = new object();
        /// <summary>
        /// Created on first read; every read takes padlock, so concurrent first reads still produce
        /// a single shared instance.
        /// </summary>
        public static LobbyModel Instance
        {
            get
            {
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new LobbyModel();
                    }
                    return instance;
                }
            }
        }

        #endregion
        public DateTime ClaimChipsDate { set; get; }
        public bool IsListManualySorted { set; get; }
        public bool IsAlreadySorted { set; get; }
        public bool IsClaimChipsPopShown { set; get; }
        public bool IsForgotPasswordEmailSent { set; get; }
        public enum RoomListOrder
        {
            Asc, Desc
        }

        public UserAccount objUserAccount { get; set; }
        public SprintBuyInDetails SprintBuyInInfo { get; set; }
        public System.Timers.Timer buyInTimer { get; set; }
        public int ConfigId { get; set; }

        public System.Timers.Timer serverTimer { get; set; }

        /// <summary>
        /// Replaces SprintBuyInInfo with a fresh object on each call and reads all eleven keys
        /// directly, with no ContainsKey checks or exception handling, so the payload is expected
        /// to carry every key with the matching type.
        /// </summary>
        public SprintBuyInDetails GetSprintBuyInInfo(SFSObject data)
        {
            SprintBuyInInfo = new SprintBuyInDetails();

            SprintBuyInInfo.BuyInLow = data.GetInt("buyInLow");
            SprintBuyInInfo.BuyInHigh = data.GetInt("buyInHigh");
            SprintBuyInInfo.LastBuyInAmount = data.GetInt("lastBuyInAmount");
            SprintBuyInInfo.GameType = data.GetUtfString("gameType");
            SprintBuyInInfo.ChipType = data.GetUtfString("chipType");
            SprintBuyInInfo.EnforceBuyIn = data.GetBool("enforceBuyIn");
            SprintBuyInInfo.EnableSlider = data.GetBool("enableSlider");
            SprintBuyInInfo.RealChips = data.GetDouble("realChips");
            SprintBuyInInfo.VipChips = data.GetDouble("vipChips");
            SprintBuyInInfo.Chips = data.GetDouble("chips");
            SprintBuyInInfo.CoolOffTime = data.GetDouble("coolOffTime");

            return SprintBuyInInfo;
        }

        /// <summary>
        /// Builds a new UserAccount and copies each key only when present, so absent keys leave
        /// whatever a new UserAccount holds; key strings must match the payload exactly, including
        /// case and spellings such as Freeroll, isReedemCrowns and withdarwal.
        /// </summary>
        public UserAccount userAccount(SFSObject data)
        {
            objUserAccount = new UserAccount();
            try
            {
                if (data.ContainsKey("level"))
                {
                    objUserAccount.Level = data.GetUtfString("level");
                }

                if (data.ContainsKey("dummyChips"))
                {
                    objUserAccount.DummyChips = data.GetDouble("dummyChips");
                }

                if (data.ContainsKey("points"))
                {
                    objUserAccount.Points = data.GetInt("points");
                }

                if (data.ContainsKey("vipChipsInPlay"))
                {
                    objUserAccount.VipChipsInPlay = data.GetDouble("vipChipsInPlay");
                }

                if (data.ContainsKey("instantBonus"))
                {
                    objUserAccount.PromoChips = data.GetDouble("instantBonus");
                }

                if (data.ContainsKey("chipType"))
                {
                    objUserAccount.chipType = data.GetUtfString("chipType");
                }

                if (data.ContainsKey("chips"))
                {
                    objUserAccount.Chips = data.GetDouble("chips");
                }

                if (data.ContainsKey("isReedemCrowns"))
                {
                    objUserAccount.isReedemCrowns = data.GetBool("isReedemCrowns");
                }

                if (data.ContainsKey("Freeroll"))
                {
                    objUserAccount.FreeRoll = data.GetDouble("Freeroll");
                }

                if (data.ContainsKey("realChips"))
                {
                    objUserAccount.RealChips = data.GetDouble("realChips");
                }

                if (data.ContainsKey("vipChips"))
                {
                    objUserAccount.VipChips = data.GetDouble("vipChips");
                }

                if (data.ContainsKey("roomName"))
                {
                    objUserAccount.RoomName = data.GetUtfString("roomName");
                }

                if (data.ContainsKey("tbChips"))
                {
                    objUserAccount.TbChips = data.GetDouble("tbChips");
                }

                if (data.ContainsKey("vipIB"))
                {
                    objUserAccount.VipIB = data.GetDouble("vipIB");
                }

                if (data.ContainsKey("vipTB"))
                {
                    objUserAccount.VipTB = data.GetDouble("vipTB");
                }

                if (data.ContainsKey("withdarwal"))
                {
                    objUserAccount.withdrawal = data.GetDouble("withdarwal");
                }

                if (data.ContainsKey("holdAmt"))
                {
                    objUserAccount.holdAmount = data.GetDouble("holdAmt");
                }
            }
            catch (Exception ex)
            {
                // An exception while reading any key is logged here and the partly filled object
                // is still returned, keeping the values read before the failure.
                LogManager.WriteToFile(LogManager.LogTags.ACCOUNTINFO, ex, "userAccount");
            }
            return objUserAccount;
        }

    }
}
