/// <summary>
/// 游戏数据管理类
/// 在此类将保存其他数据实体的容器
/// 此类为单例的
/// 
/// time: 2015年01月24日 11:08:47.790
/// </summary>
using Data.Beans;

namespace Data.Containers
{
    /// <summary>
    /// Holds one container per data table as public fields, all constructed by field initializers
    /// when the single instance is created. The static readonly Instance is initialized once by the
    /// runtime before its first use, and the private constructor stops other code from making more,
    /// so every caller shares the same containers through GameDataManager.Instance. Construction
    /// only creates the container objects; loadAll is the shown place where their loadDataFromBin
    /// methods run, so table data should be read only after loadAll.
    /// </summary>
    public class GameDataManager
    {
		//静态单例
		public static readonly GameDataManager Instance = new GameDataManager();

		//保存LanguageBean的容器
        public LanguageContainer LanguageContainer = new LanguageContainer();
		//保存t_globalBean的容器
        public t_globalContainer t_globalContainer = new t_globalContainer();
		//保存t_equipBean的容器
        public t_equipContainer t_equipContainer = new t_equipContainer();
		//保存t_talkingdataBean的容器
        public t_talkingdataContainer t_talkingdataContainer = new t_talkingdataContainer();
		//保存t_heroBean的容器
        public t_heroContainer t_heroContainer = new t_heroContainer();
		//保存t_wingBean的容器
        public t_wingContainer t_wingContainer = new t_wingContainer();
		//保存t_itemBean的容器
        public t_itemContainer t_itemContainer = new t_itemContainer();
		//保存t_mapObsBean的容器
        public t_mapObsContainer t_mapObsContainer = new t_mapObsContainer();
		//保存t_mapBean的容器
        public t_mapContainer t_mapContainer = new t_mapContainer();
		//保存t_matchBean的容器
        public t_matchContainer t_matchContainer = new t_matchContainer();
		//保存t_head_portraitBean的容器
        public t_head_portraitContainer t_head_portraitContainer = new t_head_portraitContainer();
		//保存t_exchangeBean的容器
        public t_exchangeContainer t_exchangeContainer = new t_exchangeContainer();
		//保存t_mallBean的容器
        public t_mallContainer t_mallContainer = new t_mallContainer();
		//保存t_coinmallBean的容器
        public t_coinmallContainer t_coinmallContainer = new t_coinmallContainer();
		//保存t_skinBean的容器
        public t_skinContainer t_skinContainer = new t_skinContainer();
		//保存t_actionBean的容器
        public t_actionContainer t_actionContainer = new t_actionContainer();
		//保存t_decorateBean的容器
        public t_decorateContainer t_decorateContainer = new t_decorateContainer();
		//保存t_rankBean的容器
        public t_rankContainer t_rankContainer = new t_rankContainer();
		//保存t_RuneUnlockBean的容器
        public t_RuneUnlockContainer t_RuneUnlockContainer = new t_RuneUnlockContainer();
		//保存t_runeBean的容器
        public t_runeContainer t_runeContainer = new t_runeContainer();
		//保存t_taskBean的容器
        public t_taskContainer t_taskContainer = new t_taskContainer();
		//保存t_user_levelBean的容器
        public t_user_levelContainer t_user_levelContainer = new t_user_levelContainer();
		//保存t_ChallengeBean的容器
        public t_ChallengeContainer t_ChallengeContainer = new t_ChallengeContainer();
		//保存t_ChallengeRuleBean的容器
        public t_ChallengeRuleContainer t_ChallengeRuleContainer = new t_ChallengeRuleContainer();
		//保存t_signinBean的容器
        public t_signinContainer t_signinContainer = new t_signinContainer();
		//保存t_signinboxBean的容器
        public t_signinboxContainer t_signinboxContainer = new t_signinboxContainer();
		//保存t_newuersigninBean的容器
        public t_newuersigninContainer t_newuersigninContainer = new t_newuersigninContainer();
		//保存t_skillBean的容器
        public t_skillContainer t_skillContainer = new t_skillContainer();
		//保存t_monsterBean的容器
        public t_monsterContainer t_monsterContainer = new t_monsterContainer();
		//保存t_cardBean的容器
        public t_cardContainer t_cardContainer = new t_cardContainer();
		//保存t_boxBean的容器
        public t_boxContainer t_boxContainer = new t_boxContainer();
		//保存t_boxRewardBean的容器
        public t_boxRewardContainer t_boxRewardContainer = new t_boxRewardContainer();
		//保存t_friendinviteBean的容器
        public t_friendinviteContainer t_friendinviteContainer = new t_friendinviteContainer();
		//保存t_voiceBean的容器
        public t_voiceContainer t_voiceContainer = new t_voiceContainer();
		//保存t_sensitiveBean的容器
        public t_sensitiveContainer t_sensitiveContainer = new t_sensitiveContainer();
		//保存t_robot_nameBean的容器
        public t_robot_nameContainer t_robot_nameContainer = new t_robot_nameContainer();
		//保存t_switchBean的容器
        public t_switchContainer t_switchContainer = new t_switchContainer();
		//保存t_guideBean的容器
        public t_guideContainer t_guideContainer = new t_guideContainer();
		//保存t_attributeBean的容器
        public t_attributeContainer t_attributeContainer = new t_attributeContainer();
		//保存t_hero_levelBean的容器
        public t_hero_levelContainer t_hero_levelContainer = new t_hero_levelContainer();
		//保存t_buffBean的容器
        public t_buffContainer t_buffContainer = new t_buffContainer();
		//保存t_bomb_levelBean的容器
        public t_bomb_levelContainer t_bomb_levelContainer = new t_bomb_levelContainer();
		//保存t_bombBean的容器
        public t_bombContainer t_bombContainer = new t_bombContainer();
		//保存t_bombUnlockBean的容器
        public t_bombUnlockContainer t_bombUnlockContainer = new t_bombUnlockContainer();
		//保存t_resourcesBean的容器
        public t_resourcesContainer t_resourcesContainer = new t_resourcesContainer();
		//保存t_scenesBean的容器
        public t_scenesContainer t_scenesContainer = new t_scenesContainer();
      
