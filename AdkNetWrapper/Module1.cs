/*
 * Connects managed code to a native data library and to the C runtime, and keeps the module's load
 * and unload bookkeeping. The extern declarations bind native entry points that take an
 * ADKInstance, adkhelper_c or _Error pointer. Small helpers convert native strings to managed
 * strings, convert between DateTime and numeric day or second counts, and size and allocate
 * character buffers. The load path goes through bao, which counts users in agm and records a
 * failure message in a GCHandle held by the language-support structure. The unload path goes
 * through bak and bai, which run the exit callbacks once and tear down native startup state when
 * the last user leaves.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Security;
using System.Threading;
using System.Reflection;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using std;
using b;
using i;

#pragma warning disable 0626
#pragma warning disable 0824


internal partial class Module1
{
	/// <summary>
	/// Guard for bak: Interlocked.Exchange sets it to 1 so only the first unload event does the
	/// cleanup. azu resets it to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int age;

	/// <summary>
	/// The Progress fields agg, agi, agq and ags are only reset to 0 in this file, by azx, azz, azw
	/// and azy.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress agg;

	[FixedAddressValueType]
	internal static Progress agi;

	/// <summary>
	/// bak does nothing while this is 0. azt resets it to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int agn;

	/// <summary>
	/// Cleared by azv.
	/// </summary>
	[FixedAddressValueType]
	internal static bool agp;

	[FixedAddressValueType]
	internal static Progress agq;

	[FixedAddressValueType]
	internal static Progress ags;

	/// <summary>
	/// Points to the same place as the begin pointer right after _initatexit_app_domain runs, which
	/// marks the list as empty.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Raw pointer form of a GCHandle that bat turns back into a handle. Null means no handle is
	/// stored, and bau clears it before calling bav.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* ain;

	/// <summary>
	/// Nesting count for baz and bba. It goes back to 0 each time baz has to create a new lock
	/// object.
	/// </summary>
	[FixedAddressValueType]
	internal static int aio;

	/// <summary>
	/// Capacity of the app-domain exit list in entries. The 256 bytes allocated for it divided by
	/// 32 gives 8 bytes per function pointer.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	/// <summary>
	/// Holds an EncodePointer result rather than a raw address, so it must pass through
	/// DecodePointer before it is dereferenced.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// Windows API that reverses EncodePointer. The exit-list start pointers are stored only in
	/// encoded form.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* DecodePointer(void* _Ptr);

	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* EncodePointer(void* _Ptr);

	/// <summary>
	/// Native entry points bbj through bbv take the ADKInstance pointer first. Those that return
	/// _Error* also take an _Error* buffer as their second argument.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static _Error* bbj(ADKInstance* p0, _Error* p1, ex* p2, ex* p3, ex* p4, ex* p5);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static _Error* bbk(ADKInstance* p0, _Error* p1, ex* p2, ex* p3, ex* p4, ex* p5, int p6);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static int bbl(gt* p0, memory_order p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static void bbm(ADKInstance* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static int bbn(ADKInstance* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static int bbo(ADKInstance* p0, int p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static int bbp(ADKInstance* p0, int p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static _Error* bbq(ADKInstance* p0, _Error* p1, int p2, int p3, int p4, int* p5);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static _AdkData* bbr(ADKInstance* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static _Error* bbs(ADKInstance* p0, _Error* p1, int p2, [MarshalAs(UnmanagedType.U1)] bool p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static _Error* bbt(ADKInstance* p0, _Error* p1, int p2, int p3, int p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static void bbu(ADKInstance* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe extern static bool bbv(ADKInstance* p0);

	/// <summary>
	/// alp passes true and alq passes false, so calls to this bracket the lifetime of an
	/// adkhelper_c.locker.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static void bbw([MarshalAs(UnmanagedType.U1)] bool p0);

	/// <summary>
	/// Native entry points bbx through bcb take the adkhelper_c pointer first. Strings cross as ew
	/// (narrow) or ex (wide) objects.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static void bbx(adkhelper_c* p0, _AdkData* p1, int p2, ew* p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static gv* bby(adkhelper_c* p0, gv* p1, _AdkData* p2, int p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static void bbz(adkhelper_c* p0, [MarshalAs(UnmanagedType.U1)] bool p1, ex* p2, [MarshalAs(UnmanagedType.U1)] bool p3, ex* p4, ew* p5, int* p6, int* p7, int* p8);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static void bca(adkhelper_c* p0, ex* p1, ex* p2, int* p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static void bcb(adkhelper_c* p0, int* p1, int* p2, ew* p3, ex* p4);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe extern static bool bcc(_Error* p0, hn* p1);

	/// <summary>
	/// C runtime round, which rounds halves away from zero. amj relies on this to turn x.5 day
	/// values into whole numbers.
	/// </summary>
	[DllImport(" msvcrt.dll", ExactSpelling = false, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern double round(double p0);

	[DllImport(" msvcrt.dll", ExactSpelling = false, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxQueryExceptionSize();

	[DllImport(" msvcrt.dll", ExactSpelling = false, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static ADKInstance* GetAdkInstance([MarshalAs(UnmanagedType.U1)] bool p0);

	[DllImport(" msvcrt.dll", ExactSpelling = false, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxDetectRethrow(void* p0);

	[DllImport(" msvcrt.dll", ExactSpelling = false, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport(" msvcrt.dll", ExactSpelling = false, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[DllImport(" msvcrt.dll", ExactSpelling = false, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __ExceptionPtrDestroy(void* p0);

	/// <summary>
	/// Sized delete. It is not called anywhere in this file, where buffers are released through bce
	/// or aza instead.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static void delete(void* p0, ulong p1);

	[DllImport(" msvcrt.dll", ExactSpelling = false, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

	[DllImport(" msvcrt.dll", ExactSpelling = false, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void bcd(sbyte* p0);

	[DllImport(" msvcrt.dll", ExactSpelling = false, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __ExceptionPtrCopy(void* p0, void* p1);

	/// <summary>
	/// Allocator that azd and aku use for requests under 4096 bytes.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static void* @new(ulong p0);

	[DllImport(" msvcrt.dll", ExactSpelling = false, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _invoke_watson(char* p0, char* p1, char* p2, uint p3, ulong p4);

	[DllImport(" msvcrt.dll", ExactSpelling = false, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	/// <summary>
	/// C runtime memmove, so axv copies correctly even when the source and destination ranges
	/// overlap.
	/// </summary>
	[DllImport(" msvcrt.dll", ExactSpelling = false, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* memmove(void* p0, void* p1, ulong p2);

	[DllImport(" msvcrt.dll", ExactSpelling = false, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern double modf(double p0, double* p1);

	/// <summary>
	/// Two overloads. auw and avk release buffers through the single-argument form.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static void bce(void* p0, ulong p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static void bce(void* p0);

	[DllImport(" msvcrt.dll", ExactSpelling = false, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __std_exception_destroy(__std_exception_data* p0);

	[DllImport(" msvcrt.dll", ExactSpelling = false, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static void* _getFiberPtrId();

	[DllImport(" msvcrt.dll", ExactSpelling = false, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _cexit();

	[DllImport(" msvcrt.dll", ExactSpelling = false, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void Sleep(uint p0);

	[DllImport(" msvcrt.dll", ExactSpelling = false, SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void abort();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe extern static void __security_init_cookie();

	/// <summary>
	/// Placement form: it allocates nothing and hands back _Where, so the caller owns that storage.
	/// </summary>
	internal unsafe static void* @new(ulong __unnamed000, void* _Where, __clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void* @new(ulong _Size, void* _Where)
	{
		return _Where;
	}

	/// <summary>
	/// Constant false, and ajx below does the same.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ajw()
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ajx()
	{
		return false;
	}

	/// <summary>
	/// Ignores the memory order argument and does nothing.
	/// </summary>
	internal static void ajy(std.memory_order _Order)
	{
	}

	/// <summary>
	/// Hands the exception_ptr storage to the runtime's destroy routine. The object must not be
	/// used afterwards.
	/// </summary>
	internal unsafe static void akj(exception_ptr* this_)
	{
		__ExceptionPtrDestroy((void*)this_);
	}

	[SpecialName]
	internal unsafe static ev* aks(ev* @this, ev* __unnamed000)
	{
		return (ev*)@this;
	}

	/// <summary>
	/// Forwards to the native allocator without azd's size-zero and 4096-byte checks.
	/// </summary>
	internal unsafe static void* aku(ulong _Bytes)
	{
		return @new(_Bytes);
	}

	internal unsafe static void akw(_Container_base0* this_)
	{
	}

	internal unsafe static void akx(_Container_base0* this_, _Container_base0* _Right)
	{
	}

	internal unsafe static void aky(_Container_base0* this_, _Fake_allocator* __unnamed000)
	{
	}

	internal unsafe static _Iterator_base12* ala(_Iterator_base12* @this, _Iterator_base12* _Right)
	{
		*(long*)@this = *(long*)_Right;
		return @this;
	}

	internal unsafe static _Fake_proxy_ptr_impl* alb(_Fake_proxy_ptr_impl* this_, _Fake_allocator* __unnamed000, _Container_base0* __unnamed001)
	{
		return this_;
	}

	internal unsafe static void alc(_Fake_proxy_ptr_impl* this_)
	{
	}

	/// <summary>
	/// Constructor of a locker: it calls bbw(true), and the matching alq calls bbw(false). Each
	/// construction must be paired with exactly one alq.
	/// </summary>
	internal unsafe static adkhelper_c.locker* alp(adkhelper_c.locker* this_)
	{
		bbw(true);
		return this_;
	}

	internal unsafe static void alq(adkhelper_c.locker* this_)
	{
		bbw(false);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool als(adkhelper_c* this_)
	{
		return ajt;
	}

	internal unsafe static string amb(ew* str)
	{
		return Marshal.PtrToStringUTF8((IntPtr)(void*)avz((hi*)str));
	}

	internal unsafe static string amc(ex* str)
	{
		return Marshal.PtrToStringUni((IntPtr)(void*)avx((hg*)str));
	}

	internal static double ame(DateTime d)
	{
		double d2 = Math.Truncate(d.ToOADate());
		DateTime dateTime = DateTime.FromOADate(d2);
		TimeSpan timeSpan = d - dateTime;
		return (double)(timeSpan.Ticks / 10) / 8.64E+10 + d2;
	}

	internal static DateTime ami(int lDate)
	{
		DateTime dateTime = DateTime.FromOADate((double)lDate - 2415018.5);
		return dateTime.Date;
	}

	internal static int amj(DateTime date)
	{
		return (int)round(date.ToOADate() + 2415018.5);
	}

	internal static int amk(DateTime date)
	{
		DateTime d = new DateTime(1970, 1, 1);
		TimeSpan timeSpan = date - d;
		return (int)timeSpan.TotalSeconds;
	}

	internal unsafe static void amn(_Error* pError)
	{
		if (pError != null && i.GlobalData.warnDelegate != null)
		{
			try
			{
				AdkNetWrapper.Api.ADKERROR adkError = amf(pError);
				i.GlobalData.warnDelegate(ref adkError);
			}
			catch (Exception)
			{
			}
		}
	}

	internal unsafe static AdkNetWrapper.af.__l2.cg* ana(AdkNetWrapper.af.__l2.cg* this_, int* __iFieldId)
	{
		*(int**)this_ = __iFieldId;
		return this_;
	}

	internal unsafe static AdkNetWrapper.af.__l5.ch* anc(AdkNetWrapper.af.__l5.ch* this_, int* __iFieldCnt)
	{
		*(int**)this_ = __iFieldCnt;
		return this_;
	}

	internal unsafe static AdkNetWrapper.az.__l2.da* apd(AdkNetWrapper.az.__l2.da* this_, ADK_SORT_ORDER* __order)
	{
		*(int*)this_ = *(int*)__order;
		return this_;
	}

	internal unsafe static AdkNetWrapper.v.__l2.db* apf(AdkNetWrapper.v.__l2.db* this_, bool* __r)
	{
		*(bool**)this_ = __r;
		return this_;
	}

	internal unsafe static AdkNetWrapper.ap.__l2.dc* aph(AdkNetWrapper.ap.__l2.dc* this_, bool* __r)
	{
		*(bool**)this_ = __r;
		return this_;
	}

	internal unsafe static AdkNetWrapper.ar.__l2.dd* apj(AdkNetWrapper.ar.__l2.dd* this_, bool* __r)
	{
		*(bool**)this_ = __r;
		return this_;
	}

	internal unsafe static AdkNetWrapper.an.__l2.de* apl(AdkNetWrapper.an.__l2.de* this_, bool* __r)
	{
		*(bool**)this_ = __r;
		return this_;
	}

	internal unsafe static AdkNetWrapper.s.__l2.df* apn(AdkNetWrapper.s.__l2.df* this_, bool* __r)
	{
		*(bool**)this_ = __r;
		return this_;
	}

	internal unsafe static AdkNetWrapper.q.__l2.dg* apt(AdkNetWrapper.q.__l2.dg* this_, int* __iIx)
	{
		*(int*)this_ = *__iIx;
		return this_;
	}

	internal unsafe static AdkNetWrapper.aj.__l2.dp* aqu(AdkNetWrapper.aj.__l2.dp* this_, int* __fieldId)
	{
		*(int**)this_ = __fieldId;
		return this_;
	}

	internal unsafe static AdkNetWrapper.aa.__l2.dq* arc(AdkNetWrapper.aa.__l2.dq* this_, int* __field)
	{
		*(int**)this_ = __field;
		return this_;
	}

	internal unsafe static AdkNetWrapper.ac.__l2.dr* are(AdkNetWrapper.ac.__l2.dr* this_, int* __field)
	{
		*(int**)this_ = __field;
		return this_;
	}

	internal unsafe static AdkNetWrapper.ah.__l2.ds* arg(AdkNetWrapper.ah.__l2.ds* this_, int* __field)
	{
		*(int**)this_ = __field;
		return this_;
	}

	internal unsafe static AdkNetWrapper.ag.__l2.dt* ari(AdkNetWrapper.ag.__l2.dt* this_, int* __id)
	{
		*(int**)this_ = __id;
		return this_;
	}

	internal unsafe static AdkNetWrapper.n.__l2.du* ark(AdkNetWrapper.n.__l2.du* this_, bool* __bRow)
	{
		*(byte*)this_ = *(byte*)__bRow;
		return this_;
	}

	internal unsafe static AdkNetWrapper.bd.__l2.dv* arm(AdkNetWrapper.bd.__l2.dv* this_, bool* __bRow)
	{
		*(byte*)this_ = *(byte*)__bRow;
		return this_;
	}

	internal unsafe static ulong* ase(ulong* _Left, ulong* _Right)
	{
		ulong* result;
		if ((ulong)(*(long*)_Right) >= (ulong)(*(long*)_Left))
		{
			result = _Left;
		}
		else
		{
			result = _Right;
		}
		return result;
	}

	internal unsafe static _AdkData** asf(_AdkData** _Arg)
	{
		return _Arg;
	}

	internal unsafe static int* asi(int* _Arg)
	{
		return _Arg;
	}

	internal unsafe static int** asj(int** _Arg)
	{
		return _Arg;
	}

	internal unsafe static double** asn(double** _Arg)
	{
		return _Arg;
	}

	internal unsafe static int** asr(int** _Arg)
	{
		return _Arg;
	}

	internal unsafe static int* asx(int* _Arg)
	{
		return _Arg;
	}

	internal unsafe static double* asz(double* _Arg)
	{
		return _Arg;
	}

	internal unsafe static int* atb(int* _Arg)
	{
		return _Arg;
	}

	internal unsafe static ADK_FIELD_TYPE** atg(ADK_FIELD_TYPE** _Arg)
	{
		return _Arg;
	}

	internal unsafe static ADK_SORT_ORDER* atl(ADK_SORT_ORDER* _Arg)
	{
		return _Arg;
	}

	internal unsafe static sbyte*** ats(sbyte*** _Arg)
	{
		return _Arg;
	}

	internal unsafe static int* att(int* _Arg)
	{
		return _Arg;
	}

	internal unsafe static sbyte** auc(sbyte** _Arg)
	{
		return _Arg;
	}

	internal unsafe static ADK_SIE_TYPE* aud(ADK_SIE_TYPE* _Arg)
	{
		return _Arg;
	}

	internal unsafe static sbyte* aue(sbyte* _Arg)
	{
		return _Arg;
	}

	internal unsafe static sbyte** aun(sbyte** _Arg)
	{
		return _Arg;
	}

	internal unsafe static _Error** aur(_Error** _Arg)
	{
		return _Arg;
	}

	internal unsafe static ADK_ERROR_TEXT_TYPE* aus(ADK_ERROR_TEXT_TYPE* _Arg)
	{
		return _Arg;
	}

	internal unsafe static _GUID** aut(_GUID** _Arg)
	{
		return _Arg;
	}

	internal unsafe static ADK_ENV_OPTION* auu(ADK_ENV_OPTION* _Arg)
	{
		return _Arg;
	}

	internal unsafe static sbyte* auv(gv* this_)
	{
		return *(sbyte**)this_;
	}

	internal unsafe static void auw(gv* this_)
	{
		sbyte* ptr = *(sbyte**)this_;
		if (ptr != null)
		{
			bce((void*)ptr);
		}
	}

	internal unsafe static char* aux(ex* this_)
	{
		return avx((hg*)this_);
	}

	internal unsafe static void auz(hf* this_)
	{
	}

	internal unsafe static void ava(hg* this_)
	{
	}

	internal unsafe static sbyte* avc(ew* this_)
	{
		return avz((hi*)this_);
	}

	internal unsafe static void avg(hh* this_)
	{
	}

	internal unsafe static void avh(hi* this_)
	{
	}

	internal unsafe static int* avj(hr* _Source)
	{
		return (int*)_Source;
	}

	internal unsafe static void avk(hs* this_, sbyte* _Ptr)
	{
		bce((void*)_Ptr);
	}

	internal unsafe static hq* avl(hq* _Arg)
	{
		return _Arg;
	}

	internal static ulong avo(ulong _Len)
	{
		return _Len;
	}

	internal unsafe static hp* avq(hp* _Arg)
	{
		return _Arg;
	}

	internal unsafe static hs* avv(hu* this_)
	{
		return (hs*)this_;
	}

	internal unsafe static void avw(hg._Bxty* this_)
	{
	}

	internal unsafe static void avy(hi._Bxty* this_)
	{
	}

	internal unsafe static hp* awa(hp* this_, hp* __unnamed000)
	{
		return this_;
	}

	internal unsafe static hq* awb(ex* this_)
	{
		return (hq*)this_;
	}

	internal unsafe static hp* awe(ew* this_)
	{
		return (hp*)this_;
	}

	internal unsafe static hp* bnc(ew* this_)
	{
		return (hp*)this_;
	}

	internal unsafe static hq* awl(hq* this_)
	{
		return this_;
	}

	internal unsafe static hp* awm(hp* this_)
	{
		return this_;
	}

	[SpecialName]
	internal unsafe static hq* awl(hq* this_, hq* __unnamed000)
	{
		return this_;
	}

	[SpecialName]
	internal unsafe static hp* awm(hp* this_, hp* __unnamed000)
	{
		return this_;
	}

	internal unsafe static hq* awn(hq* _Arg)
	{
		return _Arg;
	}

	internal unsafe static char* awo(hq* _Al, ulong* _Capacity)
	{
		ulong num;
		*(long*)_Capacity = *(long*)_Capacity + 1;
		if ((num = (ulong)(*(long*)_Capacity)) > 9223372036854775807uL)
		{
			akt();
		}
		char* result = (char*)azd(num * 2);
		*(long*)_Capacity = *(long*)_Capacity + -1;
		return result;
	}

	internal unsafe static void awp(char** _Obj, char** _Ty_ptr)
	{
		*(long*)_Obj = *(long*)_Ty_ptr;
	}

	internal unsafe static char* awq(char* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static hp* awr(hp* _Arg)
	{
		return _Arg;
	}

	internal unsafe static sbyte* aws(hp* _Al, ulong* _Capacity)
	{
		*(long*)_Capacity = *(long*)_Capacity + 1;
		void* result = azd((ulong)(*(long*)_Capacity));
		*(long*)_Capacity = *(long*)_Capacity + -1;
		return (sbyte*)result;
	}

	internal unsafe static void awt(sbyte** _Obj, sbyte** _Ty_ptr)
	{
		*(long*)_Obj = *(long*)_Ty_ptr;
	}

	internal unsafe static sbyte* awu(sbyte* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static hg* awv(hg* _Val)
	{
		return _Val;
	}

	internal unsafe static void aww(char** _Obj, char** _Ty_ptr)
	{
		*(long*)_Obj = *(long*)_Ty_ptr;
	}

	internal unsafe static hi* awy(hi* _Val)
	{
		return _Val;
	}

	internal unsafe static void awz(sbyte** _Obj, sbyte** _Ty_ptr)
	{
		*(long*)_Obj = *(long*)_Ty_ptr;
	}

	internal unsafe static hq* axa(hf* this_)
	{
		return (hq*)this_;
	}

	internal unsafe static void axb(hg._Bxty* this_)
	{
	}

	internal unsafe static void axc(hg* this_)
	{
	}

	internal unsafe static hq* axf(hq* this_, hq* __unnamed000)
	{
		return this_;
	}

	internal unsafe static hp* axg(hh* this_)
	{
		return (hp*)this_;
	}

	internal unsafe static hp* bne(hh* this_)
	{
		return (hp*)this_;
	}

	internal unsafe static void axh(hi._Bxty* this_)
	{
	}

	internal unsafe static void axi(hi* this_)
	{
	}

	internal unsafe static ulong* axl(ulong* _Left, ulong* _Right)
	{
		ulong* result;
		if ((ulong)(*(long*)_Left) >= (ulong)(*(long*)_Right))
		{
			result = _Left;
		}
		else
		{
			result = _Right;
		}
		return result;
	}

	internal unsafe static hq* bnb(ex* this_)
	{
		return (hq*)this_;
	}

	internal unsafe static void axm(ex* this_, ex* _Right)
	{
	}

	internal unsafe static ulong axo(ex* this_)
	{
		return 9223372036854775806uL;
	}

	internal unsafe static void axp(hq* _Al, char* _Old_ptr, ulong _Capacity)
	{
		aza(_Old_ptr, (_Capacity + 1) * 2);
	}

	internal unsafe static void axq(ew* this_, ew* _Right)
	{
	}

	internal unsafe static ulong axs(ew* this_)
	{
		return long.MaxValue;
	}

	internal unsafe static void axu(hp* _Al, sbyte* _Old_ptr, ulong _Capacity)
	{
		aza(_Old_ptr, _Capacity + 1);
	}

	internal unsafe static sbyte* axv(sbyte* _First1, sbyte* _First2, ulong _Count)
	{
		memmove(_First1, _First2, _Count);
		return _First1;
	}

	internal unsafe static void axx(sbyte* _Left, sbyte* _Right)
	{
		*_Left = *_Right;
	}

	internal unsafe static void axz(char* _Left, char* _Right)
	{
		*(ushort*)_Left = *(ushort*)_Right;
	}

	internal unsafe static char* aya(hq* _Al, ulong* _Count)
	{
		ulong num = (ulong)(*(long*)_Count);
		if (num > 9223372036854775807uL)
		{
			akt();
		}
		return (char*)azd(num * 2);
	}

	internal unsafe static char** ayc(char** _Val)
	{
		return _Val;
	}

	internal unsafe static char** ayd(char** _Arg)
	{
		return _Arg;
	}

	internal unsafe static char** aye(char** _Location, char** _Expected)
	{
		*(long*)_Location = *(long*)_Expected;
		return _Location;
	}

	internal unsafe static sbyte* ayf(hp* _Al, ulong* _Count)
	{
		return (sbyte*)azd((ulong)(*(long*)_Count));
	}

	internal unsafe static sbyte** ayh(sbyte** _Val)
	{
		return _Val;
	}

	internal unsafe static sbyte** ayi(sbyte** _Arg)
	{
		return _Arg;
	}

	internal unsafe static sbyte** ayj(sbyte** _Location, sbyte** _Expected)
	{
		*(long*)_Location = *(long*)_Expected;
		return _Location;
	}

	internal unsafe static char** ayk(char** _Arg)
	{
		return _Arg;
	}

	internal unsafe static char** ayl(char** _Location, char** _Expected)
	{
		*(long*)_Location = *(long*)_Expected;
		return _Location;
	}

	internal unsafe static sbyte** aym(sbyte** _Arg)
	{
		return _Arg;
	}

	internal unsafe static sbyte** ayn(sbyte** _Location, sbyte** _Expected)
	{
		*(long*)_Location = *(long*)_Expected;
		return _Location;
	}

	internal unsafe static void ayo(char** _Obj)
	{
	}

	internal unsafe static void ayp(sbyte** _Obj)
	{
	}

	internal static long ayq()
	{
		return long.MaxValue;
	}

	internal unsafe static hq* bnd(hf* this_)
	{
		return (hq*)this_;
	}

	internal unsafe static ulong ayt(hq* __unnamed000)
	{
		return long.MaxValue;
	}

	internal unsafe static ulong ayv(hp* __unnamed000)
	{
		return ulong.MaxValue;
	}

	internal unsafe static void ayw(sbyte* _Left, sbyte* _Right)
	{
		*_Left = *_Right;
	}

	internal unsafe static void ayx(char* _Left, char* _Right)
	{
		*(ushort*)_Left = *(ushort*)_Right;
	}

	internal unsafe static void ayy(hq* this_, char* _Ptr, ulong _Count)
	{
		aza(_Ptr, _Count * 2);
	}

	internal unsafe static void ayz(hp* this_, sbyte* _Ptr, ulong _Count)
	{
		aza(_Ptr, _Count);
	}

	internal unsafe static char* azb(hq* this_, ulong _Count)
	{
		if (_Count > 9223372036854775807uL)
		{
			akt();
		}
		return (char*)azd(_Count * 2);
	}

	internal unsafe static sbyte* azc(hp* this_, ulong _Count)
	{
		return (sbyte*)azd(_Count);
	}

	internal unsafe static void* azd(ulong _Bytes)
	{
		if (_Bytes == 0L)
		{
			return null;
		}
		if (_Bytes >= 4096)
		{
			return azg(_Bytes);
		}
		return @new(_Bytes);
	}

	internal static ulong aze(ulong _Count)
	{
		if (_Count > 9223372036854775807uL)
		{
			akt();
		}
		return _Count * 2;
	}

	internal static ulong azf(ulong _Count)
	{
		return _Count;
	}

	internal static void azh(Exception innerException, Exception nestedException)
	{
		throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void azi(string errorMessage)
	{
		throw new ModuleLoadException(errorMessage);
	}

	internal static void azi(string errorMessage, Exception innerException)
	{
		throw new ModuleLoadException(errorMessage, innerException);
	}

	internal static void azj(EventHandler handler)
	{
		ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		uint num;
		if ((num = __scrt_native_dllmain_reason) == 0 || num == 1)
		{
			return false;
		}
		return true;
	}

	[SecuritySafeCritical]
	internal unsafe static int azn(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool azq()
	{
		if (azo() && !agl)
		{
			return true;
		}
		if (azp() && !agr && __scrt_current_native_startup_state == __scrt_native_startup_state.__scrt_native_startup_not_initialized)
		{
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool azr()
	{
		return agj;
	}

	internal static void azt()
	{
		agn = 0;
	}

	internal static void azu()
	{
		age = 0;
	}

	internal static void azv()
	{
		agp = false;
	}

	internal static void azw()
	{
		agq = (Progress)0;
	}

	internal static void azx()
	{
		agg = (Progress)0;
	}

	internal static void azy()
	{
		ags = (Progress)0;
	}

	internal static void azz()
	{
		agi = (Progress)0;
	}

	[SecuritySafeCritical]
	internal unsafe static void bab(LanguageSupport* languageSupport)
	{
		// The message is set before azs runs, so if azs throws, bao's handler reports this step's
		// text.
		baq((km*)languageSupport, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		azs();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void baf(LanguageSupport* languageSupport)
	{
		// Sets this step's failure message first, then registers bak to run on unload.
		baq((km*)languageSupport, "The C++ module failed to load during registration for the unload events.\n");
		azj(bak);
	}

	[SecurityCritical]
	internal static void bah()
	{
		_app_exit_callback();
	}

	[SecurityCritical]
	internal unsafe static int bai(void* cookie)
	{
		_exit_callback();
		agl = false;
		if (ago)
		{
			_cexit();
			__scrt_current_native_startup_state = __scrt_native_startup_state.__scrt_native_startup_not_initialized;
			ago = false;
		}
		agr = false;
		return 0;
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	[SecurityCritical]
	internal static void bak(object sender, EventArgs e)
	{
		// Both conditions are needed: agn must be nonzero, and the exchange lets only the first
		// event through even if several unload events fire.
		if (agn != 0 && Interlocked.Exchange(ref age, 1) == 0)
		{
			// The decrement happens before bah so the last-user check reflects this caller's
			// release. Example: agm 2 becomes 1, so bah runs but baj does not, while 1 becomes 0
			// and baj also runs.
			bool lastUser = Interlocked.Decrement(ref agm) == 0;
			bah();
			if (lastUser)
			{
				baj();
			}
		}
	}

	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal unsafe static void bal(LanguageSupport* languageSupport, Exception innerException)
	{
		try
		{
			// Undoes bao's user count after a failed load, with the same last-user rule as bak.
			bool lastUser = Interlocked.Decrement(ref agm) == 0;
			bah();
			if (lastUser)
			{
				baj();
			}
		}
		catch (Exception innerException2)
		{
			// A second failure during cleanup is reported together with the original one instead
			// of hiding it.
			azh(innerException, innerException2);
		}
	}

	[SecurityCritical]
	internal unsafe static LanguageSupport* bam(LanguageSupport* languageSupport)
	{
		// Allocates the GCHandle that holds the failure message. It must be paired with ban, which
		// frees it.
		bas((km*)languageSupport);
		return languageSupport;
	}

	[SecurityCritical]
	internal unsafe static void ban(LanguageSupport* languageSupport)
	{
		bar((km*)languageSupport);
	}

	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal unsafe static void bao(LanguageSupport* languageSupport)
	{
		// flag records whether agm was incremented, so the catch only undoes a count that actually
		// happened.
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			baq((km*)languageSupport, "The C++ module failed to load.\n");
			// The increment and the flag update sit in a finally block of a constrained region, so
			// the two cannot be separated by an asynchronous interruption.
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref agm);
				flag = true;
			}
			// bag can overwrite the stored message at each step, so a failure is reported with the
			// text of the last step that set one.
			bag(languageSupport);
		}
		catch (Exception innerException)
		{
			if (flag)
			{
				bal(languageSupport, innerException);
			}
			// Rethrows as ModuleLoadException, using the message currently stored in the handle.
			azi(bap((km*)languageSupport), innerException);
		}
	}

	[SecuritySafeCritical]
	internal unsafe static string bap(km* languageSupport)
	{
		// The first 8 bytes of the structure hold a GCHandle's IntPtr, and its target is read back
		// as the message string.
		IntPtr value = new IntPtr(*(long*)languageSupport);
		GCHandle gCHandle = (GCHandle)value;
		return (string)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static km* baq(km* languageSupport, string message)
	{
		// Replaces the handle's target, so only the most recent message is kept.
		IntPtr value = new IntPtr(*(long*)languageSupport);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Target = message;
		return languageSupport;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void bar(km* languageSupport)
	{
		// Frees the handle and zeroes the slot, so later code sees no handle rather than a freed
		// one.
		IntPtr value = new IntPtr(*(long*)languageSupport);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(long*)languageSupport = 0L;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static km* bas(km* languageSupport)
	{
		// Allocates a normal handle with a null target. baq fills it in later.
		IntPtr handle = (IntPtr)GCHandle.Alloc(null);
		*(long*)languageSupport = (long)handle;
		return languageSupport;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static ValueType bat()
	{
		// Rebuilds the GCHandle from ain and boxes it, or returns null when no handle is stored.
		if (ain != null)
		{
			IntPtr value = new IntPtr(ain);
			return (ValueType)GCHandle.FromIntPtr(value);
		}
		return null;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void bau(object value)
	{
		// Clears ain before handing the value to bav.
		ain = null;
		bav(value);
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bay()
	{
		// The lock object exists exactly when baw returns non-null.
		if (baw() != null)
		{
			return true;
		}
		return false;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void baz()
	{
		// On the first use a new lock object is installed and the count restarts at 0. Example:
		// first call gives aio = 1, and a nested call gives 2.
		if (!bay())
		{
			bau(new object());
			aio = 0;
		}
		aio++;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void bba()
	{
		// The matching release: when the count falls back to 0, bax runs.
		aio--;
		if (aio == 0)
		{
			bax();
		}
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void bbb()
	{
		// Monitor.Enter on the shared lock object. It must be balanced by bbc on the same thread.
		Monitor.Enter(baw());
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void bbc()
	{
		Monitor.Exit(baw());
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bbd()
	{
		// Enters the lock only if the lock object exists and reports whether it did. A caller
		// should call bbe only when this returned true.
		bool result = false;
		if (bay())
		{
			bbb();
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bbe()
	{
		bool result = false;
		if (bay())
		{
			bbc();
			result = true;
		}
		return result;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool bbf()
	{
		// Counts a new user, creating the lock object if needed, and reports whether it now
		// exists.
		baz();
		return bay();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void bbg()
	{
		bba();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_m()
	{
		bool flag = true;
		int result = 0;
		// Only when bbf succeeds: 256 bytes hold 32 eight-byte entries. The start pointer is
		// stored encoded, and end equal to start means the list is empty. Returns 1 only in that
		// case.
		if (bbf() == flag)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			ail = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			aip = ail;
			aim = 32uL;
			result = 1;
		}
		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_app_domain()
	{
		bool flag = true;
		// Same setup as _initatexit_m for the app-domain exit list, but it returns 1 even when bbf
		// fails.
		if (bbf() == flag)
		{
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32uL;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle bbh()
	{
		// Handle of the module that defines ThisModule, which bbi uses to resolve tokens.
		return typeof(ThisModule).Module.ModuleHandle;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> bbi(delegate*<void*> methodToken)
	{
		// Treats the pointer's value as a 32-bit metadata method token, resolves it in this module
		// and returns the callable function pointer. The (int) cast keeps only the low 32 bits.
		IntPtr functionPointer = bbh().ResolveMethodHandle((int)(nint)methodToken).GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
