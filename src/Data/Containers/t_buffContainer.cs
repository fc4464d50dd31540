/*
 * Holds the t_buffBean config table, read from the archive into a list in file order and a map
 * keyed by t_id.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_buffContainer
	{

		private List<t_buffBean> list = new List<t_buffBean>();
		private Dictionary<int, t_buffBean> map = new Dictionary<int, t_buffBean>();

		public t_buffContainer()
		{

		}

		public List<t_buffBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_buffBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			// Clearing both collections first makes a second load start over instead of hitting
			// duplicate keys from the first.
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_buffBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						t_buffBean item=new t_buffBean ();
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
				// Without the file the table is simply empty, and the logged error is the only
				// sign of it.
				Logger.err ("找不到配置数据："+typeof(t_buffBean).Name + ".bytes");
			}

		}

	}
}
