/*
 * Turns typed action lines into changes on scene objects: Apply splits a line into verb, name and
 * rest, resolves the name with Find, then hands off to Type, to SendMessage on the target, or to
 * Shows. Find and Look share the NAME#k scheme over Engine.SceneObjects in the same order,
 * counting hidden objects too, so any name that Look prints can be typed back. Shows decides what
 * an object displays, both for the full listing and for a single look.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The typed actions, one a line: type NAME TEXT, click NAME METHOD [ARGNAME], look [NAME]. NAME is an
/// object's name, or NAME#k for the k-th (from 0) of the objects sharing that name.
/// </summary>
public static class Commands
{
	public static GameObject Find(string name)
	{
		// "Card#2" gives name "Card" and k 2, the third object named Card; a leading '#' or a
		// non-numeric suffix keeps the whole name with k 0.
		int k = 0, hash = name.LastIndexOf('#');
		if (hash > 0 && int.TryParse(name.Substring(hash + 1), out k)) name = name.Substring(0, hash);
		return Engine.SceneObjects.Where(go => go.name == name).Skip(k).FirstOrDefault();
	}

	public static void Apply(string line)
	{
		// At most three parts, so TEXT keeps its spaces: "type m_Name Ann Lee" gives "Ann Lee".
		string[] words = line.Trim().Split(new[] { ' ' }, 3);
		GameObject target = words.Length > 1 ? Find(words[1]) : null;
		// A bare look needs no target, so it is handled before the name check.
		if (words[0] == "look" && words.Length == 1)
		{
			string[] shown = Look().ToArray();
			Console.WriteLine(shown.Length == 0 ? "(nothing is shown)" : string.Join(Environment.NewLine, shown));
			return;
		}
		if (words[0] == "" || !new[] { "type", "click", "look" }.Contains(words[0]))
		{
			Console.WriteLine("actions: type NAME TEXT | click NAME METHOD [ARGNAME] | look [NAME]");
			return;
		}
		if (target == null)
		{
			Console.WriteLine("no object named " + (words.Length > 1 ? words[1] : "(none)"));
			return;
		}
		string rest = words.Length > 2 ? words[2] : "";
		switch (words[0])
		{
			case "type":
				Type(target, rest);
				break;
			case "click":
				string[] click = rest.Split(' ');
				GameObject argument = click.Length > 1 ? Find(click[1]) : null;
				if (click.Length > 1 && argument == null) Console.WriteLine("no object named " + click[1]);
				else target.SendMessage(click[0], argument);
				break;
			default:
				Console.WriteLine(words[1] + ": " + (Shows(target) ?? "(shows nothing)") + (target.activeInHierarchy ? "" : " (hidden)"));
				break;
		}
	}

	static void Type(GameObject target, string text)
	{
		// The first matching component wins; a progress bar only takes an invariant-culture
		// number, such as "0.5".
		if (target.GetComponent<UIInput>() is UIInput input) input.value = text;
		else if (target.GetComponent<UILabel>() is UILabel label) label.text = text;
		else if (target.GetComponent<UIPopupList>() is UIPopupList list) list.value = text;
		else if (target.GetComponent<UIProgressBar>() is UIProgressBar bar && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float value)) bar.value = value;
		else Console.WriteLine("cannot type into " + target.name);
	}

	/// <summary>
	/// Every active object that shows something, a line each: "NAME: text", "NAME: [sprite]", or for a
	/// button without a sprite "NAME: (state)".
	/// </summary>
	public static IEnumerable<string> Look()
	{
		GameObject[] all = Engine.SceneObjects.ToArray();
		// Only names that occur more than once get a "#k" suffix.
		var shared = all.GroupBy(go => go.name).Where(g => g.Count() > 1).Select(g => g.Key).ToList();
		var seen = new Dictionary<string, int>();
		foreach (GameObject go in all)
		{
			// k counts earlier objects with this name, so the first is #0.
			seen.TryGetValue(go.name, out int k);
			seen[go.name] = k + 1;
			string shown = go.activeInHierarchy ? Shows(go) : null;
			if (shown != null) yield return (shared.Contains(go.name) ? go.name + "#" + k : go.name) + ": " + shown;
		}
	}

	static string Shows(GameObject go)
	{
		string text = go.GetComponent<UILabel>()?.text;
		if (string.IsNullOrEmpty(text)) text = go.GetComponent<UIInput>()?.value;
		if (string.IsNullOrEmpty(text)) text = go.GetComponent<UIPopupList>()?.value;
		// Newlines are escaped so each entry stays on one output line.
		if (!string.IsNullOrEmpty(text)) return text.Replace("\n", "\\n");
		string sprite = go.GetComponent<UISprite>()?.spriteName;
		if (!string.IsNullOrEmpty(sprite)) return "[" + sprite + "]";
		UIButtonColor button = go.GetComponent<UIButtonColor>();
		return button == null ? null : "(" + (button.enabled ? "" : "off, ") + button.state + ")";
	}
}
