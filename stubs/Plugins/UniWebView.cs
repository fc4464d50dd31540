// Stand-in for the UniWebView plug-in's UniWebView component: there is no web view; it loads nothing and never shows.
using UnityEngine;

public class UniWebView : MonoBehaviour
{
    public delegate void LoadCompleteDelegate(UniWebView webView, bool success, string errorMessage);
    public delegate bool WebViewShouldCloseDelegate(UniWebView webView);
    public event LoadCompleteDelegate OnLoadComplete;
    public event WebViewShouldCloseDelegate OnWebViewShouldClose;

    public object insets; // the game's UniWebViewEdgeInsets

    public void SetShowSpinnerWhenLoading(bool show) { }
    public void Load(string url) { if (OnLoadComplete != null) OnLoadComplete(this, false, "no web view"); }
    public bool Show() { return false; }
    public bool Hide() { return false; }
    public void Stop() { }
    public void CleanCache() { }
}
