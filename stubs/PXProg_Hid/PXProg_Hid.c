/*
 * STAND-IN, not the real driver: replaces the native USB HID driver PXProg_Hid.dll
 * of the infrared USB dongle together with the ultrasonic sensor behind the IR link,
 * a device that is not here. Built into bin/libPXProg_Hid.so, where Mono finds it for
 * DllImport("PXProg_Hid.dll") of PX_CommWrapper (PXProg_HidWrap).
 *
 * It answers the reports of PXProg_Lib as the dongle firmware does:
 * dongle version/name/vendor/device, GwObj_Open (session id and SensorID), GwObj_Close,
 * TXRX reads and writes on a parameter memory addressed by the command byte,
 * factory default, error memory, status, the collector stream (CollObj_Start/Stop)
 * with a moving distance, and the dongle's error answer while no sensor is open.
 *
 * Setting: environment variable PXPROG_HID_NODEVICE=1 -> no dongle plugged in.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <pthread.h>
#include <time.h>

#define VENDOR_ID 0x23A1
#define PRODUCT_ID 0x0102
#define HID_NO_DEVICES_FOUND 1167
#define REPORT_SIZE 65
#define QUEUE_SIZE 64
#define STREAM_INTERVAL_MS 100

/* position of data in a report (PXProg_Lib) */
#define SPECIALDATA_LB 4
#define BYTECOUNT 5
#define REMOTEFUNCTION 6
#define DATA 11

/* remote functions */
#define FN_VERSION 1
#define FN_NAME 2
#define FN_VENDOR 3
#define FN_DEVICE 4
#define FN_ERROR 14
#define FN_OPEN 32
#define FN_CLOSE 33
#define FN_TXRX 34
#define FN_COLL_START 48
#define FN_COLL_STOP 49

/* dongle error codes (GalveRix.Error) */
#define ERR_COMMAND_NOT_POSSIBLE 0x0009
#define ERR_SENSOR_NOT_OPEN 0x0100

/* sensor objects (command bytes) */
#define OBJ_SENSORID 8
#define OBJ_FACTORY_DEFAULT 0x0C
#define OBJ_ERRORMEMORY 14
#define OBJ_MESSWERT 0x10
#define OBJ_ECHO5 0x13
#define OBJ_BLINDZONE 34
#define OBJ_S1_SP1 66
#define OBJ_S2_SP1 70

static const char version[] = "V1.07";
static const char name[] = "ULTRA-PROG-IR USB";

/* SensorID: Bauform, Wandler, Schaltausgang, Analogausgang, HW-Ausgabestand, FW-Version
   (the sensor description in sensors/ carries the same six bytes) */
static const uint8_t sensorid[6] = { 0x21, 0x04, 0x02, 0x01, 0x03, 0x12 };

