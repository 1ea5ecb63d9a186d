/*
 * Stands in for the modem-control lines of a real serial port. A pseudo-terminal has no DTR,
 * RTS, DSR, CTS or CD, so ioctl(TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC) on it fails with ENOTTY,
 * and Mono's SerialPort.Open() with DtrEnable/RtsEnable then throws. Loaded with LD_PRELOAD,
 * this wrapper passes every ioctl to libc and, only when one of those four fails with ENOTTY,
 * reports success instead (TIOCMGET answers DSR, CTS and CD set).
 * Build: gcc -shared -fPIC -o libmodemshim.so modemshim.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long req, ...)
{
	static int (*real)(int, unsigned long, ...);
	va_list ap;
	void *arg;
	int r;

	va_start(ap, req);
	arg = va_arg(ap, void *);
	va_end(ap);
	if (!real)
		real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	r = real(fd, req, arg);
	if (r == -1 && errno == ENOTTY &&
	    (req == TIOCMGET || req == TIOCMSET || req == TIOCMBIS || req == TIOCMBIC)) {
		if (req == TIOCMGET && arg)
			*(int *)arg = TIOCM_DSR | TIOCM_CTS | TIOCM_CD | TIOCM_DTR | TIOCM_RTS;
		errno = 0;
		return 0;
	}
	return r;
}
