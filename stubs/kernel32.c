/*
 * Stand-in for Windows' kernel32 console API on Linux, not the real host: only the four functions
 * that NativeWindows declares. Here a console is a process group and Ctrl+C is SIGINT. A failing
 * call returns FALSE with errno set to the Win32 error, which .NET hands to GetLastWin32Error.
 * Build: gcc -shared -fPIC -o stubs/libkernel32.dll.so stubs/kernel32.c
 */
#include <errno.h>
#include <signal.h>
#include <unistd.h>

#define ERROR_ACCESS_DENIED 5
#define ERROR_INVALID_PARAMETER 87
#define CTRL_C_EVENT 0

/* The process starts attached to the console it inherited. */
static int attached = 1;

static int fail(int error)
{
    errno = error;
    return 0;
}

int FreeConsole(void)
{
    attached = 0;
    return 1;
}

int AttachConsole(unsigned int processId)
{
    if (attached)
    {
        return fail(ERROR_ACCESS_DENIED);
    }
    if (getpgid((pid_t)processId) < 0)
    {
        return fail(ERROR_INVALID_PARAMETER);
    }
    attached = 1;
    return 1;
}

/* Only a null handler, as Program passes: add ignores SIGINT, else restores its default. */
int SetConsoleCtrlHandler(void *handlerRoutine, int add)
{
    signal(SIGINT, add ? SIG_IGN : SIG_DFL);
    return 1;
}

int GenerateConsoleCtrlEvent(unsigned int ctrlEvent, unsigned int processGroupId)
{
    if (ctrlEvent != CTRL_C_EVENT || killpg((pid_t)processGroupId, SIGINT) < 0)
    {
        return fail(ERROR_INVALID_PARAMETER);
    }
    return 1;
}
