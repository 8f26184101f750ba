// Plain stand-in for the ad network's manager: a singleton that outlives scene loads and, in
// place of an ad, logs the place it was asked for, unless ads were turned off.
using UnityEngine;

public enum Location { MissionEnd }

public class AdsManager : MonoBehaviour
{
	public static AdsManager Instance;
	bool adsDisabled;

	void Awake()
	{
		if (Instance) {
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void ShowAds(Location location)
	{
		if (!adsDisabled) Debug.Log("Ad shown at " + location);
	}

	public void DisableAds()
	{
		adsDisabled = true;
	}
}
