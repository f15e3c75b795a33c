// Part of a small working replacement for the NGUI UI kit, which can't be had here: callback lists.
using System.Collections.Generic;

/// <summary>One entry of a callback list such as UITweener.onFinished.</summary>
public class EventDelegate
{
    public delegate void Callback();

    readonly Callback mCallback;

    public EventDelegate(Callback call)
    {
        mCallback = call;
    }

    /// <summary>Runs the callback, unless it belongs to a destroyed engine object.</summary>
    void Execute()
    {
        if (mCallback == null) return;
        if (mCallback.Target is UnityEngine.Object owner && owner == null) return;
        mCallback();
    }

    /// <summary>Adds call unless the list already holds it; returns the entry.</summary>
    public static EventDelegate Add(List<EventDelegate> list, Callback call)
    {
        if (list == null || call == null) return null;
        foreach (EventDelegate d in list)
            if (call.Equals(d.mCallback)) return d;
        EventDelegate entry = new EventDelegate(call);
        list.Add(entry);
        return entry;
    }

    /// <summary>Makes call the only entry of the list.</summary>
    public static void Set(List<EventDelegate> list, Callback call)
    {
        if (list == null) return;
        list.Clear();
        Add(list, call);
    }

    public static bool Remove(List<EventDelegate> list, Callback call)
    {
        if (list == null || call == null) return false;
        for (int i = 0; i < list.Count; i++)
        {
            if (call.Equals(list[i].mCallback))
            {
                list.RemoveAt(i);
                return true;
            }
        }
        return false;
    }

    /// <summary>Runs every entry; works on a copy, so callbacks may change the list.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate d in list.ToArray())
            if (d != null) d.Execute();
    }
}
