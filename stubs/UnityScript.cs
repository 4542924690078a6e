// Stand-ins for the UnityScript and Boo runtimes: the members that PathScript and Waves, compiled from
// UnityScript, call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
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

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object collection) => ((IEnumerable)collection).GetEnumerator();

		// Writes back a loop variable that the loop changed; an object item such as a Transform is the
		// one in the list already, so there is nothing to write.
		public static void Update(IEnumerator enumerator, object newValue) { }
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object Coerce(object value, Type toType)
		{
			return value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);
		}

		// Equal when both are null, or of the same length with equal items.
		public static bool op_Equality(System.Array lhs, System.Array rhs)
		{
			if (lhs == null || rhs == null)
				return lhs == rhs;
			return lhs.Length == rhs.Length && lhs.Cast<object>().SequenceEqual(rhs.Cast<object>());
		}
	}
}
