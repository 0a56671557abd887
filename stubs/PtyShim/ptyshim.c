/*
 * Stand-in for a real serial line's modem-control lines on a pseudo-terminal (an LD_PRELOAD shim).
 * Mono's SerialPort reads and sets the modem lines (TIOCMGET, TIOCMBIS, TIOCMBIC) when it opens a
 * port; on a pty Linux answers ENOTTY and Open throws "Inappropriate ioctl for device". Where a
 * modem-line ioctl on a terminal fails so, this keeps the lines in one word instead and succeeds;
 * every other call goes to the real ioctl unchanged.
 * Use: LD_PRELOAD=/path/to/bin/stubs/libptyshim.so mono ...
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <termios.h>
#include <unistd.h>
#include <sys/ioctl.h>

static int modem_lines;

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, ...);
    va_list args;
    va_start(args, request);
    void *arg = va_arg(args, void *);
    va_end(args);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");

    int rc = real_ioctl(fd, request, arg);
    if (rc != -1 || (errno != ENOTTY && errno != EINVAL))
        return rc;
    int saved = errno;
    if (!isatty(fd)) {
        errno = saved;
        return rc;
    }
    switch (request) {
    case TIOCMGET: *(int *)arg = modem_lines; return 0;
    case TIOCMSET: modem_lines = *(int *)arg; return 0;
    case TIOCMBIS: modem_lines |= *(int *)arg; return 0;
    case TIOCMBIC: modem_lines &= ~*(int *)arg; return 0;
    }
    errno = saved;
    return rc;
}