/* initial parameter memory: command, value (little endian) */
static const struct { uint8_t cmd; uint16_t value; } initial[] = {
    { 32, 0x21 },   /* Messfunktion: Reflextaster, ... */
    { 34, 200 },    /* Blindzone mm */
    { 35, 3000 },   /* Erfassungsbereich mm */
    { 36, 0 }, { 37, 0 }, { 38, 0 }, { 39, 0 },   /* Blindbereich 1, 2: Anfang, Ende */
    { 40, 50 },     /* Messzyklus */
    { 41, 4 },      /* Mittelwertfilter */
    { 42, 50 },     /* Echotoleranz */
    { 43, 20 },     /* Mindestamplitude */
    { 44, 10 },     /* Echobreite min */
    { 45, 30 },     /* Alarm-Echoamplitude */
    { 46, 1000 },   /* Sonderparameter */
    { 47, 50 },     /* Schallkeule */
    { 64, 0x11 },   /* Schaltausgaenge: Betriebsart, NPN, Schliesser */
    { 65, 0xFF },   /* Hysterese-Art: alle symmetrisch */
    { 66, 1000 }, { 67, 20 }, { 68, 2000 }, { 69, 20 },   /* S1: SP1, Hysterese, SP2, Hysterese */
    { 70, 1500 }, { 71, 20 }, { 72, 2500 }, { 73, 20 },   /* S2: SP1, Hysterese, SP2, Hysterese */
    { 74, 0 }, { 75, 0 }, { 76, 0 }, { 77, 0 },   /* Ein-/Ausschaltverzoegerung S1, S2 */
    { 78, 0x09 },   /* Analogausgang: Betriebsart 4..20 mA, Kennlinie steigend */
    { 79, 200 }, { 80, 3000 },   /* Analogausgang Anfang, Ende */
    { 96, 0x00 },   /* Freigabe: FSM, Teach-in */
    { 97, 1 }, { 98, 1 },   /* Sync-Adresse, Sync-Anzahl */
    { 99, 0x19 },   /* Potentiometer-Charakteristik: Poti 1 S1 SP1, Poti 2 S2 SP1 */
    { 100, 200 }, { 101, 3000 },   /* Einstellbereich der Potis */
    { 112, 0x00 }, { 113, 0x00 }, { 114, 0x00 },   /* Status Messung, Abgleich, Fehler */
};

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static uint8_t queue[QUEUE_SIZE][REPORT_SIZE];
static int queue_head, queue_count;
static int opened;
static uint32_t session;
static int streaming;
static uint8_t stream_cmd, stream_len;
static long long next_stream_ms;

static uint8_t memory[128][8];
static int known[128];
static int memory_loaded;

static long long now_ms(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return (long long)ts.tv_sec * 1000 + ts.tv_nsec / 1000000;
}

static void factory_default(void)
{
    size_t i;
    memset(memory, 0, sizeof(memory));
    memset(known, 0, sizeof(known));
    for (i = 0; i < sizeof(initial) / sizeof(initial[0]); i++)
    {
        memory[initial[i].cmd][0] = (uint8_t)initial[i].value;
        memory[initial[i].cmd][1] = (uint8_t)(initial[i].value >> 8);
        known[initial[i].cmd] = 1;
    }
    memcpy(memory[OBJ_SENSORID], sensorid, 6);
    known[OBJ_SENSORID] = 1;
    known[OBJ_ERRORMEMORY] = 1;
    memory_loaded = 1;
}

static uint16_t value_of(int cmd)
{
    return (uint16_t)(memory[cmd][0] | (memory[cmd][1] << 8));
}

static uint8_t *new_report(int function)
{
    uint8_t *r;
    if (queue_count == QUEUE_SIZE)
        return NULL;
    r = queue[(queue_head + queue_count++) % QUEUE_SIZE];
    memset(r, 0, REPORT_SIZE);
    r[0] = 1;   /* report id */
    r[1] = 1;   /* total frames */
    r[2] = 1;   /* actual frame */
    r[REMOTEFUNCTION] = (uint8_t)function;
    return r;
}

static void answer_error(int code)
{
    uint8_t *r = new_report(FN_ERROR);
    if (r == NULL)
        return;
    r[BYTECOUNT] = 2;
    r[DATA] = (uint8_t)(code >> 8);
    r[DATA + 1] = (uint8_t)code;
}

/* fills a TXRX answer: timestamp, length, received bytes */
static uint8_t *txrx_answer(uint8_t *r, int length)
{
    uint32_t t = (uint32_t)now_ms();
    r[DATA] = (uint8_t)(t >> 24);
    r[DATA + 1] = (uint8_t)(t >> 16);
    r[DATA + 2] = (uint8_t)(t >> 8);
    r[DATA + 3] = (uint8_t)t;
    r[DATA + 4] = (uint8_t)length;
    r[BYTECOUNT] = (uint8_t)(5 + length);
    return r + DATA + 5;
}

