/// <summary>
/// 严重的显示，混乱。
/// </summary>
public class BuffChaosInput : Buff {
    public BuffChaosInput(Actor user, Data.Beans.t_buffBean bean) : base(user, bean) {

    }

    public override void onEnter() {
        base.onEnter();
        chaosInput();
    }

    private void chaosInput() {
        mActor.isBeChaos = true;
    }

    /// <summary>
    /// The chaos flag is cleared here, not in onLevel, so it resets only when the buff ends through
    /// RemoveBuff.
    /// </summary>
    public override void RemoveBuff() {
        base.RemoveBuff();
        mActor.isBeChaos = false;
    }
}
