/* Stand-in for LedXSer_YQ.dll, the serial/receiving-card protocol library behind XSer.XSer_YQ (a
 * device library that can't be had here). It answers as one connected controller would: every
 * send and read succeeds (0), its own setting windows are not shown (no window handle), and it
 * logs the screen (identifier, name, scan file), the command and the sizes it is handed. Asked to
 * save (RefreshScreenInfo with save set), it writes the screen's scan file with the scan settings
 * it was handed, where the program's export finds it. */
#include "standin.h"

#define LIB "LedXSer_YQ"
typedef void (*CallBack)(void);

#pragma pack(push, 1)
typedef struct {
    const char *pCsGuid; int nCsGuidLen;
    const uint16_t *pScreenRemark; int nScreenRemarkLen;
    const uint16_t *pScreenFile; int nScreenFilekLen;
    void *ScreenObj;
} srt_Object;
typedef struct { int BRI_Auto; int BRI_Value[16]; } srt_MfcBrightness;
typedef struct { int CrossScreen, M_Width, M_Height, Width_Top, Height_Top, Width_Center, Height_Center, Width_Bottom, Height_Bottom; } Ttag_CrossScreen;
#pragma pack(pop)

static const char *guid(srt_Object o) { return bytes((const uint8_t *)o.pCsGuid, o.nCsGuidLen); }

void SyncApp(void *app) { standin_log(LIB, "SyncApp"); }
void InitResource(CallBack createClient, CallBack closeClient, CallBack passThrough, CallBack sendData, CallBack sendDataAndRev, CallBack sendInfo, CallBack getScreenInfo, CallBack refreshMaxWidth)
{
    standin_log(LIB, "InitResource");
}
void RefreshLanguage(int language) { standin_log(LIB, "RefreshLanguage language=%d", language); }
void RefreshControllerType(int typeTW, int type, int w, int h, int usb, int fold, int scanMode, int scan, int confNum)
{
    standin_log(LIB, "RefreshControllerType type=%d/%d size=%dx%d usb=%d", typeTW, type, w, h, usb);
}
int RefreshScreenInfo(srt_Object o, int typeTW, int type, int w, int h, int usb, int fold, int scanMode, int scan, int confNum, int save)
{
    standin_log(LIB, "RefreshScreenInfo screen=%s name=%s scanfile=%s type=%d/%d size=%dx%d", guid(o), u16(o.pScreenRemark), u16(o.pScreenFile), typeTW, type, w, h);
    if (save && o.pScreenFile) {
        char path[1024];
        snprintf(path, sizeof path, "%s", u16(o.pScreenFile));
        for (char *c = path; *c; c++) if (*c == '\\') *c = '/';
        FILE *f = fopen(path, "w");
        if (f) {
            fprintf(f, "<scan screen=\"%s\" type=\"%d\" width=\"%d\" height=\"%d\" usb=\"%d\" fold=\"%d\" scan_mode=\"%d\" scan=\"%d\" conf_num=\"%d\" />\n",
                    guid(o), type, w, h, usb, fold, scanMode, scan, confNum);
            fclose(f);
        }
    }
    return 0;
}
int RefreshScreenSize(int w, int h, int usb, int fold) { standin_log(LIB, "RefreshScreenSize size=%dx%d", w, h); return 0; }
int GetScreenOutputCount(void) { return 0; }
int ShowScreenDoorInfos(int *doors) { *doors = 0; return 0; }

#define WINDOW(name) void *name(void *parent, void *form) { standin_log(LIB, #name); return NULL; }
WINDOW(ShowRxcs_Connection)
WINDOW(ShowRxcs_DisplayMode)
WINDOW(ShowRxcs_Firmware)
WINDOW(ShowTxc_Firmware)
WINDOW(ShowMfc_Firmware)
WINDOW(Show_MfcMonitor)
WINDOW(ShowRxc_CrossScreen)
void *ShowRxcs_Scan(void *parent, void *form, int showScanList) { standin_log(LIB, "ShowRxcs_Scan"); return NULL; }
void CloseALLForm(void) { standin_log(LIB, "CloseALLForm"); }
void Close_MfcMonitor(void) { standin_log(LIB, "Close_MfcMonitor"); }
void ShowRxc_Separate(void) { standin_log(LIB, "ShowRxc_Separate"); }
void ShowRxc_DataOffset(void) { standin_log(LIB, "ShowRxc_DataOffset"); }

int SendScreenInfo(srt_Object o, int messageHdl, int selfHdl, int cmd, const uint16_t *file)
{
    standin_log(LIB, "SendScreenInfo screen=%s scanfile=%s cmd=%d file=%s", guid(o), u16(o.pScreenFile), cmd, u16(file));
    return 0;
}
int SendScreenSize(srt_Object o, int messageHdl, int selfHdl, int w, int h)
{
    standin_log(LIB, "SendScreenSize screen=%s scanfile=%s size=%dx%d", guid(o), u16(o.pScreenFile), w, h);
    return 0;
}
int ReadScreenSize(srt_Object o, int messageHdl, int selfHdl) { standin_log(LIB, "ReadScreenSize screen=%s", guid(o)); return 0; }
int Send_MfcBrightness(srt_Object o, void *messageHdl, void *selfHdl, srt_MfcBrightness b)
{
    standin_log(LIB, "Send_MfcBrightness screen=%s auto=%d brightness0=%d brightness15=%d", guid(o), b.BRI_Auto, b.BRI_Value[0], b.BRI_Value[15]);
    return 0;
}
void GetCurY0_MaxWidth(srt_Object o, int h, int curMaxWidth, int *maxWidth) { standin_log(LIB, "GetCurY0_MaxWidth screen=%s height=%d", guid(o), h); }
void GetRxcCrossScreenInfo(Ttag_CrossScreen *info) { standin_log(LIB, "GetRxcCrossScreenInfo"); }
void SetRxcCrossScreenStatus(int cross) { standin_log(LIB, "SetRxcCrossScreenStatus cross=%d", cross); }
void RemoveScanFile(const uint16_t *file, int len) { standin_log(LIB, "RemoveScanFile file=%s", u16(file)); }
