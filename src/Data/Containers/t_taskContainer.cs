/*
 * Reads t_taskBean records from the t_taskBean.bytes stream into a list in file order and a
 * dictionary keyed by t_id. The getters return these same collections.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_taskContainer
	{

		private List<t_taskBean> list = new List<t_taskBean>();
		private Dictionary<int, t_taskBean> map = new Dictionary<int, t_taskBean>();

		public t_taskContainer()
		{

		}

		public List<t_taskBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_taskBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			// Clearing first makes each call a full reload rather than an append.
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_taskBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						t_taskBean item=new t_taskBean ();
						item.LoadData(dis);
						list.Add(item);
						// A duplicate t_id throws here and stops loading.
						map.Add(item.t_id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				dis.Close();
				ado.Dispose();
			}else{
				Logger.err ("找不到配置数据："+typeof(t_taskBean).Name + ".bytes");
			}

		}

	}
}
