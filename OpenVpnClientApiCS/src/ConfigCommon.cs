/// <summary>
/// Wraps a native configuration object behind a handle and exposes each of its settings as a
/// property. Each property getter and setter calls straight into native code, so the values live in
/// native memory and this class keeps no C# copies. The public constructor allocates a new native
/// object and owns it, while the internal constructor wraps an existing pointer with or without
/// ownership. Dispose, the finalizer and swigRelease all meet in Dispose(bool), which deletes the
/// native object only while this wrapper owns it and then zeroes the handle. String properties
/// rethrow any exception the native call left pending; numeric and boolean properties make no such
/// check.
/// </summary>
public class ConfigCommon : global::System.IDisposable {
    /// <summary>
    /// Pairs the native pointer with this wrapper; a HandleRef keeps the wrapper from being
    /// collected while a native call that receives it is still running. It is replaced by a zero
    /// handle once disposed.
    /// </summary>
    private global::System.Runtime.InteropServices.HandleRef swigCPtr;
    /// <summary>
    /// True when this wrapper must delete the native object; it is cleared before deletion and by
    /// swigRelease, so the native delete runs at most once.
    /// </summary>
    protected bool swigCMemOwn;

    /// <summary>
    /// Wraps an existing native pointer; with cMemoryOwn false the wrapper never deletes it, and
    /// whoever supplied the pointer stays responsible for freeing it.
    /// </summary>
    internal ConfigCommon(global::System.IntPtr cPtr, bool cMemoryOwn) {
        swigCMemOwn = cMemoryOwn;
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
    }

    /// <summary>
    /// Gives the handle to pass to native calls; a null wrapper maps to a HandleRef with no wrapper
    /// and IntPtr.Zero rather than throwing, so null reaches native code as a zero pointer.
    /// </summary>
    internal static global::System.Runtime.InteropServices.HandleRef getCPtr(ConfigCommon obj) {
      return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
    }

    /// <summary>
    /// Hands ownership of the native object to the caller: the returned handle still points at it,
    /// while this wrapper is left empty and will not delete it.
    /// </summary>
    internal static global::System.Runtime.InteropServices.HandleRef swigRelease(ConfigCommon obj) {
      if (obj != null) {
        // A borrowed pointer cannot be released, since this wrapper has no ownership to give away.
        if (!obj.swigCMemOwn)
          throw new global::System.ApplicationException("Cannot release ownership as memory is not owned");
        // Captured before Dispose, which replaces swigCPtr with a zero handle.
        global::System.Runtime.InteropServices.HandleRef ptr = obj.swigCPtr;
        // Clearing the flag before Dispose makes Dispose skip the native delete yet still zero the
        // handle; e.g. an owned wrapper at pointer P returns P, and afterwards holds zero and owns
        // nothing. Reversing these two lines would free the object being handed over.
        obj.swigCMemOwn = false;
        obj.Dispose();
        return ptr;
      } else {
        // Null input yields a zero pointer, matching getCPtr.
        return new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
    }

    /// <summary>
    /// Runs only if Dispose was never called, since Dispose suppresses finalization.
    /// </summary>
    ~ConfigCommon() {
      Dispose(false);
    }

    /// <summary>
    /// Call when done with the configuration so an owned native object is freed without waiting for
    /// the garbage collector.
    /// </summary>
    public void Dispose() {
      Dispose(true);
      // The native object is already freed or released, so the finalizer has nothing left to do.
      global::System.GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Shared by Dispose and the finalizer; the disposing flag is not read, so both paths free the
    /// native object the same way.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      // The lock together with the zero check makes concurrent Dispose calls delete the native
      // object once; a later caller sees a zero handle and does nothing.
      lock(this) {
        if (swigCPtr.Handle != global::System.IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            // Only an owning wrapper deletes; a borrowed pointer is left to its owner.
            ovpncliPINVOKE.delete_ConfigCommon(swigCPtr);
          }
          // Zeroed whether or not the object was owned, so any later Dispose is a no-op.
          swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
        }
      }
    }

