// Stand-in for the ads plug-in's script. Ads are not rebuilt: it only holds the reload flag that
// StartGameCommand sets.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public static bool reload;
}
