using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>
/// The program started as its start does, with the server stand-in on a loopback port of its own as
/// its server, driven as a user would drive it: typed actions, server lines, frames.
/// </summary>
public sealed class Session : IDisposable
{
	/// <summary>Everything the program writes (its console), a line each.</summary>
	sealed class Console : TextWriter
	{
		readonly StringBuilder line = new StringBuilder();
		public readonly List<string> Lines = new List<string>();
		public override Encoding Encoding => Encoding.UTF8;

		public override void Write(char value)
		{
			lock (Lines)
			{
				if (value == '\n') { Lines.Add(line.ToString()); line.Clear(); }
				else if (value != '\r') line.Append(value);
			}
		}
	}

	static readonly Console console = new Console();
	public readonly GameServer Server = new GameServer(0);
	readonly List<string> sent = new List<string>();
	readonly int firstLine;

	public Session()
	{
		System.Console.SetOut(console);
		lock (console.Lines) firstLine = console.Lines.Count;
		Engine.Reset();
		Program.Boot(new[] { "127.0.0.1", Server.Port.ToString() });
		Engine.Frame();
		Engine.Frame();
	}

	public void Dispose()
	{
		GameManger.Instance?.socket?.Close();
		Server.Stop();
		Engine.Reset();
	}

	/// <summary>One typed action, then a frame.</summary>
	public void Do(params string[] actions)
	{
		foreach (string action in actions)
		{
			Commands.Apply(action);
			Engine.Frame(0.02f);
		}
	}

	/// <summary>Has the server send a line, and runs frames until the program has handled it.</summary>
	public void Say(params string[] lines)
	{
		foreach (string line in lines)
		{
			int before = Logged("Execute: " + line);
			Assert.True(Server.Send(line), "no client connected");
			Assert.True(Engine.RunUntil(() => Logged("Execute: " + line) > before), "not handled: " + line);
			Engine.Frame(0.02f);
		}
	}

	/// <summary>Runs frames until the program has sent a line that starts with prefix, and takes it.</summary>
	public string Sent(string prefix)
	{
		string found = null;
		bool seen = Engine.RunUntil(() => (found = Take(prefix)) != null, 5f);
		Assert.True(seen, "not sent: " + prefix + "; sent: " + string.Join(" / ", sent));
		return found;
	}

	/// <summary>True when nothing that starts with prefix is sent within a quarter of a second.</summary>
	public bool NothingSent(string prefix) => !Engine.RunUntil(() => Take(prefix) != null, 0.25f);

	string Take(string prefix)
	{
		while (Server.Received.TryTake(out string line)) sent.Add(line);
		string found = sent.FirstOrDefault(l => l.StartsWith(prefix));
		sent.Remove(found);
		return found;
	}

	/// <summary>How many times this session's program has written the line.</summary>
	public int Logged(string line)
	{
		lock (console.Lines) return console.Lines.Skip(firstLine).Count(l => l == line);
	}

	/// <summary>What the named object shows: a label's text, an input's value or a sprite's name.</summary>
	public string Shown(string name)
	{
		GameObject go = Commands.Find(name);
		Assert.True(go != null, "no object named " + name);
		return go.GetComponent<UILabel>()?.text ?? go.GetComponent<UIInput>()?.value ?? go.GetComponent<UISprite>()?.spriteName;
	}

	/// <summary>Does the actions, then returns the lobby's alert text and closes the alert.</summary>
	public string LobbyAlert(params string[] actions)
	{
		Do(actions);
		Settle();
		string alert = Shown("m_AlertInst.m_label");
		Do("click m_PopupInst HiddenPopupContainer");
		Settle();
		return alert;
	}

	public bool Active(string name) => Commands.Find(name).activeInHierarchy;

	/// <summary>Runs frames until every popup tween and card or chip move has finished.</summary>
	public void Settle() => Assert.True(Engine.RunUntil(() => Engine.SceneObjects.All(go =>
		go.GetComponents<UITweener>().All(t => !t.enabled || !go.activeInHierarchy))
		&& !GameManger.Instance.badukiInfo.IsNowDeal()));

	/// <summary>A session logged in as alice, in the lobby, with her info (money, safe 500) received.</summary>
	public static Session InLobby(long money = 1500000)
	{
		var session = new Session();
		session.Login();
		session.Say($"LobbyInfo|alice|Alice|500|{money}|1|3|KB|123-45|Alice Kim|1234");
		session.Sent("GetUserWinRate|alice|");
		return session;
	}

	/// <summary>Logs in as alice, accepted with the given line, and waits for the lobby.</summary>
	public void Login(string accepted = "LoginRet|0")
	{
		Do("type m_input_id alice", "type m_input_passwd secret", "click LoginManager BtnClick_Login");
		Sent("LoginID|alice|secret|");
		Say(accepted);
		Assert.Equal("LoginActive||1||||||||", Sent("LoginActive"));
		Say("LoginKey|12");
		Assert.True(Engine.RunUntil(() => Engine.SceneName == "Scene_Waiting" && Commands.Find("m_ButtonName") != null));
		Sent("GetLobbyUser|");
		Sent("GetLobbyRoom|");
	}
}
