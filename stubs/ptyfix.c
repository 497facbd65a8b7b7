/* Test stand-in for a serial port's modem lines, preloaded with LD_PRELOAD into the process that
 * opens the board stand-in's pseudo-terminal. A pseudo-terminal has no DTR or RTS, and on this
 * kernel the modem-line ioctls fail there with ENOTTY, which makes Mono's SerialPort.Open fail.
 * When TIOCMGET, TIOCMSET, TIOCMBIS or TIOCMBIC fails with ENOTTY, this reports success
 * (TIOCMGET: no line set); every other call passes through unchanged. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}
