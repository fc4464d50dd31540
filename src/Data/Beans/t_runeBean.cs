/*
 * Holds one t_rune configuration row: an id, a name and a description, six integer settings, two
 * icon strings and a linked mall id, all filled by LoadData. Each int is wrapped in an ObscuredInt
 * field and exposed as an int property that converts on every access. The strings are plain
 * auto-properties. The class stores t_porperty and its t_attributeType code as bare numbers and
 * applies neither of them.
 */
using UnityEngine;
using Data.Beans;

namespace Data.Beans
{
	public class t_runeBean {

		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_id;		// id
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_type;		// 类型
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_sell_type;		// 出售价格类型 1金币 2钻石
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_sell_price;		// 出售价格
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_level;		// 等级限制
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_porperty;		// 提升属性
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_attributeType;		// 属性类型，0=今天输赢场次，1=所有输赢场次，2=体力上限，3=收获倍率，4=减少时间，5=经验加成
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_mallId;		// 关联商城id
		public t_runeBean(){}

		public int t_id
		{
			set { m_t_id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_t_id; }
		}

		public string t_name{get;set;}


		public string t_desc{get;set;}


		public int t_type
		{
			set { m_t_type = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_t_type; }
		}

		public int t_sell_type
		{
			set { m_t_sell_type = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_t_sell_type; }
		}

		public int t_sell_price
		{
			set { m_t_sell_price = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_t_sell_price; }
		}

		public int t_level
		{
			set { m_t_level = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_t_level; }
		}

		/// <summary>
		/// Holds the raw amount only; its meaning depends on the t_attributeType code, which is
		/// read separately.
		/// </summary>
		public int t_porperty
		{
			set { m_t_porperty = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_t_porperty; }
		}

		public int t_attributeType
		{
			set { m_t_attributeType = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_t_attributeType; }
		}

		public string t_icon1{get;set;}


		public string t_icon2{get;set;}


		public int t_mallId
		{
			set { m_t_mallId = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_t_mallId; }
		}


		/// <summary>
		/// Reads t_id, t_name and t_desc, then t_type, t_sell_type, t_sell_price, t_level,
		/// t_porperty and t_attributeType, then t_icon1 and t_icon2, and finally t_mallId. Each
		/// read takes the next stream value, so adding or reordering a column means changing this
		/// sequence in step with the data. A null stream returns before any field is set.
		/// </summary>
		public void LoadData ( DataInputStream dis) {
			if (dis == null) return;
				
				m_t_id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				t_name = (string)dis.ReadUTF();
				t_desc = (string)dis.ReadUTF();
				m_t_type = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				m_t_sell_type = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				m_t_sell_price = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				m_t_level = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				m_t_porperty = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				m_t_attributeType = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				t_icon1 = (string)dis.ReadUTF();
				t_icon2 = (string)dis.ReadUTF();
				m_t_mallId = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
		}
	}
}
