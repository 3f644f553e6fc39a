/* Stand-in for led_encode.dll, the video encoder behind YBObjectPreview.YBLedContentData (an
 * encoder that can't be had here). EncodeMediaFile logs the source, target and settings, "encodes"
 * by copying the source file unchanged to the target, and reports through the registered callbacks
 * as the encoder does at its end: position 100, no time left, state 1 (finished). EncodeLogoFile
 * likewise copies the picture unchanged to the logo file. */
#include "standin.h"

#define LIB "led_encode"

typedef void (*CallBack)(int);
static CallBack on_position, on_state, on_lefttime;
static int progress;

typedef struct {
    const uint16_t *apppath, *srcname, *dstname, *title;
    int Video_copy, Video_w, Video_h, Video_codec, Video_bitrate, Video_FPS, Video_Size, Video_AspectRatio, Video_Strecth, Video_Container;
    int Audio_copy, Audio_codec, Audio_bitrate, Audio_Channels, Audio_SampleRate;
    int Video_Maxrate, Video_Maxrate_buffsize, Video_Maxrate_bitrate;
} EncodeInfo;

typedef struct {
    const uint16_t *picpath, *logopath;
    int PositionMode, LogoX, LogoY, LogoW, LogoH;
} EncodeLogoInfo;

int setpro_position(CallBack f) { on_position = f; return 1; }
int setpro_state(CallBack f) { on_state = f; return 1; }
int setpro_lefttime(CallBack f) { on_lefttime = f; return 1; }
int UpdateProcess(void) { return progress; }
int stopMediaFile(void) { standin_log(LIB, "stopMediaFile"); return 1; }

int EncodeMediaFile(const EncodeInfo *e)
{
    char src[1024], dst[1024];
    snprintf(src, sizeof src, "%s", u16_path(e->srcname));
    snprintf(dst, sizeof dst, "%s", u16_path(e->dstname));
    long size = copy_file(src, dst);
    standin_log(LIB, "EncodeMediaFile from=%s to=%s size=%ld video=%dx%d bitrate=%d fps=%d audio_rate=%d",
                src, dst, size, e->Video_w, e->Video_h, e->Video_bitrate, e->Video_FPS, e->Audio_SampleRate);
    if (size < 0) return 0;
    progress = 100;
    if (on_position) on_position(100);
    if (on_lefttime) on_lefttime(0);
    if (on_state) on_state(1);
    return 1;
}

int EncodeLogoFile(const EncodeLogoInfo *l)
{
    char pic[1024], logo[1024];
    snprintf(pic, sizeof pic, "%s", u16_path(l->picpath));
    snprintf(logo, sizeof logo, "%s", u16_path(l->logopath));
    long size = copy_file(pic, logo);
    standin_log(LIB, "EncodeLogoFile picture=%s logo=%s size=%ld mode=%d rect=%d,%d,%dx%d", pic, logo, size, l->PositionMode, l->LogoX, l->LogoY, l->LogoW, l->LogoH);
    return size < 0 ? -1 : 0;
}
