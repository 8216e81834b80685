/*
 * Loads per-blind contest card data into the shared app state, and builds request settings for the
 * contest-card, blind-structure and trophy-criteria calls that TokenHandler.Current sends with
 * caller or local callbacks. It also orders and filters tournament lists and sorts real-chip and
 * cash lobby game lists. Every sort and filter reads its choices from
 * GlobalApp.Current.lobbyfilter and chip or game type on each call. The outer network calls log
 * their failures. SortList logs its own errors, SortTourney hides them, and FilterOnTourney
 * returns whatever list it had reached when an error stops it.
 */
namespace MonoPoker.Controllers
{
    using MonoPoker.Global;
    using MonoPoker.Priridor.common;
    using MonoPoker.Priridor.entities;
    using MonoPoker.Priridor.entity;
    using MonoPoker.Priridor.poker;
    using MonoPoker.Utilities;
    using MTTrophy;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    public partial class LobbyController : IDisposable
    {
        /// <summary>
        /// Sends the request built by FormatContestCardsAPI and handles the reply in the success
        /// callback. The "data" object's property names are parsed as double blind values and each
        /// value as a list of CardsArrayData. For example, {"10":[...],"20":[...]} becomes keys 10
        /// and 20. Two names that parse to the same number, such as "10" and "10.0", make
        /// ToDictionary throw. That error is logged and the previous ContestCardList is kept.
        /// </summary>
        public void GetContestCards()
        {
            try
            {
                TokenHandler.Current.MakeGetCallJson<Dictionary<string, object>>(new Dictionary<string, object>(),
                                                                                FormatContestCardsAPI(),
                                                                                (output) =>
                                                                                {
                                                                                    try
                                                                                    {
                                                                                        // The code is compared as text, so any reply without
                                                                                        // both keys or with a code other than "200" leaves
                                                                                        // the stored cards unchanged.
                                                                                        if (output.ContainsKey("code") &&
                                                                                            output.ContainsKey("data") &&
                                                                                            output["code"].ToString() ==
                                                                                            "200")
                                                                                        {
                                                                                            var blindCards =
                                                                                                JObject.Parse(output[
                                                                                                        "data"]
                                                                                                    .ToString())
                                                                                                    .Properties()
                                                                                                    .Select(s => new BlindContestCards<
                                                                                                        double,
                                                                                                        List<
                                                                                                            CardsArrayData
                                                                                                        >>(
                                                                                                        double.Parse(s
                                                                                                            .Name),
                                                                                                        JArray
                                                                                                            .Parse(s
                                                                                                                .Value
                                                                                                                .ToString())
                                                                                                        .ToObject<
                                                                                                            List<
                                                                                                                CardsArrayData
                                                                                                            >>()));
                                                                                            // The whole dictionary is replaced, not merged, so
                                                                                            // blinds missing from this reply drop out.
                                                                                            GlobalApp.Current
                                                                                                     .ContestCardList =
                                                                                                blindCards.ToDictionary(o => o.blind, o => o.cardArray);

                                                                                            // GameActivity is null when no game screen is open.
                                                                                            // In that case the new cards are only stored, and
                                                                                            // highlighting waits for later use.
                                                                                            if (GameApplication
                                                                                                    .Current.GameActivity !=
                                                                                                null)
                                                                                            {
                                                                                                GameApplication
                                                                                                    .Current
                                                                                                    .GameActivity
                                                                                                    .HighlightContestCard();
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                    catch (Exception ex)
                                                                                    {
                                                                                        // Parse or conversion errors inside the callback
                                                                                        // stop here and are logged, so they never reach the
                                                                                        // caller.
                                                                                        LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, ex,
                                                                                                               "GetContestCards");
                                                                                    }
                                                                                },
                                                                                (output2, error) =>
                                                                                {
                                                                                    // On a failed call the error text is only logged.
                                                                                    // ContestCardList keeps its previous value.
                                                                                    LogManager.WriteToFile(error +
                                                                                        ":: GetContestCards");
                                                                                },
                                                                                "GetContestCards");
            }
            catch (Exception ex)
            {
                // Catches errors raised while building parameters or starting the call, before any
                // callback runs.
                LogManager.WriteToFile(LogManager.LogTags.LOBBY_CONTROLLER, ex, "GetContestCards");
            }
        }

        /// <summary>
        /// The path is appended straight after NodeAPI, so NodeAPI must end with a slash. The node
        /// session id goes in a "token" header, and TokenType tells TokenHandler which session the
        /// token belongs to.
        /// </summary>
        public ApiCallParameters FormatContestCardsAPI()
        {
            var _apiUrl = String.Format("{0}api/v1/gamification/hitTheCard/user/challenge/cards",
                                        GlobalApp.Current.NodeAPI);
            var apiCallPara = new ApiCallParameters
            {
                Url = _apiUrl,
                ApiName = "LOBBY_CONTROLLER",
                Timeoutsec = Constant.apiTimeOut,
                CustomHeader = new KeyValuePair<string, object>("token", GlobalApp.Current.NodeSessionId),
                TokenType = TOKENTYPE.NODESESSION,
                TokenKey = "token"
            };

            return apiCallPara;
        }
        /// <summary>
        /// The blind type id becomes the query value, so an id of 3 yields
        /// "...blindStructure?blindTypeId=3". The header and token settings match the contest-card
        /// call, but ApiName differs.
        /// </summary>
        public ApiCallParameters formatGetBlindStructure(int blindtypeid)
        {
            var _apiUrl = String.Format("{0}api/v1/game/blindStructure?blindTypeId={1}",
                GlobalApp.Current.NodeAPI, blindtypeid);

            var apiCallPara = new ApiCallParameters
            {
                Url = _apiUrl,
                ApiName = "BLIND_STRUCTURE",
                CustomHeader = new KeyValuePair<string, object>("token", GlobalApp.Current.NodeSessionId),
                TokenType = TOKENTYPE.NODESESSION,
                TokenKey = "token",
                Timeoutsec = Constant.apiTimeOut
            };

            return apiCallPara;
        }

        /// <summary>
        /// Passes a fresh BlindStructureEntity and the caller's callbacks to TokenHandler
        /// unchanged. The parameters are expected to come from formatGetBlindStructure.
        /// </summary>
        public void getBlindStructure(ApiCallParameters apiCallParameters, Action<BlindStructureEntity> onSuccess, Action<BlindStructureEntity, string> onError)
        {
            var output = new BlindStructureEntity();
            TokenHandler.Current.MakeGetCallJson<BlindStructureEntity>(output, apiCallParameters, onSuccess, onError, "getBlindStructure");
        }


        /// <summary>
        /// Builds the trophy-criteria URL from TomcatUrl and sends it as a form-style GET. Unlike
        /// the node calls above, it sets no custom header, token type or timeout here.
        /// </summary>
        public void GetKnowMoreData(Action<KnowMoreData> OnResponse, Action<KnowMoreData, string> OnError)
        {
            var output = new KnowMoreData();

            var _formApiCallPara = new ApiCallParameters
            {
                Url = String.Format("{0}pokerrest/userreports/v1/virtualTrophyCriteria", GlobalApp.Current.TomcatUrl),
                ApiName = "LOBBY"
            };


            TokenHandler.Current.MakeGetCallForm(output, _formApiCallPara, OnResponse, OnError, "GetKnowMoreData");

        }



        /// <summary>
        /// Sorts the given list in place with List.Sort and returns that same list. With neither
        /// direction flag set, games are ordered by Rank, then by start date. With exactly one flag
        /// set, they are ordered by start date in that direction. If both flags are true, no branch
        /// matches and the order is left as it was. Exceptions are swallowed without logging.
        /// </summary>
        private List<TourneyTableEntityList.Game> SortTourney(List<TourneyTableEntityList.Game> games)
        {
            try
            {

                if (!GlobalApp.Current.lobbyfilter.tourneyFilter.isAscending && !GlobalApp.Current.lobbyfilter.tourneyFilter.isDescending)
                {
                    games.Sort((x, y) =>
                    {
                        // Lower Rank comes first, so rank 1 precedes rank 2. Only games with equal
                        // Rank are ordered by start date, earliest first.
                        var v1 = decimal.Compare(x.Rank, y.Rank);
                        if (v1 == 0)
                        {
                            return SortTourneyAscending(x, y);
                        }
                        return v1;
                    });
                }
                else if (GlobalApp.Current.lobbyfilter.tourneyFilter.isAscending && !GlobalApp.Current.lobbyfilter.tourneyFilter.isDescending)
                {
                    games.Sort((x, y) =>
                    {
                        return SortTourneyAscending(x, y);
                    });
                }
                else if (GlobalApp.Current.lobbyfilter.tourneyFilter.isDescending && !GlobalApp.Current.lobbyfilter.tourneyFilter.isAscending)
                {
                    games.Sort((x, y) =>
                    {
                        return SortTourneyDescending(x, y);
                    });
                }

            }
            catch (Exception ex)
            {
            }
            return games;
        }

        /// <summary>
        /// Both start dates are parsed in the 12-hour "dd MMM yyyy hh:mm tt" form with en-US month
        /// names and AM/PM. A failed TryParseExact overwrites the DateTime.Now seed with
        /// DateTime.MinValue. So any game whose date does not match sorts before every game with a
        /// valid date.
        /// </summary>
        private static int SortTourneyAscending(TourneyTableEntityList.Game x, TourneyTableEntityList.Game y)
        {
            DateTime startDate = DateTime.Now;
            DateTime endDate = DateTime.Now;
            DateTime.TryParseExact(x.StartDate, "dd MMM yyyy hh:mm tt", CultureInfo.CreateSpecificCulture("en-US"), DateTimeStyles.None, out startDate);
            DateTime.TryParseExact(y.StartDate, "dd MMM yyyy hh:mm tt", CultureInfo.CreateSpecificCulture("en-US"), DateTimeStyles.None, out endDate);
            return DateTime.Compare(startDate, endDate);
        }

        /// <summary>
        /// Parses the dates the same way but compares them in reverse, so the latest start comes
        /// first and games with unparsable dates sink to the bottom.
        /// </summary>
        private static int SortTourneyDescending(TourneyTableEntityList.Game x, TourneyTableEntityList.Game y)
        {
            DateTime startDate = DateTime.Now;
            DateTime endDate = DateTime.Now;
            DateTime.TryParseExact(x.StartDate, "dd MMM yyyy hh:mm tt", CultureInfo.CreateSpecificCulture("en-US"), DateTimeStyles.None, out startDate);
            DateTime.TryParseExact(y.StartDate, "dd MMM yyyy hh:mm tt", CultureInfo.CreateSpecificCulture("en-US"), DateTimeStyles.None, out endDate);
            return DateTime.Compare(endDate, startDate);
        }

        /// <summary>
        /// Filters and orders a tournament list from the tourney filter flags and may return a new
        /// list object. If hideEndedTournaments is set, completed and cancelled games are removed
        /// and the rest sorted. If showMyJoinedTounaments is set, only joined games are kept,
        /// sorted, and exactly "Completed" games moved last. With neither flag, the list is sorted
        /// and completed and cancelled games moved last. When both flags are set, the list is
        /// sorted twice.
        /// </summary>
        internal List<TourneyTableEntityList.Game> FilterOnTourney(List<TourneyTableEntityList.Game> games)
        {
            try
            {
                var _completedGameList = new List<TourneyTableEntityList.Game>();
                if (GlobalApp.Current.lobbyfilter.tourneyFilter.hideEndedTournaments)
                {
                    // The status is trimmed and lower-cased, so "Completed ", "COMPLETED" and
                    // "cancelled" are all removed. A null MttStatus throws here, and the catch
                    // returns the unfiltered list.
                    games = games.Cast<TourneyTableEntityList.Game>().Where(p => !p.MttStatus.Trim().ToLower().Equals("completed") && !p.MttStatus.Trim().ToLower().Equals("cancelled")).ToList();
                    games = SortTourney(games);
                }
                if (GlobalApp.Current.lobbyfilter.tourneyFilter.showMyJoinedTounaments)
                {
                    // A null joined list applies no restriction, so every game passes through to
                    // sorting.
                    if (GlobalApp.Current.tourneyJoinedList != null)
                    {
                        // Each Id is converted to int before the lookup, so it must be numeric or
                        // the catch returns the list as filtered so far.
                        games = games.Cast<TourneyTableEntityList.Game>().Where(p => GlobalApp.Current.tourneyJoinedList.Contains(Convert.ToInt32(p.Id))).ToList();
                    }
                    games = SortTourney(games);
                    // Only a status equal to "Completed" after trimming, with that exact case, is
                    // moved. Cancelled games keep their sorted place. Where and RemoveAll both
                    // keep order, so moved games stay in sorted order among themselves.
                    _completedGameList = games.Where(x => x.MttStatus.Trim().Equals("Completed")).ToList();
                    games.RemoveAll(x => x.MttStatus.Trim().Equals("Completed"));
                    games.AddRange(_completedGameList);

                }
                else if (!GlobalApp.Current.lobbyfilter.tourneyFilter.hideEndedTournaments && !GlobalApp.Current.lobbyfilter.tourneyFilter.showMyJoinedTounaments)
                {
                    games = SortTourney(games);

                    // "Completed" must match in case, while "cancelled" matches in any case. For a
                    // sorted list [A open, B Completed, C running], the result is [A, C, B].
                    _completedGameList = games.Where(x => x.MttStatus.Trim().Equals("Completed") || x.MttStatus.Trim().ToLower().Equals("cancelled")).ToList();
                    games.RemoveAll(x => x.MttStatus.Trim().Equals("Completed") || x.MttStatus.Trim().ToLower().Equals("cancelled"));
                    games.AddRange(_completedGameList);
                }

                return games;
            }
            catch (Exception ex)
            {
                // Returns the list as far as it was reassigned before the error, which may be
                // filtered but not yet sorted.
                return games;
            }
        }

        /// <summary>
        /// Orders a room list by chip type and lobby filter, using stable LINQ sorts that keep
        /// input order among ties. Real-chip lists in config view, outside SNG, put the busiest
        /// tables first, then the lowest Fee. Other real-chip lists go to SortingSNGGameList. Cash
        /// and dummy lists follow the cash filter's sortBy and isAscending. Any other chip type or
        /// sort option returns the list unchanged.
        /// </summary>
        internal List<Game> SortList(List<Game> games)
        {
            try
            {
                if (GlobalApp.Current.ChipType.ToLower() == "real")
                {
                    if (UserPrefrences.IsConfigView && GlobalApp.Current.gameType.Trim().ToUpper() != "SNG")
                    {
                        games = games.OrderByDescending(g => g.UserCount).ThenBy(g => Convert.ToDouble(g.Fee)).ToList();
                    }
                    else
                    {
                        games = SortingSNGGameList(games);
                    }
                }
                else if (GlobalApp.Current.ChipType.ToLower() == "cash" || GlobalApp.Current.ChipType.ToLower() == "dummy")
                {
                    if (GlobalApp.Current.lobbyfilter.cashFilter.sortBy == LobbyFilterSortBy.SortByBlinds && GlobalApp.Current.lobbyfilter.cashFilter.isAscending)
                    {
                        // The small blind is the part before '/' with "k" expanded. For example,
                        // "1k/2k" gives 1000 and "0.5/1" gives 0.5, parsed with invariant culture.
                        // A null Blinds gives 0. Ties go to the fuller table, then the larger
                        // table. A zero MaxPlayers makes the decimal division throw, which the
                        // catch logs.
                        games = games.OrderBy(g => Convert.ToDouble(g.Blinds?.Split('/')[0].Replace("k", "000"), CultureInfo.InvariantCulture))
                                     .ThenByDescending(g => ((decimal)g.UserCount) / ((decimal)g.MaxPlayers))
                                     .ThenByDescending(g => g.MaxPlayers).ToList();
                    }
                    else if (GlobalApp.Current.lobbyfilter.cashFilter.sortBy == LobbyFilterSortBy.SortByBlinds && !GlobalApp.Current.lobbyfilter.cashFilter.isAscending)
                    {
                        // Same keys and tie-breaks as the ascending case, but the highest small
                        // blind comes first.
                        games = games.OrderByDescending(g => Convert.ToDouble(g.Blinds?.Split('/')[0].Replace("k", "000"), CultureInfo.InvariantCulture))
                                     .ThenByDescending(g => ((decimal)g.UserCount) / ((decimal)g.MaxPlayers))
                                     .ThenByDescending(g => g.MaxPlayers).ToList();
                    }
                    else if (GlobalApp.Current.lobbyfilter.cashFilter.sortBy == LobbyFilterSortBy.SortByPlayers && GlobalApp.Current.lobbyfilter.cashFilter.isAscending)
                    {
                        // Fewest seated players first, then the lowest small blind, then the
                        // largest table, so equal-count tables show cheaper stakes first.
                        games = games.OrderBy(g => g.UserCount)
                                     .ThenBy(g => Convert.ToDouble(g.Blinds?.Split('/')[0].Replace("k", "000"), CultureInfo.InvariantCulture))
                                     .ThenByDescending(g => g.MaxPlayers).ToList();
                    }
                    else if (GlobalApp.Current.lobbyfilter.cashFilter.sortBy == LobbyFilterSortBy.SortByPlayers && !GlobalApp.Current.lobbyfilter.cashFilter.isAscending)
                    {
                        // Most seated players first, with the same tie-breaks as the ascending
                        // player sort.
                        games = games.OrderByDescending(g => g.UserCount)
                                     .ThenBy(g => Convert.ToDouble(g.Blinds?.Split('/')[0].Replace("k", "000"), CultureInfo.InvariantCulture))
                                     .ThenByDescending(g => g.MaxPlayers).ToList();
                    }
                    else if (GlobalApp.Current.lobbyfilter.cashFilter.sortBy == LobbyFilterSortBy.SortByBuyIn && GlobalApp.Current.lobbyfilter.cashFilter.isAscending)
                    {
                        // The buy-in is the part of Fee before '/', the minimum buy-in. The blind
                        // tie-break parses with Convert.ToInt64, so a blind text with a decimal
                        // point throws. The catch below then logs the error and returns the list
                        // in its original order.
                        games = games.OrderBy(g => Convert.ToDouble(g.Fee?.Split('/')[0].Replace("k", "000"), CultureInfo.InvariantCulture))
                                     .ThenBy(g => Convert.ToInt64(g.Blinds?.Split('/')[0].Replace("k", "000")))
                                     .ThenByDescending(g => g.UserCount).ToList();
                    }
                    else if (GlobalApp.Current.lobbyfilter.cashFilter.sortBy == LobbyFilterSortBy.SortByBuyIn && !GlobalApp.Current.lobbyfilter.cashFilter.isAscending)
                    {
                        // Highest minimum buy-in first. The blind and player tie-breaks match the
                        // ascending buy-in sort and parse the blind text the same way.
                        games = games.OrderByDescending(g => Convert.ToDouble(g.Fee?.Split('/')[0].Replace("k", "000"), CultureInfo.InvariantCulture))
                                     .ThenBy(g => Convert.ToInt64(g.Blinds?.Split('/')[0].Replace("k", "000")))
                                     .ThenByDescending(g => g.UserCount).ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                // Every branch assigns games only after ToList succeeds, so after an error the
                // list keeps its incoming order.
                LogManager.WriteToFile(LogManager.LogTags.ROOMLIST, ex, "SortList");
            }
            return games;
        }
    }
}
