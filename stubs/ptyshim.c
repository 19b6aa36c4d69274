/* Stand-in for the radio's serial line, not part of the program: preloaded into mono
 * (LD_PRELOAD) so that SerialPort can open the pseudo-terminal of stubs/radio.py. A pty refuses
 * the modem-line ioctls that Mono's SerialPort always makes (DTR/RTS); this answers them with
 * success and passes every other ioctl on.
 * Build: gcc -shared -fPIC -o stubs/ptyshim.so stubs/ptyshim.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long req, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    void *arg;

    va_start(ap, req);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (req == TIOCMGET)
    {
        *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR;
        return 0;
    }
    if (req == TIOCMSET || req == TIOCMBIS || req == TIOCMBIC)
    {
        return 0;
    }
    if (!real_ioctl)
    {
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    }
    return real_ioctl(fd, req, arg);
}
