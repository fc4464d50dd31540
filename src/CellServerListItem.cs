/*
 * Server-list row cell that shows one server's state icon and name, and selects that server on
 * click. When shown, it stores the first entry of mDatas as its Hashtable and draws it. A click
 * either shows a maintenance tip or hands the row's data to the login service display and closes
 * the server list. addListeners resolves the child components before wiring the click, so the
 * button reference exists by then.
 */
using System.Collections;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CellServerListItem : SampleUICell
{
    Image mImgState;
    Text mTxtName;
    Button mBtnCell;
    public Hashtable data;
    protected override void onShow()
    {
        base.onShow();
        if (mDatas == null)
        {
            return;
        }
        // Only the first element of mDatas is read; any further entries are ignored.
        InitItem(mDatas[0] as Hashtable);
    }

    protected override void addListeners()
    {
        base.addListeners();
        initComponents();

        addButtonListener(mBtnCell, OnBtnCellClick);
    }

    void OnBtnCellClick()
    {
        // serviceState 0 blocks selection with a two-argument tip, and the window stays open.
        if (data.HashToInt("serviceState") == 0)
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow("该服务器正在维护", 2);
            return;
        }
        SingletonTemplate<ServiceListManager>.Singleton.LoginShowService.setProperty(data);
		SingletonTemplate<WindowManager>.Singleton.close("WindowServerList");
    }

    protected override void removeListeners()
    {
        base.removeListeners();
    }

    void InitItem(Hashtable hash)
    {
        data = hash;
        var state = hash.HashToInt("serviceState");
        SingletonTemplate<Res>.Singleton.SetImageSprite(mImgState, SingletonTemplate<ServiceListManager>.Singleton.getServiceStateImgName(state));
        setText(mTxtName, hash.HashToString("name"));
    }


    void initComponents()
    {
        // Child components are fetched by index, so the prefab must keep image, text and button at
        // positions 0, 1 and 2.
        mImgState = getComponent<Image>(0);
        mTxtName = getComponent<Text>(1);
        mBtnCell = getComponent<Button>(2);
    }
    public override void onDestroy()
    {
        base.onDestroy();

        mImgState = null;
        mTxtName = null;
        mBtnCell = null;
    }

}