/* measurement: echo k of 1..5 with distance in mm, width and amplitude in % */
static void measure(uint8_t cmd, uint8_t *rx)
{
    long long t = now_ms() / 10 % 2000;
    uint16_t distance = (uint16_t)(400 + (t < 1000 ? t : 2000 - t) * 2);
    uint8_t amplitude = (uint8_t)(90 - distance / 50);
    uint8_t status = 0;
    int echos = (cmd == OBJ_MESSWERT) ? 0 : (cmd - OBJ_MESSWERT) * 2 - 1;
    int k, p = 1;

    if (distance <= value_of(OBJ_S1_SP1))
        status |= 0x01;
    if (distance <= value_of(OBJ_S2_SP1))
        status |= 0x04;
    if (distance < value_of(OBJ_BLINDZONE))
        status |= 0x40;

    rx[0] = cmd;
    if (echos == 0)
    {
        rx[1] = (uint8_t)distance;
        rx[2] = (uint8_t)(distance >> 8);
        rx[3] = amplitude;
        rx[4] = status;
        rx[5] = 0;
        return;
    }
    for (k = 0; k < echos; k++)
    {
        uint16_t d = (uint16_t)(distance + k * 150);
        rx[p++] = (uint8_t)d;
        rx[p++] = (uint8_t)(d >> 8);
        rx[p++] = (uint8_t)(20 - k * 2);
        rx[p++] = (uint8_t)(amplitude - k * 10);
    }
    rx[p++] = 5;                    /* Rauschpegel */
    rx[p++] = 25;                   /* Temperatur */
    rx[p++] = status;
    rx[p] = 0;                      /* Profil */
}

static void txrx(const uint8_t *data, int bytecount)
{
    uint8_t *r, *rx;
    uint8_t cmd = data[1] & 0x7f;
    int write = (data[1] & 0x80) != 0;
    int length = data[0];

    if (!opened)
    {
        answer_error(ERR_SENSOR_NOT_OPEN);
        return;
    }
    r = new_report(FN_TXRX);
    if (r == NULL)
        return;
    if (write)
    {
        rx = txrx_answer(r, 1);
        if (cmd == OBJ_FACTORY_DEFAULT && bytecount == 3)
            factory_default();
        else if (cmd == OBJ_ERRORMEMORY && bytecount == 3)
            memset(memory[OBJ_ERRORMEMORY], 0, 8);
        else if (!known[cmd] || cmd == OBJ_SENSORID || cmd == OBJ_ERRORMEMORY || bytecount < 4)
        {
            rx[0] = cmd | 0x80;     /* object can't be written */
            return;
        }
        else
        {
            memory[cmd][0] = data[2];
            memory[cmd][1] = data[3];
        }
        rx[0] = cmd;
        return;
    }
    if (cmd >= OBJ_MESSWERT && cmd <= OBJ_ECHO5)
    {
        measure(cmd, txrx_answer(r, length));
        return;
    }
    if (!known[cmd] || length < 2 || length > 9)
    {
        txrx_answer(r, 1)[0] = cmd | 0x80;  /* unknown object */
        return;
    }
    rx = txrx_answer(r, length);
    rx[0] = cmd;
    memcpy(rx + 1, memory[cmd], length - 2);
}

