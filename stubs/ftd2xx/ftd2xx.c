/*
 * ftd2xx.c - a plain stand-in for the USB unit and its FTDI D2XX driver
 * (libftd2xx.so, found by Mono for [DllImport("ftd2xx.dll")]).
 *
 * This is not the unit's firmware. It keeps in memory what the program writes
 * (EEPROM words, files, images, firmware, ...) and answers from that.
 *
 * Frames both ways: [code][lenHi][lenLo][payload][crcLo][crcHi], CRC-16
 * reflected 0x8408, init 0, over code, length and payload. Each host frame is
 * handled inside FT_Write; the reply frames go to the handle's reply queue,
 * which FT_Read hands out.
 *
 * Connected units: environment variable FTD2XX_STUB_UNITS, a comma list read
 * at the first call ("single" = Stick Writer of the version-up tool; "gang" =
 * Stick GANG Writer unit, "gang-old" = the same unit not yet
 * updated, which opens as "FT245R USB FIFO GANG" until the host rewrites its
 * EEPROM; unset means "single,gang"; "none" = nothing connected). Unit kinds
 * not known here are skipped. A unit opens by the product description its
 * EEPROM holds now.
 *
 * Single Stick Writer settings: FTD2XX_STUB_SW_VERSION ("4.1"),
 * FTD2XX_STUB_SW_BUILD (1), FTD2XX_STUB_SW_CONTROL_TABLE=broken (Convert
 * answers 0x18; the gang's Convert too).
 *
 * Gang settings: FTD2XX_STUB_GANG_SOCKETS (sockets with a stick, numbers 1..8,
 * "1,2"), FTD2XX_STUB_GANG_FW ("1.0"), FTD2XX_STUB_GANG_BUILD (100),
 * FTD2XX_STUB_STICK_FW ("1.0"), FTD2XX_STUB_STICK_BUILD (100).
 * The gang keeps parameter files by PNo, 8 setting files, 16 hex slots, the
 * system information, the start button and a memory per socket. The default setting file number is 1 at
 * first (file 1 empty); writing setting file n makes n the default.
 * Target commands run on every connected socket at once; the memory size is
 * the 32-bit value at 0xC0 of the default setting file n, the image is hex slot
 * n or n + 8 (the host's Slot1 or Slot2), as the setting file's program-area
 * slot byte says; checksums go where the host reads them for the file's maker.
 *
 * For tests: stub_connect(units) resets everything and connects the list;
 * stub_firmware(buf, max) gives the last firmware image any unit received
 * (single or gang firmware, or stick firmware sent through the gang);
 * stub_press_start() presses the gang's start button once (ignored while the
 * host masks the button).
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
#define ST_NAND_FULL    0x04
#define ST_PARAM_NONE   0x05
#define ST_SETTING_NONE 0x06
#define ST_HEX_NONE     0x08
#define ST_CRC_ERROR    0x10
#define ST_TABLE_BROKEN 0x18
#define ST_DEFAULT_NONE 0x1A
#define ST_FLOW_ERROR   0x1B
#define ST_UNKNOWN      0x1E
#define ST_TARGET_ERROR 0x1F
#define ST_HEX_TOO_BIG  0x21

/* Target error codes (TargetErrorCode), per socket in the progress record */
#define TE_PARAMETER    0x05
#define TE_ACK          0x06
#define TE_VERIFY       0x0A
#define TE_PROTECT      0x10
#define TE_HEX_SIZE     0x22
#define TE_NOT_BLANK    0x28
#define TE_NOT_CONNECT  0x2C

/* Command codes (StickwriterCommandCode) */
#define CMD_START_UP     0x01
#define CMD_FIRMWARE     0x02
#define CMD_DATA_REQUEST 0x0E
#define CMD_DATA_END     0x0F
#define CMD_BUILD_NO     0x1C
#define CMD_FIRM_DATA    0x33
#define CMD_CONVERT      0x50

/* Command codes of the gang unit only */
#define CMD_SET_PARAM     0x03
#define CMD_PARAM_LIST    0x04
#define CMD_GET_PARAM     0x05
#define CMD_SET_DEFAULT   0x06
#define CMD_SETTING_NAMES 0x07
#define CMD_SET_SETTING   0x08
#define CMD_GET_SETTING   0x09
#define CMD_SET_HEX       0x0B
#define CMD_GET_HEX       0x0C
#define CMD_GET_DEFAULT   0x12
#define CMD_HEX_NAME      0x13
#define CMD_ERASE_SETTING 0x14
#define CMD_HEX_CHECKSUM  0x15
#define CMD_GET_SYSINFO   0x19
#define CMD_SET_SYSINFO   0x1A
#define CMD_BUTTON_STATE  0x1C      /* the single unit uses 0x1C for its build number */
#define CMD_BUTTON_MASK   0x1D
#define CMD_ERASE_HEX     0x1E
#define CMD_PROGRESS      0x20
#define CMD_STICK_FW      0x2C
#define CMD_HEX_DATA      0x32
#define CMD_PARAM_DATA    0x34
#define CMD_SETTING_DATA  0x35

