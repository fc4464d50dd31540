/*
 * Loads the t_ChallengeRuleBean table from the config archive into a list in file order and a map
 * keyed by t_id. Both are the live collections, which are cleared and refilled on each load.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_ChallengeRuleContainer
	{

		private List<t_ChallengeRuleBean> list = new List<t_ChallengeRuleBean>();
		private Dictionary<int, t_ChallengeRuleBean> map = new Dictionary<int, t_ChallengeRuleBean>();

		public t_ChallengeRuleContainer()
		{

		}

		public List<t_ChallengeRuleBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_ChallengeRuleBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_ChallengeRuleBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						t_ChallengeRuleBean item=new t_ChallengeRuleBean ();
						item.LoadData(dis);
						list.Add(item);
						// A repeated t_id makes map.Add throw, which ends the load. Earlier rows
						// stay, and the repeated row is in the list but not in the map.
						map.Add(item.t_id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				dis.Close();
				ado.Dispose();
			}else{
				Logger.err ("找不到配置数据："+typeof(t_ChallengeRuleBean).Name + ".bytes");
			}

		}

	}
}
