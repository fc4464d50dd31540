/*
 * Compose window for a mood post: text with inline emoticon tags plus up to eight images, sent as
 * a web form. Image slots are pooled copies of a template item. GetImage hands out the next slot,
 * and OnCloseItem moves a closed one to the end, so curCount always counts the active slots at the
 * front. Picked images arrive through an event, or in the Windows editor from a fixed local file,
 * and the emoticon picker answers through another event. Publishing posts the form to a configured
 * URL behind a wait overlay; on success it pings a counter URL, dispatches an event and closes.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class WindowBuildMood : BaseUIWindow
{
    private const int MAX_IMAGE_COUNT = 8;

    #region 组件
    private InputField com_InputField;
    private InlieText txt_content;
    /// <summary>
    /// Created in onShow and emptied in clearComponents. It holds the active slots first, then the
    /// hidden reusable ones.
    /// </summary>
    private List<ImageItem> items;

    #endregion

    #region 自己的属性
    private UIInterface ins;
    /// <summary>
    /// Number of active slots, which is always the length of the active prefix of items.
    /// </summary>
    private int curCount;
    private Transform btn_add;
    #endregion

    #region BaseUIWindow
    protected override void cacheComponents()
    {
        base.cacheComponents();
        com_InputField = getComponent<InputField>("com_InputField");
        ins = getComponent<UIInterface>("com_item");
        btn_add = getComponent<Transform>("btn_add");
        txt_content = getComponent<InlieText>("txtContent");
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        com_InputField = null;
        items.Clear();
        items = null;
        ins = null;
        btn_add = null;
        curCount = 0;
        txt_content = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener("btn_close", OnClickClose);
        addButtonListener("btnRight", OnClickBuild);
        addButtonListener("btnLeft", OnClickAddBq);
        addButtonListener("btn_add", OnClickAddImage);
        GED.Singleton.ED.addListener(600001, SelectImageCallback);
        GED.Singleton.ED.addListener(101043, SetBQCallback);
        com_InputField.onValueChanged.AddListener(InputValueChange);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        GED.Singleton.ED.removeListener(600001, SelectImageCallback);
        GED.Singleton.ED.removeListener(101043, SetBQCallback);
    }
    protected override void onShow()
    {
        base.onShow();
        items = new List<ImageItem>();
        SetCountDesc();
        txt_content.gameObject.SetActive(true);
        // Switching the SpriteGraphic off and on again makes Unity run its disable and enable
        // handling each time the window shows.
        SpriteGraphic sp = txt_content.transform.GetComponentInChildren<SpriteGraphic>();
        sp.enabled = false;
        sp.enabled = true;
    }

    public override void onClose()
    {
        base.onClose();
    }
    #endregion

    #region 创建的方法

    ImageItem GetImage()
    {
        curCount++;
        // A new copy is created only when no hidden slot is left; otherwise items[curCount-1] is
        // reused. Example: with slots [A,B,C], closing A gives [B,C,A] and curCount 2; the next
        // call raises curCount to 3 and reuses A at index 2.
        if (curCount > items.Count)
        {
            ImageItem item = new ImageItem(CreateItem(), curCount - 1, OnCloseItem);
            items.Add(item);
        }
        // Keeps the add button after all slots in the layout order.
        btn_add.SetAsLastSibling();
        // With eight active slots the add button hides, and OnCloseItem shows it again.
        if (curCount == MAX_IMAGE_COUNT)
        {
            btn_add.gameObject.SetActive(false);
        }
        SetCountDesc();
        return items[curCount - 1];
    }

    UIInterface CreateItem()
    {
        UIInterface item = GameObject.Instantiate(ins);
        // New copies are parented under the template's own transform.
        item.transform.setParentReset(ins.transform);
        return item;
    }

    /// <summary>
    /// A closed slot moves to the end of the list so active ones stay packed in front; every
    /// shifted slot gets its new position as its stored index.
    /// </summary>
    void OnCloseItem(int index)
    {
        ImageItem imageItem = items[index];
        items.RemoveAt(index);
        items.Add(imageItem);
        // Example: closing index 1 of [A,B,C] gives [A,C,B], so C gets index 1 and B gets index 2.
        for (int i = index; i < items.Count; i++) items[i].SetIndex(i);
        curCount--;
        if (!btn_add.gameObject.activeSelf) btn_add.gameObject.SetActive(true);
        SetCountDesc();
    }

    void SetCountDesc()
    {
        // Shows the remaining capacity; for example, 3 active slots leave 5.
        int count = MAX_IMAGE_COUNT - curCount;
        setText("txt_picCount", count + "张");
    }
    void InputValueChange(string value)
    {
        // The preview is rebuilt from the raw input on every change.
        txt_content.text = value.EmojijointRegex(40);
    }
    void SetBQCallback(BaseEvent e)
    {
        // Wraps the picked name in <…/> and appends it to the input. Setting the text fires
        // onValueChanged, so InputValueChange refreshes the preview.
        string bq = e.Data as string;
        bq = "<" + bq + "/>";
        com_InputField.text += bq;
    }
    #endregion

    #region 按钮回掉
    /// <summary>
    /// 关闭
    /// </summary>
    void OnClickClose()
    {
        onClose();
    }
    /// <summary>
    /// 发布
    /// </summary>
    void OnClickBuild()
    {
        // Stops at the first slot that has data, so this count is only ever 0 or 1 and just tells
        // whether any image exists. Hidden slots have null data after Hide.
        int imageCount = 0;
        foreach (ImageItem item in items)
        {
            if (item.imgData == null) continue;
            imageCount++;
            break;
        }
        string inputText = com_InputField.text;
        if (string.IsNullOrEmpty(inputText) && imageCount == 0)
        {
            PublicWindowManager.Singleton.openTipWindow("发布内容不能为空!", 2f);
            return;
        }
        WWWForm form = new WWWForm();
        form.AddField("id", PlayerInfo.Singleton.roleId.ToString());
        form.AddField("text", com_InputField.text);
        // Counted again so the images are named img1, img2 and so on without gaps, and imgLength
        // carries the total.
        imageCount = 0;
        foreach (ImageItem item in items)
        {
            if (item.imgData == null) continue;
            imageCount++;
            form.AddBinaryData("img" + imageCount, item.imgData, "image/png");
        }
        form.AddField("imgLength", imageCount);

        // The target URL comes from global config row 1052. The wait overlay stays up until
        // OnWebRequst or OnWebErrorRequst closes it.
        HttpRequest.Singleton.RequestWebForm(BeanFactory.getGlobalBean(1052).t_string_param, form, OnWebRequst, OnWebErrorRequst);
        UIDebug.Log(BeanFactory.getGlobalBean(1052).t_string_param);
        WaitData.Singleton.OpenWait();
    }

    void OnClickAddBq()
    {
        WindowManager.Singleton.open("WindowChatBiaoqing", new Vector3(-45, 70));
    }

    void OnClickAddImage()
    {
        // In the Windows editor a fixed local image file is read and passed to SetLoadImageData.
        // On other platforms the SDK album opens, and the picked image comes back through event
        // 600001.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            byte[] binary = System.IO.File.ReadAllBytes(@"E:\Work\SolriMex\美术资源\炸弹人\切图\22铭文背包效果图\铭文05.jpg");
            Texture2D tex = new Texture2D(128, 128);
            tex.LoadImage(binary);
            tex.Apply();
            SetLoadImageData(tex, binary);
        }
        else
        {
            SDKHandler.Get.OpenAlbumFull();
        }
    }
    /// <summary>
    /// web请求结果
    /// </summary>
    /// <param name="www"></param>
    void OnWebRequst(WWW www)
    {
        PublicWindowManager.Singleton.openTipWindow("发布成功!", 2f);
        WaitData.Singleton.CloseWait();
        // Config row 1053 supplies a counter URL; num=1 is appended and the request is sent
        // without a callback.
        string url = BeanFactory.getGlobalBean(1053).t_string_param + "?num=1";
        HttpRequest.Singleton.RequestNoCallback(url);//发布心情时，增加后端计数器
        GED.Singleton.ED.dispatchEvent(101081);
        onClose();
    }

    void OnWebErrorRequst(string error)
    {
        PublicWindowManager.Singleton.openPopWindow("请求错误:" + error, () => { });
        WaitData.Singleton.CloseWait();
    }

    void SelectImageCallback(BaseEvent e)
    {
        // The event data must be a Hashtable with the image bytes under data and the texture under
        // tex.
        Hashtable tb = e.Data as Hashtable;
        byte[] data = tb.HashToObject<byte[]>("data");
        Texture2D tt = tb.HashToObject<Texture2D>("tex");
        SetLoadImageData(tt, data);
    }

    void SetLoadImageData(Texture2D tex, byte[] data)
    {
        ImageItem image = GetImage();
        image.SetData(data, tex);

    }
    #endregion

    #region 自己创建的类
    /// <summary>
    /// One image slot wrapped around a copied template. index is its current position in items,
    /// kept up to date through SetIndex, and closing hides the slot and reports that index back.
    /// </summary>
    class ImageItem : UIInterfaceItem
    {
        public byte[] imgData { get; private set; }
        private RawImage rawImage;
        private int index;
        private Action<int> onClose;
        public ImageItem(UIInterface ins, int index, Action<int> callback) : base(ins)
        {
            rawImage = getComponent<RawImage>("img_pic");
            addButtonListener("btn_close", OnClickClose);
            this.index = index;
            onClose = callback;
        }
        public void SetIndex(int value)
        {
            index = value;
        }
        public void SetData(byte[] data, Texture2D tex)
        {
            imgData = data;
            rawImage.texture = tex;
            Show();
        }

        void Hide()
        {
            imgData = null;
            mInterface.gameObject.SetActive(false);
            rawImage.texture = null;
        }
        void Show()
        {
            mInterface.gameObject.SetActive(true);
        }
        /// <summary>
        /// Hide runs before the callback, so the slot already has null data when OnCloseItem moves
        /// it to the end.
        /// </summary>
        void OnClickClose()
        {
            Hide();
            onClose(index);
        }
    }
    #endregion
}
