// Stand-in for the game server's hand tools at a table: show or muck, the rabbit hunt, the Crazy
// Pineapple pick and discard, and the previous hand. The stand-in deals no hands: it keeps, per
// room, the hand its pushed events tell of (GameStart, HoleCard, CommunityCard, Pot, Muck/Tease
// offers; RoundEnd closes it as the room's previous hand) and answers the players' requests from it.
using System;
using System.Collections.Generic;
using System.Linq;
using MonoPoker.Global;
using Newtonsoft.Json.Linq;
using Sfs2X.Entities.Data;

namespace Server
{
    public sealed partial class SmartFoxServerStandIn
    {
        /// <summary>One hand at a table as the stand-in was told of it.</summary>
        sealed class HandRecord
        {
            /// <summary>Cards as the app writes them: suit text then face text ("H10", "SA").</summary>
            public readonly List<string> Board = new List<string>();
            /// <summary>Player id → hole cards.</summary>
            public readonly Dictionary<int, List<string>> Hole = new Dictionary<int, List<string>>();
            public readonly Dictionary<int, string> Selected = new Dictionary<int, string>();
            public readonly Dictionary<int, string> Discarded = new Dictionary<int, string>();
            public double Pot;
            /// <summary>When the winner's show / rabbit-hunt offer ends (the pushed offer's timeLeft).</summary>
            public DateTime OfferEnds;
            public bool RabbitUsed;
        }

        /// <summary>Takes one rabbit from the player (user name) for a rabbit hunt; false when he has none. Unset: hunts are free.</summary>
        public Func<string, bool> SpendRabbit { get; set; }

        readonly Dictionary<string, HandRecord> handNow = new Dictionary<string, HandRecord>();
        readonly Dictionary<string, HandRecord> handBefore = new Dictionary<string, HandRecord>();

        static readonly string[] Suits = { "C", "D", "H", "S" };
        static readonly string[] Faces = { "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K", "A" };

        /// <summary>The server's clock as the app's timestamps read it ("yyyy-MM-dd HH:mm:ss:fff" at +5:30).</summary>
        static string ServerTimestamp() => DateTime.UtcNow.AddHours(5).AddMinutes(30).ToString("yyyy-MM-dd HH:mm:ss:fff", System.Globalization.CultureInfo.InvariantCulture);

        static List<string> CardsOf(string json, string key)
        {
            if (string.IsNullOrEmpty(json))
                return new List<string>();
            var list = JObject.Parse(json)[key] as JArray;
            return list == null ? new List<string>() : list.Select(x => (string)x["suit"]?["text"] + (string)x["face"]?["text"]).ToList();
        }

        static JObject CardJson(string card)
        {
            string suit = card.Substring(0, 1), face = card.Substring(1);
            return new JObject
            {
                ["face"] = new JObject { ["text"] = face, ["value"] = Array.IndexOf(Faces, face) + 2 },
                ["suit"] = new JObject { ["text"] = suit, ["value"] = Array.IndexOf(Suits, suit) },
            };
        }

        /// <summary>"##h10##sa": the form the app's previous-hand panel reads.</summary>
        static string HandString(IEnumerable<string> cards) => string.Concat(cards.Select(x => "##" + x.ToLowerInvariant()));

        HandRecord HandOf(string roomName)
        {
            if (!handNow.TryGetValue(roomName, out var hand))
                handNow[roomName] = hand = new HandRecord();
            return hand;
        }

        /// <summary>Takes note of a pushed table event that tells of the room's hand.</summary>
        void NoteHand(string cmd, ISFSObject p)
        {
            string roomName = p?.GetUtfString("roomName");
            if (string.IsNullOrEmpty(roomName))
                return;
            lock (sync)
            {
                rooms.TryGetValue(roomName, out var room);
                switch (cmd)
                {
                    case Command.GameStart:
                        handNow[roomName] = new HandRecord();
                        break;
                    case Command.HoleCard:
                        {
                            // the push reached the room's players: the cards are theirs
                            var cards = CardsOf(p.GetUtfString("HoleCard"), "holeCards");
                            foreach (var c in clients.Where(x => x.Account != null && room != null && room.Members.Contains(x.Account.Name)))
                                HandOf(roomName).Hole[c.Account.PlayerId] = cards.ToList();
                            break;
                        }
                    case Command.CommunityCard:
                        HandOf(roomName).Board.Clear();
                        HandOf(roomName).Board.AddRange(CardsOf(p.GetUtfString("CommunityCard"), "communityCards"));
                        break;
                    case Command.Pot:
                        {
                            // the pots' sum (potList as the app's PotInfo reads it)
                            var info = p.GetUtfString("potinfo");
                            var pots = string.IsNullOrEmpty(info) ? null : JObject.Parse(info)["potList"] as JArray;
                            if (pots != null)
                                HandOf(roomName).Pot = pots.Sum(x => (double?)x["amountDecimal"] ?? 0);
                            break;
                        }
                    case Command.Muck:
                    case Command.Tease:
                        if (p.ContainsKey("timeLeft"))
                            HandOf(roomName).OfferEnds = DateTime.UtcNow.AddSeconds(p.GetInt("timeLeft"));
                        break;
                    case Command.RoundEnd:
                        handBefore[roomName] = HandOf(roomName);
                        handNow[roomName] = new HandRecord();
                        break;
                }
            }
            // the hand counts for everyone seated at the table
            if (cmd == Command.RoundEnd && HandPlayed != null)
            {
                List<string> seated;
                lock (sync)
                    seated = rooms.TryGetValue(roomName, out var room) ? room.Seats.Values.Where(x => x.Occupied).Select(x => x.Name).ToList() : new List<string>();
                foreach (var user in seated)
                    HandPlayed(roomName, user);
            }
        }

