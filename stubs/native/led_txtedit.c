/* Stand-in for led_txtedit.dll, the text renderer that lays text files out into LED pages for
 * YBObjectPreview.YBLedContentData (a renderer that can't be had here). It logs the file, the
 * area and the layout settings it is handed and draws nothing: a preview is a blank bitmap of the
 * area, and no pages are written. */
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

/* Both return the number of pages written. */
int ConvertFileTopic(const uint16_t *path, const uint16_t *filename, int filestyle, int showstunt, int w, int h, int picstyle, int blanknum)
{
    standin_log(LIB, "ConvertFileTopic file=%s pages=%s area=%dx%d filestyle=%d showstunt=%d picstyle=%d blanknum=%d",
                u16(filename), u16(path), w, h, filestyle, showstunt, picstyle, blanknum);
    return 0;
}
int ConvertFileTopicII(PConvertInfo *info)
{
    standin_log(LIB, "ConvertFileTopicII file=%s pages=%s area=%dx%d cardstyle=%d filestyle=%d showstunt=%d picstyle=%d blanknum=%d",
                u16(info->filename), u16(info->filepath), info->w, info->h, info->cardstyle, info->filestyle, info->showstunt, info->picstyle, info->blanknum);
    info->pagecount = 0;
    info->lastpagew = 0;
    return 0;
}
int ConvertFiletotxtf(const uint16_t *source, const uint16_t *dest)
{
    standin_log(LIB, "ConvertFiletotxtf from=%s to=%s", u16(source), u16(dest));
    return 0;
}
