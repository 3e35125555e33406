using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using HIDClass.Entity;
namespace HIDClass
{
	/// <summary>
	/// KeyBordhook 的摘要说明。
	/// </summary>
	public class KeyBordHook
	{

		/// <summary>
		/// Sequential layout so the fields line up with the native structure if it is marshalled
		/// from lParam.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
			public class KeyboardHookStruct
		{
			public int vkCode; //定一个虚拟键码。该代码必须有一个价值的范围1至254 
			public int scanCode; // 指定的硬件扫描码的关键
			public int flags;  // 键标志
			public int time; // 指定的时间戳记的这个讯息
			public int dwExtraInfo; // 指定额外信息相关的信息
		}
		//声明一个HOOK回调函数的委托(ms-help://MS.VSCC.2003/MS.MSDNQTR.2003FEB.2052/winui/winui/windowsuserinterface/userinput/keyboardinput/keyboardinputreference/keyboardinputfunctions/lowlevelkeyboardproc.htm)
		public delegate int HookProc(int nCode, int wParam, IntPtr lParam);


		//定义钩子

		[DllImport("user32.dll", CharSet=CharSet.Auto, CallingConvention=CallingConvention.StdCall)]
		public static extern int SetWindowsHookEx(
			int idHook,  // 设置hook的类型 
			HookProc lpfn,  // 回调函数
			IntPtr hInstance,  // handle to application instance
			int threadId    // thread identifier
			);

		/// <summary>
		/// Static, so a single hook handle is shared by every instance; Start installs nothing
		/// while it is nonzero.
		/// </summary>
		private static int hKeyboardHook=0;

		/// <summary>
		/// Held in a field so the delegate stays reachable while the native side still calls it; a
		/// local would be collected.
		/// </summary>
		private HookProc KeyboardHookProcedure;

		private const int WM_KEYDOWN = 0x100;
		private const int WM_KEYUP = 0x101;
		private const int WM_SYSKEYDOWN = 0x104;
		private const int WM_SYSKEYUP = 0x105;
		public const int WH_KEYBOARD_LL=13;
		public const int WH_KEYBOARD=2;
		public delegate void HaveReceiveStrShow(string strshow);
		public event HaveReceiveStrShow HaveReceiveDateEvent;       //添加一个事件 

		//取消钩子的函数

		[DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention =CallingConvention.StdCall)]
		public static extern bool UnhookWindowsHookEx(int idHook);

		//继续或者说传递一个钩子的函数

