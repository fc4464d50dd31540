/*
 * Reads t_wingBean rows from the config binary named after the bean type, keeping them in file
 * order and by t_id.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_wingContainer
	{

		private List<t_wingBean> list = new List<t_wingBean>();
		private Dictionary<int, t_wingBean> map = new Dictionary<int, t_wingBean>();

		public t_wingContainer()
		{

		}

		public List<t_wingBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_wingBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			// With no stream, only an error is logged, and list and map stay empty from the clears
			// above.
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_wingBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					// Loops until no bytes remain in the stream; a bean whose read fails ends the
					// loop through the catch.
					while(dis.Available()!=0){
						t_wingBean item=new t_wingBean ();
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
				Logger.err ("找不到配置数据："+typeof(t_wingBean).Name + ".bytes");
			}

		}

	}
}
