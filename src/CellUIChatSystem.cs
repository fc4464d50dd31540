/*
 * A chat row for system messages: onShow takes the text from the first data item and shows it
 * beside a fixed system icon sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using Message;

public class CellUIChatSystem : SampleUICell
{
    private Text mTxtContent;
    private Image mImgHead;
    private string content;
    public CellUIChatSystem()
        : base()
    { }

    protected override void addListeners()
    {
        base.addListeners();
        initCompent();
    }

    private void initCompent()
    {
        mTxtContent = getComponent<Text>((int)CellUIChatSystem_components.content);
        mImgHead = getComponent<Image>((int)CellUIChatSystem_components.imgIcon);
    }

    protected override void onShow()
    {
        base.onShow();
        // If the first item is not a string, the text from the previous show is reused.
        if (mDatas != null && mDatas[0] is string)
        {
            content = mDatas[0].ToString();
        }
        setText(mTxtContent, content);
        SingletonTemplate<Res>.Singleton.SetImageSprite(mImgHead,"atlas_chat;tb-tx_xt");
    }

    public override void onDestroy()
    {
        base.onDestroy();
        mTxtContent = null;
        mImgHead = null;
    }

}
