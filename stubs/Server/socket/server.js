// Stand-in for the game's socket.io push server (socket.io 2, the protocol the app's
// SocketIoClientDotNet 1.0.5 client speaks). Started by stubs/Server (SocketIoServer.cs):
//   node server.js <port> <controlPort> <restBaseUrl>
// - <port>: the app's NodeSocketUrl. socket.io clients connect here (query auth={id,token,...});
//   the token is checked with the REST stand-in, unknown tokens are disconnected.
//   POST /getPromotionData (a form post the app makes on room join) is answered by the REST stand-in.
// - <controlPort>: local control channel. POST /emit {"event":..., "data":..., "userId":...}
//   emits the event to the connected clients (all of them, or one player's).
// Prints "READY" on stdout once both ports listen; exits when its stdin closes (the parent ended).
'use strict';
const http = require('http');
const socketio = require('socket.io');

const port = parseInt(process.argv[2], 10);
const controlPort = parseInt(process.argv[3], 10);
const rest = process.argv[4];

function forward(method, path, headers, body, res) {
  const url = new URL(path, rest);
  const req = http.request(url, { method: method, headers: headers }, (r) => {
    let chunks = [];
    r.on('data', (c) => chunks.push(c));
    r.on('end', () => {
      res.writeHead(r.statusCode, { 'Content-Type': r.headers['content-type'] || 'application/json' });
      res.end(Buffer.concat(chunks));
    });
  });
  req.on('error', (e) => { res.writeHead(502); res.end(String(e)); });
  if (body) req.write(body);
  req.end();
}

function readBody(req, cb) {
  let chunks = [];
  req.on('data', (c) => chunks.push(c));
  req.on('end', () => cb(Buffer.concat(chunks)));
}

const server = http.createServer((req, res) => {
  if (req.method === 'POST' && req.url.startsWith('/getPromotionData')) {
    readBody(req, (body) => forward('POST', 'socketio/getPromotionData', {
      'Content-Type': req.headers['content-type'] || 'application/x-www-form-urlencoded',
      'Content-Length': body.length
    }, body, res));
    return;
  }
  if (!req.url.startsWith('/socket.io')) {
    res.writeHead(404);
    res.end('not found');
  }
});

const io = socketio(server, { transports: ['websocket', 'polling'] });
const players = new Map(); // socket id -> player id

function log(line) { process.stdout.write(line + '\n'); }

function checkSession(token, cb) {
  const url = new URL('socketio/session?token=' + encodeURIComponent(token || ''), rest);
  http.get(url, (r) => {
    let chunks = [];
    r.on('data', (c) => chunks.push(c));
    r.on('end', () => {
      try {
        const o = JSON.parse(Buffer.concat(chunks).toString());
        cb(r.statusCode === 200 && o.userId ? String(o.userId) : null);
      } catch (e) { cb(null); }
    });
  }).on('error', () => cb(null));
}

io.on('connection', (socket) => {
  let auth = {};
  try { auth = JSON.parse(socket.handshake.query.auth || '{}'); } catch (e) { auth = {}; }
  let token = auth.token;
  if (!token && socket.handshake.headers.cookie) {
    const m = /(?:^|;\s*)token=([^;]*)/.exec(socket.handshake.headers.cookie);
    if (m) token = decodeURIComponent(m[1]);
  }
  checkSession(token, (userId) => {
    if (!userId || (auth.id && String(auth.id) !== userId)) {
      log('REJECT ' + socket.id);
      socket.disconnect(true);
      return;
    }
    players.set(socket.id, userId);
    log('CONNECT ' + userId);
  });
  socket.on('disconnect', () => {
    const id = players.get(socket.id);
    players.delete(socket.id);
    if (id) log('DISCONNECT ' + id);
  });
});

const control = http.createServer((req, res) => {
  if (req.method !== 'POST' || req.url !== '/emit') { res.writeHead(404); res.end(); return; }
  readBody(req, (body) => {
    let msg;
    try { msg = JSON.parse(body.toString()); } catch (e) { res.writeHead(400); res.end('bad json'); return; }
    let sent = 0;
    for (const [sid, userId] of players) {
      if (msg.userId && String(msg.userId) !== userId) continue;
      const s = io.sockets.sockets[sid];
      if (s) { s.emit(msg.event, msg.data); sent++; }
    }
    res.writeHead(200, { 'Content-Type': 'application/json' });
    res.end(JSON.stringify({ sent: sent }));
  });
});

// the parent (SocketIoServer) holds our stdin open; when it goes away, so do we
process.stdin.on('end', () => process.exit(0));
process.stdin.on('error', () => process.exit(0));
process.stdin.resume();

let listening = 0;
function ready() { if (++listening === 2) log('READY'); }
server.listen(port, '127.0.0.1', ready);
control.listen(controlPort, '127.0.0.1', ready);
