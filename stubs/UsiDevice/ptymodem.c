/*
 * Stand-in for the modem-line support of a real serial port, for the USI stand-in device (UsiDevice).
 * A pseudo-terminal has no DTR/RTS lines: the kernel refuses TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC with
 * ENOTTY (or EINVAL), and Mono's SerialPort.Open() then throws "Inappropriate ioctl for device".
 * Loaded with LD_PRELOAD, this library lets those four requests succeed on a pty (no lines set, none
 * read); every other ioctl, and these four on a real port, pass through to the C library unchanged.
 *   gcc -shared -fPIC -o libptymodem.so ptymodem.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real_ioctl)(int, unsigned long, ...);
	va_list ap;
	void *arg;
	int result;

	va_start(ap, request);
	arg = va_arg(ap, void *);
	va_end(ap);
	if (!real_ioctl) real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	result = real_ioctl(fd, request, arg);
	if (result == -1 && (errno == ENOTTY || errno == EINVAL) &&
	    (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
		if (request == TIOCMGET && arg) *(int *)arg = 0;
		errno = 0;
		return 0;
	}
	return result;
}
