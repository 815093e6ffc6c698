// Stand-in for the ad service: the component on the scenes' "ads" object that the scripts reach
// by SendMessage. It shows no ads; each call only puts a line on the log.
using UnityEngine;

public class AdService : MonoBehaviour
{
    void HideBanner()
    {
        Debug.Log("ads: HideBanner");
    }

    void ShowInterstitial()
    {
        Debug.Log("ads: ShowInterstitial");
    }

    void showVideoAd()
    {
        Debug.Log("ads: showVideoAd");
    }
}
