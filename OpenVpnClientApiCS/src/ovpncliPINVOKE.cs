/*
 * Declares the entry points of the native library ovpncli that the wrappers call, plus a channel
 * for native argument errors. Most engine types have a new_ function returning a raw pointer to a
 * fresh native object, a delete_ function freeing it, and a _set and _get pair per field;
 * ServerEntryVector has only delete_. Every delete_, _set and _get takes the object's HandleRef
 * first. The static constructor registers a callback through which the native side records an
 * ArgumentNullException in SWIGPendingException, where Retrieve on the same thread picks it up.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The wrappers' P/Invoke class: one declaration for each function of the native library ovpncli
/// that they call.
/// </summary>
internal class ovpncliPINVOKE {

  /// <summary>
  /// An error that the native side records during a call, kept for the calling thread until the
  /// wrapper's check right after the call retrieves it.
  /// </summary>
  public class SWIGPendingException {
    /// <summary>
    /// Each thread has its own slot, starting at null, so an error recorded during one thread's
    /// native call is seen only by that thread.
    /// </summary>
    [ThreadStatic]
    private static Exception pendingException;

    /// <summary>
    /// True from Set until the next Retrieve.
    /// </summary>
    public static bool Pending {
      get { return pendingException != null; }
    }

    /// <summary>
    /// Overwrites any error not yet retrieved, so only the latest one is kept.
    /// </summary>
    public static void Set(Exception e) {
      pendingException = e;
    }

    /// <summary>
    /// Reads and clears in one step. A second Retrieve returns null, so an error is handed out once
    /// and cannot resurface after a later call.
    /// </summary>
    public static Exception Retrieve() {
      // Copied to a local before the slot is reset, so the value survives the reset.
      Exception e = pendingException;
      pendingException = null;
      return e;
    }
  }

  /// <summary>
  /// Native code calls back with the message first, but ArgumentNullException's constructor takes
  /// paramName first, which is why the lambda below swaps them.
  /// </summary>
  public delegate void ArgumentNullDelegate(string message, string paramName);

  // Kept in a static field so the collector never frees the delegate the native side calls.
  static readonly ArgumentNullDelegate argumentNullDelegate = (message, paramName) =>
    SWIGPendingException.Set(new ArgumentNullException(paramName, message));

  /// <summary>
  /// Hands the delegate to the native library as a function pointer. Like every declaration here,
  /// it uses DllImport's default calling convention and the bare library name, which the runtime
  /// resolves to the platform's library file.
  /// </summary>
  [DllImport("ovpncli")]
  static extern void SWIGRegisterArgumentNullCallback_ovpncli(ArgumentNullDelegate callback);

  /// <summary>
  /// Runs once, after the field initializer has created the delegate and before any other static
  /// member is used. The callback is therefore registered before the first native call made through
  /// this class.
  /// </summary>
  static ovpncliPINVOKE() {
    SWIGRegisterArgumentNullCallback_ovpncli(argumentNullDelegate);
  }

  /// <summary>
  /// Frees a native server list. ClientAPI_ServerEntryVector calls it from Dispose only while it
  /// owns the memory, and then zeroes its handle.
  /// </summary>
  [DllImport("ovpncli")]
  public static extern void delete_ClientAPI_ServerEntryVector(HandleRef jarg1);

  /// <summary>
  /// Returns the address of a new native object as a raw IntPtr, which the caller must wrap. The
  /// collector tracks only managed objects, so releasing the native one is left to
  /// delete_ConfigCommon.
  /// </summary>
  [DllImport("ovpncli")]
  public static extern IntPtr new_ConfigCommon();

  /// <summary>
  /// Expects an address that new_ConfigCommon returned and that no earlier delete_ConfigCommon has
  /// freed.
  /// </summary>
  [DllImport("ovpncli")]
  public static extern void delete_ConfigCommon(HandleRef jarg1);

  /// <summary>
  /// Setter pattern for every field: jarg1 is the object's HandleRef, which keeps its wrapper
  /// reachable until the call returns so a finalizer cannot free the object mid-call, and jarg2 is
  /// the new value.
  /// </summary>
  [DllImport("ovpncli")]
  public static extern void ConfigCommon_guiVersion_set(HandleRef jarg1, string jarg2);

  /// <summary>
  /// Getter pattern: the native string result arrives as a new managed string. Default ANSI string
  /// marshaling applies in both directions.
  /// </summary>
  [DllImport("ovpncli")]
  public static extern string ConfigCommon_guiVersion_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ConfigCommon_ssoMethods_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ConfigCommon_ssoMethods_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ConfigCommon_hwAddrOverride_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ConfigCommon_hwAddrOverride_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ConfigCommon_platformVersion_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ConfigCommon_platformVersion_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ConfigCommon_serverOverride_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ConfigCommon_serverOverride_get(HandleRef jarg1);

  /// <summary>
  /// The port is passed as a string, as are proxyPort and EvalConfig's remotePort. A value such as
  /// "1194" is therefore not checked as a number on this side.
  /// </summary>
  [DllImport("ovpncli")]
  public static extern void ConfigCommon_portOverride_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ConfigCommon_portOverride_get(HandleRef jarg1);

  /// <summary>
  /// A 32-bit signed value; the same int marshaling applies to sslDebugLevel and
  /// defaultKeyDirection.
  /// </summary>
  [DllImport("ovpncli")]
  public static extern void ConfigCommon_connTimeout_set(HandleRef jarg1, int jarg2);

  [DllImport("ovpncli")]
  public static extern int ConfigCommon_connTimeout_get(HandleRef jarg1);

  /// <summary>
  /// A C# bool without MarshalAs crosses as a 4-byte Win32 BOOL, zero for false and nonzero for
  /// true. The native side reads and writes four bytes, and this holds for every bool setter and
  /// getter here.
  /// </summary>
  [DllImport("ovpncli")]
  public static extern void ConfigCommon_tunPersist_set(HandleRef jarg1, bool jarg2);

  [DllImport("ovpncli")]
  public static extern bool ConfigCommon_tunPersist_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ConfigCommon_googleDnsFallback_set(HandleRef jarg1, bool jarg2);

  [DllImport("ovpncli")]
  public static extern bool ConfigCommon_googleDnsFallback_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ConfigCommon_synchronousDnsLookup_set(HandleRef jarg1, bool jarg2);

  [DllImport("ovpncli")]
  public static extern bool ConfigCommon_synchronousDnsLookup_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ConfigCommon_autologinSessions_set(HandleRef jarg1, bool jarg2);

  [DllImport("ovpncli")]
  public static extern bool ConfigCommon_autologinSessions_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ConfigCommon_retryOnAuthFailed_set(HandleRef jarg1, bool jarg2);

  [DllImport("ovpncli")]
  public static extern bool ConfigCommon_retryOnAuthFailed_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ConfigCommon_disableClientCert_set(HandleRef jarg1, bool jarg2);

  [DllImport("ovpncli")]
  public static extern bool ConfigCommon_disableClientCert_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ConfigCommon_sslDebugLevel_set(HandleRef jarg1, int jarg2);

  [DllImport("ovpncli")]
  public static extern int ConfigCommon_sslDebugLevel_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ConfigCommon_privateKeyPassword_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ConfigCommon_privateKeyPassword_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ConfigCommon_defaultKeyDirection_set(HandleRef jarg1, int jarg2);

  [DllImport("ovpncli")]
  public static extern int ConfigCommon_defaultKeyDirection_get(HandleRef jarg1);

  /// <summary>
  /// The TLS overrides below (minimum version, certificate profile and the two cipher lists) are
  /// plain strings with no validation on the managed side.
  /// </summary>
  [DllImport("ovpncli")]
  public static extern void ConfigCommon_tlsVersionMinOverride_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ConfigCommon_tlsVersionMinOverride_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ConfigCommon_tlsCertProfileOverride_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ConfigCommon_tlsCertProfileOverride_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ConfigCommon_tlsCipherList_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ConfigCommon_tlsCipherList_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ConfigCommon_tlsCiphersuitesList_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ConfigCommon_tlsCiphersuitesList_get(HandleRef jarg1);

  /// <summary>
  /// All four proxy settings are strings, including the port.
  /// </summary>
  [DllImport("ovpncli")]
  public static extern void ConfigCommon_proxyHost_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ConfigCommon_proxyHost_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ConfigCommon_proxyPort_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ConfigCommon_proxyPort_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ConfigCommon_proxyUsername_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ConfigCommon_proxyUsername_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ConfigCommon_proxyPassword_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ConfigCommon_proxyPassword_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ConfigCommon_proxyAllowCleartextAuth_set(HandleRef jarg1, bool jarg2);

  [DllImport("ovpncli")]
  public static extern bool ConfigCommon_proxyAllowCleartextAuth_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ConfigCommon_altProxy_set(HandleRef jarg1, bool jarg2);

  [DllImport("ovpncli")]
  public static extern bool ConfigCommon_altProxy_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ConfigCommon_dco_set(HandleRef jarg1, bool jarg2);

  [DllImport("ovpncli")]
  public static extern bool ConfigCommon_dco_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ConfigCommon_echo_set(HandleRef jarg1, bool jarg2);

  [DllImport("ovpncli")]
  public static extern bool ConfigCommon_echo_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ConfigCommon_info_set(HandleRef jarg1, bool jarg2);

  [DllImport("ovpncli")]
  public static extern bool ConfigCommon_info_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ConfigCommon_allowLocalLanAccess_set(HandleRef jarg1, bool jarg2);

  [DllImport("ovpncli")]
  public static extern bool ConfigCommon_allowLocalLanAccess_get(HandleRef jarg1);

  /// <summary>
  /// Unsigned 32-bit, so values run from 0 to 4294967295 and a negative value cannot be passed.
  /// </summary>
  [DllImport("ovpncli")]
  public static extern void ConfigCommon_clockTickMS_set(HandleRef jarg1, uint jarg2);

  [DllImport("ovpncli")]
  public static extern uint ConfigCommon_clockTickMS_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ConfigCommon_gremlinConfig_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ConfigCommon_gremlinConfig_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ConfigCommon_wintun_set(HandleRef jarg1, bool jarg2);

  [DllImport("ovpncli")]
  public static extern bool ConfigCommon_wintun_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ConfigCommon_allowLocalDnsResolvers_set(HandleRef jarg1, bool jarg2);

  [DllImport("ovpncli")]
  public static extern bool ConfigCommon_allowLocalDnsResolvers_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ConfigCommon_enableLegacyAlgorithms_set(HandleRef jarg1, bool jarg2);

  [DllImport("ovpncli")]
  public static extern bool ConfigCommon_enableLegacyAlgorithms_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ConfigCommon_enableNonPreferredDCAlgorithms_set(HandleRef jarg1, bool jarg2);

  [DllImport("ovpncli")]
  public static extern bool ConfigCommon_enableNonPreferredDCAlgorithms_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ConfigCommon_generateTunBuilderCaptureEvent_set(HandleRef jarg1, bool jarg2);

  [DllImport("ovpncli")]
  public static extern bool ConfigCommon_generateTunBuilderCaptureEvent_get(HandleRef jarg1);

  /// <summary>
  /// Starts the TransportStats group: new_ and delete_ plus five fields.
  /// </summary>
  [DllImport("ovpncli")]
  public static extern IntPtr new_ClientAPI_TransportStats();

  /// <summary>
  /// Same contract as delete_ConfigCommon: it expects only an address from
  /// new_ClientAPI_TransportStats that has not yet been freed.
  /// </summary>
  [DllImport("ovpncli")]
  public static extern void delete_ClientAPI_TransportStats(HandleRef jarg1);

  /// <summary>
  /// The byte and packet counters are 64-bit signed longs, so a total such as 5000000000, above
  /// int's 2147483647, still passes intact.
  /// </summary>
  [DllImport("ovpncli")]
  public static extern void ClientAPI_TransportStats_bytesIn_set(HandleRef jarg1, long jarg2);

  [DllImport("ovpncli")]
  public static extern long ClientAPI_TransportStats_bytesIn_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_TransportStats_bytesOut_set(HandleRef jarg1, long jarg2);

  [DllImport("ovpncli")]
  public static extern long ClientAPI_TransportStats_bytesOut_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_TransportStats_packetsIn_set(HandleRef jarg1, long jarg2);

  [DllImport("ovpncli")]
  public static extern long ClientAPI_TransportStats_packetsIn_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_TransportStats_packetsOut_set(HandleRef jarg1, long jarg2);

  [DllImport("ovpncli")]
  public static extern long ClientAPI_TransportStats_packetsOut_get(HandleRef jarg1);

  /// <summary>
  /// Unlike the counters, lastPacketReceived is a 32-bit int.
  /// </summary>
  [DllImport("ovpncli")]
  public static extern void ClientAPI_TransportStats_lastPacketReceived_set(HandleRef jarg1, int jarg2);

  [DllImport("ovpncli")]
  public static extern int ClientAPI_TransportStats_lastPacketReceived_get(HandleRef jarg1);

  /// <summary>
  /// ProvideCreds group: six string fields and two bools, each with a setter and a getter.
  /// </summary>
  [DllImport("ovpncli")]
  public static extern IntPtr new_ClientAPI_ProvideCreds();

  [DllImport("ovpncli")]
  public static extern void delete_ClientAPI_ProvideCreds(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_ProvideCreds_username_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ClientAPI_ProvideCreds_username_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_ProvideCreds_password_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ClientAPI_ProvideCreds_password_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_ProvideCreds_http_proxy_user_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ClientAPI_ProvideCreds_http_proxy_user_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_ProvideCreds_http_proxy_pass_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ClientAPI_ProvideCreds_http_proxy_pass_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_ProvideCreds_response_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ClientAPI_ProvideCreds_response_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_ProvideCreds_dynamicChallengeCookie_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ClientAPI_ProvideCreds_dynamicChallengeCookie_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_ProvideCreds_replacePasswordWithSessionID_set(HandleRef jarg1, bool jarg2);

  [DllImport("ovpncli")]
  public static extern bool ClientAPI_ProvideCreds_replacePasswordWithSessionID_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_ProvideCreds_cachePassword_set(HandleRef jarg1, bool jarg2);

  [DllImport("ovpncli")]
  public static extern bool ClientAPI_ProvideCreds_cachePassword_get(HandleRef jarg1);

  /// <summary>
  /// Event group: two bool flags, error and fatal, and two strings, name and info.
  /// </summary>
  [DllImport("ovpncli")]
  public static extern IntPtr new_ClientAPI_Event();

  [DllImport("ovpncli")]
  public static extern void delete_ClientAPI_Event(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_Event_error_set(HandleRef jarg1, bool jarg2);

  [DllImport("ovpncli")]
  public static extern bool ClientAPI_Event_error_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_Event_fatal_set(HandleRef jarg1, bool jarg2);

  [DllImport("ovpncli")]
  public static extern bool ClientAPI_Event_fatal_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_Event_name_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ClientAPI_Event_name_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_Event_info_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ClientAPI_Event_info_get(HandleRef jarg1);

  /// <summary>
  /// EvalConfig group: mostly strings and bools, plus serverList, the only field in this class
  /// whose value is another native object.
  /// </summary>
  [DllImport("ovpncli")]
  public static extern IntPtr new_ClientAPI_EvalConfig();

  [DllImport("ovpncli")]
  public static extern void delete_ClientAPI_EvalConfig(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_EvalConfig_error_set(HandleRef jarg1, bool jarg2);

  [DllImport("ovpncli")]
  public static extern bool ClientAPI_EvalConfig_error_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_EvalConfig_message_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ClientAPI_EvalConfig_message_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_EvalConfig_userlockedUsername_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ClientAPI_EvalConfig_userlockedUsername_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_EvalConfig_profileName_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ClientAPI_EvalConfig_profileName_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_EvalConfig_friendlyName_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ClientAPI_EvalConfig_friendlyName_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_EvalConfig_autologin_set(HandleRef jarg1, bool jarg2);

  [DllImport("ovpncli")]
  public static extern bool ClientAPI_EvalConfig_autologin_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_EvalConfig_externalPki_set(HandleRef jarg1, bool jarg2);

  [DllImport("ovpncli")]
  public static extern bool ClientAPI_EvalConfig_externalPki_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_EvalConfig_staticChallenge_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ClientAPI_EvalConfig_staticChallenge_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_EvalConfig_staticChallengeEcho_set(HandleRef jarg1, bool jarg2);

  [DllImport("ovpncli")]
  public static extern bool ClientAPI_EvalConfig_staticChallengeEcho_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_EvalConfig_privateKeyPasswordRequired_set(HandleRef jarg1, bool jarg2);

  [DllImport("ovpncli")]
  public static extern bool ClientAPI_EvalConfig_privateKeyPasswordRequired_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_EvalConfig_allowPasswordSave_set(HandleRef jarg1, bool jarg2);

  [DllImport("ovpncli")]
  public static extern bool ClientAPI_EvalConfig_allowPasswordSave_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_EvalConfig_remoteHost_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ClientAPI_EvalConfig_remoteHost_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_EvalConfig_remotePort_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ClientAPI_EvalConfig_remotePort_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_EvalConfig_remoteProto_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ClientAPI_EvalConfig_remoteProto_get(HandleRef jarg1);

  /// <summary>
  /// jarg2 is the list's HandleRef. ClientAPI_ServerEntryVector.getCPtr turns a null wrapper into a
  /// zero handle, which arrives as a null pointer.
  /// </summary>
  [DllImport("ovpncli")]
  public static extern void ClientAPI_EvalConfig_serverList_set(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// Returns a raw address rather than a wrapper. The code that wraps it decides, through the
  /// constructor's cMemoryOwn argument, whether disposing the wrapper calls
  /// delete_ClientAPI_ServerEntryVector.
  /// </summary>
  [DllImport("ovpncli")]
  public static extern IntPtr ClientAPI_EvalConfig_serverList_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_EvalConfig_windowsDriver_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ClientAPI_EvalConfig_windowsDriver_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_EvalConfig_dcoCompatible_set(HandleRef jarg1, bool jarg2);

  [DllImport("ovpncli")]
  public static extern bool ClientAPI_EvalConfig_dcoCompatible_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_EvalConfig_dcoIncompatibilityReason_set(HandleRef jarg1, string jarg2);

  [DllImport("ovpncli")]
  public static extern string ClientAPI_EvalConfig_dcoIncompatibilityReason_get(HandleRef jarg1);

  /// <summary>
  /// InterfaceStats group: six 64-bit counters for bytes, packets and errors in each direction.
  /// </summary>
  [DllImport("ovpncli")]
  public static extern IntPtr new_ClientAPI_InterfaceStats();

  [DllImport("ovpncli")]
  public static extern void delete_ClientAPI_InterfaceStats(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_InterfaceStats_bytesIn_set(HandleRef jarg1, long jarg2);

  [DllImport("ovpncli")]
  public static extern long ClientAPI_InterfaceStats_bytesIn_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_InterfaceStats_packetsIn_set(HandleRef jarg1, long jarg2);

  [DllImport("ovpncli")]
  public static extern long ClientAPI_InterfaceStats_packetsIn_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_InterfaceStats_errorsIn_set(HandleRef jarg1, long jarg2);

  [DllImport("ovpncli")]
  public static extern long ClientAPI_InterfaceStats_errorsIn_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_InterfaceStats_bytesOut_set(HandleRef jarg1, long jarg2);

  [DllImport("ovpncli")]
  public static extern long ClientAPI_InterfaceStats_bytesOut_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_InterfaceStats_packetsOut_set(HandleRef jarg1, long jarg2);

  [DllImport("ovpncli")]
  public static extern long ClientAPI_InterfaceStats_packetsOut_get(HandleRef jarg1);

  [DllImport("ovpncli")]
  public static extern void ClientAPI_InterfaceStats_errorsOut_set(HandleRef jarg1, long jarg2);

  [DllImport("ovpncli")]
  public static extern long ClientAPI_InterfaceStats_errorsOut_get(HandleRef jarg1);
}
