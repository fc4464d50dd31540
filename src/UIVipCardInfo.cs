/*
 * Panel logic for one VIP card, identified by the card id passed to Init. Init reads the card's
 * table entry, writes the one-off reward and daily reward text, sets the button state and
 * registers the get and buy buttons. setBtnState uses the card service to choose between two
 * views. The owned view shows days left and a get or renew label; the buy view shows the price and
 * currency icon. buyCard and getAwardOrRenew each first dispatch event 70000 with a tracking code
 * chosen by card id.
 */
using UnityEngine.UI;

public class UIVipCardInfo : UIInterfaceItem
{
    private int cardId;
    private Data.Beans.t_cardBean cardBean;

    public UIVipCardInfo(UIInterface ins)
        : base(ins)
    {

    }

    public override void Init(object param)
    {
        base.Init(param);
        // param must be a boxed int; any other type makes this cast throw.
        cardId = (int)param;

        init();
        addButtonListener("btnGet", getAwardOrRenew, true);
        addButtonListener("btnBuy", buyCard, true);
    }

    private void init()
    {
        cardBean = BeanFactory.getVipCardBean(cardId);
        MoneyType buyType = (MoneyType)cardBean.t_buy_currency_type;

        setText("txtOnceAwardNum", cardBean.t_buy_currency + SingletonTemplate<PlayerInfo>.Singleton.getMoneyStringNameByType(buyType));

        MoneyType mType = (MoneyType)cardBean.t_currency_type;
        setText("txtBuyDec", string.Format("购买后连续{0}天每天获得{1}{2}", cardBean.t_day, cardBean.t_currency, SingletonTemplate<PlayerInfo>.Singleton.getMoneyStringNameByType(mType)));

        setBtnState();
    }

    public void setBtnState()
    {
        // The service returns the days remaining; any positive value counts as owning the card.
        int day = SingletonTemplate<CardService>.Singleton.getPlayerIsHaveVipCardByType(cardId);
        bool isHaveCard = day > 0;
        bool isGet = SingletonTemplate<CardService>.Singleton.getPlayerIsGetVipCardAwardByType(cardId);
        getGameobject("com_GetCompent").SetActive(isHaveCard);
        getGameobject("com_BuyCompent").SetActive(!isHaveCard);
        if (isHaveCard)
        {
            setText("txtDay", string.Format("{0}天", day));
            // The renew label appears when 1 or 2 days remain and today's reward is taken. For
            // example, day 2 with the reward taken shows renew, while day 3 shows the taken label.
            if (day <= 2 && day > 0 && SingletonTemplate<CardService>.Singleton.getPlayerIsGetVipCardAwardByType(cardId))
            {
                setText("txtGet", "续 费");
            }
            else
            {
                string str = isGet ? "<color=#585858>已领取</color>" : "<color=#0D5604>领 取</color>";
                var txt = this.getComponent<Text>("txtGet");
                txt.text = str;
                Shadow sh = txt.GetComponent<Shadow>();
                // The shadow colour uses the same RGB values as the rich-text colour tag in str,
                // so the label and its shadow match.
                UnityEngine.Color color = isGet ? new UnityEngine.Color(0x58 / 255f, 0x58 / 255f, 0x58 / 255f) : new UnityEngine.Color(0x0d / 255f, 0x56 / 255f, 0x04 / 255f);
                sh.effectColor = color;
                Tools.ImageGreyToggle(getComponent<Image>("btnGet"), isGet);
            }
        }
        else
        {
            setText("txtBuyPrice", cardBean.t_price.ToString());
            MoneyType mType = (MoneyType)cardBean.t_type;
            setImage("imgBuyType", SingletonTemplate<PlayerInfo>.Singleton.getMoneyImgNameByType(mType));
        }
    }

    private void buyCard()
    {
        codingBuyToTd();
        MoneyType buyType = (MoneyType)cardBean.t_type;
        // The check uses t_type and t_price, the same fields the buy view displays.
        if (SingletonTemplate<PlayerInfo>.Singleton.getPlayerMoneyIsEnough(buyType, cardBean.t_price))
        {
            SingletonTemplate<CardService>.Singleton.reqBuyCard(cardId);
        }
        else
        {
            SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(string.Format("{0}不足,购买贵宾卡失败!", SingletonTemplate<PlayerInfo>.Singleton.getMoneyStringNameByType(buyType)), 2f);
        }
    }

    private void getAwardOrRenew()
    {
        codingGetToTd();
        // If the reward is taken with 1 or 2 days left, a popup offers renewal, and confirming it
        // runs buyCard. If it is taken with more days left, nothing happens. Otherwise the daily
        // reward is requested.
        bool isGet = SingletonTemplate<CardService>.Singleton.getPlayerIsGetVipCardAwardByType(cardId);
        int day = SingletonTemplate<CardService>.Singleton.getPlayerIsHaveVipCardByType(cardId);
        if (isGet)
        {
            if (day <= 2 && day > 0)
            {
                string str = "贵宾卡即将到期,是否需要续费服务?";
                SingletonTemplate<PublicWindowManager>.Singleton.openPopWindow(str, buyCard, null, "确定", "取消", "提示");
            }
        }
        else
        {
            SingletonTemplate<CardService>.Singleton.reqCardInfo(cardId);
        }
    }

    /// <summary>
    /// Card ids 1 and 2 have their own tracking codes; any other id, including 3, uses the
    /// thirty-day code. codingGetToTd maps ids the same way.
    /// </summary>
    private void codingBuyToTd()
    {
        if (cardId == 1)
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, (int)BuriedPoint.SevenDay_Pay);
        else if (cardId == 2)
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, (int)BuriedPoint.FifteenDay_Pay);
        else
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, (int)BuriedPoint.ThrityDay_Pay);
    }

    private void codingGetToTd()
    {
        if (cardId == 1)
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, (int)BuriedPoint.SevenDay_Get);
        else if (cardId == 2)
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, (int)BuriedPoint.FifteenDay_Get);
        else
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(70000, (int)BuriedPoint.ThrityDay_Get);
    }
}
