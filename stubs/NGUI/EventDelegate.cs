// Stand-in for NGUI's EventDelegate: a callback, or a method named on a script, run by Execute.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	public MonoBehaviour target;
	public string methodName;
	Callback callback;

	public EventDelegate(Callback call) { callback = call; }
	public EventDelegate(MonoBehaviour target, string methodName)
	{
		this.target = target;
		this.methodName = methodName;
	}

	public void Execute()
	{
		if (callback != null) callback();
		else Engine.Send(target, methodName);
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		var d = new EventDelegate(callback);
		list.Add(d);
		return d;
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray()) d.Execute();
	}
}
