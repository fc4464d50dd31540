/// <summary>
/// t_actionBean
/// 对应同一类型表格t_action
/// 
/// Auto Generation Code
/// 
/// time: 2015年01月24日 11:08:47.792
/// </summary>
using CodeStage.AntiCheat.ObscuredTypes;

namespace Data.Beans
{
	/// <summary>
	/// One t_action row: eight integer columns held in ObscuredInt fields and one name string, each
	/// exposed as a property.
	/// </summary>
	public class t_actionBean
	{
		private ObscuredInt m_t_id;
		private ObscuredInt m_t_owner;
		private ObscuredInt m_t_nextId;
		private ObscuredInt m_t_action_effect;
		private ObscuredInt m_t_playTime;
		private ObscuredInt m_t_cross_during;
		private ObscuredInt m_t_sound;
		private ObscuredInt m_t_voice;
		/// <summary>
		/// The empty constructor leaves every int at zero and t_name null until LoadData or the
		/// setters assign them.
		/// </summary>
		public t_actionBean () {}
		public int t_id
		{
			get {return (int)this.m_t_id; }
			set { this.m_t_id = value; }
		}
		
		public int t_owner
		{
			get {return (int)this.m_t_owner; }
			set { this.m_t_owner = value; }
		}
		
		/// <summary>
		/// t_name is the only string column and sits third in the record, between t_owner and
		/// t_nextId.
		/// </summary>
		public string t_name { get; set; }
		
		public int t_nextId
		{
			get {return (int)this.m_t_nextId; }
			set { this.m_t_nextId = value; }
		}
		
		public int t_action_effect
		{
			get {return (int)this.m_t_action_effect; }
			set { this.m_t_action_effect = value; }
		}
		
		public int t_playTime
		{
			get {return (int)this.m_t_playTime; }
			set { this.m_t_playTime = value; }
		}
		
		public int t_cross_during
		{
			get {return (int)this.m_t_cross_during; }
			set { this.m_t_cross_during = value; }
		}
		
		public int t_sound
		{
			get {return (int)this.m_t_sound; }
			set { this.m_t_sound = value; }
		}
		
		public int t_voice
		{
			get {return (int)this.m_t_voice; }
			set { this.m_t_voice = value; }
		}
		

        /// <summary>
        /// action.txt
        /// </summary>
        /// <param name="dis"></param>
		public void LoadData(DataInputStream dis)
		{
			// A null stream skips loading entirely. Otherwise two ints, one string and six ints
			// are consumed in this order; adding a column to the table means adding a read at the
			// matching position, or every later value and row shifts.
			if(dis != null)
			{
				{
					this.m_t_id = dis.ReadInt();
				}
				{
					this.m_t_owner = dis.ReadInt();
				}
				{
					this.t_name = dis.ReadUTF();
				}
				{
					this.m_t_nextId = dis.ReadInt();
				}
				{
					this.m_t_action_effect = dis.ReadInt();
				}
				{
					this.m_t_playTime = dis.ReadInt();
				}
				{
					this.m_t_cross_during = dis.ReadInt();
				}
				{
					this.m_t_sound = dis.ReadInt();
				}
				{
					this.m_t_voice = dis.ReadInt();
				}
			}
		}
	}
}
