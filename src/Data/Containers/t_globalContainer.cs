/*
 * Turns the t_globalBean.bytes stream into t_globalBean objects, held in a list in read order and
 * in a dictionary keyed by t_id. loadDataFromBin builds both.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_globalContainer
	{

		private List<t_globalBean> list = new List<t_globalBean>();
		private Dictionary<int, t_globalBean> map = new Dictionary<int, t_globalBean>();

		public t_globalContainer()
		{

		}

		public List<t_globalBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_globalBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_globalBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						t_globalBean item=new t_globalBean ();
						item.LoadData(dis);
						list.Add(item);
						// The list gets each record first, so with ids 1, 2, 2 the list ends with
						// three entries and the map with two before the catch logs the error.
						map.Add(item.t_id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				dis.Close();
				ado.Dispose();
			}else{
				Logger.err ("找不到配置数据："+typeof(t_globalBean).Name + ".bytes");
			}

		}

	}
}