/* Target commands (TargetCommandCode) */
#define TG_ERASE      0x21
#define TG_BLANK      0x22
#define TG_PROGRAM    0x23
#define TG_VERIFY     0x24
#define TG_EPV        0x25
#define TG_READ       0x26
#define TG_SECURITY   0x27
#define TG_CHECKSUM   0x28
#define TG_SIGNATURE  0x29
#define TG_SERIAL_EPV 0x2A

#define EE_WORDS    64
#define MAX_UNITS   4
#define MAX_HANDLES 16

#define SOCKETS     8
#define SETTINGS    8
#define HEX_SLOTS   16
#define MAX_PARAMS  64
#define BLOCK       512
#define RECORD_LEN  30              /* progress-check record */
#define MEM_MAX     (16u << 20)     /* largest socket memory */
#define SET_SIGNATURE 0xA0          /* setting file: signature of the device */
#define SET_MEMSIZE   0xC0          /* setting file: program memory size, LE32 */
#define SET_FLOW      0x50          /* setting file: NECEL flow type */
#define SET_HEX_NECEL   0x1310      /* setting file: program area's hex slot (0 Slot1, 1 Slot2) */
#define SET_HEX_NEWFLOW 0x1340      /* the same for NECEL FlowE and FlowF */
#define SET_HEX_RENESAS 0x52        /* the same for the Renesas makers */
#define MAKER_NECEL        0        /* setting file byte 1 (high byte of its version): maker */
#define MAKER_GENERIC_BOOT 2
#define FLOW_E 5
#define FLOW_F 6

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

/* State of the single Stick Writer (version-up tool). */
struct single {
    uint8_t major, minor;
    uint16_t build;
    char serial[20];            /* 19 ASCII digits */
    uint8_t param_count, licence, default_file;
    uint16_t ok_count, ng_count;
    int table_broken;           /* Convert answers 0x18 */
    uint8_t transfer;           /* command of the DataReceive/DataSend under way, 0 none */
    int next_block;             /* next start-up block to hand out */
    struct buf image_in;        /* firmware blocks being received */
};

/* State of the Stick GANG Writer. */
struct hex_slot {
    int used;
    uint8_t name[BLOCK];        /* name block as sent (ASCII, NUL-terminated) */
    char time[14];              /* yyyyMMddHHmmss as sent */
    struct buf image;
};

struct param_file {
    int used;
    uint32_t pno;
    struct buf data;
};

struct socket {
    int connected;
    uint8_t major, minor;
    uint16_t build;
    int secured;                /* set by security, cleared by erase */
    uint8_t *mem;               /* the target's memory */
    size_t mem_len;
    uint8_t record[RECORD_LEN]; /* answer to the next progress check */
};

struct gang {
    uint8_t major, minor;
    uint16_t build;
    uint8_t default_file;       /* 1..8 */
    int table_broken;           /* Convert answers 0x18 */
    struct socket sockets[SOCKETS];
    struct param_file params[MAX_PARAMS];
    struct buf settings[SETTINGS];
    struct hex_slot hex[HEX_SLOTS];
    struct buf sysinfo;         /* as the host wrote it */
    int button_pressed, button_mask;
    uint8_t transfer;           /* command of the DataReceive/DataSend under way, 0 none */
    struct buf out;             /* blocks still to hand out: [lenHi][lenLo][data] each */
    size_t out_pos;
    uint32_t arg;               /* file number, slot or PNo of the data being received */
    int in_blocks;
    struct buf in;              /* data blocks received */
    struct hex_slot hex_in;     /* hex slot being received */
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
    struct gang gang;           /* kinds "gang" and "gang-old" */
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
static struct buf last_image;          /* last complete firmware image of any unit */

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

/* Reads "major.minor" from the environment variable name. */
static void env_version(const char *name, uint8_t *major, uint8_t *minor, unsigned deflt_major, unsigned deflt_minor)
{
    const char *v = getenv(name);
    if (v)
        sscanf(v, "%u.%u", &deflt_major, &deflt_minor);
    *major = (uint8_t)deflt_major;
    *minor = (uint8_t)deflt_minor;
}

static uint16_t env_number(const char *name, unsigned deflt)
{
    const char *v = getenv(name);
    return (uint16_t)(v ? strtoul(v, NULL, 0) : deflt);
}

/* FTD2XX_STUB_SW_CONTROL_TABLE=broken: Convert answers 0x18. */
static int env_table_broken(void)
{
    const char *v = getenv("FTD2XX_STUB_SW_CONTROL_TABLE");
    return v && strcmp(v, "broken") == 0;
}

static void single_init(struct unit *u)
{
    struct single *sw = &u->sw;

    ee_init(u->ee, 0x05E0, 0xFB1C, "FTDI", "FT245R USB FIFO", "SW000001");
    env_version("FTD2XX_STUB_SW_VERSION", &sw->major, &sw->minor, 4, 1);
    sw->build = env_number("FTD2XX_STUB_SW_BUILD", 1);
    sw->table_broken = env_table_broken();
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
        last_image.len = 0;
        buf_add(&last_image, sw->image_in.data, sw->image_in.len);
        reply_status(out, code, ST_NORMAL_END);
        break;

    case CMD_CONVERT:
        if (sw->table_broken) {
            reply_status(out, code, ST_TABLE_BROKEN);
        } else {
            reply_status(out, code, ST_NORMAL_END);
        }
        break;

    default:
        reply_status(out, code, ST_UNKNOWN);
        break;
    }
}

