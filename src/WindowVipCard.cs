/*
 * VIP card window holding three UIVipCardInfo panels for card ids 1, 2 and 3. onShow and event
 * 101066 re-run Init on all three, rebuilding their text and button state. Events 101067 and
 * 101068 carry a card id and refresh only that panel's buttons.
 */
using UnityEngine.UI;

public class WindowVipCard : BaseUIWindow
{
    private Button mBtnClose;
    private UIVipCardInfo weekCard;
    private UIVipCardInfo monthCard;
    private UIVipCardInfo QuarterCard;
    public WindowVipCard() : base()
    {
    }

    protected override void cacheComponents()
    {
        base.cacheComponents();
        UIInterface week = getComponent<UIInterface>((int)WindowVipCard_components.sevenDayInterface);
        UIInterface month = getComponent<UIInterface>((int)WindowVipCard_components.fifteenDayInterface);
        UIInterface QC = getComponent<UIInterface>((int)WindowVipCard_components.thirdDayInterface);
        mBtnClose = getComponent<Button>((int)WindowVipCard_components.btnClose);
        // Each panel wraps its own interface; the card id is assigned later, when updateWindow
        // calls Init.
        weekCard = new UIVipCardInfo(week);
        monthCard = new UIVipCardInfo(month);
        QuarterCard = new UIVipCardInfo(QC);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        weekCard = null;
        monthCard = null;
        QuarterCard = null;
        mBtnClose = null;
    }

    protected override void addListeners()
    {

        base.addListeners();
        addButtonListener(mBtnClose, onClose, true);
        SingletonTemplate<GED>.Singleton.ED.addListener(101067, updateUIface);
        SingletonTemplate<GED>.Singleton.ED.addListener(101068, updateUIface);
        SingletonTemplate<GED>.Singleton.ED.addListener(101066, updateWindow);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener(101067, updateUIface);
        SingletonTemplate<GED>.Singleton.ED.removeListener(101068, updateUIface);
        SingletonTemplate<GED>.Singleton.ED.removeListener(101066, updateWindow);
    }

    protected override void onShow()
    {
        base.onShow();
        updateWindow(null);
    }

    private void updateWindow(BaseEvent e)
    {
        // The ids 1, 2 and 3 must match the ids used by updateUIface and by the tracking codes in
        // UIVipCardInfo.
        weekCard.Init(1);
        monthCard.Init(2);
        QuarterCard.Init(3);
    }

    private void updateUIface(BaseEvent e)
    {
        if (e == null)
        {
            return;
        }
        // e.Data must be a boxed int; ids other than 1 to 3 are ignored.
        int evenID = (int)e.Data;
        switch (evenID)
        {
            case 1:
                weekCard.setBtnState();
                break;
            case 2:
                monthCard.setBtnState();
                break;
            case 3:
                QuarterCard.setBtnState();
                break;
        }

    }
}
