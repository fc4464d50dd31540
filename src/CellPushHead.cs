/*
 * HeadData describes one selectable avatar by its sprite name, head type and id. CellPushHead
 * draws that avatar, and a click writes a chosen id into the shared HeadImgManager.onChooseHeadId
 * property. Every cell listens to that property and shows its marker only when the value equals
 * its own id, so a choice lights the matching cell and hides the rest. The listener is added in
 * addListeners and dropped in removeListeners.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class HeadData
{
    public string sprieName;
    public HeadType type;
    public int id;
    public HeadData(string name,HeadType type,int id)
    {
        this.sprieName = name;
        this.type = type;
        this.id = id;
    }
}

public class CellPushHead : SampleUICell
{
    Button mBtnChoose;
    Image imgHead;
    GameObject mImgChoose;
    HeadData data;

    int myIndex ;
    void initComponents()
    {
        mBtnChoose = getComponent<Button>(0);
        imgHead = getComponent<Image>(0);
        mImgChoose = getGameobject(1);
    }

    protected override void addListeners()
    {
        base.addListeners();

        initComponents();

        addButtonListener(mBtnChoose, onBtnChooseClick);
        SingletonTemplate<HeadImgManager>.Singleton.onChooseHeadId.addListener(setChooseState);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<HeadImgManager>.Singleton.onChooseHeadId.removeListener(setChooseState);
    }

    void onBtnChooseClick()
    {
        if (data.type == HeadType.Self)
        {//选自己图片 调用打开相册
            // A Self cell with id 0 broadcasts 0 and opens the album. A Self cell with any other
            // id broadcasts -1, so only a cell whose id is -1 marks itself.
            if (myIndex == 0)
            {
                SingletonTemplate<HeadImgManager>.Singleton.onChooseHeadId.setProperty(0);//选 我的图标
                //选中图片之后，加载到按钮上
                SDKHandler.Get.OpenAlbum();
            }
            else
            {
                SingletonTemplate<HeadImgManager>.Singleton.onChooseHeadId.setProperty(-1);//因为默认是0所以
            }
        }
        else
        {
            SingletonTemplate<HeadImgManager>.Singleton.onChooseHeadId.setProperty(myIndex);
        }
    }

    void setChooseState(int index)
    {
        // This skips the toggle once onDestroy has cleared the marker reference.
        if(mImgChoose != null)
            mImgChoose.gameObject.SetActive(index == myIndex);
    }

    protected override void onShow()
    {
        base.onShow();
        if(mDatas != null && mDatas[0] is HeadData)
            data = mDatas[0] as HeadData;

        // setChooseState compares every broadcast id against this value.
        myIndex = data.id;

        switch (data.type)
        {
            case HeadType.Local://默认的特殊设置
                SingletonTemplate<Res>.Singleton.SetImageSprite(imgHead, data.sprieName);
                break;
            default:
                // Non-Local heads use the sprite name for id 0 and the manager's own head sprite
                // for id -1. Any other id leaves the image unchanged.
                if (data.id == 0) SingletonTemplate<Res>.Singleton.SetImageSprite(imgHead, data.sprieName);
                else if (data.id == -1) imgHead.sprite = SingletonTemplate<HeadImgManager>.Singleton.getSelfUrlHead();
                break;
        }
    }

    public override void onDestroy()
    {
        base.onDestroy();
        mBtnChoose = null;
        mImgChoose = null;
        imgHead = null;
        data = null;
    }
}
