/*
 * Reads t_hero_levelBean records from the t_hero_levelBean.bytes stream into a list in file order
 * and a dictionary keyed by t_id. loadDataFromBin refills both.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_hero_levelContainer
	{

		private List<t_hero_levelBean> list = new List<t_hero_levelBean>();
		private Dictionary<int, t_hero_levelBean> map = new Dictionary<int, t_hero_levelBean>();

		public t_hero_levelContainer()
		{

		}

		public List<t_hero_levelBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_hero_levelBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_hero_levelBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						t_hero_levelBean item=new t_hero_levelBean ();
						item.LoadData(dis);
						list.Add(item);
						// With ids 10, 20, 10 the list ends with three records and the map with
						// two, because the second 10 throws here and the catch ends loading.
						map.Add(item.t_id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				dis.Close();
				ado.Dispose();
			}else{
				Logger.err ("找不到配置数据："+typeof(t_hero_levelBean).Name + ".bytes");
			}

		}

	}
}