        /// <summary>(room name, user name): a hand ended at the table where the user sits.</summary>
        public event Action<string, string> HandPlayed;

        /// <summary>A player's request about the hand (Act.Hand): answers it from the room's hand.</summary>
        void HandRequest(Client c, string cmd, ISFSObject request, Room room, ISFSObject p)
        {
            if (room == null)
                return;
            int me = c.Account.PlayerId;
            HandRecord hand, before;
            lock (sync)
            {
                hand = HandOf(room.Name);
                handBefore.TryGetValue(room.Name, out before);
            }
            switch (cmd)
            {
                case "game.selectedCard":
                    {
                        // only a card the player holds can be picked; the pick is confirmed to the player
                        string card = request.GetUtfString("selectedCard") ?? "";
                        lock (sync)
                        {
                            if (!hand.Hole.TryGetValue(me, out var mine) || !mine.Contains(card) || hand.Discarded.ContainsKey(me))
                                return;
                            hand.Selected[me] = card;
                        }
                        p.PutInt("playerId", me);
                        p.PutUtfString("selectedCard", card);
                        Send(c, ExtensionMessage(Command.selectedCard, p, room.Id));
                        break;
                    }
                case "game.discardedCard":
                    {
                        // one discard per hand, of a card the player holds; the table sees who discarded
                        string card = request.GetUtfString("discardedCard") ?? "";
                        lock (sync)
                        {
                            if (!hand.Hole.TryGetValue(me, out var mine) || !mine.Contains(card) || hand.Discarded.ContainsKey(me))
                                return;
                            hand.Discarded[me] = card;
                        }
                        p.PutInt("playerId", me);
                        p.PutUtfString("discardedCard", card);
                        SendToRoom(room, ExtensionMessage(Command.discardedCard, p, room.Id));
                        break;
                    }
                case "game.muck":
                case "game.tease":
                    {
                        // the winner's choice on the offer (show or muck) is taken; while the offer lasts and the
                        // board is not complete, the rabbit hunt stays open to him
                        int left;
                        bool rabbit;
                        lock (sync)
                        {
                            left = (int)Math.Floor((hand.OfferEnds - DateTime.UtcNow).TotalSeconds);
                            rabbit = !hand.RabbitUsed && hand.Board.Count < 5;
                        }
                        if (left <= 0 || !rabbit)
                            return;
                        var offer = new SFSObject();
                        offer.PutUtfString("roomName", room.Name);
                        offer.PutInt("timeLeft", left);
                        offer.PutBool("israbbit", true);
                        offer.PutUtfString("timestamp", ServerTimestamp());
                        offer.PutInt("duration", left);
                        Send(c, ExtensionMessage(Command.Rabbit, offer, room.Id));
                        break;
                    }
                case "game.userabbit":
                    {
                        // the board is run out from the cards nobody was seen to hold, for the whole table; the hunt costs the player a rabbit
                        List<string> board;
                        lock (sync)
                            if (hand.RabbitUsed || hand.Board.Count >= 5 || DateTime.UtcNow > hand.OfferEnds)
                                return;
                        if (SpendRabbit != null && !SpendRabbit(c.Account.Name))
                        {
                            // no rabbit left: the refusal is the game message ("rabbitmsg") the table shows
                            p.PutUtfStringArray("type", new[] { "rabbitmsg", "You have no rabbits left for a rabbit hunt." });
                            Send(c, ExtensionMessage(Command.Message, p, room.Id));
                            return;
                        }
                        lock (sync)
                        {
                            hand.RabbitUsed = true;
                            var seen = new HashSet<string>(hand.Board.Concat(hand.Hole.Values.SelectMany(x => x)).Concat(hand.Discarded.Values));
                            var deck = Suits.SelectMany(s => Faces.Select(f => s + f)).Where(x => !seen.Contains(x)).ToList();
                            board = hand.Board.ToList();
                            while (board.Count < 5)
                            {
                                int i = random.Next(deck.Count);
                                board.Add(deck[i]);
                                deck.RemoveAt(i);
                            }
                        }
                        var cc = new SFSObject();
                        cc.PutUtfString("roomName", room.Name);
                        cc.PutUtfString("CommunityCard", new JObject { ["isMultiRun"] = false, ["communityCards"] = new JArray(board.Select(CardJson)), ["multiRunCommCards"] = new JArray() }.ToString(Newtonsoft.Json.Formatting.None));
                        SendToRoom(room, ExtensionMessage(Command.CommunityCard, cc, room.Id));
                        break;
                    }
                case "game.previousHand":
                    {
                        // the room's last finished hand as the player saw it: his cards (and discard), the board, the pot
                        if (before == null)
                            return;
                        lock (sync)
                        {
                            p.PutUtfString("communityCards", HandString(before.Board));
                            if (before.Hole.TryGetValue(me, out var mine))
                                p.PutUtfString("myHolecards", HandString(mine));
                            if (before.Discarded.TryGetValue(me, out var gone))
                                p.PutUtfString("discardedCard", gone.ToLowerInvariant());
                            p.PutDouble("totalPotDecimal", before.Pot);
                        }
                        Send(c, ExtensionMessage(Command.previousHand, p, room.Id));
                        break;
                    }
            }
        }
    }
}
