// Stand-in for the ad service: there are no ads here, so loading only says so.
using UnityEngine;

public class AdsManager
{
    public static AdsManager Instance = new();

    public void LoadAllAds() => Debug.Log("ads: stand-in, no ads loaded");
}
