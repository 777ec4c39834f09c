/*
 * Provides the runtime support for the C++ module. Most methods are pointer-level helpers that
 * copy, build, free or read native objects at fixed byte offsets. The rest run module startup and
 * shutdown. LanguageSupportConstruct creates a GCHandle slot for messages.
 * LanguageSupportInitialize stores a failure message in that slot and takes a reference on cpx
 * before calling fjl. DomainUnload or LanguageSupportCleanup later give the reference back and
 * call fjo only when cpx reaches zero. The exit-list initializers depend on the lock helpers:
 * AddLockReference creates the lock object once and counts users in cqk, and RemoveLockReference
 * calls fkc when that count returns to zero.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.VisualC;

internal partial class NativeModule
{
  /// <summary>
  /// A null pointer is ignored; any other dialog is passed to flj with flags 1u.
  /// DeleteImageDownloaderDialog below follows the same pattern through flk.
  /// </summary>
  internal static unsafe void DeleteImageUploaderDialog(k_ImageUploaderDialog* ak_Ptr_)
  {
    if (ak_Ptr_ != null)
    {
      flj(ak_Ptr_, 1u);
    }
  }

  internal static unsafe void DeleteImageDownloaderDialog(k_ImageDownloaderDialog* ak_Ptr_)
  {
    if (ak_Ptr_ != null)
    {
      flk(ak_Ptr_, 1u);
    }
  }

  /// <summary>
  /// Copies the 12-byte elements of [_First, _Last) from the end toward the start, so the last
  /// source element lands just before _Dest. Returns the start of the filled range, which is _Dest
  /// itself for an empty range. Example: with _Last = _First + 24, element _First+12 goes to
  /// _Dest-12, then _First goes to _Dest-24, and _Dest-24 is returned.
  /// </summary>
  internal static unsafe DRALEVIO_GmbH.np* CopyNpBackward(DRALEVIO_GmbH.np* _First, DRALEVIO_GmbH.np* _Last, DRALEVIO_GmbH.np* _Dest)
  {
    DRALEVIO_GmbH.np* source = _Last;
    DRALEVIO_GmbH.np* target = _Dest;
    if (_First != _Last)
    {
      do
      {
        source = (DRALEVIO_GmbH.np*)((nint)source - 12);
        target = (DRALEVIO_GmbH.np*)((nint)target - 12);
        AssignNp(target, source);
      } while (source != _First);
    }

    return target;
  }

  /// <summary>
  /// Copy-constructs *_Val into the raw slot _Ptr through ffk, and skips a null slot. If ffk
  /// throws, constructed stays false. The finally block then calls the two-argument delete with the
  /// slot as both arguments before the exception propagates.
  /// </summary>
  internal static unsafe void ConstructNp(std.oy* allocator, DRALEVIO_GmbH.np* _Ptr, DRALEVIO_GmbH.np* _Val)
  {
    if (_Ptr != null)
    {
      bool constructed = false;
      try
      {
        ffk(_Ptr, _Val);
        constructed = true;
      }
      finally
      {
        if (!constructed)
        {
          delete((void*)_Ptr, (void*)_Ptr);
        }
      }
    }
  }

  internal static unsafe void ewd(std.gy* self)
  {
    ewo((std.gv*)self);
  }

  /// <summary>
  /// Zeroes the 32-bit field at byte offset 40. Every other Clear...Counter method in this class
  /// writes the same offset of its own type.
  /// </summary>
  internal static unsafe void ClearQmCounter(DRALEVIO_GmbH.qm* self)
  {
    *(int*)((nint)self + 40) = 0;
  }

  internal static unsafe void ewt(std.hv* self, std.ho._Node* _Ptr)
  {
    emk((std.hy*)((nint)_Ptr + 12));
  }

  internal static unsafe DRALEVIO_GmbH.r_InvokerType.Enumeration RdMemFnInvokerGetType(DRALEVIO_GmbH.rd.k_MemFnInvoker* self)
  {
    return DRALEVIO_GmbH.r_InvokerType.Enumeration.MemFn;
  }

  internal static unsafe DRALEVIO_GmbH.r_InvokerType.Enumeration RfMemFnInvokerGetType(DRALEVIO_GmbH.rf.k_MemFnInvoker* self)
  {
    return DRALEVIO_GmbH.r_InvokerType.Enumeration.MemFn;
  }

  internal static unsafe DRALEVIO_GmbH.r_InvokerType.Enumeration RhMemFnInvokerGetType(DRALEVIO_GmbH.rh.k_MemFnInvoker* self)
  {
    return DRALEVIO_GmbH.r_InvokerType.Enumeration.MemFn;
  }

  internal static unsafe DRALEVIO_GmbH.r_InvokerType.Enumeration RjMemFnInvokerGetType(DRALEVIO_GmbH.rj.k_MemFnInvoker* self)
  {
    return DRALEVIO_GmbH.r_InvokerType.Enumeration.MemFn;
  }

  internal static unsafe void ClearRlCounter(DRALEVIO_GmbH.rl* self)
  {
    *(int*)((nint)self + 40) = 0;
  }

  internal static unsafe void ClearRmCounter(DRALEVIO_GmbH.rm* self)
  {
    *(int*)((nint)self + 40) = 0;
  }

  internal static unsafe void ClearRnCounter(DRALEVIO_GmbH.rn* self)
  {
    *(int*)((nint)self + 40) = 0;
  }

  internal static unsafe void ClearRoCounter(DRALEVIO_GmbH.ro* self)
  {
    *(int*)((nint)self + 40) = 0;
  }

  internal static unsafe void DeleteRdMemFnInvoker(DRALEVIO_GmbH.rd.k_MemFnInvoker* ak_Ptr_)
  {
    delete((void*)ak_Ptr_);
  }

  internal static unsafe void DeleteRfMemFnInvoker(DRALEVIO_GmbH.rf.k_MemFnInvoker* ak_Ptr_)
  {
    delete((void*)ak_Ptr_);
  }

  internal static unsafe void DeleteRhMemFnInvoker(DRALEVIO_GmbH.rh.k_MemFnInvoker* ak_Ptr_)
  {
    delete((void*)ak_Ptr_);
  }

  internal static unsafe void DeleteRjMemFnInvoker(DRALEVIO_GmbH.rj.k_MemFnInvoker* ak_Ptr_)
  {
    delete((void*)ak_Ptr_);
  }

  internal static unsafe void eyr(k_TransferLauncher* self, DRALEVIO_GmbH.qh* ak_Launcher)
  {
    ezu((DRALEVIO_GmbH.qi*)((nint)self + 4), (DRALEVIO_GmbH.qi*)ak_Launcher);
  }

  /// <summary>
  /// Returns the address of the std.sa inside the provider at byte 52, not a copy, so changes made
  /// through the result change the provider.
  /// </summary>
  internal static unsafe std.sa* eyu(k_ImageUploaderProvider* self)
  {
    return (std.sa*)((nint)self + 52);
  }

  /// <summary>
  /// Writes the vector's first-element pointer, kept at byte 4, into the caller's iterator slot and
  /// returns that slot.
  /// </summary>
  internal static unsafe std.sd* SaBegin(std.sa* self, std.sd* result)
  {
    *(int*)result = *(int*)((nint)self + 4);
    return result;
  }

  /// <summary>
  /// Indexes 12-byte elements from the first-element pointer at byte 4; for example, element 3 lies
  /// 36 bytes past it. There is no range check, so callers must keep _Pos below the element count.
  /// </summary>
  internal static unsafe DRALEVIO_GmbH.nr* SaAt(std.sa* self, uint _Pos)
  {
    return (DRALEVIO_GmbH.nr*)(*(int*)((nint)self + 4) + (int)(_Pos * 12u));
  }

  internal static unsafe void ezh(std.sh* self)
  {
  }

  internal static unsafe void ezl(std.si* self)
  {
  }

  /// <summary>
  /// count is ignored; delete releases only the storage and does not run any element destruction.
  /// </summary>
  internal static unsafe void DeallocateNr(std.sf* self, DRALEVIO_GmbH.nr* _Ptr, uint count)
  {
    delete((void*)_Ptr);
  }

  internal static unsafe void ClearQnCounter(DRALEVIO_GmbH.qn* self)
  {
    *(int*)((nint)self + 40) = 0;
  }

  internal static unsafe void DeleteQhInvoker(DRALEVIO_GmbH.qh.k_Invoker* ak_Ptr_)
  {
    delete((void*)ak_Ptr_);
  }

  /// <summary>
  /// Uses the same backward walk as CopyNpBackward over 12-byte elements, assigning each one
  /// through fak, the call AssignNr also forwards to.
  /// </summary>
  internal static unsafe DRALEVIO_GmbH.nr* CopyNrBackward(DRALEVIO_GmbH.nr* _First, DRALEVIO_GmbH.nr* _Last, DRALEVIO_GmbH.nr* _Dest)
  {
    DRALEVIO_GmbH.nr* source = _Last;
    DRALEVIO_GmbH.nr* target = _Dest;
    if (_First != _Last)
    {
      do
      {
        source = (DRALEVIO_GmbH.nr*)((nint)source - 12);
        target = (DRALEVIO_GmbH.nr*)((nint)target - 12);
        fak(target, source);
      } while (source != _First);
    }

    return target;
  }

  internal static unsafe DRALEVIO_GmbH.r_InvokerType.Enumeration SkMemFnInvokerGetType(DRALEVIO_GmbH.sk.k_MemFnInvoker* self)
  {
    return DRALEVIO_GmbH.r_InvokerType.Enumeration.MemFn;
  }

  internal static unsafe void ClearSmCounter(DRALEVIO_GmbH.sm* self)
  {
    *(int*)((nint)self + 40) = 0;
  }

  internal static unsafe void DeleteSkMemFnInvoker(DRALEVIO_GmbH.sk.k_MemFnInvoker* ak_Ptr_)
  {
    delete((void*)ak_Ptr_);
  }

  internal static unsafe DRALEVIO_GmbH.nr* AssignNr(DRALEVIO_GmbH.nr* self, DRALEVIO_GmbH.nr* ak_Ref)
  {
    return fak(self, ak_Ref);
  }

  internal static unsafe void fao(k_ImageUploaderTypeItem* self)
  {
  }

  internal static unsafe int faq(k_ImageUploaderTypeItem* self)
  {
    return *(int*)((nint)self + 16);
  }

  internal static unsafe void fat(k_ImageUploaderTypeItem* self)
  {
    fau((k_ImageUploaderTypeItem*)((nint)self + 76));
  }

  internal static unsafe void fax(k_ImageUploaderTypeItem* self)
  {
  }

  /// <summary>
  /// Passes the int stored at byte 68, together with the item itself viewed as ICarrouselItem, to
  /// fme.
  /// </summary>
  internal static unsafe void fay(k_ImageUploaderTypeItem* self)
  {
    fme(*(int*)((nint)self + 68), (ICarrouselItem*)self);
  }

  internal static unsafe void ClearTaCounter(DRALEVIO_GmbH.ta* self)
  {
    *(int*)((nint)self + 40) = 0;
  }

  internal static unsafe DRALEVIO_GmbH.r_InvokerType.Enumeration TbMemFnInvokerGetType(DRALEVIO_GmbH.tb.k_MemFnInvoker* self)
  {
    return DRALEVIO_GmbH.r_InvokerType.Enumeration.MemFn;
  }

  internal static unsafe DRALEVIO_GmbH.r_InvokerType.Enumeration TdMemFnInvokerGetType(DRALEVIO_GmbH.td.k_MemFnInvoker* self)
  {
    return DRALEVIO_GmbH.r_InvokerType.Enumeration.MemFn;
  }

  internal static unsafe DRALEVIO_GmbH.r_InvokerType.Enumeration TfMemFnInvokerGetType(DRALEVIO_GmbH.tf.k_MemFnInvoker* self)
  {
    return DRALEVIO_GmbH.r_InvokerType.Enumeration.MemFn;
  }

  internal static unsafe void ClearThCounter(DRALEVIO_GmbH.th* self)
  {
    *(int*)((nint)self + 40) = 0;
  }

  internal static unsafe void ClearTiCounter(DRALEVIO_GmbH.ti* self)
  {
    *(int*)((nint)self + 40) = 0;
  }

  internal static unsafe void ClearTjCounter(DRALEVIO_GmbH.tj* self)
  {
    *(int*)((nint)self + 40) = 0;
  }

  internal static unsafe void DeleteTbMemFnInvoker(DRALEVIO_GmbH.tb.k_MemFnInvoker* ak_Ptr_)
  {
    delete((void*)ak_Ptr_);
  }

  internal static unsafe void DeleteTdMemFnInvoker(DRALEVIO_GmbH.td.k_MemFnInvoker* ak_Ptr_)
  {
    delete((void*)ak_Ptr_);
  }

  internal static unsafe void DeleteTfMemFnInvoker(DRALEVIO_GmbH.tf.k_MemFnInvoker* ak_Ptr_)
  {
    delete((void*)ak_Ptr_);
  }

  internal static unsafe void fdd(DRALEVIO_GmbH.tn* self)
  {
    fdt((DRALEVIO_GmbH.nx*)self);
  }

  internal static unsafe void fde(k_IndexerInfoBase* self)
  {
    fdf((k_IndexerInfoBase*)((nint)self + 144));
  }

  internal static unsafe void fdh(k_IndexerInfoBase* self)
  {
    *(sbyte*)((nint)self + 124) = 0;
  }

  /// <summary>
  /// Releases a vector whose first, last and end pointers sit at bytes 4, 8 and 12. When storage
  /// exists, fdw receives the [first, last) range and the vector, and the buffer is then deleted.
  /// All three pointers are zeroed even when there was no buffer, so a second call finds first at 0
  /// and only zeroes again.
  /// </summary>
  internal static unsafe void TidyOmVector(std.om* self)
  {
    uint first = (uint)(*(int*)((nint)self + 4));
    if (first != 0u)
    {
      fdw(first, *(int*)((nint)self + 8), (std.ph*)self);
      delete((void*)(*(int*)((nint)self + 4)));
    }

    *(int*)((nint)self + 4) = 0;
    *(int*)((nint)self + 8) = 0;
    *(int*)((nint)self + 12) = 0;
  }

  internal static unsafe DRALEVIO_GmbH.r_InvokerType.Enumeration TpMemFnInvokerGetType(DRALEVIO_GmbH.tp.k_MemFnInvoker* self)
  {
    return DRALEVIO_GmbH.r_InvokerType.Enumeration.MemFn;
  }

  internal static unsafe void ClearTrCounter(DRALEVIO_GmbH.tr* self)
  {
    *(int*)((nint)self + 40) = 0;
  }

  internal static unsafe void DeleteTpMemFnInvoker(DRALEVIO_GmbH.tp.k_MemFnInvoker* ak_Ptr_)
  {
    delete((void*)ak_Ptr_);
  }

  /// <summary>
  /// Always returns null; no component is created.
  /// </summary>
  internal static unsafe IComponent* NullCreateHelperCreateComponent(Pcf.r_NullCreateHelper* self)
  {
    return null;
  }

  /// <summary>
  /// Returns the helper pointer itself, reinterpreted as its base interface.
  /// </summary>
  internal static unsafe Pcf.ICreateHelperBase* NullCreateHelperGetBase(Pcf.r_NullCreateHelper* self)
  {
    return (Pcf.ICreateHelperBase*)self;
  }

  internal static unsafe void fet(k_PxNodeRenameAction* self)
  {
    feu((k_PxNodeRenameAction*)((nint)self + 172));
  }

  /// <summary>
  /// Compares the character pointer stored in the string's first field with psz using _wcsicmp and
  /// returns its negative, zero or positive result. A null psz is first reported to cqr with a
  /// fixed code.
  /// </summary>
  internal static unsafe int StringCompareNoCase(ATL.ak* self, char* psz)
  {
    if (psz == null)
    {
      cqr(-2147467259);
    }

    return _wcsicmp((char*)(*(int*)self), psz);
  }

  /// <summary>
  /// Assigns through euh with both elements viewed as ot, then returns self. CopyNpBackward relies
  /// on this call for each element it copies.
  /// </summary>
  internal static unsafe DRALEVIO_GmbH.np* AssignNp(DRALEVIO_GmbH.np* self, DRALEVIO_GmbH.np* other)
  {
    euh((DRALEVIO_GmbH.ot*)self, (DRALEVIO_GmbH.ot*)other);
    return self;
  }

  internal static unsafe void ffj(std.oz* self)
  {
  }

  internal static unsafe void ClearUaCounter(DRALEVIO_GmbH.ua* self)
  {
    *(int*)((nint)self + 40) = 0;
  }

  internal static unsafe void ClearUbCounter(DRALEVIO_GmbH.ub* self)
  {
    *(int*)((nint)self + 40) = 0;
  }

  internal static unsafe void ClearUcCounter(DRALEVIO_GmbH.uc* self)
  {
    *(int*)((nint)self + 40) = 0;
  }

  internal static unsafe void ClearUdCounter(DRALEVIO_GmbH.ud* self)
  {
    *(int*)((nint)self + 40) = 0;
  }

  internal static unsafe void fgq(std.nu* self)
  {
    ett((std.ng*)self);
  }

  internal static unsafe void fgr(DRALEVIO_GmbH.oj* self)
  {
    fgv((DRALEVIO_GmbH.op*)self);
  }

  internal static unsafe void fgs(DRALEVIO_GmbH.ok* self)
  {
    fgw((DRALEVIO_GmbH.oq*)self);
  }

  internal static unsafe void fgt(nz* self)
  {
    fgn((nz*)((nint)self + 308));
  }

  /// <summary>
  /// Follows the same steps as TidyOmVector, with fhc destroying the range; TidyPcVector below uses
  /// fhd.
  /// </summary>
  internal static unsafe void TidyPbVector(std.pb* self)
  {
    uint first = (uint)(*(int*)((nint)self + 4));
    if (first != 0u)
    {
      fhc(first, *(int*)((nint)self + 8), (std.pe*)self);
      delete((void*)(*(int*)((nint)self + 4)));
    }

    *(int*)((nint)self + 4) = 0;
    *(int*)((nint)self + 8) = 0;
    *(int*)((nint)self + 12) = 0;
  }

  internal static unsafe void TidyPcVector(std.pc* self)
  {
    uint first = (uint)(*(int*)((nint)self + 4));
    if (first != 0u)
    {
      fhd(first, *(int*)((nint)self + 8), (std.pf*)self);
      delete((void*)(*(int*)((nint)self + 4)));
    }

    *(int*)((nint)self + 4) = 0;
    *(int*)((nint)self + 8) = 0;
    *(int*)((nint)self + 12) = 0;
  }

  /// <summary>
  /// Runs fgl on the part 12 bytes into the node, then frees the node only when bit 0 of flags is
  /// set. The node pointer is returned in both cases, so callers must not dereference it after
  /// asking for deletion.
  /// </summary>
  internal static unsafe void* DestroyOoNode(std.oo._Node* self, uint flags)
  {
    fgl((std.od*)((nint)self + 12));
    if ((flags & 1u) != 0u)
    {
      delete((void*)self);
    }

    return (void*)self;
  }

  /// <summary>
  /// Uses the same indexing as SaAt: 12-byte elements from the pointer at byte 4, with no range
  /// check.
  /// </summary>
  internal static unsafe DRALEVIO_GmbH.hh* NsAt(std.ns* self, uint _Pos)
  {
    return (DRALEVIO_GmbH.hh*)(*(int*)((nint)self + 4) + (int)(_Pos * 12u));
  }

  /// <summary>
  /// fhl and fhm both return the stream pointer stored at byte 4 of the object.
  /// </summary>
  internal static unsafe IDataStream* fhl(DRALEVIO_GmbH.gs* self)
  {
    return (IDataStream*)(*(int*)((nint)self + 4));
  }

  internal static unsafe IDataStream* fhm(DRALEVIO_GmbH.gs* self)
  {
    return (IDataStream*)(*(int*)((nint)self + 4));
  }

  /// <summary>
  /// Calls fmk on the part at byte 156 first, then fml on the IPxNode at byte 172.
  /// </summary>
  internal static unsafe void fhq(nt* self)
  {
    fmk((nt*)((nint)self + 156));
    fml((IPxNode*)((nint)self + 172));
  }

  internal static unsafe void fhv(nt.k_ParsePxPathAsyncJob* self)
  {
    fhx((nt.k_ParsePxPathAsyncJob*)((nint)self + 28));
  }

  /// <summary>
  /// Copies backward like CopyNpBackward, but steps over 80-byte thumbnails and assigns each
  /// through dgz; returns the first slot written.
  /// </summary>
  internal static unsafe r_TdbThumbnail* CopyThumbnailsBackward(r_TdbThumbnail* _First, r_TdbThumbnail* _Last, r_TdbThumbnail* _Dest)
  {
    r_TdbThumbnail* source = _Last;
    r_TdbThumbnail* target = _Dest;
    if (_First != _Last)
    {
      do
      {
        source = (r_TdbThumbnail*)((nint)source - 80);
        target = (r_TdbThumbnail*)((nint)target - 80);
        dgz(target, source);
      } while (source != _First);
    }

    return target;
  }

  /// <summary>
  /// Copies the rect's third and fourth ints into the result point; RectTopLeft takes the first
  /// two.
  /// </summary>
  internal static unsafe r_Point* RectBottomRight(r_Rect* self, r_Point* result)
  {
    *(int*)result = *(int*)((nint)self + 8);
    *(int*)((nint)result + 4) = *(int*)((nint)self + 12);
    return result;
  }

  internal static unsafe void DestroyPhotoUpload(r_PhotoUpload* self)
  {
    dem((r_ImageInfo*)((nint)self + 16));
  }

  /// <summary>
  /// Tags are 56 bytes apart, so index 2 lies 112 bytes past the first-element pointer at byte 4.
  /// </summary>
  internal static unsafe r_TdbTag* TagVectorAt(std.hd* self, uint _Pos)
  {
    return (r_TdbTag*)(*(int*)((nint)self + 4) + (int)(_Pos * 56u));
  }

  /// <summary>
  /// Returns true while __native_dllmain_reason still holds uint.MaxValue, or once
  /// __native_vcclrit_reason holds anything other than uint.MaxValue. In every other case it is
  /// false only when the dllmain reason is 0 or 1.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool IsSafeForManagedCode()
  {
    if (__native_dllmain_reason == uint.MaxValue)
    {
      return true;
    }

    if (__native_vcclrit_reason != uint.MaxValue)
    {
      return true;
    }

    return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
  }

  /// <summary>
  /// Ignores cookie and always returns 0, matching the cookie-taking shape of fjn.
  /// </summary>
  internal static unsafe int DoNothing(void* cookie)
  {
    GC.KeepAlive(int.MaxValue);
    return 0;
  }

  /// <summary>
  /// True when fiu reports true while cpu is still false. Also true when fiv reports true, cpw is
  /// false and the native startup state is still __uninitialized. fjn clears cpu and cpw, so this
  /// can become true again after fjn runs.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool NeedsInitialization()
  {
    return (fiu() && !cpu) || (fiv() && !cpw && __native_startup_state == __enative_startup_state.__uninitialized);
  }

  /// <summary>
  /// fiy through fje each reset one static to its default. DomainUnload reads cpm and cpc, so fiy
  /// and fiz decide whether the next unload runs its callbacks.
  /// </summary>
  internal static void fiy()
  {
    cpm = 0;
  }

  internal static void fiz()
  {
    cpc = 0;
  }

  internal static void fja()
  {
    cph = false;
  }

  internal static void fjb()
  {
    cpp = default(c.Progress.State);
  }

  internal static void fjc()
  {
    cpk = default(c.Progress.State);
  }

  internal static void fjd()
  {
    cps = default(c.Progress.State);
  }

  internal static void fje()
  {
    cpf = default(c.Progress.State);
  }

  /// <summary>
  /// The message is stored before fix runs, so a failure report read back through UeGetString
  /// afterwards names this step.
  /// </summary>
  internal static unsafe void LanguageSupportInitializeDefaultAppDomain(c.LanguageSupport* self)
  {
    AssignUe((ue*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
    fix();
  }

  [DebuggerStepThrough]
  internal static unsafe void LanguageSupportRegisterUnloadEvents(c.LanguageSupport* self)
  {
    // Uses the same pattern: the message is set first, then fmp receives an EventHandler bound to
    // DomainUnload.
    AssignUe((ue*)self, "The C++ module failed to load during registration for the unload events.\n");
    fmp(new EventHandler(DomainUnload));
  }

  internal static void fjm()
  {
    _app_exit_callback();
  }

  /// <summary>
  /// Runs _exit_callback and clears cpu. Only when cqa is set does it also run _cexit, return the
  /// native startup state to __uninitialized and clear cqa. cpw is cleared last in every case.
  /// </summary>
  internal static unsafe int fjn(void* cookie)
  {
    _exit_callback();
    cpu = false;
    if (cqa)
    {
      _cexit();
      __native_startup_state = __enative_startup_state.__uninitialized;
      cqa = false;
    }

    cpw = false;
    return 0;
  }

  /// <summary>
  /// Acts only while cpm is nonzero. Interlocked.Exchange lets just one caller swap cpc from 0 to
  /// 1, so later unload events do nothing. That caller releases one cpx reference, runs
  /// _app_exit_callback, and calls fjo only if its decrement reached zero. Example: with cpx at 2
  /// the count becomes 1 and fjo is skipped.
  /// </summary>
  [PrePrepareMethod]
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  internal static void DomainUnload(object source, EventArgs arguments)
  {
    if (cpm != 0 && Interlocked.Exchange(ref cpc, 1) == 0)
    {
      bool lastReference = Interlocked.Decrement(ref cpx) == 0;
      _app_exit_callback();
      if (lastReference)
      {
        fjo();
      }
    }
  }

  /// <summary>
  /// Gives back the reference LanguageSupportInitialize took. It decrements cpx, runs the app exit
  /// callback through fjm, and calls fjo only when this was the last reference. Any exception
  /// raised here, managed or not, is passed to fmo together with innerException, the failure that
  /// led to this cleanup.
  /// </summary>
  [DebuggerStepThrough]
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  internal static unsafe void LanguageSupportCleanup(c.LanguageSupport* self, Exception innerException)
  {
    try
    {
      bool lastReference = Interlocked.Decrement(ref cpx) == 0;
      fjm();
      if (lastReference)
      {
        fjo();
      }
    }
    catch (Exception exception)
    {
      fmo(innerException, exception);
    }
    catch
    {
      fmo(innerException, null);
    }
  }

  /// <summary>
  /// Sets the generic load-failure message, then increments cpx inside the finally of an empty try
  /// in a constrained region, where a thread abort cannot cut the block short. This makes
  /// referenceTaken true exactly when the increment happened. fjl does the remaining work. On
  /// failure the reference is returned through LanguageSupportCleanup only if it was taken. fmm
  /// then gets the current slot message, which a later step may have replaced, and the exception,
  /// or null for a non-Exception throw.
  /// </summary>
  [DebuggerStepThrough]
  [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
  internal static unsafe void LanguageSupportInitialize(c.LanguageSupport* self)
  {
    bool referenceTaken = false;
    RuntimeHelpers.PrepareConstrainedRegions();
    try
    {
      AssignUe((ue*)self, "The C++ module failed to load.\n");
      RuntimeHelpers.PrepareConstrainedRegions();
      try
      {
      }
      finally
      {
        Interlocked.Increment(ref cpx);
        referenceTaken = true;
      }

      fjl(self);
    }
    catch (Exception exception)
    {
      if (referenceTaken)
      {
        LanguageSupportCleanup(self, exception);
      }

      fmm(UeGetString((ue*)self), exception);
    }
    catch
    {
      if (referenceTaken)
      {
        LanguageSupportCleanup(self, null);
      }

      fmm(UeGetString((ue*)self), (Exception)null);
    }
  }

  internal static unsafe c.LanguageSupport* LanguageSupportConstruct(c.LanguageSupport* self)
  {
    ConstructUe((ue*)self);
    return self;
  }

  internal static unsafe void LanguageSupportDestroy(c.LanguageSupport* self)
  {
    DestroyUe((ue*)self);
  }

  /// <summary>
  /// Allocates a GCHandle with no target and stores its value as an int in the first field.
  /// AssignUe and UeGetString reuse this handle, and DestroyUe frees it.
  /// </summary>
  [DebuggerStepThrough]
  internal static unsafe ue* ConstructUe(ue* self)
  {
    IntPtr handle = (IntPtr)GCHandle.Alloc(null);
    *(int*)self = handle.ToInt32();
    return self;
  }

  /// <summary>
  /// Frees the handle and zeroes the field. Any later AssignUe or UeGetString on this object
  /// throws, because a GCHandle cannot be rebuilt from zero.
  /// </summary>
  [DebuggerStepThrough]
  internal static unsafe void DestroyUe(ue* self)
  {
    GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
    handle.Free();
    *(int*)self = 0;
  }

  /// <summary>
  /// Replaces the handle's target in place; no new handle is allocated.
  /// </summary>
  [DebuggerStepThrough]
  internal static unsafe ue* AssignUe(ue* self, string target)
  {
    GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
    handle.Target = target;
    return self;
  }

  internal static unsafe string UeGetString(ue* self)
  {
    GCHandle handle = (GCHandle)new IntPtr(*(int*)self);
    return (string)handle.Target;
  }

  /// <summary>
  /// Returns the handle held in cqj boxed as ValueType, or null while cqj is 0, so callers can test
  /// for a missing lock with a null check.
  /// </summary>
  [DebuggerStepThrough]
  internal static unsafe ValueType GetLockHandle()
  {
    if (cqj != 0)
    {
      return GCHandle.FromIntPtr(new IntPtr(cqj));
    }

    return null;
  }

  [DebuggerStepThrough]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool LockExists()
  {
    return fkb() != null;
  }

  /// <summary>
  /// Creates the lock object only when none exists: cqj is cleared, fka receives the new object,
  /// and cqk restarts at 0. The increment below then leaves the first caller with cqk = 1, and each
  /// call on an existing lock adds one.
  /// </summary>
  [DebuggerStepThrough]
  internal static unsafe void AddLockReference()
  {
    if (!LockExists())
    {
      object value = new object();
      cqj = 0;
      fka(value);
      cqk = 0;
    }

    cqk++;
  }

  /// <summary>
  /// Enters the monitor of the object fkb returns and reports true, or returns false at once when
  /// there is no lock. ExitLock mirrors this, so an exit should follow only an enter that returned
  /// true.
  /// </summary>
  [DebuggerStepThrough]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool EnterLock()
  {
    bool result = false;
    if (LockExists())
    {
      Monitor.Enter(fkb());
      result = true;
    }

    return result;
  }

  [DebuggerStepThrough]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool ExitLock()
  {
    bool result = false;
    if (LockExists())
    {
      Monitor.Exit(fkb());
      result = true;
    }

    return result;
  }

  [DebuggerStepThrough]
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool InitializeLock()
  {
    AddLockReference();
    return LockExists();
  }

  /// <summary>
  /// Each call must match an earlier AddLockReference; fkc runs when the count drops to exactly
  /// zero.
  /// </summary>
  [DebuggerStepThrough]
  internal static void RemoveLockReference()
  {
    cqk--;
    if (cqk == 0)
    {
      fkc();
    }
  }

  /// <summary>
  /// Sets up the module exit list when the lock is available. 128 bytes of unmanaged memory hold 32
  /// entries of 4 bytes, and begin and end share one encoded pointer, so the list starts empty.
  /// Returns 1 on success; if InitializeLock fails, the list stays unset and 0 is returned.
  /// </summary>
  [DebuggerStepThrough]
  internal static unsafe int _initatexit_m()
  {
    int num = 0;
    if (InitializeLock())
    {
      IntPtr intPtr = Marshal.AllocHGlobal(128);
      __onexitbegin_m = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
      __onexitend_m = __onexitbegin_m;
      __exit_list_size = 32u;
      num = 1;
    }

    return num;
  }

  /// <summary>
  /// Performs the same setup for the app-domain exit list, but returns 1 whether or not the lock
  /// and the list were set up.
  /// </summary>
  [DebuggerStepThrough]
  internal static unsafe int _initatexit_app_domain()
  {
    if (InitializeLock())
    {
      IntPtr intPtr = Marshal.AllocHGlobal(128);
      __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(intPtr.ToPointer());
      __onexitend_app_domain = __onexitbegin_app_domain;
      __exit_list_size_app_domain = 32u;
    }

    return 1;
  }

  [DebuggerStepThrough]
  internal static ModuleHandle GetThisModuleHandle()
  {
    return typeof(c.ThisModule).Module.ModuleHandle;
  }

  /// <summary>
  /// Treats the pointer value as a method token of this module, resolves it through the module
  /// handle, and returns that method's native entry point as a callable pointer.
  /// </summary>
  [DebuggerStepThrough]
  internal static unsafe delegate*<void*> ResolveMethodToken(delegate*<void*> methodToken)
  {
    ModuleHandle module = GetThisModuleHandle();
    RuntimeMethodHandle method = module.ResolveMethodHandle((int)methodToken);
    IntPtr pointer = method.GetFunctionPointer();
    return (delegate*<void*>)pointer.ToPointer();
  }
}

/// <summary>
/// A 32-byte native layout with no managed fields; helpers such as FrameCollectionItems and
/// FrameCollectionLock reach its contents by byte offset.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
[DebugInfoInPDB]
[MiscellaneousBits(64)]
[NativeCppClass]
internal struct k_FrameCollection
{
  [StructLayout(LayoutKind.Sequential, Size = 4)]
  [DebugInfoInPDB]
  [MiscellaneousBits(65)]
  [NativeCppClass]
  internal struct r_FindIdPredicate
  {
    /// <summary>
    /// The string's header sits 16 bytes before its characters. csx receives that header, and self
    /// then stores the character pointer 16 bytes past the header csx returns.
    /// </summary>
    [SpecialName]
    public static unsafe void Copy(k_FrameCollection.r_FindIdPredicate* self, k_FrameCollection.r_FindIdPredicate* other)
    {
      ATL.CStringData* data = NativeModule.csx((ATL.CStringData*)(*(int*)other - 16));
      *(int*)self = (int)((nint)data + 16);
    }
  }
}

/// <summary>
/// Holds a status code and a message, both set by the constructor.
/// </summary>
internal class r_UploadResult
{
  public int mi_Status;
  public string ms_Message;

  public r_UploadResult(int ai_Status, string as_Message)
  {
    mi_Status = ai_Status;
    ms_Message = as_Message;
  }
}

internal class r_DownloadResult
{
  public int mi_Status;
  public string ms_Message;

  /// <summary>
  /// The path argument is stored in ms_Message.
  /// </summary>
  public r_DownloadResult(int ai_Status, string as_Path)
  {
    mi_Status = ai_Status;
    ms_Message = as_Path;
  }
}

internal class LoginFailedException
{
  private string ms_Message;

  public LoginFailedException(string as_Message)
  {
    ms_Message = as_Message;
  }
}

internal unsafe class k_StreamWrapper : System.IO.BinaryWriter
{
  private IDataStream* mk_Stream;

  public override void Write(char[] chars)
  {
  }

  public override void Write(char[] chars, int index, int count)
  {
  }

  public override void Write(byte[] buffer, int index, int count)
  {
  }

  public override void Write(decimal ad_Value)
  {
  }

  public override void Write(string ascs_String)
  {
  }
}

/// <summary>
/// Pairs an album id with a name, both set by the constructor.
/// </summary>
internal class r_AlbumCacheItem
{
  public string ms_AlbumId;
  public string ms_Name;

  public r_AlbumCacheItem(string as_Id, string as_Name)
  {
    ms_AlbumId = as_Id;
    ms_Name = as_Name;
  }
}
