/*
 * Stand-in for the few Windows user32 functions that the program calls, for Mono on X11
 * (DataPro.exe.config maps user32.dll to this library). Dragging a window by its header
 * (SendMessage with WM_NCLBUTTONDOWN and HTCAPTION) moves the top-level X window with the
 * pointer until the left button is released; window messages are registered by name.
 * Posting messages is not supported and fails.
 */
#include <X11/Xlib.h>
#include <string.h>
#include <unistd.h>

#define WM_NCLBUTTONDOWN 0xA1
#define HTCAPTION 2
#define MAX_MESSAGES 64

static char *messages[MAX_MESSAGES];
static int message_count;

static int IgnoreError(Display *display, XErrorEvent *event)
{
    return 0;
}

static Window TopLevel(Display *display, Window window)
{
    Window root, parent, *children;
    unsigned int count;
    while (XQueryTree(display, window, &root, &parent, &children, &count)) {
        if (children) {
            XFree(children);
        }
        if (parent == root || parent == 0) {
            break;
        }
        window = parent;
    }
    return window;
}

void ReleaseCapture(void)
{
    /* The X server ends the pointer grab of the press itself when the button is released. */
}

int SendMessage(void *hwnd, int msg, int wParam, int lParam)
{
    Display *display;
    Window window, root, child;
    XWindowAttributes attributes;
    int startX, startY, x, y, windowX, windowY;
    unsigned int mask;

    if (msg != WM_NCLBUTTONDOWN || wParam != HTCAPTION || !(display = XOpenDisplay(NULL))) {
        return 0;
    }
    XSetErrorHandler(IgnoreError);
    window = TopLevel(display, (Window)hwnd);
    if (XGetWindowAttributes(display, window, &attributes)
        && XQueryPointer(display, window, &root, &child, &startX, &startY, &windowX, &windowY, &mask)) {
        while (mask & Button1Mask) {
            usleep(10000);
            if (!XQueryPointer(display, window, &root, &child, &x, &y, &windowX, &windowY, &mask)) {
                break;
            }
            XMoveWindow(display, window, attributes.x + x - startX, attributes.y + y - startY);
            XFlush(display);
        }
    }
    XCloseDisplay(display);
    return 0;
}

int PostMessage(void *hwnd, int msg, int wParam, int lParam)
{
    return 0;
}

int RegisterWindowMessage(const char *name)
{
    int i;
    for (i = 0; i < message_count; i++) {
        if (strcmp(messages[i], name) == 0) {
            return 0xC000 + i;
        }
    }
    if (message_count == MAX_MESSAGES) {
        return 0;
    }
    messages[message_count] = strdup(name);
    return 0xC000 + message_count++;
}
