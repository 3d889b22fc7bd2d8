// Stand-in for the game server: serves the game's protocol (src/GameWebSocketServer) on ws://127.0.0.1:<port>/User.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;
using LitJson;

public static class GameServerHost
{
	// Serves ws://127.0.0.1:<port>/User until disposed; a seed makes the random stops and jackpot hits
	// repeatable, and a hit chance, when given, stands for every pool's chance in gem.json.
	public static IDisposable Start(int port, int? seed = null, double? hitChance = null)
	{
		string text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "gem.json"));
		Gem gem = JsonMapper.ToObject<Gem>(text);
		gem.Login = JsonMapper.ToObject(text)["Login"];
		Server server = new Server { gem = gem, hitChance = hitChance, pools = (double[])gem.Jackpot.PoolAmt.Clone() };
		server.rnd = seed.HasValue ? new Random(seed.Value) : new Random();
		server.jackpotRnd = seed.HasValue ? new Random(seed.Value) : new Random();
		server.listener.Prefixes.Add("http://127.0.0.1:" + port + "/User/");
		server.listener.Start();
		Accept(server);
		return server;
	}

	static async void Accept(Server server)
	{
		HttpListener listener = server.listener;
		while (listener.IsListening)
		{
			HttpListenerContext context;
			try { context = await listener.GetContextAsync(); }
			catch (Exception) { return; }
			if (!context.Request.IsWebSocketRequest)
			{
				context.Response.StatusCode = 400;
				context.Response.Close();
				continue;
			}
			Session session = new Session { server = server, gem = server.gem, rnd = server.rnd, ws = (await context.AcceptWebSocketAsync(null)).WebSocket };
			lock (server.sessions)
				server.sessions.Add(session);
			Serve(session);
		}
	}

	// One text frame in, its answer out (and, after a spin, the jackpot's pushes), until the client closes.
	static async void Serve(Session session)
	{
		WebSocket ws = session.ws;
		byte[] buffer = new byte[1 << 16];
		try
		{
			while (ws.State == WebSocketState.Open)
			{
				MemoryStream data = new MemoryStream();
				WebSocketReceiveResult r;
				do
				{
					r = await ws.ReceiveAsync(new ArraySegment<byte>(buffer), CancellationToken.None);
					data.Write(buffer, 0, r.Count);
				} while (!r.EndOfMessage);
				if (r.MessageType == WebSocketMessageType.Close)
				{
					await ws.CloseAsync(WebSocketCloseStatus.NormalClosure, null, CancellationToken.None);
					break;
				}
				await session.OnMessage(Encoding.UTF8.GetString(data.ToArray()));
			}
		}
		catch (Exception)
		{
			// the client went away
		}
		lock (session.server.sessions)
			session.server.sessions.Remove(session);
	}
}

// What the connections share: the data, the draws, the jackpot pools and the open sockets.
class Server : IDisposable
{
	public Gem gem;
	public Random rnd, jackpotRnd;
	public double? hitChance;
	public double[] pools;
	public readonly List<Session> sessions = new List<Session>();
	// Each player's free games, kept across the player's connections (a restarted machine logs in again).
	public readonly Dictionary<string, FreeGames> players = new Dictionary<string, FreeGames>();
	public readonly HttpListener listener = new HttpListener();

	// A paid spin's share goes to each pool, and a pool may be hit: the hit goes to its winner, the news to
	// the other machines, and the pool starts again from its seed; then every machine gets the new pools.
	public void Play(Session winner, double stake)
	{
		Pools jackpot = gem.Jackpot;
		int hit = -1;
		double won = 0;
		string info;
		lock (pools)
		{
			for (int i = 0; i < pools.Length; i++)
				pools[i] = Math.Round(pools[i] + stake * jackpot.Share[i], 4);
			for (int i = 0; i < pools.Length && hit < 0; i++)
				if (jackpotRnd.NextDouble() < (hitChance ?? jackpot.Chance[i]))
				{
					hit = i;
					won = pools[i];
					pools[i] = jackpot.PoolAmt[i];
				}
			info = Frame.Json(PoolInfo());
		}
		Session[] all;
		lock (sessions)
			all = sessions.Where(s => s.ready).ToArray();
		if (hit >= 0)
		{
			winner.Send(Frame.Json(new { Type = "ServerRequestJackpotHit", PoolID = jackpot.PoolID[hit], PoolName = jackpot.PoolName[hit], PoolAmt = won,
				HaveExtra = false, ExtraData = (string)null }));
			string news = Frame.Json(new { Type = "ServerRequestJackpotHitBrocast", PoolID = jackpot.PoolID[hit], PoolName = jackpot.PoolName[hit],
				PoolAmt = won, PlayerID = winner.account, PlayerName = winner.account, winner.WebID, GameServerID = winner.number.ToString(),
				HaveExtra = false, ExtraData = (string)null });
			foreach (Session s in all.Where(s => s != winner))
				s.Send(news);
		}
		foreach (Session s in all)
			s.Send(info);
	}

