// Stand-in for the admob native-banner plug-in (admob.Admob): banners are not rebuilt, calls print.
using System;
using UnityEngine;

namespace admob
{
    public class Admob
    {
        static Admob instance;

        public event Action<string, string> nativeBannerEventHandler;

        public static Admob Instance()
        {
            if (instance == null)
                instance = new Admob();
            return instance;
        }

        /// <summary>
        /// Only logs. marginY and unitId are ignored and no banner appears, whereas the plug-in
        /// displays a native ad.
        /// </summary>
        public void showNativeBannerRelative(NativeAdSize size, int position, int marginY, string unitId, string instanceName)
        {
            Debug.Log("Ad: native banner " + instanceName + " shown (" + size.width + "x" + size.height + ", position " + position + ")");
        }

        public void removeNativeBanner(string instanceName)
        {
            Debug.Log("Ad: native banner " + instanceName + " removed");
        }
    }

    public class NativeAdSize
    {
        public int width;
        public int height;

        public NativeAdSize(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class NativeAdPosition
    {
        public const int ABSOLUTE = 0;
        public const int TOP_LEFT = 1;
        public const int TOP_CENTER = 2;
        public const int TOP_RIGHT = 3;
        public const int MIDDLE_LEFT = 4;
        public const int MIDDLE_CENTER = 5;
        public const int MIDDLE_RIGHT = 6;
        public const int BOTTOM_LEFT = 7;
        public const int BOTTOM_CENTER = 8;
        public const int BOTTOM_RIGHT = 9;
    }
}
