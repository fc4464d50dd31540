/*
 * Loads t_talkingdataBean records from the t_talkingdataBean.bytes stream into a file-ordered list
 * and a t_id-keyed dictionary. loadDataFromBin must run before the getters return any data.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_talkingdataContainer
	{

		private List<t_talkingdataBean> list = new List<t_talkingdataBean>();
		private Dictionary<int, t_talkingdataBean> map = new Dictionary<int, t_talkingdataBean>();

		public t_talkingdataContainer()
		{

		}

		public List<t_talkingdataBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_talkingdataBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_talkingdataBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						t_talkingdataBean item=new t_talkingdataBean ();
						item.LoadData(dis);
						list.Add(item);
						// This follows list.Add, so ids 2, 5, 2 give three list entries but two
						// map entries. The throw then ends loading through the catch.
						map.Add(item.t_id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				dis.Close();
				ado.Dispose();
			}else{
				Logger.err ("找不到配置数据："+typeof(t_talkingdataBean).Name + ".bytes");
			}

		}

	}
}
