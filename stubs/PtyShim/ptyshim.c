/*
 * Stand-in for a real serial line's modem-control lines on a pseudo-terminal (an LD_PRELOAD shim).
 * Mono's SerialPort reads and sets the modem lines (TIOCMGET, TIOCMBIS, TIOCMBIC) when it opens a
 * port; on a pty Linux answers ENOTTY and Open throws "Inappropriate ioctl for device". Where a
 * modem-line ioctl on a terminal fails so, this keeps the lines in one word instead and succeeds;
 * every other call goes to the real ioctl unchanged.
 * A pty also keeps no character size or parity (Linux sets it back to 8 bits, no parity), so a
 * program that sets 7 bits or a parity and reads the settings back (Mono's SerialPort does, and
 * refuses the port when they differ) finds them gone, and glibc's tcsetattr refuses them; here a
 * pty is set to the 8 bits, no parity it keeps, and the size and parity asked for are kept per
 * device and put back into what tcgetattr reads, as a real line keeps them.
 * Use: LD_PRELOAD=/path/to/bin/stubs/libptyshim.so mono ...
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <termios.h>
#include <unistd.h>
#include <sys/ioctl.h>
#include <sys/stat.h>
#include <sys/sysmacros.h>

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

#define FRAMING (CSIZE | PARENB)
#define MAX_PTYS 64

/* The character size and parity last set on each pty device (by device number). */
static struct { dev_t dev; tcflag_t framing; } pty_framing[MAX_PTYS];
static int pty_count;

/* The device number of a pty's terminal side (Unix98 pty slaves have majors 136 to 143), else 0. */
static dev_t pty_device(int fd)
{
    struct stat st;
    if (fstat(fd, &st) != 0 || !S_ISCHR(st.st_mode) || major(st.st_rdev) < 136 || major(st.st_rdev) > 143)
        return 0;
    return st.st_rdev;
}

static int pty_slot(dev_t dev, int add)
{
    for (int i = 0; i < pty_count; i++)
        if (pty_framing[i].dev == dev)
            return i;
    if (!add || pty_count == MAX_PTYS)
        return -1;
    pty_framing[pty_count].dev = dev;
    return pty_count++;
}

int tcsetattr(int fd, int actions, const struct termios *t)
{
    static int (*real_tcsetattr)(int, int, const struct termios *);
    if (!real_tcsetattr)
        real_tcsetattr = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
    dev_t dev = pty_device(fd);
    int slot;
    if (dev == 0 || (slot = pty_slot(dev, 1)) < 0)
        return real_tcsetattr(fd, actions, t);
    /* The pty is given the 8 bits, no parity it keeps (glibc refuses a change it does not take). */
    struct termios kept = *t;
    kept.c_cflag = (kept.c_cflag & ~FRAMING) | CS8;
    int rc = real_tcsetattr(fd, actions, &kept);
    if (rc == 0)
        pty_framing[slot].framing = t->c_cflag & FRAMING;
    return rc;
}

int tcgetattr(int fd, struct termios *t)
{
    static int (*real_tcgetattr)(int, struct termios *);
    if (!real_tcgetattr)
        real_tcgetattr = (int (*)(int, struct termios *))dlsym(RTLD_NEXT, "tcgetattr");
    int rc = real_tcgetattr(fd, t);
    dev_t dev;
    int slot;
    if (rc == 0 && (dev = pty_device(fd)) != 0 && (slot = pty_slot(dev, 0)) >= 0)
        t->c_cflag = (t->c_cflag & ~FRAMING) | pty_framing[slot].framing;
    return rc;
}
