/*
 * Forwards ad and exit requests to static methods of a Java helper class through Unity's Android
 * JNI bridge. Each call builds a new AndroidJavaClass, and the using declaration disposes it when
 * the method returns. Banner calls pass a location name: "Home" for BannerLocation.HOME and
 * "default" for any other value.
 */
using UnityEngine;

public class NativeClass {
    // 广告使用中都的一个辅助类
    static  string JAVA_CLASS = "com.jni.CallbackHelper";

    static string getLocaltionName(BannerLocation location) {
        switch (location) {
            case BannerLocation.HOME:
                return "Home";
            default:
                return "default";
        }
    }

    public static void  ShowBanner(BannerLocation location) {
        using AndroidJavaClass jc = new AndroidJavaClass(JAVA_CLASS);
        jc.CallStatic("showBanner", getLocaltionName(location));
    }

    public static void HideBanner(BannerLocation location) {
        using AndroidJavaClass jc = new AndroidJavaClass(JAVA_CLASS);
        jc.CallStatic("hideBanner", getLocaltionName(location));
    }

    public static void ShowInterstitialAd() {
        using AndroidJavaClass jc = new AndroidJavaClass(JAVA_CLASS);
        jc.CallStatic("showInterstitialAd");
    }

    public static void GameExit() {
        using AndroidJavaClass jc = new AndroidJavaClass(JAVA_CLASS);
        jc.CallStatic("gameExit");
    }
}
