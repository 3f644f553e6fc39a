/* Stand-in for LedNotePad.dll, the rich-text editor and page renderer behind
 * Alrerel.TextEdit.LedPadLib (a renderer that can't be had here). It shows no editor window and
 * draws no text: NewPad, and OpenPad for a file not there yet, create the page file they are given
 * as an empty page (as the editor does when it opens a new one), and each page call logs the text file and target picture it is
 * handed, writes a blank page of the area's size there (BMP or PNG, as the picture's extension
 * names) and reports the text finished, so the callers' page loops end after one call. */
#include "standin.h"

#define LIB "LedNotePad"
typedef const uint16_t *wstr;

typedef struct { int m_w, m_h, m_ispage, m_y, m_startLine, m_isfinish, m_realH, m_angle; } RTFINFO;
#pragma pack(push, 1)
typedef struct { int m_isMulti, m_w, m_h, m_ispage, m_stunt, m_stunt_width; uint32_t m_stuntColor; int m_startLine, m_y, m_sub, m_isfinish, m_realH, m_angle; } RTXINFO;
#pragma pack(pop)

static uint32_t next_rtf;

void *CreatePad(int x, int y, int w, int h, int lang, wstr path, int multiline, int colorSize, void *parent)
{
    standin_log(LIB, "CreatePad file=%s rect=%d,%d,%dx%d", u16(path), x, y, w, h);
    return NULL;
}
void Onkidle(void *pad, int64_t x, int64_t y) { }
void DestroyPad(void *pad) { standin_log(LIB, "DestroyPad"); }
void NewPad(int x, int y, int w, int h, int lang, wstr path, int multiline, int colorSize, int layout, void *parent)
{
    standin_log(LIB, "NewPad file=%s rect=%d,%d,%dx%d", u16(path), x, y, w, h);
    FILE *f = fopen(u16_path(path), "ab");
    if (f) fclose(f);
}
void OpenPad(int x, int y, int w, int h, int lang, wstr path, int multiline, int colorSize, void *parent)
{
    standin_log(LIB, "OpenPad file=%s rect=%d,%d,%dx%d", u16(path), x, y, w, h);
    FILE *f = fopen(u16_path(path), "ab");
    if (f) fclose(f);
}
void OpenRtf(int x, int y, int w, int h, int lang, wstr path, int colorSize, void *parent)
{
    standin_log(LIB, "OpenRtf file=%s rect=%d,%d,%dx%d", u16(path), x, y, w, h);
}
void NewRtf(wstr rtf, wstr path) { standin_log(LIB, "NewRtf rtf=%s file=%s", u16(rtf), u16(path)); }
uint32_t LoadRtf(wstr path) { standin_log(LIB, "LoadRtf file=%s rtf=%u", u16(path), next_rtf + 1); return ++next_rtf; }
void FreeRtf(void *rtf) { standin_log(LIB, "FreeRtf"); }
void RtxtPageToPicFile(wstr path, RTXINFO *info, wstr pic, int vertAlign, int transparent, wstr transparentPath, int r2l)
{
    standin_log(LIB, "RtxtPageToPicFile file=%s picture=%s area=%dx%d transparent=%d", u16(path), u16(pic), info->m_w, info->m_h, transparent);
    save_blank_picture(pic, info->m_w, info->m_h);
    info->m_isfinish = 1;
}
void RtfPageToPicFile(uint32_t rtf, RTFINFO *info, wstr pic, int vertAlign, int transparent)
{
    standin_log(LIB, "RtfPageToPicFile rtf=%u picture=%s area=%dx%d transparent=%d", rtf, u16(pic), info->m_w, info->m_h, transparent);
    save_blank_picture(pic, info->m_w, info->m_h);
    info->m_isfinish = 1;
}
uint32_t RtxtGetContent(wstr path, uint8_t *content) { standin_log(LIB, "RtxtGetContent file=%s", u16(path)); return 0; }
