/* Stand-in for led_txtedit.dll, the text renderer that lays text files out into LED pages for
 * YBObjectPreview.YBLedContentData (a renderer that can't be had here). It logs the file, the
 * area and the layout settings it is handed and draws nothing: a preview is a blank bitmap of the
 * area, and a text file is laid out as one blank page of the area. */
#include "standin.h"

#define LIB "led_txtedit"

static int last_w, last_h;

typedef struct {
    int w, h, cardstyle, filestyle, picstyle, showstunt, blanknum, pagecount, lastpagew;
    const uint16_t *filepath, *filename;
} PConvertInfo;

int inittxteditfile(void) { standin_log(LIB, "inittxteditfile"); return 1; }
int freetxteditfile(void) { standin_log(LIB, "freetxteditfile"); return 1; }

void *refreshtxtimage(int showstyle) { standin_log(LIB, "refreshtxtimage style=%d", showstyle); return blank_bitmap(last_w, last_h); }
int showtxtform(int showstyle, int modestyle, int languageid, const uint16_t *file, int x, int y, int w, int h, void *parent)
{
    standin_log(LIB, "showtxtform file=%s style=%d mode=%d language=%d rect=%d,%d,%dx%d", u16(file), showstyle, modestyle, languageid, x, y, w, h);
    return 1;
}
void *opentxtfile(int showstyle, const uint16_t *file, int w, int h)
{
    standin_log(LIB, "opentxtfile file=%s style=%d area=%dx%d", u16(file), showstyle, w, h);
    last_w = w;
    last_h = h;
    return blank_bitmap(w, h);
}

/* Writes the one blank page of a text file into the folder path, under the name its callers read
 * back: the file's name without extension, ".txs-", ".txf-" or ".grd-" as filestyle 0, 1 or 2
 * says, the page number 1, and ".bmp" for picstyle 0, else ".png" (e.g. news.txs-1.png). */
static int write_page(const uint16_t *path, const uint16_t *filename, int filestyle, int w, int h, int picstyle)
{
    static const char *tags[] = { ".txs-1", ".txf-1", ".grd-1" };
    uint16_t page[1024];
    const uint16_t *name = filename, *dot = NULL;
    const char *tail;
    size_t n = 0;
    if (!path || !filename || filestyle < 0 || filestyle > 2) return 0;
    for (const uint16_t *c = filename; *c; c++) if (*c == '\\' || *c == '/') name = c + 1;
    for (const uint16_t *c = name; *c; c++) if (*c == '.') dot = c;
    for (; path[n] && n < 900; n++) page[n] = path[n];
    page[n++] = '/';
    for (const uint16_t *c = name; *c && c != dot && n < 1000; c++) page[n++] = *c;
    for (tail = tags[filestyle]; *tail; tail++) page[n++] = *tail;
    for (tail = picstyle == 0 ? ".bmp" : ".png"; *tail; tail++) page[n++] = *tail;
    page[n] = 0;
    save_blank_picture(page, w, h);
    return 1;
}

/* Both return the number of pages written. */
int ConvertFileTopic(const uint16_t *path, const uint16_t *filename, int filestyle, int showstunt, int w, int h, int picstyle, int blanknum)
{
    standin_log(LIB, "ConvertFileTopic file=%s pages=%s area=%dx%d filestyle=%d showstunt=%d picstyle=%d blanknum=%d",
                u16(filename), u16(path), w, h, filestyle, showstunt, picstyle, blanknum);
    return write_page(path, filename, filestyle, w, h, picstyle);
}
int ConvertFileTopicII(PConvertInfo *info)
{
    standin_log(LIB, "ConvertFileTopicII file=%s pages=%s area=%dx%d cardstyle=%d filestyle=%d showstunt=%d picstyle=%d blanknum=%d",
                u16(info->filename), u16(info->filepath), info->w, info->h, info->cardstyle, info->filestyle, info->showstunt, info->picstyle, info->blanknum);
    info->pagecount = write_page(info->filepath, info->filename, info->filestyle, info->w, info->h, info->picstyle);
    info->lastpagew = 0;
    return info->pagecount;
}
int ConvertFiletotxtf(const uint16_t *source, const uint16_t *dest)
{
    standin_log(LIB, "ConvertFiletotxtf from=%s to=%s", u16(source), u16(dest));
    return 0;
}
