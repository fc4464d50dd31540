/*
 * Loads t_mapObsBean records from the t_mapObsBean.bytes stream, keeping file order in a list and
 * lookup by id in a dictionary. loadDataFromBin fills both.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_mapObsContainer
	{

		private List<t_mapObsBean> list = new List<t_mapObsBean>();
		private Dictionary<int, t_mapObsBean> map = new Dictionary<int, t_mapObsBean>();

		public t_mapObsContainer()
		{

		}

		public List<t_mapObsBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_mapObsBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_mapObsBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						t_mapObsBean item=new t_mapObsBean ();
						item.LoadData(dis);
						list.Add(item);
						// This table keys on the id field. A repeated id throws after list.Add and
						// stops reading.
						map.Add(item.id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				// This runs whether or not the loop failed, and records read earlier stay loaded.
				dis.Close();
				ado.Dispose();
			}else{
				Logger.err ("找不到配置数据："+typeof(t_mapObsBean).Name + ".bytes");
			}

		}

	}
}
