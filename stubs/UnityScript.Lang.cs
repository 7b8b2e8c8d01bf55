// Stand-in for Unity's script runtime (UnityScript.Lang), which no package registry serves: only
// the members that src/DBase.cs, ListScript and ResultScript call. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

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

	public static class UnityRuntimeServices
	{
		/// <summary>
		/// Calls the named public method of target with args. An exception that the method throws
		/// reaches the caller as itself, not wrapped.
		/// </summary>
		public static object Invoke(object target, string methodName, object[] args, Type scriptBaseType)
		{
			return target.GetType().InvokeMember(methodName, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DoNotWrapExceptions, null, target, args);
		}
	}
}
