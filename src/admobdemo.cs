/*
 * Shows one native banner through the admob plug-in when the object starts. The inspector's
 * adPosition is mapped onto the plug-in's NativeAdPosition constant, and the banner is requested
 * with the width, height and unit ID set on this component. Banner events are only written to the
 * log, and the handler is detached in OnDestroy.
 */
using UnityEngine;
using admob;

public class admobdemo : MonoBehaviour {
				/// <summary>
				/// Each value has a NativeAdPosition constant of the same name, and Start maps them
				/// one to one.
				/// </summary>
				public enum adPositionEnum {
								ABSOLUTE,
								TOP_LEFT,
								TOP_CENTER,
								TOP_RIGHT,
								MIDDLE_LEFT,
								MIDDLE_CENTER,
								MIDDLE_RIGHT,
								BOTTOM_LEFT,
								BOTTOM_CENTER,
								BOTTOM_RIGHT
				};

				public adPositionEnum adPosition;
				public string nativeBannerID = "ca-app-pub-0000000000000000/0000000000";
				public int width = 320;
				public int height = 132;

				/// <summary>
				/// Holds the plug-in's int position code chosen in Start.
				/// </summary>
				int nativeAdPosition;

				admob.Admob ad;


				// Use this for initialization
				void Start () {
								// Subscribing first means events from the banner shown at the end
								// of Start reach onNativeBannerEvent.
								initAdmob ();

								if (adPosition == adPositionEnum.ABSOLUTE) {
												nativeAdPosition = NativeAdPosition.ABSOLUTE;
								} else if (adPosition == adPositionEnum.BOTTOM_CENTER) {
												nativeAdPosition = NativeAdPosition.BOTTOM_CENTER;
								} else if (adPosition == adPositionEnum.BOTTOM_LEFT) {
												nativeAdPosition = NativeAdPosition.BOTTOM_LEFT;
								} else if (adPosition == adPositionEnum.BOTTOM_RIGHT) {
												nativeAdPosition = NativeAdPosition.BOTTOM_RIGHT;
								} else if (adPosition == adPositionEnum.MIDDLE_CENTER) {
												nativeAdPosition = NativeAdPosition.MIDDLE_CENTER;
								} else if (adPosition == adPositionEnum.MIDDLE_LEFT) {
												nativeAdPosition = NativeAdPosition.MIDDLE_LEFT;
								} else if (adPosition == adPositionEnum.MIDDLE_RIGHT) {
												nativeAdPosition = NativeAdPosition.MIDDLE_RIGHT;
								} else if (adPosition == adPositionEnum.TOP_CENTER) {
												nativeAdPosition = NativeAdPosition.TOP_CENTER;
								} else if (adPosition == adPositionEnum.TOP_LEFT) {
												nativeAdPosition = NativeAdPosition.TOP_LEFT;
								} else if (adPosition == adPositionEnum.TOP_RIGHT) {
												nativeAdPosition = NativeAdPosition.TOP_RIGHT;
								}

								// The size and position come from the inspector fields, and
								// defaultNativeBanner is the name passed with this banner.
								admob.Admob.Instance ().showNativeBannerRelative (new NativeAdSize (width, height), nativeAdPosition, 0, nativeBannerID, "defaultNativeBanner");
				}

				void initAdmob ()
				{
								ad = Admob.Instance ();
								ad.nativeBannerEventHandler += onNativeBannerEvent;



								Debug.Log ("admob inited -------------");
				}

				// The plug-in's Admob instance outlives this object, so the handler is detached here.
				void OnDestroy ()
				{
								ad.nativeBannerEventHandler -= onNativeBannerEvent;
				}




				private void onNativeBannerEvent (string eventName, string msg)
				{


								Debug.Log ("handler onAdmobNativeBannerEvent---" + eventName + "   " + msg);

				}
}
