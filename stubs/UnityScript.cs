// Replacement for Unity's old UnityScript runtime (not served by NuGet): the Array members the game calls.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();
		public int length => items.Count;
		public object this[int i] { get => items[i]; set => items[i] = value; }
		public void Add(object value) => items.Add(value);
		public void RemoveAt(int i) => items.RemoveAt(i);
		public void Sort() => items.Sort();
	}
}
