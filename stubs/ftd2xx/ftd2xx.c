/*
 * ftd2xx.c - a plain stand-in for the USB unit and its FTDI D2XX driver
 * (libftd2xx.so, found by Mono for [DllImport("ftd2xx.dll")]).
 *
 * This is not the unit's firmware. It keeps in memory what the program writes
 * (EEPROM words, firmware images, ...) and answers from that.
 *
 * Frames both ways: [code][lenHi][lenLo][payload][crcLo][crcHi], CRC-16
 * reflected 0x8408, init 0, over code, length and payload. Each host frame is
 * handled inside FT_Write; the reply frames go to the handle's reply queue,
 * which FT_Read hands out.
 *
 * Connected units: environment variable FTD2XX_STUB_UNITS, a comma list read
 * at the first call ("single" = Stick Writer of the version-up tool; unset
 * means "single,gang"; "none" = nothing connected). Unit kinds not known here
 * are skipped. A unit opens by the product description its EEPROM holds now.
 *
 * Single Stick Writer settings: FTD2XX_STUB_SW_VERSION ("4.1"),
 * FTD2XX_STUB_SW_BUILD (1), FTD2XX_STUB_SW_CONTROL_TABLE=broken (Convert
 * answers 0x18).
 *
 * For tests: stub_connect(units) resets everything and connects the list;
 * stub_firmware(buf, max) gives the last firmware image received.
 */
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define FT_OK               0
#define FT_INVALID_HANDLE   1
#define FT_DEVICE_NOT_FOUND 2
#define FT_IO_ERROR         4

/* Status bytes (StickwriterResult) */
#define ST_NORMAL_END   0x01
#define ST_CRC_ERROR    0x10
#define ST_TABLE_BROKEN 0x18
#define ST_FLOW_ERROR   0x1B
#define ST_UNKNOWN      0x1E

/* Command codes (StickwriterCommandCode) */
#define CMD_START_UP     0x01
#define CMD_FIRMWARE     0x02
#define CMD_DATA_REQUEST 0x0E
#define CMD_DATA_END     0x0F
#define CMD_BUILD_NO     0x1C
#define CMD_FIRM_DATA    0x33
#define CMD_CONVERT      0x50

#define EE_WORDS    64
#define MAX_UNITS   4
#define MAX_HANDLES 16

/* ---------------------------------------------------------------- buffers */

struct buf {
    uint8_t *data;
    size_t len, cap;
};

static void buf_add(struct buf *b, const void *p, size_t n)
{
    if (b->len + n > b->cap) {
        size_t cap = b->cap ? b->cap : 256;
        while (cap < b->len + n)
            cap *= 2;
        b->data = realloc(b->data, cap);
        if (!b->data)
            abort();
        b->cap = cap;
    }
    if (n)
        memcpy(b->data + b->len, p, n);
    b->len += n;
}

/* Removes the first n bytes. */
static void buf_drop(struct buf *b, size_t n)
{
    memmove(b->data, b->data + n, b->len - n);
    b->len -= n;
}

static void buf_free(struct buf *b)
{
    free(b->data);
    memset(b, 0, sizeof *b);
}

/* ---------------------------------------------------------------- framing */

static uint16_t crc16(const uint8_t *p, size_t n)
{
    uint16_t crc = 0;
    for (size_t i = 0; i < n; i++) {
        crc ^= p[i];
        for (int j = 0; j < 8; j++)
            crc = (crc & 1) ? (uint16_t)((crc >> 1) ^ 0x8408) : (uint16_t)(crc >> 1);
    }
    return crc;
}

/* Appends one reply frame to out. */
static void reply(struct buf *out, uint8_t code, const uint8_t *data, size_t len)
{
    uint8_t head[3] = { code, (uint8_t)(len >> 8), (uint8_t)len };
    size_t start = out->len;
    buf_add(out, head, 3);
    buf_add(out, data, len);
    uint16_t crc = crc16(out->data + start, 3 + len);
    uint8_t tail[2] = { (uint8_t)crc, (uint8_t)(crc >> 8) };
    buf_add(out, tail, 2);
}

static void reply_status(struct buf *out, uint8_t code, uint8_t status)
{
    reply(out, code, &status, 1);
}

