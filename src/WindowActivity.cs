/*
 * Shows a web page in an embedded webview. On show, the page address is built from a configured
 * prefix plus the player's current server id and role id; the close button shuts the webview
 * before closing the window.
 */
using UnityEngine;
using UnityEngine.UI;


public class WindowActivity : BaseUIWindow
{
    UIWebview com_webview_hot;
    public WindowActivity()
    {

    }

    #region  ±º‰øÿ÷∆
    protected override void cacheComponents()
    {
        base.cacheComponents();
        com_webview_hot = getComponent<UIWebview>("com_webview_hot");
    }
    protected override void clearComponents()
    {
        base.clearComponents();
        com_webview_hot = null;
    }
    #endregion

    #region  µ∂Ø
    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener("btn_close", OnClickClose);
    }
    protected override void removeListeners()
    {
        base.removeListeners();
    }
    #endregion

    #region  Õ¯¬Á«Î«Û

    protected override void onShow()
    {
        base.onShow();

        // The prefix is joined directly to "serverid=", so it must already end with its own query
        // separator.
        string url = BeanFactory.getGlobalBean(1080).t_string_param + "serverid=" + SingletonTemplate<PlayerInfo>.Singleton.curServiceId + "&id=" + SingletonTemplate<PlayerInfo>.Singleton.roleId;
        com_webview_hot.OpenWebview(url);
        com_webview_hot.SetActive(true);
    }

    #endregion
    #region  Ω”ø⁄øÿ÷∆

    #region ui∂„º˛
    void OnClickClose()
    {
        com_webview_hot.Close();
        onClose();
    }

    #endregion

    #endregion
}
