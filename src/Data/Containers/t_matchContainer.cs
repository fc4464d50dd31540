/*
 * Reads t_matchBean records from the t_matchBean.bytes stream into a list in file order and a
 * dictionary keyed by id. The getters return these collections directly.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_matchContainer
	{

		private List<t_matchBean> list = new List<t_matchBean>();
		private Dictionary<int, t_matchBean> map = new Dictionary<int, t_matchBean>();

		public t_matchContainer()
		{

		}

		public List<t_matchBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_matchBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_matchBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					// Decodes one record per pass until the stream is drained. If LoadData throws,
					// the partial record is dropped and the earlier records are kept.
					while(dis.Available()!=0){
						t_matchBean item=new t_matchBean ();
						item.LoadData(dis);
						list.Add(item);
						// Keyed by id, not t_id.
						map.Add(item.id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				dis.Close();
				ado.Dispose();
			}else{
				Logger.err ("找不到配置数据："+typeof(t_matchBean).Name + ".bytes");
			}

		}

	}
}
