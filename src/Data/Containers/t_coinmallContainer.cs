/*
 * Reads the t_coinmallBean table from the config archive into a list in file order and a map by
 * t_id, replacing anything loaded before.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_coinmallContainer
	{

		private List<t_coinmallBean> list = new List<t_coinmallBean>();
		private Dictionary<int, t_coinmallBean> map = new Dictionary<int, t_coinmallBean>();

		public t_coinmallContainer()
		{

		}

		public List<t_coinmallBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_coinmallBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_coinmallBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						t_coinmallBean item=new t_coinmallBean ();
						item.LoadData(dis);
						list.Add(item);
						// A repeated t_id throws, so the load stops at that row, which stays in
						// the list but is missing from the map.
						map.Add(item.t_id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				dis.Close();
				// The stream is a copy that ConfLoader made in memory, so disposing it leaves the
				// archive open.
				ado.Dispose();
			}else{
				Logger.err ("找不到配置数据："+typeof(t_coinmallBean).Name + ".bytes");
			}

		}

	}
}
