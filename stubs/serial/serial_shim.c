/* Stand-in for a serial driver's modem lines (LD_PRELOAD shim): a pseudo-terminal refuses the
 * modem-control ioctls that Mono's SerialPort.Open sends (RTS, DTR), so the device stand-in's
 * port could not be opened. Where the device answers ENOTTY to one of them, this answers success
 * (no lines set). Build: gcc -shared -fPIC -o serial_shim.so serial_shim.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    va_start(args, request);
    void *arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC))
    {
        if (request == TIOCMGET && arg)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}