/* ---------------------------------------------------------------- units */

/* State of the single Stick Writer (program 002). */
struct single {
    uint8_t major, minor;
    uint16_t build;
    char serial[20];            /* 19 ASCII digits */
    uint8_t param_count, licence, default_file;
    uint16_t ok_count, ng_count;
    int table_broken;           /* Convert answers 0x18 */
    int converted;              /* management info converted */
    uint8_t transfer;           /* command of the DataReceive/DataSend under way, 0 none */
    int next_block;             /* next start-up block to hand out */
    struct buf image_in;        /* firmware blocks being received */
    struct buf image;           /* last complete firmware image */
};

struct unit;
/* Handles one complete host frame (CRC already checked); appends replies to out. */
typedef void (*command_fn)(struct unit *u, uint8_t code, const uint8_t *data, size_t len,
                           struct buf *out);

struct unit_kind {
    const char *name;
    void (*init)(struct unit *u);
    command_fn command;
};

struct unit {
    const struct unit_kind *kind;
    uint16_t ee[EE_WORDS];      /* EEPROM words */
    struct buf in;              /* host bytes not yet a whole frame */
    struct single sw;           /* kind "single" */
    /* the gang unit's state (program 001) goes here beside it */
};

struct handle {
    uint32_t id;                /* 0 = slot free */
    struct unit *unit;
    struct buf replies;         /* reply bytes not yet read */
};

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int started;
static struct unit units[MAX_UNITS];
static int unit_count;
static struct handle handles[MAX_HANDLES];
static uint32_t next_handle = 1;

/* ---------------------------------------------------------------- EEPROM */

/* Fills a fresh EEPROM: IDs, the three string descriptors from byte 0x14, checksum. */
static void ee_init(uint16_t ee[EE_WORDS], uint16_t vid, uint16_t pid,
                    const char *manufacturer, const char *description, const char *serial)
{
    uint8_t b[EE_WORDS * 2] = { 0x00, 0x40 };
    const char *str[3] = { manufacturer, description, serial };
    int ad = 0x14;

    b[2] = (uint8_t)vid;
    b[3] = (uint8_t)(vid >> 8);
    b[4] = (uint8_t)pid;
    b[5] = (uint8_t)(pid >> 8);
    b[7] = 0x06;                /* bcdDevice 0x0600 */
    b[8] = 0xA0;                /* bus powered, remote wake-up */
    b[9] = 0x2D;                /* 90 mA */
    for (int s = 0; s < 3; s++) {
        int n = (int)strlen(str[s]);
        b[14 + 2 * s] = (uint8_t)(ad | 0x80);
        b[15 + 2 * s] = (uint8_t)(2 * n + 2);
        b[ad] = (uint8_t)(2 * n + 2);
        b[ad + 1] = 0x03;
        for (int i = 0; i < n; i++)
            b[ad + 2 + 2 * i] = (uint8_t)str[s][i];
        ad += 2 * n + 2;
    }

    uint16_t sum = 0xAAAA;
    for (int w = 0; w < EE_WORDS; w++) {
        ee[w] = (uint16_t)(b[2 * w] | b[2 * w + 1] << 8);
        if (w < EE_WORDS - 1) {
            sum ^= ee[w];
            sum = (uint16_t)((sum << 1) | (sum >> 15));
        }
    }
    ee[EE_WORDS - 1] = sum;
}

/*
 * String descriptor which (0 manufacturer, 1 description, 2 serial) as the
 * EEPROM holds it now, in UTF-8, into out. Returns 0, or -1 if the EEPROM
 * does not hold a valid descriptor there.
 */
