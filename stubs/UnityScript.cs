// Stand-in for UnityScript's Array (UnityScript.Lang.Array), the growing list that the scripts kept from their
// JavaScript days, with only the members that they call.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();

		public int length { get { return items.Count; } }

		public object this[int index] { get { return items[index]; } }

		public void Add(object value)
		{
			items.Add(value);
		}
	}
}
