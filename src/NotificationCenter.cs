/*
 * A lazily created singleton maps each notification name to its observing components. A post calls
 * SendMessage with that name on each observer's GameObject, so the receiving method must be named
 * like the notification. Registering the same component twice for a name makes it receive each
 * post twice.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each observer of a name receives the posted notification as a message of that name.
/// </summary>
public class NotificationCenter
{
    private static NotificationCenter instance_;
    public static NotificationCenter Instance
    {
        get
        {
            if (instance_ == null)
            {
                instance_ = new NotificationCenter();
            }
            return instance_;
        }
    }

    Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

    public void AddObserver(Component observer, string name)
    {
        if (!observers.ContainsKey(name))
        {
            observers[name] = new List<Component>();
        }
        observers[name].Add(observer);
    }

    public void RemoveObserver(Component observer, string name)
    {
        if (observers.ContainsKey(name))
        {
            observers[name].Remove(observer);
        }
    }

    public void PostNotification(Component sender, string name, object data)
    {
        if (!observers.ContainsKey(name))
        {
            return;
        }
        // Looping over a copy lets a receiver add or remove observers during a post. Destroyed
        // observers compare equal to null and are skipped, but they stay in the list.
        foreach (Component observer in observers[name].ToArray())
        {
            if (observer != null)
            {
                observer.SendMessage(name, data);
            }
        }
    }
}
