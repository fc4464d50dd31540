/// <summary>
/// LanguageBean
/// 对应同一类型表格Language
/// 
/// Auto Generation Code
/// 
/// time: 2015年01月24日 11:08:47.791
/// </summary>
using CodeStage.AntiCheat.ObscuredTypes;

namespace Data.Beans
{
	/// <summary>
	/// One Language table row; id is stored as an ObscuredInt, which keeps it encoded in memory and
	/// converts implicitly in the property.
	/// </summary>
	public class LanguageBean
	{
		private ObscuredInt m_id;
		public LanguageBean () {}
		public int id
		{
			get {return (int)this.m_id; }
			set { this.m_id = value; }
		}
		
		public string code_enum { get; set; }
		
		public string content { get; set; }
		

        /// <summary>
        /// LanguageBean.txt
        /// </summary>
        /// <param name="dis"></param>
		public void LoadData(DataInputStream dis)
		{
			// Reads an int and then two strings, matching the record order; a null stream reads
			// nothing.
			if(dis != null)
			{
				{
					this.m_id = dis.ReadInt();
				}
				{
					this.code_enum = dis.ReadUTF();
				}
				{
					this.content = dis.ReadUTF();
				}
			}
		}
	}
}
