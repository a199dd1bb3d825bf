/* Stand-in for the native Modbus master library MMPL_CDll.dll / MMPL_CDll_RTU.dll, built over libmodbus. */
/*
 * One source, two builds: the plain build is libMMPL_CDll.so (TCP, holds the
 * authorisation flag); -DMMPL_RTU gives libMMPL_CDll_RTU.so (RTU), which links
 * to libMMPL_CDll.so and asks it through MMPL_IsAuthorised().
 */
#define _POSIX_C_SOURCE 200809L
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <time.h>
#include <modbus.h>

#define EXPORT __attribute__((visibility("default")))
#define FRAME_CAP 256

/* Return codes, as in the C# enum ModbusErrors */
enum
{
    MB_OK = 0, MB_FAIL = 4, MB_TIMEOUT = 5, MB_CRC = 7, MB_CLOSED = 9, MB_BAD_FC = 10,
    MB_EXCEPTION = 13, MB_FC_MISMATCH = 14, MB_BAD_BYTECNT = 15, MB_BAD_NUM = 19
};

EXPORT int MMPL_IsAuthorised(void);

/* Local time as "HH:mm:ss.fff" */
static void stamp(char *out)
{
    struct timespec ts;
    struct tm tm;

    if (out == NULL)
    {
        return;
    }
    clock_gettime(CLOCK_REALTIME, &ts);
    localtime_r(&ts.tv_sec, &tm);
    snprintf(out, 20, "%02d:%02d:%02d.%03d", tm.tm_hour % 100, tm.tm_min % 100, tm.tm_sec % 100,
             (int)(ts.tv_nsec / 1000000) % 1000);
}

static uint16_t crc16(const uint8_t *p, int n)
{
    uint16_t crc = 0xFFFF;
    int i, b;

    for (i = 0; i < n; i++)
    {
        crc ^= p[i];
        for (b = 0; b < 8; b++)
        {
            crc = (crc & 1) ? (uint16_t)((crc >> 1) ^ 0xA001) : (uint16_t)(crc >> 1);
        }
    }
    return crc;
}

static uint8_t map_errno(int e)
{
    if (e == ETIMEDOUT)
    {
        return MB_TIMEOUT;
    }
    if (e == EMBBADCRC)
    {
        return MB_CRC;
    }
    if (e == ECONNRESET || e == EPIPE || e == ENOTCONN || e == EBADF)
    {
        return MB_CLOSED;
    }
    return MB_FAIL;
}

/* Copy a frame out, capped at the caller's 256-byte buffer */
static void copy_out(uint8_t *dst, uint16_t *len, const uint8_t *src, int n)
{
    if (n > FRAME_CAP)
    {
        n = FRAME_CAP;
    }
    if (dst != NULL && n > 0)
    {
        memcpy(dst, src, (size_t)n);
    }
    if (len != NULL)
    {
        *len = (uint16_t)(n > 0 ? n : 0);
    }
}

static void close_ctx(modbus_t **ctx)
{
    modbus_close(*ctx);
    modbus_free(*ctx);
    *ctx = NULL;
}

