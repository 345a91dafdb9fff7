// The host: plays Unity's part for the game's scripts. It loads the scenes, runs the frames and
// passes on a player's taps and the physics contacts, read as commands from standard input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
	public const float Step = 1 / 30f;

	static void Main()
	{
		Scenes.Register();
		SceneManager.LoadScene("Splash");
		Engine.Frame(0);
		string line;
		while (!Application.quitting && (line = Console.ReadLine()) != null)
		{
			try
			{
				Run(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	// One command: wait, tap, trigger, collide or show. Taps and contacts are followed by a frame.
	public static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = w.Length == 0 ? "" : w[0];
		if (command == "wait" && w.Length == 2)
		{
			for (int i = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / Step); i > 0; i--)
				Engine.Frame(Step);
		}
		else if (command == "show" && w.Length == 1)
		{
			Console.WriteLine("scene " + Engine.scene);
			foreach (GameObject g in Engine.ActiveObjects())
			{
				Text text = g.GetComponent<Text>();
				Console.WriteLine(text == null ? g.name : g.name + ": " + text.text);
			}
		}
		else if (command == "tap" && (w.Length == 3 || w.Length == 4))
		{
			Tap(w[1], w[2], w.Length == 4 ? new object[] { int.Parse(w[3]) } : new object[0]);
			Engine.Frame(Step);
		}
		else if (command == "trigger" && w.Length == 4 && new[] { "enter", "stay", "exit" }.Contains(w[1]))
		{
			Contact(w[2], w[3], g => (object)(g.GetComponent<Collider>() ?? g.AddComponent<Collider>()), "OnTrigger" + char.ToUpper(w[1][0]) + w[1].Substring(1));
		}
		else if (command == "collide" && w.Length == 3)
		{
			Contact(w[1], w[2], g => new Collision { gameObject = g }, "OnCollisionEnter");
		}
		else
		{
			Console.WriteLine("unknown command: " + line);
		}
	}

	// The public method on the active object named name, or on the active component of that type.
	static void Tap(string name, string method, object[] args)
	{
		GameObject named = GameObject.Find(name);
		Component[] targets = named != null ? named.GetComponents<Component>() : Engine.ActiveObjects().SelectMany(g => g.GetComponents<Component>()).Where(c => c.GetType().Name == name).ToArray();
		foreach (Component c in targets)
		{
			MethodInfo m = c.GetType().GetMethods().FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
			if (m != null)
			{
				m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
				return;
			}
		}
		Console.WriteLine("unknown name: " + name + " " + method);
	}

	static void Contact(string name, string otherName, Func<GameObject, object> with, string message)
	{
		GameObject target = GameObject.Find(name), other = GameObject.Find(otherName);
		if (target == null || other == null)
		{
			Console.WriteLine("unknown name: " + (target == null ? name : otherName));
			return;
		}
		target.SendMessage(message, with(other));
		Engine.Frame(Step);
	}
}
