/*
 * Builds and updates the detail panel for one sit-and-go tournament. Initialize stores the
 * activity and the Game and calls ShowSNGPopup, which inflates the layout, loads the fonts, fills
 * in the name, status button, buy-in and prize text, wires the clicks, and passes the finished
 * view to the lobbyPopupContainer delegate. The inflated views, the fonts and objGame stay in
 * fields, so BindBlindStructureList and UpdateRegisterdPlayers work only after ShowSNGPopup has
 * run for the same game. The caller supplies roomDetails and the delegates before Initialize; the
 * panel never places itself, and the register, close and blind-structure actions are all handed
 * back through those delegates.
 */
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using MonoPoker.Adapters.Tourney;
using MonoPoker.Global;
using MonoPoker.Helpers;
using MonoPoker.Priridor.entities;
using Square.Picasso;
using System;
using System.Linq;
using System.Threading;
using MonoPoker.Utilities;

namespace MonoPoker.Controllers.Popups
{

    public class SNGLobbyPopup : PopupWindow
    {
        /// <summary>
        /// Callback types that the host assigns so the panel can be shown, hidden and closed and
        /// can join a room without knowing which screen contains it.
        /// </summary>
        public delegate void OnClose();
        public delegate void ShowSubPopUpContainer(View v);
        public delegate void ShowLobbyPopupContainer(View v);
        public delegate void HideRegistrationPopup();
        public delegate void ShowAlertBox(string title, string message, String alertType);
        public delegate void JoinRoom(string RoomName);
        public OnClose onClose;
        public ShowSubPopUpContainer subPopUpContainer;
        public ShowLobbyPopupContainer lobbyPopupContainer;
        public HideRegistrationPopup hideRegistrationPopup;
        public JoinRoom onRoomJoin;

        private readonly static object padlock = new object();
        private static SNGLobbyPopup instance =null;

