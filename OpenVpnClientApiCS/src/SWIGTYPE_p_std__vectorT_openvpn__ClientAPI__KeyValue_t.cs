/*
 * Holds a native pointer as an opaque handle and hands it to internal callers, mapping a null
 * wrapper to a zero pointer.
 */
using System;
using System.Runtime.InteropServices;

public class SWIGTYPE_p_std__vectorT_openvpn__ClientAPI__KeyValue_t {
  private HandleRef swigCPtr;

  /// <summary>
  /// The HandleRef keeps this wrapper reachable while the pointer is passed to native code.
  /// </summary>
  internal SWIGTYPE_p_std__vectorT_openvpn__ClientAPI__KeyValue_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Subclasses start with a zero pointer and no owning object.
  /// </summary>
  protected SWIGTYPE_p_std__vectorT_openvpn__ClientAPI__KeyValue_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorT_openvpn__ClientAPI__KeyValue_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Gives the same result as getCPtr; the stored pointer is neither freed nor cleared.
  /// </summary>
  internal static HandleRef swigRelease(SWIGTYPE_p_std__vectorT_openvpn__ClientAPI__KeyValue_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}
