/*
 * Holds one row of the wing table, with four integers kept in ObscuredInt fields behind int
 * properties and four strings for name, model and icons. LoadData reads all eight from a
 * DataInputStream in a fixed interleaved order.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;

namespace Data.Beans
{
    public class t_wingBean
    { 
        //编号  
        private ObscuredInt m_t_id;          //编号  
        //名称  
        public String t_name { get; set; }          //名称  
        //品质  
        private ObscuredInt m_t_quality;          //品质  
        //模型  
        public String t_model { get; set; }          //模型  
        //属性链接编号  
        private ObscuredInt m_t_attributeId;          //属性链接编号  
        //商城编号  
        private ObscuredInt m_t_mallId;          //商城编号  
        //图标  
        public String t_icon { get; set; }          //图标  
        //背景图标  
        public String t_bg_icon { get; set; }          //背景图标  


        /// <summary>
        /// Only the four numeric columns need properties here; the ObscuredInt fields convert to
        /// int implicitly.
        /// </summary>
        public int t_id { get { return m_t_id; } set { m_t_id = value; } }          //编号  
        public int t_quality { get { return m_t_quality; } set { m_t_quality = value; } }          //品质  
        public int t_attributeId { get { return m_t_attributeId; } set { m_t_attributeId = value; } }          //属性链接编号  
        public int t_mallId { get { return m_t_mallId; } set { m_t_mallId = value; } }          //商城编号  



        /// <summary>
        /// Read order is id, name, quality, model, attributeId, mallId, icon, bg_icon; changing it
        /// misreads the record, and a null stream leaves the object unchanged.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                this.m_t_id = dis.ReadInt();  //编号  
                this.t_name = dis.ReadUTF();  //名称  
                this.m_t_quality = dis.ReadInt();  //品质  
                this.t_model = dis.ReadUTF();  //模型  
                this.m_t_attributeId = dis.ReadInt();  //属性链接编号  
                this.m_t_mallId = dis.ReadInt();  //商城编号  
                this.t_icon = dis.ReadUTF();  //图标  
                this.t_bg_icon = dis.ReadUTF();  //背景图标  

            }
        }
    }
}
