/*
 * Loads the t_attributeBean table from the config archive and keeps the rows both in file order
 * and by t_id.
 */
using Data.Beans;
using System;
using System.Collections.Generic;

namespace Data.Containers
{
	public class t_attributeContainer
	{

		private List<t_attributeBean> list = new List<t_attributeBean>();
		private Dictionary<int, t_attributeBean> map = new Dictionary<int, t_attributeBean>();

		public t_attributeContainer()
		{

		}

		public List<t_attributeBean> getList()
		{
			return list;
		}
		public Dictionary<int, t_attributeBean> getMap()
		{
			return map;
		}

		public void loadDataFromBin() {
			list.Clear ();
			map.Clear ();
			System.IO.Stream ado = SingletonTemplate<ConfLoader>.Singleton.getStreamByteName(typeof(t_attributeBean).Name + ".bytes");
			if (ado != null)
			{
				DataInputStream dis = new DataInputStream(ado);
				
				// Any failure while reading stops the loop and is logged. The stream is still
				// closed afterwards, and the rows read so far are kept.
				try{
					while(dis.Available()!=0){
						t_attributeBean item=new t_attributeBean ();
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
				// With no table file, both collections stay empty after the clear above.
				Logger.err ("找不到配置数据："+typeof(t_attributeBean).Name + ".bytes");
			}

		}

	}
}
