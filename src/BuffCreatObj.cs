/*
 * A buff whose enter and remove just defer to Buff. When called, loadAsset instantiates the model
 * named by the resources row that buff_param1 points to, and keeps it in obj.
 */
using Data.Beans;
using UnityEngine;

public class BuffCreatObj : Buff {

    GameObject obj;
    public BuffCreatObj(Actor user, t_buffBean bean) : base(user, bean) {

    }
    public override void onEnter() {
        base.onEnter();
    }

    public override void RemoveBuff() {
        base.RemoveBuff();
    }

    private void loadAsset() {
        int resId = mBean.buff_param1;
        t_resourcesBean res = BeanFactory.getResourcesBean(resId);
        string assetName = res.t_name;
        obj = Res.Singleton.InstantiateModel(assetName, null, null);
    }
}
