// Stand-in for the game's AdMob ad manager: there is no ad service here, so it shows nothing and only counts the calls.
using UnityEngine;

public class AdmobAdManager : MonoBehaviour
{
    public int interstitialChecks = 0;

    public void CheckInterstital()
    {
        interstitialChecks++;
    }
}
