/// <summary>
/// t_ChallengeRuleBean
/// 对应同一类型表格t_ChallengeRule
/// 
/// Auto Generation Code
/// 
/// time: 2015年01月24日 11:08:47.792
/// </summary>
using CodeStage.AntiCheat.ObscuredTypes;

namespace Data.Beans
{
	/// <summary>
	/// One t_ChallengeRule row: three integer columns stored as ObscuredInt, plus a description
	/// string.
	/// </summary>
	public class t_ChallengeRuleBean
	{
		private ObscuredInt m_t_id;
		private ObscuredInt m_t_type;
		private ObscuredInt m_t_param_1;
		public t_ChallengeRuleBean () {}
		public int t_id
		{
			get {return (int)this.m_t_id; }
			set { this.m_t_id = value; }
		}
		
		public int t_type
		{
			get {return (int)this.m_t_type; }
			set { this.m_t_type = value; }
		}
		
		public int t_param_1
		{
			get {return (int)this.m_t_param_1; }
			set { this.m_t_param_1 = value; }
		}
		
		public string t_desc { get; set; }
		

        /// <summary>
        /// 挑战星级规则表.txt
        /// </summary>
        /// <param name="dis"></param>
		public void LoadData(DataInputStream dis)
		{
			// Consumes three ints and one string in that order. With a null stream nothing is
			// read, so a new instance keeps zeros and a null t_desc.
			if(dis != null)
			{
				{
					this.m_t_id = dis.ReadInt();
				}
				{
					this.m_t_type = dis.ReadInt();
				}
				{
					this.m_t_param_1 = dis.ReadInt();
				}
				{
					this.t_desc = dis.ReadUTF();
				}
			}
		}
	}
}