        Typeface typefaceCalibri, typeface, typeface2;
        private Android.App.Activity context;
        Game objGame;
        TextView lblSNGPopupPrize, txtSNGPopupPrize, txtSNGPopupBuyin, lblSNGPopupBuyin, txtSNGPopUpName, btnSNGRegister;
        TextView txtMTTPopUpBlindIntervalName;
        TextView txtRoomFullStatus;
        ImageView imgSNGPopUpClose;
        LinearLayout imgPlayers, imgSNGBlindStructure;
        TextView tblSNGPopUpPlayerRegistered;
        LinearLayout rlPlayersView;
        CancellationTokenSource blindstructureSource;
        /// <summary>
        /// Room state from the lobby, matched against the game by room name. It must be set before
        /// Initialize whenever the status is REGISTERING, and before UpdateRegisterdPlayers for
        /// games that have not ended.
        /// </summary>
        public List<RoomDetailEntity> roomDetails;
        public ShowAlertBox errorDialog;
        /// <summary>
        /// Rank suffixes indexed by rank: 1 gives "st", 2 "nd", 3 "rd", and 4 or more is clamped to
        /// "th"; index 0 gives no suffix.
        /// </summary>
        private string[] rankPost = { "", "st", "nd", "rd", "th" };
        /// <summary>
        /// Holds the suffix for the winner line currently being built in UpdateRegisterdPlayers.
        /// </summary>
        private string postPrefix = string.Empty;
        /// <summary>
        /// Creates one shared panel lazily under a lock, so concurrent first calls get the same
        /// object; the public constructor still allows separate instances.
        /// </summary>
        public static SNGLobbyPopup Instance
        {
            get
            {
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new SNGLobbyPopup();
                    }
                    return instance;
                }
            }
        }

        public SNGLobbyPopup()
        {

        }

        /// <summary>
        /// Replaces the game being shown and rebuilds the whole panel from it; only roomDetails and
        /// the delegates carry over from a previous game.
        /// </summary>
        public void Initialize(Activity currentContext, Game objGameDetail)
        {
            context = currentContext;
            this.objGame = objGameDetail;
            this.ShowSNGPopup();

        }

        /// <summary>
        /// Touches views directly on the calling thread, so it must be called on the UI thread. Any
        /// exception, including one from an unset roomDetails or lobbyPopupContainer, is logged,
        /// and the panel is then not handed to the host.
        /// </summary>
        private void ShowSNGPopup()
        {
            try
            {
                LinearLayout.LayoutParams rl1Params = new LinearLayout.LayoutParams(
                    LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);

                // Inflated without a parent, so the MatchParent parameters are set on the view
                // just before it is handed over.
                var view = context.LayoutInflater.Inflate(Resource.Layout.layout_sng_popup, null);

                rlPlayersView = view.FindViewById<LinearLayout>(Resource.Id.rlPlayersView);

                imgSNGPopUpClose = view.FindViewById<ImageView>(Resource.Id.imgSNGPopUpClose); // poup close button
                imgSNGBlindStructure = view.FindViewById<LinearLayout>(Resource.Id.rlBlindSctrucure);  // view blind structure
                imgPlayers = view.FindViewById<LinearLayout>(Resource.Id.rlPlayers);  // view players

                txtSNGPopUpName = view.FindViewById<TextView>(Resource.Id.txtSNGPopUpName);
                lblSNGPopupBuyin = view.FindViewById<TextView>(Resource.Id.lblSNGPopupBuyin);
                txtSNGPopupBuyin = view.FindViewById<TextView>(Resource.Id.txtSNGPopupBuyin);
                lblSNGPopupPrize = view.FindViewById<TextView>(Resource.Id.lblSNGPopupPrize);
                txtSNGPopupPrize = view.FindViewById<TextView>(Resource.Id.txtSNGPopupPrize);
                btnSNGRegister = view.FindViewById<TextView>(Resource.Id.btnSNGRegister);

                tblSNGPopUpPlayerRegistered = view.FindViewById<TextView>(Resource.Id.tblSNGPopUpPlayerRegistered);
                txtRoomFullStatus = view.FindViewById<TextView>(Resource.Id.txtRoomFullStatus);

                //load typeface
                typeface = Typeface.CreateFromAsset(context.ApplicationContext.Assets, "fonts/NunitoSans-Regular.ttf");
                typeface2 = Typeface.CreateFromAsset(context.ApplicationContext.Assets, "fonts/NunitoSans-Bold.ttf");

                //set typeface 
                txtRoomFullStatus.SetTypeface(typeface, TypefaceStyle.Bold);

                txtSNGPopUpName.SetTypeface(typeface2, TypefaceStyle.Bold);
                lblSNGPopupBuyin.SetTypeface(typeface, TypefaceStyle.Normal);
                txtSNGPopupBuyin.SetTypeface(typeface, TypefaceStyle.Normal);
                lblSNGPopupPrize.SetTypeface(typeface, TypefaceStyle.Normal);
                txtSNGPopupPrize.SetTypeface(typeface, TypefaceStyle.Normal);
                btnSNGRegister.SetTypeface(typeface2, TypefaceStyle.Normal);
                tblSNGPopUpPlayerRegistered.SetTypeface(typeface, TypefaceStyle.Normal);

                txtSNGPopUpName.Text = objGame.Remarks;

                // The button starts with the raw status text; ENDED and REGISTERING are replaced
                // below, and any other status is shown as received.
                btnSNGRegister.Text = objGame.Status;

                // Status checks trim and upper-case first, so " ended" counts as ENDED. An ended
                // game gets a grey, rounded CLOSED button; its click still fires but does nothing
                // for ENDED.
                if (objGame.Status.Trim().ToUpper().Equals("ENDED"))
                {
                    btnSNGRegister.Text = "CLOSED";

                    //backgound shape :start
                    GradientDrawable shape = new GradientDrawable();
                    shape.SetShape(ShapeType.Rectangle);
                    shape.SetColor(Color.ParseColor("#d5d5d5"));
                    var cornerRadius = context.Resources.GetDimension(Resource.Dimension.cornerRadius);
                    shape.SetCornerRadius(cornerRadius);
                    btnSNGRegister.Background = shape;
                    //backgound shape :end


                    //button text color
                    btnSNGRegister.SetTextColor(Color.ParseColor("#b3b3b3"));
                }
                if (objGame.Status.Trim().ToUpper().Equals("REGISTERING"))
                {
                    // PLAYING is shown when the signed-in username appears in any room of
                    // roomDetails, not only in this game's room.
                    if (roomDetails.Exists(x => x.RoomUsers.Contains(GlobalApp.Current.Username)))
                    {
                        btnSNGRegister.Text = "PLAYING";
                    }
                    else
                    {
                        btnSNGRegister.Text = "REGISTER";
                    }
                }

                // With winners known, each line pairs a rank with the amount at the same position,
                // and the suffix follows that position. Example: ranks "1,2", amounts "500,200"
                // and PrizeType "Chips" append "1st : 500 Chips" and "2nd : 200 Chips".
                if (objGame.winners != null && objGame.Status.Trim().ToUpper() == "ENDED")
                {
                    var winningAmounts = string.IsNullOrEmpty(objGame.winners.winningAmounts) ? new String[] { } : objGame.winners.winningAmounts.Split(',');
                    var ranks = string.IsNullOrEmpty(objGame.winners.ranks) ? new String[] { } : objGame.winners.ranks.Split(',');
                    // rankPost has five entries, so ranks past the fourth reuse its last suffix,
                    // and a rank without a matching amount is shown with an empty amount.
                    for (int i = 0; i < ranks.Length; i++)
                    {
                        if (String.IsNullOrEmpty(objGame.PrizeType))
                        {
                            txtSNGPopupPrize.Text += ranks[i] + rankPost[Math.Min(i + 1, 4)] + " : " + (i < winningAmounts.Length ? winningAmounts[i] : string.Empty) + "\n";
                        }
                        else
                        {
                            txtSNGPopupPrize.Text += ranks[i] + rankPost[Math.Min(i + 1, 4)] + " : " + (i < winningAmounts.Length ? winningAmounts[i] : string.Empty) + " " + objGame.PrizeType + "\n";
                        }
                    }
                }
                else if (objGame != null && objGame.Status.Trim().ToUpper() != "ENDED")
                {
                    // The block below runs for any game that has not ended; an ended game without
                    // winners falls through to the last branch, which hides the prize row.
                    if (objGame.buyInArr != null && objGame.buyInArr.Count > 0)
                    {
                        // Only the first VIP entry is used for the cash line; every ticket entry
                        // gets its own line.
                        var nonBitcoin = objGame.buyInArr.Where(x => x.chipType.ToLower() == "vip").FirstOrDefault();
                        var ticketList = objGame.buyInArr.Where(x => x.chipType.ToLower() == "ticket").ToList();
                        var ticketString = FindTicketString(ticketList);
                        string purchaseText = string.Empty;
                        if (nonBitcoin != null)
                        {
                            purchaseText = nonBitcoin.amount.ToString() +
                                          "(Registration) + " +
                                          nonBitcoin.fee.ToString() + " (Fee) \n";

                        }
                        // Example: a VIP amount of 100 with a fee of 10, plus a ticket with amount
                        // 1 named Gold, gives "100(Registration) + 10 (Fee) " and " # 1 Gold" on
                        // two lines. Trim then drops the final newline, and when there are only
                        // tickets it also drops the leading space.
                        if (!string.IsNullOrEmpty(ticketString) && !string.IsNullOrWhiteSpace(ticketString))
                        {
                            purchaseText += ticketString;
                        }
                        // With no VIP entry and no tickets, the buy-in label and value are hidden
                        // rather than left blank.
                        if (!string.IsNullOrEmpty(purchaseText))
                        {
                            txtSNGPopupBuyin.Text = purchaseText.Trim();

                        }
                        else
                        {
                            txtSNGPopupBuyin.Visibility = ViewStates.Gone;
                            lblSNGPopupBuyin.Visibility = ViewStates.Gone;
                        }

                    }
                    else
                    {
                        txtSNGPopupBuyin.Visibility = ViewStates.Gone;
                        lblSNGPopupBuyin.Visibility = ViewStates.Gone;
                    }

                    // The prize defaults to a single first-place line built from Prize, with
                    // PrizeType appended when it is set.
                    if (string.IsNullOrEmpty(objGame.PrizeType))
                    {
                        txtSNGPopupPrize.Text += "1st - " + objGame.Prize;
                    }
                    else
                    {
                        txtSNGPopupPrize.Text += "1st - " + objGame.Prize + " " + objGame.PrizeType;
                    }

                    //new add for winnner
                    if (objGame.winners != null && !string.IsNullOrEmpty(objGame.winners.WRnk) && !string.IsNullOrEmpty(objGame.winners.WAmt))
                    {
                        // When both per-rank winner lists are present, they replace the default
                        // line entirely, and each rank needs an amount at the same position.
                        // Example: WRnk "1,2" and WAmt "50,20" give "1st - 50" and "2nd - 20".
                        txtSNGPopupPrize.Text = string.Empty;
                        String[] Ranks = objGame.winners.WRnk.Split(",");
                        String[] Amounts = objGame.winners.WAmt.Split(",");
                        for (int i = 0; i < Ranks.Length; i++)
                        {
                            txtSNGPopupPrize.Text += Ranks[i] + rankPost[Math.Min(i + 1, 4)] + " - " + Amounts[i] + "\n";
                        }
                    }

                }
                else
                {
                    txtSNGPopupPrize.Visibility = ViewStates.Gone;
                    lblSNGPopupPrize.Visibility = ViewStates.Gone;
                }

                //START:REGISTER BUTTON AND VIEW PLAYER CLICK
                btnSNGRegister.Click += delegate (object sender, EventArgs e)
                {
                    // Register asks the host to join the game's room through onRoomJoin; nothing
                    // happens for ended games or when no handler is set.
                    if (onRoomJoin != null)
                    {
                        if (objGame != null)
                        {
                            if (objGame.Status.Trim().ToUpper() != "ENDED")
                            {
                                onRoomJoin(objGame.roomname);
                            }
                        }
                    }
                };

                // Each ShowSNGPopup call inflates new views, so these subscriptions never stack on
                // the same button.
                imgSNGBlindStructure.Click += imgSNGBlindStructure_Click;
                imgPlayers.Click += imgPlayers_Click;
                //END:REGISTER BUTTON AND VIEW PLAYER CLICK

                //close popup view
                imgSNGPopUpClose.Click += delegate (object sender, EventArgs e)
                {
                    if (onClose != null)
                        onClose();
                };

                view.LayoutParameters = rl1Params;
                // The host decides where the panel goes; if this delegate is not set, the call
                // throws and the panel is never shown.
                lobbyPopupContainer(view);

            }
            catch (Exception ex)
            {
                
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "ShowSNGPopup");
            }
        }

        /// <summary>
        /// Builds one " # amount name" line per ticket, each ending in a newline; a null or empty
        /// list gives an empty string. Example: tickets (1, Gold) and (2, Silver) give " # 1 Gold\n
        /// # 2 Silver\n".
        /// </summary>
        private string FindTicketString(List<BuyInArr> ticketList)
        {
            string ticketString = string.Empty;
            try
            {
                if (ticketList != null && ticketList.Count > 0)
                {
                    for(int i = 0; i < ticketList.Count; i++)
                    {
                        ticketString += " # " + ticketList[i].amount.ToString() + " " + ticketList[i].ticketName + "\n";
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "FindTicketString");
            }
            return ticketString;
        }
        /// <summary>
        /// Toggles the registered-players list: Gone becomes Visible, and any other state becomes
        /// Gone.
        /// </summary>
        void imgPlayers_Click(object sender, EventArgs e)
        {
            try
            {
                if (rlPlayersView.Visibility == ViewStates.Gone)
                { 
                rlPlayersView.Visibility = ViewStates.Visible; ; }
                else
                {
                    rlPlayersView.Visibility = ViewStates.Gone;
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "imgPlayers_Click");
            }
        }
        /// <summary>
        /// Builds a fresh blind-structure view each time, wires its close button to
        /// hideRegistrationPopup, and hands the view to BindBlindStructureList with the game's
        /// blind type id.
        /// </summary>
        void imgSNGBlindStructure_Click(object sender, EventArgs e)
        {
            try
            {
                var view = context.LayoutInflater.Inflate(Resource.Layout.blind_structure, null);
                LinearLayout.LayoutParams rl1Params = new LinearLayout.LayoutParams(
                LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
                view.LayoutParameters = rl1Params;
                ImageView imgSNGPopUpClose = view.FindViewById<ImageView>(2131362610);
                imgSNGPopUpClose.Click += ImgMTTPopUpBlindClose_Click;
                var objPB = view.FindViewById<ProgressBar>(Resource.Id.LoginStandardLeaderboardProgress);
                BindBlindStructureList(view, Convert.ToInt32(objGame.bTypeId));
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "imgSNGBlindStructure_Click");
            }
        }

        /// <summary>
        /// hideRegistrationPopup must be assigned before the blind structure can be closed.
        /// </summary>
        void ImgMTTPopUpBlindClose_Click(object sender, EventArgs e)
        {
            hideRegistrationPopup();
        }

        /// <summary>
        /// Uses the fonts loaded by ShowSNGPopup, so that method must have run first. The view is
        /// handed to subPopUpContainer right after the request is sent, so the headings and
        /// interval appear at once and the list fills in when the response arrives.
        /// </summary>
        public void BindBlindStructureList(View blindInfomainPopup, int blindTypeId)
        {
            try
            {
                blindInfomainPopup.FindViewById<TextView>(2131362819).SetTypeface(typeface2, TypefaceStyle.Normal);

                blindInfomainPopup.FindViewById<TextView>(Resource.Id.txtSNGPopUpBlindInfoHeading).SetTypeface(typeface, TypefaceStyle.Bold);
                blindInfomainPopup.FindViewById<TextView>(Resource.Id.txtSNGPopUpBlindInfoCol1).SetTypeface(typeface, TypefaceStyle.Bold);
                blindInfomainPopup.FindViewById<TextView>(Resource.Id.txtSNGPopUpBlindInfoCol2).SetTypeface(typeface, TypefaceStyle.Bold);
                blindInfomainPopup.FindViewById<TextView>(Resource.Id.txtSNGPopUpBlindInfoCol3).SetTypeface(typeface, TypefaceStyle.Bold);
                blindInfomainPopup.FindViewById<TextView>(Resource.Id.txtSNGPopUpBlindInfoCol4).SetTypeface(typeface, TypefaceStyle.Bold);
                this.txtMTTPopUpBlindIntervalName = blindInfomainPopup.FindViewById<TextView>(Resource.Id.txtSNGPopUpBlindIntervalName);
                this.txtMTTPopUpBlindIntervalName.SetTypeface(typeface2, TypefaceStyle.Normal);

                // Example: a btime of 10 shows "10 Minutes".
                txtMTTPopUpBlindIntervalName.Text = objGame.btime + " Minutes";
                blindInfomainPopup.FindViewById<TextView>(Resource.Id.txtSNGPopUpBlindInfoHeading).Text = "Blind Structure";

                this.blindstructureSource = new CancellationTokenSource();

                //Sending request to the server
                LobbyController.Current.getBlindStructure(LobbyController.Current.formatGetBlindStructure(blindTypeId), (response) =>
                {
                    // Only a response with data, code 200 and a message of "success" (ignoring
                    // case and surrounding spaces) fills the list; anything else leaves it empty,
                    // and errors are only logged.
                    if (response != null && response.data != null && response.code == 200 && response.message.Trim().ToLower().Equals("success"))
                    {
                        var objTourneyBlindInterval = blindInfomainPopup.FindViewById<TextView>(2131364262);
                        var objLV_BlindStructureList = blindInfomainPopup.FindViewById<ListView>(Resource.Id.ltvMTTPopUpBlindStructure);
                        objLV_BlindStructureList.Adapter = new MTTPopUpBSAdapter(context, response.data.blindStructure);
                    }
                },
                (error, errorString) =>
                {
                    LogManager.WriteToFile(LogManager.LogTags.LOBBY, "getBlindStructure api error ::", errorString, "SNGLobbyPopup");
                });
                subPopUpContainer(blindInfomainPopup);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "BindBlindStructureList");
            }
        }

        /// <summary>
        /// Refreshes the views built by ShowSNGPopup for the same objGame. For ended games it asks
        /// the server for winners; otherwise it fills in the players and room state from
        /// roomDetails. Unlike ShowSNGPopup, the status here must equal "ENDED" exactly.
        /// </summary>
        public void UpdateRegisterdPlayers()
        {
            try
            {
                if (objGame.Status == "ENDED")
                {
                    // An ended game reuses the buy-in row to show the winner and the prize row to
                    // list all places, and hides the player controls.
                    txtSNGPopupBuyin.Visibility = lblSNGPopupBuyin.Visibility = ViewStates.Visible;
                    txtSNGPopupPrize.Visibility = lblSNGPopupPrize.Visibility = ViewStates.Visible;
                    imgPlayers.Visibility = ViewStates.Gone;
                    txtRoomFullStatus.Visibility = ViewStates.Gone;

                    this.blindstructureSource = new CancellationTokenSource();
                    var winnersDetail = new Twinners();

                    // The room name must contain '#', and the second '#'-separated part is sent;
                    // "SNG#42" sends "42".
                    string[] Roomname = objGame.roomname.Split('#');
                    //Sending request to the server
                    LobbyController.Current.getSNGWinners(LobbyController.Current.FormatgetSNGWinners(Roomname[1]), (response) =>
                    {
                        if (response != null && response.data != null && response.code == 200 && response.message.Trim().ToLower().Equals("success"))
                        {
                            // Entries are matched by position across the three lists. Example:
                            // ranks "1,2", userNames "p1,p2", amounts "500,200" and no PrizeType
                            // set the buy-in value to "1st - p1" and append "1st : p1 | 500" and
                            // "2nd : p2 | 200" to whatever prize text ShowSNGPopup left.
                            lblSNGPopupBuyin.Text = "Winner";
                            var ranks = response.data.userNames.Split(',');
                            var winningAmounts = response.data.winningAmounts.Split(',');
                            var rankornumber = response.data.ranks.Split(',');

                            for (int i = 0; i < ranks.Length; i++)
                            {
                                // The suffix follows the rank value, not the position: rank 3
                                // gives "rd", rank 7 gives "th", and rank 0 gives none.
                                postPrefix = Convert.ToInt32(rankornumber[i]) <= 4 ? rankPost[Convert.ToInt32(rankornumber[i])] : rankPost[4].ToString();
                                if (String.IsNullOrEmpty(objGame.PrizeType))
                                {
                                    this.txtSNGPopupBuyin.Text = rankornumber[0] + "st - " + ranks[0];
                                    this.txtSNGPopupPrize.Text += rankornumber[i] + postPrefix + " : " + ranks[i] + " | " + winningAmounts[i] + "\n";
                                }
                                else
                                {
                                    // With a prize type, the prize lines show only the amount and
                                    // the type, not the rank or the name.
                                    this.txtSNGPopupBuyin.Text = rankornumber[0] + "st - " + ranks[0];
                                    this.txtSNGPopupPrize.Text += winningAmounts[i] + " " + objGame.PrizeType + "\n";
                                }
                            }
                        }
                    },
                    (error, errorString) =>
                    {
                    });
                }
                else
                {
                    imgPlayers.Visibility = ViewStates.Visible;
                    // Only the first room whose name equals the game's room name is used; with no
                    // match, the texts are left unchanged.
                    foreach (var List in roomDetails)
                    {
                        if (objGame.roomname == List.RoomName)
                        {
                            tblSNGPopUpPlayerRegistered.Text = string.Join("\n", List.RoomUsers);
                            if (List.IsVacant)
                            {
                                // A single "0 Players" entry is treated as an empty room: the
                                // count reads 0 and the players toggle is disabled. Otherwise the
                                // count is the number of entries, so ["p1","p2"] reads 2.
                                if (List.RoomUsers.Count == 1 && List.RoomUsers.ElementAt(0) == "0 Players")
                                {
                                    txtRoomFullStatus.Text = "0";
                                    imgPlayers.Enabled = false;
                                }
                                else
                                {
                                    txtRoomFullStatus.Text = List.RoomUsers.Count.ToString();
                                }
                                if (List.RoomUsers.Contains(GlobalApp.Current.Username))
                                {
                                    btnSNGRegister.Text = "PLAYING";
                                }

                                txtRoomFullStatus.Visibility = ViewStates.Visible;
                            }
                            else
                            {
                                // A room that is no longer vacant is shown as RUNNING and Full.
                                btnSNGRegister.Text = "RUNNING";
                                txtRoomFullStatus.Text = "Full";
                                txtRoomFullStatus.Visibility = ViewStates.Visible;
                            }
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.LOBBY, ex, "UpdateRegisterdPlayers");
            }

        }
    }
}
