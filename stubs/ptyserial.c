/*
 * Stands in for a real serial port's modem lines (DTR, RTS, CTS, DSR, CD, RI and break) when a
 * test opens a pseudo-terminal as a serial port. Tests only: tests/run.sh builds it with gcc and
 * preloads it (LD_PRELOAD) for the test run.
 *
 * Mono's SerialPort reads and sets the modem lines with ioctl() when it opens a port and when
 * DtrEnable/RtsEnable change; a pty has no modem lines, so those calls fail and Open() throws.
 * Here those requests still go to the kernel first; only when it refuses them they succeed on
 * a line state kept per file descriptor. Every other ioctl passes through untouched.
 *
 * Mono's SerialPort.ReadExisting() on an empty port (My_Serial_Port_conf.ClearInBuffer before
 * each command) reads 0 bytes after poll()ing for them, so it waits ReadTimeout and throws
 * TimeoutException where .NET returns "". So when a thread finds no bytes waiting (FIONREAD 0)
 * on a terminal and at once polls that descriptor, the poll reports it readable and the read
 * that follows gets its 0 bytes; a read of more bytes then waits for them as the poll would
 * have (if none come, Mono throws IOException there instead of TimeoutException).
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <poll.h>
#include <stdarg.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <unistd.h>

#define MAX_FDS 1024

/* What a pty "holds" on its lines: the outputs the program set, the inputs asserted. */
static int lines[MAX_FDS];
static int lines_known[MAX_FDS];

static int (*real_ioctl)(int, unsigned long, void *);
static int (*real_poll)(struct pollfd *, nfds_t, int);
static ssize_t (*real_read)(int, void *, size_t);

/* This thread's descriptor just found empty by FIONREAD, then the one its poll let through. */
static __thread int found_empty = -1;
static __thread int let_through = -1;
static __thread int let_through_timeout;

static int modem_request(unsigned long request)
{
    return request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS ||
           request == TIOCMBIC || request == TIOCSBRK || request == TIOCCBRK;
}

int ioctl(int fd, unsigned long request, ...)
{
    va_list ap;
    void *arg;
    int ret, *bits, *state;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");

    ret = real_ioctl(fd, request, arg);
    if (request == FIONREAD) {
        struct termios serial;
        /* Only terminals (the pty), never sockets or pipes. */
        found_empty = (ret == 0 && *(int *)arg == 0 && real_ioctl(fd, TCGETS, &serial) == 0) ? fd : -1;
    }
    if (ret == 0 || !modem_request(request) || fd < 0 || fd >= MAX_FDS ||
        (errno != ENOTTY && errno != EINVAL && errno != EIO))
        return ret;

    state = &lines[fd];
    if (!lines_known[fd]) {
        /* The device end of the pty is "there": CTS, DSR and CD asserted. */
        *state = TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        lines_known[fd] = 1;
    }
    bits = (int *)arg;
    switch (request) {
    case TIOCMGET:
        *bits = *state;
        break;
    case TIOCMSET:
        *state = (*state & ~(TIOCM_DTR | TIOCM_RTS)) | (*bits & (TIOCM_DTR | TIOCM_RTS));
        break;
    case TIOCMBIS:
        *state |= *bits & (TIOCM_DTR | TIOCM_RTS);
        break;
    case TIOCMBIC:
        *state &= ~(*bits & (TIOCM_DTR | TIOCM_RTS));
        break;
    }
    errno = 0;
    return 0;
}

int poll(struct pollfd *fds, nfds_t nfds, int timeout)
{
    int ret;

    if (!real_poll)
        real_poll = (int (*)(struct pollfd *, nfds_t, int))dlsym(RTLD_NEXT, "poll");
    if (nfds != 1 || fds[0].fd != found_empty || !(fds[0].events & POLLIN))
        return real_poll(fds, nfds, timeout);

    found_empty = -1;
    ret = real_poll(fds, nfds, 0);
    if (ret != 0)
        return ret;
    fds[0].revents = POLLIN;
    let_through = fds[0].fd;
    let_through_timeout = timeout;
    return 1;
}

ssize_t read(int fd, void *buf, size_t count)
{
    struct pollfd wait;

    if (!real_read)
        real_read = (ssize_t (*)(int, void *, size_t))dlsym(RTLD_NEXT, "read");
    if (fd == let_through) {
        let_through = -1;
        if (count == 0)
            return 0;
        wait.fd = fd;
        wait.events = POLLIN;
        wait.revents = 0;
        real_poll(&wait, 1, let_through_timeout);
    }
    return real_read(fd, buf, count);
}
