/*
 * Shows short-lived HUD icons that follow world targets, for three kinds of 'max reached' notice.
 * Add clones a hidden template into the HUD panel and wraps the clone and its target in a
 * TipsData. FixedUpdate then moves each icon to its target's screen point. An entry leaves the
 * list, and its icon is destroyed, when its TweenImageColor finishes or when its icon or target is
 * gone.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class BattleMaxTips : SingletonBehaviourTemp<BattleMaxTips> {

    public enum Type {
        MoveMax,
        PopoPowerMax,
        PopoCountMax
    }

    /// <summary>
    /// Mirrors tipsList.Count after each Add and Remove, and bounds the FixedUpdate loop.
    /// </summary>
    int tipsCount = 0;

    GameObject obj_tips;

    public class TipsData {
        public Transform target;
        public RectTransform tips;

        public TipsData(Type type, Transform target, RectTransform tips) {
            this.target = target;
            this.tips = tips;

            // A type outside the three cases leaves the image name empty.
            string bgName = string.Empty;
            switch (type) {
                case Type.MoveMax:
                bgName = "zd_ydsd";
                break;
                case Type.PopoCountMax:
                bgName = "zd_ppsl";
                break;
                case Type.PopoPowerMax:
                bgName = "zd_ppwl";
                break;
            }

            UIInterface ui = tips.GetComponent<UIInterface>();
            ui.setImage("img_tips", bgName);

            TweenImageColor tween = tips.GetComponent<TweenImageColor>();
            // For a tip whose target stays alive, the end of this tween is what removes it, so the
            // tween's duration sets how long the icon shows.
            tween.OnComplete(() => {
                SingletonBehaviourTemp<BattleMaxTips>.Singleton.Remove(this);
            });
        }

        /// <summary>
        /// 每帧更新图标
        /// </summary>
        public void Update() {
            // If the tip object or its target is destroyed elsewhere, its entry is dropped.
            if (tips == null || target == null) {
                SingletonBehaviourTemp<BattleMaxTips>.Singleton.Remove(this);
                return;
            }
            tips.anchoredPosition = WindowManager.worldToScreenPoint(target.position);
        }

    }

    List<TipsData> tipsList = new List<TipsData>();

    public void Add(Type type, Transform target) {
        if (obj_tips == null) {
            obj_tips = Res.Singleton.InstantiateModel("battleMaxTips");
            // The template stays inactive; only its clones are shown.
            obj_tips.gameObject.SetActive(false);
        }
        TipsData data = new TipsData(type, target, InsTips());
        tipsList.Add(data);
        tipsCount = tipsList.Count;
    }

    RectTransform InsTips() {
        GameObject go = Instantiate(obj_tips);
        go.SetActive(true);
        RectTransform rect = go.GetComponent<RectTransform>();
        rect.SetParent(WindowManager.Singleton.getPanel(UILayer.HUD));
        // Local scale, position and rotation are reset after parenting, so each clone starts at
        // the panel origin before FixedUpdate positions it.
        rect.localScale = Vector3.one;
        rect.localPosition = Vector3.zero;
        rect.localEulerAngles = Vector3.zero;
        return rect;
    }

    public void Remove(TipsData tips) {
        tipsList.Remove(tips);
        tipsCount = tipsList.Count;
        Res.Singleton.destroy(tips.tips.gameObject, true);
    }

    void FixedUpdate() {
        if (tipsCount == 0) {
            return;
        }
        for (int i = 0; i < tipsCount; i++) {
            TipsData tips = tipsList[i];
            tips.Update();
        }
    }

}
