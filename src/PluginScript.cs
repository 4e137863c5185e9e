/*
 * Forwards ad-banner button clicks to the running Android activity, which is fetched through
 * UnityPlayer.currentActivity on every call and asked by method name to show a horizontal or
 * full-screen web view or to hide it. isWebViewActiveInHierachy becomes true when the full-screen
 * view is requested and false on hide; showing the horizontal view leaves it unchanged.
 */
using System.Net.NetworkInformation;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;

public class PluginScript : MonoBehaviour {


    /// <summary>
    /// Both ad addresses are fixed when the component is created, and the click handlers pass them
    /// unchanged to the Java side.
    /// </summary>
    string horizontalUrl = "http://ads.example/gameads.php?id="+"com.example.potshoot" + "&cat=games"; 

    string  FullScreenUrl= "http://www.ads.example/share_ads.php?id="+"com.example.BeachRun" + "&cat=games";

    public bool isWebViewActiveInHierachy;


    public string htmlPath = string.Empty;


    public void showHorizontalClick()
    {
        showHorizontalWebview(horizontalUrl);
    }

    public void showFullScreenClick()
    {

        showFullScreenWebview(FullScreenUrl);
        isWebViewActiveInHierachy = true;

    }

    void showHorizontalWebview(string url)
    {
        GetCurrentActivity().Call("showWebview", new object[] {
            url
        });
    }


    void showFullScreenWebview(string url)
    {
        GetCurrentActivity().Call("showFullScreenWebview", new object[] {
            url
        });
    }

    public void hideWebview()
    {
        GetCurrentActivity().Call("hideWebview");
        isWebViewActiveInHierachy = false;

    }


    bool isWebViewActive()
    {
        GetCurrentActivity().Call("isWebviewVisible");
        return true;
    }


    AndroidJavaObject GetCurrentActivity()
    {



        AndroidJavaClass jclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj_Activity = jclass.GetStatic<AndroidJavaObject>("currentActivity");

        return obj_Activity;

    }



}
