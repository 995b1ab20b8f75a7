/* Stand-in for YkPosdll.dll, the native library of the Wintec receipt printer through which the
 * tool DLL's WintecPrinter pulses the cash drawer. No printer or drawer is attached here: each
 * call succeeds (0) and is recorded, with the bytes sent, on the error output and in
 * YkPosdll.log in the working folder. */
#include <stdio.h>

static void record(const char *text)
{
    fputs(text, stderr);
    FILE *f = fopen("YkPosdll.log", "a");
    if (f) {
        fputs(text, f);
        fclose(f);
    }
}

int YkOpenDevice(int nPort, int nBaudRate)
{
    char line[128];
    snprintf(line, sizeof line, "YkPosdll: open device, port %d, baud %d\n", nPort, nBaudRate);
    record(line);
    return 0;
}

int YkDirectIO(const unsigned char *pStr, int len)
{
    char line[1024];
    int n = snprintf(line, sizeof line, "YkPosdll: send");
    for (int i = 0; i < len && n < (int)sizeof line - 8; i++)
        n += snprintf(line + n, sizeof line - n, " %02X", pStr[i]);
    if (len >= 2 && pStr[0] == 0x1B && pStr[1] == 'p')
        n += snprintf(line + n, sizeof line - n, " (cash drawer pulse)");
    snprintf(line + n, sizeof line - n, "\n");
    record(line);
    return 0;
}

int YkCloseDevice(void)
{
    record("YkPosdll: close device\n");
    return 0;
}

int YK_GetPrinterID(int n)
{
    return 0;
}
