/* Stand-in for the modem-control lines of a serial cable (LD_PRELOAD library).
 * Mono's SerialPort.Open sets DTR/RTS through modem-control ioctls, which a pseudo terminal
 * rejects with ENOTTY. On such a descriptor TIOCMGET, TIOCMSET, TIOCMBIS and TIOCMBIC succeed
 * (TIOCMGET reports no lines set); every other call passes through to the real ioctl.
 * Build: gcc -shared -fPIC -o serial_shim.so serial_shim.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stddef.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    void *argument;
    int result;

    va_start(args, request);
    argument = va_arg(args, void *);
    va_end(args);

    if (real_ioctl == NULL)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    result = real_ioctl(fd, request, argument);
    if (result == -1 && errno == ENOTTY
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET && argument != NULL)
            *(int *)argument = 0;
        errno = 0;
        result = 0;
    }
    return result;
}
