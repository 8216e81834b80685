// Stand-in for the game's SmartFox game server (part of SmartFoxServerStandIn): what the tournament
// side (MttStandIn) tells a table's room: a seat's chips after a rebuy or re-entry, the seats after
// the server seated a player, and messages to everyone at the table.
using System.Linq;
using Sfs2X.Entities.Data;

namespace Server
{
    public sealed partial class SmartFoxServerStandIn
    {
        /// <summary>The chips of the player's seat in the room (null: not seated there).</summary>
        public double? ChipsOf(string roomName, string name)
        {
            lock (sync)
                return rooms.TryGetValue(roomName, out var room) ? room.Seats.Values.FirstOrDefault(x => x.Name == name && x.Occupied)?.Chips : null;
        }

        /// <summary>Sets the chips of the player's seat and sends the seats to the room; false when not seated there.</summary>
        public bool SetChips(string roomName, string name, double chips)
        {
            lock (sync)
            {
                var mine = rooms.TryGetValue(roomName, out var room) ? room.Seats.Values.FirstOrDefault(x => x.Name == name && x.Occupied) : null;
                if (mine == null)
                    return false;
                mine.Chips = chips;
            }
            SendSeats(roomName);
            return true;
        }

        /// <summary>Lets the player's seat in the room go (the seats go out with the reply that seated them).</summary>
        public void Unseat(string roomName, string name)
        {
            lock (sync)
                if (rooms.TryGetValue(roomName, out var room))
                    foreach (var id in room.Seats.Where(x => x.Value.Name == name).Select(x => x.Key).ToList())
                        room.Seats.Remove(id);
        }

        /// <summary>Sends the room's seats to everyone in it.</summary>
        public void SendSeats(string roomName)
        {
            Room room;
            lock (sync)
                if (!rooms.TryGetValue(roomName, out room))
                    return;
            SendToRoom(room, ExtensionMessage(MonoPoker.Global.Command.SeatInfo, SeatInfoOf(room), room.Id));
        }

        /// <summary>Sends an extension response to everyone in the room.</summary>
        public void PushToRoom(string roomName, string cmd, ISFSObject parameters)
        {
            Room room;
            lock (sync)
                if (!rooms.TryGetValue(roomName, out room))
                    return;
            parameters.PutUtfString("roomName", roomName);
            SendToRoom(room, ExtensionMessage(cmd, parameters, room.Id));
        }
    }
}
