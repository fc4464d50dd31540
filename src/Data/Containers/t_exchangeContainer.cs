/*
 * Loads the t_exchangeBean records in the t_exchangeBean.bytes stream, keeping file order in the
 * list and lookup by t_id in the dictionary. The getters hand out these same collections.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_exchangeContainer
	{

		private List<t_exchangeBean> list = new List<t_exchangeBean>();
		private Dictionary<int, t_exchangeBean> map = new Dictionary<int, t_exchangeBean>();

		public t_exchangeContainer()
		{

		}

		public List<t_exchangeBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_exchangeBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_exchangeBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					// Reads until the stream reports nothing left. A record that throws inside
					// LoadData is added to neither collection and stops the loop.
					while(dis.Available()!=0){
						t_exchangeBean item=new t_exchangeBean ();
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
				Logger.err ("找不到配置数据："+typeof(t_exchangeBean).Name + ".bytes");
			}

		}

	}
}