static int ee_string(const struct unit *u, int which, char *out, size_t max)
{
    uint8_t b[EE_WORDS * 2];
    size_t o = 0;

    for (int w = 0; w < EE_WORDS; w++) {
        b[2 * w] = (uint8_t)u->ee[w];
        b[2 * w + 1] = (uint8_t)(u->ee[w] >> 8);
    }
    int ad = b[14 + 2 * which] & 0x7F;
    int len = b[15 + 2 * which];
    if (len < 2 || ad + len > (int)sizeof b)
        return -1;
    for (int i = ad + 2; i + 1 < ad + len; i += 2) {
        unsigned c = b[i] | b[i + 1] << 8;
        uint8_t enc[3];
        size_t n;
        if (c < 0x80) {
            enc[0] = (uint8_t)c;
            n = 1;
        } else if (c < 0x800) {
            enc[0] = (uint8_t)(0xC0 | c >> 6);
            enc[1] = (uint8_t)(0x80 | (c & 0x3F));
            n = 2;
        } else {
            enc[0] = (uint8_t)(0xE0 | c >> 12);
            enc[1] = (uint8_t)(0x80 | ((c >> 6) & 0x3F));
            enc[2] = (uint8_t)(0x80 | (c & 0x3F));
            n = 3;
        }
        if (o + n >= max)
            break;
        memcpy(out + o, enc, n);
        o += n;
    }
    out[o] = '\0';
    return 0;
}

/* ---------------------------------------------------------------- single Stick Writer */

static void single_init(struct unit *u)
{
    struct single *sw = &u->sw;
    const char *v;
    unsigned major = 4, minor = 1;

    ee_init(u->ee, 0x05E0, 0xFB1C, "FTDI", "FT245R USB FIFO", "SW000001");
    if ((v = getenv("FTD2XX_STUB_SW_VERSION")) != NULL)
        sscanf(v, "%u.%u", &major, &minor);
    sw->major = (uint8_t)major;
    sw->minor = (uint8_t)minor;
    v = getenv("FTD2XX_STUB_SW_BUILD");
    sw->build = (uint16_t)(v ? strtoul(v, NULL, 0) : 1);
    v = getenv("FTD2XX_STUB_SW_CONTROL_TABLE");
    sw->table_broken = v && strcmp(v, "broken") == 0;
    memcpy(sw->serial, "0001000001000001001", 20);
    sw->licence = 1;
    sw->default_file = 1;
}

/* The start-up record (block 1 of the start-up read). */
static void single_record(const struct single *sw, uint8_t r[28])
{
    r[0] = sw->major;
    r[1] = sw->minor;
    memcpy(r + 2, sw->serial, 19);
    r[21] = sw->param_count;
    r[22] = sw->licence;
    r[23] = (uint8_t)sw->ok_count;
    r[24] = (uint8_t)(sw->ok_count >> 8);
    r[25] = (uint8_t)sw->ng_count;
    r[26] = (uint8_t)(sw->ng_count >> 8);
    r[27] = sw->default_file;
}

static void single_command(struct unit *u, uint8_t code, const uint8_t *data, size_t len,
                           struct buf *out)
{
    struct single *sw = &u->sw;

    /* Any other command ends a transfer that was under way. */
    if (code != CMD_DATA_REQUEST && code != CMD_DATA_END && code != CMD_FIRM_DATA)
        sw->transfer = 0;

    switch (code) {
    case CMD_START_UP:          /* DataReceive: [01], then blocks 0 and 1, then the end frame */
        sw->transfer = CMD_START_UP;
        sw->next_block = 0;
        reply_status(out, code, ST_NORMAL_END);
        break;

    case CMD_DATA_REQUEST:
        if (sw->transfer != CMD_START_UP) {
            reply_status(out, CMD_DATA_END, ST_FLOW_ERROR);
        } else if (sw->next_block == 0) {
            sw->next_block++;
            reply_status(out, CMD_START_UP, ST_NORMAL_END);
        } else if (sw->next_block == 1) {
            uint8_t r[28];
            single_record(sw, r);
            sw->next_block++;
            reply(out, CMD_START_UP, r, sizeof r);
        } else {
            sw->transfer = 0;
            reply_status(out, CMD_DATA_END, ST_NORMAL_END);
        }
        break;

    case CMD_BUILD_NO: {        /* build number, big-endian */
        uint8_t r[2] = { (uint8_t)(sw->build >> 8), (uint8_t)sw->build };
        reply(out, code, r, 2);
        break;
    }

    case CMD_FIRMWARE:          /* DataSend: [01], each 0x33 block [01], 0x0F [01] */
        sw->transfer = CMD_FIRMWARE;
        sw->image_in.len = 0;
        reply_status(out, code, ST_NORMAL_END);
        break;

    case CMD_FIRM_DATA:
        if (sw->transfer != CMD_FIRMWARE) {
            reply_status(out, code, ST_FLOW_ERROR);
            break;
        }
        buf_add(&sw->image_in, data, len);
        reply_status(out, code, ST_NORMAL_END);
        break;

    case CMD_DATA_END:
        if (sw->transfer != CMD_FIRMWARE) {
            reply_status(out, code, ST_FLOW_ERROR);
            break;
        }
        sw->transfer = 0;
        sw->image.len = 0;
        buf_add(&sw->image, sw->image_in.data, sw->image_in.len);
        reply_status(out, code, ST_NORMAL_END);
        break;

    case CMD_CONVERT:
        if (sw->table_broken) {
            reply_status(out, code, ST_TABLE_BROKEN);
        } else {
            sw->converted = 1;
            reply_status(out, code, ST_NORMAL_END);
        }
        break;

    default:
        reply_status(out, code, ST_UNKNOWN);
        break;
    }
}

