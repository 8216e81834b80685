/*
 * Filters and orders the lobby's table lists, and loads the server settings the app needs before
 * it connects. FilterOnGames applies the seat-count and table-state choices held in
 * GlobalApp.Current.lobbyfilter and UserPrefrences, chosen by the current chip type, then passes
 * the remaining games to SortList. SortingSNGGameList first makes SNG statuses agree with the
 * joined-table list, then orders the games by status, ticket entry, open seats and parsed buy-in.
 * GetGamingDomainDetails fetches the app-init data, caches it and passes it to OnDomainApiSuccess,
 * which copies server addresses, ports and feature flags into GlobalApp.Current for later calls to
 * read. The remaining methods store version keys, fetch categorized users through the poker
 * service API and send a SmartFox request for user settings.
 */
using Android.Content;
using Java.Net;
using Java.Util;
using Microsoft.AppCenter.Crashes;
using MonoPoker.Global;
using MonoPoker.Helpers;
using MonoPoker.Priridor;
using MonoPoker.Priridor.common;
using MonoPoker.Priridor.SpadeIcons;
using MonoPoker.Priridor.entities;
using MonoPoker.Priridor.models;
using MonoPoker.Utilities;
using Newtonsoft.Json;
using Org.Json;
using Sfs2X.Entities.Data;
using Sfs2X.Util;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using static MonoPoker.Utilities.LogManager;
using static MonoPoker.Utilities.Utility;

namespace MonoPoker.Controllers
{
    public partial class LobbyController : IDisposable
    {
        #region Methods

        /// <summary>
        /// Used to fliter game list of lobby according to user selections
        /// </summary>
        /// <returns></returns>
        internal List<Game> FilterOnGames(List<Game> games)
        {
            // Any exception, such as a null ChipType or filter object, returns the list as
            // filtered up to that point, without sorting it.
            try
            {
                // Tourney and any chip type with no case here skip filtering and go straight to
                // sorting.
                switch (GlobalApp.Current.ChipType.ToLower())
                {
                    case "tourney":
                        break;
                    case "cash":
                    case "dummy":
                        // Each unchecked seat size removes tables of that size, and sizes with no
                        // toggle, such as 3 or 5, always stay. For example, with max2 and max6
                        // off, tables of 2, 6 and 9 seats leave only the 9-seat one.
                        if (!GlobalApp.Current.lobbyfilter.cashFilter.max2)
                        {
                            games = games.Cast<Game>().Where(p => p.MaxPlayers != 2).ToList();
                        }
                        if (!GlobalApp.Current.lobbyfilter.cashFilter.max4)
                        {
                            games = games.Cast<Game>().Where(p => p.MaxPlayers != 4).ToList();
                        }
                        if (!GlobalApp.Current.lobbyfilter.cashFilter.max6)
                        {
                            games = games.Cast<Game>().Where(p => p.MaxPlayers != 6).ToList();
                        }
                        if (!GlobalApp.Current.lobbyfilter.cashFilter.max8)
                        {
                            games = games.Cast<Game>().Where(p => p.MaxPlayers != 8).ToList();
                        }
                        if (!GlobalApp.Current.lobbyfilter.cashFilter.max9)
                        {
                            games = games.Cast<Game>().Where(p => p.MaxPlayers != 9).ToList();
                        }
                        // The empty and full table preferences are ignored while IsConfigView is
                        // set. A table counts as full only when UserCount equals MaxPlayers
                        // exactly.
                        if (!UserPrefrences.IsConfigView)
                        {
                            if (UserPrefrences.HideEmptyTables)
                            {
                                games = games.Cast<Game>().Where(p => p.UserCount != 0).ToList();
                            }
                            if (UserPrefrences.HideFullTables)
                            {
                                games = games.Cast<Game>().Where(p => p.UserCount != p.MaxPlayers).ToList();
                            }
                        }

                        break;
                    case "real":

                        // The SNG filter has no 8-seat toggle, so this branch never removes 8-seat
                        // tables.
                        if (!GlobalApp.Current.lobbyfilter.sngFilter.max2)
                        {
                            games = games.Cast<Game>().Where(p => p.MaxPlayers != 2).ToList();
                        }
                        if (!GlobalApp.Current.lobbyfilter.sngFilter.max4)
                        {
                            games = games.Cast<Game>().Where(p => p.MaxPlayers != 4).ToList();
                        }
                        if (!GlobalApp.Current.lobbyfilter.sngFilter.max6)
                        {
                            games = games.Cast<Game>().Where(p => p.MaxPlayers != 6).ToList();
                        }
                        if (!GlobalApp.Current.lobbyfilter.sngFilter.max9)
                        {
                            games = games.Cast<Game>().Where(p => p.MaxPlayers != 9).ToList();
                        }

                        // The registering-only filter applies only when the game type is SNG. Its
                        // status match is exact and case-sensitive, unlike the comparisons in
                        // SortingSNGGameList.
                        if (GlobalApp.Current.gameType.Trim().ToUpper() == "SNG" && GlobalApp.Current.lobbyfilter.sngFilter.showRegisteringOnly)
                        {
                            games = games.Where(game => game.Status == "Registering").ToList();

                        }
                        break;
                }

                // Every path that completes without an exception ends here, so the returned order
                // comes from SortList and not from the input.
                games = SortList(games);
                return games;
            }
            catch (Exception ex)
            {

                return games;
            }
        }


