/*
 * Reads the hash code of the app's first Android signing certificate through Unity's Java bridge
 * and stores it in MMMMM5. SendSign packs that value and the player's IP address into a JsonValue.
 */
using UnityEngine;
using Beebyte.Obfuscator;

public class SignatureVerify
{
    //
    // Android signature
    //
    public static int MMMMM5 = 0;
 

    [ObfuscateLiterals]
    public static void HashSign()
    {
        // Outside Android the field keeps its previous value, which is 0 until a hash has been
        // read.
        if (Android2Unity.InAndroid)
        {
            AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = up.GetStatic<AndroidJavaObject>("currentActivity");

            AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");
            string packageName = currentActivity.Call<string>("getPackageName");
            int GET_SIGNATURES = packageManager.GetStatic<int>("GET_SIGNATURES");

            AndroidJavaObject packageInfo = packageManager.Call<AndroidJavaObject>("getPackageInfo", packageName, GET_SIGNATURES);
            AndroidJavaObject[] signatures = packageInfo.Get<AndroidJavaObject[]>("signatures");

            // Only the first signature is used; when none is returned, MMMMM5 stays unchanged.
            if (signatures != null && signatures.Length > 0)
            {
                MMMMM5 = signatures[0].Call<int>("hashCode");
            }
        }
    }

    //服务端验证：内在机制过于紧密
    [ObfuscateLiterals]
    public static void SendSign()
    {
        string ipAddress = Network.player.ipAddress;
        JsonValue jValue = new JsonValue();
        jValue.Add("SignCode", MMMMM5);
        jValue.Add("IpAddress", ipAddress);

    }

}
