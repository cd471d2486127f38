/*
 * Stand-in for Windows' kernel32.dll under Mono: Filesaver.CanGetFullAccess calls CreateFile,
 * which Mono has not. Built by kernel32.targets into libkernel32.so; the dllmap in
 * Alvario.Modules.Logging.dll.config points kernel32.dll at it.
 *
 * CreateFile opens the named file for reading and writing and returns its descriptor, or -1
 * (INVALID_HANDLE_VALUE) when it can't. Closing the SafeFileHandle does not close that
 * descriptor, so each call closes the one it returned the time before.
 */
#include <fcntl.h>
#include <stdint.h>
#include <unistd.h>

static int last = -1;

intptr_t CreateFile(const char *name, int access, int share, void *security, int disposition,
                    int flags, void *template_file)
{
    if (last != -1)
        close(last);
    last = open(name, O_RDWR);
    return last;
}
