/*
 * Plain data holder pairing an integer command type with a command name; until set, cmdType reads
 * 0 and cmdName reads null.
 */
using System.Runtime.Serialization.Json;

namespace G60.Entity
{
    public class CmdEntity
    {
        private int _cmdType;
        public int cmdType
        {
            get { return _cmdType; }
            set { _cmdType = value; }
        }
        private string _cmdName;
        public string cmdName
        {
            get { return _cmdName; }
            set { _cmdName = value; }
        }
    }
}
