/// <summary>
/// Wraps five native client-API records as disposable managed classes: transport counters,
/// credential input, events, configuration evaluation results and interface counters. Their
/// properties hold no data of their own and forward every get and set through ovpncliPINVOKE to the
/// native object. Each instance keeps a HandleRef to that object plus a flag saying whether this
/// wrapper owns it. Public constructors allocate a new native object and own it, while the internal
/// constructor wraps an existing pointer with whatever ownership the caller passes. Dispose or the
/// finalizer deletes the native object only when owned, and swigRelease hands ownership out while
/// zeroing the wrapper.
/// </summary>
public class ClientAPI_TransportStats : System.IDisposable {
  /// <summary>
  /// Pointer to the native object. The HandleRef also keeps this wrapper reachable for the length
  /// of each P/Invoke call, so the finalizer cannot delete the object mid-call. It becomes a zero
  /// handle once the wrapper is disposed or released.
  /// </summary>
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object. It is false for borrowed pointers, such
  /// as the serverList vector that ClientAPI_EvalConfig returns.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing native pointer as is. cMemoryOwn decides whether Dispose will later free it,
  /// so passing true hands deletion of that object to this wrapper.
  /// </summary>
  internal ClientAPI_TransportStats(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// Gives native calls the raw handle. A null wrapper maps to a zero handle instead of throwing,
  /// so callers can pass null straight through.
  /// </summary>
  internal static System.Runtime.InteropServices.HandleRef getCPtr(ClientAPI_TransportStats obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Transfers ownership of the native object to the caller and returns the saved handle, after
  /// which the wrapper holds a zero handle. For example, an owned wrapper with pointer P returns P
  /// and leaves swigCPtr zero. A non-owning wrapper throws, and null yields a zero handle.
  /// </summary>
  internal static System.Runtime.InteropServices.HandleRef swigRelease(ClientAPI_TransportStats obj) {
    if (obj != null) {
      // Releasing a borrowed pointer is refused, because the caller would then take over deletion
      // of memory this wrapper never owned.
      if (!obj.swigCMemOwn)
        throw new global::System.ApplicationException("Cannot release ownership as memory is not owned");
      global::System.Runtime.InteropServices.HandleRef ptr = obj.swigCPtr;
      // Must happen before Dispose, otherwise Dispose would delete the very object being handed
      // out.
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
    }
  }

  /// <summary>
  /// Runs only if Dispose was never called, because Dispose suppresses finalization. It frees an
  /// owned native object on the finalizer thread.
  /// </summary>
  ~ClientAPI_TransportStats() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // The native object is already deleted or released at this point, so the finalizer would have
    // nothing left to do.
    global::System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Idempotent: the zero-handle check turns a second call, or a Dispose after swigRelease, into a
  /// no-op. The lock keeps two concurrent calls on the same instance from both reaching the native
  /// delete.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          // Cleared before the native delete, so even if that call throws, a later Dispose will
          // not try to delete again.
          swigCMemOwn = false;
          ovpncliPINVOKE.delete_ClientAPI_TransportStats(swigCPtr);
        }
        // Zeroed whether or not this wrapper owned the object, so a borrowed wrapper also stops
        // pointing at the native memory.
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Each get reads the native field afresh and each set writes it directly, so nothing is cached
  /// on the managed side.
  /// </summary>
  public long bytesIn {
    set {
      ovpncliPINVOKE.ClientAPI_TransportStats_bytesIn_set(swigCPtr, value);
    } 
    get {
      long ret = ovpncliPINVOKE.ClientAPI_TransportStats_bytesIn_get(swigCPtr);
      return ret;
    } 
  }

  public long bytesOut {
    set {
      ovpncliPINVOKE.ClientAPI_TransportStats_bytesOut_set(swigCPtr, value);
    } 
    get {
      long ret = ovpncliPINVOKE.ClientAPI_TransportStats_bytesOut_get(swigCPtr);
      return ret;
    } 
  }

  public long packetsIn {
    set {
      ovpncliPINVOKE.ClientAPI_TransportStats_packetsIn_set(swigCPtr, value);
    } 
    get {
      long ret = ovpncliPINVOKE.ClientAPI_TransportStats_packetsIn_get(swigCPtr);
      return ret;
    } 
  }

  public long packetsOut {
    set {
      ovpncliPINVOKE.ClientAPI_TransportStats_packetsOut_set(swigCPtr, value);
    } 
    get {
      long ret = ovpncliPINVOKE.ClientAPI_TransportStats_packetsOut_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Declared as int, unlike the long counters above, so it crosses the native boundary as a 32-bit
  /// value.
  /// </summary>
  public int lastPacketReceived {
    set {
      ovpncliPINVOKE.ClientAPI_TransportStats_lastPacketReceived_set(swigCPtr, value);
    } 
    get {
      int ret = ovpncliPINVOKE.ClientAPI_TransportStats_lastPacketReceived_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Allocates a fresh native object and takes ownership of it. Dispose it, or leave it to the
  /// finalizer, to free the native memory.
  /// </summary>
  public ClientAPI_TransportStats() : this(ovpncliPINVOKE.new_ClientAPI_TransportStats(), true) {
  }

}
/// <summary>
/// Credential fields stored in a native object that this wrapper forwards to. It follows the same
/// ownership and disposal rules as ClientAPI_TransportStats.
/// </summary>
public class ClientAPI_ProvideCreds : System.IDisposable {
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ClientAPI_ProvideCreds(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static System.Runtime.InteropServices.HandleRef getCPtr(ClientAPI_ProvideCreds obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  internal static System.Runtime.InteropServices.HandleRef swigRelease(ClientAPI_ProvideCreds obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new global::System.ApplicationException("Cannot release ownership as memory is not owned");
      global::System.Runtime.InteropServices.HandleRef ptr = obj.swigCPtr;
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
    }
  }

  ~ClientAPI_ProvideCreds() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ovpncliPINVOKE.delete_ClientAPI_ProvideCreds(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// After each native call, any exception left pending by the interop layer is retrieved and
  /// thrown here. A failed string transfer therefore surfaces as a managed exception instead of a
  /// silent result.
  /// </summary>
  public string username {
    set {
      ovpncliPINVOKE.ClientAPI_ProvideCreds_username_set(swigCPtr, value);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = ovpncliPINVOKE.ClientAPI_ProvideCreds_username_get(swigCPtr);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Read and written through native accessors like the other strings, so the value stays
  /// retrievable from this wrapper until Dispose deletes the native object.
  /// </summary>
  public string password {
    set {
      ovpncliPINVOKE.ClientAPI_ProvideCreds_password_set(swigCPtr, value);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = ovpncliPINVOKE.ClientAPI_ProvideCreds_password_get(swigCPtr);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string http_proxy_user {
    set {
      ovpncliPINVOKE.ClientAPI_ProvideCreds_http_proxy_user_set(swigCPtr, value);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = ovpncliPINVOKE.ClientAPI_ProvideCreds_http_proxy_user_get(swigCPtr);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string http_proxy_pass {
    set {
      ovpncliPINVOKE.ClientAPI_ProvideCreds_http_proxy_pass_set(swigCPtr, value);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = ovpncliPINVOKE.ClientAPI_ProvideCreds_http_proxy_pass_get(swigCPtr);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string response {
    set {
      ovpncliPINVOKE.ClientAPI_ProvideCreds_response_set(swigCPtr, value);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = ovpncliPINVOKE.ClientAPI_ProvideCreds_response_get(swigCPtr);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string dynamicChallengeCookie {
    set {
      ovpncliPINVOKE.ClientAPI_ProvideCreds_dynamicChallengeCookie_set(swigCPtr, value);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = ovpncliPINVOKE.ClientAPI_ProvideCreds_dynamicChallengeCookie_get(swigCPtr);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Boolean accessors skip the pending-exception check; in this file only the string accessors
  /// perform it.
  /// </summary>
  public bool replacePasswordWithSessionID {
    set {
      ovpncliPINVOKE.ClientAPI_ProvideCreds_replacePasswordWithSessionID_set(swigCPtr, value);
    } 
    get {
      bool ret = ovpncliPINVOKE.ClientAPI_ProvideCreds_replacePasswordWithSessionID_get(swigCPtr);
      return ret;
    } 
  }

  public bool cachePassword {
    set {
      ovpncliPINVOKE.ClientAPI_ProvideCreds_cachePassword_set(swigCPtr, value);
    } 
    get {
      bool ret = ovpncliPINVOKE.ClientAPI_ProvideCreds_cachePassword_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Owning constructor. Disposing it as soon as the credentials are no longer needed frees the
  /// native object holding the password promptly, instead of at finalization.
  /// </summary>
  public ClientAPI_ProvideCreds() : this(ovpncliPINVOKE.new_ClientAPI_ProvideCreds(), true) {
  }

}
/// <summary>
/// Event record with two flags and two strings. An instance built through the internal constructor
/// with cMemoryOwn false leaves the native object alive after Dispose.
/// </summary>
public class ClientAPI_Event : System.IDisposable {
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ClientAPI_Event(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static System.Runtime.InteropServices.HandleRef getCPtr(ClientAPI_Event obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  internal static System.Runtime.InteropServices.HandleRef swigRelease(ClientAPI_Event obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new global::System.ApplicationException("Cannot release ownership as memory is not owned");
      global::System.Runtime.InteropServices.HandleRef ptr = obj.swigCPtr;
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
    }
  }

  ~ClientAPI_Event() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ovpncliPINVOKE.delete_ClientAPI_Event(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// error and fatal are independent native booleans, and this wrapper enforces no relation between
  /// them.
  /// </summary>
  public bool error {
    set {
      ovpncliPINVOKE.ClientAPI_Event_error_set(swigCPtr, value);
    } 
    get {
      bool ret = ovpncliPINVOKE.ClientAPI_Event_error_get(swigCPtr);
      return ret;
    } 
  }

  public bool fatal {
    set {
      ovpncliPINVOKE.ClientAPI_Event_fatal_set(swigCPtr, value);
    } 
    get {
      bool ret = ovpncliPINVOKE.ClientAPI_Event_fatal_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Accessors do not check whether the wrapper was disposed. After Dispose they pass a zero handle
  /// to the native getter or setter.
  /// </summary>
  public string name {
    set {
      ovpncliPINVOKE.ClientAPI_Event_name_set(swigCPtr, value);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = ovpncliPINVOKE.ClientAPI_Event_name_get(swigCPtr);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string info {
    set {
      ovpncliPINVOKE.ClientAPI_Event_info_set(swigCPtr, value);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = ovpncliPINVOKE.ClientAPI_Event_info_get(swigCPtr);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Owning constructor, with the same disposal duty as the other public constructors.
  /// </summary>
  public ClientAPI_Event() : this(ovpncliPINVOKE.new_ClientAPI_Event(), true) {
  }

}
/// <summary>
/// Result of evaluating a configuration: flags, strings and a nested server list, all read from and
/// written to the native object.
/// </summary>
public class ClientAPI_EvalConfig : System.IDisposable {
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ClientAPI_EvalConfig(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static System.Runtime.InteropServices.HandleRef getCPtr(ClientAPI_EvalConfig obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  internal static System.Runtime.InteropServices.HandleRef swigRelease(ClientAPI_EvalConfig obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new global::System.ApplicationException("Cannot release ownership as memory is not owned");
      global::System.Runtime.InteropServices.HandleRef ptr = obj.swigCPtr;
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
    }
  }

  ~ClientAPI_EvalConfig() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ovpncliPINVOKE.delete_ClientAPI_EvalConfig(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// A plain native flag. message is a separate field with its own getter, and the wrapper does not
  /// link the two.
  /// </summary>
  public bool error {
    set {
      ovpncliPINVOKE.ClientAPI_EvalConfig_error_set(swigCPtr, value);
    } 
    get {
      bool ret = ovpncliPINVOKE.ClientAPI_EvalConfig_error_get(swigCPtr);
      return ret;
    } 
  }

  public string message {
    set {
      ovpncliPINVOKE.ClientAPI_EvalConfig_message_set(swigCPtr, value);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = ovpncliPINVOKE.ClientAPI_EvalConfig_message_get(swigCPtr);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string userlockedUsername {
    set {
      ovpncliPINVOKE.ClientAPI_EvalConfig_userlockedUsername_set(swigCPtr, value);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = ovpncliPINVOKE.ClientAPI_EvalConfig_userlockedUsername_get(swigCPtr);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string profileName {
    set {
      ovpncliPINVOKE.ClientAPI_EvalConfig_profileName_set(swigCPtr, value);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = ovpncliPINVOKE.ClientAPI_EvalConfig_profileName_get(swigCPtr);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string friendlyName {
    set {
      ovpncliPINVOKE.ClientAPI_EvalConfig_friendlyName_set(swigCPtr, value);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = ovpncliPINVOKE.ClientAPI_EvalConfig_friendlyName_get(swigCPtr);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public bool autologin {
    set {
      ovpncliPINVOKE.ClientAPI_EvalConfig_autologin_set(swigCPtr, value);
    } 
    get {
      bool ret = ovpncliPINVOKE.ClientAPI_EvalConfig_autologin_get(swigCPtr);
      return ret;
    } 
  }

  public bool externalPki {
    set {
      ovpncliPINVOKE.ClientAPI_EvalConfig_externalPki_set(swigCPtr, value);
    } 
    get {
      bool ret = ovpncliPINVOKE.ClientAPI_EvalConfig_externalPki_get(swigCPtr);
      return ret;
    } 
  }

  public string staticChallenge {
    set {
      ovpncliPINVOKE.ClientAPI_EvalConfig_staticChallenge_set(swigCPtr, value);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = ovpncliPINVOKE.ClientAPI_EvalConfig_staticChallenge_get(swigCPtr);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public bool staticChallengeEcho {
    set {
      ovpncliPINVOKE.ClientAPI_EvalConfig_staticChallengeEcho_set(swigCPtr, value);
    } 
    get {
      bool ret = ovpncliPINVOKE.ClientAPI_EvalConfig_staticChallengeEcho_get(swigCPtr);
      return ret;
    } 
  }

  public bool privateKeyPasswordRequired {
    set {
      ovpncliPINVOKE.ClientAPI_EvalConfig_privateKeyPasswordRequired_set(swigCPtr, value);
    } 
    get {
      bool ret = ovpncliPINVOKE.ClientAPI_EvalConfig_privateKeyPasswordRequired_get(swigCPtr);
      return ret;
    } 
  }

  public bool allowPasswordSave {
    set {
      ovpncliPINVOKE.ClientAPI_EvalConfig_allowPasswordSave_set(swigCPtr, value);
    } 
    get {
      bool ret = ovpncliPINVOKE.ClientAPI_EvalConfig_allowPasswordSave_get(swigCPtr);
      return ret;
    } 
  }

  public string remoteHost {
    set {
      ovpncliPINVOKE.ClientAPI_EvalConfig_remoteHost_set(swigCPtr, value);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = ovpncliPINVOKE.ClientAPI_EvalConfig_remoteHost_get(swigCPtr);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The port is exposed as a string, not a number, and no parsing or validation happens here.
  /// </summary>
  public string remotePort {
    set {
      ovpncliPINVOKE.ClientAPI_EvalConfig_remotePort_set(swigCPtr, value);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = ovpncliPINVOKE.ClientAPI_EvalConfig_remotePort_get(swigCPtr);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string remoteProto {
    set {
      ovpncliPINVOKE.ClientAPI_EvalConfig_remoteProto_set(swigCPtr, value);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = ovpncliPINVOKE.ClientAPI_EvalConfig_remoteProto_get(swigCPtr);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The getter wraps the native vector without ownership, so disposing the returned wrapper frees
  /// nothing. A zero pointer from native code yields null. The setter passes getCPtr(value), so a
  /// null value reaches native code as a zero handle, and the wrapper passed in keeps its own
  /// ownership flag unchanged.
  /// </summary>
  public ClientAPI_ServerEntryVector serverList
  {
	set {
	  ovpncliPINVOKE.ClientAPI_EvalConfig_serverList_set(swigCPtr, ClientAPI_ServerEntryVector.getCPtr(value));
	}
	get {
	  global::System.IntPtr cPtr = ovpncliPINVOKE.ClientAPI_EvalConfig_serverList_get(swigCPtr);
	  // Each get builds a new non-owning wrapper, so two reads give distinct managed objects.
	  return (cPtr == global::System.IntPtr.Zero) ? null : new ClientAPI_ServerEntryVector(cPtr, false);
	}
  }

  public string windowsDriver {
    set {
      ovpncliPINVOKE.ClientAPI_EvalConfig_windowsDriver_set(swigCPtr, value);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = ovpncliPINVOKE.ClientAPI_EvalConfig_windowsDriver_get(swigCPtr);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// dcoCompatible and dcoIncompatibilityReason are separate native fields, and the wrapper keeps
  /// no consistency between them.
  /// </summary>
  public bool dcoCompatible {
    set {
      ovpncliPINVOKE.ClientAPI_EvalConfig_dcoCompatible_set(swigCPtr, value);
    } 
    get {
      bool ret = ovpncliPINVOKE.ClientAPI_EvalConfig_dcoCompatible_get(swigCPtr);
      return ret;
    } 
  }

  public string dcoIncompatibilityReason {
    set {
      ovpncliPINVOKE.ClientAPI_EvalConfig_dcoIncompatibilityReason_set(swigCPtr, value);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = ovpncliPINVOKE.ClientAPI_EvalConfig_dcoIncompatibilityReason_get(swigCPtr);
      if (ovpncliPINVOKE.SWIGPendingException.Pending) throw ovpncliPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Owning constructor that allocates a fresh native evaluation record.
  /// </summary>
  public ClientAPI_EvalConfig() : this(ovpncliPINVOKE.new_ClientAPI_EvalConfig(), true) {
  }

}
/// <summary>
/// Interface counters, including error counts in each direction, all 64-bit. They are forwarded
/// like ClientAPI_TransportStats, but with no int timestamp-style field.
/// </summary>
public class ClientAPI_InterfaceStats : System.IDisposable {
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ClientAPI_InterfaceStats(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static System.Runtime.InteropServices.HandleRef getCPtr(ClientAPI_InterfaceStats obj) {
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, System.IntPtr.Zero) : obj.swigCPtr;
  }

  internal static System.Runtime.InteropServices.HandleRef swigRelease(ClientAPI_InterfaceStats obj) {
    if (obj != null) {
      if (!obj.swigCMemOwn)
        throw new global::System.ApplicationException("Cannot release ownership as memory is not owned");
      global::System.Runtime.InteropServices.HandleRef ptr = obj.swigCPtr;
      obj.swigCMemOwn = false;
      obj.Dispose();
      return ptr;
    } else {
      return new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
    }
  }

  ~ClientAPI_InterfaceStats() {
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ovpncliPINVOKE.delete_ClientAPI_InterfaceStats(swigCPtr);
        }
        swigCPtr = new System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Every counter has a setter, so a caller can overwrite the native values; nothing here keeps
  /// the counters increasing.
  /// </summary>
  public long bytesIn {
    set {
      ovpncliPINVOKE.ClientAPI_InterfaceStats_bytesIn_set(swigCPtr, value);
    } 
    get {
      long ret = ovpncliPINVOKE.ClientAPI_InterfaceStats_bytesIn_get(swigCPtr);
      return ret;
    } 
  }

  public long packetsIn {
    set {
      ovpncliPINVOKE.ClientAPI_InterfaceStats_packetsIn_set(swigCPtr, value);
    } 
    get {
      long ret = ovpncliPINVOKE.ClientAPI_InterfaceStats_packetsIn_get(swigCPtr);
      return ret;
    } 
  }

  public long errorsIn {
    set {
      ovpncliPINVOKE.ClientAPI_InterfaceStats_errorsIn_set(swigCPtr, value);
    } 
    get {
      long ret = ovpncliPINVOKE.ClientAPI_InterfaceStats_errorsIn_get(swigCPtr);
      return ret;
    } 
  }

  public long bytesOut {
    set {
      ovpncliPINVOKE.ClientAPI_InterfaceStats_bytesOut_set(swigCPtr, value);
    } 
    get {
      long ret = ovpncliPINVOKE.ClientAPI_InterfaceStats_bytesOut_get(swigCPtr);
      return ret;
    } 
  }

  public long packetsOut {
    set {
      ovpncliPINVOKE.ClientAPI_InterfaceStats_packetsOut_set(swigCPtr, value);
    } 
    get {
      long ret = ovpncliPINVOKE.ClientAPI_InterfaceStats_packetsOut_get(swigCPtr);
      return ret;
    } 
  }

  public long errorsOut {
    set {
      ovpncliPINVOKE.ClientAPI_InterfaceStats_errorsOut_set(swigCPtr, value);
    } 
    get {
      long ret = ovpncliPINVOKE.ClientAPI_InterfaceStats_errorsOut_get(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Owning constructor that allocates a fresh native counter record, to be disposed like the
  /// others.
  /// </summary>
  public ClientAPI_InterfaceStats() : this(ovpncliPINVOKE.new_ClientAPI_InterfaceStats(), true) {
  }

}
