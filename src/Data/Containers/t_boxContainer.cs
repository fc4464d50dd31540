/*
 * Keeps the t_boxBean config table as a list in file order and a map by t_id. Both are rebuilt
 * from the archive each time loadDataFromBin runs.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_boxContainer
	{

		private List<t_boxBean> list = new List<t_boxBean>();
		private Dictionary<int, t_boxBean> map = new Dictionary<int, t_boxBean>();

		public t_boxContainer()
		{

		}

		public List<t_boxBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_boxBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_boxBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					// Reads rows until the stream is exhausted. An exception from a row is logged
					// and ends the loop, and earlier rows are kept.
					while(dis.Available()!=0){
						t_boxBean item=new t_boxBean ();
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
				Logger.err ("找不到配置数据："+typeof(t_boxBean).Name + ".bytes");
			}

		}

	}
}
