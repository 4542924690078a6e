// Stand-in for the UnityScript runtime: the Array that PathScript, compiled from UnityScript, uses.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UnityScript.Lang
{
	// UnityScript's growable list.
	public class Array : IEnumerable
	{
		readonly List<object> items = new List<object>();

		public int length => items.Count;

		// Writing at index length appends.
		public object this[int index]
		{
			get => items[index];
			set
			{
				if (index == items.Count)
					items.Add(value);
				else
					items[index] = value;
			}
		}

		public static implicit operator Array(Component[] components)
		{
			Array array = new Array();
			array.items.AddRange(components);
			return array;
		}

		public IEnumerator GetEnumerator() => items.GetEnumerator();
	}
}