static void single_free(struct unit *u)
{
    buf_free(&u->sw.image_in);
    buf_free(&u->sw.image);
}

static const struct unit_kind kinds[] = {
    { "single", single_init, single_command },
    /* { "gang", gang_init, gang_command }, { "gang-old", ... }: program 001 */
};

/* ---------------------------------------------------------------- connection */

/* Closes all handles, drops all units, connects the comma list. Lock held. */
static int connect_units(const char *list)
{
    for (int i = 0; i < MAX_HANDLES; i++) {
        buf_free(&handles[i].replies);
        memset(&handles[i], 0, sizeof handles[i]);
    }
    for (int i = 0; i < unit_count; i++) {
        buf_free(&units[i].in);
        single_free(&units[i]);
    }
    memset(units, 0, sizeof units);
    unit_count = 0;
    started = 1;

    while (list && *list && unit_count < MAX_UNITS) {
        size_t n = strcspn(list, ",");
        for (size_t k = 0; k < sizeof kinds / sizeof kinds[0]; k++) {
            if (strlen(kinds[k].name) == n && strncmp(kinds[k].name, list, n) == 0) {
                units[unit_count].kind = &kinds[k];
                kinds[k].init(&units[unit_count]);
                unit_count++;
            }
        }
        list += n;
        if (*list == ',')
            list++;
    }
    return unit_count;
}

/* Takes the lock and connects the units of FTD2XX_STUB_UNITS at the first call. */
static void enter(void)
{
    pthread_mutex_lock(&lock);
    if (!started) {
        const char *v = getenv("FTD2XX_STUB_UNITS");
        connect_units(v ? v : "single,gang");
    }
}

static void leave(void)
{
    pthread_mutex_unlock(&lock);
}

static struct handle *find_handle(uint32_t id)
{
    for (int i = 0; id && i < MAX_HANDLES; i++)
        if (handles[i].id == id)
            return &handles[i];
    return NULL;
}

/* ---------------------------------------------------------------- exports: tests */

int stub_connect(const char *list)
{
    pthread_mutex_lock(&lock);
    int n = connect_units(list);
    pthread_mutex_unlock(&lock);
    return n;
}

/* Copies up to max bytes of the last firmware image received; returns its length. */
int stub_firmware(uint8_t *buf, int max)
{
    int n = 0;
    enter();
    for (int i = 0; i < unit_count; i++) {
        if (units[i].kind->command == single_command) {
            n = (int)units[i].sw.image.len;
            if (buf && max > 0)
                memcpy(buf, units[i].sw.image.data, (size_t)(n < max ? n : max));
            break;
        }
    }
    leave();
    return n;
}

/* ---------------------------------------------------------------- exports: D2XX */

uint32_t FT_OpenEx(const char *arg, uint32_t flags, uint32_t *handle)
{
    uint32_t status = FT_DEVICE_NOT_FOUND;
    int which = flags == 1 ? 2 : flags == 2 ? 1 : -1;   /* by serial / by description */
    char s[64];

    enter();
    for (int i = 0; arg && handle && which >= 0 && i < unit_count; i++) {
        if (ee_string(&units[i], which, s, sizeof s) != 0 || strcmp(s, arg) != 0)
            continue;
        struct handle *h = NULL;
        for (int k = 0; k < MAX_HANDLES && !h; k++)
            if (handles[k].id == 0)
                h = &handles[k];
        if (!h) {
            status = FT_IO_ERROR;
            break;
        }
        h->id = next_handle++;
        h->unit = &units[i];
        h->replies.len = 0;
        units[i].in.len = 0;
        *handle = h->id;
        status = FT_OK;
        break;
    }
    leave();
    return status;
}

