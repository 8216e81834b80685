// Stand-in for the SmartFoxServer 2X client's requests (Sfs2X.Requests), written from the app's calls.
// Each request turns into one message of the stand-in wire (Sfs2X.Protocol.Wire).
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Protocol;

namespace Sfs2X.Requests
{
    public interface IRequest
    {
    }

    public abstract class BaseRequest : IRequest
    {
        internal abstract ISFSObject ToMessage(SmartFox sfs);
    }

    public class LoginRequest : BaseRequest
    {
        readonly string userName, password, zoneName;
        readonly ISFSObject parameters;

        public LoginRequest(string userName, string password = "", string zoneName = null, ISFSObject parameters = null)
        {
            this.userName = userName;
            this.password = password;
            this.zoneName = zoneName;
            this.parameters = parameters;
        }

        internal override ISFSObject ToMessage(SmartFox sfs)
        {
            var m = Wire.Message(Wire.Login);
            m.PutUtfString("zone", string.IsNullOrEmpty(zoneName) ? sfs.Config?.Zone : zoneName);
            m.PutUtfString("user", userName ?? "");
            m.PutUtfString("pass", password ?? "");
            m.PutSFSObject("params", parameters ?? new SFSObject());
            return m;
        }
    }

    public class LogoutRequest : BaseRequest
    {
        internal override ISFSObject ToMessage(SmartFox sfs) => Wire.Message(Wire.Logout);
    }

    public class JoinRoomRequest : BaseRequest
    {
        readonly string roomName, pass;
        readonly int roomIdToLeave;
        readonly bool asSpectator;

        public JoinRoomRequest(string roomName, string pass = null, int roomIdToLeave = -1, bool asSpectator = false)
        {
            this.roomName = roomName;
            this.pass = pass;
            this.roomIdToLeave = roomIdToLeave;
            this.asSpectator = asSpectator;
        }

        internal override ISFSObject ToMessage(SmartFox sfs)
        {
            var m = Wire.Message(Wire.Join);
            m.PutUtfString("room", roomName);
            m.PutUtfString("pass", pass ?? "");
            m.PutInt("leave", roomIdToLeave);
            m.PutBool("spectator", asSpectator);
            return m;
        }
    }

    public class LeaveRoomRequest : BaseRequest
    {
        readonly Room room;

        /// <summary>A null room means the last room joined.</summary>
        public LeaveRoomRequest(Room room = null)
        {
            this.room = room;
        }

        internal override ISFSObject ToMessage(SmartFox sfs)
        {
            var target = room ?? sfs.LastJoinedRoom;
            var m = Wire.Message(Wire.Leave);
            m.PutInt("room", target != null ? target.Id : -1);
            return m;
        }
    }

    public class ExtensionRequest : BaseRequest
    {
        readonly string extCmd;
        readonly ISFSObject parameters;
        readonly Room room;

        public ExtensionRequest(string extCmd, ISFSObject parameters = null, Room room = null)
        {
            this.extCmd = extCmd;
            this.parameters = parameters;
            this.room = room;
        }

        internal override ISFSObject ToMessage(SmartFox sfs)
        {
            var m = Wire.Message(Wire.Extension);
            m.PutUtfString("cmd", extCmd);
            m.PutSFSObject("params", parameters ?? new SFSObject());
            m.PutInt("room", room != null ? room.Id : -1);
            return m;
        }
    }
}
