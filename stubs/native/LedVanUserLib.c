/* Stand-in for LedVanUserLib.dll, the client of the relay (VPN) sign-in server through which
 * LedshowCommand.LedVanUserLibApi reaches fourth-generation cards (a server that can't be had
 * here). It answers as a server that accepts the sign-in and has no card online: login 0, no
 * cards, a card's IP is not found and connecting to a card fails. It logs the user and server
 * and the card asked for (callers hand over Encoding.GetBytes(...) without a closing NUL). */
#include "standin.h"

#define LIB "LedVanUserLib"

int LedVan_Login(const uint8_t *user, const uint8_t *pwd, const uint8_t *server, int16_t port)
{
    standin_log(LIB, "LedVan_Login user=%s server=%s:%d", bytes(user, 64), bytes(server, 64), port);
    return 0;
}
int LedVan_GetCardIp(const uint8_t *card, uint8_t *ip) { standin_log(LIB, "LedVan_GetCardIp card=%s", bytes(card, 40)); return 0; }
int LedVan_GetCardCount(void) { return 0; }
int LedVan_GetCardList(uint8_t *list) { return 0; }
int LedVan_ConnectTo(const uint8_t *card) { standin_log(LIB, "LedVan_ConnectTo card=%s", bytes(card, 40)); return 0; }
void LedVan_DisConnect(const uint8_t *card) { standin_log(LIB, "LedVan_DisConnect card=%s", bytes(card, 40)); }
