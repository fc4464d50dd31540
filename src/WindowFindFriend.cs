/*
 * Drives the find-friend window: search by a typed role id, scan another player's QR code, show
 * this player's own QR code, browse two web-view lists, and share to WeChat or QQ. Typed and
 * scanned ids both end in PlayerService.reqQuerySimpleInfo. The reply arrives through the bound
 * obs_resSimpleInfo property and opens the player-info panel, which hides the button row until the
 * panel closes. curReqId remembers the last queried id so repeats are skipped while that panel is
 * still shown. Each web view loads its page once per window lifetime and is closed in
 * clearComponents.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Data.Beans;
using Message;
using cn.sharesdk.unity3d;
using UnityEngine.EventSystems;

//查找好友
public class WindowFindFriend : BaseUIWindow
{
    /// <summary>
    /// Texture holding this player's QR code, built from roleId. It is destroyed through Res in
    /// clearComponents.
    /// </summary>
    Texture2D qrCodeTex;
    QrCode qrCode;
    GameObject obj_cam;
    UIFindPayerInfo uiFindPlayer;
    GameObject btn_clearInput;
    /// <summary>
    /// The last id sent to reqQuerySimpleInfo. The typed search and the QR scan path share it.
    /// </summary>
    long curReqId;
    UIWebview com_webviewNearby;
    UIWebview com_webviewInterested;
    /// <summary>
    /// These flags ensure each web view's page is opened only on the first selection of its tab.
    /// Both are reset in clearComponents.
    /// </summary>
    bool isOpenNearbyPlayer = false;
    bool isOpenInterestedPlayer = false;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        obj_cam = getGameobject("com_webcam");
        btn_clearInput = getGameobject("btn_clearInput");
        uiFindPlayer = new UIFindPayerInfo(getComponent<UIInterface>("ins_findPayerInfo"));
        InputField chatInput = getComponent<InputField>("com_InputField");
        chatInput.onValueChanged.AddListener(OnValueChanged);
        com_webviewNearby = getComponent<UIWebview>("com_webviewNearby");
        com_webviewInterested = getComponent<UIWebview>("com_webviewInterested");
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        Res.Singleton.destroy(qrCodeTex, true);
        qrCodeTex = null;
        qrCode = null;
        obj_cam = null;
        btn_clearInput = null;
        uiFindPlayer = null;
        com_webviewNearby.Close();
        com_webviewInterested.Close();
        com_webviewNearby = null;
        com_webviewInterested = null;
        isOpenNearbyPlayer = false;
        isOpenInterestedPlayer = false;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener("btn_close", OnClickClose);
        addButtonListener("btn_qrCode", OnClickQrCode);
        addButtonListener("btn_wx", OnClickWx);
        addButtonListener("btn_qq", OnClickQQ);
        addButtonListener("btn_closeWebCam", OnCloseQrCam);
        addButtonListener("btn_clearInput", OnClearInput);
        UGUITabGroup tab = getComponent<UGUITabGroup>("com_tab");
        tab.OnSelected(OnTabEvent);
        // Server replies to the simple-info query arrive here and open the info panel.
        bindProperty(PlayerService.Singleton.obs_resSimpleInfo, ResLookPlayerInfo, false);
    }

    protected override void onShow()
    {
        base.onShow();
        setText("txt_playerName", PlayerInfo.Singleton.name);
        RawImage ImgQrCode = getComponent<RawImage>("com_qrcode");
        // qrCode is assigned a few lines below, so the QR texture is generated on the first show
        // and later shows reuse qrCodeTex.
        if (qrCode == null)
        {
            string roleIdStr = PlayerInfo.Singleton.roleId.ToString();
            // Encodes the roleId digits into a 256x256 texture.
            qrCodeTex = QrCode.CreateQrCode(roleIdStr, 256, 256);
        }
        ImgQrCode.texture = qrCodeTex;
        // The scanner component lives on the camera object and is added if absent. OnClickQrCode
        // and OnCloseQrCam both use it.
        qrCode = obj_cam.getOrAddComponent<QrCode>();
    }

    void OnValueChanged(string v)
    {
        // The clear button tracks whether the field has text. The activeSelf checks avoid
        // redundant SetActive calls.
        if (v.Length > 0)
        {
            if (!btn_clearInput.activeSelf)
                btn_clearInput.SetActive(true);
        }
        else
        {
            if (btn_clearInput.activeSelf)
                btn_clearInput.SetActive(false);
        }
        long reqId;
        // Only input that parses fully as a long goes further; "12a", for example, stops here.
        if (!long.TryParse(v, out reqId))
            return;
        // Input shorter than the t_int_param of global entry 1109 is not sent, so partial ids are
        // not queried while typing. If that value were 6, "12345" would be skipped and "123456"
        // would be sent.
        if (v.Length < BeanFactory.getGlobalBean(1109).t_int_param)
            return;
        // A repeated id is skipped only while the info panel is active. Once the panel closes, the
        // same id can be queried again.
        if (reqId == curReqId && uiFindPlayer.SelfActive())
            return;
        PlayerService.Singleton.reqQuerySimpleInfo(reqId);
        curReqId = reqId;
    }

    void OnClearInput()
    {
        // When the field had text, setting it to empty raises onValueChanged, which hides the
        // clear button.
        getComponent<InputField>("com_InputField").text = string.Empty;
    }

    void ResLookPlayerInfo(ResSimpleInfo res)
    {
        uiFindPlayer.SetInfo(res, OnPlayerInfoClose);
        uiFindPlayer.SetActive(true);
        // The button row stays hidden until the panel's close callback runs OnPlayerInfoClose.
        getGameobject("obj_btns").SetActive(false);
    }

    void OnPlayerInfoClose()
    {
        getGameobject("obj_btns").SetActive(true);
    }

    void CamTexCallback(WebCamTexture webTex)
    {
        obj_cam.GetComponent<RawImage>().texture = webTex;
    }

    void QrCodeCallback(string code)
    {
        // The camera is stopped before the code is validated, so every scan result, valid or not,
        // ends the scan session.
        OnCloseQrCam();
        long reqId;
        if (!long.TryParse(code, out reqId))
        {
            // Scanned text must pass the same parse and length rules as typed input. Failures here
            // show an error tip instead of returning silently.
            QrCodeError();
            return;
        }
        if (code.Length < BeanFactory.getGlobalBean(1109).t_int_param)
        {
            QrCodeError();
            return;
        }
        if (reqId == curReqId && uiFindPlayer.SelfActive())
            return;
        PlayerService.Singleton.reqQuerySimpleInfo(reqId);
        curReqId = reqId;
    }

    void QrCodeError()
    {
        PublicWindowManager.Singleton.openUpTipWindow("二维码错误!");
    }

    void OnTabEvent(int i)
    {
        GameObject recent = getGameobject("obj_FindFriend");
        GameObject nearby = getGameobject("obj_NearbyPlayer");
        GameObject hot = getGameobject("obj_InterestedPlayer");

        // Both web pages receive this player's roleId as the id query parameter, and the tab 3
        // page also adds hot=1.
        string url = "?id=" + PlayerInfo.Singleton.roleId;
        switch (i)
        {
            // Tab 1 shows the search panel and hides both web views. Tabs 2 and 3 show their own
            // panel and web view and hide the others. Any other index changes nothing.
            case 1:
                if (!recent.activeSelf)
                    recent.SetActive(true);
                if (nearby.activeSelf)
                    nearby.SetActive(false);
                if (hot.activeSelf)
                    hot.SetActive(false);
                com_webviewInterested.SetActive(false);
                com_webviewNearby.SetActive(false);
                break;
            case 2:
                if (!nearby.activeSelf)
                    nearby.SetActive(true);
                if (recent.activeSelf)
                    recent.SetActive(false);
                if (hot.activeSelf)
                    hot.SetActive(false);

                // The URL base comes from global entry 1054 (1055 for tab 3). The page loads only
                // the first time; later tab switches just toggle visibility.
                if (!isOpenNearbyPlayer)
                    com_webviewNearby.OpenWebview(BeanFactory.getGlobalBean(1054).t_string_param + url);
                isOpenNearbyPlayer = true;

                com_webviewNearby.SetActive(true);
                com_webviewInterested.SetActive(false);

                break;
            case 3:
                if (!hot.activeSelf)
                    hot.SetActive(true);
                if (recent.activeSelf)
                    recent.SetActive(false);
                if (nearby.activeSelf)
                    nearby.SetActive(false);

                if (!isOpenInterestedPlayer)
                    com_webviewInterested.OpenWebview(BeanFactory.getGlobalBean(1055).t_string_param + url + "&hot=1");
                isOpenInterestedPlayer = true;

                com_webviewNearby.SetActive(false);
                com_webviewInterested.SetActive(true);
                break;
        }
    }

    void OnClickClose()
    {
        onClose();
    }

    void OnCloseQrCam()
    {
        // Relies on onShow having run, since qrCode is assigned there.
        qrCode.Stop();
        obj_cam.gameObject.SetActive(false);
    }

    void OnClickQrCode()
    {
        obj_cam.gameObject.SetActive(true);
        // Starts decoding. Camera frames go to CamTexCallback for the preview, and a decoded
        // string goes to QrCodeCallback.
        qrCode.DeQrCode(CamTexCallback, QrCodeCallback);
    }

    void OnClickWx()
    {
        if (BeanFactory.getGlobalBean(1112) == null)
            return;
        // Global entry 1112 (1114 in OnClickQQ) must hold at least four semicolon-separated parts,
        // which are passed in order as the four share arguments. If the entry is missing, the
        // click does nothing.
        string[] textArray = BeanFactory.getGlobalBean(1112).t_string_param.split(';');
        ShareMrg.Singleton.shareToWeChatFriend(textArray[0], textArray[1], textArray[2],textArray[3],PlatformType.WeChat);
    }

    void OnClickQQ()
    {
        if (BeanFactory.getGlobalBean(1114) == null)
            return;
        string[] textArray = BeanFactory.getGlobalBean(1114).t_string_param.split(';');
        ShareMrg.Singleton.shareToQQFriend(textArray[0], textArray[1], textArray[2], textArray[3],PlatformType.QQ);
    }
}
