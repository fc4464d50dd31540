/*
 * Loads the t_bombBean config rows into a list and a map by t_id. getList and getMap hand out
 * these same collections, not copies.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_bombContainer
	{

		private List<t_bombBean> list = new List<t_bombBean>();
		private Dictionary<int, t_bombBean> map = new Dictionary<int, t_bombBean>();

		public t_bombContainer()
		{

		}

		public List<t_bombBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_bombBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_bombBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					// The loop runs until Available reports no bytes left, reading one row per
					// pass.
					while(dis.Available()!=0){
						t_bombBean item=new t_bombBean ();
						item.LoadData(dis);
						list.Add(item);
						// A t_id that is already in the map throws here, which ends the load with
						// that row in the list only.
						map.Add(item.t_id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				dis.Close();
				ado.Dispose();
			}else{
				Logger.err ("找不到配置数据："+typeof(t_bombBean).Name + ".bytes");
			}

		}

	}
}
