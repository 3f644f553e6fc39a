/* Stand-in for led_Content.dll, the renderer that previews media files, clocks, timers, lunar
 * calendars and countdowns for YBObjectPreview.YBLedContentData (a renderer that can't be had
 * here). It logs what it is handed (file names, area sizes) and renders nothing: no bitmap handle,
 * no result sizes and empty format lists, which the callers take as "no preview". */
#include "standin.h"

#define LIB "led_Content"

int initotherfile(void) { standin_log(LIB, "initotherfile"); return 1; }
int freeotherfile(void) { standin_log(LIB, "freeotherfile"); return 1; }

void *DecodeMediafile(const uint16_t *filename, int w, int h, void *picinfo, int showprogress)
{
    standin_log(LIB, "DecodeMediafile file=%s area=%dx%d", u16(filename), w, h);
    return NULL;
}
void *OpenMediafile(const uint16_t *filename, int w, int h, void *picinfo, int showprogress)
{
    standin_log(LIB, "OpenMediafile file=%s area=%dx%d", u16(filename), w, h);
    return NULL;
}

/* Each info struct begins with the area's width and height. */
#define PANEL(open, convert) \
    void *open(const int *info, int firstadd) { standin_log(LIB, #open " area=%dx%d firstadd=%d", info[0], info[1], firstadd); return NULL; } \
    int convert(const int *info, int firstadd) { standin_log(LIB, #convert " area=%dx%d", info[0], info[1]); return 1; }
PANEL(OpenClockfile, ConvertClockfileResource)
PANEL(OpenTimefile, ConvertTimefileResource)
PANEL(OpenLuarfile, ConvertLuarfileResource)
PANEL(OpenChrofile, ConvertChrofileResource)

int hnslistcount(void) { return 0; }
int weeklistcount(void) { return 0; }
int ymdlistcount(void) { return 0; }
int showhnslist(void *list) { return 0; }
int showymdlist(void *list) { return 0; }
int showweeklist(void *list) { return 0; }
