// Replacement for Unity's old UnityScript/Boo runtime (not served by NuGet): the Array and RuntimeServices members the game calls.
using System;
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

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static bool ToBool(object o) => o is UnityEngine.Object u ? (bool)u : o is bool b ? b : o != null;
		public static string op_Addition(string a, string b) => a + b;
		public static int UnboxInt32(object o) => Convert.ToInt32(o);
		public static bool EqualityOperator(object a, object b) => Equals(a, b);
	}
}