/* One request/response exchange; tcp selects the frame layout */
static uint8_t transact(modbus_t *ctx, int tcp, uint8_t slave, uint8_t fc, uint16_t start,
                        uint16_t n, uint8_t *data, uint8_t retries, uint8_t *tx, uint16_t *txLen,
                        uint8_t *rx, uint16_t *rxLen, char *txTime, char *rxTime)
{
    uint8_t raw[FRAME_CAP], frame[FRAME_CAP + 8], rsp[MODBUS_MAX_ADU_LENGTH];
    uint16_t addr = (uint16_t)(start - 1), v, crc;
    int len, flen, rc, e, i, tries, max, expect = 0, hdr = tcp ? 7 : 1;

    copy_out(NULL, txLen, NULL, 0);
    copy_out(NULL, rxLen, NULL, 0);
    stamp(txTime);
    stamp(rxTime);
    if (!MMPL_IsAuthorised() || ctx == NULL)
    {
        return MB_CLOSED;
    }
    switch (fc)
    {
    case 1: case 2: max = 2000; break;
    case 3: case 4: max = 125; break;
    case 5: case 6: max = 1; break;
    case 15: max = 1968; break;
    case 16: max = 123; break;
    default: return MB_BAD_FC;
    }
    if (n < 1 || n > max)
    {
        return MB_BAD_NUM;
    }
    if (data == NULL)
    {
        return MB_FAIL;
    }

    /* raw = slave, fc, PDU data */
    raw[0] = slave;
    raw[1] = fc;
    raw[2] = (uint8_t)(addr >> 8);
    raw[3] = (uint8_t)addr;
    raw[4] = (uint8_t)(n >> 8);
    raw[5] = (uint8_t)n;
    len = 6;
    if (fc <= 4)
    {
        expect = fc <= 2 ? (n + 7) / 8 : 2 * n;
    }
    else if (fc == 5 || fc == 6)
    {
        if (fc == 5)
        {
            v = data[0] ? 0xFF00 : 0x0000;
        }
        else
        {
            memcpy(&v, data, 2);
        }
        raw[4] = (uint8_t)(v >> 8);
        raw[5] = (uint8_t)v;
    }
    else if (fc == 15)
    {
        raw[6] = (uint8_t)((n + 7) / 8);
        memset(raw + 7, 0, raw[6]);
        for (i = 0; i < n; i++)
        {
            if (data[i])
            {
                raw[7 + i / 8] |= (uint8_t)(1 << (i % 8));
            }
        }
        len = 7 + raw[6];
    }
    else
    {
        raw[6] = (uint8_t)(2 * n);
        for (i = 0; i < n; i++)
        {
            memcpy(&v, data + 2 * i, 2);
            raw[7 + 2 * i] = (uint8_t)(v >> 8);
            raw[8 + 2 * i] = (uint8_t)v;
        }
        len = 7 + raw[6];
    }

    /* Copy of the frame as libmodbus sends it: MBAP with transaction id 0, or CRC appended */
    if (tcp)
    {
        memset(frame, 0, 4);
        frame[4] = (uint8_t)(len >> 8);
        frame[5] = (uint8_t)len;
        memcpy(frame + 6, raw, (size_t)len);
        flen = len + 6;
    }
    else
    {
        memcpy(frame, raw, (size_t)len);
        crc = crc16(raw, len);
        frame[len] = (uint8_t)crc;
        frame[len + 1] = (uint8_t)(crc >> 8);
        flen = len + 2;
    }

    modbus_set_slave(ctx, slave);
    for (tries = 0; ; tries++)
    {
        if (tries > 0)
        {
            modbus_flush(ctx);
        }
        stamp(txTime);
        if (modbus_send_raw_request(ctx, raw, len) < 0)
        {
            e = errno;
            stamp(rxTime);
            return tcp ? MB_CLOSED : map_errno(e);
        }
        copy_out(tx, txLen, frame, flen);
        rc = modbus_receive_confirmation(ctx, rsp);
        e = errno;
        stamp(rxTime);
        if (rc < 0 && e == ETIMEDOUT && tries < retries)
        {
            continue;
        }
        break;
    }
    if (rc < 0)
    {
        return map_errno(e);
    }
    copy_out(rx, rxLen, rsp, rc);
    if (rc < hdr + 2)
    {
        return MB_FAIL; /* rc 0: ignored frame, e.g. from another RTU slave */
    }
    if (rsp[hdr] == (fc | 0x80))
    {
        return MB_EXCEPTION;
    }
    if (rsp[hdr] != fc)
    {
        return MB_FC_MISMATCH;
    }
    if (fc <= 2)
    {
        if (rsp[hdr + 1] != expect)
        {
            return MB_BAD_BYTECNT;
        }
        for (i = 0; i < n; i++)
        {
            data[i] = (uint8_t)((rsp[hdr + 2 + i / 8] >> (i % 8)) & 1);
        }
    }
    else if (fc <= 4)
    {
        if (rsp[hdr + 1] != expect)
        {
            return MB_BAD_BYTECNT;
        }
        for (i = 0; i < n; i++)
        {
            v = (uint16_t)((rsp[hdr + 2 + 2 * i] << 8) | rsp[hdr + 3 + 2 * i]);
            memcpy(data + 2 * i, &v, 2);
        }
    }
    return MB_OK;
}

#ifndef MMPL_RTU

static int authorised;
static modbus_t *tcp_ctx;

EXPORT int MMPL_IsAuthorised(void)
{
    return authorised;
}

