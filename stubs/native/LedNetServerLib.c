/* Stand-in for LedNetServerLib.dll, the LED controller's network library (a device that can't be
 * had here). It exports the functions that LedshowCommand.LedNetServerLibAPI imports, with that
 * wrapper's signatures (YQLedNetServerLib's and AlrerelUtils' wrappers use the same entry points).
 * Searches go out as UDP broadcasts and CreateClient connects over TCP (controller_link.h): a
 * command on such a handle is sent to the controller, whose answer fills the ack (and, for the disk
 * list, a disk's sizes, a property such as the working path, the screen's state, the ping record, the current
 * firmware and the Wi-Fi networks seen, the caller's buffer), and FTP logins and tasks go to the FTP server. A command
 * on any other handle is acknowledged here (r_status = r_error = 0); transfers and progress report 100 %
 * and other queries leave their buffers as handed in.
 * Each call is logged (standin.h). */
#include "standin.h"
#include "controller_link.h"
#include <sys/stat.h>

#define LIB "LedNetServerLib"
typedef int BOOL;

#pragma pack(push, 1)
typedef struct {
    int16_t r_status;
    int16_t r_error;
    uint8_t r_cmd_pcs_stat;
    uint32_t r_timerid;
} return_type;
#pragma pack(pop)

typedef void (*CallBack)(void);

static uint32_t next_handle, next_timerid;
static struct sockaddr_in broadcast_to;

/* Logs a command; sends it to the controller when its handle is linked to one (what the controller
 * reads back goes into data, at most size bytes), else acknowledges it. */
#define done(ack, ...) query(ack, NULL, 0, __VA_ARGS__)
static BOOL query(return_type *ack, void *data, int size, const char *fmt, ...)
{
    char line[2048];
    va_list ap;
    va_start(ap, fmt);
    standin_vlog(LIB, fmt, ap);
    va_end(ap);
    va_start(ap, fmt);
    vsnprintf(line, sizeof line, fmt, ap);
    va_end(ap);
    const char *hand = strstr(line, "hand=");
    struct link *l = hand ? link_of((uint32_t)strtoul(hand + 5, NULL, 10)) : NULL;
    return_type local;
    if (!ack) ack = &local;
    memset(ack, 0, sizeof *ack);
    ack->r_timerid = ++next_timerid;
    return l ? link_command(l, line, ack, sizeof *ack, data, size) : 1;
}

