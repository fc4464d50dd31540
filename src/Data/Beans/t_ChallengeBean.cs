/// <summary>
/// t_ChallengeBean
/// 对应同一类型表格t_Challenge
/// 
/// Auto Generation Code
/// 
/// time: 2015年01月24日 11:08:47.792
/// </summary>
using CodeStage.AntiCheat.ObscuredTypes;

namespace Data.Beans
{
	public class t_ChallengeBean
	{
		/// <summary>
		/// The two integer columns are ObscuredInt fields: the int properties decode on get and
		/// encode on set, while the string columns are plain auto-properties.
		/// </summary>
		private ObscuredInt m_t_id;
		private ObscuredInt m_t_map;
		public t_ChallengeBean () {}
		public int t_id
		{
			get {return (int)this.m_t_id; }
			set { this.m_t_id = value; }
		}
		
		public string t_name { get; set; }
		
		public string t_pic { get; set; }
		
		public int t_map
		{
			get {return (int)this.m_t_map; }
			set { this.m_t_map = value; }
		}
		
		public string t_type { get; set; }
		
		public string t_description { get; set; }
		
		public string t_monsters { get; set; }
		
		public string t_award_item { get; set; }
		

        /// <summary>
        /// 关卡挑战表.txt
        /// </summary>
        /// <param name="dis"></param>
		public void LoadData(DataInputStream dis)
		{
			// Reads an int, three strings, an int, then three strings; each read advances the
			// stream, so one read out of order misaligns every later column and the next row. A
			// null stream reads nothing.
			if(dis != null)
			{
				{
					this.m_t_id = dis.ReadInt();
				}
				{
					this.t_name = dis.ReadUTF();
				}
				{
					this.t_pic = dis.ReadUTF();
				}
				{
					this.m_t_map = dis.ReadInt();
				}
				{
					this.t_type = dis.ReadUTF();
				}
				{
					this.t_description = dis.ReadUTF();
				}
				{
					this.t_monsters = dis.ReadUTF();
				}
				{
					this.t_award_item = dis.ReadUTF();
				}
			}
		}
	}
}
