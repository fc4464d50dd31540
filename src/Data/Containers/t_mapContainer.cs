/*
 * Reads t_mapBean records from the t_mapBean.bytes stream into a file-ordered list and a
 * dictionary keyed by each record's id field. loadDataFromBin fills both.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_mapContainer
	{

		private List<t_mapBean> list = new List<t_mapBean>();
		private Dictionary<int, t_mapBean> map = new Dictionary<int, t_mapBean>();

		public t_mapContainer()
		{

		}

		public List<t_mapBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_mapBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_mapBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						t_mapBean item=new t_mapBean ();
						item.LoadData(dis);
						list.Add(item);
						// This table keys on id rather than t_id. With ids 2, 3, 2 the list holds
						// three records and the map two, and the throwing Add ends loading.
						map.Add(item.id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				dis.Close();
				ado.Dispose();
			}else{
				Logger.err ("找不到配置数据："+typeof(t_mapBean).Name + ".bytes");
			}

		}

	}
}