#define ACK(name) \
    BOOL name(uint32_t hand, int timeout_sec, return_type *ack) { return done(ack, #name " hand=%u", hand); }
#define ACK_BYTE(name, arg) \
    BOOL name(uint32_t hand, int timeout_sec, return_type *ack, uint8_t arg) { return done(ack, #name " hand=%u " #arg "=%u", hand, arg); }
#define ACK_TEXT(name, arg, size) \
    BOOL name(uint32_t hand, int timeout_sec, return_type *ack, const uint8_t *arg) { return done(ack, #name " hand=%u " #arg "=%s", hand, bytes(arg, size)); }

/* ---- sockets, server, clients ---- */
void InitSock(uint8_t minorVer, uint8_t majorVer) { standin_log(LIB, "InitSock version=%u.%u", majorVer, minorVer); }
void ReleaseSock(void) { standin_log(LIB, "ReleaseSock"); }
BOOL StartServer(uint32_t port, CallBack connect, CallBack close) { standin_log(LIB, "StartServer port=%u", port); return 1; }
void CloseServer(void) { standin_log(LIB, "CloseServer"); }
int ServerIsAlive(void) { return 1; }
void SetLedAliveTick(uint32_t hand, int time_sec) { standin_log(LIB, "SetLedAliveTick hand=%u sec=%d", hand, time_sec); }
uint32_t CreateClient(const uint8_t *ip, uint32_t port, int tmout_sec, CallBack close)
{
    char text[16];
    int n = 0;
    struct sockaddr_in to;
    /* the program hands the address as its ASCII text, without a terminating zero */
    for (; n < 15 && ((ip[n] >= '0' && ip[n] <= '9') || ip[n] == '.'); n++) text[n] = (char)ip[n];
    text[n] = 0;
    address(&to, text, port);
    int fd = tcp_connect(&to, tmout_sec);
    uint32_t hand = fd < 0 ? 0 : ++next_handle;
    standin_log(LIB, "CreateClient ip=%s port=%u hand=%u", text, port, hand);
    if (hand) link_add(hand, fd, 0, &to, tmout_sec);
    return hand;
}
uint32_t CreateClientByName(const char *led, const char *service, CallBack close)
{
    standin_log(LIB, "CreateClientByName led=%s service=%s hand=%u", led, service, next_handle + 1);
    return ++next_handle;
}
void DestroyClient(uint32_t hand) { standin_log(LIB, "DestroyClient hand=%u", hand); link_drop(hand); }
void FindLedIp(uint32_t hand, uint8_t **ip) { standin_log(LIB, "FindLedIp hand=%u", hand); }
void SetDevParam(uint32_t hand, int16_t dst, int16_t src, uint8_t protocolVer, uint8_t protocolType, int16_t deviceType, uint8_t encryptionType, const uint8_t *secret)
{
    standin_log(LIB, "SetDevParam hand=%u dst=%d src=%d protocol=%u/%u device=%d encryption=%u", hand, dst, src, protocolVer, protocolType, deviceType, encryptionType);
    struct link *l = link_of(hand);
    if (!l) return;
    pack_head head = { dst, src, protocolVer, protocolType, deviceType, encryptionType, { 0 }, 1 };
    if (secret) memcpy(head.secret, secret, 6);
    l->head = head;
}

/* ---- broadcast search: to the address of the last InitBroadCast, at first to port 5007 of
 * LEDSHOW_BROADCAST_IP (the program's setting for its broadcast address), else of 255.255.255.255 ---- */
uint32_t InitBroadCast(const char *ip, uint32_t port)
{
    int fd = udp_socket();
    if (fd < 0) return 0;
    address(&broadcast_to, ip ? ip : "", port);
    standin_log(LIB, "InitBroadCast ip=%s port=%u hand=%u", ip ? ip : "", port, next_handle + 1);
    link_add(++next_handle, fd, 1, &broadcast_to, 3);
    return next_handle;
}
void CloseBroadCast(uint32_t hand) { standin_log(LIB, "CloseBroadCast"); link_drop(hand); }
BOOL Broad_GetCardList(int timeout_sec, void *list, int *count)
{
    const char *ip = getenv("LEDSHOW_BROADCAST_IP");
    if (!broadcast_to.sin_port) address(&broadcast_to, ip && *ip ? ip : "255.255.255.255", 5007);
    *count = link_search(&broadcast_to, timeout_sec, list, 38912 / RECORD_SIZE);
    standin_log(LIB, "Broad_GetCardList to=%s:%u found=%d", inet_ntoa(broadcast_to.sin_addr), ntohs(broadcast_to.sin_port), *count);
    return 1;
}
void Broad_GetLocalCardList(int timeout_sec, const uint8_t *ip, void *list, int *count) { standin_log(LIB, "Broad_GetLocalCardList ip=%u.%u.%u.%u", ip[0], ip[1], ip[2], ip[3]); *count = 0; }
BOOL StartFindCard(CallBack found) { standin_log(LIB, "StartFindCard"); return 1; }
BOOL StopFindCard(void) { standin_log(LIB, "StopFindCard"); return 1; }

/* ---- programs ---- */
BOOL Program_Setplaylist(uint32_t hand, int t, return_type *ack, const uint8_t *name, int len) { return done(ack, "Program_Setplaylist hand=%u name=%s", hand, bytes(name, len)); }
BOOL Program_Playlist(uint32_t hand, int t, return_type *ack, const uint8_t *name, int len) { return done(ack, "Program_Playlist hand=%u name=%s", hand, bytes(name, len)); }
ACK_BYTE(Program_Stop, flag)
ACK(Program_Resume)
BOOL Program_Insert(uint32_t hand, int t, return_type *ack, uint8_t mode, uint16_t time, const uint8_t *name, int len)
{
    return done(ack, "Program_Insert hand=%u mode=%u time=%u name=%s", hand, mode, time, bytes(name, len));
}
ACK(Program_Uninsert)
BOOL Program_Lock(uint32_t hand, int t, return_type *ack, uint8_t lockmode, int playmode, int playtime, const uint8_t *name, int len)
{
    return done(ack, "Program_Lock hand=%u lockmode=%u playmode=%d playtime=%d name=%s", hand, lockmode, playmode, playtime, bytes(name, len));
}
ACK(Program_UnLock)
ACK(Program_Querycurrprograminfo)
ACK(Program_Queryplaylist)
ACK_BYTE(Program_Enableclocksec, enableFlag)
BOOL Program_Remove(uint32_t hand, int t, return_type *ack, uint8_t mode, uint8_t num, const uint8_t *prog) { return done(ack, "Program_Remove hand=%u mode=%u num=%u", hand, mode, num); }
BOOL Program_Update(uint32_t hand, int t, return_type *ack, uint8_t mode, uint8_t num, uint32_t size, const uint8_t *prog)
{
    return done(ack, "Program_Update hand=%u mode=%u num=%u size=%u", hand, mode, num, size);
}
BOOL Program_GetUpdateRate(uint32_t hand, int t, return_type *ack, uint8_t *rate) { *rate = 100; return done(ack, "Program_GetUpdateRate hand=%u", hand); }

/* ---- users ---- */
BOOL UserLogin(uint32_t hand, int t, return_type *ack, const uint8_t *name, int name_len, const uint8_t *pwd, int pwd_len, const uint8_t *random)
{
    return done(ack, "UserLogin hand=%u name=%s password_len=%d", hand, bytes(name, name_len), pwd_len);
}
ACK(UserLogout)
ACK(UserResetPassword)
BOOL UserChangePassword(uint32_t hand, int t, return_type *ack, uint8_t u_type, const uint8_t *old_pwd, int old_len, const uint8_t *new_pwd, int new_len)
{
    return done(ack, "UserChangePassword hand=%u type=%u new_len=%d", hand, u_type, new_len);
}
BOOL UserDelete(uint32_t hand, int t, return_type *ack, const uint8_t *name, int name_len) { return done(ack, "UserDelete hand=%u name=%s", hand, bytes(name, name_len)); }
ACK(UserQueryRegistered)

/* ---- bulletins ---- */
BOOL Bulletin_Send(uint32_t hand, int t, return_type *ack, uint8_t order, const uint8_t *name, uint8_t layout,
                   uint16_t x, uint16_t y, uint16_t w, uint16_t h, uint8_t transparency, uint32_t bgColor, uint8_t cover, uint8_t save,
                   const uint8_t *startDate, const uint8_t *stopDate, const uint8_t *onTime, const uint8_t *offTime,
                   const uint8_t *fontName, uint16_t fontSize, uint32_t fontColor, uint8_t fontCode, uint8_t effects, uint8_t speed,
                   uint8_t clearEffects, uint8_t clearSpeed, uint8_t pixelSpeed, uint8_t stay, const uint8_t *content, int n)
{
    return done(ack, "Bulletin_Send hand=%u order=%u name=%s area=%u,%u,%ux%u font=%s size=%u color=%06x effects=%u speed=%u stay=%u content=%s",
                hand, order, bytes(name, 16), x, y, w, h, bytes(fontName, 48), fontSize, fontColor, effects, speed, stay, bytes(content, n));
}
BOOL Bulletin_Delete(uint32_t hand, int t, return_type *ack, const uint8_t *list, uint8_t count) { return done(ack, "Bulletin_Delete hand=%u count=%u", hand, count); }
ACK(Bulletin_AllDelete)
ACK(Bulletin_AllSave)
ACK(Bulletin_Enable)
ACK(Bulletin_Disable)
ACK_BYTE(Bulletin_SetMove, moveFlag)

/* ---- files on the card ---- */
BOOL RMCopyFile(uint32_t hand, int t, return_type *ack, const uint8_t *src, int s_len, const uint8_t *dst, int d_len) { return done(ack, "RMCopyFile hand=%u from=%s to=%s", hand, bytes(src, s_len), bytes(dst, d_len)); }
BOOL RMMoveFile(uint32_t hand, int t, return_type *ack, const uint8_t *src, int s_len, const uint8_t *dst, int d_len) { return done(ack, "RMMoveFile hand=%u from=%s to=%s", hand, bytes(src, s_len), bytes(dst, d_len)); }
BOOL RMDeleteFile(uint32_t hand, int t, return_type *ack, const uint8_t *path, int len) { return done(ack, "RMDeleteFile hand=%u path=%s", hand, bytes(path, len)); }
BOOL RMRenameFile(uint32_t hand, int t, return_type *ack, const uint8_t *from, int f_len, const uint8_t *to, int t_len) { return done(ack, "RMRenameFile hand=%u from=%s to=%s", hand, bytes(from, f_len), bytes(to, t_len)); }
BOOL RMMakeDir(uint32_t hand, int t, return_type *ack, const uint8_t *path, int len) { return done(ack, "RMMakeDir hand=%u path=%s", hand, bytes(path, len)); }
BOOL RMClearDir(uint32_t hand, int t, return_type *ack, const uint8_t *path, int len) { return done(ack, "RMClearDir hand=%u path=%s", hand, bytes(path, len)); }
BOOL RMDownloadFileFromServer(uint32_t hand, int t, return_type *ack, const uint8_t *ftpIp, int f_len, const uint8_t *name, int n_len, const uint8_t *savePath, int s_len,
                              const uint8_t *login, int l_len, const uint8_t *pwd, int p_len, uint16_t port, int size)
{
    return done(ack, "RMDownloadFileFromServer hand=%u ftp=%s:%u file=%s save=%s user=%s size=%d", hand, bytes(ftpIp, f_len), port, bytes(name, n_len), bytes(savePath, s_len), bytes(login, l_len), size);
}
ACK(RMCancelDownloadFile)
BOOL RMUpLoadFileToFtpServer(uint32_t hand, int t, return_type *ack, const uint8_t *ftpIp, int f_len, const uint8_t *login, int l_len, const uint8_t *pwd, int p_len,
                             uint8_t type, const uint8_t *name, int n_len, const uint8_t *remote, int r_len)
{
    return done(ack, "RMUpLoadFileToFtpServer hand=%u ftp=%s user=%s type=%u file=%s remote=%s", hand, bytes(ftpIp, f_len), bytes(login, l_len), type, bytes(name, n_len), bytes(remote, r_len));
}
ACK(RMCancelUploadFile)
BOOL RMQueryFtpTaskStatus(uint32_t hand, int t, return_type *ack, int timestamp, uint8_t *state, uint8_t *rate, int *taskID, int16_t *error)
{
    *state = 0; *rate = 100; *taskID = timestamp; *error = 0;
    return done(ack, "RMQueryFtpTaskStatus hand=%u task=%d", hand, timestamp);
}
BOOL RMCancelDownloadFileFromUrlList(uint32_t hand, int t, return_type *ack, int timestamp) { return done(ack, "RMCancelDownloadFileFromUrlList hand=%u task=%d", hand, timestamp); }
BOOL RMQueryDiskList(uint32_t hand, int t, return_type *ack, uint8_t *disks) { return query(ack, disks, 60, "RMQueryDiskList hand=%u", hand); }
BOOL RMQueryDiskInfo(uint32_t hand, int t, return_type *ack, const uint8_t *disk, int len, uint8_t *info) { return query(ack, info, 83, "RMQueryDiskInfo hand=%u disk=%s", hand, bytes(disk, len)); }
BOOL RMFormatDisk(uint32_t hand, int t, return_type *ack, const uint8_t *disk, int len, uint8_t format) { return done(ack, "RMFormatDisk hand=%u disk=%s format=%u", hand, bytes(disk, len), format); }
BOOL RMMountDisk(uint32_t hand, int t, return_type *ack, const uint8_t *disk, int len) { return done(ack, "RMMountDisk hand=%u disk=%s", hand, bytes(disk, len)); }
ACK(RMSyncData)
BOOL RMUpdateScreenFile(uint32_t hand, int t, return_type *ack, int size) { return done(ack, "RMUpdateScreenFile hand=%u size=%d", hand, size); }
BOOL RMGetFileDownloadState(uint32_t hand, int t, return_type *ack, uint8_t type, uint8_t *rate) { *rate = 100; return done(ack, "RMGetFileDownloadState hand=%u type=%u", hand, type); }

/* ---- configuration ---- */
ACK(Conf_SystemReboot)
BOOL Conf_SetBootLogo(uint32_t hand, int t, return_type *ack, uint8_t enable, const uint8_t *path, int len) { return done(ack, "Conf_SetBootLogo hand=%u enable=%u file=%s", hand, enable, bytes(path, len)); }
BOOL Conf_SetBootPara(uint32_t hand, int t, return_type *ack, int16_t screenw, int16_t screenh, int16_t resw, int16_t resh)
{
    return done(ack, "Conf_SetBootPara hand=%u screen=%dx%d resolution=%dx%d", hand, screenw, screenh, resw, resh);
}
BOOL Conf_SystemClockCorrect(uint32_t hand, int t, return_type *ack, uint16_t year, uint8_t month, uint8_t day, uint8_t hour, uint8_t minute, uint8_t second, uint8_t week)
{
    return done(ack, "Conf_SystemClockCorrect hand=%u time=%04u-%02u-%02u %02u:%02u:%02u week=%u", hand, year, month, day, hour, minute, second, week);
}
ACK_BYTE(Conf_EnableScreenDebug, enable)
ACK(Conf_QueryCurrRtcTime)
ACK_BYTE(Conf_ForceSwitchScreen, status)
BOOL Conf_AdjustBrightness(uint32_t hand, int t, return_type *ack, const uint8_t *info) { return done(ack, "Conf_AdjustBrightness hand=%u brightness=%u,%u,%u", hand, info[0], info[1], info[2]); }
ACK(Conf_ReadControllerID)
BOOL Conf_SetCardName(uint32_t hand, int t, return_type *ack, const uint8_t *name, int len) { return done(ack, "Conf_SetCardName hand=%u name=%s", hand, bytes(name, len)); }
ACK(Conf_ReadCopyrightInfo)
ACK(Conf_SetDispOptimizationOption)
ACK(Conf_QueryControllerStatus)
BOOL Conf_Ping(uint32_t hand, int t, return_type *ack, uint8_t *info, int *count)
{
    BOOL ok = query(ack, info, 64, "Conf_Ping hand=%u", hand);
    *count = ok && info[0] ? 1 : 0; /* the linked controller's 64-byte record, which starts with its address */
    return ok;
}
ACK_BYTE(Conf_SetRelayStatus, status)
ACK(Conf_QueryRelayStatus)
ACK_TEXT(Conf_ScreenCapture, file, 16)
ACK(Conf_RestoreFactorySettings)
ACK_BYTE(Conf_LockScreen, mode)
BOOL Conf_QueryProperty(uint32_t hand, int t, return_type *ack, const uint8_t *name, uint8_t *value) { return query(ack, value, 128, "Conf_QueryProperty hand=%u name=%s", hand, bytes(name, 32)); }
ACK_BYTE(Conf_SetVolume, volume)
ACK_BYTE(Conf_SystemInitialize, storageMedia)
ACK(Conf_QuerySysVersionInfo)
ACK(Conf_UpdatePromptInfo)
ACK(Conf_FtpServerReset)
ACK_BYTE(Conf_SetOutputType, flag)
BOOL Conf_SetProperty(uint32_t hand, int t, return_type *ack, uint8_t type, const uint8_t *name, const uint8_t *value)
{
    return done(ack, "Conf_SetProperty hand=%u type=%u name=%s value=%s", hand, type, bytes(name, 32), bytes(value, 32));
}
ACK_BYTE(Conf_CleanShareMaterial, mode)
ACK_BYTE(Conf_SetIPDisplayFlag, flag)
BOOL Conf_SetBarcode(uint32_t hand, int t, return_type *ack, const uint8_t *barcode, int len) { return done(ack, "Conf_SetBarcode hand=%u barcode=%s", hand, bytes(barcode, len)); }
BOOL Conf_QueryScreenParameter(uint32_t hand, int t, return_type *ack, uint8_t *info) { return query(ack, info, 8897, "Conf_QueryScreenParameter hand=%u", hand); }

/* ---- apps and fonts ---- */
ACK_TEXT(App_Install, app, 20)
ACK_TEXT(App_Uninstall, app, 20)
ACK_TEXT(App_Activate, app, 20)
ACK_BYTE(App_Restart, flag)
ACK(App_QueryInstalled)
BOOL App_QueryCurrInfo(uint32_t hand, int t, return_type *ack, uint8_t *info, int *len)
{
    BOOL ok = query(ack, info, 4096, "App_QueryCurrInfo hand=%u", hand);
    *len = ok ? 157 + 9 * info[156] : 0; /* name, version, date, count, then the 9-byte version records */
    return ok;
}
BOOL App_Get(uint32_t hand, int t, return_type *ack, int size) { return done(ack, "App_Get hand=%u size=%d", hand, size); }
ACK(App_Update)
BOOL Font_Install(uint32_t hand, int t, return_type *ack, const uint8_t *name, int len) { return done(ack, "Font_Install hand=%u font=%s", hand, bytes(name, len)); }
ACK(Font_QueryInstalled)
BOOL Font_Uninstall(uint32_t hand, int t, return_type *ack, uint8_t mode, const uint8_t *name, int len) { return done(ack, "Font_Uninstall hand=%u mode=%u font=%s", hand, mode, bytes(name, len)); }

/* ---- FPGA and scan ---- */
ACK(FPGA_GetVer)
ACK(FPGA_Update)
BOOL FPGA_UpdateSyncScanParas(uint32_t hand, int t, return_type *ack, uint8_t sync, uint16_t flag) { return done(ack, "FPGA_UpdateSyncScanParas hand=%u sync=%u flag=%u", hand, sync, flag); }
ACK(FPGA_GetControllerID)
ACK_BYTE(FPGA_ScreenLock, lock)
ACK(FPGA_Reset)
BOOL FPGA_SendPassTrough(uint32_t hand, int t, return_type *ack, const uint8_t *data, int len, uint8_t *r_data, int *r_len) { *r_len = 0; return done(ack, "FPGA_SendPassTrough hand=%u len=%d", hand, len); }
BOOL FPGA_SetCommWaitTimeOut(uint32_t hand, int t, return_type *ack, uint16_t wait, int *def_wait) { return done(ack, "FPGA_SetCommWaitTimeOut hand=%u wait=%u", hand, wait); }
ACK(FPGA_StartScan)
ACK(FPGA_ExitScan)
BOOL FPGA_ScanSetMParas(uint32_t hand, int t, return_type *ack, int16_t model, int16_t mu, int16_t hu, int16_t emptyPoints, int16_t emptyRows, int16_t chip, uint8_t decoder, uint8_t route, uint8_t chn, uint8_t scan)
{
    return done(ack, "FPGA_ScanSetMParas hand=%u model=%d module=%dx%d chip=%d scan=%u", hand, model, mu, hu, chip, scan);
}
ACK_BYTE(FPGA_ScanSetDA, da)
ACK_BYTE(FPGA_ScanSetOE, oe)
BOOL FPGA_ScanFillRGB(uint32_t hand, int t, return_type *ack, uint8_t r, uint8_t g, uint8_t b, uint8_t k) { return done(ack, "FPGA_ScanFillRGB hand=%u rgbk=%u,%u,%u,%u", hand, r, g, b, k); }
BOOL FPGA_ScanFillRGB_PIN(uint32_t hand, int t, return_type *ack, uint8_t r, uint8_t g, uint8_t b, uint8_t k) { return done(ack, "FPGA_ScanFillRGB_PIN hand=%u rgbk=%u,%u,%u,%u", hand, r, g, b, k); }
BOOL FPGA_ScanSetRowsPerChn(uint32_t hand, int t, return_type *ack, uint16_t rows) { return done(ack, "FPGA_ScanSetRowsPerChn hand=%u rows=%u", hand, rows); }
BOOL FPGA_ScanSetFoldNum(uint32_t hand, int t, return_type *ack, uint16_t fold) { return done(ack, "FPGA_ScanSetFoldNum hand=%u fold=%u", hand, fold); }
BOOL FPGA_ScanDrawPixel(uint32_t hand, int t, return_type *ack, uint16_t pos) { return done(ack, "FPGA_ScanDrawPixel hand=%u pos=%u", hand, pos); }
BOOL FPGA_ScanDrawRow(uint32_t hand, int t, return_type *ack, uint16_t pos) { return done(ack, "FPGA_ScanDrawRow hand=%u pos=%u", hand, pos); }

/* ---- schedule, log, network, monitor ---- */
ACK_BYTE(SMEnableSchTask, enable)
ACK(SMClearAllSchTask)
ACK_BYTE(Log_SetLevel, mode)
ACK(Log_ClearFile)
BOOL Network_SetMacAddress(uint32_t hand, int t, return_type *ack, const uint8_t *m) { return done(ack, "Network_SetMacAddress hand=%u mac=%02x:%02x:%02x:%02x:%02x:%02x", hand, m[0], m[1], m[2], m[3], m[4], m[5]); }
ACK(Network_SetEthernetIP)
BOOL Network_SetIp(uint32_t hand, int t, return_type *ack, const uint8_t *ip, const uint8_t *mask, const uint8_t *gw)
{
    return done(ack, "Network_SetIp hand=%u ip=%u.%u.%u.%u mask=%u.%u.%u.%u gateway=%u.%u.%u.%u", hand, ip[0], ip[1], ip[2], ip[3], mask[0], mask[1], mask[2], mask[3], gw[0], gw[1], gw[2], gw[3]);
}
ACK(Network_EnableClientMode)
ACK(Network_Search)
BOOL Network_SetRemoteFtpServer(uint32_t hand, int t, return_type *ack, const uint8_t *path, int path_len, const uint8_t *user, int user_len, const uint8_t *pwd, int pwd_len, const uint8_t *ip, uint16_t port)
{
    return done(ack, "Network_SetRemoteFtpServer hand=%u ftp=%s:%u path=%s user=%s", hand, bytes(ip, 48), port, bytes(path, path_len), bytes(user, user_len));
}
ACK_BYTE(Network_SetIpMode, mode)
ACK(Mon_SystemReboot)
ACK(Mon_ActiveDefaultApp)
ACK(Mon_SetEthernetIP)
BOOL Batch_QueryBatchCmdStatus(uint32_t hand, int t, return_type *ack, uint32_t uuid) { return done(ack, "Batch_QueryBatchCmdStatus hand=%u uuid=%u", hand, uuid); }
BOOL Global_QueryCmdStatus(uint32_t hand, int t, return_type *ack, uint32_t timestamp, uint8_t *r_data, int *r_len) { *r_len = 0; return done(ack, "Global_QueryCmdStatus hand=%u timerid=%u", hand, timestamp); }
BOOL UART_ThroughTrans(uint32_t hand, int t, return_type *ack, const uint8_t *data, int len, uint8_t *r_data, int *r_len) { *r_len = 0; return done(ack, "UART_ThroughTrans hand=%u len=%d", hand, len); }

/* ---- wifi ---- */
ACK_BYTE(Wifi_Scan, flag)
BOOL Wifi_GetScanResults(uint32_t hand, int t, return_type *ack, const uint8_t *id, uint16_t matchid, uint8_t *info, int16_t *len)
{
    BOOL ok = query(ack, info, 8192, "Wifi_GetScanResults hand=%u", hand);
    /* the networks are the 56-byte entries the controller filled in, each naming its SSID (from byte 8) */
    for (*len = 0; ok && *len + 56 <= 8192 && info[*len + 8]; *len += 56) ;
    return ok;
}
BOOL Wifi_ConnectNetwork(uint32_t hand, int t, return_type *ack, const uint8_t *ssid, const uint8_t *psk, const uint8_t *id, uint16_t matchid, uint8_t mode,
                         const uint8_t *ip, const uint8_t *mask, const uint8_t *gw)
{
    return done(ack, "Wifi_ConnectNetwork hand=%u mode=%u ssid=%s psk=%s gw=%u.%u.%u.%u", hand, mode, bytes(ssid, 16), bytes(psk, 16), gw[0], gw[1], gw[2], gw[3]);
}
ACK_TEXT(Wifi_DisconnectNetwork, ssid, 16)
BOOL Wifi_SetApProperty(uint32_t hand, int t, return_type *ack, uint8_t flag, const uint8_t *ssid) { return done(ack, "Wifi_SetApProperty hand=%u flag=%u ssid=%s", hand, flag, bytes(ssid, 16)); }

/* ---- raw commands ---- */
BOOL SendBuff(uint32_t hand, int t, uint8_t group, uint8_t cmd, const uint8_t *data, int16_t len, return_type *ack)
{
    return done(ack, "SendBuff hand=%u group=%u cmd=%u len=%d", hand, group, cmd, len);
}
BOOL SendAndRecvBuff(uint32_t hand, int t, uint8_t group, uint8_t cmd, const uint8_t *data, int16_t len, uint8_t *recv, int16_t *recv_len)
{
    *recv_len = 0;
    standin_log(LIB, "SendAndRecvBuff hand=%u group=%u cmd=%u len=%d", hand, group, cmd, len);
    return 1;
}

/* ---- FTP transfers to the card: RunTask makes the queued folders and sends the queued files to the
 * server of the last LoginFtp, logging name and size ---- */
static struct { char remote[300]; char local[1024]; long long size; } tasks[256];
static int task_count, tasks_done, ftp_fd = -1;

uint32_t CreateFtp(void) { task_count = tasks_done = 0; standin_log(LIB, "CreateFtp ftp=%u", next_handle + 1); return ++next_handle; }
void DestroyFtp(uint32_t ftp) { standin_log(LIB, "DestroyFtp ftp=%u", ftp); }
BOOL LoginFtp(uint32_t ftp, const uint8_t *ip, int16_t port, const uint8_t *user, const uint8_t *pwd)
{
    char server[17], name[261];
    snprintf(server, sizeof server, "%s", bytes(ip, 16));
    snprintf(name, sizeof name, "%s", bytes(user, 260));
    if (ftp_fd >= 0) close(ftp_fd);
    ftp_fd = ftp_login(server, (uint16_t)port, name, bytes(pwd, 260));
    standin_log(LIB, "LoginFtp ftp=%u server=%s:%d user=%s logged_in=%d", ftp, server, (uint16_t)port, name, ftp_fd >= 0);
    return ftp_fd >= 0;
}
void CloseFtp(uint32_t ftp)
{
    standin_log(LIB, "CloseFtp ftp=%u", ftp);
    if (ftp_fd >= 0) { ftp_cmd(ftp_fd, "QUIT", NULL); close(ftp_fd); }
    ftp_fd = -1;
}
BOOL AddFileTask(uint32_t ftp, const uint8_t *remote, const uint16_t *local, BOOL overWrite)
{
    if (task_count == 256) return 0;
    snprintf(tasks[task_count].remote, sizeof tasks[0].remote, "%s", bytes(remote, 260));
    snprintf(tasks[task_count].local, sizeof tasks[0].local, "%s", u16(local));
    struct stat st;
    tasks[task_count].size = stat(tasks[task_count].local, &st) == 0 ? (long long)st.st_size : 0;
    standin_log(LIB, "AddFileTask ftp=%u local=%s size=%lld remote=%s", ftp, tasks[task_count].local, tasks[task_count].size, tasks[task_count].remote);
    task_count++;
    return 1;
}
BOOL AddDirTask(uint32_t ftp, const uint8_t *remote)
{
    if (task_count == 256) return 0;
    snprintf(tasks[task_count].remote, sizeof tasks[0].remote, "%s", bytes(remote, 260));
    tasks[task_count].local[0] = 0;
    tasks[task_count++].size = 0;
    standin_log(LIB, "AddDirTask ftp=%u remote=%s", ftp, bytes(remote, 260));
    return 1;
}
BOOL RunTask(uint32_t ftp)
{
    for (; tasks_done < task_count; tasks_done++) {
        if (!tasks[tasks_done].local[0]) {
            if (ftp_fd >= 0) ftp_cmd(ftp_fd, "MKD", tasks[tasks_done].remote);
            continue;
        }
        if (ftp_fd < 0 || !ftp_store(ftp_fd, tasks[tasks_done].local, tasks[tasks_done].remote)) {
            standin_log(LIB, "RunTask ftp=%u failed=%s remote=%s", ftp, tasks[tasks_done].local, tasks[tasks_done].remote);
            return 0;
        }
        standin_log(LIB, "RunTask ftp=%u sent=%s size=%lld remote=%s", ftp, tasks[tasks_done].local, tasks[tasks_done].size, tasks[tasks_done].remote);
    }
    return 1;
}
BOOL TaskEmpty(uint32_t ftp) { return tasks_done == task_count; }
void CancelTask(uint32_t ftp) { standin_log(LIB, "CancelTask ftp=%u", ftp); task_count = tasks_done; }
int GetDir(uint32_t ftp, const uint8_t *path, uint8_t *list)
{
    int count = ftp_fd >= 0 ? ftp_list(ftp_fd, bytes(path, 260), list, 768) : 0;
    standin_log(LIB, "GetDir ftp=%u path=%s count=%d", ftp, bytes(path, 260), count);
    return count;
}
void GetRate(uint32_t ftp, int *total, int *cur, int *rate, int *remainMS, int *taskCount, int *completeCount)
{
    long long all = 0, sent = 0;
    for (int i = 0; i < task_count; i++) {
        all += tasks[i].size;
        if (i < tasks_done) sent += tasks[i].size;
    }
    *total = (int)all; *cur = (int)sent; *rate = all ? (int)(sent * 100 / all) : 100; *remainMS = 0;
    *taskCount = task_count; *completeCount = tasks_done;
}
