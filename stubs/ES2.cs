// Replacement for Easy Save 2 (a store asset, not served by NuGet): plain-text files of `tag=value` lines, arrays comma-separated,
// under Application.persistentDataPath unless the path is rooted.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class ES2
{
	internal static string Path(string file) => System.IO.Path.Combine(Application.persistentDataPath, file);
	public static bool Exists(string file) => File.Exists(Path(file));
	public static void Delete(string file)
	{
		if (Exists(file)) File.Delete(Path(file));
	}
}

public class ES2Reader : IDisposable
{
	Dictionary<string, string> values;

	public static ES2Reader Create(string file) => new ES2Reader
	{
		values = File.ReadAllLines(ES2.Path(file)).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
	};

	static T Parse<T>(string s) => (T)Convert.ChangeType(s.Replace("\\n", "\n"), typeof(T), CultureInfo.InvariantCulture);
	public T Read<T>(string tag) => Parse<T>(values[tag]);
	public T[] ReadArray<T>(string tag) => values[tag].Length == 0 ? new T[0] : values[tag].Split(',').Select(Parse<T>).ToArray();
	public void Dispose() { }
}

public class ES2Writer : IDisposable
{
	string file;
	readonly List<string> lines = new List<string>();

	public static ES2Writer Create(string file) => new ES2Writer { file = ES2.Path(file) };

	static string Format(object v) => Convert.ToString(v, CultureInfo.InvariantCulture).Replace("\n", "\\n");

	public void Write<T>(T value, string tag) =>
		lines.Add(tag + "=" + (value is Array a && !(value is string) ? string.Join(",", a.Cast<object>().Select(Format)) : Format(value)));

	public void Save()
	{
		Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
		File.WriteAllLines(file, lines);
	}

	public void Dispose() { }
}
