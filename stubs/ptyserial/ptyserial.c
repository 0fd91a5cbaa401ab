/*
 * Stand-in for a serial cable's modem-control lines on a pseudo-terminal.
 *
 * The serial devices (GPS receiver, section module, flow master, ...) are played on a pty pair
 * (socat). A pty has no modem lines, and Linux answers ENOTTY to the modem ioctls that Mono's
 * SerialPort issues when it opens a port (DTR and RTS), so Open fails. Loaded with LD_PRELOAD,
 * this library answers those ioctls on such a file as a cable whose lines are all low: reads give
 * no signals and writes succeed. Every other ioctl goes to the C library unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

typedef int (*ioctl_fn)(int, unsigned long, ...);

int ioctl(int fd, unsigned long request, ...)
{
    static ioctl_fn real_ioctl;
    va_list ap;
    void *arg;
    int result;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (ioctl_fn)dlsym(RTLD_NEXT, "ioctl");
    result = real_ioctl(fd, request, arg);
    if (result == -1 && errno == ENOTTY
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return result;
}
