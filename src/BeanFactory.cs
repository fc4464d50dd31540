/*
 * Static lookup helpers over the tables held by GameDataManager.Instance. Each getter reads one
 * container's id map or list and returns the matching row. On a miss most getters log and return
 * null, but getGlobalBean returns a fresh default bean, getLanguageContent returns an empty
 * string, getSwitch returns false, and getChallengeBean returns null without logging. Two-part
 * lookups pack their inputs into one int key as id * 100 + level. List helpers scan a container's
 * list in order and copy the matches into a new collection, and getArrributeInfo turns one
 * attribute row into display strings.
 */
using UnityEngine;
using Data.Containers;
using Data.Beans;
using System.Collections.Generic;

public class BeanFactory
{
	/// <summary>
	/// The class holds no state and every other member is static, so creating an instance adds
	/// nothing to the lookups.
	/// </summary>
	public BeanFactory ()
	{
	}

	public static void loadAll()
	{
		// Forwards to the singleton's loadAll; all getters below read containers of that same
		// GameDataManager.Instance.
		GameDataManager.Instance.loadAll ();
	}

	public static GameDataManager GetBeanDataManager()
	{
		// Returns the same singleton the getters use, for callers that need a container this class
		// has no helper for.
		return GameDataManager.Instance;
	}

	/// <summary>
	/// A missing id logs and returns an empty string, while a row whose content is empty returns a
	/// single space, so callers can tell the two cases apart. Any two-character backslash-n
	/// sequence in the stored text becomes a real newline.
	/// </summary>
	public static string getLanguageContent(int id, params object[] canshu)
	{
		LanguageBean bean = null;
		GameDataManager.Instance.LanguageContainer.getMap ().TryGetValue (id, out bean);
		if (bean == null) {
			Logger.ExcelErr ("找不到语言包数据: [" + id + "]");
			return string.Empty;
		}
		if (bean.content.isNullOrEmpty ()) {
			return " ";
		}
		// Formatting runs only when arguments are passed, so text used without arguments keeps its
		// braces as written. With arguments, content "Lv {0}" and canshu 5 gives "Lv 5", and a
		// malformed brace makes string.Format throw FormatException.
		if (canshu != null && canshu.Length > 0) {
			return string.Format (bean.content.Replace ("\\n", "\n"), canshu);
		}
		return bean.content.Replace ("\\n", "\n");
	}

	public static t_globalBean getGlobalBean (int id)
	{
		t_globalBean bean = null;
		GameDataManager.Instance.t_globalContainer.getMap ().TryGetValue (id, out bean);
		if (bean == null) 
		{
			Logger.ExcelErr ("找不到全局数据: [" + id + "]");
			// The default bean is not added to the map, so every later miss for this id logs again
			// and builds another new object; callers never receive null here.
			bean = new t_globalBean ();
		}
		return bean;
	}
	
	/// <summary>
	/// Scans the whole action list and keeps rows whose t_owner equals templateId, in list order;
	/// no match gives an empty array, not null.
	/// </summary>
	public static t_actionBean[] getActionBeanGroupByTemplateId(int templateId)
	{
		List<t_actionBean> beanList = new List<t_actionBean>();
		List<t_actionBean> lista = GameDataManager.Instance.t_actionContainer.getList ();
		foreach (t_actionBean bean in lista ) {
			if (bean.t_owner == templateId) {
				beanList.Add( bean );
			}
		}
		return beanList.ToArray();
	}

	/// <summary>
	/// This getter and those through getItemBean, plus getPlayerBean, log misses with
	/// Logger.ExcelErr and then return null, so callers must null-check the result.
	/// </summary>
	public static t_actionBean getActionBean (int id)
	{
		t_actionBean bean = null;
		GameDataManager.Instance.t_actionContainer.getMap ().TryGetValue (id, out bean);
		if (bean == null) {
			Logger.ExcelErr ("找不到动作模板数据: [" + id + "]");
		}
		return bean;
	}
	
	public static t_equipBean getEquipBean (int id)
	{
		t_equipBean bean = null;
		GameDataManager.Instance.t_equipContainer.getMap ().TryGetValue (id, out bean);
		if (bean == null) {
			Logger.ExcelErr ("t_equip表, 找不到装备数据, id: [" + id + "]");
		}
		return bean;
	}

