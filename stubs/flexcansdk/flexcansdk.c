/*
 * Stand-in for flexcansdk.dll, the SDK of the cab terminal's FlexCAN adapter (the CAN bus to the
 * autosteer controller), for the program running under Mono on Linux (App.config maps
 * "flexcansdk.dll" to libflexcansdk.so with <dllmap>). The steering controller itself is not
 * rebuilt: a test or a try plays it over a UDP socket on 127.0.0.1.
 *
 * The bus: CAN port 1 (the one the program opens) is wired to two environment variables:
 *   FLEXCAN_PEER  UDP port on 127.0.0.1 that every transmitted frame is sent to.
 *                 Unset: nobody is on the bus; the frame is dropped and the send still succeeds.
 *   FLEXCAN_PORT  UDP port on 127.0.0.1 bound when the CAN port is first opened; each datagram
 *                 arriving there is one received frame. Unset: nothing is ever received.
 * Other CAN ports (0..7) open and keep their settings but have nobody on their bus.
 * Datagram = one frame, exactly 24 bytes, the SDK's frame struct in host (little-endian) order:
 *   0 u32 ExtendedFrame (0/1)   4 u32 RemoteRequest (0/1)   8 u32 Id
 *  12 u16 Timestamp            14 u16 DataLength (0..8)    16 u8 Data[8]
 * Other sizes are dropped. On reception the timestamp is replaced by the port's 16-bit timer
 * (bit times since the port was opened, as the module stamps frames), DataLength is capped at 8.
 *
 * Functions (signatures as 047 FlexCAN.cs marshals them; BOOL = 4-byte int, UInt32 = uint32_t,
 * C# bool by ref = 4-byte int, IntPtr = pointer, all structs with the explicit offsets it gives):
 *   FlexCANInit / FlexCANDeinit           every FlexCAN object opens the same port. The first
 *                                         open resets settings and binds FLEXCAN_PORT (bind
 *                                         failure: Init fails); the port then stays open for the
 *                                         process: closing on one object's DeinitPort or
 *                                         finalizer would pull the port from under the other
 *                                         objects.
 *   FlexCANTransfer                       52-byte packets: writes transmit (a remote request then
 *                                         waits Timeout ms for the answer); reads wait Timeout ms
 *                                         (-1 = forever) for a queued frame with the same frame
 *                                         type and Id under IdMask (mask 0: the whole Id). Per
 *                                         packet ERROR_TIMEOUT when none came; TxOnRemoteRx
 *                                         (answer remote frames later) is not kept: ERROR_INVALID_
 *                                         PARAMETER.
 *   FlexCANReadFIFO                       buffer NULL: ERROR_INSUFFICIENT_BUFFER + queued count
 *                                         (ERROR_SUCCESS + 0 when empty); else copies up to
 *                                         *msgCount frames, sets *msgCount, ERROR_SUCCESS.
 *   FlexCANEnable.../...Enabled           FIFO, ReceiveOwn, Oversample, ListenOnly, Loopback,
 *                                         TimerSync: stored and read back. Loopback: frames sent
 *                                         are received here and not put on the bus; ReceiveOwn:
 *                                         sent and received here; ListenOnly: nothing is sent.
 *   FlexCANSet/GetBitrate, ClockFreq, TimingReqs   stored, read back (defaults 250000 bit/s,
 *                                         24 MHz, 16 time quanta: Tseg1 12, Tseg2 3, SJW 1, /6).
 *   FlexCANSet/GetIDTable                 the receive filter: a frame is queued when it matches
 *                                         an entry (((id ^ Id) & IdMask) == 0, and Extended /
 *                                         Remote equal where their mask word is non-zero); an
 *                                         empty table (the default) accepts every frame.
 * One receive queue per port, shared by every FlexCAN object; one mutex guards all state. The
 * socket is read (non-blocking) whenever ReadFIFO or a receiving Transfer looks at the queue.
 */
#include <errno.h>
#include <pthread.h>
#include <stddef.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>
#include <arpa/inet.h>
#include <netinet/in.h>
#include <sys/socket.h>

#define EXPORT __attribute__((visibility("default")))

typedef int32_t BOOL;

enum {
    ERROR_SUCCESS = 0,
    ERROR_INVALID_DATA = 13,
    ERROR_INVALID_PARAMETER = 87,
    ERROR_INSUFFICIENT_BUFFER = 122,
    ERROR_TIMEOUT = 1460
};