/* ---------------------------------------------------------------- Stick GANG Writer */

static uint32_t get_le32(const uint8_t *p)
{
    return (uint32_t)p[0] | (uint32_t)p[1] << 8 | (uint32_t)p[2] << 16 | (uint32_t)p[3] << 24;
}

static void put_le32(uint8_t *p, uint32_t v)
{
    for (int i = 0; i < 4; i++)
        p[i] = (uint8_t)(v >> (8 * i));
}

static void put_be32(uint8_t *p, uint32_t v)
{
    for (int i = 0; i < 4; i++)
        p[i] = (uint8_t)(v >> (24 - 8 * i));
}

static uint32_t byte_sum(const uint8_t *p, size_t n)
{
    uint32_t sum = 0;
    for (size_t i = 0; i < n; i++)
        sum += p[i];
    return sum;
}

static void gang_init(struct unit *u)
{
    struct gang *g = &u->gang;
    const char *v;
    uint8_t major, minor;
    uint16_t build;

    ee_init(u->ee, 0x0403, 0x6001, "Soldevan.", "Stick GANG Writer", "GW000001");
    env_version("FTD2XX_STUB_GANG_FW", &g->major, &g->minor, 1, 0);
    g->build = env_number("FTD2XX_STUB_GANG_BUILD", 100);
    env_version("FTD2XX_STUB_STICK_FW", &major, &minor, 1, 0);
    build = env_number("FTD2XX_STUB_STICK_BUILD", 100);
    g->table_broken = env_table_broken();
    g->default_file = 1;

    v = getenv("FTD2XX_STUB_GANG_SOCKETS");
    if (!v)
        v = "1,2";
    while (*v) {
        char *end;
        long n = strtol(v, &end, 10);
        if (end == v) {
            v++;
            continue;
        }
        if (n >= 1 && n <= SOCKETS) {
            struct socket *s = &g->sockets[n - 1];
            s->connected = 1;
            s->major = major;
            s->minor = minor;
            s->build = build;
        }
        v = end;
    }
    for (int i = 0; i < SOCKETS; i++) {
        g->sockets[i].record[4] = 1;                    /* nothing running */
        g->sockets[i].record[6] = 0x1C;                 /* NotProgressCommand */
    }
}

/* The same unit before its update: VID 0x05E0, PID 0xFB1C and the old description. */
static void gang_old_init(struct unit *u)
{
    gang_init(u);
    ee_init(u->ee, 0x05E0, 0xFB1C, "FTDI", "FT245R USB FIFO GANG", "GW000001");
}

static void gang_free(struct gang *g)
{
    for (int i = 0; i < SOCKETS; i++)
        free(g->sockets[i].mem);
    for (int i = 0; i < MAX_PARAMS; i++)
        buf_free(&g->params[i].data);
    for (int i = 0; i < SETTINGS; i++)
        buf_free(&g->settings[i]);
    for (int i = 0; i < HEX_SLOTS; i++)
        buf_free(&g->hex[i].image);
    buf_free(&g->hex_in.image);
    buf_free(&g->sysinfo);
    buf_free(&g->out);
    buf_free(&g->in);
}

/* Appends one block to hand out on a data request. */
static void out_block(struct gang *g, const void *p, size_t n)
{
    uint8_t head[2] = { (uint8_t)(n >> 8), (uint8_t)n };
    buf_add(&g->out, head, 2);
    buf_add(&g->out, p, n);
}

/* Appends p in blocks of BLOCK bytes. */
static void out_blocks(struct gang *g, const uint8_t *p, size_t n)
{
    for (size_t o = 0; o < n; o += BLOCK)
        out_block(g, p + o, n - o < BLOCK ? n - o : BLOCK);
}

/* Starts a DataReceive: first reply [01], the blocks follow one per data request. */
static void out_start(struct gang *g, uint8_t code)
{
    g->transfer = code;
    g->out.len = 0;
    g->out_pos = 0;
}