	public static t_heroBean getHeroBean (int id)
	{
		t_heroBean bean = null;
		GameDataManager.Instance.t_heroContainer.getMap ().TryGetValue (id, out bean);
		if (bean == null) {
			Logger.ExcelErr ("找不到英雄数据数据: [" + id + "]");
		}
		return bean;
	}

	public static t_head_portraitBean getHeadBean(int id)
	{
		t_head_portraitBean bean = null;
		GameDataManager.Instance.t_head_portraitContainer.getMap ().TryGetValue (id, out bean);
		if (bean == null) {
			Logger.ExcelErr("找不到头像数据: [" + id + "]");
		}
		return bean;
	}

	public static t_skinBean getSkinBean(int id)
	{
		t_skinBean bean = null;
		GameDataManager.Instance.t_skinContainer.getMap ().TryGetValue (id, out bean);
		if (bean == null) {
			Logger.ExcelErr("找不到换装表数据: [" + id + "]");
		}
		return bean;
	}

	public static t_itemBean getItemBean (int id)
	{
		t_itemBean bean = null;
		GameDataManager.Instance.t_itemContainer.getMap ().TryGetValue (id, out bean);
		if (bean == null) {
			Logger.ExcelErr ("找不到道具模板数据: [" + id + "]");
		}
		return bean;
	}

	public static t_mapBean getMapBean(int id)
	{
		t_mapBean bean = null;
		// A row is returned only when TryGetValue finds the key; otherwise the method logs with
		// Logger.err and returns null. Most later map getters follow this same pattern.
		if (GameDataManager.Instance.t_mapContainer.getMap().TryGetValue(id, out bean))
		{
			return bean;

		}

		Logger.err("找不到对应的map:" + id);

		return null;
	}

	public static t_mapObsBean getMapObsBean(int id)
	{
		t_mapObsBean bean = null;
		if (GameDataManager.Instance.t_mapObsContainer.getMap().TryGetValue(id, out bean))
		{
			return bean;
			
		}
		
		Logger.err("找不到对应的地图障碍物:" + id);
		
		return null;
	}

	public static t_resourcesBean getResourcesBean(int id)
	{
		t_resourcesBean bean = null;
		if (GameDataManager.Instance.t_resourcesContainer.getMap().TryGetValue(id, out bean))
		{
			return bean;
			
		}
		
		Logger.err("找不到对应的资源配置:" + id);
		
		return null;
	}

	/// <summary>
	/// Reads the same hero container with the same id as getHeroBean and differs only in the logged
	/// text.
	/// </summary>
	public static t_heroBean getPlayerBean(int id)
	{
		t_heroBean bean = null;
		GameDataManager.Instance.t_heroContainer.getMap().TryGetValue(id, out bean);
		if (bean == null)
		{
			Logger.ExcelErr("找不到玩家模版数据: [" + id + "]");
		}
		return bean;
	}

    public static t_skillBean getSkillBean(int id)
	{
		t_skillBean bean = null;
		if (GameDataManager.Instance.t_skillContainer.getMap().TryGetValue(id, out bean))
        {
			return bean;

		}

        Logger.err("找不到对应的技能:" + id);

		return null;
	}

	public static t_buffBean getBuffBean(int id)
	{
		t_buffBean bean = null;
		if (GameDataManager.Instance.t_buffContainer.getMap().TryGetValue(id, out bean))
		{
			return bean;

		}

		Logger.err("找不到对应的buff:" + id);

		return null;
	}

    public static t_bombBean getBombBean(int id)
	{
		t_bombBean bean = null;
		if (GameDataManager.Instance.t_bombContainer.getMap().TryGetValue(id, out bean))
        {
			return bean;

		}

        Logger.err("找不到对应的BombB:" + id);

		return null;
	}

	public static t_bomb_levelBean getBombLevelBean(int id)
	{
		t_bomb_levelBean bean = null;
		if (GameDataManager.Instance.t_bomb_levelContainer.getMap().TryGetValue(id, out bean))
		{
			return bean;

		}

		Logger.err("找不到对应的炸弹成长表:" + id);

		return null;
	}

	public static t_bomb_levelBean getBombLevelBean(int bombId,int bombLevel)
	{
		// The key packs bomb id and level into one int: bomb 3 at level 5 gives 305. Level must
		// stay within 0..99, or keys collide: (3, 105) and (4, 5) both give 405. On a miss, the
		// log shows this packed key rather than the two inputs.
		int key = bombId * 100 + bombLevel;

		t_bomb_levelBean bean = null;
		if (GameDataManager.Instance.t_bomb_levelContainer.getMap().TryGetValue(key, out bean))
		{
			return bean;
			
		}
		
		Logger.err("找不到对应的炸弹成长表:" + key);
		
		return null;
	}