typedef struct {               /* FlexCAN.cs NativeCanFrame, 24 bytes */
    uint32_t extended;
    uint32_t remote;
    uint32_t id;
    uint16_t timestamp;
    uint16_t length;
    uint8_t data[8];
} CanFrame;

typedef struct {               /* NativeTransferPacket, 52 bytes */
    uint32_t mailbox;
    uint32_t write;
    CanFrame frame;
    uint32_t txOnRemoteRx;
    uint32_t priority;
    uint32_t idMask;
    uint32_t timeout;          /* C# int; -1 = wait forever */
    uint32_t returnValue;
} TransferPacket;

typedef struct {               /* NativeTransferRequest */
    TransferPacket *buffer;
    uint32_t count;
} TransferRequest;

typedef struct {               /* NativeIdTableEntry, 24 bytes */
    uint32_t remote, remoteMask, extended, extendedMask, id, idMask;
} IdEntry;

typedef struct {               /* NativeIdTable: Format at 0, Count at 4, Buffer at 8 */
    int32_t format;
    int32_t count;
    IdEntry *buffer;
} IdTable;

typedef struct {               /* TimingRequirements, 4 bytes, passed by value */
    uint8_t tseg1, tseg2, syncJumpWidth, prescaler;
} TimingReqs;

_Static_assert(sizeof(CanFrame) == 24, "frame");
_Static_assert(sizeof(TransferPacket) == 52, "packet");
_Static_assert(sizeof(IdEntry) == 24, "id entry");
_Static_assert(sizeof(IdTable) == 16, "id table");
_Static_assert(sizeof(TimingReqs) == 4, "timing");

#define PORTS 8
#define BUS_PORT 1             /* the CAN port wired to FLEXCAN_PORT / FLEXCAN_PEER */
#define QUEUE 1024
#define MAX_IDS 512            /* FORMAT_C, the largest table */

typedef struct {
    int opens;                 /* Init count minus Deinit count */
    int sock;                  /* UDP socket, -1 when none */
    int peer;                  /* FLEXCAN_PEER, 0 when unset */
    struct timespec opened;
    CanFrame queue[QUEUE];
    int head, used;
    int fifo, own, oversample, listenOnly, loopback, timerSync;
    uint32_t bitrate, clock;
    TimingReqs timing;
    int32_t idFormat;
    int idCount;
    IdEntry ids[MAX_IDS];
} Port;

static Port ports[PORTS];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* An open port, or NULL. Call with the lock held. */
static Port *open_port(uint32_t n)
{
    return (n < PORTS && ports[n].opens > 0) ? &ports[n] : NULL;
}

/* A UDP port number from the environment, 0 when unset or not a port number. */
static int env_port(const char *name)
{
    const char *s = getenv(name);
    char *end;
    long v;

    if (s == NULL || *s == '\0')
        return 0;
    v = strtol(s, &end, 10);
    if (*end != '\0' || v < 1 || v > 65535) {
        fprintf(stderr, "flexcansdk: %s=%s is not a UDP port, ignored\n", name, s);
        return 0;
    }
    return (int)v;
}

static int64_t ms_since(const struct timespec *t0)
{
    struct timespec t;

    clock_gettime(CLOCK_MONOTONIC, &t);
    return (int64_t)(t.tv_sec - t0->tv_sec) * 1000 + (t.tv_nsec - t0->tv_nsec) / 1000000;
}

/* The module's free-running 16-bit timer: bit times since the port was opened. */
static uint16_t timer(const Port *p)
{
    struct timespec t;
    int64_t s, ns;

    clock_gettime(CLOCK_MONOTONIC, &t);
    s = t.tv_sec - p->opened.tv_sec;
    ns = t.tv_nsec - p->opened.tv_nsec;
    return (uint16_t)(s * p->bitrate + ns * (int64_t)p->bitrate / 1000000000);
}

static int accepted(const Port *p, const CanFrame *f)
{
    int i;

    if (p->idCount == 0)
        return 1;
    for (i = 0; i < p->idCount; i++) {
        const IdEntry *e = &p->ids[i];
        if (((f->id ^ e->id) & e->idMask) == 0 &&
            (!e->extendedMask || (f->extended != 0) == (e->extended != 0)) &&
            (!e->remoteMask || (f->remote != 0) == (e->remote != 0)))
            return 1;
    }
    return 0;
}

/* A frame arrives at the module: stamp, filter, queue (dropped when the queue is full). */
static void receive(Port *p, CanFrame f)
{
    f.extended = f.extended != 0;
    f.remote = f.remote != 0;
    if (f.length > 8)
        f.length = 8;
    f.timestamp = timer(p);
    if (!accepted(p, &f) || p->used == QUEUE)
        return;
    p->queue[(p->head + p->used) % QUEUE] = f;
    p->used++;
}

