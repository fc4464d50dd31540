/*
 * Tests engine-independent rules by recording every callback into a list and comparing the whole
 * sequence, so each expected array fixes an order as well as a content. The rules covered are
 * XProperty notification with PropertyBingderMgr bindings, a StateMatchine change requested from
 * inside onEnter, typed reads from a Hashtable parsed from JSON, and EventDispatcher delivery when
 * a listener removes itself mid-dispatch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CoreRuleTests
{
    [Fact]
    public void PropertyTellsListenersOnEverySetUntilRemovedOrUnbound()
    {
        var p = new XProperty<int>(5);
        var got = new List<string>();
        Action<int> direct = v => got.Add("d" + v);
        var binder = new PropertyBingderMgr();
        p.addListener(direct);
        // Bound with true, the listener is called at once with the current value 5, which is where
        // the first "b5" in the expected list comes from.
        binder.bindProperty(p, v => got.Add("b" + v), true);
        binder.bindProperty(p, v => got.Add("n" + v), false);
        // Setting the same value 5 still notifies every listener, in the order they were added:
        // the direct one, then the two bound ones.
        p.setProperty(5);
        p.removeListener(direct);
        binder.unbindProperties();
        // By now the direct listener is removed and both bindings are dropped, so 6 reaches
        // nobody, but the stored value still changes.
        p.setProperty(6);
        Assert.Equal(new[] { "b5", "d5", "b5", "n5" }, got);
        Assert.Equal(6, p.getProperty());
    }

    /// <summary>
    /// Logs each state callback with its id (and onLeave's target id) so the order of preload,
    /// enter, update and leave can be compared; the enter hook lets a test act from inside onEnter.
    /// </summary>
    class Rec : State<object>
    {
        public int id; public List<string> log; public Action enter = () => { };
        public override IEnumerator AsyncPreload(Action callback) { yield break; }
        public override void SyncPreload() { log.Add("sync" + id); }
        public override void onEnter(object obj) { log.Add("enter" + id + obj); enter(); }
        public override void onUpdate() { log.Add("update" + id); }
        public override void onFixedUpdate() { }
        public override void onLateUpdate() { }
        public override void onLeave(int stateID) { log.Add("leave" + id + ">" + stateID); }
        public override int getStateId() { return id; }
    }

    [Fact]
    public void ChangeFromInsideOnEnterRunsAfterItAndTheLatestWins()
    {
        var log = new List<string>();
        var sm = new StateMatchine<object>(null);
        for (int i = 2; i <= 3; i++) sm.registerState(i, new Rec { id = i, log = log });
        var first = new Rec { id = 1, log = log };
        // Both changes are requested while state 1 is still entering; the expected log shows
        // neither runs before onEnter returns, and only the last request (3, "y") is carried out.
        first.enter = () => { sm.changeState(2, "x"); sm.changeState(3, "y"); log.Add("back"); };
        sm.registerState(1, first);
        sm.changeState(1, "a");
        sm.update();
        // Trace: sync1 and enter1a come from changeState(1); "back" shows onEnter finished first;
        // then leave1>3, sync3 and enter3y follow, and state 2 never appears; the update then
        // reaches state 3.
        Assert.Equal(new[] { "sync1", "enter1a", "back", "leave1>3", "sync3", "enter3y", "update3" }, log);
        Assert.Equal(3, sm.getCurrentState());
    }

    [Fact]
    public void HashReadsConvertJsonValues()
    {
        // Covers an int, an enum read from a number, an int array, a nested object read as a
        // Vector2 with y absent (expected as 0), and a JSON null read back as an empty string.
        Hashtable h = "{\"n\":7,\"type\":2,\"list\":[1,2],\"z\":null,\"v\":{\"x\":1.5}}".ToHashtable();
        Assert.Equal(7, h.HashToInt("n"));
        Assert.Equal(DecorateType.Decorate, h.HashToValue<DecorateType>("type"));
        Assert.Equal(new[] { 1, 2 }, h.HashArrayListToIntArr("list"));
        Assert.Equal(new Vector2(1.5f, 0), h.HashToVec2("v"));
        Assert.Equal(string.Empty, h.HashToString("z"));
    }

    [Fact]
    public void DispatchReachesListenersOfItsIdAndRemovalDuringDispatchTakesEffectNextTime()
    {
        var ed = new EventDispatcher();
        var got = new List<string>();
        Action<BaseEvent> once = null;
        // Removes itself from inside its own call, so it must see only the first dispatch.
        once = e => { got.Add("once" + e.EventId + e.Data); ed.removeListener(1, once); };
        ed.addListener(1, once);
        ed.addListener(1, e => got.Add("all" + e.EventId + e.Data));
        ed.addListener(2, e => got.Add("other"));
        // Removing from an id where the listener was never added is expected to change nothing.
        ed.removeListener(3, once);
        ed.dispatchEvent(1, "a");
        ed.dispatchEvent(1, "b");
        ed.dispatchEvent(3, "c");
        // Trace: dispatch "a" reaches both id 1 listeners in add order, "b" reaches only the
        // remaining one, and ids 3 and 2 produce nothing.
        Assert.Equal(new[] { "once1a", "all1a", "all1b" }, got);
    }
}
