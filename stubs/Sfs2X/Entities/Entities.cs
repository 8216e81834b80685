// Stand-in for the SmartFoxServer 2X client's Room and User entities (Sfs2X.Entities), written from the app's calls.
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;

namespace Sfs2X.Entities
{
    public interface Room
    {
        int Id { get; }
        string Name { get; }
        string GroupId { get; }
        bool IsJoined { get; }
        int UserCount { get; }
        int MaxUsers { get; }
        bool ContainsVariable(string name);
        RoomVariable GetVariable(string name);
    }

    public interface User
    {
        int Id { get; }
        string Name { get; }
        bool IsItMe { get; }
        bool ContainsVariable(string name);
        UserVariable GetVariable(string name);
    }

    /// <summary>A room as the server described it: id, name, group, counts and variables.</summary>
    public class SFSRoom : Room
    {
        readonly Dictionary<string, RoomVariable> variables = new Dictionary<string, RoomVariable>();

        public SFSRoom(int id, string name, string groupId = "default")
        {
            Id = id;
            Name = name;
            GroupId = groupId;
        }

        public int Id { get; private set; }
        public string Name { get; private set; }
        public string GroupId { get; private set; }
        public bool IsJoined { get; internal set; }
        public int UserCount { get; internal set; }
        public int MaxUsers { get; internal set; }
        public bool ContainsVariable(string name) => variables.ContainsKey(name);
        public RoomVariable GetVariable(string name) => variables.TryGetValue(name, out var v) ? v : null;

        /// <summary>Reads the room record the stand-in server sends: {id, name, group, max, count, vars}.</summary>
        internal static SFSRoom FromSFSObject(ISFSObject o)
        {
            var room = new SFSRoom(o.GetInt("id"), o.GetUtfString("name"), o.GetUtfString("group"));
            room.Update(o);
            return room;
        }

        internal void Update(ISFSObject o)
        {
            MaxUsers = o.GetInt("max");
            UserCount = o.GetInt("count");
            var vars = o.GetSFSObject("vars");
            if (vars != null)
                foreach (var k in vars.GetKeys())
                    variables[k] = new SFSRoomVariable(k, vars.GetData(k).Data);
        }

        public override string ToString() => "[Room: " + Name + ", Id: " + Id + "]";
    }

    /// <summary>A user as the server described it: id, name and variables.</summary>
    public class SFSUser : User
    {
        readonly Dictionary<string, UserVariable> variables = new Dictionary<string, UserVariable>();

        public SFSUser(int id, string name, bool isItMe = false)
        {
            Id = id;
            Name = name;
            IsItMe = isItMe;
        }

        public int Id { get; private set; }
        public string Name { get; private set; }
        public bool IsItMe { get; private set; }
        public bool ContainsVariable(string name) => variables.ContainsKey(name);
        public UserVariable GetVariable(string name) => variables.TryGetValue(name, out var v) ? v : null;

        /// <summary>Reads the user record the stand-in server sends: {id, name, vars}.</summary>
        internal static SFSUser FromSFSObject(ISFSObject o, bool isItMe)
        {
            var user = new SFSUser(o.GetInt("id"), o.GetUtfString("name"), isItMe);
            var vars = o.GetSFSObject("vars");
            if (vars != null)
                foreach (var k in vars.GetKeys())
                    user.variables[k] = new SFSUserVariable(k, vars.GetData(k).Data);
            return user;
        }

        public override string ToString() => "[User: " + Name + ", Id: " + Id + "]";
    }
}