/* Commands whose data the host sends (DataSend, DataSendNoWait). */
static int incoming(uint8_t transfer)
{
    return transfer == CMD_SET_PARAM || transfer == CMD_SET_SETTING || transfer == CMD_SET_HEX ||
           transfer == CMD_FIRMWARE || transfer == CMD_STICK_FW;
}

/* Starts a DataSend of data blocks into g->in. */
static void in_start(struct gang *g, uint8_t code, uint32_t arg)
{
    g->transfer = code;
    g->arg = arg;
    g->in_blocks = 0;
    g->in.len = 0;
    memset(g->hex_in.name, 0, sizeof g->hex_in.name);
    memset(g->hex_in.time, 0, sizeof g->hex_in.time);
    g->hex_in.image.len = 0;
}

static struct param_file *find_param(struct gang *g, uint32_t pno)
{
    for (int i = 0; i < MAX_PARAMS; i++)
        if (g->params[i].used && g->params[i].pno == pno)
            return &g->params[i];
    return NULL;
}

/* Setting file no (1..8), or NULL if the number is wrong or the file is empty. */
static struct buf *setting(struct gang *g, unsigned no)
{
    if (no < 1 || no > SETTINGS || g->settings[no - 1].len == 0)
        return NULL;
    return &g->settings[no - 1];
}

/* Hex slot no (1..16), or NULL. */
static struct hex_slot *hex_slot(struct gang *g, unsigned no)
{
    return no >= 1 && no <= HEX_SLOTS ? &g->hex[no - 1] : NULL;
}

/* Maker of a setting file (byte 1, as MainForm.GetManufacture reads it) and its NECEL flow. */
static uint8_t set_maker(const struct buf *set)
{
    return set->len > SET_FLOW ? set->data[1] : 0;
}

static uint8_t set_flow(const struct buf *set)
{
    return set->len > SET_FLOW && set->data[1] == MAKER_NECEL ? set->data[SET_FLOW] : 0;
}

/*
 * The hex slot that setting file no uses for the program area, where the host's SET file
 * classes keep it: slot byte 0 (Slot1) is unit slot no, 1 (Slot2) is no + 8, as the host's
 * StickwriterInfo.GetSlotNumber counts. NULL if the file names none.
 */
static struct hex_slot *program_slot(struct gang *g, unsigned no)
{
    const struct buf *set = setting(g, no);
    size_t at = SET_HEX_RENESAS;

    if (!set)
        return NULL;
    if (set_maker(set) == MAKER_NECEL)
        at = set_flow(set) == FLOW_E || set_flow(set) == FLOW_F ? SET_HEX_NEWFLOW : SET_HEX_NECEL;
    if (at >= set->len || set->data[at] > 1)
        return NULL;
    return hex_slot(g, no + 8 * set->data[at]);
}

/* Program memory size that a setting file gives. */
static size_t memory_size(const struct buf *set)
{
    uint32_t n = set->len >= SET_MEMSIZE + 4 ? get_le32(set->data + SET_MEMSIZE) : 0;
    return n > MEM_MAX ? MEM_MAX : n;
}

/* Sum of the memory that EPV with this image leaves (image, then 0xFF). */
static uint32_t image_sum(const struct buf *image, size_t size)
{
    size_t n = image->len < size ? image->len : size;
    return byte_sum(image->data, n) + (uint32_t)(size - n) * 0xFF;
}

/* Gives the socket's memory the size; new bytes are blank (0xFF). */
static void socket_resize(struct socket *s, size_t size)
{
    if (size == s->mem_len)
        return;
    s->mem = realloc(s->mem, size ? size : 1);
    if (!s->mem)
        abort();
    if (size > s->mem_len)
        memset(s->mem + s->mem_len, 0xFF, size - s->mem_len);
    s->mem_len = size;
}

/* The start-up record (block 1 of the start-up read). */
static void gang_record(const struct gang *g, uint8_t r[65])
{
    memset(r, 0, 65);
    r[2] = g->default_file;
    r[3] = g->minor;
    r[4] = g->major;
    r[21] = (uint8_t)g->build;
    r[22] = (uint8_t)(g->build >> 8);
    for (int i = 0; i < SOCKETS; i++) {
        const struct socket *s = &g->sockets[i];
        r[5 + 2 * i] = s->connected ? s->major : 0xFF;
        r[6 + 2 * i] = s->connected ? s->minor : 0xFF;
        r[23 + 2 * i] = s->connected ? (uint8_t)(s->build >> 8) : 0xFF;
        r[24 + 2 * i] = s->connected ? (uint8_t)s->build : 0xFF;
        r[57 + i] = s->connected ? 2 : 0xFF;            /* SG2 */
    }
}

