/*
 * Loads t_skinBean records from the t_skinBean.bytes stream into a file-ordered list and a lookup
 * by t_id. getList and getMap return these directly.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_skinContainer
	{

		private List<t_skinBean> list = new List<t_skinBean>();
		private Dictionary<int, t_skinBean> map = new Dictionary<int, t_skinBean>();

		public t_skinContainer()
		{

		}

		public List<t_skinBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_skinBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_skinBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						t_skinBean item=new t_skinBean ();
						item.LoadData(dis);
						list.Add(item);
						// A repeated t_id throws after list.Add, which leaves the two views out of
						// step. The catch then logs the error and ends loading.
						map.Add(item.t_id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				dis.Close();
				ado.Dispose();
			}else{
				// When the stream is missing, the error is logged and both collections stay empty.
				Logger.err ("找不到配置数据："+typeof(t_skinBean).Name + ".bytes");
			}

		}

	}
}
