/*
 * Reads t_skillBean records from the t_skillBean.bytes stream into a list in file order and a
 * dictionary keyed by t_id. loadDataFromBin must run before the getters.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_skillContainer
	{

		private List<t_skillBean> list = new List<t_skillBean>();
		private Dictionary<int, t_skillBean> map = new Dictionary<int, t_skillBean>();

		public t_skillContainer()
		{

		}

		public List<t_skillBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_skillBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_skillBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						t_skillBean item=new t_skillBean ();
						item.LoadData(dis);
						list.Add(item);
						// With ids 3, 4, 3 the list ends with three entries and the map with two,
						// because the repeat throws here and loading stops.
						map.Add(item.t_id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				dis.Close();
				ado.Dispose();
			}else{
				Logger.err ("找不到配置数据："+typeof(t_skillBean).Name + ".bytes");
			}

		}

	}
}
