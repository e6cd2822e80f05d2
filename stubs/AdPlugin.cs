// Stand-in for the Android ad plugin that AdmobInterstitial reaches through AndroidJavaObject. It
// asks no ad network: an interstitial asked for is loaded at once, and each showing is an event.
using UnityEngine;

namespace com.example.googleplayplugin
{
    public class playads
    {
        string unitId;

        /// <summary>
        /// Loads an interstitial for the ad unit; it stays loaded.
        /// </summary>
        public void playintads(string unitId)
        {
            this.unitId = unitId;
        }

        public bool isInterstitialLoaded()
        {
            return unitId != null;
        }

        /// <summary>
        /// Shows the loaded interstitial, each time it is called.
        /// </summary>
        public void displayInterstitial()
        {
            Driver.Event("ad shown: " + unitId);
        }
    }
}
