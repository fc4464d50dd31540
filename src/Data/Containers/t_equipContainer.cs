/*
 * Fills a list and a t_id-keyed dictionary with t_equipBean records read one after another from
 * the t_equipBean.bytes stream. Callers call loadDataFromBin first, then read either view.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_equipContainer
	{

		private List<t_equipBean> list = new List<t_equipBean>();
		private Dictionary<int, t_equipBean> map = new Dictionary<int, t_equipBean>();

		public t_equipContainer()
		{

		}

		public List<t_equipBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_equipBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			// Clearing both collections first lets a repeat call reload in place, so references
			// already taken from getList or getMap see the new records.
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_equipBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						t_equipBean item=new t_equipBean ();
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
				Logger.err ("找不到配置数据："+typeof(t_equipBean).Name + ".bytes");
			}

		}

	}
}
