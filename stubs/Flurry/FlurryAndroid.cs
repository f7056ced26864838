// Replacement for the Flurry analytics Android plugin's FlurryAndroid (the plugin is not on this machine): records the session locally and sends nothing.
using UnityEngine;

/// <summary>
/// Plain stand-in: a started session is counted and announced with one log line.
/// </summary>
public static class FlurryAndroid
{
    /// <summary>Number of onStartSession calls so far.</summary>
    public static int sessionsStarted;
    /// <summary>True once a session has been started.</summary>
    public static bool sessionActive;
    /// <summary>The API key given to the last onStartSession.</summary>
    public static string apiKey;

    /// <summary>The two switches (the caller passes false, false) are ignored.</summary>
    public static void onStartSession(string apiKey, bool switchA, bool switchB)
    {
        FlurryAndroid.apiKey = apiKey;
        sessionActive = true;
        sessionsStarted++;
        Debug.Log("Flurry: session started");
    }
}
