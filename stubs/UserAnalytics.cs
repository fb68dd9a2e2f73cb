// Stand-in for the analytics service (not its code): a message sent is printed.
using UnityEngine;

public static class UserAnalytics
{
    public static void PushMessageSent(string message)
    {
        Engine.Print("[analytics] " + message);
    }
}
