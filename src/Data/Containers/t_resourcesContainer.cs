/*
 * Reads t_resourcesBean records from the t_resourcesBean.bytes stream into a list in file order
 * and a dictionary keyed by t_id. loadDataFromBin refills both in place.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_resourcesContainer
	{

		private List<t_resourcesBean> list = new List<t_resourcesBean>();
		private Dictionary<int, t_resourcesBean> map = new Dictionary<int, t_resourcesBean>();

		public t_resourcesContainer()
		{

		}

		/// <summary>
		/// Returns the live list.
		/// </summary>
		public List<t_resourcesBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_resourcesBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_resourcesBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					// Loops until the stream reports no bytes left. An exception from LoadData or
					// a duplicate key ends the loop early, and prior records are kept.
					while(dis.Available()!=0){
						t_resourcesBean item=new t_resourcesBean ();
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
				Logger.err ("找不到配置数据："+typeof(t_resourcesBean).Name + ".bytes");
			}

		}

	}
}
