/*
 * Holds one t_signin reward row for a given month and day: an id, an award item string, and a
 * currency amount with its type code, all filled by LoadData. The five ints are ObscuredInt fields
 * behind int properties. The t_award_item field is a plain string.
 */
using UnityEngine;
using Data.Beans;

namespace Data.Beans
{
	public class t_signinBean {

		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_id;		// id
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_month;		// 月份
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_day;		// 天
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_award_money_type;		// 奖励货币类型 1金币 2钻石
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_award_money;		// 奖励货币数量
		public t_signinBean(){}

		public int t_id
		{
			set { m_t_id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_t_id; }
		}

		public int t_month
		{
			set { m_t_month = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_t_month; }
		}

		public int t_day
		{
			set { m_t_day = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_t_day; }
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
		/// Reads t_id, t_month and t_day, then the t_award_item string, then t_award_money_type and
		/// t_award_money. In t_newuersigninBean the item string follows the id directly, so the two
		/// readers cannot be swapped. A null stream leaves every field unchanged.
		/// </summary>
		public void LoadData ( DataInputStream dis) {
			if (dis == null) return;
				
				m_t_id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				m_t_month = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				m_t_day = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				t_award_item = (string)dis.ReadUTF();
				m_t_award_money_type = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				m_t_award_money = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
		}
	}
}