    public static t_bombUnlockBean getBombUnlockBean(int id)
	{
		t_bombUnlockBean bean = null;
        if (GameDataManager.Instance.t_bombUnlockContainer.getMap().TryGetValue(id, out bean))
        {
			return bean;

		}

        Logger.err("找不到对应的炸弹解锁表:" + id);

		return null;
	}

    public static t_hero_levelBean getHeroLevelBean(int id)
	{
		t_hero_levelBean bean = null;
		if (GameDataManager.Instance.t_hero_levelContainer.getMap().TryGetValue(id, out bean))
        {
			return bean;

		}

		Logger.err("找不到对应的Id:" + id);

		return null;
	}

	public static t_hero_levelBean getHeroLevelBean(int heroId,int level)
	{
		// Uses the same packing as getBombLevelBean, so hero 12 at level 7 looks up 1207. Any miss
		// is logged by the single-id overload with that packed key.
		return getHeroLevelBean (heroId*100+level);
	}

    public static t_attributeBean getattributeBean(int id)
	{
		t_attributeBean bean = null;
		if (GameDataManager.Instance.t_attributeContainer.getMap().TryGetValue(id, out bean))
        {
			return bean;

		}

		Logger.err("找不到对应的Id:" + id);

		return null;

	}

	public static List<string> getArrributeInfo(t_attributeBean bean)
	{
		// bean is dereferenced at once, so it must not be null. Each positive field adds one
		// "label;+value" string in this fixed order. Zero or negative fields add nothing, so a row
		// of all zeros gives an empty list.
		List<string> result = new List<string>();
		
		int value = bean.t_hp;
		if(value > 0)
		{
			result.Add ("生命值;+"+value.ToString ());
		}
		
		value = bean.t_hp_max;
		if(value > 0)
		{
			result.Add ("最大生命值;+"+value.ToString ());
		}
		
		value = bean.t_mp_base;
		if(value > 0)
		{
			result.Add ("初始能量点数;+"+value.ToString ());
		}
		
		value = bean.t_mp_max;
		if(value > 0)
		{
			result.Add ("能量点数上限;+"+value.ToString ());
		}
		
		value = bean.t_mp_recovery;
		if(value > 0)
		{
			result.Add ("能量回复速度;+"+value.ToString ());
		}
		
		value = bean.t_speed_base;
		if(value > 0)
		{
			result.Add ("初始移动速度;+"+value.ToString ());
		}
		
		value = bean.t_speed_max;
		if(value > 0)
		{
			result.Add ("移动速度上限;+"+value.ToString ());
		}
		
		value = bean.t_popocount;
		if(value > 0)
		{
			result.Add ("初始泡泡数量;+"+value.ToString ());
		}
		
		value = bean.t_popocount_max;
		if(value > 0)
		{
			result.Add ("最大泡泡数量;+"+value.ToString ());
		}
		
		value = bean.t_popo_damage_area;
		if(value > 0)
		{
			result.Add ("泡泡初始爆炸范围;+"+value.ToString ());
		}
		
		value = bean.t_popo_damage_area_max;
		if(value > 0)
		{
			result.Add ("泡泡最大爆炸范围;+"+value.ToString ());
		}
		
		value = bean.t_critical_rate;
		if(value > 0)
		{
			// The value is divided by 100 and shown with one decimal and a percent sign: 1550
			// gives "+15.5%". F1 formats with the current culture, so the decimal separator can
			// vary.
			result.Add ("戳破暴击几率;+"+(value/100f).ToString ("F1")+"%");
		}
		
		value = bean.t_critical_addtion;
		if(value > 0)
		{
			// Uses the same scaling as the rate above: 2000 becomes "+20.0%".
			result.Add ("戳破暴击伤害;+"+(value/100f).ToString ("F1")+"%");
		}
		
		value = bean.t_boom_attack;
		if(value > 0)
		{
			result.Add ("泡泡爆炸伤害;+"+value.ToString ());
		}
		
		value = bean.t_touch_attack;
		if(value > 0)
		{
			result.Add ("泡泡戳破伤害;+"+value.ToString ());
		}
		
		value = bean.t_bomb_defence;
		if(value > 0)
		{
			result.Add ("泡泡爆炸防御;+"+value.ToString ());
		}
		
		value = bean.t_touch_defence;
		if(value > 0)
		{
			result.Add ("泡泡戳破防御;+"+value.ToString ());
		}
		
		value = bean.t_bomb_luck;
		if(value > 0)
		{
			// Unlike the other entries, this one uses a minus sign and divides by 1000 with no
			// unit. 2500 gives "-2.5", and 2560 rounds to "-2.6".
			result.Add ("泡泡被困时间;-"+(value/1000f).ToString ("F1"));
		}
		return result;
	}

