/* Stand-in for YqScreen.dll, the preview renderer behind Alrerel.DynamicallyPre.LedScreen (a
 * renderer that can't be had here). It hands out screen and playlist handles and logs the
 * programs, objects, items, files and areas it is handed; it draws nothing, calls none of the
 * registered callbacks and leaves the sizes the callers ask for as they handed them in. Of the
 * scene it keeps only how many items each object (area) holds: adding an item answers the item's
 * 0-based index within its object, and removing the active item takes one away (the active
 * object is the one last added or named to PlayObj). A weather area's page is a blank picture of the area.
 * TransVideo/TransAudio "transcode" by copying the source file unchanged to the target. */
#include "standin.h"

#define LIB "YqScreen"
typedef const uint16_t *wstr;
typedef void (*CallBack)(void);

static uint32_t next_handle;
static float trans_percent;

/* The objects and their item counts, found by screen, program and name; active[] is the index of
 * each screen's active object (+1, 0 for none). */
#define MAX_OBJS 1024
#define MAX_SCREENS 256
static struct { uint32_t screen; char program[64], name[64]; int items; } objs[MAX_OBJS];
static int obj_count, active[MAX_SCREENS];

static int find_obj(uint32_t screen, wstr program, wstr name)
{
    char p[64], n[64];
    snprintf(p, sizeof p, "%s", u16(program));
    snprintf(n, sizeof n, "%s", u16(name));
    int i = 0;
    while (i < obj_count && !(objs[i].screen == screen && !strcmp(objs[i].program, p) && !strcmp(objs[i].name, n))) i++;
    if (i == obj_count) {
        if (obj_count == MAX_OBJS) return -1;
        objs[obj_count].screen = screen;
        strcpy(objs[obj_count].program, p);
        strcpy(objs[obj_count].name, n);
        objs[obj_count++].items = 0;
    }
    return i;
}
/* An object added anew starts empty and becomes its screen's active object. */
static void new_obj(uint32_t screen, wstr program, wstr name)
{
    int i = find_obj(screen, program, name);
    if (i < 0) return;
    objs[i].items = 0;
    if (screen < MAX_SCREENS) active[screen] = i + 1;
}
/* The new item's index within its object. */
static int add_item(uint32_t screen, wstr program, wstr name)
{
    int i = find_obj(screen, program, name);
    return i < 0 ? 0 : objs[i].items++;
}

