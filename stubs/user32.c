/*
 * Stand-in for the part of the Windows message API (user32.dll) that the program calls, which
 * this machine lacks. RegisterWindowMessage gives each name one id of 0xC000 or more, the same in
 * every process, as Windows does. PostMessage has no Windows window to post to: it reports success.
 * SendMessage and ReleaseCapture (the ad-hoc window's drag by its header) have no window to move.
 * Built by MyRouter.csproj into libMyRouterUser32.so, which MyRouter.exe.config maps "user32" and
 * "user32.dll" to.
 */
#include <stdint.h>

int RegisterWindowMessage(const char *message)
{
    uint32_t hash = 2166136261u;
    while (*message)
        hash = (hash ^ (unsigned char)*message++) * 16777619u;
    return 0xC000 + (int)(hash % 0x4000);
}

int PostMessage(void *hwnd, int msg, void *wparam, void *lparam)
{
    (void)hwnd; (void)msg; (void)wparam; (void)lparam;
    return 1;
}

int SendMessage(void *hwnd, int msg, int wparam, int lparam)
{
    (void)hwnd; (void)msg; (void)wparam; (void)lparam;
    return 0;
}

int ReleaseCapture(void)
{
    return 1;
}
