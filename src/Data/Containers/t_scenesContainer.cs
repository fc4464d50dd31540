/*
 * Reads t_scenesBean records from the t_scenesBean.bytes stream into a file-ordered list and a
 * dictionary keyed by t_id. Call loadDataFromBin before the getters.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_scenesContainer
	{

		private List<t_scenesBean> list = new List<t_scenesBean>();
		private Dictionary<int, t_scenesBean> map = new Dictionary<int, t_scenesBean>();

		public t_scenesContainer()
		{

		}

		public List<t_scenesBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_scenesBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			// Clearing both first lets a reload replace the contents of the same instances that
			// callers may already hold.
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_scenesBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						t_scenesBean item=new t_scenesBean ();
						item.LoadData(dis);
						list.Add(item);
						// A duplicate t_id throws here and ends loading.
						map.Add(item.t_id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				dis.Close();
				ado.Dispose();
			}else{
				Logger.err ("找不到配置数据："+typeof(t_scenesBean).Name + ".bytes");
			}

		}

	}
}
