/*
 * Stand-in for user32.dll: IsWindow alone. Under Mono a window handle is an X window id, so a
 * handle names a window while the X server in DISPLAY holds a window of that id.
 */
#include <X11/Xlib.h>

static int IgnoreError(Display *display, XErrorEvent *error)
{
    return 0;
}

int IsWindow(void *hWnd)
{
    XWindowAttributes attributes;
    XErrorHandler previous;
    Display *display = hWnd ? XOpenDisplay(NULL) : NULL;
    int bFound;
    if (!display)
    {
        return 0;
    }
    previous = XSetErrorHandler(IgnoreError);
    bFound = XGetWindowAttributes(display, (Window)hWnd, &attributes);
    XSetErrorHandler(previous);
    XCloseDisplay(display);
    return bFound != 0;
}
