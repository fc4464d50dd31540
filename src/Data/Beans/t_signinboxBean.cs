/*
 * Holds one t_signinbox row: the same month, day and reward fields as t_signinBean, plus two icon
 * strings, all set by LoadData. The five ints are ObscuredInt fields converted by their int
 * properties. The item and icon strings are plain auto-properties.
 */
using UnityEngine;
using Data.Beans;

namespace Data.Beans
{
	public class t_signinboxBean {

		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_id;		// id
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_month;		// 月份
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_day;		// 天
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_award_money_type;		// 奖励货币类型 1金币 2钻石
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_award_money;		// 奖励货币数量
		public t_signinboxBean(){}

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

		public string t_boxicon{get;set;}


		public string t_openboxicon{get;set;}


		/// <summary>
		/// Reads the same six values in the same order as t_signinBean.LoadData, then t_boxicon and
		/// t_openboxicon. A t_signinbox record is therefore a t_signin record followed by two
		/// strings. A null stream returns before any field is set.
		/// </summary>
		public void LoadData ( DataInputStream dis) {
			if (dis == null) return;
				
				m_t_id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				m_t_month = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				m_t_day = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				t_award_item = (string)dis.ReadUTF();
				m_t_award_money_type = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				m_t_award_money = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				t_boxicon = (string)dis.ReadUTF();
				t_openboxicon = (string)dis.ReadUTF();
		}
	}
}