/* Queue every datagram waiting on the socket. */
static void poll_bus(Port *p)
{
    uint8_t buf[64];
    CanFrame f;
    ssize_t n;

    if (p->sock < 0)
        return;
    while ((n = recv(p->sock, buf, sizeof buf, MSG_DONTWAIT)) >= 0) {
        if (n == (ssize_t)sizeof f) {
            memcpy(&f, buf, sizeof f);
            receive(p, f);
        }
    }
}

/* Put a frame on the bus; 0 on success, else a per-packet error code. */
static uint32_t transmit(Port *p, CanFrame *f)
{
    struct sockaddr_in to;

    if (f->length > 8)
        f->length = 8;
    f->timestamp = timer(p);
    if (p->listenOnly)
        return ERROR_TIMEOUT;              /* transmitter off: the frame never goes out */
    if (p->loopback || p->own)
        receive(p, *f);
    if (p->loopback || p->peer == 0 || p->sock < 0)
        return ERROR_SUCCESS;
    memset(&to, 0, sizeof to);
    to.sin_family = AF_INET;
    to.sin_port = htons((uint16_t)p->peer);
    to.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
    if (sendto(p->sock, f, sizeof *f, 0, (struct sockaddr *)&to, sizeof to) != (ssize_t)sizeof *f)
        return ERROR_TIMEOUT;
    return ERROR_SUCCESS;
}

/* Take the first queued frame with the wanted id under mask (mask 0: the whole id) and frame
 * type; wantRemote < 0 takes data and remote frames alike. 1 when one was taken. */
static int take(Port *p, const CanFrame *want, uint32_t mask, int wantRemote, CanFrame *out)
{
    int i, j;

    if (mask == 0)
        mask = 0xffffffffu;
    for (i = 0; i < p->used; i++) {
        CanFrame *f = &p->queue[(p->head + i) % QUEUE];
        if (((f->id ^ want->id) & mask) != 0 || f->extended != (want->extended != 0) ||
            (wantRemote >= 0 && (int)f->remote != wantRemote))
            continue;
        *out = *f;
        for (j = i; j > 0; j--)            /* close the gap, keeping order */
            p->queue[(p->head + j) % QUEUE] = p->queue[(p->head + j - 1) % QUEUE];
        p->head = (p->head + 1) % QUEUE;
        p->used--;
        return 1;
    }
    return 0;
}

/* Wait up to timeout ms (-1: forever) for a matching frame. Called and returns with the lock
 * held; releases it while sleeping. */
static uint32_t wait_frame(uint32_t port, int32_t timeout, const CanFrame *want, uint32_t mask,
                           int wantRemote, CanFrame *out)
{
    struct timespec t0, nap = { 0, 1000000 };
    Port *p;

    clock_gettime(CLOCK_MONOTONIC, &t0);
    for (;;) {
        p = open_port(port);
        if (p == NULL)
            return ERROR_INVALID_PARAMETER; /* closed while waiting */
        poll_bus(p);
        if (take(p, want, mask, wantRemote, out))
            return ERROR_SUCCESS;
        if (timeout >= 0 && ms_since(&t0) >= timeout)
            return ERROR_TIMEOUT;
        pthread_mutex_unlock(&lock);
        nanosleep(&nap, NULL);
        pthread_mutex_lock(&lock);
    }
}

EXPORT BOOL FlexCANInit(uint32_t port)
{
    struct sockaddr_in me;
    int rx, rcvbuf = 1 << 20;  /* room for bursts between polls (the kernel caps it) */
    Port *p;

    if (port >= PORTS)
        return 0;
    pthread_mutex_lock(&lock);
    p = &ports[port];
    if (p->opens == 0) {
        /* First open: the module comes out of reset with an empty queue and default settings. */
        memset(p, 0, sizeof *p);
        p->sock = -1;
        p->fifo = 1;
        p->bitrate = 250000;
        p->clock = 24000000;
        p->timing = (TimingReqs){ 12, 3, 1, 6 };
        clock_gettime(CLOCK_MONOTONIC, &p->opened);
        rx = port == BUS_PORT ? env_port("FLEXCAN_PORT") : 0;
        p->peer = port == BUS_PORT ? env_port("FLEXCAN_PEER") : 0;
        if (rx != 0 || p->peer != 0) {
            p->sock = socket(AF_INET, SOCK_DGRAM | SOCK_CLOEXEC, 0);
            if (p->sock >= 0)
                setsockopt(p->sock, SOL_SOCKET, SO_RCVBUF, &rcvbuf, sizeof rcvbuf);
            memset(&me, 0, sizeof me);
            me.sin_family = AF_INET;
            me.sin_port = htons((uint16_t)rx);
            me.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
            if (p->sock < 0 || (rx != 0 && bind(p->sock, (struct sockaddr *)&me, sizeof me) != 0)) {
                fprintf(stderr, "flexcansdk: CAN port %u: UDP port %d: %s\n", port, rx,
                        strerror(errno));
                if (p->sock >= 0)
                    close(p->sock);
                p->sock = -1;
                pthread_mutex_unlock(&lock);
                return 0;
            }
        }
    }
    p->opens++;
    pthread_mutex_unlock(&lock);
    return 1;
}

