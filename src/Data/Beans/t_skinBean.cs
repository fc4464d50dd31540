/*
 * Holds one row of the skin table: ids for the hero, animations, attribute and mall links, plus
 * model and image names. Integers sit in ObscuredInt fields behind int properties, and text sits
 * in string properties. LoadData fills all 17 columns from a DataInputStream in a fixed sequence
 * of ten integers and seven strings, interleaved, and that sequence defines the record layout.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;

namespace Data.Beans
{
    /// <summary>
    /// No lookups are resolved here: t_heroId, t_attributeId and t_mallId stay raw numbers for
    /// other code to match.
    /// </summary>
    public class t_skinBean
    { 
        //编号  
        private ObscuredInt m_t_id;          //编号  
        //皮肤名称  
        public String t_name { get; set; }          //皮肤名称  
        //品质  
        private ObscuredInt m_t_quality;          //品质  
        //英雄编号  
        private ObscuredInt m_t_heroId;          //英雄编号  
        //城内模型  
        public String t_model_city { get; set; }          //城内模型  
        //模型名称  
        public String t_model { get; set; }          //模型名称  
        ////英雄模型编号  
        public String t_effect { get; set; }          ////英雄模型编号  
        //战斗动作  
        private ObscuredInt m_t_animId;          //战斗动作  
        //头像  
        public String t_avatar { get; set; }          //头像  
        //底图  
        public String t_bg_icon { get; set; }          //底图  
        //准备动作  
        private ObscuredInt m_t_readyAnimId;          //准备动作  
        //选择动作  
        private ObscuredInt m_t_showAnimId;          //选择动作  
        //胜利动作  
        private ObscuredInt m_t_winAnimId;          //胜利动作  
        //失败动作  
        private ObscuredInt m_t_loseAnimid;          //失败动作  
        //英雄头像编号  
        public String t_heroHead { get; set; }          //英雄头像编号  
        //属性链接编号  
        private ObscuredInt m_t_attributeId;          //属性链接编号  
        //商城编号  
        private ObscuredInt m_t_mallId;          //商城编号  


        /// <summary>
        /// The int properties wrap the ObscuredInt fields through implicit conversion; t_id is the
        /// first value read for each skin.
        /// </summary>
        public int t_id { get { return m_t_id; } set { m_t_id = value; } }          //编号  
        public int t_quality { get { return m_t_quality; } set { m_t_quality = value; } }          //品质  
        public int t_heroId { get { return m_t_heroId; } set { m_t_heroId = value; } }          //英雄编号  
        public int t_animId { get { return m_t_animId; } set { m_t_animId = value; } }          //战斗动作  
        public int t_readyAnimId { get { return m_t_readyAnimId; } set { m_t_readyAnimId = value; } }          //准备动作  
        public int t_showAnimId { get { return m_t_showAnimId; } set { m_t_showAnimId = value; } }          //选择动作  
        public int t_winAnimId { get { return m_t_winAnimId; } set { m_t_winAnimId = value; } }          //胜利动作  
        public int t_loseAnimid { get { return m_t_loseAnimid; } set { m_t_loseAnimid = value; } }          //失败动作  
        public int t_attributeId { get { return m_t_attributeId; } set { m_t_attributeId = value; } }          //属性链接编号  
        public int t_mallId { get { return m_t_mallId; } set { m_t_mallId = value; } }          //商城编号  



        /// <summary>
        /// Reads exactly one record; each call advances the stream, so the statement order must
        /// match the stored column order or every later value is misread.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            // A null stream leaves the object unchanged and throws nothing.
            if (dis != null)
            {
                this.m_t_id = dis.ReadInt();  //编号  
                this.t_name = dis.ReadUTF();  //皮肤名称  
                this.m_t_quality = dis.ReadInt();  //品质  
                this.m_t_heroId = dis.ReadInt();  //英雄编号  
                // Three strings follow in a row here: t_model_city, t_model and t_effect, then the
                // integer t_animId.
                this.t_model_city = dis.ReadUTF();  //城内模型  
                this.t_model = dis.ReadUTF();  //模型名称  
                this.t_effect = dis.ReadUTF();  ////英雄模型编号  
                this.m_t_animId = dis.ReadInt();  //战斗动作  
                this.t_avatar = dis.ReadUTF();  //头像  
                this.t_bg_icon = dis.ReadUTF();  //底图  
                this.m_t_readyAnimId = dis.ReadInt();  //准备动作  
                this.m_t_showAnimId = dis.ReadInt();  //选择动作  
                this.m_t_winAnimId = dis.ReadInt();  //胜利动作  
                this.m_t_loseAnimid = dis.ReadInt();  //失败动作  
                this.t_heroHead = dis.ReadUTF();  //英雄头像编号  
                this.m_t_attributeId = dis.ReadInt();  //属性链接编号  
                // t_mallId is the 17th and last value of the record.
                this.m_t_mallId = dis.ReadInt();  //商城编号  

            }
        }
    }
}
