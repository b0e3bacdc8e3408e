/* Stands in for the Windows calls that the shell extensions make (shell32 SHChangeNotify; user32
   PostMessage, ShowWindowAsync, SetForegroundWindow), so that they run under Mono: winapi.dll.config
   points the DLL names here. Each call is appended as one line to the file named by the
   environment variable WINAPI_CALLS (standard error when it is unset) and reports success. */
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

static void record(const char *fmt, ...)
{
    const char *name = getenv("WINAPI_CALLS");
    FILE *f = name ? fopen(name, "a") : stderr;
    va_list ap;
    if (!f) return;
    va_start(ap, fmt);
    vfprintf(f, fmt, ap);
    va_end(ap);
    fputc('\n', f);
    if (name) fclose(f); else fflush(f);
}

/* UTF-16 string to UTF-8, cut at the size of out. */
static const char *utf8(const uint16_t *s, char *out, size_t size)
{
    size_t n = 0;
    for (; s && *s && n + 5 < size; s++) {
        uint32_t c = *s;
        if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000) c = 0x10000 + ((c - 0xD800) << 10) + (*++s - 0xDC00);
        if (c < 0x80) out[n++] = (char)c;
        else if (c < 0x800) { out[n++] = (char)(0xC0 | c >> 6); out[n++] = (char)(0x80 | (c & 0x3F)); }
        else if (c < 0x10000) { out[n++] = (char)(0xE0 | c >> 12); out[n++] = (char)(0x80 | (c >> 6 & 0x3F)); out[n++] = (char)(0x80 | (c & 0x3F)); }
        else { out[n++] = (char)(0xF0 | c >> 18); out[n++] = (char)(0x80 | (c >> 12 & 0x3F)); out[n++] = (char)(0x80 | (c >> 6 & 0x3F)); out[n++] = (char)(0x80 | (c & 0x3F)); }
    }
    out[n] = 0;
    return out;
}

/* The items are printed as text for the path types (SHCNF_PATHA 1, SHCNF_PATHW 5). */
void SHChangeNotify(int32_t eventId, uint32_t flags, const void *item1, const void *item2)
{
    char a[4096], b[4096];
    switch (flags & 0xFF) {
    case 5: record("SHChangeNotify %d %u %s %s", eventId, flags, utf8(item1, a, sizeof a), utf8(item2, b, sizeof b)); break;
    case 1: record("SHChangeNotify %d %u %s %s", eventId, flags, item1 ? (const char *)item1 : "", item2 ? (const char *)item2 : ""); break;
    default: record("SHChangeNotify %d %u %p %p", eventId, flags, item1, item2);
    }
}

int32_t PostMessage(intptr_t hwnd, int32_t msg, int32_t wParam, int32_t lParam)
{
    record("PostMessage %ld %d %d %d", (long)hwnd, msg, wParam, lParam);
    return 1;
}

int32_t ShowWindowAsync(intptr_t hwnd, int32_t cmdShow)
{
    record("ShowWindowAsync %ld %d", (long)hwnd, cmdShow);
    return 1;
}

int32_t SetForegroundWindow(intptr_t hwnd)
{
    record("SetForegroundWindow %ld", (long)hwnd);
    return 1;
}
