/*
 * Starts a coin purchase in two steps. reqBuyCoin asks the server for an order. On a successful
 * reply, resBuyCoinInfo logs the charge with TalkingDataMrg and passes coin id, order id and price
 * to QuickManager to begin payment. A failed reply only shows a tip. The other requests report a
 * cancelled order or a payment result by order id.
 */
using Message;

public class RechargeService : BaseService<RechargeService>
{
    public override void initService()
    {
        base.initService();
        removeMsgReceiver<ResBuyCoinInfo>(resBuyCoinInfo);
        addMsgReceiver<ResBuyCoinInfo>(resBuyCoinInfo);
    }

    #region sent

    public void reqBuyCoin(int id)
    {
        ReqBuyCoin req = new ReqBuyCoin() {coinId = id };
        sendMessage(req);
    }

    #endregion

    #region receive

    private void resBuyCoinInfo(RMessage msg)
    {
        ResBuyCoinInfo resInfo = msg.deserialize<ResBuyCoinInfo>();
        if (resInfo.isOk)
        {
            // The analytics record is made before the payment call, using the same order id, coin
            // id and price.
            TalkingDataMrg.Singleton.OnChargeRequest(resInfo.orderId,resInfo.coinId,resInfo.price, AppConst.GetPayPlatform());
            SingletonBehaviour<QuickManager>.Singleton.reqPay(resInfo.coinId, resInfo.orderId, resInfo.price);
        }
        else
        {
            // No payment starts on this branch.
            PublicWindowManager.Singleton.openTipWindow("请求充值失败,请稍后再试", 2f);
        }
    }
	#endregion

    public void reqCancellBuyCoin(string orderId)
    {
        ReqCancellBuyCoin msg = new ReqCancellBuyCoin(){orderId = orderId};
        sendMessage(msg);
    }

    public void reqQuickRechargeState(string orderId, string cpOrderId, bool isSuc)
    {
        ReqQuickRechargeState msg = new ReqQuickRechargeState() {orderId = orderId,cpOrderId = cpOrderId,isSuc = isSuc};
        sendMessage(msg);
    }
}