#define ON_SCREEN(name) void name(uint32_t screen) { standin_log(LIB, #name " screen=%u", screen); }
#define ON_SCREEN_INT(name, a) void name(uint32_t screen, int a) { standin_log(LIB, #name " screen=%u " #a "=%d", screen, a); }
#define ON_SCREEN_DATA(name) void name(uint32_t screen, void *data) { standin_log(LIB, #name " screen=%u", screen); }
#define ON_SCREEN_CALLBACK(name) void name(uint32_t screen, CallBack f) { standin_log(LIB, #name " screen=%u", screen); }
/* Add<Kind>Obj(screen, program, name, left, top, right, bottom, alpha, order, ...) */
#define ADD_OBJ(name) \
    void name(uint32_t screen, wstr program, wstr obj, int l, int t, int r, int b, float alpha, int order) \
    { standin_log(LIB, #name " screen=%u program=%s name=%s rect=%d,%d,%d,%d order=%d", screen, u16(program), u16(obj), l, t, r, b, order); new_obj(screen, program, obj); }
#define ADD_OBJ_TEXT(name) \
    void name(uint32_t screen, wstr program, wstr obj, int l, int t, int r, int b, float alpha, int order, wstr text) \
    { standin_log(LIB, #name " screen=%u program=%s name=%s rect=%d,%d,%d,%d order=%d text=%s", screen, u16(program), u16(obj), l, t, r, b, order, u16(text)); new_obj(screen, program, obj); }
#define CLOCK_POS(get, set, move) \
    void get(uint32_t screen, wstr program, wstr obj, int *x, int *y, int *w, int *h) { standin_log(LIB, #get " screen=%u name=%s", screen, u16(obj)); } \
    void set(uint32_t screen, wstr program, wstr obj, int x, int y, int w, int h) { standin_log(LIB, #set " screen=%u name=%s rect=%d,%d,%dx%d", screen, u16(obj), x, y, w, h); } \
    void move(uint32_t screen, int dx, int dy) { standin_log(LIB, #move " screen=%u offset=%d,%d", screen, dx, dy); }
#define MEASURE(name) void name(void *data, int offset, int w, int h, void *point) { standin_log(LIB, #name " area=%dx%d offset=%d", w, h, offset); }

/* ---- library, screens, playlists, programs ---- */
void ScreenLibInit(void) { standin_log(LIB, "ScreenLibInit"); }
void ScreenLibRelease(void) { standin_log(LIB, "ScreenLibRelease"); }
uint32_t CreateScreen(void *parent) { standin_log(LIB, "CreateScreen screen=%u", next_handle + 1); return ++next_handle; }
ON_SCREEN(DestroyScreen)
uint32_t CreatePlaylist(int x, int y, int scale, uint32_t screen)
{
    standin_log(LIB, "CreatePlaylist screen=%u at=%d,%d scale=%d playlist=%u", screen, x, y, scale, next_handle + 1);
    return ++next_handle;
}
void ResizePlaylist(uint32_t screen, int w, int h) { standin_log(LIB, "ResizePlaylist screen=%u size=%dx%d", screen, w, h); }
void MovePlaylist(uint32_t screen, int x, int y) { standin_log(LIB, "MovePlaylist screen=%u at=%d,%d", screen, x, y); }
void CrossPlaylist(uint32_t screen, int w, int h) { standin_log(LIB, "CrossPlaylist screen=%u size=%dx%d", screen, w, h); }
ON_SCREEN(DeletePlaylist)
void GetScaleSize(uint32_t screen, int *x, int *y) { standin_log(LIB, "GetScaleSize screen=%u", screen); }
ON_SCREEN_INT(Zoom, scale)
ON_SCREEN_INT(SetRender, isGl)
void AddProgram(uint32_t screen, wstr name) { standin_log(LIB, "AddProgram screen=%u program=%s", screen, u16(name)); }
void DeleteProgram(uint32_t screen, wstr name) { standin_log(LIB, "DeleteProgram screen=%u program=%s", screen, u16(name)); }
ON_SCREEN(ClearProgram)
void SetProgramPlayMode(uint32_t screen, wstr name, int mode, int times, int during)
{
    standin_log(LIB, "SetProgramPlayMode screen=%u program=%s mode=%d times=%d during=%d", screen, u16(name), mode, times, during);
}
void PlayObj(uint32_t window, uint32_t playlist, wstr program, wstr name)
{
    standin_log(LIB, "PlayObj window=%u playlist=%u program=%s name=%s", window, playlist, u16(program), u16(name));
    if (name && *name && playlist < MAX_SCREENS) active[playlist] = find_obj(playlist, program, name) + 1;
}
ON_SCREEN(StopPlay)
ON_SCREEN(ResumePlay)

/* ---- objects (areas) ---- */
ADD_OBJ_TEXT(AddPicObj)
ADD_OBJ_TEXT(AddTxtObj)
ADD_OBJ(AddWeatherObj)
void AddVideoObj(uint32_t screen, wstr program, wstr obj, int l, int t, int r, int b, float alpha, int order, wstr file, int angle, int noVol)
{
    standin_log(LIB, "AddVideoObj screen=%u program=%s name=%s rect=%d,%d,%d,%d order=%d file=%s angle=%d", screen, u16(program), u16(obj), l, t, r, b, order, u16(file), angle);
    new_obj(screen, program, obj);
}
void AddCloneObj(uint32_t screen, wstr program, wstr obj, int l, int t, int r, int b, float alpha, int order, wstr text, wstr clone)
{
    standin_log(LIB, "AddCloneObj screen=%u program=%s name=%s rect=%d,%d,%d,%d order=%d clone=%s", screen, u16(program), u16(obj), l, t, r, b, order, u16(clone));
}
ADD_OBJ(AddTimeObj)
ADD_OBJ(AddLunarObj)
ADD_OBJ(AddCounterObj)
ADD_OBJ(AddClockObj)
ADD_OBJ(AddSensorObj)
void AddDBObj(uint32_t screen, wstr program, wstr obj, wstr text, int l, int t, int r, int b, float alpha, int order)
{
    standin_log(LIB, "AddDBObj screen=%u program=%s name=%s rect=%d,%d,%d,%d order=%d", screen, u16(program), u16(obj), l, t, r, b, order);
}
void AddBolderObj(uint32_t screen, wstr program, wstr obj, wstr border, wstr next, int mode, int speed, int t, int enable)
{
    standin_log(LIB, "AddBolderObj screen=%u program=%s name=%s border=%s mode=%d speed=%d", screen, u16(program), u16(obj), u16(border), mode, speed);
}
ON_SCREEN_INT(EnableBolderObj, enable)
void AddColorTxtObj(uint32_t screen, wstr obj, int x, int y, int w, int h, float alpha, int order, wstr text)
{
    standin_log(LIB, "AddColorTxtObj screen=%u name=%s rect=%d,%d,%dx%d order=%d text=%s", screen, u16(obj), x, y, w, h, order, u16(text));
}
void AddParticleObj(uint32_t screen, wstr program, wstr obj, wstr area, int x, int y, int w, int h, float alpha, int order, wstr path, int mode, int speed, int density, int size, int direction)
{
    standin_log(LIB, "AddParticleObj screen=%u program=%s name=%s rect=%d,%d,%dx%d file=%s mode=%d", screen, u16(program), u16(obj), x, y, w, h, u16(path), mode);
}
void RemoveParticle(uint32_t screen, wstr name) { standin_log(LIB, "RemoveParticle screen=%u name=%s", screen, u16(name)); }
ON_SCREEN(DeleteActiveObj)
void ChangeAlpha(uint32_t screen, float alpha) { standin_log(LIB, "ChangeAlpha screen=%u alpha=%.2f", screen, alpha); }
void MoveObj(uint32_t screen, int l, int t, int r, int b) { standin_log(LIB, "MoveObj screen=%u rect=%d,%d,%d,%d", screen, l, t, r, b); }
ON_SCREEN(ObjBottom)
ON_SCREEN(ObjTop)
ON_SCREEN(ObjPre)
ON_SCREEN(ObjNext)
ON_SCREEN(ObjFullScreen)
void SetObjName(uint32_t screen, wstr name) { standin_log(LIB, "SetObjName screen=%u name=%s", screen, u16(name)); }

/* ---- items of an object ---- */
int AddPicItem(uint32_t screen, wstr program, wstr obj, wstr file, int mode, int speed, int stay)
{
    standin_log(LIB, "AddPicItem screen=%u program=%s name=%s file=%s mode=%d speed=%d stay=%d", screen, u16(program), u16(obj), u16(file), mode, speed, stay);
    return add_item(screen, program, obj);
}
int AddTxtItem(uint32_t screen, wstr program, wstr obj, wstr file, int mode, int speed, int stay, int multi, int transparent)
{
    standin_log(LIB, "AddTxtItem screen=%u program=%s name=%s file=%s mode=%d speed=%d stay=%d", screen, u16(program), u16(obj), u16(file), mode, speed, stay);
    return add_item(screen, program, obj);
}
int AddVideoItem(uint32_t screen, wstr program, wstr obj, wstr file, wstr id, int mode)
{
    standin_log(LIB, "AddVideoItem screen=%u program=%s name=%s file=%s id=%s mode=%d", screen, u16(program), u16(obj), u16(file), u16(id), mode);
    return add_item(screen, program, obj);
}
int AddDynamicTextItem(uint32_t screen, wstr program, wstr obj, wstr text, void *data, int mode, int speed, int stay, int transparent)
{
    standin_log(LIB, "AddDynamicTextItem screen=%u program=%s name=%s text=%s mode=%d", screen, u16(program), u16(obj), u16(text), mode);
    return 1;
}
int AddDynamicJsonTextItem(uint32_t screen, wstr program, wstr obj, wstr text, void *data, int mode, int speed, int stay, int transparent)
{
    standin_log(LIB, "AddDynamicJsonTextItem screen=%u program=%s name=%s text=%s mode=%d", screen, u16(program), u16(obj), u16(text), mode);
    return 1;
}
/* The cells of a database item (its rows, cells split by tabs) as one line, cells split by '|'. */
static const char *cells(wstr content)
{
    static __thread uint16_t buf[1024];
    int n = 0;
    for (; content && content[n] && n < 1023; n++) buf[n] = content[n] == '\t' ? '|' : content[n];
    buf[n] = 0;
    return u16(buf);
}
int AddDBItem(uint32_t screen, wstr program, wstr obj, wstr text, int mode, int speed, int stay, int line, int column, wstr content, void *data)
{
    standin_log(LIB, "AddDBItem screen=%u program=%s name=%s cell=%d,%d content=%s", screen, u16(program), u16(obj), line, column, cells(content));
    return 1;
}
int AddColorTextItem(uint32_t screen, wstr obj, void *data, int num, int mode, int speed, int stay)
{
    standin_log(LIB, "AddColorTextItem screen=%u name=%s count=%d mode=%d", screen, u16(obj), num, mode);
    return 1;
}
int AddTextColorImg(uint32_t screen, wstr program, wstr obj, wstr file, int mode, int speed, int stay)
{
    standin_log(LIB, "AddTextColorImg screen=%u program=%s name=%s file=%s mode=%d", screen, u16(program), u16(obj), u16(file), mode);
    return add_item(screen, program, obj);
}
void AddStringItem(uint32_t screen, wstr program, wstr obj, wstr text, void *data, int mode, int speed, int stay, int transparent)
{
    standin_log(LIB, "AddStringItem screen=%u program=%s name=%s text=%s mode=%d", screen, u16(program), u16(obj), u16(text), mode);
}
void ChangeStringItem(uint32_t screen, wstr text) { standin_log(LIB, "ChangeStringItem screen=%u text=%s", screen, u16(text)); }
ON_SCREEN_INT(SetFocusItem, index)
ON_SCREEN_INT(SetFocusColorItem, index)
void RemoveActiveItem(uint32_t screen)
{
    standin_log(LIB, "RemoveActiveItem screen=%u", screen);
    if (screen < MAX_SCREENS && active[screen] && objs[active[screen] - 1].items > 0) objs[active[screen] - 1].items--;
}
ON_SCREEN(PushItemUp)
ON_SCREEN(PushItemDown)
ON_SCREEN(ClearObjItem)
ON_SCREEN(RefreshItem)
ON_SCREEN_INT(SetActiveColor, item)
ON_SCREEN(RemoveActiveColor)
ON_SCREEN(PushActiveColorUp)
ON_SCREEN(PushActiveColorDown)
ON_SCREEN(RefreshColorItem)

/* ---- changes to the active object ---- */
void ChangeTxtContent(uint32_t screen, int page, int change) { standin_log(LIB, "ChangeTxtContent screen=%u page=%d", screen, page); }
ON_SCREEN_DATA(ChangeWeatherObj)
ON_SCREEN_DATA(ChangeTimeObj)
ON_SCREEN_DATA(ChangeLunarObj)
ON_SCREEN_DATA(ChangeCounterObj)
ON_SCREEN_DATA(ChangeClockObj)
ON_SCREEN_DATA(ChangeSensorObj)
ON_SCREEN_DATA(ChangePlainTx)
void ChangeDBObj(uint32_t screen, int line, int column, wstr content, void *data) { standin_log(LIB, "ChangeDBObj screen=%u cell=%d,%d content=%s", screen, line, column, cells(content)); }
ON_SCREEN_INT(ChangeTxtTransparent, transparent)
ON_SCREEN_INT(ChangePicMode, mode)
ON_SCREEN_INT(ChangePicSpeed, speed)
ON_SCREEN_INT(ChangePicStay, stay)
void ChangeAllEffect(uint32_t screen, int mode, int speed, int stay) { standin_log(LIB, "ChangeAllEffect screen=%u mode=%d speed=%d stay=%d", screen, mode, speed, stay); }
ON_SCREEN_INT(ChangeVideoMode, mode)
ON_SCREEN_INT(ChangeVideoVolume, volume)
ON_SCREEN_INT(ChangeVideoStaticVolume, noVolume)
ON_SCREEN_INT(ChangeVideoRotate, angle)
void ChangeAllVideoEffect(uint32_t screen, int mode, int volume) { standin_log(LIB, "ChangeAllVideoEffect screen=%u mode=%d volume=%d", screen, mode, volume); }
ON_SCREEN_INT(ChangeColorTxtMulti, multi)
void ChangeBolder(uint32_t screen, int speed, int t, int mode) { standin_log(LIB, "ChangeBolder screen=%u speed=%d mode=%d", screen, speed, mode); }
ON_SCREEN_INT(ChangeActiveColorMode, mode)
ON_SCREEN_INT(ChangeActiveColorSpeed, speed)
ON_SCREEN_INT(ChangeActiveColorStay, stay)
void ChangeWave(uint32_t screen, int type, int count, int speed, float amplitude) { standin_log(LIB, "ChangeWave screen=%u type=%d count=%d speed=%d", screen, type, count, speed); }
void ChangeParticleAttributes(uint32_t screen, int mode, wstr path, int density, int size, int speed, int direction)
{
    standin_log(LIB, "ChangeParticleAttributes screen=%u mode=%d file=%s", screen, mode, u16(path));
}
void ChangeColorText(uint32_t screen, void *data, int num) { standin_log(LIB, "ChangeColorText screen=%u count=%d", screen, num); }
void ChangeRtxt(uint32_t screen, uint32_t dialog, int isRtf) { standin_log(LIB, "ChangeRtxt screen=%u rtf=%d", screen, isRtf); }
void SetBolder(uint32_t screen, wstr border, wstr next) { standin_log(LIB, "SetBolder screen=%u border=%s", screen, u16(border)); }
ON_SCREEN_CALLBACK(SetFocusFunc)
ON_SCREEN_CALLBACK(SetMoveFunc)
ON_SCREEN_CALLBACK(SetFocusProgramFunc)
ON_SCREEN_CALLBACK(SetUpFunc)

/* ---- video position, sizes, clocks, measuring ---- */
int GetVideoPos(uint32_t screen) { return 0; }
int GetVideoLen(uint32_t screen) { return 0; }
ON_SCREEN_INT(SetVideoPos, pos)
void GetAdjustSize(uint32_t screen, wstr name, int *w, int *h) { standin_log(LIB, "GetAdjustSize screen=%u name=%s", screen, u16(name)); }
CLOCK_POS(GetClockTextPos, SetClockTextPos, MoveClockTextPos)
CLOCK_POS(GetClockWeekPos, SetClockWeekPos, MoveClockWeekPos)
CLOCK_POS(GetClockDayPos, SetClockDayPos, MoveClockDayPos)
void DrawClockBg(void *data, int w, int h, int ox, int oy, int ow, int oh, wstr path) { standin_log(LIB, "DrawClockBg area=%dx%d file=%s", w, h, u16(path)); }
MEASURE(MeasureTime)
MEASURE(MeasureLunar)
MEASURE(MeasureCounter)
MEASURE(MeasureSensor)
/* A weather area is one blank page of the area, saved at path; 0 tells the caller that no page is left. */
int DrawWeatherPic(void *data, int multiline, int mode, int w, int h, int index, wstr path)
{
    standin_log(LIB, "DrawWeatherPic area=%dx%d page=%d file=%s", w, h, index, u16(path));
    save_blank_picture(path, w, h);
    return 0;
}

/* ---- transcoding: 0 is success ---- */
int GetVideoInfo(wstr file, void *info) { standin_log(LIB, "GetVideoInfo file=%s", u16(file)); return 0; }
int TransAudio(wstr src, wstr dst)
{
    char from[1024], to[1024];
    snprintf(from, sizeof from, "%s", u16_path(src));
    snprintf(to, sizeof to, "%s", u16_path(dst));
    long size = copy_file(from, to);
    standin_log(LIB, "TransAudio from=%s to=%s size=%ld", from, to, size);
    trans_percent = size < 0 ? 0 : 1;
    return size < 0 ? -1 : 0;
}
int TransVideo(wstr src, wstr dst, int changeSize, int w, int h, int changeBitrate, int bitrate, int useMax, int maxBitrate, int maxBuffer)
{
    char from[1024], to[1024];
    snprintf(from, sizeof from, "%s", u16_path(src));
    snprintf(to, sizeof to, "%s", u16_path(dst));
    long size = copy_file(from, to);
    standin_log(LIB, "TransVideo from=%s to=%s size=%ld video=%dx%d resize=%d bitrate=%d", from, to, size, w, h, changeSize, changeBitrate ? bitrate : 0);
    trans_percent = size < 0 ? 0 : 1;
    return size < 0 ? -1 : 0;
}
float GetVideoTransPercent(void) { return trans_percent; }
void StopTrans(void) { standin_log(LIB, "StopTrans"); }