	public object PoolInfo()
	{
		lock (pools)
			return new { Type = "ServerRequestJackpotInfo", gem.Jackpot.PoolID, gem.Jackpot.PoolName, PoolAmt = (double[])pools.Clone(),
				HaveExtra = false, ExtraData = (string)null };
	}

	// Each open websocket is closed with a close handshake before the listener goes, so that the listener
	// writes nothing more into a live socket.
	public void Dispose()
	{
		Session[] open;
		lock (sessions)
			open = sessions.ToArray();
		foreach (Session s in open)
			s.Close();
		listener.Close();
	}
}

static class Program
{
	static void Main(string[] args)
	{
		int port = int.Parse(args[0]);
		using (GameServerHost.Start(port))
		{
			Console.WriteLine("GameServer listening on ws://127.0.0.1:" + port + "/User");
			// Runs until stdin closes (or Ctrl+C).
			while (Console.ReadLine() != null) { }
		}
	}
}

#pragma warning disable CS0649 // filled by LitJson
// The data file beside the program (gem.json).
class Gem
{
	public string GameID, MathName, RTP;
	public string[] SymbolID;
	public uint[][] Base, Free;
	public int[][] Lines, Pays;
	public int Trigger, FreeSpins, FreeMax, MaxLineBet;
	public double[] Multipliers, Times;
	public Pools Jackpot;
	// Sent as it stands in the file (kept out of the mapping).
	internal JsonData Login;
}

// The jackpot pools: their seeds (PoolAmt), the share of each paid spin's bet each takes, the chance a spin hits each.
class Pools
{
	public int[] PoolID;
	public string[] PoolName;
	public double[] PoolAmt, Share, Chance;
}

// Every field any request carries that the server reads.
class Req
{
	public string Type, GameID, MathName, Select, SelectType, Account, WebID;
	public int Line, Bet, SelectIndex;
	public double Denom;
	public long Win;
}
#pragma warning restore CS0649

// Base64 of DES over UTF-8 JSON, key and IV as the client's Encryptor/Decryptor derive them.
static class Frame
{
	static readonly byte[] key = Fold("<DES_KEY_PLACEHOLDER>"), iv = Fold("<DES_IV_PLACEHOLDER>");

	static byte[] Fold(string s)
	{
		byte[] h = MD5.HashData(Encoding.ASCII.GetBytes(s));
		byte[] r = new byte[8];
		for (int i = 0; i < 8; i++) r[i] = (byte)(h[i] ^ h[i + 8]);
		return r;
	}

	public static string Encrypt(string json)
	{
		using (DES des = DES.Create())
		{
			byte[] b = Encoding.UTF8.GetBytes(json);
			return Convert.ToBase64String(des.CreateEncryptor(key, iv).TransformFinalBlock(b, 0, b.Length));
		}
	}

	// A writer of our own, so the JsonData parts (the login) go through it too.
	public static string Json(object msg)
	{
		JsonWriter json = new JsonWriter();
		JsonMapper.ToJson(msg, json);
		return Encrypt(json.ToString());
	}

	public static string Decrypt(string data)
	{
		using (DES des = DES.Create())
		{
			byte[] b = Convert.FromBase64String(data);
			return Encoding.UTF8.GetString(des.CreateDecryptor(key, iv).TransformFinalBlock(b, 0, b.Length));
		}
	}
}

// A player's free games: the spins left, the count given and its base, the locked reels and the multiplier.
class FreeGames
{
	public int freeLeft, freeTotal, freeBase;
	public bool[] locked = new bool[5];
	public double mult = 1.0;
}

// One connection: login, strips, spins (keeping the player's free-game count as the client does), gamble, lucky select.
class Session
{
	static int serial, connections;
	public Server server;
	public Gem gem;
	public Random rnd;
	public WebSocket ws;
	// Logged in and answered: the jackpot's pushes may go to it.
	public volatile bool ready;
	public string account, WebID;
	// The machine's number on this server (GameServerID in the news of its hit).
	public readonly int number = Interlocked.Increment(ref connections);
	bool login;
	FreeGames player;
	double stake;
	Task sending = Task.CompletedTask;

