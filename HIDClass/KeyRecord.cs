namespace HIDClass
{
	/// <summary>
	/// One key press recorded by KeyBordHook and kept in hkKeyRecordList.
	/// </summary>
	public class KeyRecord
	{
		public int vCode;       //virtual-key code
		public string vKName;   //key name, "+" before every key after the first
		public bool extKey;     //extended key
		public bool downUp;     //true for a press
		public int sleeptime;   //milliseconds since the previous key
	}
}
