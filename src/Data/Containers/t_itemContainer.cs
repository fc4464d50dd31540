/*
 * Loads t_itemBean records from the t_itemBean.bytes stream, keeping a file-ordered list and a
 * lookup by t_id. loadDataFromBin fills these collections, and the getters return them.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_itemContainer
	{

		private List<t_itemBean> list = new List<t_itemBean>();
		private Dictionary<int, t_itemBean> map = new Dictionary<int, t_itemBean>();

		public t_itemContainer()
		{

		}

		public List<t_itemBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_itemBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			// Clearing first means a reload replaces the old records rather than adding to them.
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_itemBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						t_itemBean item=new t_itemBean ();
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
				// A missing stream only logs an error naming the file, and both collections stay
				// empty.
				Logger.err ("找不到配置数据："+typeof(t_itemBean).Name + ".bytes");
			}

		}

	}
}
