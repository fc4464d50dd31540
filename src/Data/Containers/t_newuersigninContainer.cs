/*
 * Reads t_newuersigninBean records from the t_newuersigninBean.bytes stream into a list in read
 * order and a dictionary keyed by t_id. loadDataFromBin must run before either getter yields data.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_newuersigninContainer
	{

		private List<t_newuersigninBean> list = new List<t_newuersigninBean>();
		private Dictionary<int, t_newuersigninBean> map = new Dictionary<int, t_newuersigninBean>();

		public t_newuersigninContainer()
		{

		}

		public List<t_newuersigninBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_newuersigninBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_newuersigninBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						t_newuersigninBean item=new t_newuersigninBean ();
						item.LoadData(dis);
						list.Add(item);
						// A repeated t_id throws here and stops the loop.
						map.Add(item.t_id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				dis.Close();
				ado.Dispose();
			}else{
				// Without the stream, the method logs the file name and leaves both collections
				// empty.
				Logger.err ("找不到配置数据："+typeof(t_newuersigninBean).Name + ".bytes");
			}

		}

	}
}
