/*
 * Health and mana bar that follows an actor on screen. Init takes the actor, places the bar under
 * the HUD panel, sets both images to horizontal fill and subscribes to HP and MP changes. Update
 * keeps the bar on the screen point of the actor's mount point each frame, and OnDestroy removes
 * the same listeners.
 */
using System;
using Data;
using UnityEngine;
using UnityEngine.UI;

public class battleHpBar : BaseBehaviour
{
	private Image mImgHP;
	private Image mImgMp;
	private Text mTxtName;
	private Actor mActor;
	private Transform mTrans;
	private RectTransform mRectTrans;

	public void Init(Actor actor)
	{
		mActor = actor;

		// A null actor stops here, before any component or listener is set up, and Update then
		// returns early on every frame.
		if (mActor == null)
		{
			Logger.err("玩家为空,血条生成失败~");
			return;
		}

		mRectTrans = getComponent<RectTransform>();
		mTrans = mActor.getMountPoint();
		mRectTrans.anchoredPosition = WindowManager.worldToScreenPoint(mTrans.position, null);

		mImgHP = getComponent<Image>(0);
		mImgMp = getComponent<Image>(1);
		mTxtName = getComponent<Text>(2);

		setImgType(mImgHP);
		setImgType(mImgMp);
		setText(mTxtName, mActor.getName);
		transform.SetParent(SingletonTemplate<WindowManager>.Singleton.getPanel(UILayer.HUD));
		transform.localScale = Vector3.one;
		transform.localPosition = Vector3.zero;
		AddListeners();

		// The HP sprite depends on the actor's camp. The current values are pushed through the
		// handlers so the bar is correct before the first change event.
		setImage(mImgHP, SingletonTemplate<MapPlayerCampTools>.Singleton.GetCampHpUIName(mActor.getActorId()));
		onChangeValueHp(mActor.getProperty(ActorPropertyType.HP));
		onChangeValueMp(mActor.getProperty(ActorPropertyType.MP));
	}

	private void setImgType(Image img)
	{
		img.type = Image.Type.Filled;
		img.fillMethod = Image.FillMethod.Horizontal;
		img.fillAmount = 1;
	}

	public override void Update()
	{
		if (mActor == null)
		{
			return;
		}

		mRectTrans.anchoredPosition = WindowManager.worldToScreenPoint(mTrans.position, null);
	}

	protected override void OnDestroy()
	{
		if (mActor != null)
		{
			mActor.mPropertyManager.RemoveListeners(ActorPropertyType.HP, onChangeValueHp);
			mActor.mPropertyManager.RemoveListeners(ActorPropertyType.MP, onChangeValueMp);
		}
		mImgHP = null;
		mImgMp = null;
		mTxtName = null;
		mActor = null;
		mTrans = null;
		mRectTrans = null;
		base.OnDestroy();
	}

	private void AddListeners()
	{
		mActor.mPropertyManager.AddListeners(ActorPropertyType.HP, onChangeValueHp);
		mActor.mPropertyManager.AddListeners(ActorPropertyType.MP, onChangeValueMp);
	}

	private void onChangeValueHp(long v)
	{
		long maxHp = mActor.getProperty(ActorPropertyType.MaxHP);
		// Fill is current over maximum: 300 of 1200 HP fills a quarter. The whole bar hides when
		// HP reaches 0 and shows again on any non-zero value.
		float value = v / (float)maxHp;
		mImgHP.fillAmount = value;
		gameObject.SetActive(v != 0);
	}

	private void onChangeValueMp(long v)
	{
		long maxhp = mActor.getProperty(ActorPropertyType.MaxMP);
		// Same fill rule as HP, using MP over MaxMP, but the bar is never hidden here.
		float value = v / (float)maxhp;
		mImgMp.fillAmount = value;
	}
}