        /// <summary>
        /// 私有构造
        /// new GameDataManager会爆出错误
        /// </summary>
        private GameDataManager()
        {
        }
        
        /// <summary>
        /// 向每个数据容器加载数据
        /// </summary>
        public void loadAll()
        {
		    // Runs loadDataFromBin on all 46 containers one at a time, in field declaration order,
		    // on the calling thread, and waits for each to return before starting the next.
		    // Nothing is caught here, so an exception from one container ends loadAll and the
		    // containers after it are not loaded.
		    this.LanguageContainer.loadDataFromBin();
		    this.t_globalContainer.loadDataFromBin();
		    this.t_equipContainer.loadDataFromBin();
		    this.t_talkingdataContainer.loadDataFromBin();
		    // The containers are public, non-readonly fields, so any caller can replace one on the
		    // shared Instance; each call goes through the field, so loadAll loads whatever object
		    // the field holds at that moment.
		    this.t_heroContainer.loadDataFromBin();
		    this.t_wingContainer.loadDataFromBin();
		    this.t_itemContainer.loadDataFromBin();
		    this.t_mapObsContainer.loadDataFromBin();
		    this.t_mapContainer.loadDataFromBin();
		    this.t_matchContainer.loadDataFromBin();
		    this.t_head_portraitContainer.loadDataFromBin();
		    this.t_exchangeContainer.loadDataFromBin();
		    this.t_mallContainer.loadDataFromBin();
		    this.t_coinmallContainer.loadDataFromBin();
		    this.t_skinContainer.loadDataFromBin();
		    this.t_actionContainer.loadDataFromBin();
		    this.t_decorateContainer.loadDataFromBin();
		    this.t_rankContainer.loadDataFromBin();
		    // t_RuneUnlockContainer loads before t_runeContainer here. Because the calls run
		    // strictly in sequence, a container that reads another table while loading can only
		    // rely on the tables whose calls come earlier in this list.
		    this.t_RuneUnlockContainer.loadDataFromBin();
		    this.t_runeContainer.loadDataFromBin();
		    this.t_taskContainer.loadDataFromBin();
		    this.t_user_levelContainer.loadDataFromBin();
		    this.t_ChallengeContainer.loadDataFromBin();
		    this.t_ChallengeRuleContainer.loadDataFromBin();
		    this.t_signinContainer.loadDataFromBin();
		    this.t_signinboxContainer.loadDataFromBin();
		    this.t_newuersigninContainer.loadDataFromBin();
		    this.t_skillContainer.loadDataFromBin();
		    this.t_monsterContainer.loadDataFromBin();
		    this.t_cardContainer.loadDataFromBin();
		    this.t_boxContainer.loadDataFromBin();
		    this.t_boxRewardContainer.loadDataFromBin();
		    this.t_friendinviteContainer.loadDataFromBin();
		    this.t_voiceContainer.loadDataFromBin();
		    this.t_sensitiveContainer.loadDataFromBin();
		    this.t_robot_nameContainer.loadDataFromBin();
		    this.t_switchContainer.loadDataFromBin();
		    this.t_guideContainer.loadDataFromBin();
		    this.t_attributeContainer.loadDataFromBin();
		    this.t_hero_levelContainer.loadDataFromBin();
		    this.t_buffContainer.loadDataFromBin();
		    this.t_bomb_levelContainer.loadDataFromBin();
		    this.t_bombContainer.loadDataFromBin();
		    this.t_bombUnlockContainer.loadDataFromBin();
		    this.t_resourcesContainer.loadDataFromBin();
		    // When loadAll returns normally, every listed container has finished its load. There
		    // is no guard against a second call: calling loadAll again runs every loadDataFromBin
		    // again, and what happens to data already loaded is up to each container.
		    this.t_scenesContainer.loadDataFromBin();
        }
    }
}