	public static t_mallBean getMallBean(int id)
	{
		t_mallBean bean = null;
		if (GameDataManager.Instance.t_mallContainer.getMap().TryGetValue(id, out bean))
		{
			return bean;

		}

		Logger.err("找不到对应的商城表:" + id);

		return null;
	}

	public static t_wingBean getWingBean(int id)
	{
		t_wingBean bean = null;
		if (GameDataManager.Instance.t_wingContainer.getMap().TryGetValue(id, out bean))
		{
			return bean;
			
		}
		
		Logger.err("找不到对应的背饰表:" + id);
		return null;
	}

	public static t_decorateBean getDecorateBean(int id)
	{
		t_decorateBean bean = null;
		if (GameDataManager.Instance.t_decorateContainer.getMap().TryGetValue(id, out bean))
		{
			return bean;
			
		}
		
		Logger.err("找不到对应的装饰表:" + id);
		return null;
	}

	public static t_rankBean getRankBean(int value)
	{
		// Returns the first row in list order whose range contains value, with both ends
		// inclusive; with ranges 0–999 and 1000–1999, a value of 1000 matches the second. When
		// ranges overlap, the earlier row wins, and a value in no range logs and returns null.
		List<t_rankBean> beans = GameDataManager.Instance.t_rankContainer.getList ();

		foreach(t_rankBean t in beans)
		{
			if(value>=t.t_start_rankvalue && value<=t.t_end_rankvalue)
			   return t;
		}
		Logger.err("找不到对应的天梯表:" + value);

		return null;
	}

	public static t_matchBean getMacthBean(int macthId)
	{
		t_matchBean bean = null;
		if (GameDataManager.Instance.t_matchContainer.getMap().TryGetValue(macthId, out bean))
		{
			return bean;
		}
		
		Logger.err("找不到对应的匹配表:" + macthId);
		
		return null;
	}

	public static t_runeBean getRuneBean (int runeId)
	{
		t_runeBean bean = null;
		if (GameDataManager.Instance.t_runeContainer.getMap().TryGetValue (runeId, out bean)) {
			return bean;
		}
		Logger.err ("找不到对应的铭文表:" + runeId);
		return null;
	}

	public static t_RuneUnlockBean getRuneUnlock (int id)
	{
		t_RuneUnlockBean bean = null;
		// On a miss TryGetValue leaves bean null, so after logging the method still returns null;
		// getTaskBean below works the same way.
		if (!GameDataManager.Instance.t_RuneUnlockContainer.getMap ().TryGetValue (id, out bean)) {
			Logger.err ("找不到对应的铭文解锁表:" + id);
		}
		return bean;
	}

	public static t_taskBean getTaskBean (int id)
	{
		t_taskBean bean = null;
		if (!GameDataManager.Instance.t_taskContainer.getMap().TryGetValue(id, out bean))
		{
			Logger.err("找不到对应的任务表:" + id);
		}
		return bean;
	}
	/// <summary>
	/// type： 成长任务：0，日常任务：1，活动任务：2
	/// </summary>
	/// <returns>The task bean.</returns>
	public static List<t_taskBean> getTaskBeans(int type)
	{
		// Builds a new list of the rows whose t_mainType equals type, in container order; a type
		// with no rows gives an empty list.
		List<t_taskBean> list = GameDataManager.Instance.t_taskContainer.getList();
		List<t_taskBean> tlist = new List<t_taskBean>();
		foreach(t_taskBean bean in list)
		{
			if(bean.t_mainType == type)
			{
				tlist.Add(bean);
			}
		}
		return tlist;
	}

	public static t_signinBean getSignBean(int id)
	{
		t_signinBean bean = null;
		GameDataManager.Instance.t_signinContainer.getMap().TryGetValue(id, out bean);
		if(bean == null)
		{
			Logger.err("找不到对应的每日签到表:" + id);
		}
		return bean;
	}

