/* The network side of the LedNetServerLib stand-in: how it reaches a controller (the controller
 * stand-in, stubs/ControllerStandIn) and an FTP server.
 * - Search: one PackHead (16 bytes) as a datagram to the broadcast address; every controller there
 *   answers with its record in the BroadCast layout (590 bytes), copied one after another into the
 *   caller's list.
 * - Command: the PackHead, a 2-byte length and the command as the stand-in logs it
 *   ("Conf_SystemClockCorrect hand=1 time=2024-05-17 08:30:15 week=5"), over TCP for a client made
 *   by CreateClient, as a datagram for a broadcast handle. The controller answers with the packed
 *   return_type (9 bytes), a 2-byte length and what a query reads back, in the layout of the
 *   caller's buffer. Without an answer in time the command fails with r_status 1 and r_error
 *   0x101 (LedshowCommand.r_error_code.TIMEOUT).
 * - FTP: a plain FTP client (USER/PASS, TYPE I, MKD, PASV + STOR/NLST). */
#ifndef CONTROLLER_LINK_H
#define CONTROLLER_LINK_H

#include <arpa/inet.h>
#include <errno.h>
#include <fcntl.h>
#include <netinet/in.h>
#include <pthread.h>
#include <sys/select.h>
#include <sys/socket.h>
#include <time.h>
#include <unistd.h>

#define RECORD_SIZE 590
#define ERROR_TIMEOUT 0x101

#pragma pack(push, 1)
typedef struct {
    int16_t dst, src;
    uint8_t protocol_ver, protocol_type;
    int16_t device_type;
    uint8_t encryption;
    uint8_t secret[6];
    uint8_t reply_mode;
} pack_head;
#pragma pack(pop)

struct link {
    uint32_t hand;
    int fd, udp, timeout;
    struct sockaddr_in to;
    pack_head head;
};
static struct link links[64];
static pthread_mutex_t links_lock = PTHREAD_MUTEX_INITIALIZER;

static struct link *link_of(uint32_t hand)
{
    for (int i = 0; i < 64; i++)
        if (links[i].hand == hand && hand) return &links[i];
    return NULL;
}

static struct link *link_add(uint32_t hand, int fd, int udp, const struct sockaddr_in *to, int timeout)
{
    pthread_mutex_lock(&links_lock);
    struct link *l = NULL;
    for (int i = 0; i < 64 && !l; i++)
        if (!links[i].hand) l = &links[i];
    if (l) {
        memset(l, 0, sizeof *l);
        l->hand = hand; l->fd = fd; l->udp = udp; l->to = *to; l->timeout = timeout > 0 ? timeout : 3;
        l->head.dst = -1; l->head.reply_mode = 1;
    }
    pthread_mutex_unlock(&links_lock);
    return l;
}

static void link_drop(uint32_t hand)
{
    pthread_mutex_lock(&links_lock);
    struct link *l = link_of(hand);
    if (l) { close(l->fd); l->hand = 0; }
    pthread_mutex_unlock(&links_lock);
}

static int readable(int fd, double seconds)
{
    fd_set set;
    struct timeval tv = { (time_t)seconds, (suseconds_t)((seconds - (time_t)seconds) * 1e6) };
    int r;
    if (seconds <= 0) return 0;
    /* Mono's collector stops threads with signals, which interrupt select (it then leaves tv at the time left) */
    do {
        FD_ZERO(&set);
        FD_SET(fd, &set);
    } while ((r = select(fd + 1, &set, NULL, NULL, &tv)) < 0 && errno == EINTR);
    return r > 0;
}

static double now(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return ts.tv_sec + ts.tv_nsec / 1e9;
}

/* Reads n bytes before the deadline; 0 when they did not all come. */
static int read_all(int fd, void *buf, int n, double deadline)
{
    int got = 0;
    while (got < n && readable(fd, deadline - now())) {
        ssize_t r = recv(fd, (char *)buf + got, n - got, 0);
        if (r < 0 && errno == EINTR) continue;
        if (r <= 0) return 0;
        got += (int)r;
    }
    return got == n;
}

