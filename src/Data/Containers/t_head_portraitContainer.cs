/*
 * Reads t_head_portraitBean records from the t_head_portraitBean.bytes stream into a list kept in
 * file order and a dictionary keyed by t_id. loadDataFromBin refills both on each call.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_head_portraitContainer
	{

		private List<t_head_portraitBean> list = new List<t_head_portraitBean>();
		private Dictionary<int, t_head_portraitBean> map = new Dictionary<int, t_head_portraitBean>();

		public t_head_portraitContainer()
		{

		}

		/// <summary>
		/// Returns the live list, not a copy.
		/// </summary>
		public List<t_head_portraitBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_head_portraitBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_head_portraitBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						t_head_portraitBean item=new t_head_portraitBean ();
						item.LoadData(dis);
						list.Add(item);
						// This follows list.Add, so a duplicate t_id leaves that record in the
						// list only. The Add then throws, and the catch stops the loop.
						map.Add(item.t_id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				dis.Close();
				ado.Dispose();
			}else{
				Logger.err ("找不到配置数据："+typeof(t_head_portraitBean).Name + ".bytes");
			}

		}

	}
}