    /// <summary>
    /// Each access crosses into native code and nothing is cached on this side, so reading back
    /// returns whatever the native object holds.
    /// </summary>
    public string guiVersion {
      set {
        ovpncliPINVOKE.ConfigCommon_guiVersion_set(swigCPtr, value);
        // If the native setter left an exception pending, it is thrown here before the setter
        // returns, so the failure surfaces at the assignment that caused it.
        if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        // The string is read into ret first so the pending check runs after the native call and a
        // value is returned only when nothing is pending.
        string ret = ovpncliPINVOKE.ConfigCommon_guiVersion_get(swigCPtr);
        if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public string ssoMethods {
      set {
        ovpncliPINVOKE.ConfigCommon_ssoMethods_set(swigCPtr, value);
        if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        string ret = ovpncliPINVOKE.ConfigCommon_ssoMethods_get(swigCPtr);
        if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public string hwAddrOverride {
      set {
        ovpncliPINVOKE.ConfigCommon_hwAddrOverride_set(swigCPtr, value);
        if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        string ret = ovpncliPINVOKE.ConfigCommon_hwAddrOverride_get(swigCPtr);
        if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public string platformVersion {
      set {
        ovpncliPINVOKE.ConfigCommon_platformVersion_set(swigCPtr, value);
        if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        string ret = ovpncliPINVOKE.ConfigCommon_platformVersion_get(swigCPtr);
        if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public string serverOverride {
      set {
        ovpncliPINVOKE.ConfigCommon_serverOverride_set(swigCPtr, value);
        if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        string ret = ovpncliPINVOKE.ConfigCommon_serverOverride_get(swigCPtr);
        if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public string portOverride {
      set {
        ovpncliPINVOKE.ConfigCommon_portOverride_set(swigCPtr, value);
        if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        string ret = ovpncliPINVOKE.ConfigCommon_portOverride_get(swigCPtr);
        if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Numeric and boolean properties skip the pending-exception check that string properties make;
    /// the value passes straight through with no range check in C#.
    /// </summary>
    public int connTimeout {
      set {
        ovpncliPINVOKE.ConfigCommon_connTimeout_set(swigCPtr, value);
      } 
      get {
        int ret = ovpncliPINVOKE.ConfigCommon_connTimeout_get(swigCPtr);
        return ret;
      } 
    }

    /// <summary>
    /// Toggling a boolean setting changes only the native object; no C# state is kept alongside it.
    /// </summary>
    public bool tunPersist {
      set {
        ovpncliPINVOKE.ConfigCommon_tunPersist_set(swigCPtr, value);
      } 
      get {
        bool ret = ovpncliPINVOKE.ConfigCommon_tunPersist_get(swigCPtr);
        return ret;
      } 
    }

    public bool googleDnsFallback {
      set {
        ovpncliPINVOKE.ConfigCommon_googleDnsFallback_set(swigCPtr, value);
      } 
      get {
        bool ret = ovpncliPINVOKE.ConfigCommon_googleDnsFallback_get(swigCPtr);
        return ret;
      } 
    }

    public bool synchronousDnsLookup {
      set {
        ovpncliPINVOKE.ConfigCommon_synchronousDnsLookup_set(swigCPtr, value);
      } 
      get {
        bool ret = ovpncliPINVOKE.ConfigCommon_synchronousDnsLookup_get(swigCPtr);
        return ret;
      } 
    }

    public bool autologinSessions {
      set {
        ovpncliPINVOKE.ConfigCommon_autologinSessions_set(swigCPtr, value);
      } 
      get {
        bool ret = ovpncliPINVOKE.ConfigCommon_autologinSessions_get(swigCPtr);
        return ret;
      } 
    }

    public bool retryOnAuthFailed {
      set {
        ovpncliPINVOKE.ConfigCommon_retryOnAuthFailed_set(swigCPtr, value);
      } 
      get {
        bool ret = ovpncliPINVOKE.ConfigCommon_retryOnAuthFailed_get(swigCPtr);
        return ret;
      } 
    }

    public bool disableClientCert {
      set {
        ovpncliPINVOKE.ConfigCommon_disableClientCert_set(swigCPtr, value);
      } 
      get {
        bool ret = ovpncliPINVOKE.ConfigCommon_disableClientCert_get(swigCPtr);
        return ret;
      } 
    }

    /// <summary>
    /// Any int, including negatives, reaches the native setter unchanged.
    /// </summary>
    public int sslDebugLevel {
      set {
        ovpncliPINVOKE.ConfigCommon_sslDebugLevel_set(swigCPtr, value);
      } 
      get {
        int ret = ovpncliPINVOKE.ConfigCommon_sslDebugLevel_get(swigCPtr);
        return ret;
      } 
    }

    public string privateKeyPassword {
      set {
        ovpncliPINVOKE.ConfigCommon_privateKeyPassword_set(swigCPtr, value);
        if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        string ret = ovpncliPINVOKE.ConfigCommon_privateKeyPassword_get(swigCPtr);
        if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// Passed through as a raw int; C# enforces no set of allowed values.
    /// </summary>
    public int defaultKeyDirection {
      set {
        ovpncliPINVOKE.ConfigCommon_defaultKeyDirection_set(swigCPtr, value);
      } 
      get {
        int ret = ovpncliPINVOKE.ConfigCommon_defaultKeyDirection_get(swigCPtr);
        return ret;
      } 
    }

    public string tlsVersionMinOverride {
      set {
        ovpncliPINVOKE.ConfigCommon_tlsVersionMinOverride_set(swigCPtr, value);
        if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        string ret = ovpncliPINVOKE.ConfigCommon_tlsVersionMinOverride_get(swigCPtr);
        if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public string tlsCertProfileOverride {
      set {
        ovpncliPINVOKE.ConfigCommon_tlsCertProfileOverride_set(swigCPtr, value);
        if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        string ret = ovpncliPINVOKE.ConfigCommon_tlsCertProfileOverride_get(swigCPtr);
        if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public string tlsCipherList {
      set {
        ovpncliPINVOKE.ConfigCommon_tlsCipherList_set(swigCPtr, value);
        if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        string ret = ovpncliPINVOKE.ConfigCommon_tlsCipherList_get(swigCPtr);
        if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public string tlsCiphersuitesList {
      set {
        ovpncliPINVOKE.ConfigCommon_tlsCiphersuitesList_set(swigCPtr, value);
        if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        string ret = ovpncliPINVOKE.ConfigCommon_tlsCiphersuitesList_get(swigCPtr);
        if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public string proxyHost {
      set {
        ovpncliPINVOKE.ConfigCommon_proxyHost_set(swigCPtr, value);
        if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        string ret = ovpncliPINVOKE.ConfigCommon_proxyHost_get(swigCPtr);
        if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    /// <summary>
    /// The port is held as a string, so C# does no numeric parsing or range check; e.g. "8080" is
    /// passed as text.
    /// </summary>
    public string proxyPort {
      set {
        ovpncliPINVOKE.ConfigCommon_proxyPort_set(swigCPtr, value);
        if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        string ret = ovpncliPINVOKE.ConfigCommon_proxyPort_get(swigCPtr);
        if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public string proxyUsername {
      set {
        ovpncliPINVOKE.ConfigCommon_proxyUsername_set(swigCPtr, value);
        if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        string ret = ovpncliPINVOKE.ConfigCommon_proxyUsername_get(swigCPtr);
        if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public string proxyPassword {
      set {
        ovpncliPINVOKE.ConfigCommon_proxyPassword_set(swigCPtr, value);
        if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        string ret = ovpncliPINVOKE.ConfigCommon_proxyPassword_get(swigCPtr);
        if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public bool proxyAllowCleartextAuth {
      set {
        ovpncliPINVOKE.ConfigCommon_proxyAllowCleartextAuth_set(swigCPtr, value);
      } 
      get {
        bool ret = ovpncliPINVOKE.ConfigCommon_proxyAllowCleartextAuth_get(swigCPtr);
        return ret;
      } 
    }

    public bool altProxy {
      set {
        ovpncliPINVOKE.ConfigCommon_altProxy_set(swigCPtr, value);
      } 
      get {
        bool ret = ovpncliPINVOKE.ConfigCommon_altProxy_get(swigCPtr);
        return ret;
      } 
    }

    public bool dco {
      set {
        ovpncliPINVOKE.ConfigCommon_dco_set(swigCPtr, value);
      } 
      get {
        bool ret = ovpncliPINVOKE.ConfigCommon_dco_get(swigCPtr);
        return ret;
      } 
    }

    public bool echo {
      set {
        ovpncliPINVOKE.ConfigCommon_echo_set(swigCPtr, value);
      } 
      get {
        bool ret = ovpncliPINVOKE.ConfigCommon_echo_get(swigCPtr);
        return ret;
      } 
    }

    public bool info {
      set {
        ovpncliPINVOKE.ConfigCommon_info_set(swigCPtr, value);
      } 
      get {
        bool ret = ovpncliPINVOKE.ConfigCommon_info_get(swigCPtr);
        return ret;
      } 
    }

    public bool allowLocalLanAccess {
      set {
        ovpncliPINVOKE.ConfigCommon_allowLocalLanAccess_set(swigCPtr, value);
      } 
      get {
        bool ret = ovpncliPINVOKE.ConfigCommon_allowLocalLanAccess_get(swigCPtr);
        return ret;
      } 
    }

    /// <summary>
    /// Unsigned, so C# callers cannot assign a negative tick value; any value from 0 to
    /// uint.MaxValue passes through.
    /// </summary>
    public uint clockTickMS {
      set {
        ovpncliPINVOKE.ConfigCommon_clockTickMS_set(swigCPtr, value);
      } 
      get {
        uint ret = ovpncliPINVOKE.ConfigCommon_clockTickMS_get(swigCPtr);
        return ret;
      } 
    }

    /// <summary>
    /// Like the other strings, any pending native exception is rethrown on both get and set.
    /// </summary>
    public string gremlinConfig {
      set {
        ovpncliPINVOKE.ConfigCommon_gremlinConfig_set(swigCPtr, value);
        if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      } 
      get {
        string ret = ovpncliPINVOKE.ConfigCommon_gremlinConfig_get(swigCPtr);
        if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
        return ret;
      } 
    }

    public bool wintun {
      set {
        ovpncliPINVOKE.ConfigCommon_wintun_set(swigCPtr, value);
      } 
      get {
        bool ret = ovpncliPINVOKE.ConfigCommon_wintun_get(swigCPtr);
        return ret;
      } 
    }

    public bool allowLocalDnsResolvers {
      set {
        ovpncliPINVOKE.ConfigCommon_allowLocalDnsResolvers_set(swigCPtr, value);
      } 
      get {
        bool ret = ovpncliPINVOKE.ConfigCommon_allowLocalDnsResolvers_get(swigCPtr);
        return ret;
      } 
    }

    public bool enableLegacyAlgorithms {
      set {
        ovpncliPINVOKE.ConfigCommon_enableLegacyAlgorithms_set(swigCPtr, value);
      } 
      get {
        bool ret = ovpncliPINVOKE.ConfigCommon_enableLegacyAlgorithms_get(swigCPtr);
        return ret;
      } 
    }

    public bool enableNonPreferredDCAlgorithms {
      set {
        ovpncliPINVOKE.ConfigCommon_enableNonPreferredDCAlgorithms_set(swigCPtr, value);
      } 
      get {
        bool ret = ovpncliPINVOKE.ConfigCommon_enableNonPreferredDCAlgorithms_get(swigCPtr);
        return ret;
      } 
    }

    public bool generateTunBuilderCaptureEvent {
      set {
        ovpncliPINVOKE.ConfigCommon_generateTunBuilderCaptureEvent_set(swigCPtr, value);
      } 
      get {
        bool ret = ovpncliPINVOKE.ConfigCommon_generateTunBuilderCaptureEvent_get(swigCPtr);
        return ret;
      } 
    }

    /// <summary>
    /// Allocates a fresh native object and takes ownership, so disposing this wrapper or letting it
    /// be finalized deletes it.
    /// </summary>
    public ConfigCommon() : this(ovpncliPINVOKE.new_ConfigCommon(), true) {
    }

}
