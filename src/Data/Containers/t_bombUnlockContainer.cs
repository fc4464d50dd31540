/*
 * Reads the t_bombUnlockBean table out of the config archive, indexing it by t_id as well as
 * keeping it in file order.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_bombUnlockContainer
	{

		private List<t_bombUnlockBean> list = new List<t_bombUnlockBean>();
		private Dictionary<int, t_bombUnlockBean> map = new Dictionary<int, t_bombUnlockBean>();

		public t_bombUnlockContainer()
		{

		}

		public List<t_bombUnlockBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_bombUnlockBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			// The entry name is the bean's type name plus .bytes, so renaming the bean class
			// changes which archive entry is read.
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_bombUnlockBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						t_bombUnlockBean item=new t_bombUnlockBean ();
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
				// A missing entry is logged and leaves the collections empty.
				Logger.err ("找不到配置数据："+typeof(t_bombUnlockBean).Name + ".bytes");
			}

		}

	}
}