static void address(struct sockaddr_in *to, const char *ip, uint32_t port)
{
    memset(to, 0, sizeof *to);
    to->sin_family = AF_INET;
    to->sin_port = htons((uint16_t)port);
    to->sin_addr.s_addr = inet_addr(ip);
}

/* A TCP connection to ip:port within timeout seconds; -1 when nothing answers there. */
static int tcp_connect(const struct sockaddr_in *to, int timeout)
{
    int fd = socket(AF_INET, SOCK_STREAM, 0), err = 0;
    socklen_t len = sizeof err;
    fd_set set;
    struct timeval tv = { timeout > 0 ? timeout : 3, 0 };
    if (fd < 0) return -1;
    fcntl(fd, F_SETFL, O_NONBLOCK);
    if (connect(fd, (const struct sockaddr *)to, sizeof *to) < 0 && errno != EINPROGRESS) { close(fd); return -1; }
    int r;
    do {
        FD_ZERO(&set);
        FD_SET(fd, &set);
    } while ((r = select(fd + 1, NULL, &set, NULL, &tv)) < 0 && errno == EINTR);
    if (r <= 0 || getsockopt(fd, SOL_SOCKET, SO_ERROR, &err, &len) < 0 || err) { close(fd); return -1; }
    fcntl(fd, F_SETFL, 0);
    return fd;
}

static int udp_socket(void)
{
    int fd = socket(AF_INET, SOCK_DGRAM, 0), on = 1;
    if (fd >= 0) setsockopt(fd, SOL_SOCKET, SO_BROADCAST, &on, sizeof on);
    return fd;
}

/* Sends the command line to the controller of l, reads its return_type into ack and what it reads
 * back into data (at most size bytes). */
static int link_command(struct link *l, const char *line, void *ack, int ack_size, void *data, int size)
{
    uint8_t frame[sizeof(pack_head) + 2 + 2048], reply[2048];
    uint16_t n = (uint16_t)strlen(line), len = 0;
    int ok;
    if (n > 2048) n = 2048;
    memcpy(frame, &l->head, sizeof l->head);
    memcpy(frame + sizeof l->head, &n, 2);
    memcpy(frame + sizeof l->head + 2, line, n);
    double deadline = now() + l->timeout;
    if (l->udp) {
        sendto(l->fd, frame, sizeof l->head + 2 + n, 0, (const struct sockaddr *)&l->to, sizeof l->to);
        ssize_t got = readable(l->fd, deadline - now()) ? recv(l->fd, reply, sizeof reply, 0) : -1;
        ok = got >= ack_size + 2;
        if (ok) memcpy(&len, reply + ack_size, 2);
        if (ok && len > got - ack_size - 2) len = (uint16_t)(got - ack_size - 2);
    } else {
        ok = send(l->fd, frame, sizeof l->head + 2 + n, MSG_NOSIGNAL) > 0 && read_all(l->fd, reply, ack_size + 2, deadline);
        if (ok) memcpy(&len, reply + ack_size, 2);
        if (len > sizeof reply - ack_size - 2) len = sizeof reply - ack_size - 2;
        ok = ok && read_all(l->fd, reply + ack_size + 2, len, deadline);
    }
    if (ok) {
        memcpy(ack, reply, ack_size);
        if (data) memcpy(data, reply + ack_size + 2, len < size ? len : size);
    } else {
        int16_t fail[2] = { 1, ERROR_TIMEOUT };
        memcpy(ack, fail, sizeof fail);
    }
    return ok;
}

/* Broadcasts a search to `to` and copies every answer that comes within timeout seconds into list. */
static int link_search(const struct sockaddr_in *to, int timeout, uint8_t *list, int max)
{
    pack_head probe = { -1, 0, 0, 0, 0, 0, { 0 }, 1 };
    uint8_t record[RECORD_SIZE + 1];
    int fd = udp_socket(), count = 0;
    if (fd < 0) return 0;
    sendto(fd, &probe, sizeof probe, 0, (const struct sockaddr *)to, sizeof *to);
    double deadline = now() + timeout;
    while (count < max && readable(fd, deadline - now()))
        if (recv(fd, record, sizeof record, 0) == RECORD_SIZE)
            memcpy(list + RECORD_SIZE * count++, record, RECORD_SIZE);
    close(fd);
    return count;
}

