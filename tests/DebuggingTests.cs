using System.Runtime.InteropServices;
using HIDClass;
using Xunit;

public class DebuggingTests
{
    [DllImport("libc", SetLastError = true)]
    static extern int chdir(string path);

    [Fact]
    public void ResultOfAPICallGivesTheLastErrorsSystemMessage()
    {
        Assert.Equal(-1, chdir("/no/such/folder"));
        string text = new Debugging().ResultOfAPICall("chdir");
        Assert.Equal("\r\nchdir\r\nResult = No such file or directory\r\n", text.Replace("\0", ""));
    }
}