	public Task OnMessage(string data)
	{
		object reply;
		bool isLogin = false;
		stake = 0;
		try
		{
			Req q = JsonMapper.ToObject<Req>(Frame.Decrypt(data));
			isLogin = q.Type == "PlayerReqestLogin";
			reply = Answer(q);
		}
		catch (Exception)
		{
			reply = Refuse("ServerRequestInfoMsg", "BadRequest");
		}
		// The client logs in from its OnOpen handler, and its websocket library (websocket-sharp on .NET)
		// cannot take a message that comes in before that handler has returned: the login's answer waits
		// a moment, and the pushes queue behind it.
		Task sent = Send(Frame.Json(reply), isLogin ? 200 : 0);
		ready = login;
		if (stake > 0)
			server.Play(this, stake);
		return sent;
	}

	// Frames go out one after another in the order given: never two at once on the socket.
	public Task Send(string frame, int delay = 0)
	{
		lock (ws)
			return sending = sending.ContinueWith(async t =>
			{
				await Task.Delay(delay);
				await ws.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(frame)), WebSocketMessageType.Text, true, CancellationToken.None);
			}).Unwrap();
	}

	// The server's close handshake, after what is queued; the client's answer is awaited a moment.
	public void Close()
	{
		Task closed;
		lock (ws)
			closed = sending = sending.ContinueWith(t => ws.CloseAsync(WebSocketCloseStatus.EndpointUnavailable, null, CancellationToken.None)).Unwrap();
		try { closed.Wait(2000); }
		catch (Exception) { }
	}

	object Answer(Req q)
	{
		string rt = q.Type == "PlayerReqestLogin" ? "ServerResponseLogin" : q.Type == "PlayerRequestStrip" ? "ServerResponseStrip"
			: q.Type == "PlayerRequestGameStart" ? "ServerResponseGameStart" : q.Type == "PlayerRequestGambleStart" ? "ServerResponseGambleStart"
			: q.Type == "PlayerRequestLuckyGameSelect" ? "ServerResponseLuckyGameSelect" : null;
		if (rt == null)
			return Refuse("ServerRequestInfoMsg", "UnknownRequest");
		if (!login && rt != "ServerResponseLogin")
			return Refuse(rt, "NotLoggedIn");
		switch (rt)
		{
			case "ServerResponseLogin":
				// Any account is accepted.
				login = true;
				account = q.Account;
				WebID = q.WebID;
				lock (server.players)
					if (!server.players.TryGetValue(WebID + "/" + account, out player))
						server.players[WebID + "/" + account] = player = new FreeGames();
				return new { Type = rt, Success = true, ErrCode = (string)null, Msg = gem.Login, JackpotInfo = server.PoolInfo(), isUseJackpot = true,
					CurrencyRatio = 1.0m, HaveExtra = false, ExtraData = (string)null };
			case "ServerResponseStrip":
				if (q.GameID != gem.GameID)
					return Refuse(rt, "GameNotFound");
				return Reply(rt, new { gem.RTP, gem.MathName, gem.SymbolID, StripCount = 10, Strips = gem.Base.Concat(gem.Free).ToArray() });
			case "ServerResponseGameStart":
				if (q.MathName != gem.MathName)
					return Refuse(rt, "MathNotFound");
				if (q.Line < 1 || q.Line > gem.Lines.Length || !Has(gem.Login["Lines"], q.Line))
					return Refuse(rt, "BadLine");
				// Any whole bet per line up to the largest the game's rules can set.
				if (q.Bet % q.Line != 0 || q.Bet / q.Line < 1 || q.Bet / q.Line > gem.MaxLineBet)
					return Refuse(rt, "BadBet");
				if (!Enumerable.Range(0, gem.Login["Denoms"].Count).Any(i => Math.Abs((double)gem.Login["Denoms"][i] - q.Denom) < 1e-9))
					return Refuse(rt, "BadDenom");
				// A paid spin (not a free game) pays its share to the jackpot pools.
				if (player.freeLeft == 0)
					stake = q.Bet * q.Denom;
				return Reply(rt, Spin(q.Line));
			case "ServerResponseGambleStart":
				if (q.Select != "black" && q.Select != "red")
					return Refuse(rt, "BadSelect");
				if (q.Win <= 0)
					return Refuse(rt, "NoWin");
				// 0 spade, 1 heart, 2 diamond, 3 club: black is 0 or 3.
				uint card = (uint)Next(4);
				bool result = (card == 0 || card == 3) == (q.Select == "black");
				return Reply(rt, new { GameSerialNumber = Serial(), Card = card, Result = result, TotalWin = result ? q.Win * 2 : 0 });
			default:
				double[] set = q.SelectType == "Multiplier" ? gem.Multipliers : q.SelectType == "Times" ? gem.Times : null;
				if (set == null || q.SelectIndex < 0 || q.SelectIndex >= set.Length)
					return Refuse(rt, "BadSelect");
				double[] rng = set.OrderBy(v => Next(1000)).ToArray();
				// The picked multiplier applies to the free-game wins; picked times replace the free-game count.
				if (set == gem.Multipliers)
					player.mult = rng[q.SelectIndex];
				else
					player.freeLeft = player.freeTotal = player.freeBase = (int)rng[q.SelectIndex];
				return Reply(rt, new { RNG = rng, SelectIndex = new double[] { q.SelectIndex } });
		}
	}

	// Random stops in the base or free strips, then the scatter trigger line and the line wins of the 5x4 window.
	object Spin(int lineCount)
	{
		bool free = player.freeLeft > 0;
		if (free)
			player.freeLeft--;
		uint[][] strips = free ? gem.Free : gem.Base;
		uint[] stops = new uint[5];
		uint[,] raw = new uint[5, 4], w = new uint[5, 4];
		for (int i = 0; i < 5; i++)
		{
			stops[i] = (uint)Next(strips[i].Length);
			for (int y = 0; y < 4; y++)
			{
				raw[i, y] = strips[i][(stops[i] + y) % strips[i].Length];
				// A locked free-game reel shows wild, except symbol 1.
				w[i, y] = free && player.locked[i] && raw[i, y] != 1 ? 0 : raw[i, y];
			}
		}
		double m = free ? player.mult : 1.0;
		List<object> wins = new List<object>();
		List<int[]> c1 = new List<int[]>();
		for (int i = 0; i < 5; i++)
			for (int y = 0; y < 4; y++)
				if (w[i, y] == 1)
					c1.Add(new[] { i, y });
		bool trigger = c1.Count >= gem.Trigger;
		// The trigger line comes first: the client looks at the first line for WinType 1.
		if (trigger)
			wins.Add(Win(1, -1, gem.Pays[1][Math.Min(c1.Count, 5) - 1], 1, c1, m));
		for (int l = 0; l < lineCount; l++)
		{
			int[] row = gem.Lines[l];
			// Symbols 0 and 1 stand in for the first other symbol on the line.
			uint sym = 0;
			for (int i = 0; i < 5 && sym == 0; i++)
				if (w[i, row[i]] > 1)
					sym = w[i, row[i]];
			int n = 0;
			while (n < 5 && (w[n, row[n]] <= 1 || w[n, row[n]] == sym))
				n++;
			int pay = gem.Pays[sym][n - 1];
			if (pay > 0)
				wins.Add(Win(0, l, pay, (int)sym, Enumerable.Range(0, n).Select(i => new[] { i, row[i] }).ToList(), m));
		}
		if (free)
		{
			// The client locks a free-game reel whose 4 rows all show symbol 0.
			for (int i = 0; i < 5; i++)
				if (Enumerable.Range(0, 4).All(y => raw[i, y] == 0))
					player.locked[i] = true;
		}
		if (trigger && !free)
		{
			player.freeLeft = player.freeTotal = player.freeBase = gem.FreeSpins;
			player.locked = new bool[5];
			player.mult = 1.0;
		}
		else if (trigger && player.freeTotal < gem.FreeMax)
		{
			// A retrigger adds the base count, capped at FreeMax, as the client counts it.
			int total = Math.Min(player.freeTotal + player.freeBase, gem.FreeMax);
			player.freeLeft += total - player.freeTotal;
			player.freeTotal = total;
		}
		return new { GameSerialNumber = Serial(), gem.MathName, RNG = stops, WinLineCount = wins.Count, WinLines = wins };
	}

	static object Win(int type, int line, int credit, int sym, List<int[]> pos, double m)
	{
		return new { WinType = type, LineNo = line, WinCredit = credit, SymbolID = sym, SymbolCount = pos.Count, Multiply = m, Position = pos,
			HaveExtra = false, ExtraData = (string)null };
	}

	static object Reply(string type, object msg)
	{
		return new { Type = type, Success = true, ErrCode = (string)null, Msg = msg, HaveExtra = false, ExtraData = (string)null };
	}

	static object Refuse(string type, string err)
	{
		return new { Type = type, Success = false, ErrCode = err, Msg = (object)null, HaveExtra = false, ExtraData = (string)null };
	}

	static bool Has(JsonData list, int v)
	{
		for (int i = 0; i < list.Count; i++)
			if ((int)list[i] == v)
				return true;
		return false;
	}

	int Next(int n) { lock (rnd) return rnd.Next(n); }

	static string Serial() { return Interlocked.Increment(ref serial).ToString("D6"); }
}
