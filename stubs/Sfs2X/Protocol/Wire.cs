// Part of the stand-in for the SmartFoxServer 2X client: the stand-in's own TCP protocol, shared with
// the game-server stand-in (stubs/Server/SmartFox). Not the real product's protocol.
//
// A frame is a 4-byte big-endian length followed by that many bytes: one SFSObject in the byte form of
// SFSObject.ToBinary(). Every message object carries its kind under "t"; the other keys are listed by
// each kind below.
using System;
using System.Buffers.Binary;
using System.IO;
using Sfs2X.Entities.Data;

namespace Sfs2X.Protocol
{
    public static class Wire
    {
        public const int MaxFrame = 16 * 1024 * 1024;

        // client -> server
        public const string Login = "login";            // zone, user, pass, params (SFSObject)
        public const string Logout = "logout";          // -
        public const string Join = "join";              // room (name), pass, leave (room id, -1 none), spectator
        public const string Leave = "leave";            // room (id)
        public const string Extension = "ext";          // cmd, params, room (id, -1 for zone level)
        public const string Crypto = "crypto";          // -

        // server -> client
        public const string LoginOk = "login";          // user {id,name,vars}, zone, data, rooms [room...]
        public const string LoginError = "loginError";  // code, message
        public const string LogoutOk = "logout";        // -
        public const string RoomJoin = "roomJoin";      // room
        public const string RoomJoinError = "roomJoinError"; // code, message
        public const string UserExitRoom = "userExitRoom";   // user, room (id)
        public const string RoomAdd = "roomAdd";        // room
        public const string RoomRemove = "roomRemove";  // room (id)
        public const string RoomUpdate = "roomUpdate";  // room
        public const string ExtensionResponse = "ext";  // cmd, params, room (id, -1 none)
        public const string CryptoOk = "crypto";        // success, message
        public const string Goodbye = "bye";            // reason; the server then closes the socket

        public static ISFSObject Message(string kind)
        {
            var m = new SFSObject();
            m.PutUtfString("t", kind);
            return m;
        }

        public static void WriteFrame(Stream s, ISFSObject message)
        {
            var body = message.ToBinary();
            var head = new byte[4];
            BinaryPrimitives.WriteInt32BigEndian(head, body.Length);
            s.Write(head, 0, 4);
            s.Write(body, 0, body.Length);
            s.Flush();
        }

        /// <summary>Reads one frame; null when the stream ended cleanly between frames.</summary>
        public static ISFSObject ReadFrame(Stream s)
        {
            var head = new byte[4];
            if (!ReadExactly(s, head, allowEof: true))
                return null;
            int len = BinaryPrimitives.ReadInt32BigEndian(head);
            if (len < 0 || len > MaxFrame)
                throw new InvalidDataException("Bad frame length " + len);
            var body = new byte[len];
            ReadExactly(s, body, allowEof: false);
            return SFSObject.NewFromBinaryData(body);
        }

        static bool ReadExactly(Stream s, byte[] buf, bool allowEof)
        {
            int got = 0;
            while (got < buf.Length)
            {
                int n = s.Read(buf, got, buf.Length - got);
                if (n == 0)
                {
                    if (got == 0 && allowEof)
                        return false;
                    throw new EndOfStreamException("Connection closed inside a frame");
                }
                got += n;
            }
            return true;
        }
    }
}
