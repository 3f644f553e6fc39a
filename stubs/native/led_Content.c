/* Stand-in for led_Content.dll, the renderer that previews media files, clocks, timers, lunar
 * calendars and countdowns for YBObjectPreview.YBLedContentData (a renderer that can't be had
 * here). It logs what it is handed (file names, area sizes) and draws nothing: a preview is a
 * blank bitmap of the area, the panel it reports is the area itself, no PNG layers are written,
 * a media file's own size stays unknown (0) and the format lists are empty. */
#include "standin.h"

#define LIB "led_Content"
typedef void *ptr;

/* YBPClockInfo as far as it is read; YBPTimeInfo, YBPLuarInfo and YBPCountDownInfo up to the panel
 * size they return. */
typedef struct { int w, h; } ClockInfo;
typedef struct {
    int w, h, bg_color; ptr font_name;
    int font_size, font_bold, font_italic, font_underline, timediff_flag, timediff_hour, timediff_min, singleshow, alignshow, usetxt; ptr inputtxt;
    int inputtxtcolor, useymd, ymdcolor, ymdstyle, useweek, weekcolor, weekstyle, usehns, hnscolor, hnsstyle, reslt_w, reslt_h;
} TimeInfo;
typedef struct {
    int w, h, bg_color; ptr font_name;
    int font_size, font_bold, font_italic, font_underline, timediff_flag, timediff_hour, timediff_min, singleshow, alignshow, usetxt; ptr inputtxt;
    int inputtxtcolor, useymd, ymdcolor, usemonth, monthcolor, usesolar, solarcolor, reslt_w, reslt_h;
} LuarInfo;
typedef struct {
    int w, h, bg_color, font_color; ptr font_name;
    int font_size, font_bold, font_italic, font_underline, singleshow, alignshow, count_x, count_y, add_enable, unit_enable, time_flag, day_width, dayunit_enable; ptr dayunit_text;
    int hour_width, hourunit_enable; ptr hourunit_text;
    int min_width, minunit_enable; ptr minunit_text;
    int sec_width, secunit_enable; ptr secunit_text, target_date, target_time;
    int custext_enable, custext_x, custext_y, custext_color; ptr custext_content;
    int timediff_flag, timediff_hour, timediff_min, reslt_w, reslt_h;
} CountDownInfo;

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
    return blank_bitmap(w, h);
}

#define PANEL(open, convert, type, result) \
    void *open(type *info, int firstadd) \
    { \
        standin_log(LIB, #open " area=%dx%d firstadd=%d", info->w, info->h, firstadd); \
        result; \
        return blank_bitmap(info->w, info->h); \
    } \
    int convert(const type *info, int firstadd) { standin_log(LIB, #convert " area=%dx%d", info->w, info->h); return 1; }
PANEL(OpenClockfile, ConvertClockfileResource, ClockInfo, (void)0)
PANEL(OpenTimefile, ConvertTimefileResource, TimeInfo, (info->reslt_w = info->w, info->reslt_h = info->h))
PANEL(OpenLuarfile, ConvertLuarfileResource, LuarInfo, (info->reslt_w = info->w, info->reslt_h = info->h))
PANEL(OpenChrofile, ConvertChrofileResource, CountDownInfo, (info->reslt_w = info->w, info->reslt_h = info->h))

int hnslistcount(void) { return 0; }
int weeklistcount(void) { return 0; }
int ymdlistcount(void) { return 0; }
int showhnslist(void *list) { return 0; }
int showymdlist(void *list) { return 0; }
int showweeklist(void *list) { return 0; }