		[DllImport("user32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
		public static extern int CallNextHookEx(
			int idHook, 
			int nCode,
			int wParam,
			IntPtr lParam);

		//转换键代码

		[DllImport("user32")]
		public static extern int ToAscii(
			int uVirtKey, //[in] Specifies the virtual-key code to be translated. 
			int uScanCode, // [in] Specifies the hardware scan code of the key to be translated. The high-order bit of this value is set if the key is up (not pressed).
			byte[]lpbKeyState, // [in] Pointer to a 256-byte array that contains the current keyboard state. Each element (byte) in the array contains the state of one key. If the high-order bit of a byte is set, the key is down (pressed). The low bit, if set, indicates that the key is toggled on. In this function, only the toggle bit of the CAPS LOCK key is relevant. The toggle state of the NUM LOCK and SCROLL LOCK keys is ignored. 
			byte[]lpwTransKey, // [out] Pointer to the buffer that receives the translated key.
			int fuState // [in] Specifies whether a menu is active. TRUE if active; otherwise, FALSE. 
			);
		[DllImport("user32")]
		public static extern int GetKeyboardState(byte[] pbKeyState);

		[DllImport("kernel32.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall)]
		private static extern IntPtr GetModuleHandle(string lpModuleName);
		[DllImport("kernel32.dll")]
		private static extern int GetCurrentThreadId();

		/// <summary>
		/// Copies the combination-key codes into a list so the hook callback can look them up per
		/// key.
		/// </summary>
		public KeyBordHook()
		{
            for (int i = 0; i < SpecialKeyArr.Length; i++)
            {
                SpecialKey.Add(SpecialKeyArr[i]);
            }
        }

		~KeyBordHook()
		{
		}

		/// <summary>
		/// Clears the previous recording and the last-shown key, so the first key of a new session
		/// is always shown.
		/// </summary>
		public void Start()
		{
            hkKeyRecordList.Clear();
            keyData = Keys.None;
            normalcount = 0;
			// SetWindowsHookEx returns 0 on failure, so the handle stays 0 and a later Start tries
			// again; exceptions are swallowed.
			if(hKeyboardHook==0)
			{
                try
                {
                    // 安装键盘钩子
                    KeyboardHookProcedure = new HookProc(KeyboardHookProc);
                    Process curProcess = Process.GetCurrentProcess();
                    ProcessModule curModule = curProcess.MainModule;

                    // 安装键盘钩子
                    hKeyboardHook = SetWindowsHookEx(WH_KEYBOARD,
                        KeyboardHookProcedure,
                        IntPtr.Zero,
                        GetCurrentThreadId());
                }
                catch (Exception ex)
                { 
                
                }
			}
		}
		/// <summary>
		/// The handle is reset to 0 even when unhooking fails, so Start can install a fresh hook
		/// afterwards.
		/// </summary>
		public void Stop()
		{
			bool retKeyboard=true;

			try
			{
				if(hKeyboardHook!=0)
				{
					retKeyboard=UnhookWindowsHookEx(hKeyboardHook);
					hKeyboardHook=0;
				}

                if (!retKeyboard)
                    throw (new Exception("UnhookWindowsHookEx failed."));         
			}
			catch(Exception ex)
			{
			}
		}

		private DateTime keyNow;
        /// <summary>
        /// Not reset by Start, so the first delay of a session counts from the previous key or from
        /// construction.
        /// </summary>
        private DateTime keyPre = DateTime.Now;
         
		//这个HOOK回调函数，用做用定义钩子截获键键的处理
       
        private Keys keyData = Keys.None;
        public ArrayList hkKeyRecordList = new ArrayList();
        public string StrShow = string.Empty;
	    //存储记录

        public bool chkSleep = false;
        /// <summary>
        /// Keys counted as combination keys; they never raise normalcount, so modifiers don't use
        /// up the four normal-key slots.
        /// </summary>
        private int[] SpecialKeyArr = new int[] { (int)Keys.ShiftKey, (int)Keys.ControlKey, (int)Keys.Menu, (int)Keys.LWin, (int)Keys.RWin };//组合键
        private List<int> SpecialKey = new List<int>();
		private int KeyboardHookProc(int nCode, int wParam,IntPtr lParam)
		{
			try
			{

                String key = "";
                // Recording stops at 12 entries or 4 non-combination keys, whichever comes first;
                // later keys are only passed on.
                if (nCode > 0 && hkKeyRecordList.Count < 12 && normalcount < 4)
                {
                        // Bit 31 of lParam is the transition state; 0 means the key is going down,
                        // so releases are skipped.
                        if ((lParam.ToInt64() & 0x80000000) == 0)
                        {
                             KeyRecord keyRecord = new KeyRecord();
                            // Bit 24 marks an extended key such as the right-hand Ctrl or the
                            // arrow keys.
                            if ((lParam.ToInt64() & 0X01000000) != 0)//扩展键
                            {
                                keyRecord.extKey = true;
                                
                            }
                            else
                            {
                                keyRecord.extKey = false;
                             
                            }
                            keyRecord.vCode = wParam;

                            // Every key after the first gets a "+" prefix, so the names join as
                            // "ControlKey+A".
                            if (hkKeyRecordList.Count > 0)
                            {
                                key = "+";
                            }
                            else 
                            {
                                key = "";
                            }
                            keyRecord.vKName = key + ((Keys)wParam).ToString();
                            
                            keyNow = DateTime.Now;
                            // DateTime ticks are 100 ns; for example 2,500,000 ticks is 250 ms.
                            long subTime = keyNow.Ticks - keyPre.Ticks;
                            keyPre = keyNow;
                            keyRecord.downUp = true;//按下

                            if (chkSleep)
                            {
                                // Dividing by 10,000 turns ticks into milliseconds, e.g. 2,500,000
                                // ticks gives 250.
                                keyRecord.sleeptime = Convert.ToInt32(subTime / 10000);
                                hkKeyRecordList.Add(keyRecord);
                                // With delays on, every press is kept, even a repeat, since each
                                // carries its own delay.
                                if (!SpecialKey.Exists(code => code == wParam))
                                {
                                    normalcount++;
                                }
                            }
                            else
                            {
                               
                                // 5,000,000 ticks is 0.5 s: the same key pressed again within half
                                // a second is treated as auto-repeat and not stored.
                                if ((int)keyData != wParam || subTime > 5000000)//重复的不再显示
                                {
                                    hkKeyRecordList.Add(keyRecord);

                                }
                            
                                // normalcount grows even for a repeat that was not stored, so held
                                // keys still use up the four-key limit.
                                if (!SpecialKey.Exists(code => code == wParam))
                                {
                                    normalcount++;
                                }
                            }
                            // The display follows the same repeat rule in both modes, so a stored
                            // repeat with delays on is still not shown.
                            if ((int)keyData != wParam || subTime > 5000000)//重复的不再显示
                            { 
                                StrShow = key + ((Keys)wParam).ToString();
                                if (HaveReceiveDateEvent != null)
                                {
                                    HaveReceiveDateEvent(StrShow);
                                }
                                keyData = (Keys)wParam;
                            }
                        }
						// Every path hands the message on, so the window still gets its keys while
						// recording.
						return CallNextHookEx(hKeyboardHook, nCode,wParam,lParam);
                }    
                return CallNextHookEx(hKeyboardHook, nCode, wParam, lParam);
			}
			catch (Exception ex)
			{
				return CallNextHookEx(hKeyboardHook, nCode, wParam, lParam);
			}
		}


		public event KeyEventHandler OnKeyDownEvent;
		public event KeyEventHandler OnKeyUpEvent;
		public event KeyPressEventHandler OnKeyPressEvent;
     

        int normalcount = 0;  
	}
}
