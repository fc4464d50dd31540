/*
 * Loads the t_voiceBean rows from the config binary named after the bean type, into a list in file
 * order and a map keyed by t_id.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_voiceContainer
	{

		private List<t_voiceBean> list = new List<t_voiceBean>();
		private Dictionary<int, t_voiceBean> map = new Dictionary<int, t_voiceBean>();

		public t_voiceContainer()
		{

		}

		/// <summary>
		/// Returns the live list, not a copy, so a caller's changes alter what every other reader
		/// sees.
		/// </summary>
		public List<t_voiceBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_voiceBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_voiceBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						t_voiceBean item=new t_voiceBean ();
						item.LoadData(dis);
						list.Add(item);
						// Add, not the indexer: a repeated t_id throws, and the catch logs it and
						// ends the load.
						map.Add(item.t_id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				dis.Close();
				ado.Dispose();
			}else{
				Logger.err ("找不到配置数据："+typeof(t_voiceBean).Name + ".bytes");
			}

		}

	}
}
