/* Stand-in for led_Content.dll, the renderer that previews media files, clocks, timers, lunar
 * calendars and countdowns for YBObjectPreview.YBLedContentData (a renderer that can't be had
 * here). It logs what it is handed (file names, area sizes) and draws nothing: a preview is a
 * blank bitmap of the area, the panel it reports is the area itself, the layers it saves for a send
 * are a blank PNG of the area and an empty dot-matrix file, a media file's own size stays unknown
 * (0) and its format is the one its extension names. The date, week and time format lists are
 * plain samples of the styles, as many as the program's time areas may choose. */
#include "standin.h"

#define LIB "led_Content"
typedef void *ptr;

/* YBPClockInfo, YBPTimeInfo, YBPLuarInfo and YBPCountDownInfo up to the files a send has written. */
typedef struct {
    int w, h; ptr bg_pic; int bg_color; ptr font_name; int styles[25]; ptr text_font; int text[5]; ptr fixed_text;
    int date[5]; ptr date_font; int week[5]; ptr week_font; int labels[17]; ptr bg_picout, res_file;
} ClockInfo;
typedef struct {
    int w, h, bg_color; ptr font_name;
    int font_size, font_bold, font_italic, font_underline, timediff_flag, timediff_hour, timediff_min, singleshow, alignshow, usetxt; ptr inputtxt;
    int inputtxtcolor, useymd, ymdcolor, ymdstyle, useweek, weekcolor, weekstyle, usehns, hnscolor, hnsstyle, reslt_w, reslt_h;
    ptr bg_picout, res_file;
} TimeInfo;
typedef struct {
    int w, h, bg_color; ptr font_name;
    int font_size, font_bold, font_italic, font_underline, timediff_flag, timediff_hour, timediff_min, singleshow, alignshow, usetxt; ptr inputtxt;
    int inputtxtcolor, useymd, ymdcolor, usemonth, monthcolor, usesolar, solarcolor, reslt_w, reslt_h;
    ptr bg_picout, res_file;
} LuarInfo;
typedef struct {
    int w, h, bg_color, font_color; ptr font_name;
    int font_size, font_bold, font_italic, font_underline, singleshow, alignshow, count_x, count_y, add_enable, unit_enable, time_flag, day_width, dayunit_enable; ptr dayunit_text;
    int hour_width, hourunit_enable; ptr hourunit_text;
    int min_width, minunit_enable; ptr minunit_text;
    int sec_width, secunit_enable; ptr secunit_text, target_date, target_time;
    int custext_enable, custext_x, custext_y, custext_color; ptr custext_content;
    int timediff_flag, timediff_hour, timediff_min, reslt_w, reslt_h;
    ptr bg_picout, res_file;
} CountDownInfo;

int initotherfile(void) { standin_log(LIB, "initotherfile"); return 1; }
int freeotherfile(void) { standin_log(LIB, "freeotherfile"); return 1; }

/* YBPPicInfo: a media file's size, length, rates and the names of its codecs and title. */
typedef struct {
    int width, height;
    int64_t len, delay, framecount, vbitframe, abitframe;
    const uint16_t *encodestr, *fourccstr, *profilestr, *audioencodestr, *title;
} PicInfo;

/* Nothing is decoded: the file's format is the one its extension names ("mp4" for clip.MP4), and
 * what only the decoder could tell is "unknow", the decoder's word for it. The names stay valid
 * for as long as the library is loaded (the program keeps them with the file's check result). */
static const uint16_t unknow[] = { 'u', 'n', 'k', 'n', 'o', 'w', 0 };
static const uint16_t *format_of(const uint16_t *filename)
{
    static uint16_t formats[64][16];
    static int count;
    const uint16_t *dot = NULL, *s;
    uint16_t name[16];
    int n = 0, i;
    for (s = filename; s && *s; s++) {
        if (*s == '.') dot = s + 1;
        else if (*s == '\\' || *s == '/') dot = NULL;
    }
    if (!dot || !*dot) return unknow;
    for (s = dot; *s && n < 15; s++) name[n++] = *s >= 'A' && *s <= 'Z' ? *s + 32 : *s;
    name[n] = 0;
    for (i = 0; i < count; i++) if (!memcmp(formats[i], name, (n + 1) * sizeof name[0])) return formats[i];
    if (count == 64) return unknow;
    memcpy(formats[count], name, sizeof name);
    return formats[count++];
}