        public List<Game> SortingSNGGameList(List<Game> games)
        {
            // Null or empty input returns this empty list without logging. The Game objects are
            // changed in place when their Status is updated, so the caller's own list also sees
            // the new statuses.
            List<Game> sortedSNGList = new List<Game>();
            try
            {
                if (games != null && games.Count > 0)
                {
                    // The full list is logged before and after sorting, so the two orders can be
                    // compared in the admin log.
                    LogManager.WriteToFile(LogTags.ADMIN_MSG, "SortingSNGGameList", "********SNG listing before sorting********", "LobbyController");
                    for (int i = 0; i < games.Count; i++)
                    {
                        LogManager.WriteToFile(LogTags.ADMIN_MSG, "SortingSNGGameList", String.Format("RoomName:{0} Remarks:{1} Status:{2} buyInText:{3} MaxPlayers:{4} UserCount:{5}", games[i].roomname, games[i].Remarks, games[i].Status, games[i].buyInText, games[i].MaxPlayers, games[i].UserCount), "LobbyController");
                    }

                    for (int k = 0; k < games.Count; k++)
                    {
                        // Status is made to agree with sngJoinedTableList: a joined table still
                        // marked Registering becomes Playing, and an unjoined table marked Playing
                        // goes back to Registering. This must run before grouping because the
                        // groups are keyed on Status.
                        if (GlobalApp.Current.sngJoinedTableList.Contains(games[k].roomname) && games[k].Status.Trim().ToLower() == "Registering".ToLower())
                        {
                            games[k].Status = "Playing";
                            LogManager.WriteToFile(LogTags.ADMIN_MSG, "SortingSNGGameList", String.Format("Update registered status RoomName:{0} Remarks:{1} Status:{2} buyInText:{3} MaxPlayers:{4} UserCount:{5}", games[k].roomname, games[k].Remarks, games[k].Status, games[k].buyInText, games[k].MaxPlayers, games[k].UserCount), "LobbyController");
                        }
                        else if (!GlobalApp.Current.sngJoinedTableList.Contains(games[k].roomname) && games[k].Status.Trim().ToLower() == "Playing".ToLower())
                        {
                            games[k].Status = "Registering";
                            LogManager.WriteToFile(LogTags.ADMIN_MSG, "SortingSNGGameList", String.Format("Update registered status RoomName:{0} Remarks:{1} Status:{2} buyInText:{3} MaxPlayers:{4} UserCount:{5}", games[k].roomname, games[k].Remarks, games[k].Status, games[k].buyInText, games[k].MaxPlayers, games[k].UserCount), "LobbyController");
                        }
                    }

                    // Creates one group per distinct Status. The order of the groups comes from
                    // CustomComparer applied to the keys, not from dictionary order.
                    Dictionary<string, List<Game>> rooms = games.GroupBy(x => x.Status).ToDictionary(group => group.Key, group => group.ToList());
                    List<string> sngKeys = rooms.Keys.ToList();
                    CustomComparer myComparer = new CustomComparer();
                    sngKeys.Sort(myComparer);
                    foreach (string key in sngKeys)
                    {
                        List<Game> sngGames;
                        if (rooms.TryGetValue(key, out sngGames))
                        {
                            // Within a status group, ticket-entry SNGs come first (buyInText equal
                            // to TICKET in any case), with the fewest open seats first. For
                            // example, a 9-seat table with 7 players (2 open) comes before a
                            // 6-seat table with 1 player (5 open).
                            List<Game> ticketSngs = sngGames.Where(x => x.buyInText.ToUpper() == "TICKET").ToList();
                            if (ticketSngs != null && ticketSngs.Count > 0)
                            {
                                ticketSngs = ticketSngs.OrderBy(sng => (sng.MaxPlayers - sng.UserCount)).ToList();
                            }
                            List<int> ticketSngIds = ticketSngs.Select(s => s.Id).ToList();
                            List<Game> cashSngs = sngGames.Where(sng => !ticketSngIds.Contains(sng.Id)).ToList();
                            if (cashSngs != null && cashSngs.Count > 0)
                            {
                                // The second OrderBy becomes the main key, and because it is
                                // stable it keeps the buy-in order among ties. Open seats decide
                                // first and buy-in breaks ties: two tables with 3 open seats
                                // priced "500" and "1k" come out as 500, then 1000.
                                cashSngs = cashSngs.OrderBy(g => ParseBuyIn(g.buyInText)).OrderBy(sng => (sng.MaxPlayers - sng.UserCount)).ToList();
                            }
                            sortedSNGList.AddRange(ticketSngs);
                            sortedSNGList.AddRange(cashSngs);
                        }
                    }
                    LogManager.WriteToFile(LogTags.ADMIN_MSG, "SortingSNGGameList", "********SNG listing after sorting********", "LobbyController");
                    for (int j = 0; j < sortedSNGList.Count; j++)
                    {
                        LogManager.WriteToFile(LogTags.ADMIN_MSG, "SortingSNGGameList", String.Format("RoomName:{0} Remarks:{1} Status:{2} buyInText:{3} MaxPlayers:{4} UserCount:{5}", sortedSNGList[j].roomname, sortedSNGList[j].Remarks, sortedSNGList[j].Status, sortedSNGList[j].buyInText, sortedSNGList[j].MaxPlayers, sortedSNGList[j].UserCount), "LobbyController");
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception, the groups already appended are returned and the rest are
                // dropped.
                LogManager.WriteToFile(LogTags.CUSTOMSORT, ex, "SortingSNGGameList");
            }


            return sortedSNGList;
        }

        /// <summary>
        /// Turns a buy-in label into a number for sorting. A trailing k in either case multiplies
        /// by 1000, so "2.5k" gives 2500. Null, empty or unparseable text yields double.MaxValue,
        /// which places such tables after every priced one.
        /// </summary>
        private static double ParseBuyIn(string buyInText)
        {
            string text = (buyInText ?? "").Trim();
            double multiplier = 1;
            if (text.EndsWith("k", StringComparison.OrdinalIgnoreCase))
            {
                multiplier = 1000;
                text = text.Substring(0, text.Length - 1).Trim();
            }
            return double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out double value) ? value * multiplier : double.MaxValue;
        }

        /// <summary>
        /// This method is used to get gaming domain details. It includes tomcat URL, Node URL, smartFox server IP, Port & splash image
        /// </summary>
        /// <param name="AfterCall"></param>
        /// <param name="onFailure"></param>
        /// <param name="context"></param>
        public void GetGamingDomainDetails(Action<SplashImage> AfterCall, Action<bool> onFailure, Context context)
        {
            SplashImage imgData = null;
            GamingDomainInfo requestModel = new GamingDomainInfo();
            try
            {

                // The base URL comes from the MONOPOKER_APPINIT_URL environment variable when it
                // is set, otherwise from a fixed default. The application key is appended as the
                // last path segment.
                ApiCallParameters apiparm = new ApiCallParameters()
                {
                    Url = string.Format("{0}api/v1/website/appInitData/{1}", System.Environment.GetEnvironmentVariable("MONOPOKER_APPINIT_URL") ?? "https://api.pokerhost.example/", GlobalApp.Current.CommonApplicationKey),
                    ApiName = "LOGIN",
                    Timeoutsec = Constant.apiTimeOut,
                };
                TokenHandler.Current.MakeGetCallJson(requestModel, apiparm, (domainInfo) =>
               {
                   // Only a response with data and code 200 is cached and applied. Any other
                   // response still reaches AfterCall, but with a null image.
                   if (domainInfo != null && domainInfo.data != null && domainInfo.code == (int)HttpStatusCode.OK)
                   {
                       // The raw response is saved under domain-key before it is applied.
                       // OnDomainApiSuccess runs before AfterCall, so server addresses are already
                       // set when the caller continues.
                       SetData("domain-key", JsonConvert.SerializeObject(domainInfo), context);
                       GlobalApp.Current.domainData = domainInfo;
                       OnDomainApiSuccess(domainInfo);
                       // The splash image is built only when the image path and both the
                       // background and foreground names are present. Each URL is imagePath
                       // followed by the file name.
                       if (domainInfo.data.splashImage != null && !string.IsNullOrEmpty(domainInfo.data.imagePath) && !string.IsNullOrEmpty(domainInfo.data.splashImage.bgImg) && !string.IsNullOrEmpty(domainInfo.data.splashImage.fgImg))
                       {
                           imgData = new SplashImage()
                           {
                               bgImg = domainInfo.data.imagePath + domainInfo.data.splashImage.bgImg,
                               fgImg = domainInfo.data.imagePath + domainInfo.data.splashImage.fgImg
                           };
                       }
                       if (!string.IsNullOrEmpty(domainInfo.data.imagePath) && domainInfo.data.bgImgs != null && domainInfo.data.tableImgs != null)
                       {
                           // Requires imagePath, bgImgs and tableImgs. finalTable and logoImage
                           // are passed even when null. Only the constructor is called here, and
                           // the instance is not kept.
                           new SaveImage(context, domainInfo.data.imagePath, domainInfo.data.bgImgs, domainInfo.data.tableImgs, domainInfo.data.finalTable, domainInfo.data.logoImage);
                       }
                   }
                   AfterCall?.Invoke(imgData);
               }, (obj, error) =>
              {
                  // Uses the server's message first, then the transport error text, and otherwise
                  // an empty string. This handler always reports failure as true.
                  string errorMessage = obj != null && !string.IsNullOrEmpty(obj.message) ? obj.message : !string.IsNullOrEmpty(error) ? error : "";
                  LogManager.WriteToFile(LogTags.SPLASH, new LogManager.CustomException(errorMessage), "GetGamingDomainDetails");
                  onFailure?.Invoke(true);
              }, "GetGamingDomainDetails");
            }
            catch (Exception ex)
            {
                // This catch covers only exceptions raised while the request is being started.
                // Failures reported later arrive through the error callback above.
                string errorMessage = !string.IsNullOrEmpty(ex.Message) ? ex.Message : "";
                LogManager.WriteToFile(LogTags.SPLASH, new LogManager.CustomException(errorMessage), "GetGamingDomainDetails");
                LogManager.WriteToFile(LogTags.LOBBY_CONTROLLER, ex, "GetGamingDomainDetails");
                onFailure?.Invoke(true);
            }
        }

        /// <summary>
        /// Expects domainInfo.data to be non-null. Nothing is applied when domainDetails is null,
        /// including the cashier URL and flags at the end. Empty or unparseable values leave the
        /// current GlobalApp.Current setting unchanged.
        /// </summary>
        public void OnDomainApiSuccess(GamingDomainInfo domainInfo)
        {

            if (domainInfo.data.domainDetails != null)
            {
                if (!string.IsNullOrEmpty(domainInfo.data.domainDetails.smartfoxserverip))
                {
                    GlobalApp.Current.SFSServerIP = domainInfo.data.domainDetails.smartfoxserverip.Replace("http://", "").Replace("https://", "").Trim().Trim('/');
                }
                // A port that fails int.TryParse keeps the previous SFSServerPort rather than
                // resetting it.
                if (!string.IsNullOrEmpty(domainInfo.data.domainDetails.smartfoxserverport) && int.TryParse(domainInfo.data.domainDetails.smartfoxserverport, out int tempPort))
                {
                    GlobalApp.Current.SFSServerPort = tempPort;
                }
                if (!string.IsNullOrEmpty(domainInfo.data.domainDetails.HttpsPort) && int.TryParse(domainInfo.data.domainDetails.HttpsPort, out int httpPort))
                {
                    GlobalApp.Current.HttpsPort = httpPort;
                }
                if (!string.IsNullOrEmpty(domainInfo.data.domainDetails.nodeUrl))
                {
                    GlobalApp.Current.NodeAPI = domainInfo.data.domainDetails.nodeUrl.Trim();
                }
                if (!string.IsNullOrEmpty(domainInfo.data.domainDetails.tomcatUrl))
                {
                    GlobalApp.Current.TomcatUrl = domainInfo.data.domainDetails.tomcatUrl.Trim();
                }
                if (!string.IsNullOrEmpty(domainInfo.data.domainDetails.referEarnUrl))
                {
                    GlobalApp.Current.RAFTomcatUrl = domainInfo.data.domainDetails.referEarnUrl.Trim();
                }
                if (!string.IsNullOrEmpty(domainInfo.data.domainDetails.nodeSocketUrl))
                {
                    GlobalApp.Current.NodeSocketUrl = domainInfo.data.domainDetails.nodeSocketUrl.Trim();
                }
                if (!string.IsNullOrEmpty(domainInfo.data.uxCamKeyAndroid))
                {
                    // The key is stored both in persistent data and in memory.
                    Utility.SetData("uxcamkey", domainInfo.data.uxCamKeyAndroid.Trim(), GameApplication.Current.ApplicationContext);
                    GlobalApp.Current.UXCamKey = domainInfo.data.uxCamKeyAndroid.Trim();
                }
                
                // Falls back to cashierionic when no cashier URL is given. After this line, fields
                // are copied unconditionally and overwrite any earlier values.
                GlobalApp.Current.cashierUrl = !string.IsNullOrEmpty(domainInfo.data.cashierUrl) ? domainInfo.data.cashierUrl : "cashierionic";
                GlobalApp.Current.appInfoFlag = domainInfo.data.appInfoFlag;
                GlobalApp.Current.deviceInfoFlag = domainInfo.data.deviceInfoFlag;
                GlobalApp.Current.networkInfoFlag = domainInfo.data.networkInfoFlag;
                GlobalApp.Current.geoLocInfoFlag = domainInfo.data.geoLocInfoFlag;
                GlobalApp.Current.showFreerolltab = domainInfo.data.showFreerollTab;
                GlobalApp.Current.isjuspay = domainInfo.data.isJuspay;
                UserPrefrences.DefaultImgs = domainInfo.data.defaultImgs;
                GlobalApp.Current.useEncryption = domainInfo.data.encryption;
                GlobalApp.Current.DisableReconnection = domainInfo.data.disableReconnection;

            }
        }

        /// <summary>
        /// This method is used to parse data from app version response
        /// </summary>
        /// <param name="versionInfo"></param>
        public void OnVersionSuccess(VersioninfoData versionInfo)
        {
            // The keys and flags are copied unconditionally.
            GlobalApp.Current.rsaKey = versionInfo.rsaKey;
            GlobalApp.Current.aesKey = versionInfo.aesKey;
            GlobalApp.Current.ngAccVersion = versionInfo.ngAccVersion;
            GlobalApp.Current.redemptionFlag = versionInfo.redemptionFlag;
            // A timeDelay of zero or less keeps the existing DefaultTimeDifference.
            if (versionInfo.timeDelay > 0)
            {
                GlobalApp.Current.DefaultTimeDifference = versionInfo.timeDelay;
            }
        }

        /// <summary>
        /// This method is used to get pro users
        /// </summary>
        public void GetProUserDetailsAsync()
        {
            // The request body is empty. The result arrives in the callback, and only a 200
            // respCode updates global state.
            string apiUrl = "PokerService/user/getCategorizedUsers";
            Dictionary<string, object> requestData = new Dictionary<string, object>();
            CommonPokerServiceApiCall<MonoPoker.Priridor.SpadeIcons.RespData>(apiUrl, result =>
            {
                try
                {
                    if (result != null && result.respCode == (int)HttpStatusCode.OK)
                    {
                        // SpadeUsers passes through Extensions.DistinctBy keyed on UserId, while
                        // the recognized users and domain are copied as given. An exception here,
                        // such as a null respData, is logged by message only and may leave these
                        // globals partly updated.
                        GlobalApp.Current.SpadeUsers = MonoPoker.Helpers.Extensions.DistinctBy(result.respData.SpadeUsers, x => x.UserId).ToList();
                        GlobalApp.Current.elrorio52RecognizePlayers = result.respData.RecognizeUsers.ToList();
                        GlobalApp.Current.DomainName = result.respData.domain;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.WriteToFile(ex.Message);
                }
                return;
            }, requestData);
        }

        /// <summary>
        /// This method is used to get user settings
        /// </summary>
        public void GetUserSettings()
        {
            try
            {
                // Sends an empty SFSObject. This method only sends the request and does not handle
                // the reply.
                ISFSObject obj = SFSObject.NewInstance();
                LogManager.WriteToFile(LogManager.LogTags.USER_PREFERENCES, "user.getUserSettings", $"Sending user settings request");
                SFSComm.Instance.SendSFSCommand("user.getUserSettings", obj);
            }
            catch (Exception ex)
            {
                LogManager.WriteToFile(LogManager.LogTags.SEND_ITEM, ex, "GetUserSettings");
            }
        }


        #endregion
    }
}
