/*
 * Fills a list and a t_id-keyed dictionary with t_runeBean records from the t_runeBean.bytes
 * stream. The getters return these collections, which stay empty until loadDataFromBin runs.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_runeContainer
	{

		private List<t_runeBean> list = new List<t_runeBean>();
		private Dictionary<int, t_runeBean> map = new Dictionary<int, t_runeBean>();

		public t_runeContainer()
		{

		}

		public List<t_runeBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_runeBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_runeBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						t_runeBean item=new t_runeBean ();
						item.LoadData(dis);
						list.Add(item);
						// This comes after list.Add, so a duplicate t_id lands in the list only
						// before its throw stops loading.
						map.Add(item.t_id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				// The stream is closed after a success and after a logged failure alike.
				dis.Close();
				ado.Dispose();
			}else{
				Logger.err ("找不到配置数据："+typeof(t_runeBean).Name + ".bytes");
			}

		}

	}
}
