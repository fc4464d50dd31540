/*
 * Fills a list and a t_id-keyed dictionary with t_monsterBean records from the t_monsterBean.bytes
 * stream. loadDataFromBin clears and refills both on each call.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_monsterContainer
	{

		private List<t_monsterBean> list = new List<t_monsterBean>();
		private Dictionary<int, t_monsterBean> map = new Dictionary<int, t_monsterBean>();

		public t_monsterContainer()
		{

		}

		public List<t_monsterBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_monsterBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_monsterBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						t_monsterBean item=new t_monsterBean ();
						item.LoadData(dis);
						list.Add(item);
						// This runs after list.Add, so ids 5, 6, 5 give three list entries but two
						// map entries. The duplicate's throw ends loading through the catch.
						map.Add(item.t_id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				dis.Close();
				ado.Dispose();
			}else{
				Logger.err ("找不到配置数据："+typeof(t_monsterBean).Name + ".bytes");
			}

		}

	}
}
