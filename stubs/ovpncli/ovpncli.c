/*
 * Stand-in for the VPN engine's native client library "ovpncli" (the engine's C++ client library
 * and its wrapper layer), which no registry serves. It runs no VPN: it only keeps the fields of the
 * structs that OpenVpnClientApiCS wraps, so that every wrapper reads back what was set.
 * new_* allocates a struct with empty text, 0 and false; delete_* frees it; *_set stores a value
 * (text copied); *_get returns it (text as a fresh copy that the .NET marshaller frees). A null text
 * given to a setter is recorded through the callback that the wrappers register, which their
 * pending check raises as an ArgumentNullException; a null list is ignored.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef void (*ArgumentNullCallback)(const char *message, const char *paramName);
static ArgumentNullCallback argument_null;

void SWIGRegisterArgumentNullCallback_ovpncli(ArgumentNullCallback callback) { argument_null = callback; }

/* The engine's list of servers from a profile; the wrappers reach no entry of it. */
typedef struct { size_t size; } ClientAPI_ServerEntryVector;

void delete_ClientAPI_ServerEntryVector(ClientAPI_ServerEntryVector *o) { free(o); }

#define MEMBER_TEXT(C, F) char *F;
#define MEMBER_NUMBER(C, T, F) T F;
#define MEMBER_LIST(C, F) ClientAPI_ServerEntryVector F;

#define FREE_TEXT(C, F) free(o->F);
#define FREE_NUMBER(C, T, F)
#define FREE_LIST(C, F)

#define ACCESS_TEXT(C, F) \
  void C##_##F##_set(C *o, const char *v) { \
    if (!v) { argument_null("null string", "value"); return; } \
    free(o->F); o->F = strdup(v); } \
  char *C##_##F##_get(C *o) { return strdup(o->F ? o->F : ""); }
#define ACCESS_NUMBER(C, T, F) \
  void C##_##F##_set(C *o, T v) { o->F = v; } \
  T C##_##F##_get(C *o) { return o->F; }
/* get lends the list held inside the struct; set copies a list into it. */
#define ACCESS_LIST(C, F) \
  void C##_##F##_set(C *o, const ClientAPI_ServerEntryVector *v) { if (v) o->F = *v; } \
  ClientAPI_ServerEntryVector *C##_##F##_get(C *o) { return &o->F; }

