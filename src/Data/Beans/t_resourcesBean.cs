/*
 * Holds one t_resources row: an id, a name, and three integers for type, number and an extra
 * value, loaded from a binary stream by LoadData. Each int is kept as an ObscuredInt. Reading any
 * int property decodes the stored value, and setting one stores it in obscured form again.
 */
using UnityEngine;
using Data.Beans;

namespace Data.Beans
{
	public class t_resourcesBean {

		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_id;		// id
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_int_type;		// 类型
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_int_num;		// 数值
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_int_expand;		// 扩展属性
		public t_resourcesBean(){}

		public int t_id
		{
			set { m_t_id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_t_id; }
		}

		public string t_name{get;set;}


		public int t_int_type
		{
			set { m_t_int_type = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_t_int_type; }
		}

		public int t_int_num
		{
			set { m_t_int_num = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_t_int_num; }
		}

		public int t_int_expand
		{
			set { m_t_int_expand = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_t_int_expand; }
		}


		/// <summary>
		/// Reads t_id, then t_name, then t_int_type, t_int_num and t_int_expand. On a fresh object,
		/// a null stream returns early and leaves zeros and a null name.
		/// </summary>
		public void LoadData ( DataInputStream dis) {
			if (dis == null) return;
				
				m_t_id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				t_name = (string)dis.ReadUTF();
				m_t_int_type = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				m_t_int_num = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				m_t_int_expand = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
		}
	}
}
