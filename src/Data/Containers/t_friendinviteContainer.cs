/*
 * Reads t_friendinviteBean records from the t_friendinviteBean.bytes stream into a file-ordered
 * list and a dictionary keyed by t_id. loadDataFromBin fills them, and getList and getMap return
 * them directly.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_friendinviteContainer
	{

		private List<t_friendinviteBean> list = new List<t_friendinviteBean>();
		private Dictionary<int, t_friendinviteBean> map = new Dictionary<int, t_friendinviteBean>();

		public t_friendinviteContainer()
		{

		}

		public List<t_friendinviteBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_friendinviteBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_friendinviteBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						t_friendinviteBean item=new t_friendinviteBean ();
						item.LoadData(dis);
						list.Add(item);
						// A repeated t_id throws here and ends loading.
						map.Add(item.t_id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				dis.Close();
				ado.Dispose();
			}else{
				// Without the stream, nothing is read and both collections stay empty after the
				// Clear calls above.
				Logger.err ("找不到配置数据："+typeof(t_friendinviteBean).Name + ".bytes");
			}

		}

	}
}
