/*
 * Loads t_guideBean records from the t_guideBean.bytes stream into a file-ordered list and a
 * t_id-keyed dictionary. Call loadDataFromBin before reading either one through the getters.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_guideContainer
	{

		private List<t_guideBean> list = new List<t_guideBean>();
		private Dictionary<int, t_guideBean> map = new Dictionary<int, t_guideBean>();

		public t_guideContainer()
		{

		}

		public List<t_guideBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_guideBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_guideBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						t_guideBean item=new t_guideBean ();
						item.LoadData(dis);
						list.Add(item);
						map.Add(item.t_id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				// This is reached after a full read and after a logged failure alike, so the
				// stream is closed in both cases. Records read before a failure are kept.
				dis.Close();
				ado.Dispose();
			}else{
				Logger.err ("找不到配置数据："+typeof(t_guideBean).Name + ".bytes");
			}

		}

	}
}