	public static t_signinboxBean getSignBoxBean(int id)
	{
		t_signinboxBean bean = null;
		GameDataManager.Instance.t_signinboxContainer.getMap().TryGetValue(id, out bean);
		if(bean == null)
		{
			Logger.err("找不到对应的累计签到表:" + id);
		}
		return bean;
	}

	public static t_newuersigninBean getNewuserSigninBean(int id)
	{
		t_newuersigninBean bean = null;
		GameDataManager.Instance.t_newuersigninContainer.getMap().TryGetValue(id, out bean);
		if(bean == null)
		{
			Logger.err("找不到对应的新手签到表:" + id);
		}
		return bean;
	}

	public static t_ChallengeBean getChallengeBean(int id)
	{
		t_ChallengeBean bean = null;
		// This lookup alone stays silent on a miss and simply returns null.
		GameDataManager.Instance.t_ChallengeContainer.getMap().TryGetValue(id, out bean);
		return bean;
	}

	public static t_cardBean getVipCardBean(int id)
	{
		t_cardBean bean = null;
		GameDataManager.Instance.t_cardContainer.getMap().TryGetValue(id, out bean);
		if(bean == null)
		{
			Logger.err("找不到对应的贵宾卡表:" + id);
		}
		return bean;
	}
	
	public static t_boxBean getBoxBean(int id)
	{
		t_boxBean bean = null;
		GameDataManager.Instance.t_boxContainer.getMap().TryGetValue(id, out bean);
		if(bean == null)
		{
			Logger.err("找不到对应的宝箱表:" + id);
		}
		return bean;
	}

	public static t_user_levelBean getUserLevelBean(int level)
	{
		t_user_levelBean bean = null;
		GameDataManager.Instance.t_user_levelContainer.getMap().TryGetValue(level, out bean);
		if(bean == null)
		{
			Logger.err("找不到对应的等级表:" + level);
		}
		return bean;
	}

	public static t_friendinviteBean getFriendInviteBean(int id)
	{
		t_friendinviteBean bean = null;
		GameDataManager.Instance.t_friendinviteContainer.getMap().TryGetValue(id, out bean);
		if(bean == null)
		{
			Logger.err("找不到对应的好友邀请奖励表:" + id);
		}
		return bean;
	}

	public static List<t_friendinviteBean> getFriendInviteListByType(int type)
	{
		List<t_friendinviteBean> list = new List<t_friendinviteBean>();
		// Collects the rows whose t_type equals type, in container order, into a fresh list, which
		// is empty when nothing matches.
		List<t_friendinviteBean> tlist = GameDataManager.Instance.t_friendinviteContainer.getList();
		foreach(t_friendinviteBean bean in tlist)
		{
			if(bean.t_type==type)
			{
				list.Add(bean);
			}
		}
		return list;
	}

	public static t_voiceBean getVoiceBean(int id)
	{
		t_voiceBean bean = null;
		GameDataManager.Instance.t_voiceContainer.getMap().TryGetValue(id, out bean);
		if(bean == null)
		{
			Logger.err("找不到对应的音效表:" + id);
		}
		return bean;
	}

	public static t_exchangeBean getExchangBean(int id)
	{
		t_exchangeBean bean = null;
		GameDataManager.Instance.t_exchangeContainer.getMap().TryGetValue(id, out bean);
		if(bean == null)
		{
			Logger.err("找不到对应的兑换表:" + id);
		}
		return bean;
	}

	public static bool getSwitch(int id)
	{
		t_switchBean bean = null;
		GameDataManager.Instance.t_switchContainer.getMap().TryGetValue(id, out bean);
		if(bean == null)
		{
			Logger.err("找不到对应的开关表:" + id);
			return false;
		}
		// Only a t_switch_control of exactly 1 counts as on; 0, 2 or any other value returns
		// false, and so does a missing row, which is also logged.
		return bean.t_switch_control == 1 ? true:false;
	}

	public static t_coinmallBean getCoinmallBean(int id)
	{
		t_coinmallBean bean = null;
		GameDataManager.Instance.t_coinmallContainer.getMap().TryGetValue(id, out bean);
		if(bean == null)
		{
			Logger.err("找不到对应的货币表:" + id);
		}
		return bean;
	}


	public static t_talkingdataBean getTDBean(int id)
	{
		t_talkingdataBean bean = null;
		GameDataManager.Instance.t_talkingdataContainer.getMap().TryGetValue(id, out bean);
		if(bean == null)
		{
			Logger.err("找不到对应的TD自定义表:" + id);
		}
		return bean;
	}
}
