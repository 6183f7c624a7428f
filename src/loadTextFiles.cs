/*
 * Loads the text file for the language setting (1 gives German, anything else English), turning
 * "\n" escapes into line breaks. "name" lines collect the names that GetRandomName draws from.
 * Other lines of three words not starting with '#' write into a textScript string array named by
 * the first word, so "rooms 3 Abc" sets tS_.rooms[3] = "Abc". This happens in Awake, before other
 * scripts' Start.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

[Serializable]
public class loadTextFiles : MonoBehaviour
{
	private List<string> names = new List<string>();

	public virtual void Awake()
	{
		LoadTexts();
	}

	public virtual void LoadTexts()
	{
		textScript tS_ = (textScript)GetComponent(typeof(textScript));
		int lang = ((settingsScript)GetComponent(typeof(settingsScript))).language;
		names.Clear();
		foreach (string l in File.ReadAllLines(Application.dataPath + (lang == 1 ? "/text_de.txt" : "/text_en.txt")))
		{
			string[] s = l.Replace("\\n", "\n").Split(' ', 3);
			if (s[0] == "name") names.Add(l.Substring(5));
			else if (s.Length == 3 && s[0][0] != '#') ((string[])typeof(textScript).GetField(s[0]).GetValue(tS_))[int.Parse(s[1])] = s[2];
		}
	}

	public virtual string GetRandomName()
	{
		return names[UnityEngine.Random.Range(0, names.Count)];
	}
}