uint32_t FT_GetDeviceInfo(uint32_t id, uint32_t *type, uint32_t *dev_id, char *serial,
                          char *description, void *dummy)
{
    (void)dummy;
    enter();
    struct handle *h = find_handle(id);
    if (h) {
        const uint16_t *ee = h->unit->ee;
        if (type)
            *type = 5;          /* FT_DEVICE_232R */
        if (dev_id)
            *dev_id = (uint32_t)ee[1] << 16 | ee[2];
        if (serial && ee_string(h->unit, 2, serial, 16) != 0)
            serial[0] = '\0';
        if (description && ee_string(h->unit, 1, description, 64) != 0)
            description[0] = '\0';
    }
    leave();
    return h ? FT_OK : FT_INVALID_HANDLE;
}

uint32_t FT_SetTimeouts(uint32_t id, uint32_t read_timeout, uint32_t write_timeout)
{
    (void)read_timeout;
    (void)write_timeout;
    enter();
    struct handle *h = find_handle(id);
    leave();
    return h ? FT_OK : FT_INVALID_HANDLE;
}

uint32_t FT_Close(uint32_t id)
{
    enter();
    struct handle *h = find_handle(id);
    if (h) {
        buf_free(&h->replies);
        memset(h, 0, sizeof *h);
    }
    leave();
    return h ? FT_OK : FT_INVALID_HANDLE;
}

/* Takes the bytes into the unit's input, handles every complete frame in it. */
uint32_t FT_Write(uint32_t id, const uint8_t *buf, uint32_t n, uint32_t *written)
{
    enter();
    struct handle *h = find_handle(id);
    if (!h) {
        leave();
        return FT_INVALID_HANDLE;
    }
    struct unit *u = h->unit;
    buf_add(&u->in, buf, n);
    while (u->in.len >= 5) {
        const uint8_t *f = u->in.data;
        size_t len = (size_t)f[1] << 8 | f[2];
        if (u->in.len < len + 5)
            break;
        if (crc16(f, len + 3) == (f[len + 3] | f[len + 4] << 8))
            u->kind->command(u, f[0], f + 3, len, &h->replies);
        else
            reply_status(&h->replies, f[0], ST_CRC_ERROR);
        buf_drop(&u->in, len + 5);
    }
    if (written)
        *written = n;
    leave();
    return FT_OK;
}

/* Hands out queued reply bytes; fewer than asked (a time-out) if fewer are queued. */
uint32_t FT_Read(uint32_t id, uint8_t *buf, uint32_t n, uint32_t *got)
{
    enter();
    struct handle *h = find_handle(id);
    if (!h) {
        leave();
        return FT_INVALID_HANDLE;
    }
    size_t k = n < h->replies.len ? n : h->replies.len;
    if (k) {
        memcpy(buf, h->replies.data, k);
        buf_drop(&h->replies, k);
    }
    if (got)
        *got = (uint32_t)k;
    leave();
    return FT_OK;
}

uint32_t FT_ReadEE(uint32_t id, uint32_t word, uint16_t *value)
{
    enter();
    struct handle *h = find_handle(id);
    uint32_t status = !h ? FT_INVALID_HANDLE : (word >= EE_WORDS || !value) ? FT_IO_ERROR : FT_OK;
    if (status == FT_OK)
        *value = h->unit->ee[word];
    leave();
    return status;
}

uint32_t FT_WriteEE(uint32_t id, uint32_t word, uint16_t value)
{
    enter();
    struct handle *h = find_handle(id);
    uint32_t status = !h ? FT_INVALID_HANDLE : word >= EE_WORDS ? FT_IO_ERROR : FT_OK;
    if (status == FT_OK)
        h->unit->ee[word] = value;
    leave();
    return status;
}
