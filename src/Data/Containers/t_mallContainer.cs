/*
 * Reads t_mallBean records from the t_mallBean.bytes stream into a list in read order and a
 * dictionary by t_id. Call loadDataFromBin before getList or getMap.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_mallContainer
	{

		private List<t_mallBean> list = new List<t_mallBean>();
		private Dictionary<int, t_mallBean> map = new Dictionary<int, t_mallBean>();

		public t_mallContainer()
		{

		}

		public List<t_mallBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_mallBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_mallBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						t_mallBean item=new t_mallBean ();
						item.LoadData(dis);
						list.Add(item);
						// A duplicate t_id throws here after its record has already reached the
						// list, so the two views differ and loading stops at the catch.
						map.Add(item.t_id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				dis.Close();
				ado.Dispose();
			}else{
				Logger.err ("找不到配置数据："+typeof(t_mallBean).Name + ".bytes");
			}

		}

	}
}
