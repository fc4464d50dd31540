/*
 * Per-actor buff registry. A dictionary finds buffs by id, a parallel list drives the per-frame
 * updates, and buffCount tracks the list's size. AddBuff refreshes or re-enters a known id, or
 * builds a new buff through TemplateFactory. RemoveBuff ends a buff and drops it from both
 * collections. throughType is state that the through buffs write, with -1 meaning none.
 */
using System.Collections.Generic;

/// <summary>
/// 每个角色添加去掉buff的管理器
/// </summary>
public class BuffManager {
    private Dictionary<int, Buff> buffs = new Dictionary<int, Buff>();
    private List<Buff> mBuffs = new List<Buff>();
    private int buffCount;
    public Actor mActor;
    public int throughType { get; private set; }

    public BuffManager(Actor actor) {
        mActor = actor;
        throughType = -1;
    }

    public void AddBuff(int buffId) {

        Buff buff = null;
        if (buffs.TryGetValue(buffId, out buff)) {
            // A known id that is still running only gets its end time pushed back; one that has
            // already left is entered again.
            if (buff.isUse) {
                buff.resetBuff();
            } else {
                buff.onEnter();
            }
            return;
        }

        buff = TemplateFactory.CreateBuff(buffId, this.mActor);
        if (buff == null) {
            return;
        }
        buffs.Add(buffId, buff);
        mBuffs.Add(buff);
        buffCount = mBuffs.Count;
        buff.onEnter();
    }

    public void RemoveBuff(int buffId) {
        Buff buff = null;
        if (buffs.TryGetValue(buffId, out buff)) {
            buff.RemoveBuff();
            RemoveBuffCallback(buff);
        } else {
            Logger.err("未找到[" + buffId + "]的buff,移除失败");
            return;
        }
    }

    private void RemoveBuffCallback(Buff buff) {
        buffs.Remove(buff.buffId);
        mBuffs.Remove(buff);
        buffCount = mBuffs.Count;
        buff = null;
    }

    public void Update() {
        for (int i = 0; i < buffCount; i++) {
            mBuffs[i].Update();
        }
    }

    public void Clear() {
        foreach (Buff b in mBuffs) {
            b.RemoveBuff();
        }
        buffs.Clear();
        mBuffs.Clear();
        buffCount = 0;
    }

    public bool IsExist(int buffId) {
        return buffs.ContainsKey(buffId);
    }

    public Buff getBuff(int buffId) {
        // Throws KeyNotFoundException for an absent id, so check IsExist first.
        return buffs[buffId];
    }

    public void SetBuffThroughType(int type) {
        throughType = type;
    }
}
