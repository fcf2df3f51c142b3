using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Passes notifications by name: each observer of a name gets its handler of that name called
/// through SendMessage. Observers that have been destroyed are dropped.
/// </summary>
public class NotificationCenter {

	private static NotificationCenter defaultCenter;
	private Dictionary<string, List<Component>> notifications = new Dictionary<string, List<Component>>();

	public static NotificationCenter DefaultCenter ()
	{
		if (defaultCenter == null) defaultCenter = new NotificationCenter();
		return defaultCenter;
	}

	public void AddObserver (Component observer, string name)
	{
		if (!notifications.ContainsKey(name)) notifications[name] = new List<Component>();
		if (!notifications[name].Contains(observer)) notifications[name].Add(observer);
	}

	public void PostNotification (Component aSender, string aName)
	{
		if (!notifications.TryGetValue(aName, out List<Component> observers)) return;
		observers.RemoveAll(observer => observer == null);
		Notification notification = new Notification(aSender, aName);
		foreach (Component observer in observers.ToArray()) observer.SendMessage(aName, notification);
	}
}
