/*
 * Fills a list and a t_id-keyed dictionary with t_heroBean records decoded from the
 * t_heroBean.bytes stream. loadDataFromBin must run before the getters return any data.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_heroContainer
	{

		private List<t_heroBean> list = new List<t_heroBean>();
		private Dictionary<int, t_heroBean> map = new Dictionary<int, t_heroBean>();

		public t_heroContainer()
		{

		}

		public List<t_heroBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_heroBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_heroBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					// Each pass decodes one record through LoadData. If LoadData throws partway
					// through a record, that record is dropped and the loop ends, keeping the
					// records before it.
					while(dis.Available()!=0){
						t_heroBean item=new t_heroBean ();
						item.LoadData(dis);
						list.Add(item);
						map.Add(item.t_id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				dis.Close();
				ado.Dispose();
			}else{
				Logger.err ("找不到配置数据："+typeof(t_heroBean).Name + ".bytes");
			}

		}

	}
}
