/*
 * Reads t_switchBean records from the t_switchBean.bytes stream into a list in read order and a
 * dictionary by t_id. loadDataFromBin refills both in place.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_switchContainer
	{

		private List<t_switchBean> list = new List<t_switchBean>();
		private Dictionary<int, t_switchBean> map = new Dictionary<int, t_switchBean>();

		public t_switchContainer()
		{

		}

		public List<t_switchBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_switchBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_switchBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					// Decodes until the stream reports nothing left. A failed record or a
					// duplicate key ends the loop, and earlier records stay.
					while(dis.Available()!=0){
						t_switchBean item=new t_switchBean ();
						item.LoadData(dis);
						list.Add(item);
						map.Add(item.t_id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				// The stream is closed on both paths.
				dis.Close();
				ado.Dispose();
			}else{
				Logger.err ("找不到配置数据："+typeof(t_switchBean).Name + ".bytes");
			}

		}

	}
}
