/*
 * Holds one record of a 14-column table and fills it from a binary stream. Its ten integer columns
 * are kept in ObscuredInt fields, which hold the value encrypted, behind public int properties.
 * Its four string columns are plain auto-properties. LoadData reads every column from a
 * DataInputStream in a single fixed order that interleaves ints and strings. The stream must be at
 * the start of a record, and it is left just past it.
 */
using Data;
using CodeStage.AntiCheat.ObscuredTypes;
namespace Data {
	namespace Beans {
		public class t_guideBean
        {        
             /// <summary>
             /// Encrypted backing field. The int property converts on each get and set, as do all
             /// the ObscuredInt pairs in this class.
             /// </summary>
             private ObscuredInt m_t_id;
                public int t_id
                {
                      get { return m_t_id; }
                      set { m_t_id = value; }
                }
                      
             private ObscuredInt m_t_step;
                public int t_step
                {
                      get { return m_t_step; }
                      set { m_t_step = value; }
                }
                      
             private ObscuredInt m_t_type;
                public int t_type
                {
                      get { return m_t_type; }
                      set { m_t_type = value; }
                }
                      
             private ObscuredInt m_t_showMask;
                public int t_showMask
                {
                      get { return m_t_showMask; }
                      set { m_t_showMask = value; }
                }
                      
                /// <summary>
                /// t_param, t_mapPoint and t_arrowPoint are stored as the raw strings read. No
                /// parsing happens in this class.
                /// </summary>
                public string t_param { get; set; }
                      
                public string t_mapPoint { get; set; }
                      
                public string t_arrowPoint { get; set; }
                      
             private ObscuredInt m_t_arrowDir;
                public int t_arrowDir
                {
                      get { return m_t_arrowDir; }
                      set { m_t_arrowDir = value; }
                }
                      
                public string t_dialoguet { get; set; }
                      
             /// <summary>
             /// This pair has no t_ prefix, unlike every other column, but it is read the same way,
             /// straight after t_dialoguet.
             /// </summary>
             private ObscuredInt m_dialogueDir;
                public int dialogueDir
                {
                      get { return m_dialogueDir; }
                      set { m_dialogueDir = value; }
                }
                      
             private ObscuredInt m_t_clickSkip;
                public int t_clickSkip
                {
                      get { return m_t_clickSkip; }
                      set { m_t_clickSkip = value; }
                }
                      
             /// <summary>
             /// t_clickSkip, t_disableOther and t_disableAll are plain ints. Nothing here limits
             /// them to 0 or 1.
             /// </summary>
             private ObscuredInt m_t_disableOther;
                public int t_disableOther
                {
                      get { return m_t_disableOther; }
                      set { m_t_disableOther = value; }
                }
                      
             private ObscuredInt m_t_disableAll;
                public int t_disableAll
                {
                      get { return m_t_disableAll; }
                      set { m_t_disableAll = value; }
                }
                      
             private ObscuredInt m_t_time;
                public int t_time
                {
                      get { return m_t_time; }
                      set { m_t_time = value; }
                }
            		

			        /// <summary>
			        /// Reads four ints, three strings, an int, a string, then five ints. Any
			        /// reordering shifts every later column onto the wrong data.
			        /// </summary>
			        public void LoadData(DataInputStream dis)
                    {
                        // A null stream returns at once and leaves every property as it was.
                        if (dis == null)
                            return;
                         
                      this.m_t_id = dis.ReadInt();
                      this.m_t_step = dis.ReadInt();
                      this.m_t_type = dis.ReadInt();
                      this.m_t_showMask = dis.ReadInt();
                      this.t_param = dis.ReadUTF();
                      this.t_mapPoint = dis.ReadUTF();
                      this.t_arrowPoint = dis.ReadUTF();
                      this.m_t_arrowDir = dis.ReadInt();
                      this.t_dialoguet = dis.ReadUTF();
                      // Assigns the m_dialogueDir field directly rather than the dialogueDir
                      // property. Both go through the same int conversion.
                      this.m_dialogueDir = dis.ReadInt();
                      this.m_t_clickSkip = dis.ReadInt();
                      this.m_t_disableOther = dis.ReadInt();
                      this.m_t_disableAll = dis.ReadInt();
                      // Last column. The stream is now positioned after this record.
                      this.m_t_time = dis.ReadInt();
                              
			        }
        }
	}
}
