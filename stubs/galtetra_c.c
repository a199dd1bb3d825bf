/* Stand-in for the maker's separate Modbus TCP device simulator (GALTETRA_C.exe): a plain libmodbus slave. */
/*
 * No argument: Modbus TCP on 127.0.0.1:502; an all-digit argument: that TCP port;
 * any other argument: a serial device answered as Modbus RTU slave 1 (9600 8N1).
 */
#define _POSIX_C_SOURCE 200809L
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <modbus.h>

#define TABLE_SIZE 10000

static int fatal(const char *what)
{
    fprintf(stderr, "GALTETRA_C: %s: %s\n", what, modbus_strerror(errno));
    return 1;
}

static int all_digits(const char *s)
{
    if (*s == '\0')
    {
        return 0;
    }
    for (; *s != '\0'; s++)
    {
        if (*s < '0' || *s > '9')
        {
            return 0;
        }
    }
    return 1;
}

static int serve_tcp(modbus_t *ctx, modbus_mapping_t *map)
{
    uint8_t req[MODBUS_MAX_ADU_LENGTH];
    int server, rc;

    server = modbus_tcp_listen(ctx, 1);
    if (server < 0)
    {
        return fatal("listen");
    }
    for (;;)
    {
        if (modbus_tcp_accept(ctx, &server) < 0)
        {
            if (errno == EINTR || errno == ECONNABORTED)
            {
                continue;
            }
            return fatal("accept");
        }
        /* Serve this client until it goes away */
        while ((rc = modbus_receive(ctx, req)) >= 0)
        {
            if (rc > 0)
            {
                modbus_reply(ctx, req, rc, map);
            }
        }
        close(modbus_get_socket(ctx));
        modbus_set_socket(ctx, -1);
    }
}

static int serve_rtu(modbus_t *ctx, modbus_mapping_t *map)
{
    uint8_t req[MODBUS_MAX_ADU_LENGTH];
    int rc;

    modbus_set_slave(ctx, 1);
    if (modbus_connect(ctx) < 0)
    {
        return fatal("open serial device");
    }
    for (;;)
    {
        rc = modbus_receive(ctx, req);
        if (rc > 0)
        {
            modbus_reply(ctx, req, rc, map);
        }
        else if (rc < 0 && (errno == ECONNRESET || errno == EIO || errno == EBADF))
        {
            return fatal("serial device lost"); /* avoids spinning on a dead device */
        }
    }
}

int main(int argc, char **argv)
{
    const char *arg = argc > 1 ? argv[1] : NULL;
    modbus_mapping_t *map;
    modbus_t *ctx;
    long port = 502;
    int i;

    map = modbus_mapping_new(TABLE_SIZE, TABLE_SIZE, TABLE_SIZE, TABLE_SIZE);
    if (map == NULL)
    {
        return fatal("mapping");
    }
    for (i = 0; i < TABLE_SIZE; i++)
    {
        map->tab_input_bits[i] = (uint8_t)(i & 1);
        map->tab_input_registers[i] = (uint16_t)i;
    }

    if (arg == NULL || all_digits(arg))
    {
        if (arg != NULL)
        {
            port = strtol(arg, NULL, 10);
        }
        if (port < 1 || port > 65535)
        {
            fprintf(stderr, "GALTETRA_C: bad TCP port %s\n", arg);
            return 1;
        }
        ctx = modbus_new_tcp("127.0.0.1", (int)port);
        if (ctx == NULL)
        {
            return fatal("new TCP context");
        }
        return serve_tcp(ctx, map);
    }
    ctx = modbus_new_rtu(arg, 9600, 'N', 8, 1);
    if (ctx == NULL)
    {
        return fatal("new RTU context");
    }
    return serve_rtu(ctx, map);
}
