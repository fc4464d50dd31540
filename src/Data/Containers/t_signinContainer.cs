/*
 * Reads t_signinBean records from the t_signinBean.bytes stream into a file-ordered list and a
 * t_id-keyed dictionary. The getters return them as they are.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_signinContainer
	{

		private List<t_signinBean> list = new List<t_signinBean>();
		private Dictionary<int, t_signinBean> map = new Dictionary<int, t_signinBean>();

		public t_signinContainer()
		{

		}

		public List<t_signinBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_signinBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_signinBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					// Reads one record per pass until the stream is empty. If LoadData throws,
					// that record is dropped and the loop ends, keeping the earlier records.
					while(dis.Available()!=0){
						t_signinBean item=new t_signinBean ();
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
				// Both collections stay empty here.
				Logger.err ("找不到配置数据："+typeof(t_signinBean).Name + ".bytes");
			}

		}

	}
}
