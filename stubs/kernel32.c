/* Stand-in for Windows' kernel32.dll, so that the HIDClass library runs under Mono on Linux.
   Built into libkernel32.so by stubs.targets; HIDClass.dll.config maps kernel32.dll to it. */
#define _GNU_SOURCE
#include <stdint.h>
#include <string.h>
#include <unistd.h>
#include <sys/syscall.h>

#define FORMAT_MESSAGE_FROM_SYSTEM 0x1000

int GetCurrentThreadId(void)
{
	return (int)syscall(SYS_gettid);
}

/* Writes the system's message for dwMessageId (its strerror text: under Mono the last Win32
   error is errno) and "\r\n" as UTF-16 into lpBuffer, NUL-terminated. Returns the number of
   characters written without the NUL, 0 when it fails. */
int FormatMessage(int dwFlags, int64_t *lpSource, int dwMessageId, int dwLanguageId,
	uint16_t *lpBuffer, int nSize, int Arguments)
{
	char text[256];
	if (!(dwFlags & FORMAT_MESSAGE_FROM_SYSTEM))
		return 0;
	char *message = strerror_r(dwMessageId, text, sizeof text);
	size_t length = strlen(message);
	if ((int)length + 3 > nSize)
		return 0;
	for (size_t i = 0; i < length; i++)
		lpBuffer[i] = (unsigned char)message[i];
	lpBuffer[length] = '\r';
	lpBuffer[length + 1] = '\n';
	lpBuffer[length + 2] = 0;
	return (int)length + 2;
}