EXPORT BOOL FlexCANDeinit(uint32_t port)
{
    Port *p;

    pthread_mutex_lock(&lock);
    p = open_port(port);
    pthread_mutex_unlock(&lock);
    return p != NULL;
}

EXPORT BOOL FlexCANTransfer(uint32_t port, TransferRequest *req)
{
    TransferPacket *t;
    CanFrame answer;
    uint32_t i;
    Port *p;

    pthread_mutex_lock(&lock);
    if (open_port(port) == NULL || req == NULL || (req->count > 0 && req->buffer == NULL)) {
        pthread_mutex_unlock(&lock);
        return 0;
    }
    for (i = 0; i < req->count; i++) {
        t = &req->buffer[i];
        p = open_port(port);
        if (p == NULL) {
            t->returnValue = ERROR_INVALID_PARAMETER;
        } else if (!t->write) {
            t->returnValue = wait_frame(port, (int32_t)t->timeout, &t->frame, t->idMask, -1,
                                        &t->frame);
        } else if (t->txOnRemoteRx) {
            t->returnValue = ERROR_INVALID_PARAMETER;   /* answering remote frames: not kept */
        } else {
            t->returnValue = transmit(p, &t->frame);
            if (t->returnValue == ERROR_SUCCESS && t->frame.remote) {
                /* A remote request: the same mailbox receives the answering data frame. */
                t->returnValue = wait_frame(port, (int32_t)t->timeout, &t->frame, t->idMask, 0,
                                            &answer);
                if (t->returnValue == ERROR_SUCCESS)
                    t->frame = answer;
            }
        }
    }
    pthread_mutex_unlock(&lock);
    return 1;
}

EXPORT uint32_t FlexCANReadFIFO(uint32_t port, CanFrame *frames, uint32_t *msgCount)
{
    uint32_t n, ret;
    Port *p;

    if (msgCount == NULL)
        return ERROR_INVALID_PARAMETER;
    pthread_mutex_lock(&lock);
    p = open_port(port);
    if (p == NULL) {
        ret = ERROR_INVALID_PARAMETER;
    } else {
        poll_bus(p);
        if (frames == NULL) {
            *msgCount = (uint32_t)p->used;
            ret = p->used > 0 ? ERROR_INSUFFICIENT_BUFFER : ERROR_SUCCESS;
        } else {
            for (n = 0; n < *msgCount && p->used > 0; n++) {
                frames[n] = p->queue[p->head];
                p->head = (p->head + 1) % QUEUE;
                p->used--;
            }
            *msgCount = n;
            ret = ERROR_SUCCESS;
        }
    }
    pthread_mutex_unlock(&lock);
    return ret;
}

/* The mode flags: stored per port, read back as 0/1. */
static BOOL set_flag(uint32_t port, const int32_t *value, size_t offset)
{
    Port *p;

    pthread_mutex_lock(&lock);
    p = open_port(port);
    if (p != NULL && value != NULL)
        *(int *)((char *)p + offset) = *value != 0;
    pthread_mutex_unlock(&lock);
    return p != NULL && value != NULL;
}

static BOOL get_flag(uint32_t port, int32_t *value, size_t offset)
{
    Port *p;

    pthread_mutex_lock(&lock);
    p = open_port(port);
    if (p != NULL && value != NULL)
        *value = *(int *)((char *)p + offset);
    pthread_mutex_unlock(&lock);
    return p != NULL && value != NULL;
}

#define FLAG(setter, getter, field)                                                       \
    EXPORT BOOL setter(uint32_t port, int32_t *on)                                        \
    {                                                                                     \
        return set_flag(port, on, offsetof(Port, field));                                 \
    }                                                                                     \
    EXPORT BOOL getter(uint32_t port, int32_t *on)                                        \
    {                                                                                     \
        return get_flag(port, on, offsetof(Port, field));                                 \
    }

