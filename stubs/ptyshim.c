/*
 * Stand-in for the modem-control lines of a real serial port (RS-232 DTR/RTS/CTS/DSR/CD).
 *
 * A pseudo-terminal has no modem lines, so ioctl(TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC) on it
 * fails with ENOTTY, and Mono's SerialPort.Open then throws "Inappropriate ioctl for device".
 * Loaded with LD_PRELOAD, this library answers those four requests itself whenever the real
 * call fails with ENOTTY. The lines are wired like a null-modem cable looped back to the same
 * port: CTS follows RTS, DSR and CD follow DTR. The bits are kept per file descriptor and
 * dropped when the descriptor is closed. Every other call goes to the C library unchanged.
 *
 * Build: gcc -shared -fPIC -o stubs/ptyshim.so stubs/ptyshim.c -ldl
 * Use:   LD_PRELOAD=/abs/path/stubs/ptyshim.so mono program.exe
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <unistd.h>

#define MAX_FDS 4096

static int lines[MAX_FDS];   /* TIOCM_DTR / TIOCM_RTS as last set on each descriptor */

static int (*real_ioctl)(int, unsigned long, ...);
static int (*real_close)(int);

static int looped(int bits)
{
    bits &= TIOCM_DTR | TIOCM_RTS;
    if (bits & TIOCM_RTS)
        bits |= TIOCM_CTS;
    if (bits & TIOCM_DTR)
        bits |= TIOCM_DSR | TIOCM_CD;
    return bits;
}

int ioctl(int fd, unsigned long request, ...)
{
    va_list ap;
    void *arg;
    int res, *bits;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    res = real_ioctl(fd, request, arg);
    if (res != -1 || errno != ENOTTY || fd < 0 || fd >= MAX_FDS || arg == NULL)
        return res;
    if (!isatty(fd))
    {
        errno = ENOTTY;
        return -1;
    }

    bits = (int *)arg;
    switch (request)
    {
    case TIOCMGET:
        *bits = looped(lines[fd]);
        return 0;
    case TIOCMSET:
        lines[fd] = *bits & (TIOCM_DTR | TIOCM_RTS);
        return 0;
    case TIOCMBIS:
        lines[fd] |= *bits & (TIOCM_DTR | TIOCM_RTS);
        return 0;
    case TIOCMBIC:
        lines[fd] &= ~*bits;
        return 0;
    }
    errno = ENOTTY;
    return -1;
}

int close(int fd)
{
    if (!real_close)
        real_close = (int (*)(int))dlsym(RTLD_NEXT, "close");
    if (fd >= 0 && fd < MAX_FDS)
        lines[fd] = 0;
    return real_close(fd);
}
