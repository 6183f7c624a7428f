// The start: a console program that plays Unity's part (scenes, frame loop, the player's input as typed lines).
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
	public static void Main()
	{
		Start();
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine()) != null)
			try
			{
				Console.Write(Command(line));
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
	}

	public static void Start()
	{
		Scenes.Register();
		SceneManager.LoadScene("splash");
		Engine.Frame();
	}

	public static Component Script(string name) =>
		Engine.Objects.SelectMany(g => g.components).FirstOrDefault(c => c.GetType().Name == name && c);

	// One typed line: wait S, key NAME, click Script.Method [args], set Script.array N value, screen.
	public static string Command(string line)
	{
		string[] w = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return "";
		string[] target = w.Length > 1 ? w[1].Split('.') : null;
		switch (w[0])
		{
			case "wait":
				Engine.Run(float.Parse(w[1]));
				return "";
			case "key":
				Input.Press(Enum.Parse<KeyCode>(w[1]));
				break;
			case "click":
				Component c = Script(target[0]);
				MethodInfo m = c.GetType().GetMethod(target[1]);
				object[] args = m.GetParameters().Select((p, i) => Convert.ChangeType(w[2 + i], p.ParameterType)).ToArray();
				if (m.Invoke(c, args) is IEnumerator e) ((MonoBehaviour)c).StartCoroutine(e);
				break;
			case "set":
				Component owner = Script(target[0]);
				GameObject go = ((GameObject[])owner.GetType().GetField(target[1]).GetValue(owner))[int.Parse(w[2])];
				string v = w[3];
				foreach (Component ui in go.components)
					if (ui is Toggle t) t.isOn = bool.Parse(v);
					else if (ui is Dropdown d) d.value = int.Parse(v);
					else if (ui is Slider s) s.value = float.Parse(v);
					else if (ui is Scrollbar b) b.value = float.Parse(v);
					else if (ui is InputField f) f.text = v;
				break;
			case "screen":
				return GameObject.Find("Canvas") is GameObject canvas ? Print(canvas, 0) : "Splash\n";
			default:
				return "unknown input: " + line + "\n";
		}
		Engine.Frame();
		return "";
	}

	static string Print(GameObject go, int depth)
	{
		string shown = string.Concat(go.components.Select(c => c switch
		{
			Text t when t.text.Length > 0 => " \"" + t.text.Replace("\n", " / ") + "\"",
			Toggle t => t.isOn ? " [x]" : " [ ]",
			Dropdown d => " <" + (d.options.Count > 0 ? d.options[d.value].text : "") + ">",
			Slider s => " =" + s.value,
			InputField f => " [" + f.text + "]",
			Button b => b.interactable ? " (button)" : " (disabled)",
			Image i => " (image" + (i.sprite ? " " + i.sprite.name : "") + ")",
			Animation a when a.isPlaying => " (blinking)",
			_ => ""
		}));
		string children = string.Concat(go.transform.children.ToList().Where(t => t.gameObject.activeSelf).Select(t => Print(t.gameObject, depth + 1)));
		return shown.Length + children.Length == 0 ? "" : new string(' ', depth * 2) + go.name + shown + "\n" + children;
	}
}
