/*
 * Loads t_rankBean records from the t_rankBean.bytes stream into a file-ordered list and a lookup
 * dictionary by t_id. Both are owned here and returned as they are by the getters.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_rankContainer
	{

		private List<t_rankBean> list = new List<t_rankBean>();
		private Dictionary<int, t_rankBean> map = new Dictionary<int, t_rankBean>();

		public t_rankContainer()
		{

		}

		public List<t_rankBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_rankBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_rankBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						t_rankBean item=new t_rankBean ();
						item.LoadData(dis);
						list.Add(item);
						// On a duplicate t_id the record is already in the list when this Add
						// throws. The catch then logs the error and ends loading.
						map.Add(item.t_id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				dis.Close();
				ado.Dispose();
			}else{
				Logger.err ("找不到配置数据："+typeof(t_rankBean).Name + ".bytes");
			}

		}

	}
}
