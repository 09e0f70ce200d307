/* Stand-in for user32.dll's ReleaseCapture and SendMessage, which MainForm calls to hand a window
   drag to Windows. Mono's own user32 fallback lacks ReleaseCapture, so the build compiles this into
   libuser32.so beside Scroller.exe off Windows. The window system's drag itself is not rebuilt:
   both calls only return. */

int ReleaseCapture(void)
{
    return 1;
}

int SendMessage(void *hWnd, int msg, int wParam, int lParam)
{
    return 0;
}
