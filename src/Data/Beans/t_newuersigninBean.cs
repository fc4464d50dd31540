/*
 * Holds one t_newuersignin reward row: an id, an award item string, and a currency amount with its
 * type code, all filled by LoadData. The integers are stored as ObscuredInt and converted by their
 * properties.
 */
using UnityEngine;
using Data.Beans;

namespace Data.Beans
{
	public class t_newuersigninBean {

		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_id;		// id
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_award_money_type;		// 奖励货币类型 1金币 2钻石
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_award_money;		// 奖励货币数量
		public t_newuersigninBean(){}

		public int t_id
		{
			set { m_t_id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_t_id; }
		}

		public string t_award_item{get;set;}


		public int t_award_money_type
		{
			set { m_t_award_money_type = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_t_award_money_type; }
		}

		public int t_award_money
		{
			set { m_t_award_money = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_t_award_money; }
		}


		/// <summary>
		/// Reads t_id, then t_award_item, then t_award_money_type and t_award_money, in that order.
		/// A null stream leaves the object untouched.
		/// </summary>
		public void LoadData ( DataInputStream dis) {
			if (dis == null) return;
				
				m_t_id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				t_award_item = (string)dis.ReadUTF();
				m_t_award_money_type = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				m_t_award_money = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
		}
	}
}