void *DecodeMediafile(const uint16_t *filename, int w, int h, void *picinfo, int showprogress)
{
    PicInfo *info = picinfo;
    info->encodestr = format_of(filename);
    info->fourccstr = info->profilestr = info->audioencodestr = info->title = unknow;
    standin_log(LIB, "DecodeMediafile file=%s area=%dx%d format=%s", u16(filename), w, h, u16(info->encodestr));
    return NULL;
}
void *OpenMediafile(const uint16_t *filename, int w, int h, void *picinfo, int showprogress)
{
    standin_log(LIB, "OpenMediafile file=%s area=%dx%d", u16(filename), w, h);
    return blank_bitmap(w, h);
}

/* A send's layers of a panel: a blank PNG of the area at bg_picout and an empty dot matrix at res_file. */
static void save_layers(const uint16_t *png, const uint16_t *matrix, int w, int h)
{
    FILE *f = fopen(u16_path(matrix), "wb");
    if (f) fclose(f);
    save_blank_picture(png, w, h);
}

#define PANEL(open, convert, type, result) \
    void *open(type *info, int firstadd) \
    { \
        standin_log(LIB, #open " area=%dx%d firstadd=%d", info->w, info->h, firstadd); \
        result; \
        return blank_bitmap(info->w, info->h); \
    } \
    int convert(const type *info, int firstadd) \
    { \
        standin_log(LIB, #convert " area=%dx%d picture=%s matrix=%s", info->w, info->h, u16(info->bg_picout), u16(info->res_file)); \
        save_layers(info->bg_picout, info->res_file, info->w, info->h); \
        return 1; \
    }
PANEL(OpenClockfile, ConvertClockfileResource, ClockInfo, (void)0)
PANEL(OpenTimefile, ConvertTimefileResource, TimeInfo, (info->reslt_w = info->w, info->reslt_h = info->h))
PANEL(OpenLuarfile, ConvertLuarfileResource, LuarInfo, (info->reslt_w = info->w, info->reslt_h = info->h))
PANEL(OpenChrofile, ConvertChrofileResource, CountDownInfo, (info->reslt_w = info->w, info->reslt_h = info->h))

/* The format lists: the managed side hands a pointer to a block of one string pointer per entry
 * (YBPtimelist) and reads each entry as a NUL-terminated UTF-16 string. */
static const char *ymd_styles[] = {
    "2000-12-31", "2000/12/31", "2000.12.31", "12-31-2000", "12/31/2000", "12.31.2000",
    "31-12-2000", "31/12/2000", "31.12.2000", "00-12-31", "00/12/31", "12-31", "12/31",
    "31-12", "31/12", "Dec 31, 2000", "31 Dec 2000", "2000 12 31" };
static const char *week_styles[] = { "Sunday", "Sun", "7" };
static const char *hms_styles[] = {
    "23:59:59", "23:59", "11:59:59 PM", "11:59 PM", "PM 11:59:59", "PM 11:59", "23 59 59",
    "23 59", "23:59:59.0", "59:59", "23", "59", "11:59:59", "11:59", "PM" };
#define COUNT(a) ((int)(sizeof a / sizeof a[0]))

static int show_list(void *list, const char **styles, int count)
{
    static uint16_t text[64][32];
    static int used;
    uint16_t **entries = *(uint16_t ***)list;
    for (int i = 0; i < count; i++) {
        uint16_t *t = text[used++ % 64];
        int k = 0;
        for (const char *c = styles[i]; *c && k < 31; c++) t[k++] = (unsigned char)*c;
        t[k] = 0;
        entries[i] = t;
    }
    return count;
}

int hnslistcount(void) { return COUNT(hms_styles); }
int weeklistcount(void) { return COUNT(week_styles); }
int ymdlistcount(void) { return COUNT(ymd_styles); }
int showhnslist(void *list) { return show_list(list, hms_styles, COUNT(hms_styles)); }
int showymdlist(void *list) { return show_list(list, ymd_styles, COUNT(ymd_styles)); }
int showweeklist(void *list) { return show_list(list, week_styles, COUNT(week_styles)); }
