/*
 * Loads all t_ChallengeBean records from t_ChallengeBean.bytes into a list in file order and into
 * a map keyed by t_id, logging an error when the file is missing.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_ChallengeContainer
	{

		private List<t_ChallengeBean> list = new List<t_ChallengeBean>();
		private Dictionary<int, t_ChallengeBean> map = new Dictionary<int, t_ChallengeBean>();

		public t_ChallengeContainer()
		{

		}

		/// <summary>
		/// Returns the live list, not a copy; a reload clears and refills it.
		/// </summary>
		public List<t_ChallengeBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_ChallengeBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_ChallengeBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						t_ChallengeBean item=new t_ChallengeBean ();
						item.LoadData(dis);
						list.Add(item);
						map.Add(item.t_id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				// Close and Dispose run after the loop whether it finished or a caught error
				// stopped it.
				dis.Close();
				ado.Dispose();
			}else{
				Logger.err ("找不到配置数据："+typeof(t_ChallengeBean).Name + ".bytes");
			}

		}

	}
}