static void handle_report(const uint8_t *report)
{
    uint8_t *r;
    int i;

    switch (report[REMOTEFUNCTION])
    {
    case FN_VERSION:
    case FN_NAME:
    {
        const char *text = report[REMOTEFUNCTION] == FN_VERSION ? version : name;
        r = new_report(report[REMOTEFUNCTION]);
        if (r == NULL)
            return;
        r[BYTECOUNT] = (uint8_t)strlen(text);
        memcpy(r + DATA, text, strlen(text));
        break;
    }
    case FN_VENDOR:
    case FN_DEVICE:
    {
        uint16_t id = report[REMOTEFUNCTION] == FN_VENDOR ? VENDOR_ID : PRODUCT_ID;
        r = new_report(report[REMOTEFUNCTION]);
        if (r == NULL)
            return;
        r[BYTECOUNT] = 2;
        r[DATA] = (uint8_t)(id >> 8);
        r[DATA + 1] = (uint8_t)id;
        break;
    }
    case FN_OPEN:
        opened = 1;
        session++;
        r = new_report(FN_OPEN);
        if (r == NULL)
            return;
        r[BYTECOUNT] = 3 + 4 + 6;
        r[DATA] = 4;        /* length of the session id */
        r[DATA + 1] = 1;    /* baud rates */
        r[DATA + 2] = 1;    /* functions */
        for (i = 0; i < 4; i++)
            r[DATA + 3 + i] = (uint8_t)(session >> (8 * i));
        memcpy(r + DATA + 7, memory[OBJ_SENSORID], 6);
        break;
    case FN_CLOSE:
        opened = 0;
        streaming = 0;
        new_report(FN_CLOSE);
        break;
    case FN_TXRX:
        txrx(report + DATA, report[BYTECOUNT]);
        break;
    case FN_COLL_START:
        if (!opened)
        {
            answer_error(ERR_SENSOR_NOT_OPEN);
            return;
        }
        streaming = 1;
        stream_len = report[DATA];
        stream_cmd = report[DATA + 1];
        next_stream_ms = now_ms();
        break;
    case FN_COLL_STOP:
        streaming = 0;
        new_report(FN_COLL_STOP);
        break;
    default:
        answer_error(ERR_COMMAND_NOT_POSSIBLE);
        break;
    }
}

static int device_present(void)
{
    const char *none = getenv("PXPROG_HID_NODEVICE");
    return none == NULL || strcmp(none, "1") != 0;
}

int GetPXDevicesCount(uint32_t *count, uint32_t vendor, uint32_t product)
{
    *count = (device_present() && vendor == VENDOR_ID && product == PRODUCT_ID) ? 1 : 0;
    return 0;
}

int OpenPXDevice(uint32_t number, uint32_t *handle, uint32_t vendor, uint32_t product, uint32_t *buffers)
{
    if (!device_present() || number != 0 || vendor != VENDOR_ID || product != PRODUCT_ID)
        return HID_NO_DEVICES_FOUND;
    pthread_mutex_lock(&lock);
    if (!memory_loaded)
        factory_default();
    queue_head = queue_count = 0;
    opened = 0;
    streaming = 0;
    pthread_mutex_unlock(&lock);
    *handle = 1;
    (void)buffers;
    return 0;
}

int GetPXWriteBufferSpace(uint32_t handle, uint32_t *size)
{
    *size = REPORT_SIZE;
    (void)handle;
    return 0;
}

int GetPXReadBufferSpace(uint32_t handle, uint32_t *size)
{
    *size = REPORT_SIZE;
    (void)handle;
    return 0;
}

int ReadPXData(uint32_t handle, uint8_t *data, uint64_t *size)
{
    (void)handle;
    *size = 0;
    if (!device_present())
        return HID_NO_DEVICES_FOUND;
    pthread_mutex_lock(&lock);
    if (queue_count > 0)
    {
        memcpy(data, queue[queue_head], REPORT_SIZE);
        queue_head = (queue_head + 1) % QUEUE_SIZE;
        queue_count--;
        *size = REPORT_SIZE;
    }
    else if (streaming && opened && now_ms() >= next_stream_ms)
    {
        uint8_t *r = new_report(FN_TXRX);
        r[SPECIALDATA_LB] = 1;
        measure(stream_cmd, txrx_answer(r, stream_len));
        memcpy(data, r, REPORT_SIZE);
        queue_count--;
        next_stream_ms += STREAM_INTERVAL_MS;
        *size = REPORT_SIZE;
    }
    pthread_mutex_unlock(&lock);
    return 0;
}

int WritePXData(uint32_t handle, uint8_t *data, int size)
{
    (void)handle;
    if (!device_present())
        return HID_NO_DEVICES_FOUND;
    if (size < DATA + 4)
        return 0;
    pthread_mutex_lock(&lock);
    handle_report(data);
    pthread_mutex_unlock(&lock);
    return 0;
}

int ClosePXDevice(uint32_t handle)
{
    (void)handle;
    return 0;
}
