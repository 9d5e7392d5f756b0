/*
 * Names the three ad formats: banner, interstitial and rewarded.
 */
using UnityEngine;
using UnityEngine.Events;

namespace EasyMobile
{
    public enum AdType
    {
    	Banner,
    	Interstitial,
    	Rewarded
    }
}