/*
 * Runs a target command on one connected socket. image is the hex slot of the
 * default setting file (NULL if the command needs none). Returns the target
 * error code, TE_ACK for success.
 */
static uint16_t socket_run(struct socket *s, uint8_t code, const struct buf *image,
                           const uint8_t *data, size_t len, int index)
{
    size_t n;

    switch (code) {
    case TG_ERASE:
        memset(s->mem, 0xFF, s->mem_len);
        s->secured = 0;
        return TE_ACK;

    case TG_BLANK:
        for (size_t i = 0; i < s->mem_len; i++)
            if (s->mem[i] != 0xFF)
                return TE_NOT_BLANK;
        return TE_ACK;

    case TG_PROGRAM:
    case TG_VERIFY:
    case TG_EPV:
    case TG_SERIAL_EPV:
        if (image->len > s->mem_len)
            return TE_HEX_SIZE;
        if (code == TG_EPV || code == TG_SERIAL_EPV) {
            memset(s->mem, 0xFF, s->mem_len);
            s->secured = 0;
        }
        if (code != TG_VERIFY)
            memcpy(s->mem, image->data, image->len);
        else if (memcmp(s->mem, image->data, image->len) != 0)
            return TE_VERIFY;
        if (code != TG_SERIAL_EPV)
            return TE_ACK;
        /* [address LE32][size][8 bytes per socket]: the socket's serial, as sent, at the address */
        if (len < 5 + 8 * SOCKETS)
            return TE_PARAMETER;
        n = data[4];
        if (n > 8 || get_le32(data) > s->mem_len || n > s->mem_len - get_le32(data))
            return TE_PARAMETER;
        memcpy(s->mem + get_le32(data), data + 5 + 8 * index, n);
        return TE_ACK;

    case TG_SECURITY:
        s->secured = 1;
        return TE_ACK;

    case TG_READ:
        return s->secured ? TE_PROTECT : TE_ACK;

    default:                    /* checksum, signature: the record carries them */
        return TE_ACK;
    }
}

/*
 * Target commands: the first reply accepts or refuses; then every connected
 * socket has run and the progress check hands out its record. Read answers
 * with the memory frames and a closing frame 0x0F [result][error BE].
 */
static void target_command(struct gang *g, uint8_t code, const uint8_t *data, size_t len,
                           struct buf *out)
{
    const struct buf *set = setting(g, g->default_file);
    const struct buf *image = NULL;

    if (!set) {
        reply_status(out, code, ST_DEFAULT_NONE);
        return;
    }
    if (code == TG_PROGRAM || code == TG_VERIFY || code == TG_EPV || code == TG_SERIAL_EPV) {
        const struct hex_slot *h = program_slot(g, g->default_file);
        if (!h || !h->used) {
            reply_status(out, code, ST_HEX_NONE);
            return;
        }
        image = &h->image;
    }
    if (code == TG_READ && (len < 1 || data[0] < 1 || data[0] > SOCKETS)) {
        reply_status(out, code, ST_UNKNOWN);
        return;
    }
    reply_status(out, code, ST_NORMAL_END);

    for (int i = 0; i < SOCKETS; i++) {
        struct socket *s = &g->sockets[i];
        uint8_t *r = s->record;
        uint16_t err = TE_NOT_CONNECT;
        uint32_t sum;

        if (code == TG_READ && i != data[0] - 1)
            continue;
        if (s->connected) {
            socket_resize(s, memory_size(set));
            err = socket_run(s, code, image, data, len, i);
        }

        if (code == TG_READ) {
            uint8_t end[3] = { err == TE_ACK ? ST_NORMAL_END : ST_TARGET_ERROR,
                               (uint8_t)(err >> 8), (uint8_t)err };
            for (size_t o = 0; err == TE_ACK && o < s->mem_len; o += BLOCK)
                reply(out, code, s->mem + o, s->mem_len - o < BLOCK ? s->mem_len - o : BLOCK);
            reply(out, CMD_DATA_END, end, 3);
            continue;
        }

        memset(r, 0, RECORD_LEN);
        put_be32(r, (uint32_t)s->mem_len);             /* done address, BE */
        r[4] = 1;                                       /* end flag */
        r[5] = code;
        r[6] = err == TE_ACK ? ST_NORMAL_END : ST_TARGET_ERROR;
        r[7] = (uint8_t)(err >> 8);
        r[8] = (uint8_t)err;
        /* program checksum where the host's TargetCommandResult shows it; no data/boot areas */
        sum = byte_sum(s->mem, s->mem_len);
        if (set_maker(set) == MAKER_GENERIC_BOOT) {
            put_le32(r + 9, sum);
        } else if (set_flow(set) == FLOW_E) {
            put_be32(r + 9, sum);
        } else {
            r[9] = (uint8_t)(sum >> 8);                 /* 16-bit sum, BE */
            r[10] = (uint8_t)sum;
        }
        if (code == TG_SIGNATURE && set->len >= SET_SIGNATURE + 17)
            memcpy(r + 13, set->data + SET_SIGNATURE, 17);
    }
}

