/*
 * Base for timed effects on one actor. It keeps the buff's config row, its owner and its type, and
 * gives subclasses enter, per-frame update and leave hooks. onEnter marks the buff in use, sets
 * its end time and attaches the configured effect. RemoveBuff runs any remove callback and then
 * onLevel, which clears the in-use flag and destroys that effect.
 */
using Data.Beans;
using UnityEngine;
using System;

public class Buff {

    protected t_buffBean mBean;

    protected float totalTime;

    public int buffId { get; private set; }

    protected Actor mActor;

    protected Action<Buff> removeCallback;

    // 标示buff类型
    protected BuffType buffType;

    // 保存的参数
    protected object mParam;
    public bool isUse;

    protected GameObject effect;

    public Buff(Actor user, t_buffBean bean) {
        mBean = bean;
        mActor = user;
        buffType = (BuffType)bean.t_buff_type_code;
        buffId = bean.t_id;
    }

    public void setParm(object obj) {
        mParam = obj;
    }

    public virtual void onEnter() {
        isUse = true;
        // t_buff_time is in milliseconds; for example, 3000 entered at Time.time 10 gives a
        // totalTime of 13.
        totalTime = mBean.t_buff_time / 1000f + Time.time;
        playBuffEffect();
    }

    public void resetBuff() {
        totalTime = mBean.t_buff_time / 1000f + Time.time;
    }

    public virtual void Update() {

    }

    public virtual void RemoveBuff() {
        if (removeCallback != null) {
            removeCallback(this);
        }
        onLevel();
    }

    public virtual void onLevel() {
        isUse = false;
        destroyBuffEffect();
    }


    public BuffType getBuffType() {
        return buffType;
    }

    public virtual void creatObj() {

    }

    protected virtual void playBuffEffect() {
        int resId = mBean.t_buff_effectId;
        // An effect id of 0 means the buff shows no effect.
        if (resId == 0) {
            return;
        }
        effect = EffectCreatorManager.Singleton.CreateEffectToTarget(resId, mActor.TransformExt);
    }

    protected virtual void destroyBuffEffect() {
        if (!effect) {
            return;
        }
        Res.Singleton.destroy(effect, true);
    }
}
