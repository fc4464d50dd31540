/*
 * Reads t_decorateBean records from the t_decorateBean.bytes stream into a list in file order and
 * a dictionary keyed by t_id. Both stay empty until loadDataFromBin runs.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_decorateContainer
	{

		private List<t_decorateBean> list = new List<t_decorateBean>();
		private Dictionary<int, t_decorateBean> map = new Dictionary<int, t_decorateBean>();

		public t_decorateContainer()
		{

		}

		public List<t_decorateBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_decorateBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_decorateBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						t_decorateBean item=new t_decorateBean ();
						item.LoadData(dis);
						list.Add(item);
						// This runs after list.Add, so ids 4, 7, 4 leave three records in the list
						// but only two in the map. The duplicate Add throws, and the catch ends
						// loading.
						map.Add(item.t_id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				dis.Close();
				ado.Dispose();
			}else{
				Logger.err ("找不到配置数据："+typeof(t_decorateBean).Name + ".bytes");
			}

		}

	}
}