/* 0x0F after the data blocks of a DataSend: keeps what came. */
static void in_commit(struct gang *g, struct buf *out)
{
    struct buf *dst = NULL;

    switch (g->transfer) {
    case CMD_SET_PARAM: {
        struct param_file *p = find_param(g, g->arg);
        for (int i = 0; !p && i < MAX_PARAMS; i++)
            if (!g->params[i].used)
                p = &g->params[i];
        p->used = 1;            /* a free place was checked at the start */
        p->pno = g->arg;
        dst = &p->data;
        break;
    }
    case CMD_SET_SETTING:
        dst = &g->settings[g->arg - 1];
        g->default_file = (uint8_t)g->arg;
        break;
    case CMD_SET_HEX: {
        struct hex_slot *h = &g->hex[g->arg - 1];
        struct hex_slot t = *h;
        *h = g->hex_in;
        h->used = g->in_blocks > 0;
        g->hex_in = t;          /* keeps the old image's buffer for reuse */
        break;
    }
    case CMD_FIRMWARE:
    case CMD_STICK_FW:
        dst = &last_image;
        break;
    }
    if (dst) {
        dst->len = 0;
        buf_add(dst, g->in.data, g->in.len);
    }
    g->transfer = 0;
    reply_status(out, CMD_DATA_END, ST_NORMAL_END);
}

static void gang_command(struct unit *u, uint8_t code, const uint8_t *data, size_t len,
                         struct buf *out)
{
    struct gang *g = &u->gang;
    uint8_t r[66];
    unsigned no = len > 0 ? data[0] : 0;    /* file number or slot, where the command has one */

