/*
 * Holds one record of a 19-column table and fills it from a binary stream. Its 15 integer columns
 * are kept in ObscuredInt fields, which store the value encrypted in memory, behind public int
 * properties. Its four string columns are plain auto-properties. LoadData is the only code here
 * that fills the bean. It reads the columns in one fixed sequence, so the stream must start at a
 * record and ends just past it. The first six columns match t_coinmallBean in order and type, but
 * the two layouts diverge after that and cannot be read with each other's LoadData.
 */
using Data;
using CodeStage.AntiCheat.ObscuredTypes;
namespace Data {
	namespace Beans {
		public class t_exchangeBean
        {        
             /// <summary>
             /// Backing field kept encrypted. The int property converts on every get and set, as do
             /// all the ObscuredInt pairs in this class.
             /// </summary>
             private ObscuredInt m_t_id;
                public int t_id
                {
                      get { return m_t_id; }
                      set { m_t_id = value; }
                }
                      
                /// <summary>
                /// String columns are not obscured and stay null until LoadData runs.
                /// </summary>
                public string t_name { get; set; }
                      
                public string t_item_icon { get; set; }
                      
             private ObscuredInt m_t_item_id;
                public int t_item_id
                {
                      get { return m_t_item_id; }
                      set { m_t_item_id = value; }
                }
                      
             private ObscuredInt m_t_item_count;
                public int t_item_count
                {
                      get { return m_t_item_count; }
                      set { m_t_item_count = value; }
                }
                      
             private ObscuredInt m_t_index;
                public int t_index
                {
                      get { return m_t_index; }
                      set { m_t_index = value; }
                }
                      
                /// <summary>
                /// In t_coinmallBean the seventh column is t_description. Here it is t_bg_icon, and
                /// the columns after it also differ.
                /// </summary>
                public string t_bg_icon { get; set; }
                      
                public string t_icon_title { get; set; }
                      
             private ObscuredInt m_t_item_exchang_id;
                public int t_item_exchang_id
                {
                      get { return m_t_item_exchang_id; }
                      set { m_t_item_exchang_id = value; }
                }
                      
             private ObscuredInt m_t_exchange_count;
                public int t_exchange_count
                {
                      get { return m_t_exchange_count; }
                      set { m_t_exchange_count = value; }
                }
                      
             private ObscuredInt m_t_item_discount;
                public int t_item_discount
                {
                      get { return m_t_item_discount; }
                      set { m_t_item_discount = value; }
                }
                      
             private ObscuredInt m_t_main_type;
                public int t_main_type
                {
                      get { return m_t_main_type; }
                      set { m_t_main_type = value; }
                }
                      
             private ObscuredInt m_t_status;
                public int t_status
                {
                      get { return m_t_status; }
                      set { m_t_status = value; }
                }
                      
             private ObscuredInt m_t_limit_type;
                public int t_limit_type
                {
                      get { return m_t_limit_type; }
                      set { m_t_limit_type = value; }
                }
                      
             private ObscuredInt m_t_limit_count;
                public int t_limit_count
                {
                      get { return m_t_limit_count; }
                      set { m_t_limit_count = value; }
                }
                      
             private ObscuredInt m_t_time_discount_start;
                public int t_time_discount_start
                {
                      get { return m_t_time_discount_start; }
                      set { m_t_time_discount_start = value; }
                }
                      
             private ObscuredInt m_t_time_discount_end;
                public int t_time_discount_end
                {
                      get { return m_t_time_discount_end; }
                      set { m_t_time_discount_end = value; }
                }
                      
             private ObscuredInt m_t_time_up;
                public int t_time_up
                {
                      get { return m_t_time_up; }
                      set { m_t_time_up = value; }
                }
                      
             private ObscuredInt m_t_time_down;
                public int t_time_down
                {
                      get { return m_t_time_down; }
                      set { m_t_time_down = value; }
                }
            		

			        /// <summary>
			        /// Reads 19 columns: ReadUTF for t_name, t_item_icon, t_bg_icon and
			        /// t_icon_title, and ReadInt for the other 15.
			        /// </summary>
			        public void LoadData(DataInputStream dis)
                    {
                        // A null stream makes the method return immediately. All properties keep
                        // their previous values, and no exception is thrown.
                        if (dis == null)
                            return;
                         
                      // The order of these assignments is the record format. Moving one line
                      // misaligns every later column. For instance, swapping t_item_id and
                      // t_item_count would store each value in the other's property with no error.
                      this.m_t_id = dis.ReadInt();
                      this.t_name = dis.ReadUTF();
                      this.t_item_icon = dis.ReadUTF();
                      this.m_t_item_id = dis.ReadInt();
                      this.m_t_item_count = dis.ReadInt();
                      this.m_t_index = dis.ReadInt();
                      this.t_bg_icon = dis.ReadUTF();
                      this.t_icon_title = dis.ReadUTF();
                      // Ints go directly into the ObscuredInt fields. The implicit conversion
                      // encrypts them exactly as the property setters would.
                      this.m_t_item_exchang_id = dis.ReadInt();
                      this.m_t_exchange_count = dis.ReadInt();
                      this.m_t_item_discount = dis.ReadInt();
                      this.m_t_main_type = dis.ReadInt();
                      this.m_t_status = dis.ReadInt();
                      this.m_t_limit_type = dis.ReadInt();
                      this.m_t_limit_count = dis.ReadInt();
                      this.m_t_time_discount_start = dis.ReadInt();
                      this.m_t_time_discount_end = dis.ReadInt();
                      this.m_t_time_up = dis.ReadInt();
                      // Final column. After this line the stream is positioned at the start of
                      // whatever follows this record.
                      this.m_t_time_down = dis.ReadInt();
                              
			        }
        }
	}
}
