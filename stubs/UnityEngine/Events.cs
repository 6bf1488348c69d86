/*
 * Stand-in for Unity's events (not Unity's code): a list of listeners, each called in turn; an
 * exception in one is printed and the others still run, as Unity logs it.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call) => listeners.Add(call);

		public void Invoke(T0 arg0)
		{
			foreach (var call in listeners.ToArray())
			{
				try { call(arg0); }
				catch (Exception e) { Engine.Report(e, call.Method.Name); }
			}
		}
	}
}
