/*
 * Places a native UniWebView over the area of rectTransform by turning its screen corners into
 * edge insets. Two global events hide or show the view and toggle this component. While enabled,
 * Update re-applies visibility every frame from isActive and whether a popup window is open. The
 * Windows editor opens URLs in the system browser instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIWebview : MonoBehaviour
{
    public RectTransform rectTransform;
    public bool isActive { get; private set; }
    public string defUrl;
    public bool onStartLoad;
    UniWebView _webView;
    Transform mPanelPopup;

    /// <summary>
    /// These hold the top, left, bottom and right insets in screen pixels, filled by Init.
    /// </summary>
    private int t;
    private int l;
    private int b;
    private int r;

    void Awake()
    {

        GED.Singleton.ED.addListener(101075, HideView);
        GED.Singleton.ED.addListener(101076, ShowView);
    }

    void Start()
    {
        if (onStartLoad && !string.IsNullOrEmpty(defUrl))
        {
            OpenWebview(defUrl);
        }
        mPanelPopup = WindowManager.Singleton.getPanel(UILayer.Popup);

        Init();
    }

    /// <summary>
    /// GetWorldCorners returns bottom-left, top-left, top-right, bottom-right, in that order. Each
    /// inset is the gap from that edge to the screen border.
    /// </summary>
    void Init()
    {
        Vector3[] corners = new Vector3[4];
        rectTransform.GetWorldCorners(corners);

        for (int i = 0; i < corners.Length; i++)
        {
            corners[i] = WindowManager.uiToScreenPoint(corners[i], WindowManager.Singleton.UICamera);
        }
        // On a 1920×1080 screen with the rect spanning (100,200) to (1820,980), the insets are
        // l=100, t=100, r=100 and b=200.
        l = (int)corners[0].x;
        t = Screen.height - (int)corners[1].y;
        r = Screen.width - (int)corners[2].x;
        b = (int)corners[0].y;
    }

    public void OpenWebview(string url)
    {
        if (Application.platform == RuntimePlatform.WindowsEditor)//编辑器
        {
            Application.OpenURL(url);
            return;
        }
        if (_webView == null)
        {
            // Init runs again here so the insets match the layout at the moment the view is first
            // created.
            Init();
            _webView = CreateUniWebView();
        }
        ShowWebview(url);
    }

    void ShowWebview(string url)
    {
        _webView.insets = new UniWebViewEdgeInsets(t, l, b, r);
        _webView.Load(url);
        // The page loads even when the view is inactive. It only becomes visible once
        // SetActive(true) is called.
        if (isActive)
        {
            _webView.Show();
        }
    }

    UniWebView CreateUniWebView()
    {
        UniWebView uniWebView = GetComponent<UniWebView>();
        // The load and close handlers and the spinner setting apply only to a newly added
        // component. An existing UniWebView is returned unchanged.
        if (uniWebView == null)
        {
            uniWebView = gameObject.AddComponent<UniWebView>();
            uniWebView.OnLoadComplete += this.OnLoadComplete;
            uniWebView.OnWebViewShouldClose += this.OnWebViewShouldClose;
            uniWebView.SetShowSpinnerWhenLoading(false);
        }

        return uniWebView;
    }

    public void Close()
    {
        if (_webView != null)
        {
            _webView.Stop();
            _webView.Hide();
            _webView.CleanCache();
        }
    }

    public void SetActive(bool b)
    {
        if (isActive == b)
        {
            return;
        }

        // The flag is stored even before the view exists, so a later OpenWebview shows it only if
        // it is active.
        isActive = b;

        if (_webView == null)
        {
            return;
        }

        if (b)
        {
            _webView.Show();
        }
        else
        {
            _webView.Hide();
        }
    }

    public void OnLoadComplete(UniWebView view, bool success, string errorMsg)
    {
    }

    public bool OnWebViewShouldClose(UniWebView view)
    {
        // Returning false keeps the web view open when it asks to close.
        return false;
    }

    void OnDestroy()
    {
        Close();

        GED.Singleton.ED.removeListener(101075, HideView);
        GED.Singleton.ED.removeListener(101076, ShowView);
    }

    public void ShowView(BaseEvent e)
    {
        // Re-enabling resumes the per-frame visibility checks in Update.
        enabled = true;

        if (_webView == null || !isActive)
        {
            return;
        }
        _webView.Show();
    }

    public void HideView(BaseEvent e)
    {
        // Disabling stops Update, so the hidden view is not shown again until ShowView runs.
        enabled = false;

        if (_webView == null)
        {
            return;
        }

        _webView.Hide();
    }

    void Update()
    {
        if (_webView == null)
        {
            return;
        }
        // While the component is enabled, isActive and the popup layer decide visibility on every frame.
        if (!isActive || WindowManager.Singleton.hasWindowOnLayer(UILayer.Popup))
        {
            // An open popup window hides the view, and it reappears once the popup layer is empty.
            _webView.Hide();
        }
        else
        {
            _webView.Show();
        }
    }
}
