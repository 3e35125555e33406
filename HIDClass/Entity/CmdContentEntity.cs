/*
 * Carries one command's settings as serializable properties, each a plain get and set over its own
 * private field with no checks, so any int or null string is stored as given and callers must keep
 * the values consistent with the port and operation type.
 */
using System;

namespace HIDClass.Entity
{
    /// <summary>
    /// 弹键命令类
    /// </summary>
        [Serializable]
    public class CmdContentEntity
    {
        private int id;        //编号 

        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        private int cmdid;      //命令ID

        public int CmdID
        {
            get { return cmdid; }
            set { cmdid = value; }
        }
        private string cmdname;    //命令名字

        public string CmdName
        {
            get { return cmdname; }
            set { cmdname = value; }
        }
        private int porttype;  //端口类型(0-键盘,1-鼠标)

        public int PortType
        {
            get { return porttype; }
            set { porttype = value; }
        }
        /// <summary>
        /// The four NormalKey fields hold up to four key values side by side; nothing here orders
        /// them or marks unused slots, so a default instance reports 0 in each.
        /// </summary>
        private int nmakeyone; //键值1（命令内容为普通键时有效）

        public int NormalKeyOne
        {
            get { return nmakeyone; }
            set { nmakeyone = value; }
        }
        private int nmakeytwo;     //键值2

        public int NormalKeyTwo
        {
            get { return nmakeytwo; }
            set { nmakeytwo = value; }
        }

        private int nmakeythree;      //键值3

        public int NormalKeyThree
        {
            get { return nmakeythree; }
            set { nmakeythree = value; }
        }
        private int nmakeyfour;      //键值4

        public int NormalKeyFour
        {
            get { return nmakeyfour; }
            set { nmakeyfour = value; }
        }
        private int specialkey;//特殊键(命令内容为特殊键时有效) 
        
        public int SpecialKey
        {
            get { return specialkey; }
            set { specialkey = value; }
        }
        private int cmddetail; //命令详情(按排序规则)

        public int CmdDetail
        {
            get { return cmddetail; }
            set { cmddetail = value; }
        }
        /// <summary>
        /// The operation kinds are stored only as an int; the code here defines no mapping from
        /// numbers to click, press, release, delay or combination.
        /// </summary>
        private int operttype;//操作类型(单击、按下、释放、延时、键盘和鼠标组合按下) 

        public int OperteType
        {
            get { return operttype; }
            set { operttype = value; }
        }
        private string content;   //内容

        public string Content
        {
            get { return content; }
            set { content = value; }
        }

        /// <summary>
        /// The three mouse fields stay 0 for keyboard commands unless set, and being fields of a
        /// [Serializable] class they are saved along with the rest.
        /// </summary>
        private int mouselightindex;    //鼠标灯亮Index

        public int MouseLightIndex
        {
            get { return mouselightindex; }
            set { mouselightindex = value; }
        }

        private int mouselightcontrol;  //鼠标灯亮控制(开，闭，闪)

        public int MouseLightControl
        {
            get { return mouselightcontrol; }
            set { mouselightcontrol = value; }
        }

        private int mousebuttonindex;   //鼠标点击Index

        public int MouseButtonIndex
        {
            get { return mousebuttonindex; }
            set { mousebuttonindex = value; }
        }

    }
}
