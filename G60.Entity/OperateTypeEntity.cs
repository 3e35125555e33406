/*
 * Plain data holder for one script step, keeping the mode, input-operation and mouse-button codes
 * as ints plus a text description, each stored and returned unchanged.
 */
using System.Runtime.Serialization.Json;

namespace G60.Entity
{
    /// <summary>
    /// 脚本命令类
    /// </summary>
    public class OperateTypeEntity
    {
        private int _OperateMode;   //脚本执行模式
        private int _OperateType;   //键鼠操作
        private string _OperateContent; //脚本内容描述
        private int _MouseButtonIndex;  //鼠标动作
        //脚本执行模式
        public int OperateMode
        {
            get { return _OperateMode; }
            set { _OperateMode = value; }
        }
        //键鼠操作
        public int OperateType
        {
            get { return _OperateType; }
            set { _OperateType = value; }
        }
        //脚本内容描述
        public string OperateContent
        {
            // Returns null until assigned, since the field has no initializer.
            get { return _OperateContent; }
            set { _OperateContent = value; }
        }
        //鼠标动作
        public int MouseButtonIndex
        {
            // No range check is applied, so negative or unknown button codes pass through as
            // given.
            get { return _MouseButtonIndex; }
            set { _MouseButtonIndex = value; }
        }
    }
}
