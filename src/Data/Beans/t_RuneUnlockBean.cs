/// <summary>
/// t_RuneUnlockBean
/// 对应同一类型表格t_RuneUnlock
/// 
/// Auto Generation Code
/// 
/// time: 2015年01月24日 11:08:47.792
/// </summary>
using CodeStage.AntiCheat.ObscuredTypes;

namespace Data.Beans
{
	/// <summary>
	/// One t_RuneUnlock row made of six integer columns; every column is stored in an ObscuredInt
	/// field and exposed as a plain int property that converts on each access.
	/// </summary>
	public class t_RuneUnlockBean
	{
		private ObscuredInt m_id;
		private ObscuredInt m_index;
		private ObscuredInt m_type;
		private ObscuredInt m_moneyType;
		private ObscuredInt m_money;
		private ObscuredInt m_unLockLevel;
		public t_RuneUnlockBean () {}
		public int id
		{
			get {return (int)this.m_id; }
			set { this.m_id = value; }
		}
		
		public int index
		{
			get {return (int)this.m_index; }
			set { this.m_index = value; }
		}
		
		public int type
		{
			get {return (int)this.m_type; }
			set { this.m_type = value; }
		}
		
		public int moneyType
		{
			get {return (int)this.m_moneyType; }
			set { this.m_moneyType = value; }
		}
		
		public int money
		{
			get {return (int)this.m_money; }
			set { this.m_money = value; }
		}
		
		public int unLockLevel
		{
			get {return (int)this.m_unLockLevel; }
			set { this.m_unLockLevel = value; }
		}
		

        /// <summary>
        /// 符文解锁.txt
        /// </summary>
        /// <param name="dis"></param>
		public void LoadData(DataInputStream dis)
		{
			// Reads exactly six ints in declaration order: id, index, type, moneyType, money,
			// unLockLevel. The stream position after this call is where the next row starts, so
			// the count and order of reads must match the table layout.
			if(dis != null)
			{
				{
					this.m_id = dis.ReadInt();
				}
				{
					this.m_index = dis.ReadInt();
				}
				{
					this.m_type = dis.ReadInt();
				}
				{
					this.m_moneyType = dis.ReadInt();
				}
				{
					this.m_money = dis.ReadInt();
				}
				{
					this.m_unLockLevel = dis.ReadInt();
				}
			}
		}
	}
}