#define CLASS(C) \
  typedef struct { C##_FIELDS(MEMBER_TEXT, MEMBER_NUMBER, MEMBER_LIST) } C; \
  C *new_##C(void) { return calloc(1, sizeof(C)); } \
  void delete_##C(C *o) { C##_FIELDS(FREE_TEXT, FREE_NUMBER, FREE_LIST) free(o); } \
  C##_FIELDS(ACCESS_TEXT, ACCESS_NUMBER, ACCESS_LIST)

#define ConfigCommon_FIELDS(TEXT, NUMBER, LIST) \
  TEXT(ConfigCommon, guiVersion) \
  TEXT(ConfigCommon, ssoMethods) \
  TEXT(ConfigCommon, hwAddrOverride) \
  TEXT(ConfigCommon, platformVersion) \
  TEXT(ConfigCommon, serverOverride) \
  TEXT(ConfigCommon, portOverride) \
  NUMBER(ConfigCommon, int32_t, connTimeout) \
  NUMBER(ConfigCommon, int, tunPersist) \
  NUMBER(ConfigCommon, int, googleDnsFallback) \
  NUMBER(ConfigCommon, int, synchronousDnsLookup) \
  NUMBER(ConfigCommon, int, autologinSessions) \
  NUMBER(ConfigCommon, int, retryOnAuthFailed) \
  NUMBER(ConfigCommon, int, disableClientCert) \
  NUMBER(ConfigCommon, int32_t, sslDebugLevel) \
  TEXT(ConfigCommon, privateKeyPassword) \
  NUMBER(ConfigCommon, int32_t, defaultKeyDirection) \
  TEXT(ConfigCommon, tlsVersionMinOverride) \
  TEXT(ConfigCommon, tlsCertProfileOverride) \
  TEXT(ConfigCommon, tlsCipherList) \
  TEXT(ConfigCommon, tlsCiphersuitesList) \
  TEXT(ConfigCommon, proxyHost) \
  TEXT(ConfigCommon, proxyPort) \
  TEXT(ConfigCommon, proxyUsername) \
  TEXT(ConfigCommon, proxyPassword) \
  NUMBER(ConfigCommon, int, proxyAllowCleartextAuth) \
  NUMBER(ConfigCommon, int, altProxy) \
  NUMBER(ConfigCommon, int, dco) \
  NUMBER(ConfigCommon, int, echo) \
  NUMBER(ConfigCommon, int, info) \
  NUMBER(ConfigCommon, int, allowLocalLanAccess) \
  NUMBER(ConfigCommon, uint32_t, clockTickMS) \
  TEXT(ConfigCommon, gremlinConfig) \
  NUMBER(ConfigCommon, int, wintun) \
  NUMBER(ConfigCommon, int, allowLocalDnsResolvers) \
  NUMBER(ConfigCommon, int, enableLegacyAlgorithms) \
  NUMBER(ConfigCommon, int, enableNonPreferredDCAlgorithms) \
  NUMBER(ConfigCommon, int, generateTunBuilderCaptureEvent)
CLASS(ConfigCommon)

#define ClientAPI_TransportStats_FIELDS(TEXT, NUMBER, LIST) \
  NUMBER(ClientAPI_TransportStats, int64_t, bytesIn) \
  NUMBER(ClientAPI_TransportStats, int64_t, bytesOut) \
  NUMBER(ClientAPI_TransportStats, int64_t, packetsIn) \
  NUMBER(ClientAPI_TransportStats, int64_t, packetsOut) \
  NUMBER(ClientAPI_TransportStats, int32_t, lastPacketReceived)
CLASS(ClientAPI_TransportStats)

#define ClientAPI_ProvideCreds_FIELDS(TEXT, NUMBER, LIST) \
  TEXT(ClientAPI_ProvideCreds, username) \
  TEXT(ClientAPI_ProvideCreds, password) \
  TEXT(ClientAPI_ProvideCreds, http_proxy_user) \
  TEXT(ClientAPI_ProvideCreds, http_proxy_pass) \
  TEXT(ClientAPI_ProvideCreds, response) \
  TEXT(ClientAPI_ProvideCreds, dynamicChallengeCookie) \
  NUMBER(ClientAPI_ProvideCreds, int, replacePasswordWithSessionID) \
  NUMBER(ClientAPI_ProvideCreds, int, cachePassword)
CLASS(ClientAPI_ProvideCreds)

#define ClientAPI_Event_FIELDS(TEXT, NUMBER, LIST) \
  NUMBER(ClientAPI_Event, int, error) \
  NUMBER(ClientAPI_Event, int, fatal) \
  TEXT(ClientAPI_Event, name) \
  TEXT(ClientAPI_Event, info)
CLASS(ClientAPI_Event)

#define ClientAPI_EvalConfig_FIELDS(TEXT, NUMBER, LIST) \
  NUMBER(ClientAPI_EvalConfig, int, error) \
  TEXT(ClientAPI_EvalConfig, message) \
  TEXT(ClientAPI_EvalConfig, userlockedUsername) \
  TEXT(ClientAPI_EvalConfig, profileName) \
  TEXT(ClientAPI_EvalConfig, friendlyName) \
  NUMBER(ClientAPI_EvalConfig, int, autologin) \
  NUMBER(ClientAPI_EvalConfig, int, externalPki) \
  TEXT(ClientAPI_EvalConfig, staticChallenge) \
  NUMBER(ClientAPI_EvalConfig, int, staticChallengeEcho) \
  NUMBER(ClientAPI_EvalConfig, int, privateKeyPasswordRequired) \
  NUMBER(ClientAPI_EvalConfig, int, allowPasswordSave) \
  TEXT(ClientAPI_EvalConfig, remoteHost) \
  TEXT(ClientAPI_EvalConfig, remotePort) \
  TEXT(ClientAPI_EvalConfig, remoteProto) \
  LIST(ClientAPI_EvalConfig, serverList) \
  TEXT(ClientAPI_EvalConfig, windowsDriver) \
  NUMBER(ClientAPI_EvalConfig, int, dcoCompatible) \
  TEXT(ClientAPI_EvalConfig, dcoIncompatibilityReason)
CLASS(ClientAPI_EvalConfig)

#define ClientAPI_InterfaceStats_FIELDS(TEXT, NUMBER, LIST) \
  NUMBER(ClientAPI_InterfaceStats, int64_t, bytesIn) \
  NUMBER(ClientAPI_InterfaceStats, int64_t, packetsIn) \
  NUMBER(ClientAPI_InterfaceStats, int64_t, errorsIn) \
  NUMBER(ClientAPI_InterfaceStats, int64_t, bytesOut) \
  NUMBER(ClientAPI_InterfaceStats, int64_t, packetsOut) \
  NUMBER(ClientAPI_InterfaceStats, int64_t, errorsOut)
CLASS(ClientAPI_InterfaceStats)
