using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using MonoPoker.Global;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Protocol;
using Sfs2X.Requests;
using Sfs2X.Util;
using Xunit;
using SmartFoxAccount = global::Server.SmartFoxAccount;
using SmartFoxServerStandIn = global::Server.SmartFoxServerStandIn;

namespace MonoPoker.Tests
{
    // The game-server link: the Sfs2X stand-in client against the SmartFox game-server stand-in.
    public class SmartFoxTests
    {
        [Fact]
        public void LogsInWithTheSessionAndGetsTheAccountResponse()
        {
            using (var server = new SmartFoxServerStandIn("Poker"))
            {
                server.Sessions = token => token == "token-1" ? new SmartFoxAccount("alice", 42) : null;
                server.Start(0);
                var events = new BlockingCollection<BaseEvent>();
                int testThread = Environment.CurrentManagedThreadId, eventThread = testThread;
                var sfs = new SmartFox(true) { ThreadSafeMode = false };
                foreach (var type in new[] { SFSEvent.CONNECTION, SFSEvent.LOGIN, SFSEvent.LOGIN_ERROR, SFSEvent.EXTENSION_RESPONSE })
                    sfs.AddEventListener(type, e => { eventThread = Environment.CurrentManagedThreadId; events.Add(e); });
                BaseEvent Next(string type)
                {
                    while (events.TryTake(out var e, TimeSpan.FromSeconds(10)))
                        if (e.Type == type || e.Type == SFSEvent.LOGIN_ERROR)
                            return e;
                    throw new TimeoutException(type);
                }

                sfs.Connect(new ConfigData { Host = "127.0.0.1", Port = server.Port, Zone = "Poker" });
                Assert.True(Convert.ToBoolean(Next(SFSEvent.CONNECTION).Params["success"]));
                var login = new SFSObject();
                login.PutUtfString("session", "token-1");
                sfs.Send(new LoginRequest(string.Empty, string.Empty, "Poker", login));
                var loggedIn = Next(SFSEvent.LOGIN);
                Assert.Equal(SFSEvent.LOGIN, loggedIn.Type);
                Assert.Equal("alice", ((SFSUser)loggedIn.Params["user"]).Name);
                Assert.Equal(42, sfs.MySelf.GetVariable("PlayerId").GetIntValue());
                Assert.NotEqual(testThread, eventThread);

                var request = new SFSObject();
                request.PutUtfString("chipType", "cash");
                sfs.Send(new ExtensionRequest("game.account", request));
                BaseEvent response;
                do response = Next(SFSEvent.EXTENSION_RESPONSE); while ((string)response.Params["cmd"] != Command.Account);
                Assert.Equal("cash", ((SFSObject)response.Params["params"]).GetUtfString("chipType"));
                sfs.Disconnect();
            }
        }

        [Fact]
        public void SfsObjectKeepsTypedValuesThroughBytesAndJson()
        {
            var rows = new SFSArray();
            var row = new SFSObject();
            row.PutUtfString("keyName", "cardtype");
            rows.AddSFSObject(row);
            var o = SFSObject.NewInstance();
            o.PutInt("i", -7);
            o.PutShort("s", 3);
            o.PutDouble("d", 2.5);
            o.PutBool("b", true);
            o.PutUtfString("u", "héllo");
            o.PutUtfString("none", null);
            o.PutUtfStringArray("rooms", new[] { "RING#1", "MTTLobby#7" });
            o.PutIntArray("ids", new[] { 1, 2 });
            o.PutSFSArray("keys", rows);

            var back = (SFSObject)SFSObject.NewFromBinaryData(o.ToBinary());
            Assert.Equal(new[] { "i", "s", "d", "b", "u", "none", "rooms", "ids", "keys" }, back.GetKeys());
            Assert.Equal(-7, back.GetInt("i"));
            Assert.Equal((short)3, back.GetShort("s"));
            Assert.Equal(2.5, back.GetDouble("d"));
            Assert.True(back.GetBool("b"));
            Assert.Equal("héllo", back.GetUtfString("u"));
            Assert.True(back.IsNull("none"));
            Assert.Equal(new[] { "RING#1", "MTTLobby#7" }, back.GetUtfStringArray("rooms"));
            foreach (SFSObject r in (SFSArray)back.GetSFSArray("keys"))
                Assert.Equal("cardtype", r.GetUtfString("keyName"));

            var fromJson = SFSObject.NewFromJsonData(o.ToJson());
            Assert.Equal((short)3, fromJson.GetShort("s"));
            Assert.Equal(new[] { 1, 2 }, fromJson.GetIntArray("ids"));
            Assert.Equal(2, fromJson.GetSFSArray("ids").GetDouble(1));
            Assert.Equal("MTTLobby#7", fromJson.GetUtfStringArray("rooms")[1]);
        }

        [Fact]
        public void FramesSurviveOneByteReadsAndATruncatedFrameFails()
        {
            var ms = new MemoryStream();
            for (int i = 0; i < 2; i++)
            {
                var m = Wire.Message(Wire.Extension);
                m.PutInt("n", i);
                Wire.WriteFrame(ms, m);
            }
            var bytes = ms.ToArray();
            var slow = new OneByteStream(bytes);
            Assert.Equal(0, Wire.ReadFrame(slow).GetInt("n"));
            Assert.Equal(1, Wire.ReadFrame(slow).GetInt("n"));
            Assert.Null(Wire.ReadFrame(slow));
            Assert.Throws<EndOfStreamException>(() => Wire.ReadFrame(new MemoryStream(bytes, 0, bytes.Length / 2 - 1)));
        }

        sealed class OneByteStream : MemoryStream
        {
            public OneByteStream(byte[] b) : base(b) { }
            public override int Read(byte[] buffer, int offset, int count) => base.Read(buffer, offset, Math.Min(1, count));
        }
    }
}
