// Stand-in for the iOS Native plug-in (not the package): the rate popup waits for the player's
// answer, which the host hands it; the answer reaches its listeners as a "complete" event.
using System;
using System.Collections.Generic;

public class CEvent
{
    public object dispatcher;
    public object data;
}

public class IOSRateUsPopUp
{
    readonly List<KeyValuePair<string, Action<CEvent>>> listeners = new List<KeyValuePair<string, Action<CEvent>>>();

    /// <summary>The popup on screen, waiting for its answer; null when none is open.</summary>
    public static IOSRateUsPopUp Open;

    public static IOSRateUsPopUp Create()
    {
        Console.WriteLine("[IOSRateUsPopUp] Rate this app? (RATED, REMIND or DECLINED)");
        return Open = new IOSRateUsPopUp();
    }

    public void addEventListener(string eventName, Action<CEvent> listener)
    {
        listeners.Add(new KeyValuePair<string, Action<CEvent>>(eventName, listener));
    }

    public void removeEventListener(string eventName, Action<CEvent> listener)
    {
        listeners.RemoveAll(l => l.Key == eventName && l.Value == listener);
    }

    /// <summary>Host side: the player's answer closes the popup.</summary>
    public void Answer(string answer)
    {
        if (Open == this) Open = null;
        Console.WriteLine("[IOSRateUsPopUp] answered " + answer);
        foreach (var l in listeners.ToArray())
            if (l.Key == "complete") l.Value(new CEvent { dispatcher = this, data = answer });
    }
}

public static class IOSNative
{
    public static void showMessage(string title, string message)
    {
        Console.WriteLine("[IOSNative] " + title + ": " + message);
    }
}
