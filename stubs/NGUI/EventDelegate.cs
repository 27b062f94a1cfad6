// Stand-in for the NGUI library: EventDelegate, the callback lists (onFinished, onChange) that prefabs wire to a method of a component, or that code fills with a delegate.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	// A method of a component, named as a prefab names it; or a delegate.
	public MonoBehaviour target;
	public string methodName;
	Callback callback;
	internal bool oneShot;

	EventDelegate() { }

	public EventDelegate(Callback call)
	{
		callback = call;
	}

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}

	internal bool Calls(Callback call)
	{
		return callback != null && callback.Equals(call);
	}

	/// <summary>Calls the method; a destroyed target or a method that does not exist is skipped.</summary>
	internal void Execute()
	{
		if (callback != null)
		{
			UnityEngine.Object owner = callback.Target as UnityEngine.Object;
			if (!ReferenceEquals(owner, null) && owner == null) return;
			callback();
			return;
		}
		if (target == null || string.IsNullOrEmpty(methodName)) return;
		for (Type t = target.GetType(); t != null; t = t.BaseType)
		{
			MethodInfo m = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			if (m == null) continue;
			try
			{
				m.Invoke(target, null);
			}
			catch (TargetInvocationException ex)
			{
				Debug.LogException(ex.InnerException ?? ex);
			}
			return;
		}
	}

	/// <summary>Runs every delegate of the list in order (one-shot ones are removed first).</summary>
	internal static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		EventDelegate[] copy = list.ToArray();
		list.RemoveAll(d => d != null && d.oneShot);
		foreach (EventDelegate d in copy)
			if (d != null) d.Execute();
	}
}