    switch (code) {
    case CMD_START_UP:          /* blocks: [01], the start-up record */
        out_start(g, code);
        r[0] = ST_NORMAL_END;
        out_block(g, r, 1);
        gang_record(g, r);
        out_block(g, r, 65);
        reply_status(out, code, ST_NORMAL_END);
        break;

    case CMD_DATA_REQUEST:
        if (g->transfer == 0 || incoming(g->transfer)) {
            reply_status(out, CMD_DATA_END, ST_FLOW_ERROR);
        } else if (g->out_pos == g->out.len) {
            g->transfer = 0;
            reply_status(out, CMD_DATA_END, ST_NORMAL_END);
        } else {
            const uint8_t *b = g->out.data + g->out_pos;
            size_t n = (size_t)b[0] << 8 | b[1];
            reply(out, g->transfer, b + 2, n);
            g->out_pos += 2 + n;
        }
        break;

    case CMD_PARAM_LIST: {      /* [01,00] none, [01,01] then [PNo LE32][name][00] per file */
        int count = 0;
        out_start(g, code);
        for (int i = 0; i < MAX_PARAMS; i++) {
            const struct param_file *p = &g->params[i];
            size_t n = 0;
            if (!p->used)
                continue;
            put_le32(r, p->pno);
            while (n < 32 && 0x10 + n < p->data.len && p->data.data[0x10 + n])
                n++;
            memcpy(r + 4, p->data.data + 0x10, n);
            r[4 + n] = 0;
            out_block(g, r, 5 + n);
            count++;
        }
        r[0] = ST_NORMAL_END;
        r[1] = count > 0;
        reply(out, code, r, 2);
        if (count == 0)
            g->transfer = 0;
        break;
    }

    case CMD_GET_PARAM: {
        const struct param_file *p = len >= 4 ? find_param(g, get_le32(data)) : NULL;
        if (!p) {
            reply_status(out, code, ST_PARAM_NONE);
            break;
        }
        out_start(g, code);
        out_blocks(g, p->data.data, p->data.len);
        reply_status(out, code, ST_NORMAL_END);
        break;
    }

    case CMD_SETTING_NAMES:     /* per file: [No][setting name (0x30)][parameter name (0x10)][00] */
        out_start(g, code);
        for (unsigned i = 1; i <= SETTINGS; i++) {
            const struct buf *set = setting(g, i);
            memset(r, 0, 66);
            r[0] = (uint8_t)i;
            for (size_t k = 0; set && k < 32; k++) {
                r[1 + k] = 0x30 + k < set->len ? set->data[0x30 + k] : 0;
                r[33 + k] = 0x10 + k < set->len ? set->data[0x10 + k] : 0;
            }
            out_block(g, r, 66);
        }
        reply_status(out, code, ST_NORMAL_END);
        break;

    case CMD_GET_SETTING: {
        const struct buf *set = setting(g, no);
        if (!set) {
            reply_status(out, code, ST_SETTING_NONE);
            break;
        }
        out_start(g, code);
        out_blocks(g, set->data, set->len);
        reply_status(out, code, ST_NORMAL_END);
        break;
    }

    case CMD_HEX_NAME: {        /* name block, then time and checksum (LE32 at 14); empty: no blocks */
        const struct hex_slot *h = hex_slot(g, no);
        out_start(g, code);
        if (h && h->used) {
            out_block(g, h->name, BLOCK);
            memcpy(r, h->time, 14);
            put_le32(r + 14, byte_sum(h->image.data, h->image.len));
            out_block(g, r, 18);
        }
        reply_status(out, code, ST_NORMAL_END);
        break;
    }

    case CMD_GET_HEX: {         /* name block, status block (size BE at 9), image */
        const struct hex_slot *h = hex_slot(g, no);
        if (!h || !h->used) {
            reply_status(out, code, ST_HEX_NONE);
            break;
        }
        out_start(g, code);
        out_block(g, h->name, BLOCK);
        memset(r, 0, 13);
        put_be32(r + 9, (uint32_t)h->image.len);
        out_block(g, r, 13);
        out_blocks(g, h->image.data, h->image.len);
        reply_status(out, code, ST_NORMAL_END);
        break;
    }

    case CMD_SET_PARAM:         /* DataSend, PNo LE32 */
        if (len < 4) {
            reply_status(out, code, ST_UNKNOWN);
            break;
        }
        if (!find_param(g, get_le32(data))) {
            int i = 0;
            while (i < MAX_PARAMS && g->params[i].used)
                i++;
            if (i == MAX_PARAMS) {
                reply_status(out, code, ST_NAND_FULL);
                break;
            }
        }
        in_start(g, code, get_le32(data));
        reply_status(out, code, ST_NORMAL_END);
        break;

    case CMD_SET_SETTING:       /* DataSend, file number */
    case CMD_SET_HEX:           /* DataSendNoWait, slot */
        if (no < 1 || no > (code == CMD_SET_HEX ? HEX_SLOTS : SETTINGS)) {
            reply_status(out, code, ST_UNKNOWN);
            break;
        }
        in_start(g, code, no);
        reply_status(out, code, ST_NORMAL_END);
        break;

    case CMD_FIRMWARE:          /* gang firmware */
    case CMD_STICK_FW:          /* stick firmware */
        in_start(g, code, 0);
        reply_status(out, code, ST_NORMAL_END);
        break;

    case CMD_FIRM_DATA:
    case CMD_PARAM_DATA:
    case CMD_SETTING_DATA:
        if ((code == CMD_FIRM_DATA && g->transfer != CMD_FIRMWARE && g->transfer != CMD_STICK_FW) ||
            (code == CMD_PARAM_DATA && g->transfer != CMD_SET_PARAM) ||
            (code == CMD_SETTING_DATA && g->transfer != CMD_SET_SETTING)) {
            reply_status(out, code, ST_FLOW_ERROR);
            break;
        }
        buf_add(&g->in, data, len);
        g->in_blocks++;
        reply_status(out, code, ST_NORMAL_END);
        break;

    case CMD_HEX_DATA:          /* no reply: name block, time block, then the image */
        if (g->transfer != CMD_SET_HEX)
            break;
        if (g->in_blocks == 0)
            memcpy(g->hex_in.name, data, len < BLOCK - 1 ? len : BLOCK - 1);
        else if (g->in_blocks == 1)
            memcpy(g->hex_in.time, data, len < 14 ? len : 14);
        else
            buf_add(&g->hex_in.image, data, len);
        g->in_blocks++;
        break;

    case CMD_DATA_END:
        if (!incoming(g->transfer)) {
            reply_status(out, code, ST_FLOW_ERROR);
            break;
        }
        in_commit(g, out);
        break;

    case CMD_SET_DEFAULT:
        if (no < 1 || no > SETTINGS) {
            reply_status(out, code, ST_UNKNOWN);
            break;
        }
        g->default_file = (uint8_t)no;
        reply_status(out, code, ST_NORMAL_END);
        break;

    case CMD_GET_DEFAULT:       /* the number itself */
        reply_status(out, code, g->default_file);
        break;

    case CMD_ERASE_SETTING:
        if (no < 1 || no > SETTINGS) {
            reply_status(out, code, ST_UNKNOWN);
            break;
        }
        g->settings[no - 1].len = 0;
        reply_status(out, code, ST_NORMAL_END);
        break;

    case CMD_ERASE_HEX:
        if (!hex_slot(g, no)) {
            reply_status(out, code, ST_UNKNOWN);
            break;
        }
        g->hex[no - 1].used = 0;
        g->hex[no - 1].image.len = 0;
        reply_status(out, code, ST_NORMAL_END);
        break;

    case CMD_HEX_CHECKSUM: {    /* [No]: program, data, boot sums that EPV would give */
        const struct buf *set = setting(g, no);
        const struct hex_slot *h = program_slot(g, no);
        if (!set) {
            reply_status(out, code, ST_SETTING_NONE);
        } else if (!h || !h->used) {
            reply_status(out, code, ST_HEX_NONE);
        } else if (h->image.len > memory_size(set)) {
            reply_status(out, code, ST_HEX_TOO_BIG);
        } else {
            uint32_t sum = image_sum(&h->image, memory_size(set));
            memset(r, 0, 12);
            if (set_maker(set) == MAKER_GENERIC_BOOT) {
                put_le32(r, sum);           /* as StickwriterAccess.GetHexFileChecksum reads it */
            } else if (set_maker(set) != MAKER_NECEL) {
                r[2] = (uint8_t)sum;        /* R8C, R32C: 16-bit, LE at 2 */
                r[3] = (uint8_t)(sum >> 8);
            } else {
                put_be32(r, sum);           /* NECEL: BE32 (FlowE), its low half at 2 (others) */
            }
            reply(out, code, r, 12);
        }
        break;
    }

    case CMD_GET_SYSINFO:
        reply(out, code, g->sysinfo.data, g->sysinfo.len);
        break;

    case CMD_SET_SYSINFO:
        g->sysinfo.len = 0;
        buf_add(&g->sysinfo, data, len);
        reply_status(out, code, ST_NORMAL_END);
        break;

    case CMD_BUTTON_STATE:      /* [01][1 = pressed since the last look] */
        r[0] = ST_NORMAL_END;
        r[1] = (uint8_t)g->button_pressed;
        g->button_pressed = 0;
        reply(out, code, r, 2);
        break;

    case CMD_BUTTON_MASK:
        g->button_mask = no;
        reply_status(out, code, ST_NORMAL_END);
        break;

    case CMD_CONVERT:
        reply_status(out, code, g->table_broken ? ST_TABLE_BROKEN : ST_NORMAL_END);
        break;

    case CMD_PROGRESS:          /* [socket 1..8]: its record */
        if (no < 1 || no > SOCKETS)
            reply_status(out, code, ST_UNKNOWN);
        else
            reply(out, code, g->sockets[no - 1].record, RECORD_LEN);
        break;

    case TG_ERASE:
    case TG_BLANK:
    case TG_PROGRAM:
    case TG_VERIFY:
    case TG_EPV:
    case TG_READ:
    case TG_SECURITY:
    case TG_CHECKSUM:
    case TG_SIGNATURE:
    case TG_SERIAL_EPV:
        target_command(g, code, data, len, out);
        break;

    default:
        reply_status(out, code, ST_UNKNOWN);
        break;
    }
}

