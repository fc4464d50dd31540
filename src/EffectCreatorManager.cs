/*
 * Singleton that instantiates effects by resource id through Res and places them in one of three
 * ways. An effect can go at a fixed world point under a shared root and be registered with the
 * map's search as an EffectBase, be attached to a target at its origin, or simply be activated.
 * Each path returns null or does nothing when instantiation gives null.
 */
using Data.Beans;
using UnityEngine;

public class EffectCreatorManager : SingletonBehaviourTemp<EffectCreatorManager> {
    private Transform effectRoot;

    protected override void Init() {
        // Reuses the root if it already exists, so it is created only once.
        if (effectRoot) {
            return;
        }
        effectRoot = new GameObject("effectRoot").transform;
        effectRoot.position = Vector3.zero;
    }

    public void CreateSingleFixedEffect(long effectId, int resId, Vector3 pos) {
        GameObject effectObj = Res.Singleton.InstantiateEffcet(resId);
        if (effectObj == null) {
            return;
        }
        Transform effectTransform = effectObj.transform;
        effectTransform.position = pos;
        effectTransform.SetParent(effectRoot);

        AddObjectToMap(effectId, effectObj);
    }

    private void AddObjectToMap(long id, GameObject go) {
        EffectBase single = new EffectBase(0, ActorType.Normal, ActorCamp.CampOther, id);
        single.ChangeShowObj(go);
        MapManager.Singleton.AddObjectToMapSearch(single);
    }

    public GameObject CreateEffectToTarget(int resId, Transform target) {

        GameObject effectObj = Res.Singleton.InstantiateEffcet(resId);
        if (effectObj == null) {
            return null;
        }
        Transform effectTransform = effectObj.transform;
        // SetParent keeps the world pose, so the local transform is zeroed afterwards to sit
        // exactly on the target.
        effectTransform.SetParent(target);

        effectTransform.localEulerAngles = Vector3.zero;
        effectTransform.localPosition = Vector3.zero;
        effectTransform.localScale = Vector3.one;
        return effectObj;
    }

    public GameObject CreateEffect(int resId) {
        GameObject obj = Res.Singleton.InstantiateEffcet(resId);
        if (obj == null) {
            return null;
        }
        if (!obj.activeSelf) {
            obj.gameObject.SetActive(true);
        }
        return obj;
    }
}
