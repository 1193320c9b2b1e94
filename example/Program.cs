// The engine's part at run time: loads scene 0, then reads one command a line from standard input
// until its end or until Application.Quit. Frames are 1/60 s.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Drives the game without a player: after scene 0 loads, each input line becomes calls on Host.
// The key and swipe commands queue input and then advance frames so the scripts can read it before
// Host clears it. The wait command advances many frames. The click, trigger, exit and collide
// commands send messages at once, without advancing time.
Scenes.Load(0);
string line;
// Quitted is checked before reading, so no further line is consumed after Application.Quit.
while (!Host.Quitted && (line = Console.ReadLine()) != null)
	Commands.Run(line);

public static class Commands
{
	/// <summary>
	/// The invariant culture makes "0.5" parse the same under any locale.
	/// </summary>
	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	/// <summary>Any object of the scene by name, active or not.</summary>
	public static GameObject Named(string name) => Host.Objects.FirstOrDefault(o => o.name == name)
		?? throw new ArgumentException("no object named " + name);

	static void Wait(float seconds)
	{
		// The wait is rounded to whole frames; with 1/60 s frames, "wait 0.5" runs 30 frames, and
		// a wait under half a frame runs none.
		for (int i = (int)Math.Round(seconds / Scenes.FrameTime); i > 0; i--)
			Host.Frame(Scenes.FrameTime);
	}

	/// <summary>As in the engine, a contact happens only while both objects are active and both colliders enabled.</summary>
	static void Contact(string a, string b, string message, Func<GameObject, object> of)
	{
		GameObject first = Named(a), second = Named(b);
		Collider c1 = first.GetComponent<Collider>(), c2 = second.GetComponent<Collider>();
		// When either side is inactive or disabled, the contact is dropped silently rather than
		// throwing.
		if (!first.activeInHierarchy || !second.activeInHierarchy || !c1.enabled || !c2.enabled)
			return;
		first.SendMessage(message, of(second));
		second.SendMessage(message, of(first));
	}

	public static void Run(string line)
	{
		// Text after '#' is ignored, so a blank or comment-only line gives no words and reaches
		// case null.
		string[] w = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.FirstOrDefault())
		{
			case null:
				break;
			case "wait":
				Wait(Number(w[1]));
				break;
			case "key":
				Host.Press(Enum.Parse<KeyCode>(w[1]));
				// This frame lets Update see the key before Frame clears the input.
				Host.Frame(Scenes.FrameTime);
				break;
			case "swipe":
				// Each phase gets its own frame because touches are cleared after every frame;
				// Moved and Ended both use the end point.
				Host.Touch(TouchPhase.Began, Number(w[1]), Number(w[2]));
				Host.Frame(Scenes.FrameTime);
				Host.Touch(TouchPhase.Moved, Number(w[3]), Number(w[4]));
				Host.Frame(Scenes.FrameTime);
				Host.Touch(TouchPhase.Ended, Number(w[3]), Number(w[4]));
				Host.Frame(Scenes.FrameTime);
				break;
			case "click":
				Named(w[1]).SendMessage(w[2]);
				break;
			case "trigger":
				Contact(w[1], w[2], "OnTriggerEnter", o => o.GetComponent<Collider>());
				break;
			case "exit":
				Contact(w[1], w[2], "OnTriggerExit", o => o.GetComponent<Collider>());
				break;
			case "collide":
				Contact(w[1], w[2], "OnCollisionEnter", o => new Collision(o));
				break;
			case "screen":
				Screen.width = int.Parse(w[1]);
				Screen.height = int.Parse(w[2]);
				break;
			case "show":
				Show();
				break;
			default:
				throw new ArgumentException("unknown command: " + line);
		}
	}

	/// <summary>Every object (active, position, Y rotation, text, fill, animator state, enabled flags), then the PlayerPrefs.</summary>
	static void Show()
	{
		foreach (GameObject o in Host.Objects)
		{
			Console.WriteLine(string.Join(" ", new[]
			{
				o.name, o.activeInHierarchy ? "active" : "inactive", "at " + o.transform.position,
				"rotY " + o.transform.rotation.eulerAngles.y.ToString("F2", CultureInfo.InvariantCulture),
				o.GetComponent<Text>() is Text t ? $"text \"{t.text}\"" : null,
				o.GetComponent<Image>() is Image i ? "fill " + i.fillAmount.ToString("F2", CultureInfo.InvariantCulture) : null,
				o.GetComponent<Animator>() is Animator a ? $"state \"{a.state}\"" : null,
			}.Concat(o.GetComponents<Component>().Select(Enabled)).Where(s => !string.IsNullOrEmpty(s))));
		}
		Console.WriteLine("prefs: " + string.Join(" ", Host.Prefs.Select(p => p.Key + "=" + p.Value)));
	}

	static string Enabled(Component c)
	{
		// Only behaviours, colliders and renderers have an enabled flag; other components give
		// null and are left out of the line.
		bool? on = c is Behaviour b ? b.enabled : c is Collider k ? k.enabled : c is Renderer r ? r.enabled : (bool?)null;
		return on == null ? null : c.GetType().Name + (on.Value ? ":on" : ":off");
	}
}
