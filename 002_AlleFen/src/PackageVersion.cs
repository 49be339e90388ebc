/*
 * On Android, returns the app's version code by calling readVersionCode on the current Unity
 * activity through the Java bridge; on other platforms it returns 0.
 */
using UnityEngine;
/// <summary>
/// 版本号类
/// </summary>
public class PackageVersion {

    # region 获取android 的package包版本号
    public static int GetVersionCode()
    {
        if (Application.platform != RuntimePlatform.Android)
            return 0;
        int version = 0;
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // The activity's Java class must provide readVersionCode returning an int.
            version = jo.Call<int>("readVersionCode");
        }
        return version;
    }
    #endregion

}
