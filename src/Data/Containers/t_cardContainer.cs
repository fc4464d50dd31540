/*
 * Loads the t_cardBean rows from the config archive and offers them as a list in file order or as
 * a map by t_id.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_cardContainer
	{

		private List<t_cardBean> list = new List<t_cardBean>();
		private Dictionary<int, t_cardBean> map = new Dictionary<int, t_cardBean>();

		public t_cardContainer()
		{

		}

		public List<t_cardBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_cardBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_cardBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					// One row is read per pass until no bytes remain.
					while(dis.Available()!=0){
						t_cardBean item=new t_cardBean ();
						item.LoadData(dis);
						list.Add(item);
						// If two rows share a t_id, the second throws here. The catch logs it, and
						// the remaining rows are not read.
						map.Add(item.t_id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				dis.Close();
				ado.Dispose();
			}else{
				Logger.err ("找不到配置数据："+typeof(t_cardBean).Name + ".bytes");
			}

		}

	}
}
