/*
 * Turns the calling thread's last Win32 error code into a system message text and wraps it with
 * the given function name between CRLF lines.
 */
using System;
using System.Runtime.InteropServices;

namespace HIDClass
{
	/// <summary>
	/// Summary description for Debugging.
	/// </summary>
	public sealed class Debugging
	{
		[DllImport("KERNEL32.DLL", SetLastError = true, CharSet = CharSet.Unicode)]
		public static extern int FormatMessage(
			int dwFlags, ref long lpSource, int dwMessageId,
			int dwLanguageId, string lpBuffer,
			int nSize, int Arguments);

		public const System.Int16 FORMAT_MESSAGE_FROM_SYSTEM = 0x1000;

		public string ResultOfAPICall(string functionName)
		{
			int Result=0;
			int LastDLLError=0;
			string functionreturn = "";

			functionreturn = new string('\0', 129);

            LastDLLError = Marshal.GetLastWin32Error();

			long source = 0 ;

			Result = FormatMessage(FORMAT_MESSAGE_FROM_SYSTEM, ref source, LastDLLError, 0, functionreturn, 128, 0);

	
			if (Result > 2) 
			{
				// Result is the count of characters written; above 2, the trailing CRLF is cut,
				// e.g. Result 30 removes indexes 28 and 29.
				functionreturn = functionreturn.Remove(Result - 2, 2);
			}

			functionreturn = "\r\n" + functionName + "\r\nResult = " + functionreturn + "\r\n";

			return functionreturn;
		}
	}
}
