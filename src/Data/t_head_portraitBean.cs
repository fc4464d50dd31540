/*
 * Holds one record of a seven-column table. Three ints are kept encrypted in ObscuredInt fields
 * behind int properties, and four strings are auto-properties. LoadData reads them from a
 * DataInputStream in one fixed interleaved order.
 */
using Data;
using CodeStage.AntiCheat.ObscuredTypes;
namespace Data {
	namespace Beans {
		public class t_head_portraitBean
        {        
             private ObscuredInt m_t_id;
                public int t_id
                {
                      get { return m_t_id; }
                      set { m_t_id = value; }
                }
                      
                public string t_name { get; set; }
                      
                public string t_icon { get; set; }
                      
             private ObscuredInt m_t_state;
                public int t_state
                {
                      get { return m_t_state; }
                      set { m_t_state = value; }
                }
                      
             private ObscuredInt m_t_sort;
                public int t_sort
                {
                      get { return m_t_sort; }
                      set { m_t_sort = value; }
                }
                      
                public string t_effect { get; set; }
                      
                public string t_head_frame { get; set; }
            		

			        /// <summary>
			        /// Reads int, string, string, int, int, string, string. A different order would
			        /// misread every column after the first change.
			        /// </summary>
			        public void LoadData(DataInputStream dis)
                    {
                        // A null stream leaves the bean unchanged and throws nothing.
                        if (dis == null)
                            return;
                         
                      this.m_t_id = dis.ReadInt();
                      this.t_name = dis.ReadUTF();
                      this.t_icon = dis.ReadUTF();
                      this.m_t_state = dis.ReadInt();
                      this.m_t_sort = dis.ReadInt();
                      this.t_effect = dis.ReadUTF();
                      this.t_head_frame = dis.ReadUTF();
                              
			        }
        }
	}
}
