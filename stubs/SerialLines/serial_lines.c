/* Stand-in for a serial port's modem-control lines (DTR, RTS, ...) on a pseudo-terminal, which
 * has none: Mono's SerialPort sets DTR and RTS when it opens a port and fails where the device
 * refuses. Loaded with LD_PRELOAD, this answers the modem-line ioctls that a pseudo-terminal
 * refuses as a port with those lines would (keeping their state per descriptor), and passes every
 * other call on unchanged. The device stand-ins on the pseudo-terminals are in stubs/ToolServers. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <unistd.h>

static int lines[4096];

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list ap;
    va_start(ap, request);
    void *arg = va_arg(ap, void *);
    va_end(ap);
    if (!real)
        real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int r = real(fd, request, arg);
    if (r == -1 && (errno == ENOTTY || errno == EINVAL) && fd >= 0 && fd < 4096
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        int saved = errno;
        if (isatty(fd)) {
            switch (request) {
            case TIOCMGET: *(int *)arg = lines[fd]; break;
            case TIOCMSET: lines[fd] = *(int *)arg; break;
            case TIOCMBIS: lines[fd] |= *(int *)arg; break;
            case TIOCMBIC: lines[fd] &= ~*(int *)arg; break;
            }
            return 0;
        }
        errno = saved;
    }
    return r;
}
