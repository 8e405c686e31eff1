/* Stand-in for user32.dll under Mono: only GetCursorPos, which Form_Update's timer4
   calls. Mono loads it as libuser32.so beside the exe; it asks X for the pointer. */
#include <X11/Xlib.h>

int GetCursorPos(int *point)
{
    static Display *display;
    Window root, child;
    int x, y;
    unsigned int mask;

    if (!display && !(display = XOpenDisplay(NULL)))
        return 0;
    if (!XQueryPointer(display, DefaultRootWindow(display), &root, &child, &point[0], &point[1], &x, &y, &mask))
        return 0;
    return 1;
}
