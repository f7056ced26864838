/*
 * Starts a Flurry session on Awake using the configured Android id.
 */
using UnityEngine;


public class FlurryController : SingletonBehaviour<FlurryController>
{
	void Awake()
	{
		FlurryAndroid.onStartSession (PluginsConfiguration.flurryAndroidId, false, false);
	}
}
