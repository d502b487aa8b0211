/*
 * Stand-in for the two Windows user32 calls with which frmPrayerAlert drags its borderless
 * window (ReleaseCapture, then SendMessage with WM_NCLBUTTONDOWN and HT_CAPTION). It is not
 * Windows' user32: the build compiles it as libuser32.so beside PrayerTimes.exe on machines
 * that are not Windows, where Mono loads it for "user32.dll". There a window handle is an X
 * window, so the caption press moves that window's top-level window with the pointer until
 * the left button is released, as Windows' own move loop does.
 */
#include <X11/Xlib.h>
#include <stdint.h>
#include <unistd.h>

#define WM_NCLBUTTONDOWN 0xA1
#define HT_CAPTION 0x2

/* The caller's press ends its own capture; nothing is held here. */
int ReleaseCapture(void)
{
    return 1;
}

int SendMessage(void *hWnd, int Msg, int wParam, int lParam)
{
    Display *display;
    Window root, window = (Window)(uintptr_t)hWnd, parent, child, *children;
    unsigned int count, buttons;
    int x, y, windowX, windowY;
    XWindowAttributes attributes;

    if (Msg != WM_NCLBUTTONDOWN || wParam != HT_CAPTION || (display = XOpenDisplay(NULL)) == NULL)
        return 0;
    /* The top-level window is the one whose parent is the root. */
    while (XQueryTree(display, window, &root, &parent, &children, &count))
    {
        if (children) XFree(children);
        if (parent == root || parent == 0) break;
        window = parent;
    }
    XGetWindowAttributes(display, window, &attributes);
    XQueryPointer(display, root, &root, &child, &x, &y, &windowX, &windowY, &buttons);
    int offsetX = attributes.x - x, offsetY = attributes.y - y;
    while ((buttons & Button1Mask) && XQueryPointer(display, root, &root, &child, &x, &y, &windowX, &windowY, &buttons))
    {
        XMoveWindow(display, window, x + offsetX, y + offsetY);
        XFlush(display);
        usleep(10000);
    }
    XCloseDisplay(display);
    return 0;
}
