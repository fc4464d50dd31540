using System.Linq;
using Xunit;

[Collection("engine")]
public class BoxTests
{
    static ServerStandIn.Role Role(GameSession g) { return g.Server.Store.All.Single(a => a.Role != null).Role; }

    /// <summary>Sets the role's diamonds on the server; selling one energy stone brings the totals to the client.</summary>
    static void SetDiamonds(GameSession g, long diamond)
    {
        lock (g.Server.Store) { Role(g).Diamond = diamond; }
        var bag = SingletonTemplate<BagService>.Singleton;
        // Single needs exactly one stack of model 1002 in the client bag, or it throws.
        bag.reqSellItem(bag.mDicBagList.Values.Single(i => i.modelId == 1002).id, 1);
        // Returns only once the client's diamond count equals the value set on the server.
        g.RunUntil(() => SingletonTemplate<PlayerInfo>.Singleton.diamond == diamond, "the diamonds");
    }

    [Fact]
    public void CdKeyThenStartAndOpenATimeBox()
    {
        using (var g = new GameSession())
        {
            g.EnterMainScreen("opener");
            g.Click("WindowMainScrene/btn_gift");
            g.Type("WindowCDKey/input_code", "nope");
            g.Click("WindowCDKey/btn_ok");
            // An unknown code shows the invalid result, and the same window then takes another
            // code.
            g.RunUntil(() => g.Screen().Contains("txt_result \"兑换码无效\""), "the failure");
            g.Type("WindowCDKey/input_code", "PAOPAO2026");
            g.Click("WindowCDKey/btn_ok");
            g.RunUntil(() => g.Screen().Contains("txt_result \"兑换成功\""), "the success");
            // The code gives 200 gold, which the money bar shows.
            Assert.Contains("txt_count1 \"200\"", g.Screen());
            g.Click("WindowCDKey/btn_close");

            // Ten diamonds is exactly the opening price the popup asks for below.
            SetDiamonds(g, 10);
            g.Click("WindowMainScrene/btn_box");
            g.RunUntil(() => g.Screen().Contains("WindowTimeBox"), "the time boxes");
            Assert.Contains("txt_uiName \"宝 箱\"", g.Screen());
            Assert.Contains("txt_unlockLevel \"3级解锁\"", g.Screen());
            g.Click("WindowTimeBox/ins_BottomContent/com_heroList/content/cel_box(Clone)/btn_box");
            g.RunUntil(() => g.Screen().Contains("txtName \"木质宝箱\""), "the started box");
            Assert.Contains("txt_count \"1\"", g.Screen());
            g.Click("WindowTimeBox/ins_BottomContent/com_heroList/content/cel_box(Clone)/btn_box");
            // With the only open slot taken, a second start is refused and the server still holds
            // a single timed box.
            g.RunUntil(() => g.Screen().Contains("textNormalContent \"没有空的宝箱位置\""), "the no-slot tip");
            Assert.Single(Role(g).TimeBoxes);

            g.Click("WindowTimeBox/ins_item1/obj_state1/btnOpen");
            Assert.Contains("开启需要消耗10钻石", g.Screen());
            g.Click("WindowPopup/btnRight");
            g.RunUntil(() => g.Screen().Contains("WindowBoxReward") && UnityEngine.UIDriver.Find("WindowBoxReward/btn_sure") != null, "the reward");
            g.Run(0.5f);
            Assert.Contains("txt_name \"传家宝\"", g.Screen());
            Assert.Contains("txt_count2 \"0\"", g.Screen());
            g.Click("WindowBoxReward/btn_sure");
            // Closing the reward returns the first slot to its empty state, and the reward item
            // 1003 is in the bag.
            Assert.NotNull(UnityEngine.UIDriver.Find("WindowTimeBox/ins_item1/obj_state0"));
            Assert.Equal(1, SingletonTemplate<BagService>.Singleton.getItemNum(1003));
        }
    }

    [Fact]
    public void BoxesOpenFreeOnlyWhenReadyCodesOnceAndSlotsByLevel()
    {
        using (var g = new GameSession())
        {
            g.EnterMainScreen("opener");
            var p = Role(g);
            var player = SingletonTemplate<PlayerService>.Singleton;
            player.reqCDKey("PAOPAO2026");
            // The repeat in lower case adds nothing: 200 gold means only one redemption counted.
            player.reqCDKey("paopao2026");
            g.Run(0.5f);
            Assert.Equal(200, p.Gold);

            var boxes = SingletonTemplate<BoxService>.Singleton;
            boxes.reqStartOpen(1);
            g.RunUntil(() => SingletonTemplate<TimeBoxData>.Singleton.GetTimeBoxOpenUnit(0).boxId == 1, "the started box");
            boxes.reqOpenBox(1, false);   // not ready, not paid
            g.Run(0.5f);
            Assert.Single(p.TimeBoxes);
            // A ready value of 0 for box 1 lets the free open go through, and no diamonds are
            // taken.
            lock (g.Server.Store) { p.BoxReady[1] = 0; }
            boxes.reqOpenBox(1, false);
            g.RunUntil(() => SingletonTemplate<TimeBoxData>.Singleton.GetTimeBoxOpenUnit(0).boxId == 0, "the opened box");
            Assert.Equal(0, p.Diamond);

            // Level 3 has two slots (t_user_level.t_boxHole): event 101028 unlocks the second.
            Assert.Equal(0, SingletonTemplate<TimeBoxData>.Singleton.GetTimeBoxOpenUnit(1).unlockState);
            lock (g.Server.Store) { p.Level = 3; }
            // Level is raised both in the store and on the client; the client call turns the
            // second slot's unlockState from 0 to 1.
            SingletonTemplate<PlayerInfo>.Singleton.setPlayerLevel(3);
            Assert.Equal(1, SingletonTemplate<TimeBoxData>.Singleton.GetTimeBoxOpenUnit(1).unlockState);
            boxes.reqStartOpen(1);
            // The new start moves the last box out of Boxes into a slot, leaving one timed box.
            g.Run(0.5f);
            Assert.Empty(p.Boxes);
            Assert.Single(p.TimeBoxes);
        }
    }
}