/* ---- FTP ---- */

/* Reads one (possibly multi-line) reply; its code, or 0 when the server went away. */
static int ftp_reply(int fd)
{
    char line[1024];
    int code = 0, n = 0;
    double deadline = now() + 30;
    for (;;) {
        char c;
        if (!read_all(fd, &c, 1, deadline)) return 0;
        if (c != '\n') { if (n < (int)sizeof line - 1) line[n++] = c; continue; }
        line[n] = 0;
        if (n >= 4 && line[3] == ' ' && (!code || atoi(line) == code)) return atoi(line);
        if (!code && n >= 3) code = atoi(line);
        n = 0;
    }
}

static int ftp_cmd(int fd, const char *verb, const char *arg)
{
    char line[1100];
    snprintf(line, sizeof line, arg ? "%s %s\r\n" : "%s\r\n", verb, arg);
    if (send(fd, line, strlen(line), MSG_NOSIGNAL) <= 0) return 0;
    return ftp_reply(fd);
}

/* A logged-in control connection, or -1. */
static int ftp_login(const char *ip, int port, const char *user, const char *pwd)
{
    struct sockaddr_in to;
    address(&to, ip, port);
    int fd = tcp_connect(&to, 10), code;
    if (fd < 0) return -1;
    code = ftp_reply(fd) == 220 ? ftp_cmd(fd, "USER", user) : 0;
    if (code == 331) code = ftp_cmd(fd, "PASS", pwd);
    if (code != 230 || ftp_cmd(fd, "TYPE", "I") != 200) {
        close(fd);
        return -1;
    }
    return fd;
}

/* Opens a passive data connection and sends verb arg; the data socket, or -1. */
static int ftp_data(int fd, const char *verb, const char *arg)
{
    char line[256];
    int h[4], p[2], n = 0, data;
    struct sockaddr_in to;
    if (send(fd, "PASV\r\n", 6, MSG_NOSIGNAL) <= 0) return -1;
    for (double deadline = now() + 30; n < (int)sizeof line - 1 && read_all(fd, line + n, 1, deadline) && line[n] != '\n'; n++) ;
    line[n] = 0;
    char *paren = strchr(line, '(');
    if (atoi(line) != 227 || !paren || sscanf(paren, "(%d,%d,%d,%d,%d,%d", &h[0], &h[1], &h[2], &h[3], &p[0], &p[1]) != 6) return -1;
    snprintf(line, sizeof line, "%d.%d.%d.%d", h[0], h[1], h[2], h[3]);
    address(&to, line, p[0] * 256 + p[1]);
    if ((data = tcp_connect(&to, 10)) < 0) return -1;
    int code = ftp_cmd(fd, verb, arg);
    if (code != 150 && code != 125) { close(data); return -1; }
    return data;
}

static int ftp_store(int fd, const char *local, const char *remote)
{
    char buf[65536];
    size_t n;
    FILE *in = fopen(local, "rb");
    if (!in) return 0;
    int data = ftp_data(fd, "STOR", remote), ok = data >= 0;
    while (ok && (n = fread(buf, 1, sizeof buf, in)) > 0) ok = send(data, buf, n, MSG_NOSIGNAL) == (ssize_t)n;
    fclose(in);
    if (data >= 0) close(data);
    return data >= 0 && ftp_reply(fd) == 226 && ok;
}

/* The names in a remote folder as 64-byte entries (the caller's layout); how many. */
static int ftp_list(int fd, const char *path, uint8_t *list, int max)
{
    char name[1024];
    int data = ftp_data(fd, "NLST", path), count = 0, n = 0;
    if (data < 0) return 0;
    for (double deadline = now() + 30; count < max && read_all(data, name + n, 1, deadline);) {
        if (name[n] != '\n') { if (n < (int)sizeof name - 1) n++; continue; }
        while (n > 0 && name[n - 1] == '\r') n--;
        name[n] = 0;
        const char *base = strrchr(name, '/') ? strrchr(name, '/') + 1 : name;
        if (*base) memcpy(list + 64 * count++, base, strnlen(base, 63));
        n = 0;
    }
    close(data);
    ftp_reply(fd);
    return count;
}

#endif
