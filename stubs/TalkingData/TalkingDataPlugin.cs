// Stand-in for the TalkingData analytics plug-in of the Unity project: each call is logged, nothing is sent.
using UnityEngine;

public static class TalkingDataPlugin
{
    public static void SessionStarted(string appKey, string channelId)
    {
        Debug.Log("TalkingData SessionStarted " + appKey + " " + channelId);
    }

    public static void SessionStoped()
    {
        Debug.Log("TalkingData SessionStoped");
    }

    public static void TrackPageBegin(string pageName)
    {
        Debug.Log("TalkingData TrackPageBegin " + pageName);
    }

    public static void TrackPageEnd(string pageName)
    {
        Debug.Log("TalkingData TrackPageEnd " + pageName);
    }

    public static void TrackEventWithLabel(string eventName, string eventLabel)
    {
        Debug.Log("TalkingData TrackEventWithLabel " + eventName + " " + eventLabel);
    }
}
