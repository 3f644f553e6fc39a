/* Stand-in for Led_KConvert.dll, the converter that lays spreadsheets out into page images for
 * YBObjectPreview.YBConvert (a renderer that can't be had here). It reports no Office installed,
 * logs the files and area it is handed, finishes at once and writes no pages. */
#include "standin.h"

#define LIB "Led_KConvert"

typedef struct { const uint16_t *vers; int usestate; int usestyle; const uint16_t *errorstr; } PofficeInfo;
typedef struct { const uint16_t *filename; int ConvertColor; const uint16_t *outfilename; int showmode, areaw, areah; } PXlsInfo;

static int next_index;

/* No Office here: no version, not in use, no conversion style, no message of what is missing. */
int GetOfficeState(PofficeInfo *info)
{
    static const uint16_t empty[1];
    info->vers = empty;
    info->usestate = 0;
    info->usestyle = 0;
    info->errorstr = empty;
    standin_log(LIB, "GetOfficeState");
    return 0;
}
int com_excel_Create_thread(void) { return ++next_index; }
int com_excel_Free_thread(int index) { return 1; }
int com_excel_Open_thread(int index, const PXlsInfo *x)
{
    standin_log(LIB, "com_excel_Open_thread file=%s pages=%s mode=%d area=%dx%d color=%d", u16(x->filename), u16(x->outfilename), x->showmode, x->areaw, x->areah, x->ConvertColor);
    return 1;
}
int GetxlsPagecount_thread(int index) { return 0; }
int Getxlsprogress_thread(int index) { return 100; }
int GetxlsFinish_thread(int index) { return 1; }
int GetxlspagecountSimple(const uint16_t *filename, int showheight)
{
    standin_log(LIB, "GetxlspagecountSimple file=%s height=%d", u16(filename), showheight);
    return 0;
}
