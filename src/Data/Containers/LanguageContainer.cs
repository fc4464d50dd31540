/*
 * Loads all LanguageBean records from LanguageBean.bytes into a list in file order and into a map
 * keyed by id.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class LanguageContainer
	{

		private List<LanguageBean> list = new List<LanguageBean>();
		private Dictionary<int, LanguageBean> map = new Dictionary<int, LanguageBean>();

		public LanguageContainer()
		{

		}

		public List<LanguageBean> getList()
		{
			return list;
		}
		public Dictionary<int, LanguageBean> getMap()
		{
			return map;
		}

		/// <summary>
		/// Clears first, so reloading does not duplicate keys; a duplicate id makes map.Add throw,
		/// which the catch logs, ending the load with that record in the list but not the map.
		/// </summary>
		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(LanguageBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				try{
					while(dis.Available()!=0){
						LanguageBean item=new LanguageBean ();
						item.LoadData(dis);
						list.Add(item);
						map.Add(item.id,item);
					}
				}catch(Exception e){
					Logger.err("import data error: "+e);
				}
				dis.Close();
				ado.Dispose();
			}else{
				Logger.err ("找不到配置数据："+typeof(LanguageBean).Name + ".bytes");
			}

		}

	}
}
