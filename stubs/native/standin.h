/* Shared by the native stand-ins (the .c files in stubs/native): each call is written as one line
 * "<library> <function> <arguments>" to the log file named by LEDSHOW_NATIVE_LOG
 * (default: $TMPDIR/ledshow-native.log, else /tmp/ledshow-native.log), so a test or a person
 * can read what the managed code handed over. */
#ifndef STANDIN_H
#define STANDIN_H

#include <dlfcn.h>
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static inline void standin_vlog(const char *lib, const char *fmt, va_list ap)
{
    char path[1024];
    const char *env = getenv("LEDSHOW_NATIVE_LOG");
    if (env && *env) {
        snprintf(path, sizeof path, "%s", env);
    } else {
        const char *tmp = getenv("TMPDIR");
        snprintf(path, sizeof path, "%s/ledshow-native.log", tmp && *tmp ? tmp : "/tmp");
    }
    FILE *f = fopen(path, "a");
    if (!f) return;
    fprintf(f, "%s ", lib);
    vfprintf(f, fmt, ap);
    fputc('\n', f);
    fclose(f);
}

static inline void standin_log(const char *lib, const char *fmt, ...)
{
    va_list ap;
    va_start(ap, fmt);
    standin_vlog(lib, fmt, ap);
    va_end(ap);
}

/* A UTF-16 string (CharSet.Unicode, Marshal.StringToHGlobalUni) as UTF-8, cut at the first NUL
 * or control character, in one of four rotating buffers so that several fit in one log line. */
static inline const char *u16(const uint16_t *s)
{
    static __thread char buf[4][1024];
    static __thread int next;
    char *out = buf[next++ & 3], *o = out, *end = out + sizeof buf[0] - 4;
    if (!s) return "(null)";
    for (; *s >= 0x20 && o < end; s++) {
        uint32_t c = *s;
        if (c >= 0xD800 && c < 0xDC00 && s[1] >= 0xDC00 && s[1] < 0xE000) c = 0x10000 + ((c - 0xD800) << 10) + (*++s - 0xDC00);
        if (c < 0x80) *o++ = (char)c;
        else if (c < 0x800) { *o++ = (char)(0xC0 | c >> 6); *o++ = (char)(0x80 | (c & 0x3F)); }
        else if (c < 0x10000) { *o++ = (char)(0xE0 | c >> 12); *o++ = (char)(0x80 | (c >> 6 & 0x3F)); *o++ = (char)(0x80 | (c & 0x3F)); }
        else { *o++ = (char)(0xF0 | c >> 18); *o++ = (char)(0x80 | (c >> 12 & 0x3F)); *o++ = (char)(0x80 | (c >> 6 & 0x3F)); *o++ = (char)(0x80 | (c & 0x3F)); }
    }
    *o = 0;
    return out;
}

/* A UTF-16 file name as u16 gives it, with the Windows separators '\\' turned into '/' (as
 * MONO_IOMAP turns them for the managed side), so that a stand-in can open the file here. */
static inline const char *u16_path(const uint16_t *s)
{
    char *out = (char *)u16(s);
    for (char *c = out; *c; c++) if (*c == '\\') *c = '/';
    return out;
}

/* A byte buffer (byte[] arguments) as text, cut at len or at the first NUL or control byte:
 * the callers often hand over Encoding.GetBytes(...) without a terminating NUL. */
static inline const char *bytes(const uint8_t *b, int len)
{
    static __thread char buf[4][1024];
    static __thread int next;
    char *out = buf[next++ & 3];
    int n = 0;
    if (!b) return "(null)";
    if (len < 0 || len > (int)sizeof buf[0] - 1) len = sizeof buf[0] - 1;
    while (n < len && b[n] >= 0x20) { out[n] = (char)b[n]; n++; }
    out[n] = 0;
    return out;
}

/* Copies a file as it stands (the stand-in encoders' output); the bytes copied, or -1. */
static inline long copy_file(const char *from, const char *to)
{
    char buf[65536];
    size_t n;
    long total = 0;
    FILE *in = fopen(from, "rb"), *out;
    if (!in) return -1;
    out = fopen(to, "wb");
    if (!out) { fclose(in); return -1; }
    while ((n = fread(buf, 1, sizeof buf, in)) > 0) total += (long)fwrite(buf, 1, n, out);
    fclose(in);
    fclose(out);
    return total;
}

/* A blank (transparent) w x h bitmap, the preview a stand-in renderer hands back. Under Mono an
 * HBITMAP is a libgdiplus GpBitmap, which Bitmap.FromHbitmap copies and DeleteObject (mapped to
 * GdipDisposeImage in the assembly's .config) frees; NULL when libgdiplus is missing. */
static inline void *blank_bitmap(int w, int h)
{
    typedef int (*create_fn)(int, int, int, int, void *, void **);
    typedef int (*startup_fn)(uintptr_t *, const void *, void *);
    struct { uint32_t version; void *callback; int noThread, noCodecs; } input = { 1, NULL, 0, 0 };
    uintptr_t token;
    void *bmp = NULL, *lib = dlopen("libgdiplus.so.0", RTLD_NOW);
    create_fn create = lib ? (create_fn)dlsym(lib, "GdipCreateBitmapFromScan0") : NULL;
    if (!create || w <= 0 || h <= 0) return NULL;
    int status = create(w, h, 0, 0x26200A /* PixelFormat32bppARGB */, NULL, &bmp);
    if (status == 18 /* GdiplusNotInitialized */) {
        ((startup_fn)dlsym(lib, "GdiplusStartup"))(&token, &input, NULL);
        status = create(w, h, 0, 0x26200A, NULL, &bmp);
    }
    return status == 0 ? bmp : NULL;
}

/* Saves a blank w x h picture (as blank_bitmap makes it) at path, a UTF-16 name whose Windows
 * separators are turned into '/': a BMP where the name ends in .bmp, else a PNG. */
static inline void save_blank_picture(const uint16_t *path, int w, int h)
{
    typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } CLSID;
    CLSID png = { 0x557CF406, 0x1A04, 0x11D3, { 0x9A, 0x73, 0x00, 0x00, 0xF8, 0x1E, 0xF3, 0x2E } };
    uint16_t name[1024];
    size_t n = 0;
    void *bmp = blank_bitmap(w, h), *lib = dlopen("libgdiplus.so.0", RTLD_NOW);
    if (!bmp || !path) return;
    for (; path[n] && n < 1023; n++) name[n] = path[n] == '\\' ? '/' : path[n];
    name[n] = 0;
    if (n > 4 && (name[n - 3] | 0x20) == 'b' && (name[n - 2] | 0x20) == 'm' && (name[n - 1] | 0x20) == 'p') png.d1 = 0x557CF400;
    ((int (*)(void *, const uint16_t *, const CLSID *, const void *))dlsym(lib, "GdipSaveImageToFile"))(bmp, name, &png, NULL);
    ((int (*)(void *))dlsym(lib, "GdipDisposeImage"))(bmp);
}

#endif