/* Licence check: the password is built from today's UTC date */
EXPORT uint8_t MMPL_SetAuthorisation(const char *password)
{
    char want[64];
    time_t now = time(NULL);
    struct tm tm;

    gmtime_r(&now, &tm);
    snprintf(want, sizeof want, "@Year-%d,Month-%d,Date-%d;", tm.tm_year + 1900, tm.tm_mon + 1,
             tm.tm_mday);
    authorised = password != NULL && strcmp(password, want) == 0;
    return (uint8_t)authorised;
}

EXPORT uint8_t MMPL_ClosePort(uint8_t networkNo)
{
    (void)networkNo;
    if (tcp_ctx == NULL)
    {
        return 0;
    }
    close_ctx(&tcp_ctx);
    return 1;
}

EXPORT uint8_t MMPL_OpenPort_TCP(const char *ipAddress, uint16_t portNo, uint32_t ioTimeoutMs)
{
    modbus_t *ctx;

    if (!authorised || ipAddress == NULL)
    {
        return 0;
    }
    MMPL_ClosePort(0);
    ctx = modbus_new_tcp(ipAddress, portNo);
    if (ctx == NULL)
    {
        return 0;
    }
    modbus_set_response_timeout(ctx, ioTimeoutMs / 1000, (ioTimeoutMs % 1000) * 1000);
    if (modbus_connect(ctx) < 0)
    {
        modbus_free(ctx);
        return 0;
    }
    tcp_ctx = ctx;
    return 1;
}

EXPORT uint8_t DoModbusTransaction(uint8_t networkNo, uint8_t slaveNo, uint8_t functionCode,
                                   uint16_t startAddress, uint16_t numItems, uint8_t *dataBuffer,
                                   uint8_t numRetries, uint8_t *txBuffer, uint16_t *txBufferLength,
                                   uint8_t *rxBuffer, uint16_t *rxBufferLength, char *txTime,
                                   char *rxTime)
{
    (void)networkNo;
    return transact(tcp_ctx, 1, slaveNo, functionCode, startAddress, numItems, dataBuffer,
                    numRetries, txBuffer, txBufferLength, rxBuffer, rxBufferLength, txTime, rxTime);
}

#else

static modbus_t *rtu_ctx;

EXPORT uint8_t MMPL_ClosePort_RTU(uint8_t networkNo)
{
    (void)networkNo;
    if (rtu_ctx == NULL)
    {
        return 0;
    }
    close_ctx(&rtu_ctx);
    return 1;
}

EXPORT uint8_t MMPL_OpenPort_RTU(const char *portName, uint8_t baudRate, uint8_t parity,
                                 uint8_t byteSize, uint8_t stopBits, uint16_t timeoutMs,
                                 uint16_t *errorNo)
{
    static const int bauds[] = { 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };
    static const char parities[] = { 'N', 'O', 'E' };
    modbus_t *ctx;
    int e;

    errno = 0;
    if (!MMPL_IsAuthorised())
    {
        errno = EACCES;
    }
    else if (portName == NULL || portName[0] == '\0' || baudRate > 7 || parity > 2 ||
             byteSize > 1 || stopBits > 1)
    {
        errno = EINVAL;
    }
    else
    {
        MMPL_ClosePort_RTU(0);
        ctx = modbus_new_rtu(portName, bauds[baudRate], parities[parity], 7 + byteSize,
                             1 + stopBits);
        if (ctx != NULL)
        {
            modbus_set_response_timeout(ctx, timeoutMs / 1000, (timeoutMs % 1000) * 1000);
            if (modbus_connect(ctx) == 0)
            {
                rtu_ctx = ctx;
                if (errorNo != NULL)
                {
                    *errorNo = 0;
                }
                return 1;
            }
            e = errno;
            modbus_free(ctx);
            errno = e;
        }
    }
    if (errorNo != NULL)
    {
        *errorNo = (uint16_t)(errno != 0 ? errno : 1);
    }
    return 0;
}

EXPORT uint8_t DoModbusTransaction_RTU(uint8_t networkNo, uint8_t slaveNo, uint8_t functionCode,
                                       uint16_t startAddress, uint16_t numItems,
                                       uint8_t *dataBuffer, uint8_t numRetries, uint8_t *txBuffer,
                                       uint16_t *txBufferLength, uint8_t *rxBuffer,
                                       uint16_t *rxBufferLength)
{
    (void)networkNo;
    return transact(rtu_ctx, 0, slaveNo, functionCode, startAddress, numItems, dataBuffer,
                    numRetries, txBuffer, txBufferLength, rxBuffer, rxBufferLength, NULL, NULL);
}

#endif
