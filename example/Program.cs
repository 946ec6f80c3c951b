// The host's part: starts MainMenu, runs the frames and reads the player's input as lines.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Program
{
	public const float FrameTime = 0.02f;

	public static void Main()
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		Application.LoadLevel("MainMenu");
		// Loading only builds and wakes the menu; Start reaches its behaviours in this first
		// frame, before any input is read.
		Host.Frame(FrameTime);
		string line;
		while((line = Console.ReadLine()) != null)
		{
			if(line.Trim().Length > 0)
			{
				Run(line.Trim());
				Console.WriteLine("scene " + Host.CurrentScene + ", state " + GameManager.gamestate + ", world " + GameManager.CurrentWorld + ", level " + GameManager.CurrentLevel);
			}
		}
	}

	/// <summary>
	/// Gives one line of the player's input, then runs its frames: one, or S seconds of them.
	/// </summary>
	public static void Run(string line)
	{
		// Splits off the command word only, so arg keeps its inner spaces, as touch needs; with no
		// space, arg is empty.
		string[] words = line.Split(' ', 2);
		string arg = words.Length > 1 ? words[1] : "";
		int frames = 1;
		switch(words[0])
		{
			case "click":
			case "press":
			case "release":
			case "show":
				GameObject target = Scenes.Find(arg);
				if(target == null)
				{
					Console.WriteLine("no object " + arg);
				}
				else if(words[0] == "show")
				{
					Console.WriteLine(Show(target));
				}
				else
				{
					// click sends OnClick(false), press sends OnPress(true) and release sends
					// OnPress(false); a handler without a parameter is called without the value.
					target.SendMessage(words[0] == "click" ? "OnClick" : "OnPress", words[0] == "press");
				}
				break;
			case "touch":
				// Needs two numbers, as in touch 640 360; fewer or unparsable ones throw.
				float[] at = arg.Split(' ').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
				Host.SetTouch(new Vector2(at[0], at[1]));
				break;
			case "untouch":
				Host.SetTouch(null);
				break;
			case "key":
				// Any key command presses Escape; arg is ignored.
				Host.PressKey(KeyCode.Escape);
				break;
			case "wait":
				// Seconds become frames of FrameTime: wait 0.5 gives 25 frames, and wait 0.001
				// rounds to 0 but still runs 1.
				frames = Math.Max(1, (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / FrameTime));
				break;
			case "prefs":
				foreach(var pref in Host.Prefs.OrderBy(p => p.Key))
				{
					Console.WriteLine(pref.Key + " = " + pref.Value);
				}
				break;
			default:
				Console.WriteLine("unknown input: " + line);
				break;
		}
		// Every input, unknown ones too, advances at least one frame.
		for(int i = 0; i < frames; i++)
		{
			Host.Frame(FrameTime);
		}
	}

	static string Show(GameObject go)
	{
		Transform t = go.transform;
		StringBuilder text = new StringBuilder(go.name + ": active " + go.activeSelf + ", position " + t.position + ", eulerAngles " + t.eulerAngles + ", localScale " + t.localScale);
		foreach(Component c in go.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			text.Append("\n  " + c.GetType().Name);
			foreach(MemberInfo m in c.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
			{
				// Leaves out members declared by MonoBehaviour or its bases, and indexers, so only
				// the component's own fields and properties are listed.
				if(m.DeclaringType.IsAssignableFrom(typeof(MonoBehaviour)) || (m as PropertyInfo)?.GetIndexParameters().Length > 0)
				{
					continue;
				}
				object value = m is FieldInfo f ? f.GetValue(c) : m is PropertyInfo p ? p.GetValue(c) : null;
				if(m is FieldInfo || m is PropertyInfo)
				{
					// A collection prints its items in brackets; a string prints as it is.
					text.Append(", " + m.Name + " " + (value is IEnumerable e && !(value is string) ? "[" + string.Join(", ", e.Cast<object>()) + "]" : value));
				}
			}
		}
		return text.ToString();
	}
}
