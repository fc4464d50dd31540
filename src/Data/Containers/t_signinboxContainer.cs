/*
 * Fills a list and a dictionary keyed by t_id with t_signinboxBean records from the
 * t_signinboxBean.bytes stream. loadDataFromBin clears and reloads both.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_signinboxContainer
	{

		private List<t_signinboxBean> list = new List<t_signinboxBean>();
		private Dictionary<int, t_signinboxBean> map = new Dictionary<int, t_signinboxBean>();

		public t_signinboxContainer()
		{

		}

		public List<t_signinboxBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_signinboxBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_signinboxBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						t_signinboxBean item=new t_signinboxBean ();
						item.LoadData(dis);
						list.Add(item);
						// This runs after list.Add, so a duplicate t_id stays in the list but is
						// missing from the map. Its throw then stops loading at the catch.
						map.Add(item.t_id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				// Runs after a success and after a logged failure alike.
				dis.Close();
				ado.Dispose();
			}else{
				Logger.err ("找不到配置数据："+typeof(t_signinboxBean).Name + ".bytes");
			}

		}

	}
}
