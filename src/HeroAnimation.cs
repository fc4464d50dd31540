using Data.Beans;
using UnityEngine;

/// <summary>
/// On hero models: plays t_action rows by id on the model's Animation and follows each row's
/// t_nextId after its t_playTime (milliseconds) unless played looping; wingPoint is where a wing is
/// attached.
/// </summary>
public class HeroAnimation : MonoBehaviour
{
    public Transform wingPoint;
    public long roleId;

    public int currentAnimId { get; private set; }

    private int mNextId;

    public void Play(int animId, float speed = 1f, bool loop = false)
    {
        t_actionBean bean = BeanFactory.getActionBean(animId);
        if (bean == null)
        {
            return;
        }
        currentAnimId = animId;
        Animation anim = GetComponentInChildren<Animation>();
        anim.CrossFadeExt(bean.t_name, bean.t_cross_during / 1000f);
        AnimationState state = anim != null ? anim[bean.t_name] : null;
        if (state != null)
        {
            state.speed = speed;
            if (loop)
            {
                state.wrapMode = WrapMode.Loop;
            }
        }
        CancelInvoke("playNext");
        mNextId = loop ? 0 : bean.t_nextId;
        if (mNextId != 0)
        {
            Invoke("playNext", bean.t_playTime / 1000f);
        }
    }

    void playNext()
    {
        Play(mNextId);
    }
}
