/*
 * Loads every t_boxRewardBean row from the config archive, in file order into the list and by t_id
 * into the map.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_boxRewardContainer
	{

		private List<t_boxRewardBean> list = new List<t_boxRewardBean>();
		private Dictionary<int, t_boxRewardBean> map = new Dictionary<int, t_boxRewardBean>();

		public t_boxRewardContainer()
		{

		}

		public List<t_boxRewardBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_boxRewardBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			// A null stream means either the archive is not open or it has no such entry; both
			// cases go to the error branch below.
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_boxRewardBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						t_boxRewardBean item=new t_boxRewardBean ();
						item.LoadData(dis);
						list.Add(item);
						// Duplicate t_id values throw here and end the load.
						map.Add(item.t_id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				dis.Close();
				ado.Dispose();
			}else{
				Logger.err ("找不到配置数据："+typeof(t_boxRewardBean).Name + ".bytes");
			}

		}

	}
}
