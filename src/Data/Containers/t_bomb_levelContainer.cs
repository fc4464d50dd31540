/*
 * Loads the t_bomb_levelBean rows from the config archive. Unlike most tables here, the map key is
 * the row's id field, not t_id.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_bomb_levelContainer
	{

		private List<t_bomb_levelBean> list = new List<t_bomb_levelBean>();
		private Dictionary<int, t_bomb_levelBean> map = new Dictionary<int, t_bomb_levelBean>();

		public t_bomb_levelContainer()
		{

		}

		public List<t_bomb_levelBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_bomb_levelBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_bomb_levelBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						t_bomb_levelBean item=new t_bomb_levelBean ();
						item.LoadData(dis);
						list.Add(item);
						// A repeated id throws, is logged and stops the load, leaving that row in
						// the list but not in the map.
						map.Add(item.id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				// Close and Dispose run after the catch, so the stream is released whether or not
				// the read failed.
				dis.Close();
				ado.Dispose();
			}else{
				Logger.err ("找不到配置数据："+typeof(t_bomb_levelBean).Name + ".bytes");
			}

		}

	}
}
