/* Stand-in for the customer display's native library (VFD8C_LED8C.dll), built as
 * libVFD8C_LED8C.so so that Mono loads it for LED8C_Lib's DllImport. It does what the 8-digit
 * display does and writes each result as a line appended to the file named by the environment
 * variable VFD8C_LED8C_FILE (default: customer_display.txt in the current directory):
 *   open COM<n> / clear / lamp <clear|price|total|receive|change> / show <number> / reset / close
 * A number that does not fit the display's 8 digits, or a call with no port open, fails. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static int open_port = 0; /* 1 while a port is open */
static const char *lamps[] = { "clear", "price", "total", "receive", "change" };

static int record(const char *fmt, const char *arg)
{
    const char *path = getenv("VFD8C_LED8C_FILE");
    FILE *f = fopen(path ? path : "customer_display.txt", "a");
    if (!f)
        return 0;
    fprintf(f, fmt, arg);
    fputc('\n', f);
    fclose(f);
    return 1;
}

int VFD8C_LED8C_OpenCom(short port)
{
    char name[16];
    if (port < 0 || port > 255)
        return 0;
    open_port = 1;
    snprintf(name, sizeof name, "COM%d", port);
    return record("open %s", name);
}

int VFD8C_LED8C_CloseCom(void)
{
    if (!open_port)
        return 0;
    open_port = 0;
    return record("close%s", "");
}

int VFD8C_LED8C_Clear(void)
{
    return open_port && record("clear%s", "");
}

int VFD8C_LED8C_DisplayChar(short type)
{
    if (!open_port || type < 0 || type > 4)
        return 0;
    return record("lamp %s", lamps[type]);
}

int VFD8C_LED8C_DisplayNum(const char *data)
{
    int digits = 0, dots = 0;
    const char *p = data;
    if (!open_port || !data || !*data)
        return 0;
    if (*p == '-')
        p++;
    for (; *p; p++) {
        if (*p >= '0' && *p <= '9')
            digits++;
        else if (*p == '.' && !dots)
            dots++;
        else
            return 0;
    }
    if (digits == 0 || digits > 8)
        return 0;
    return record("show %s", data);
}

int VFD8C_LED8C_Reset(void)
{
    return open_port && record("reset%s", "");
}
