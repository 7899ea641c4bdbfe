// Stand-in for the game server: a console program that listens on 127.0.0.1, prints each line a
// client sends, decrypted ("<< ..."), and sends each line typed on its standard input, encrypted,
// to the client last connected (">> ..."). It answers nothing by itself. The line encryption is the
// project's own (LSocket.UnitySocket), with the key "LOGIN_KEY" for a new connection and, once it
// has sent LoginKey|n, the key the client then uses (n squared).
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using LSocket;

public class GameServer
{
	readonly TcpListener listener;
	readonly UnitySocket codec = new UnitySocket();
	Socket client;
	string key;

	/// <summary>Lines received from the client, decrypted.</summary>
	public readonly BlockingCollection<string> Received = new BlockingCollection<string>();
	public readonly int Port;

	public GameServer(int port)
	{
		listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Port = ((IPEndPoint)listener.LocalEndpoint).Port;
		new Thread(Accept) { IsBackground = true }.Start();
	}

	void Accept()
	{
		while (true)
		{
			Socket s;
			try { s = listener.AcceptSocket(); }
			catch (SocketException) { return; }
			key = new GlobalInfo().KEY;
			client = s;
			new Thread(() => Read(s)) { IsBackground = true }.Start();
		}
	}

	void Read(Socket s)
	{
		var buffer = new byte[4096];
		string pending = string.Empty;
		try
		{
			int n;
			while ((n = s.Receive(buffer)) > 0)
			{
				pending += Encoding.ASCII.GetString(buffer, 0, n);
				int end;
				while ((end = pending.IndexOf('\n')) >= 0)
				{
					string line = pending.Substring(0, end).Trim();
					pending = pending.Substring(end + 1);
					if (line.Length > 0) Received.Add(codec.CAPI_DecryptString(line, key));
				}
			}
		}
		catch (SocketException) { }
		catch (ObjectDisposedException) { }
	}

	/// <summary>Sends one line, encrypted, to the client last connected; false when there is none.</summary>
	public bool Send(string line)
	{
		Socket s = client;
		if (s == null || !s.Connected) return false;
		s.Send(Encoding.ASCII.GetBytes(codec.CAPI_EncryptString(line, key) + "\n"));
		if (API.SplitString(line, 1) == "LoginKey")
		{
			int n = Convert.ToInt32(API.SplitString(line, 2));
			key = API.IntToStr(n * n);
		}
		return true;
	}

	public void Stop()
	{
		listener.Stop();
		client?.Close();
	}

	static void Main(string[] args)
	{
		Console.SetIn(new StreamReader(Console.OpenStandardInput(), new UTF8Encoding(false)));
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput(), new UTF8Encoding(false)) { AutoFlush = true });
		var server = new GameServer(args.Length > 0 ? int.Parse(args[0]) : 7000);
		Console.WriteLine("game server stand-in listening on 127.0.0.1:" + server.Port);
		new Thread(() => { foreach (string line in server.Received.GetConsumingEnumerable()) Console.WriteLine("<< " + line); }) { IsBackground = true }.Start();
		string typed;
		while ((typed = Console.ReadLine()) != null)
			Console.WriteLine(server.Send(typed) ? ">> " + typed : "(no client connected)");
	}
}