static void unit_free(struct unit *u)
{
    buf_free(&u->in);
    buf_free(&u->sw.image_in);
    gang_free(&u->gang);
}

static const struct unit_kind kinds[] = {
    { "single", single_init, single_command },
    { "gang", gang_init, gang_command },
    { "gang-old", gang_old_init, gang_command },
};

/* ---------------------------------------------------------------- connection */

/* Closes all handles, drops all units, connects the comma list. Lock held. */
static int connect_units(const char *list)
{
    for (int i = 0; i < MAX_HANDLES; i++) {
        buf_free(&handles[i].replies);
        memset(&handles[i], 0, sizeof handles[i]);
    }
    for (int i = 0; i < unit_count; i++)
        unit_free(&units[i]);
    memset(units, 0, sizeof units);
    unit_count = 0;
    last_image.len = 0;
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

/* Copies up to max bytes of the last firmware image any unit received; returns its length. */
int stub_firmware(uint8_t *buf, int max)
{
    int n = 0;
    enter();
    n = (int)last_image.len;
    if (buf && max > 0 && n > 0)
        memcpy(buf, last_image.data, (size_t)(n < max ? n : max));
    leave();
    return n;
}

/* Presses the start button of the (first) gang unit once; ignored while the host masks it. */
void stub_press_start(void)
{
    enter();
    for (int i = 0; i < unit_count; i++) {
        if (units[i].kind->command == gang_command) {
            if (!units[i].gang.button_mask)
                units[i].gang.button_pressed = 1;
            break;
        }
    }
    leave();
}

/* ---------------------------------------------------------------- exports: D2XX */

uint32_t FT_OpenEx(const char *arg, uint32_t flags, uint32_t *handle)
{
    uint32_t status = FT_DEVICE_NOT_FOUND;
    char s[64];

    enter();
    /* The programs open only by description (flags 2). */
    for (int i = 0; arg && handle && flags == 2 && i < unit_count; i++) {
        if (ee_string(&units[i], 1, s, sizeof s) != 0 || strcmp(s, arg) != 0)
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
