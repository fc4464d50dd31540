/*
 * Loads t_sensitiveBean records from the t_sensitiveBean.bytes stream into a list in read order
 * and a dictionary keyed by t_id. loadDataFromBin fills both.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_sensitiveContainer
	{

		private List<t_sensitiveBean> list = new List<t_sensitiveBean>();
		private Dictionary<int, t_sensitiveBean> map = new Dictionary<int, t_sensitiveBean>();

		public t_sensitiveContainer()
		{

		}

		public List<t_sensitiveBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_sensitiveBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_sensitiveBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						t_sensitiveBean item=new t_sensitiveBean ();
						item.LoadData(dis);
						list.Add(item);
						// With ids 1, 2, 1 the list holds three records and the map two, because
						// this Add throws on the second 1 and the catch ends loading.
						map.Add(item.t_id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				dis.Close();
				ado.Dispose();
			}else{
				Logger.err ("找不到配置数据："+typeof(t_sensitiveBean).Name + ".bytes");
			}

		}

	}
}
