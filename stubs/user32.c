/* Stand-in for Windows' user32.dll, so that the HIDClass library runs under Mono on Linux.
   Built into libuser32.so by stubs.targets. It keeps WH_KEYBOARD hooks per thread, and
   keybd_event plays a key press or release to the calling thread's hooks as Windows would. */
#define _GNU_SOURCE
#include <stdint.h>
#include <unistd.h>
#include <sys/syscall.h>

typedef int (*HOOKPROC)(int nCode, int wParam, intptr_t lParam);

#define MAX_HOOKS 64
#define KEYEVENTF_EXTENDEDKEY 1
#define KEYEVENTF_KEYUP 2
#define HC_ACTION 0
#define HC_NOREMOVE 3

static struct { int handle; int threadId; HOOKPROC proc; } hooks[MAX_HOOKS];
static int lastHandle;

int SetWindowsHookEx(int idHook, HOOKPROC lpfn, void *hInstance, int threadId)
{
	for (int i = 0; i < MAX_HOOKS; i++)
		if (hooks[i].handle == 0) {
			hooks[i].handle = ++lastHandle;
			hooks[i].threadId = threadId;
			hooks[i].proc = lpfn;
			return hooks[i].handle;
		}
	return 0;
}

int UnhookWindowsHookEx(int handle)
{
	for (int i = 0; i < MAX_HOOKS; i++)
		if (handle != 0 && hooks[i].handle == handle) {
			hooks[i].handle = 0;
			return 1;
		}
	return 0;
}

int CallNextHookEx(int idHook, int nCode, int wParam, intptr_t lParam)
{
	return 0;
}

void keybd_event(unsigned char bVk, unsigned char bScan, unsigned int dwFlags, uintptr_t dwExtraInfo)
{
	intptr_t lParam = 1 | (bScan << 16);
	if (dwFlags & KEYEVENTF_EXTENDEDKEY)
		lParam |= 1 << 24;
	if (dwFlags & KEYEVENTF_KEYUP)
		lParam |= 0xC0000000u;
	int thread = (int)syscall(SYS_gettid);
	for (int i = 0; i < MAX_HOOKS; i++)
		if (hooks[i].handle != 0 && hooks[i].threadId == thread) {
			hooks[i].proc(HC_NOREMOVE, bVk, lParam);
			hooks[i].proc(HC_ACTION, bVk, lParam);
		}
}
