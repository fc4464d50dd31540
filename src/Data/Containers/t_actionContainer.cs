/*
 * Holds the t_actionBean config rows both as a list in file order and as a map by t_id, filled by
 * loadDataFromBin.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_actionContainer
	{

		private List<t_actionBean> list = new List<t_actionBean>();
		private Dictionary<int, t_actionBean> map = new Dictionary<int, t_actionBean>();

		public t_actionContainer()
		{

		}

		public List<t_actionBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_actionBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			// Clearing first means a reload replaces the rows rather than adding to them. Callers
			// holding the returned list or map see the change.
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_actionBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						t_actionBean item=new t_actionBean ();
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
				Logger.err ("找不到配置数据："+typeof(t_actionBean).Name + ".bytes");
			}

		}

	}
}
