// Stand-in for Unity's script runtime (UnityScript.Lang), which no package registry serves: only
// the members that src/DBase.cs, ListScript and ResultScript call. Not Unity's code.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	/// <summary>Objects kept in the order they were added.</summary>
	public class Array : IEnumerable
	{
		private List<object> items = new List<object>();

		public void Add(object item)
		{
			items.Add(item);
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}
}
