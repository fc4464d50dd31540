/*
 * Holds one record of a nine-column table. Its four integer columns are kept in ObscuredInt fields
 * behind public int properties, and its five string columns are plain auto-properties. LoadData
 * fills all nine from a DataInputStream in one fixed order.
 */
using Data;
using CodeStage.AntiCheat.ObscuredTypes;
namespace Data {
	namespace Beans {
		public class t_decorateBean
        {        
             /// <summary>
             /// Backing field kept encrypted in memory. The int property converts on each get and
             /// set, as do the other ObscuredInt pairs below.
             /// </summary>
             private ObscuredInt m_t_id;
                public int t_id
                {
                      get { return m_t_id; }
                      set { m_t_id = value; }
                }
                      
                public string t_name { get; set; }
                      
             private ObscuredInt m_t_quality;
                public int t_quality
                {
                      get { return m_t_quality; }
                      set { m_t_quality = value; }
                }
                      
                public string t_model { get; set; }
                      
             private ObscuredInt m_t_attributeId;
                public int t_attributeId
                {
                      get { return m_t_attributeId; }
                      set { m_t_attributeId = value; }
                }
                      
             private ObscuredInt m_t_mallId;
                public int t_mallId
                {
                      get { return m_t_mallId; }
                      set { m_t_mallId = value; }
                }
                      
                public string t_icon { get; set; }
                      
                public string t_bg_icon { get; set; }
                      
                public string t_model_bg { get; set; }
            		

			        /// <summary>
			        /// Reads four ints and five strings, interleaved exactly as the stream stores
			        /// them. Reordering any line shifts every column after it.
			        /// </summary>
			        public void LoadData(DataInputStream dis)
                    {
                        // A null stream leaves the bean untouched and raises no exception.
                        if (dis == null)
                            return;
                         
                      this.m_t_id = dis.ReadInt();
                      this.t_name = dis.ReadUTF();
                      this.m_t_quality = dis.ReadInt();
                      this.t_model = dis.ReadUTF();
                      this.m_t_attributeId = dis.ReadInt();
                      this.m_t_mallId = dis.ReadInt();
                      this.t_icon = dis.ReadUTF();
                      this.t_bg_icon = dis.ReadUTF();
                      this.t_model_bg = dis.ReadUTF();
                              
			        }
        }
	}
}
