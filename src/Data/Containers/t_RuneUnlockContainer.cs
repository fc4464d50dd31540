/*
 * Reads every t_RuneUnlockBean row from the config archive into a list and a map keyed by the
 * row's id field. A missing table file only logs an error and leaves both empty.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_RuneUnlockContainer
	{

		private List<t_RuneUnlockBean> list = new List<t_RuneUnlockBean>();
		private Dictionary<int, t_RuneUnlockBean> map = new Dictionary<int, t_RuneUnlockBean>();

		public t_RuneUnlockContainer()
		{

		}

		public List<t_RuneUnlockBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_RuneUnlockBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_RuneUnlockBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					// Rows are read back to back until the stream has no bytes left. A read error
					// is logged, and the rows already read are kept.
					while(dis.Available()!=0){
						t_RuneUnlockBean item=new t_RuneUnlockBean ();
						item.LoadData(dis);
						list.Add(item);
						map.Add(item.id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				dis.Close();
				ado.Dispose();
			}else{
				Logger.err ("找不到配置数据："+typeof(t_RuneUnlockBean).Name + ".bytes");
			}

		}

	}
}