FLAG(FlexCANEnableFIFO, FlexCANFIFOEnabled, fifo)
FLAG(FlexCANEnableReceiveOwn, FlexCANReceiveOwnEnabled, own)
FLAG(FlexCANEnableOversample, FlexCANOversampleEnabled, oversample)
FLAG(FlexCANEnableListenOnly, FlexCANListenOnlyEnabled, listenOnly)
FLAG(FlexCANEnableLoopback, FlexCANLoopbackEnabled, loopback)
FLAG(FlexCANEnableTimerSync, FlexCANTimerSyncEnabled, timerSync)

EXPORT BOOL FlexCANSetBitrate(uint32_t port, uint32_t *bitrate)
{
    BOOL ok;
    Port *p;

    pthread_mutex_lock(&lock);
    p = open_port(port);
    ok = p != NULL && bitrate != NULL && *bitrate > 0 && *bitrate <= 1000000;  /* CAN: 1 Mbit/s */
    if (ok)
        p->bitrate = *bitrate;
    pthread_mutex_unlock(&lock);
    return ok;
}

EXPORT BOOL FlexCANGetBitrate(uint32_t port, uint32_t *bitrate)
{
    BOOL ok;
    Port *p;

    pthread_mutex_lock(&lock);
    p = open_port(port);
    ok = p != NULL && bitrate != NULL;
    if (ok)
        *bitrate = p->bitrate;
    pthread_mutex_unlock(&lock);
    return ok;
}

EXPORT BOOL FlexCANSetClockFreq(uint32_t port, uint32_t *clockFreq)
{
    BOOL ok;
    Port *p;

    pthread_mutex_lock(&lock);
    p = open_port(port);
    ok = p != NULL && clockFreq != NULL && *clockFreq > 0;
    if (ok)
        p->clock = *clockFreq;
    pthread_mutex_unlock(&lock);
    return ok;
}

EXPORT BOOL FlexCANGetClockFreq(uint32_t port, uint32_t *clockFreq)
{
    BOOL ok;
    Port *p;

    pthread_mutex_lock(&lock);
    p = open_port(port);
    ok = p != NULL && clockFreq != NULL;
    if (ok)
        *clockFreq = p->clock;
    pthread_mutex_unlock(&lock);
    return ok;
}

EXPORT BOOL FlexCANSetTimingReqs(uint32_t port, TimingReqs timing)
{
    Port *p;

    pthread_mutex_lock(&lock);
    p = open_port(port);
    if (p != NULL)
        p->timing = timing;
    pthread_mutex_unlock(&lock);
    return p != NULL;
}

EXPORT BOOL FlexCANGetTimingReqs(uint32_t port, TimingReqs *timing)
{
    BOOL ok;
    Port *p;

    pthread_mutex_lock(&lock);
    p = open_port(port);
    ok = p != NULL && timing != NULL;
    if (ok)
        *timing = p->timing;
    pthread_mutex_unlock(&lock);
    return ok;
}

EXPORT BOOL FlexCANSetIDTable(uint32_t port, IdTable *table)
{
    BOOL ok;
    Port *p;

    pthread_mutex_lock(&lock);
    p = open_port(port);
    ok = p != NULL && table != NULL && table->count >= 0 && table->count <= MAX_IDS &&
         (table->count == 0 || table->buffer != NULL);
    if (ok) {
        p->idFormat = table->format;
        p->idCount = table->count;
        if (table->count > 0)
            memcpy(p->ids, table->buffer, sizeof(IdEntry) * (size_t)table->count);
    }
    pthread_mutex_unlock(&lock);
    return ok;
}

/* Buffer NULL: fills Format and Count. Buffer set: copies up to Count entries to it and sets
 * Count to the number copied. */
EXPORT BOOL FlexCANGetIDTable(uint32_t port, IdTable *table)
{
    BOOL ok;
    Port *p;

    pthread_mutex_lock(&lock);
    p = open_port(port);
    ok = p != NULL && table != NULL;
    if (ok) {
        table->format = p->idFormat;
        if (table->buffer == NULL) {
            table->count = p->idCount;
        } else {
            if (table->count < 0)
                table->count = 0;
            if (table->count > p->idCount)
                table->count = p->idCount;
            memcpy(table->buffer, p->ids, sizeof(IdEntry) * (size_t)table->count);
        }
    }
    pthread_mutex_unlock(&lock);
    return ok;
}
