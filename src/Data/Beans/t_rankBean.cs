/*
 * Holds one t_rank row: an id, the start and end rank values of the band, and a display text and
 * an icon string, all set by LoadData. The numeric fields are ObscuredInt values behind int
 * properties.
 */
using UnityEngine;
using Data.Beans;

namespace Data.Beans
{
	public class t_rankBean {

		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_id;		// id
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_start_rankvalue;		// 段位开始段值
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_end_rankvalue;		// 段位结束段值
		public t_rankBean(){}

		public int t_id
		{
			set { m_t_id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_t_id; }
		}

		public int t_start_rankvalue
		{
			set { m_t_start_rankvalue = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_t_start_rankvalue; }
		}

		public int t_end_rankvalue
		{
			set { m_t_end_rankvalue = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_t_end_rankvalue; }
		}

		public string t_rank_text{get;set;}


		public string t_rank_icon{get;set;}


		/// <summary>
		/// Here all three ints come first and both strings come last: t_id, then start, then end,
		/// then t_rank_text and t_rank_icon. A null stream returns with nothing changed.
		/// </summary>
		public void LoadData ( DataInputStream dis) {
			if (dis == null) return;
				
				m_t_id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				m_t_start_rankvalue = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				m_t_end_rankvalue = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				t_rank_text = (string)dis.ReadUTF();
				t_rank_icon = (string)dis.ReadUTF();
		}
	}
}
