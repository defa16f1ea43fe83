/*
 * Plain stand-in for the Windows window API (user32.dll), which Mono on Linux does not have.
 * clsWin finds the Hangul word processor's window by its caption and embeds it in a panel;
 * here the "windows" are the captions that the Hangul stand-in (stubs/HwpObjectLib) registers
 * through stub_register_window. FindWindow finds such a caption, GetWindowThreadProcessId gives
 * the id of the live process that registered it, the other calls keep their values and succeed.
 * Build: gcc -shared -fPIC -o libuser32stub.so stubs/user32/user32.c
 * Strings arrive as UTF-8 (Mono marshals CharSet.Ansi/none strings as UTF-8 on Linux).
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define MAX_WINDOWS 256
#define HANDLE_BASE 0x10000
#define DESKTOP_HANDLE 0xFFFF   /* parent of a top-level window */

typedef struct {
    char *caption;       /* NULL: slot free (window closed) */
    int64_t style;       /* GetWindowLong/SetWindowLong (GWL_STYLE) */
    void *parent;        /* SetParent */
    uint32_t pid;        /* process that registered the window */
} window_t;

static window_t windows[MAX_WINDOWS];
static int window_count = 0;

static window_t *lookup(void *hwnd)
{
    intptr_t i = (intptr_t)hwnd - HANDLE_BASE;
    if (i < 0 || i >= window_count || windows[i].caption == NULL)
        return NULL;
    return &windows[i];
}

/* Called by the Hangul stand-in when its window caption is set; returns the window handle. */
void *stub_register_window(const char *caption)
{
    if (caption == NULL || window_count >= MAX_WINDOWS)
        return NULL;
    window_t *w = &windows[window_count];
    w->caption = strdup(caption);
    w->style = 0;
    w->parent = (void *)(intptr_t)DESKTOP_HANDLE;
    w->pid = (uint32_t)getpid();
    return (void *)(intptr_t)(HANDLE_BASE + window_count++);
}

/* The class name is not kept; a window is found by its exact caption (the latest one wins). */
void *FindWindow(const char *lpClassName, const char *lpWindowName)
{
    (void)lpClassName;
    if (lpWindowName == NULL)
        return NULL;
    for (int i = window_count - 1; i >= 0; i--)
        if (windows[i].caption != NULL && strcmp(windows[i].caption, lpWindowName) == 0)
            return (void *)(intptr_t)(HANDLE_BASE + i);
    return NULL;
}

uint32_t GetWindowThreadProcessId(void *hWnd, uint32_t *processId)
{
    window_t *w = lookup(hWnd);
    if (w == NULL) {
        if (processId != NULL)
            *processId = 0;
        return 0;
    }
    if (processId != NULL)
        *processId = w->pid;
    return w->pid; /* the thread id: the registering process's main thread */
}

int64_t SetParent(void *hWndChild, void *hWndNewParent)
{
    window_t *w = lookup(hWndChild);
    if (w == NULL)
        return 0;
    void *old = w->parent;
    w->parent = hWndNewParent;
    return (int64_t)(intptr_t)old;
}

int64_t GetWindowLongA(void *hwnd, int nIndex)
{
    (void)nIndex;
    window_t *w = lookup(hwnd);
    return w == NULL ? 0 : w->style;
}

int64_t SetWindowLongA(void *hwnd, int nIndex, int64_t dwNewLong)
{
    (void)nIndex;
    window_t *w = lookup(hwnd);
    if (w == NULL)
        return 0;
    int64_t old = w->style;
    w->style = dwNewLong;
    return old;
}

int64_t SetWindowPos(void *hwnd, int64_t hWndInsertAfter, int64_t x, int64_t y, int64_t cx, int64_t cy, int64_t wFlags)
{
    (void)hWndInsertAfter; (void)x; (void)y; (void)cx; (void)cy; (void)wFlags;
    return lookup(hwnd) != NULL;
}

int MoveWindow(void *hwnd, int x, int y, int cx, int cy, int repaint)
{
    (void)x; (void)y; (void)cx; (void)cy; (void)repaint;
    return lookup(hwnd) != NULL;
}

/* WM_CLOSE (0x0010) closes the window: its caption can no longer be found. */
int PostMessageA(void *hwnd, uint32_t Msg, int64_t wParam, int64_t lParam)
{
    (void)wParam; (void)lParam;
    window_t *w = lookup(hwnd);
    if (w == NULL)
        return 0;
    if (Msg == 0x0010) {
        free(w->caption);
        w->caption = NULL;
    }
    return 1;
}
