/*
 * Loads t_robot_nameBean records from the t_robot_nameBean.bytes stream, keeping a list in file
 * order and a dictionary keyed by each record's id. loadDataFromBin fills both.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_robot_nameContainer
	{

		private List<t_robot_nameBean> list = new List<t_robot_nameBean>();
		private Dictionary<int, t_robot_nameBean> map = new Dictionary<int, t_robot_nameBean>();

		public t_robot_nameContainer()
		{

		}

		public List<t_robot_nameBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_robot_nameBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_robot_nameBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						t_robot_nameBean item=new t_robot_nameBean ();
						item.LoadData(dis);
						list.Add(item);
						// This table keys on id, not t_id. With ids 8, 9, 8 the list gets three
						// records and the map two, and the duplicate's throw ends the loop.
						map.Add(item.id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				dis.Close();
				ado.Dispose();
			}else{
				Logger.err ("找不到配置数据："+typeof(t_robot_nameBean).Name + ".bytes");
			}

		}

	}
}
