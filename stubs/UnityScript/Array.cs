// Replaces UnityScript's dynamic array (UnityScript.Lang.Array): push, [i] and length.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();

		/// <summary>Appends the value; returns the new length.</summary>
		public int push(object value)
		{
			items.Add(value);
			return items.Count;
		}

		public object this[int index]
		{
			get { return items[index]; }
		}

		public int length
		{
			get { return items.Count; }
		}
	}
}
