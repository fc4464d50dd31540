/*
 * Holds one record of a 19-column table and fills it from a binary stream. Its seven integer
 * columns are kept encrypted in ObscuredInt fields behind public int properties. Its twelve string
 * columns are plain auto-properties. LoadData does not read in declaration order: it reads all
 * seven ints first, then all twelve strings. The stream layout therefore follows LoadData, not the
 * order of the properties in the class.
 */
using Data;
using CodeStage.AntiCheat.ObscuredTypes;
namespace Data {
	namespace Beans {
		public class t_equipBean
        {        
             /// <summary>
             /// Each ObscuredInt field stores its value encrypted, and the matching int property
             /// converts on get and set.
             /// </summary>
             private ObscuredInt m_t_id;
                public int t_id
                {
                      get { return m_t_id; }
                      set { m_t_id = value; }
                }
                      
             private ObscuredInt m_t_pos;
                public int t_pos
                {
                      get { return m_t_pos; }
                      set { m_t_pos = value; }
                }
                      
             private ObscuredInt m_t_ravity;
                public int t_ravity
                {
                      get { return m_t_ravity; }
                      set { m_t_ravity = value; }
                }
                      
             private ObscuredInt m_t_set;
                public int t_set
                {
                      get { return m_t_set; }
                      set { m_t_set = value; }
                }
                      
                /// <summary>
                /// Although declared among the ints, t_type is read only after all seven integer
                /// columns.
                /// </summary>
                public string t_type { get; set; }
                      
                public string t_value { get; set; }
                      
                public string t_des { get; set; }
                      
             private ObscuredInt m_t_improved_type;
                public int t_improved_type
                {
                      get { return m_t_improved_type; }
                      set { m_t_improved_type = value; }
                }
                      
             private ObscuredInt m_t_base_fight;
                public int t_base_fight
                {
                      get { return m_t_base_fight; }
                      set { m_t_base_fight = value; }
                }
                      
             private ObscuredInt m_t_refine_able;
                public int t_refine_able
                {
                      get { return m_t_refine_able; }
                      set { m_t_refine_able = value; }
                }
                      
                /// <summary>
                /// The nine improved and refine columns are stored exactly as read. No splitting or
                /// number parsing happens in this class.
                /// </summary>
                public string t_improved_proprety_level { get; set; }
                      
                public string t_improved_proprety_type { get; set; }
                      
                public string t_improved_proprety_value { get; set; }
                      
                public string t_improved_proprety_fight { get; set; }
                      
                public string t_refine_proprety_level { get; set; }
                      
                public string t_refine_proprety_type { get; set; }
                      
                public string t_refine_proprety_value { get; set; }
                      
                public string t_refine_proprety_fight { get; set; }
                      
                public string t_refine_gorw_fight { get; set; }
            		

			        /// <summary>
			        /// Reads one record: seven ReadInt calls, then twelve ReadUTF calls. Inserting
			        /// a new int column among the strings, or following declaration order, would
			        /// misread every column after the change.
			        /// </summary>
			        public void LoadData(DataInputStream dis)
                    {
                        // A null stream returns without touching any field.
                        if (dis == null)
                            return;
                         
                      this.m_t_id = dis.ReadInt();
                      this.m_t_pos = dis.ReadInt();
                      this.m_t_ravity = dis.ReadInt();
                      this.m_t_set = dis.ReadInt();
                      this.m_t_improved_type = dis.ReadInt();
                      this.m_t_base_fight = dis.ReadInt();
                      this.m_t_refine_able = dis.ReadInt();
                      // Here the reads switch from integers to strings. Every column from here to
                      // the end is read with ReadUTF.
                      this.t_type = dis.ReadUTF();
                      this.t_value = dis.ReadUTF();
                      this.t_des = dis.ReadUTF();
                      this.t_improved_proprety_level = dis.ReadUTF();
                      this.t_improved_proprety_type = dis.ReadUTF();
                      this.t_improved_proprety_value = dis.ReadUTF();
                      this.t_improved_proprety_fight = dis.ReadUTF();
                      this.t_refine_proprety_level = dis.ReadUTF();
                      this.t_refine_proprety_type = dis.ReadUTF();
                      this.t_refine_proprety_value = dis.ReadUTF();
                      this.t_refine_proprety_fight = dis.ReadUTF();
                      // Last column. After this line the stream is positioned just past this
                      // record.
                      this.t_refine_gorw_fight = dis.ReadUTF();
                              
			        }
        }
	}
}
