/*
 * Stand-in for shlwapi.dll's StrFormatByteSize, which Form4.GetFormatSizeString calls. Mapped by
 * a dllmap in the player's App.config on systems other than Windows. It formats a byte count as
 * "532 bytes", "600 KB", "1.5 MB" and so on, with three significant figures.
 */
#include <stdio.h>

long long StrFormatByteSize(long long size, char *buffer, int buffer_size)
{
    static const char *units[] = { "bytes", "KB", "MB", "GB", "TB", "PB" };
    double value = (double)size;
    int unit = 0;
    while (value >= 1024 && unit < 5) {
        value /= 1024;
        unit++;
    }
    if (unit == 0)
        snprintf(buffer, buffer_size, "%lld %s", size, units[0]);
    else
        snprintf(buffer, buffer_size, value >= 1000 ? "%.0f %s" : "%.3g %s", value, units[unit]);
    return (long long)(size_t)buffer;
}
