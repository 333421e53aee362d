/*
 * Links native memory to managed code for a DXF reading and writing layer. Module start and unload
 * share initializationCount: Initialize raises it and then runs aax, while Cleanup and
 * DomainUnload lower it and call aba when it returns to zero. String and storage slots keep a
 * GCHandle value in the first 4 bytes of a native structure, so a slot must be constructed, then
 * assigned, before it is read, and destructed only after its last reader. Creation callbacks read
 * the storage slot 72 bytes into Test_CreationClass and forward each parsed item to the DXFStorage
 * held there, while the Adapter callbacks discard theirs. The remaining methods fill or read DXF
 * data structures at fixed byte offsets and turn native strings into numbers.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using DXF.Net;
using CrtImplementationDetails;

internal partial class Module1
{
	/// <summary>
	/// Guard for DomainUnload: the first call that swaps it from 0 to 1 with Interlocked.Exchange
	/// does the teardown, and every later call sees 1 and returns. ResetUninitializing puts it back
	/// to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int uninitializing;

	/// <summary>
	/// One of four Progress.State stage markers kept beside the init flags. ResetFirstStage returns
	/// it to Progress.State.Unknown.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State firstStage;

	/// <summary>
	/// ResetStartupFlag sets this back to false.
	/// </summary>
	[FixedAddressValueType]
	internal static bool startupFlag;

	/// <summary>
	/// Second of the four stage markers. ResetSecondStage returns it to Progress.State.Unknown.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State secondStage;

	/// <summary>
	/// DomainUnload does nothing at all while this is 0, so the unload path depends on it being set
	/// before an unload event arrives. ResetNativeInitialized writes 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int nativeInitialized;

	/// <summary>
	/// Third stage marker. ResetThirdStage returns it to Progress.State.Unknown.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State thirdStage;

	/// <summary>
	/// Fourth stage marker. ResetFourthStage returns it to Progress.State.Unknown.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress.State fourthStage;

	/// <summary>
	/// Capacity of the app-domain exit list. _initatexit_app_domain sets it to 32 for a 128-byte
	/// block, which is 4 bytes per entry.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	/// <summary>
	/// A HandleRoot slot of the kind that ConstructHandleRoot fills and GetHandleRootValue reads.
	/// </summary>
	[FixedAddressValueType]
	internal static HandleRoot rootHandle;

	/// <summary>
	/// Start of the app-domain exit list, allocated with Marshal.AllocHGlobal by
	/// _initatexit_app_domain.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// Set equal to the start when the list is created, so a fresh list holds no entries until
	/// something advances it.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// The declarations from here on have no managed body. MethodImplOptions.Unmanaged marks them
	/// as native entry points, and those that also carry DllImport are bound by name to libc or
	/// libm.so.6.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig |
		MethodImplOptions.Unmanaged)]
	public unsafe static extern void* _getFiberPtrId();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void _amsg_exit(int p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.PreserveSig |
		MethodImplOptions.Unmanaged)]
	public static extern void __security_init_cookie();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void Sleep(uint p0);

	/// <summary>
	/// Initialize passes this overload the message held in its StringRoot together with the caught
	/// exception, or null when the thrown object was not a System.Exception.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void ThrowModuleLoadException(string p0, Exception p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void ThrowModuleLoadException(string p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void aom();

	/// <summary>
	/// Cleanup calls this with the exception that started the failure and the one raised while
	/// undoing it, so both reach the same report.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void ThrowNestedModuleLoadException(Exception p0, Exception p1);

	/// <summary>
	/// InitializeUninitializer passes DomainUnload here.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void RegisterUnloadHandler(EventHandler p0);

	/// <summary>
	/// UninitializeDefaultDomain calls this only while ha is set, and clears ha straight after.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void _cexit();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void terminate();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint aoq(sbyte* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool aor(int* p0, int* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int aos();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool aot(std.ios_base* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int aou(std.ios_base* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int aov(std.ios_base* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int aov(std.ios_base* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.basic_string* aow(std.basic_string* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern std.basic_string* aow(std.basic_string* p0, std.basic_string* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern std.basic_string* aow(std.basic_string* p0, sbyte* p1);

	/// <summary>
	/// Used by the Destruct*Data methods to destroy the one string each of those structures holds.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void DestructString(std.basic_string* p0);

	/// <summary>
	/// AttributesSetLayer and AttributesSetLineType copy their argument into DL_Attributes through
	/// this call.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern std.basic_string* AssignString(std.basic_string* p0, std.basic_string* p1);

	/// <summary>
	/// LogicErrorWhat and RuntimeErrorWhat use this to turn the embedded message string into a C
	/// string pointer.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern sbyte* StringCStr(std.basic_string* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void apa(std.basic_ios* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.basic_streambuf* apb(std.basic_ios* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern std.basic_ostream* apc(std.basic_ostream* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern std.ci* apd(std.ci* p0, std.ci* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int ape(std.basic_streambuf* p0, sbyte p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void apf(std.basic_streambuf* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern std.ck* apg(std.ck* p0, std.ck* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void aph(std.basic_streambuf* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern std.basic_ostream* api(std.basic_ios* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void apj(std.basic_ostream* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int apk(std.basic_streambuf* p0, sbyte* p1, int p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern sbyte apl(std.basic_ios* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int _purecall();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern sbyte* apm(std.exception* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern bool apn();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern int __CxxQueryExceptionSize();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int __CxxDetectRethrow(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.exception* apo(std.exception* p0, std.exception* p1);

	[DllImport("libc", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void free(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("libc", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, SetLastError = true)]
	public unsafe static extern void* malloc(uint p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("libc", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, EntryPoint = "malloc", SetLastError = true)]
	public unsafe static extern void* @new(uint p0);

	/// <summary>
	/// EntryPoint maps this to free. DestructExtrusion, DeleteExtrusion and DeleteDxf release
	/// memory through it.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("libc", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, EntryPoint = "free", SetLastError = true)]
	public unsafe static extern void delete(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void apr(std.exception* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool aps(std.ios_base* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void apt(std.basic_ofstream* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern std._String_iterator* apu(std.basic_string* p0, std._String_iterator* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern std._String_iterator* apv(std.basic_string* p0, std._String_iterator* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern uint apw(std.basic_string* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool apx(std.basic_string* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.basic_ostream* apy(std.basic_ostream* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern std.ay* apz(std.ay* p0, sbyte* p1, int p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern std.basic_ofstream* aqa(std.basic_ofstream* p0, sbyte* p1, int p2, int p3, int p4);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern sbyte* aqb(std.basic_string* p0);

	[DllImport("libc", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern int tolower(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool aqc(std.basic_string* p0, sbyte* p1);

	[DllImport("libc", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int strncmp(sbyte* p0, sbyte* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("libc", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* strncpy(sbyte* p0, sbyte* p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("libc", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern sbyte* fgets(sbyte* p0, int p1, _iobuf* p2);

	[DllImport("libc", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int feof(_iobuf* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("libc", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern int fclose(_iobuf* p0);

	[DllImport("libc", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern _iobuf* fopen(sbyte* p0, sbyte* p1);

	/// <summary>
	/// fabs and atan are taken from libm.so.6 by its file name, while the other imported C
	/// functions name libc.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("libm.so.6", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double fabs(double p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("libm.so.6", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public static extern double atan(double p0);

	/// <summary>
	/// ToInt and StringToInt use atoi, which reads leading digits and stops at the first byte that
	/// cannot continue a number.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("libc", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, SetLastError = true)]
	public unsafe static extern int atoi(sbyte* p0);

	/// <summary>
	/// ToReal calls this either on the caller's text or on a copy in which commas have become
	/// points.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("libc", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, SetLastError = true)]
	public unsafe static extern double atof(sbyte* p0);

	/// <summary>
	/// Bound to strcasecmp through EntryPoint, so the _stricmp name gives a case-insensitive
	/// comparison.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("libc", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, EntryPoint = "strcasecmp", SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern int _stricmp(sbyte* p0, sbyte* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void _invalid_parameter_noinfo();

	/// <summary>
	/// ToReal uses strchr only to learn whether a comma is present at all; the returned position is
	/// not used further.
	/// </summary>
	[DllImport("libc", CallingConvention = CallingConvention.Cdecl, ExactSpelling = false, SetLastError = true)]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern sbyte* strchr(sbyte* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	public unsafe static extern bool aqd(std.ios_base* p0);

	/// <summary>
	/// CloseWriter calls this with the stream held 24 bytes into a DL_WriterA.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void CloseFileStream(std.basic_ofstream* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern std.basic_ostream* aqf(std.basic_ostream* p0, std.basic_string* p1);

	/// <summary>
	/// Treats uint.MaxValue in __native_dllmain_reason as the value for no recorded reason, so any
	/// other value gives true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInDllMain()
	{
		return __native_dllmain_reason != uint.MaxValue;
	}

	/// <summary>
	/// True only when the recorded reason is 1, the same value IsSafeForManagedCode refuses.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInProcessAttach()
	{
		return __native_dllmain_reason == 1;
	}

	/// <summary>
	/// True only when the recorded reason is 0, the other value IsSafeForManagedCode refuses.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInProcessDetach()
	{
		return __native_dllmain_reason == 0;
	}

	/// <summary>
	/// Same uint.MaxValue rule as IsInDllMain, applied to __native_vcclrit_reason.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInVcclrit()
	{
		return __native_vcclrit_reason != uint.MaxValue;
	}

	/// <summary>
	/// Checks in order. No DllMain reason recorded gives true; a value in __native_vcclrit_reason
	/// also gives true; otherwise reasons 1 and 0 give false and any other reason gives true.
	/// Example: dllmain reason 1 with vcclrit at uint.MaxValue gives false, while dllmain reason 2
	/// gives true.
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
		return __native_dllmain_reason != 1 && __native_dllmain_reason != 0;
	}

	/// <summary>
	/// Returns 0 whatever cookie holds. GC.KeepAlive only keeps a freshly boxed int alive, so the
	/// call leaves no state behind.
	/// </summary>
	internal unsafe static int DoNothing(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// True in either of two cases: aaf() holds and gp is false, or aag() holds, gr is false and
	/// __native_startup_state is still __uninitialized. Because of the || the second case is
	/// evaluated only when the first is false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsInitialization()
	{
		return (aaf() && !gp) || (aag() && !gr && __native_startup_state == __enative_startup_state.__uninitialized);
	}

	/// <summary>
	/// Reports gq as it stands, with no other check.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsUninitialization()
	{
		return gq;
	}

	/// <summary>
	/// Each Reset method writes one field back to its starting value: 0, false or
	/// Progress.State.Unknown. They take no lock and check nothing first.
	/// </summary>
	internal static void ResetNativeInitialized()
	{
		nativeInitialized = 0;
	}

	internal static void ResetUninitializing()
	{
		uninitializing = 0;
	}

	internal static void ResetStartupFlag()
	{
		startupFlag = false;
	}

	internal static void ResetThirdStage()
	{
		thirdStage = Progress.State.Unknown;
	}

	internal static void ResetSecondStage()
	{
		secondStage = Progress.State.Unknown;
	}

	internal static void ResetFourthStage()
	{
		fourthStage = Progress.State.Unknown;
	}

	internal static void ResetFirstStage()
	{
		firstStage = Progress.State.Unknown;
	}

	/// <summary>
	/// The message goes into self's string slot before aaj runs, so if aaj throws, a catch that
	/// reads GetStringRoot, as Initialize's does, reports this stage. self must already hold a
	/// handle from ConstructStringRoot.
	/// </summary>
	internal unsafe static void InitializeDefaultAppDomain(LanguageSupport* self)
	{
		AssignStringRoot((StringRoot*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		aaj();
	}

	/// <summary>
	/// Records its own failure message first, so a failure during registration is reported as such;
	/// DomainUnload becomes the handler for unload events.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void InitializeUninitializer(LanguageSupport* self)
	{
		AssignStringRoot((StringRoot*)self, "The C++ module failed to load during registration for the unload events.\n");
		RegisterUnloadHandler(DomainUnload);
	}

	/// <summary>
	/// Only runs _app_exit_callback. Cleanup reaches the app-domain exit callbacks through this
	/// method.
	/// </summary>
	internal static void UninitializeAppDomain()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs _exit_callback and clears gp. While ha is set it also runs _cexit, returns
	/// __native_startup_state to __uninitialized and clears ha, so a second call skips _cexit. gr
	/// is cleared either way, and the result is 0 in every case.
	/// </summary>
	internal unsafe static int UninitializeDefaultDomain(void* cookie)
	{
		_exit_callback();
		gp = false;
		if (ha)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			ha = false;
		}
		gr = false;
		return 0;
	}

	/// <summary>
	/// Teardown for an unload event. It proceeds only when nativeInitialized is nonzero and this
	/// call is the one that swaps uninitializing from 0 to 1. It then lowers the count, runs the
	/// app-domain exit callbacks and calls aba only if the count reached zero: a count of 1 becomes
	/// 0 and aba runs, while a count of 2 becomes 1 and it does not.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void DomainUnload(object source, EventArgs arguments)
	{
		if (nativeInitialized != 0 && Interlocked.Exchange(ref uninitializing, 1) == 0)
		{
			// The result of Decrement is saved before _app_exit_callback runs, so a count changed
			// by another thread during the callbacks does not change whether aba runs here.
			bool reachedZero = Interlocked.Decrement(ref initializationCount) == 0;
			_app_exit_callback();
			if (reachedZero)
			{
				aba();
			}
		}
	}

	/// <summary>
	/// Undoes one Initialize. It decrements the counter, runs the app-domain exit callbacks, and
	/// calls aba only when the count reaches zero. An exception from these steps goes, together
	/// with innerException, to ThrowNestedModuleLoadException instead of being rethrown.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal unsafe static void Cleanup(LanguageSupport* self, Exception innerException)
	{
		try
		{
			bool reachedZero = Interlocked.Decrement(ref initializationCount) == 0;
			// If UninitializeAppDomain throws, aba is skipped even when the count reached zero,
			// and control passes to the catch blocks.
			UninitializeAppDomain();
			if (reachedZero)
			{
				aba();
			}
		}
		catch (Exception ex)
		{
			ThrowNestedModuleLoadException(innerException, ex);
		}
		catch
		{
			// Catches thrown objects that are not System.Exception; they are reported with null as
			// the second argument.
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	/// <summary>
	/// Runs aax under a failure message. Any exception, managed or not, reaches
	/// ThrowModuleLoadException together with that message. Before that, the count is undone, but
	/// only if it was taken.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void Initialize(LanguageSupport* self)
	{
		bool counted = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			AssignStringRoot((StringRoot*)self, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				// The increment sits in the finally block of a constrained region, so a thread
				// abort cannot land between it and counted = true. counted then tells both catch
				// blocks whether Cleanup must undo it.
				Interlocked.Increment(ref initializationCount);
				counted = true;
			}
			// The catch blocks read the message from self's slot at the moment of failure, so any
			// AssignStringRoot on the same self before the failure changes what is reported.
			aax(self);
		}
		catch (Exception innerException)
		{
			if (counted)
			{
				Cleanup(self, innerException);
			}
			// Cleanup runs first, so the count taken above is given back before the load exception
			// is raised with the message from self.
			ThrowModuleLoadException(GetStringRoot((StringRoot*)self), innerException);
		}
		catch
		{
			if (counted)
			{
				Cleanup(self, null);
			}
			ThrowModuleLoadException(GetStringRoot((StringRoot*)self), null);
		}
	}

	/// <summary>
	/// LanguageSupport begins with a StringRoot, so construction amounts to allocating the string
	/// handle at offset 0; DestructLanguageSupport frees it.
	/// </summary>
	internal unsafe static LanguageSupport* ConstructLanguageSupport(LanguageSupport* self)
	{
		ConstructStringRoot((StringRoot*)self);
		return self;
	}

	internal unsafe static void DestructLanguageSupport(LanguageSupport* self)
	{
		DestructStringRoot((StringRoot*)self);
	}

	/// <summary>
	/// Allocates a GCHandle with no target and stores its value in the first 4 bytes of self as an
	/// int. AssignStringRoot, GetStringRoot and DestructStringRoot all rebuild the handle from
	/// those same 4 bytes.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static StringRoot* ConstructStringRoot(StringRoot* self)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)self = (int)intPtr.ToPointer();
		return self;
	}

	/// <summary>
	/// Frees the handle and zeroes the slot. Converting a zero value back into a GCHandle throws
	/// InvalidOperationException, so the other StringRoot methods must not run on self again until
	/// ConstructStringRoot has.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void DestructStringRoot(StringRoot* self)
	{
		IntPtr intPtr = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)intPtr;
		handle.Free();
		*(int*)self = 0;
	}

	/// <summary>
	/// Changes the target of the existing handle instead of allocating a new one, so repeated
	/// assignments reuse one handle; assigning null clears the target.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static StringRoot* AssignStringRoot(StringRoot* self, string target)
	{
		IntPtr intPtr = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)intPtr;
		handle.Target = target;
		return self;
	}

	/// <summary>
	/// Returns null when nothing was assigned, because ConstructStringRoot allocates the handle
	/// with a null target.
	/// </summary>
	internal unsafe static string GetStringRoot(StringRoot* self)
	{
		IntPtr intPtr = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)intPtr;
		return (string)handle.Target;
	}

	/// <summary>
	/// Hands the address of OnAppDomainExit to _atexit_m_appdomain for later invocation.
	/// </summary>
	internal unsafe static void RegisterAppDomainExit()
	{
		_atexit_m_appdomain(&OnAppDomainExit);
	}

	/// <summary>
	/// Calls abl only when abm() is false, then asks abm() again, so the result reports the state
	/// after the attempt rather than whether abl was needed.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnsureInitialized()
	{
		if (!abm())
		{
			abl();
		}
		return abm();
	}

	/// <summary>
	/// Allocates a 128-byte list with room for 32 entries and sets the end equal to the start, so
	/// the list begins empty. Returns 1 only when EnsureInitialized succeeds; otherwise it returns
	/// 0 and leaves the list pointers as they were.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		int result = 0;
		if (EnsureInitialized())
		{
			__onexitbegin_m = (delegate*<void>*)Marshal.AllocHGlobal(128);
			__onexitend_m = __onexitbegin_m;
			__exit_list_size = 32u;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Same setup for the app-domain list, but it returns 1 whether or not EnsureInitialized
	/// succeeded and the list was allocated.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		if (EnsureInitialized())
		{
			__onexitbegin_app_domain = (delegate*<void>*)Marshal.AllocHGlobal(128);
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	/// <summary>
	/// The slot is set to 0 before AssignHandleRoot sees it, so AssignHandleRoot never finds a
	/// leftover value there.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void ConstructHandleRoot(HandleRoot* self, object value)
	{
		*(int*)self = 0;
		AssignHandleRoot(self, value);
	}

	/// <summary>
	/// A zero slot gives null. Otherwise the stored value is turned back into a GCHandle and
	/// returned boxed as a ValueType; the handle itself is returned, not its target.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static ValueType GetHandleRootValue(HandleRoot* self)
	{
		uint slot = (uint)(*(int*)self);
		if (slot != 0)
		{
			IntPtr value = new IntPtr(slot);
			return (ValueType)GCHandle.FromIntPtr(value);
		}
		return null;
	}

	/// <summary>
	/// ThisModule serves only to reach the module that contains it.
	/// </summary>
	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// The pointer value is treated as a metadata method token of this module: it is resolved to a
	/// method handle and replaced by that method's native entry address.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		ModuleHandle moduleHandle = GetThisModuleHandle();
		RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)methodToken);
		IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}

	/// <summary>
	/// The message string sits at byte offset 12 of the exception object, and its C string is
	/// returned, so the pointer is valid only while that object and its string live.
	/// </summary>
	internal unsafe static sbyte* LogicErrorWhat(std.logic_error* self)
	{
		return StringCStr((std.basic_string*)((nint)self + 12));
	}

	/// <summary>
	/// Same offset-12 layout and lifetime rule as LogicErrorWhat.
	/// </summary>
	internal unsafe static sbyte* RuntimeErrorWhat(std.runtime_error* self)
	{
		return StringCStr((std.basic_string*)((nint)self + 12));
	}

	/// <summary>
	/// The layer string is at offset 0 of DL_Attributes. Colour is at 28, width at 32 and line type
	/// at 36, the offsets shared with the getters further down.
	/// </summary>
	internal unsafe static void AttributesSetLayer(DL_Attributes* self, std.basic_string* layer)
	{
		AssignString((std.basic_string*)self, layer);
	}

	/// <summary>
	/// Writes offset 28, the same int AttributesGetColor reads.
	/// </summary>
	internal unsafe static void AttributesSetColor(DL_Attributes* self, int color)
	{
		*(int*)((nint)self + 28) = color;
	}

	/// <summary>
	/// Writes offset 32, the same int AttributesGetWidth reads.
	/// </summary>
	internal unsafe static void AttributesSetWidth(DL_Attributes* self, int width)
	{
		*(int*)((nint)self + 32) = width;
	}

	/// <summary>
	/// The line type string is copied into offset 36; the caller's string is not taken over.
	/// </summary>
	internal unsafe static void AttributesSetLineType(DL_Attributes* self, std.basic_string* lineType)
	{
		AssignString((std.basic_string*)((nint)self + 36), lineType);
	}

	/// <summary>
	/// Allocates a 24-byte block holding three doubles set to (0, 0, 1) and keeps its address in
	/// the first 8 bytes of self. The elevation at offset 8 starts at 0. The block belongs to self
	/// and is released by DestructExtrusion or DeleteExtrusion.
	/// </summary>
	internal unsafe static DL_Extrusion* ConstructExtrusion(DL_Extrusion* self)
	{
		void* block = malloc(24u);
		*(nint*)self = (nint)block;
		*(double*)block = 0;
		*(double*)((nint)block + 8) = 0;
		*(double*)((nint)block + 16) = 1;
		*(double*)((nint)self + 8) = 0;
		return self;
	}

	/// <summary>
	/// Releases the 24-byte block through delete, which maps to free, matching the malloc in
	/// ConstructExtrusion. self itself is not released here.
	/// </summary>
	internal unsafe static void DestructExtrusion(DL_Extrusion* self)
	{
		delete((void*)(*(nint*)self));
	}

	/// <summary>
	/// Only the elevation at offset 8 changes; the block and its three doubles stay as they were.
	/// </summary>
	internal unsafe static void ExtrusionSetElevation(DL_Extrusion* self, double elevation)
	{
		*(double*)((nint)self + 8) = elevation;
	}

	/// <summary>
	/// Always releases the block; bit 0 of flags decides whether self is released too. Flags 1
	/// frees both, flags 0 frees only the block. self is returned either way, so after flags 1 the
	/// returned pointer no longer refers to live memory.
	/// </summary>
	internal unsafe static void* DeleteExtrusion(DL_Extrusion* self, uint flags)
	{
		delete((void*)(*(nint*)self));
		if ((flags & 1) != 0)
		{
			delete(self);
		}
		return self;
	}

	/// <summary>
	/// The Adapter callbacks accept their arguments and do nothing, so a DL_CreationAdapter
	/// discards every parsed item; the Creation methods further down are the ones that pass data
	/// on.
	/// </summary>
	internal unsafe static void AdapterAddLayer(DL_CreationAdapter* self, DL_LayerData* data)
	{
	}

	internal unsafe static void AdapterAddBlock(DL_CreationAdapter* self, DL_BlockData* data)
	{
	}

	internal unsafe static void AdapterEndBlock(DL_CreationAdapter* self)
	{
	}

	internal unsafe static void AdapterAddPoint(DL_CreationAdapter* self, DL_PointData* data)
	{
	}

	internal unsafe static void AdapterAddLine(DL_CreationAdapter* self, DL_LineData* data)
	{
	}

	internal unsafe static void AdapterAddArc(DL_CreationAdapter* self, DL_ArcData* data)
	{
	}

	internal unsafe static void AdapterAddCircle(DL_CreationAdapter* self, DL_CircleData* data)
	{
	}

	internal unsafe static void AdapterAddEllipse(DL_CreationAdapter* self, DL_EllipseData* data)
	{
	}

	internal unsafe static void AdapterAddPolyline(DL_CreationAdapter* self, DL_PolylineData* data)
	{
	}

	internal unsafe static void AdapterAddVertex(DL_CreationAdapter* self, DL_VertexData* data)
	{
	}

	internal unsafe static void AdapterAddSpline(DL_CreationAdapter* self, DL_SplineData* data)
	{
	}

	internal unsafe static void AdapterAddControlPoint(DL_CreationAdapter* self, DL_ControlPointData* data)
	{
	}

	internal unsafe static void AdapterAddKnot(DL_CreationAdapter* self, DL_KnotData* data)
	{
	}

	internal unsafe static void AdapterAddInsert(DL_CreationAdapter* self, DL_InsertData* data)
	{
	}

	internal unsafe static void AdapterAddMText(DL_CreationAdapter* self, DL_MTextData* data)
	{
	}

	internal unsafe static void AdapterAddMTextChunk(DL_CreationAdapter* self, sbyte* data)
	{
	}

	internal unsafe static void AdapterAddText(DL_CreationAdapter* self, DL_TextData* data)
	{
	}

	/// <summary>
	/// Dimension callbacks take the shared DL_DimensionData plus a type-specific edata; here both
	/// are ignored.
	/// </summary>
	internal unsafe static void AdapterAddDimAlign(DL_CreationAdapter* self, DL_DimensionData* data, DL_DimAlignedData* edata)
	{
	}

	internal unsafe static void AdapterAddDimLinear(DL_CreationAdapter* self, DL_DimensionData* data, DL_DimLinearData* edata)
	{
	}

	internal unsafe static void AdapterAddDimRadial(DL_CreationAdapter* self, DL_DimensionData* data, DL_DimRadialData* edata)
	{
	}

	internal unsafe static void AdapterAddDimDiametric(DL_CreationAdapter* self, DL_DimensionData* data, DL_DimDiametricData* edata)
	{
	}

	internal unsafe static void AdapterAddDimAngular(DL_CreationAdapter* self, DL_DimensionData* data, DL_DimAngularData* edata)
	{
	}

	internal unsafe static void AdapterAddDimAngular3P(DL_CreationAdapter* self, DL_DimensionData* data, DL_DimAngular3PData* edata)
	{
	}

	internal unsafe static void AdapterAddDimOrdinate(DL_CreationAdapter* self, DL_DimensionData* data, DL_DimOrdinateData* edata)
	{
	}

	internal unsafe static void AdapterAddLeader(DL_CreationAdapter* self, DL_LeaderData* data)
	{
	}

	internal unsafe static void AdapterAddLeaderVertex(DL_CreationAdapter* self, DL_LeaderVertexData* data)
	{
	}

	internal unsafe static void AdapterAddHatch(DL_CreationAdapter* self, DL_HatchData* data)
	{
	}

	internal unsafe static void AdapterAddTrace(DL_CreationAdapter* self, DL_TraceData* data)
	{
	}

	internal unsafe static void AdapterAdd3dFace(DL_CreationAdapter* self, DL_TraceData* data)
	{
	}

	internal unsafe static void AdapterAddSolid(DL_CreationAdapter* self, DL_TraceData* data)
	{
	}

	internal unsafe static void AdapterAddImage(DL_CreationAdapter* self, DL_ImageData* data)
	{
	}

	internal unsafe static void AdapterLinkImage(DL_CreationAdapter* self, DL_ImageDefData* data)
	{
	}

	internal unsafe static void AdapterAddHatchLoop(DL_CreationAdapter* self, DL_HatchLoopData* data)
	{
	}

	internal unsafe static void AdapterAddHatchEdge(DL_CreationAdapter* self, DL_HatchEdgeData* data)
	{
	}

	internal unsafe static void AdapterEndEntity(DL_CreationAdapter* self)
	{
	}

	internal unsafe static void AdapterAddComment(DL_CreationAdapter* self, sbyte* comment)
	{
	}

	/// <summary>
	/// The SetVariable callbacks also ignore key, value and code, so header variables reach nothing
	/// through an adapter.
	/// </summary>
	internal unsafe static void AdapterSetVariableVector(DL_CreationAdapter* self, sbyte* key, double v1, double v2, double v3, int code)
	{
	}

	internal unsafe static void AdapterSetVariableString(DL_CreationAdapter* self, sbyte* key, sbyte* value, int code)
	{
	}

	internal unsafe static void AdapterSetVariableInt(DL_CreationAdapter* self, sbyte* key, int value, int code)
	{
	}

	internal unsafe static void AdapterSetVariableDouble(DL_CreationAdapter* self, sbyte* key, double value, int code)
	{
	}

	internal unsafe static void AdapterEndSequence(DL_CreationAdapter* self)
	{
	}

	/// <summary>
	/// Every Creation callback follows this pattern: rebuild the GCHandle from the int 72 bytes
	/// into self, cast its target to DXFStorage and pass the data pointer on unchanged. If
	/// AssignStorageRoot has not given the slot a target, Target is null and the call throws
	/// NullReferenceException.
	/// </summary>
	internal unsafe static void CreationAddLayer(Test_CreationClass* self, DL_LayerData* data)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).addLayer(data);
	}

	internal unsafe static void CreationAddBlock(Test_CreationClass* self, DL_BlockData* data)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).addBlock(data);
	}

	/// <summary>
	/// Forwards only the call, since there is no data to pass.
	/// </summary>
	internal unsafe static void CreationEndBlock(Test_CreationClass* self)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).endBlock();
	}

	internal unsafe static void CreationAddPoint(Test_CreationClass* self, DL_PointData* data)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).addPoint(data);
	}

	internal unsafe static void CreationAddLine(Test_CreationClass* self, DL_LineData* data)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).addLine(data);
	}

	internal unsafe static void CreationAddArc(Test_CreationClass* self, DL_ArcData* data)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).addArc(data);
	}

	internal unsafe static void CreationAddCircle(Test_CreationClass* self, DL_CircleData* data)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).addCircle(data);
	}

	internal unsafe static void CreationAddEllipse(Test_CreationClass* self, DL_EllipseData* data)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).addEllipse(data);
	}

	internal unsafe static void CreationAddPolyline(Test_CreationClass* self, DL_PolylineData* data)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).addPolyline(data);
	}

	internal unsafe static void CreationAddVertex(Test_CreationClass* self, DL_VertexData* data)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).addVertex(data);
	}

	internal unsafe static void CreationAddSpline(Test_CreationClass* self, DL_SplineData* data)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).addSpline(data);
	}

	internal unsafe static void CreationAddControlPoint(Test_CreationClass* self, DL_ControlPointData* data)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).addControlPoint(data);
	}

	internal unsafe static void CreationAddKnot(Test_CreationClass* self, DL_KnotData* data)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).addKnot(data);
	}

	internal unsafe static void CreationAddInsert(Test_CreationClass* self, DL_InsertData* data)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).addInsert(data);
	}

	internal unsafe static void CreationAddMText(Test_CreationClass* self, DL_MTextData* data)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).addMText(data);
	}

	/// <summary>
	/// The chunk is a raw native string pointer and is passed on as it is, without copying.
	/// </summary>
	internal unsafe static void CreationAddMTextChunk(Test_CreationClass* self, sbyte* data)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).addMTextChunk(data);
	}

	internal unsafe static void CreationAddText(Test_CreationClass* self, DL_TextData* data)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).addText(data);
	}

	/// <summary>
	/// Both the shared dimension data and the aligned-specific data are passed, in the same order
	/// as received.
	/// </summary>
	internal unsafe static void CreationAddDimAlign(Test_CreationClass* self, DL_DimensionData* data, DL_DimAlignedData* edata)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).addDimAlign(data, edata);
	}

	internal unsafe static void CreationAddDimLinear(Test_CreationClass* self, DL_DimensionData* data, DL_DimLinearData* edata)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).addDimLinear(data, edata);
	}

	internal unsafe static void CreationAddDimRadial(Test_CreationClass* self, DL_DimensionData* data, DL_DimRadialData* edata)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).addDimRadial(data, edata);
	}

	internal unsafe static void CreationAddDimDiametric(Test_CreationClass* self, DL_DimensionData* data, DL_DimDiametricData* edata)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).addDimDiametric(data, edata);
	}

	internal unsafe static void CreationAddDimAngular(Test_CreationClass* self, DL_DimensionData* data, DL_DimAngularData* edata)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).addDimAngular(data, edata);
	}

	internal unsafe static void CreationAddDimAngular3P(Test_CreationClass* self, DL_DimensionData* data, DL_DimAngular3PData* edata)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).addDimAngular3P(data, edata);
	}

	internal unsafe static void CreationAddDimOrdinate(Test_CreationClass* self, DL_DimensionData* data, DL_DimOrdinateData* edata)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).addDimOrdinate(data, edata);
	}

	internal unsafe static void CreationAddLeader(Test_CreationClass* self, DL_LeaderData* data)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).addLeader(data);
	}

	internal unsafe static void CreationAddLeaderVertex(Test_CreationClass* self, DL_LeaderVertexData* data)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).addLeaderVertex(data);
	}

	internal unsafe static void CreationAddHatch(Test_CreationClass* self, DL_HatchData* data)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).addHatch(data);
	}

	internal unsafe static void CreationAddTrace(Test_CreationClass* self, DL_TraceData* data)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).addTrace(data);
	}

	/// <summary>
	/// 3dFace, trace and solid all carry DL_TraceData, so only the choice of callback tells
	/// DXFStorage which kind of entity the data describes.
	/// </summary>
	internal unsafe static void CreationAdd3dFace(Test_CreationClass* self, DL_TraceData* data)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).add3dFace(data);
	}

	internal unsafe static void CreationAddSolid(Test_CreationClass* self, DL_TraceData* data)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).addSolid(data);
	}

	internal unsafe static void CreationAddImage(Test_CreationClass* self, DL_ImageData* data)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).addImage(data);
	}

	internal unsafe static void CreationLinkImage(Test_CreationClass* self, DL_ImageDefData* data)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).linkImage(data);
	}

	internal unsafe static void CreationAddHatchLoop(Test_CreationClass* self, DL_HatchLoopData* data)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).addHatchLoop(data);
	}

	internal unsafe static void CreationAddHatchEdge(Test_CreationClass* self, DL_HatchEdgeData* data)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).addHatchEdge(data);
	}

	/// <summary>
	/// Forwards only the call; DXFStorage receives no data with it.
	/// </summary>
	internal unsafe static void CreationEndEntity(Test_CreationClass* self)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).endEntity();
	}

	internal unsafe static void CreationAddComment(Test_CreationClass* self, sbyte* comment)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).addComment(comment);
	}

	/// <summary>
	/// All five values pass straight through; code travels with the vector unchanged.
	/// </summary>
	internal unsafe static void CreationSetVariableVector(Test_CreationClass* self, sbyte* key, double v1, double v2, double v3, int code)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).setVariableVector(key, v1, v2, v3, code);
	}

	internal unsafe static void CreationSetVariableString(Test_CreationClass* self, sbyte* key, sbyte* value, int code)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).setVariableString(key, value, code);
	}

	internal unsafe static void CreationSetVariableInt(Test_CreationClass* self, sbyte* key, int value, int code)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).setVariableInt(key, value, code);
	}

	internal unsafe static void CreationSetVariableDouble(Test_CreationClass* self, sbyte* key, double value, int code)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).setVariableDouble(key, value, code);
	}

	/// <summary>
	/// Like CreationEndEntity, this forwards only the call.
	/// </summary>
	internal unsafe static void CreationEndSequence(Test_CreationClass* self)
	{
		IntPtr intPtr = new IntPtr(*(int*)((nint)self + 72));
		GCHandle handle = (GCHandle)intPtr;
		((DXFStorage)handle.Target).endSequence();
	}

	/// <summary>
	/// Uses the same flags rule as DeleteExtrusion, applied after DestructDxf.
	/// </summary>
	internal unsafe static void* DeleteDxf(DL_Dxf* self, uint flags)
	{
		DestructDxf(self);
		if ((flags & 1) != 0)
		{
			delete(self);
		}
		return self;
	}

	/// <summary>
	/// Test_CreationClass's constructor: sets up the storage slot 72 bytes in, where every Creation
	/// callback reads it, with no target until AssignStorageRoot gives it one.
	/// </summary>
	internal unsafe static Test_CreationClass* ConstructCreationClass(Test_CreationClass* self)
	{
		ConstructStorageRoot((StorageRoot*)((nint)self + 72));
		return self;
	}

	/// <summary>
	/// Same 4-byte handle scheme as ConstructStringRoot, but the target will be a DXFStorage.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static StorageRoot* ConstructStorageRoot(StorageRoot* self)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)self = (int)intPtr.ToPointer();
		return self;
	}

	/// <summary>
	/// After this the slot is 0 and every Creation callback on the same object would fail to
	/// rebuild a handle, so it must come after the last callback.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void DestructStorageRoot(StorageRoot* self)
	{
		IntPtr intPtr = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)intPtr;
		handle.Free();
		*(int*)self = 0;
	}

	/// <summary>
	/// Connects the Creation callbacks to target. Because the same handle is reused, calling it
	/// again sends later callbacks to a different DXFStorage.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static StorageRoot* AssignStorageRoot(StorageRoot* self, DXFStorage target)
	{
		IntPtr intPtr = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)intPtr;
		handle.Target = target;
		return self;
	}

	/// <summary>
	/// Returns null until AssignStorageRoot has given the slot a target.
	/// </summary>
	internal unsafe static DXFStorage GetStorageRoot(StorageRoot* self)
	{
		IntPtr intPtr = new IntPtr(*(int*)self);
		GCHandle handle = (GCHandle)intPtr;
		return (DXFStorage)handle.Target;
	}

	/// <summary>
	/// Reads one byte at offset 4; any nonzero value counts as true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SentryIsOk(std.basic_ostream.sentry* self)
	{
		return *(byte*)((nint)self + 4) != 0;
	}

	/// <summary>
	/// Reads the int at offset 28 that AttributesSetColor writes.
	/// </summary>
	internal unsafe static int AttributesGetColor(DL_Attributes* self)
	{
		return *(int*)((nint)self + 28);
	}

	/// <summary>
	/// Reads the int at offset 32 that AttributesSetWidth writes.
	/// </summary>
	internal unsafe static int AttributesGetWidth(DL_Attributes* self)
	{
		return *(int*)((nint)self + 32);
	}

	/// <summary>
	/// Stores the coordinates as three consecutive doubles at offsets 0, 8 and 16.
	/// </summary>
	internal unsafe static DL_PointData* ConstructPointData(DL_PointData* self, double px, double py, double pz)
	{
		*(double*)self = px;
		*(double*)((nint)self + 8) = py;
		*(double*)((nint)self + 16) = pz;
		return self;
	}

	/// <summary>
	/// Start point at offsets 0 to 16, end point at 24 to 40.
	/// </summary>
	internal unsafe static DL_LineData* ConstructLineData(DL_LineData* self, double lx1, double ly1, double lz1, double lx2, double ly2, double lz2)
	{
		*(double*)self = lx1;
		*(double*)((nint)self + 8) = ly1;
		*(double*)((nint)self + 16) = lz1;
		*(double*)((nint)self + 24) = lx2;
		*(double*)((nint)self + 32) = ly2;
		*(double*)((nint)self + 40) = lz2;
		return self;
	}

	/// <summary>
	/// Centre at 0 to 16, then radius at 24 and the two angles at 32 and 40, stored as given with
	/// no unit conversion.
	/// </summary>
	internal unsafe static DL_ArcData* ConstructArcData(DL_ArcData* self, double acx, double acy, double acz, double aRadius, double aAngle1, double aAngle2)
	{
		*(double*)self = acx;
		*(double*)((nint)self + 8) = acy;
		*(double*)((nint)self + 16) = acz;
		*(double*)((nint)self + 24) = aRadius;
		*(double*)((nint)self + 32) = aAngle1;
		*(double*)((nint)self + 40) = aAngle2;
		return self;
	}

	/// <summary>
	/// Centre at 0 to 16 and radius at 24, the same leading layout as DL_ArcData.
	/// </summary>
	internal unsafe static DL_CircleData* ConstructCircleData(DL_CircleData* self, double acx, double acy, double acz, double aRadius)
	{
		*(double*)self = acx;
		*(double*)((nint)self + 8) = acy;
		*(double*)((nint)self + 16) = acz;
		*(double*)((nint)self + 24) = aRadius;
		return self;
	}

	/// <summary>
	/// Four ints at 4-byte steps, stored as given with no range check.
	/// </summary>
	internal unsafe static DL_PolylineData* ConstructPolylineData(DL_PolylineData* self, int pNumber, int pMVerteces, int pNVerteces, int pFlags)
	{
		*(int*)self = pNumber;
		*(int*)((nint)self + 4) = pMVerteces;
		*(int*)((nint)self + 8) = pNVerteces;
		*(int*)((nint)self + 12) = pFlags;
		return self;
	}

	/// <summary>
	/// Point at 0 to 16 and bulge at 24.
	/// </summary>
	internal unsafe static DL_VertexData* ConstructVertexData(DL_VertexData* self, double px, double py, double pz, double pBulge)
	{
		*(double*)self = px;
		*(double*)((nint)self + 8) = py;
		*(double*)((nint)self + 16) = pz;
		*(double*)((nint)self + 24) = pBulge;
		return self;
	}

	/// <summary>
	/// Zeroes 13 doubles covering offsets 0 through 96. The writes come in an interleaved order,
	/// but every 8-byte slot in that range ends at 0.
	/// </summary>
	internal unsafe static DL_TraceData* ConstructTraceData(DL_TraceData* self)
	{
		*(double*)self = 0;
		*(double*)((nint)self + 8) = 0;
		*(double*)((nint)self + 40) = 0;
		*(double*)((nint)self + 72) = 0;
		*(double*)((nint)self + 16) = 0;
		*(double*)((nint)self + 48) = 0;
		*(double*)((nint)self + 80) = 0;
		*(double*)((nint)self + 24) = 0;
		*(double*)((nint)self + 56) = 0;
		*(double*)((nint)self + 88) = 0;
		*(double*)((nint)self + 32) = 0;
		*(double*)((nint)self + 64) = 0;
		*(double*)((nint)self + 96) = 0;
		return self;
	}

	/// <summary>
	/// Degree, knot count, control point count and flags as four ints at 4-byte steps.
	/// </summary>
	internal unsafe static DL_SplineData* ConstructSplineData(DL_SplineData* self, int pDegree, int pNKnots, int pNControl, int pFlags)
	{
		*(int*)self = pDegree;
		*(int*)((nint)self + 4) = pNKnots;
		*(int*)((nint)self + 8) = pNControl;
		*(int*)((nint)self + 12) = pFlags;
		return self;
	}

	/// <summary>
	/// A single double at offset 0.
	/// </summary>
	internal unsafe static DL_KnotData* ConstructKnotData(DL_KnotData* self, double pk)
	{
		*(double*)self = pk;
		return self;
	}

	/// <summary>
	/// Same three-double layout as DL_PointData.
	/// </summary>
	internal unsafe static DL_ControlPointData* ConstructControlPointData(DL_ControlPointData* self, double px, double py, double pz)
	{
		*(double*)self = px;
		*(double*)((nint)self + 8) = py;
		*(double*)((nint)self + 16) = pz;
		return self;
	}

	/// <summary>
	/// Centre at 0 to 16, the second point at 24 to 40, then ratio at 48 and the angles at 56 and
	/// 64: nine doubles, 72 bytes.
	/// </summary>
	internal unsafe static DL_EllipseData* ConstructEllipseData(DL_EllipseData* self, double ecx, double ecy, double ecz, double emx, double emy, double emz, double eRatio, double eAngle1, double eAngle2)
	{
		*(double*)self = ecx;
		*(double*)((nint)self + 8) = ecy;
		*(double*)((nint)self + 16) = ecz;
		*(double*)((nint)self + 24) = emx;
		*(double*)((nint)self + 32) = emy;
		*(double*)((nint)self + 40) = emz;
		*(double*)((nint)self + 48) = eRatio;
		*(double*)((nint)self + 56) = eAngle1;
		*(double*)((nint)self + 64) = eAngle2;
		return self;
	}

	/// <summary>
	/// Two points, six doubles in total.
	/// </summary>
	internal unsafe static DL_DimAlignedData* ConstructDimAlignedData(DL_DimAlignedData* self, double depx1, double depy1, double depz1, double depx2, double depy2, double depz2)
	{
		*(double*)self = depx1;
		*(double*)((nint)self + 8) = depy1;
		*(double*)((nint)self + 16) = depz1;
		*(double*)((nint)self + 24) = depx2;
		*(double*)((nint)self + 32) = depy2;
		*(double*)((nint)self + 40) = depz2;
		return self;
	}

	/// <summary>
	/// Two points at 0 to 40, then angle at 48 and oblique at 56.
	/// </summary>
	internal unsafe static DL_DimLinearData* ConstructDimLinearData(DL_DimLinearData* self, double ddpx1, double ddpy1, double ddpz1, double ddpx2, double ddpy2, double ddpz2, double dAngle, double dOblique)
	{
		*(double*)self = ddpx1;
		*(double*)((nint)self + 8) = ddpy1;
		*(double*)((nint)self + 16) = ddpz1;
		*(double*)((nint)self + 24) = ddpx2;
		*(double*)((nint)self + 32) = ddpy2;
		*(double*)((nint)self + 40) = ddpz2;
		*(double*)((nint)self + 48) = dAngle;
		*(double*)((nint)self + 56) = dOblique;
		return self;
	}

	/// <summary>
	/// One point at 0 to 16 and the leader length at 24.
	/// </summary>
	internal unsafe static DL_DimRadialData* ConstructDimRadialData(DL_DimRadialData* self, double ddpx, double ddpy, double ddpz, double dleader)
	{
		*(double*)self = ddpx;
		*(double*)((nint)self + 8) = ddpy;
		*(double*)((nint)self + 16) = ddpz;
		*(double*)((nint)self + 24) = dleader;
		return self;
	}

	/// <summary>
	/// Same layout as DL_DimRadialData.
	/// </summary>
	internal unsafe static DL_DimDiametricData* ConstructDimDiametricData(DL_DimDiametricData* self, double ddpx, double ddpy, double ddpz, double dleader)
	{
		*(double*)self = ddpx;
		*(double*)((nint)self + 8) = ddpy;
		*(double*)((nint)self + 16) = ddpz;
		*(double*)((nint)self + 24) = dleader;
		return self;
	}

	/// <summary>
	/// Four points, twelve doubles spanning 96 bytes.
	/// </summary>
	internal unsafe static DL_DimAngularData* ConstructDimAngularData(DL_DimAngularData* self, double ddpx1, double ddpy1, double ddpz1, double ddpx2, double ddpy2, double ddpz2, double ddpx3, double ddpy3, double ddpz3, double ddpx4, double ddpy4, double ddpz4)
	{
		*(double*)self = ddpx1;
		*(double*)((nint)self + 8) = ddpy1;
		*(double*)((nint)self + 16) = ddpz1;
		*(double*)((nint)self + 24) = ddpx2;
		*(double*)((nint)self + 32) = ddpy2;
		*(double*)((nint)self + 40) = ddpz2;
		*(double*)((nint)self + 48) = ddpx3;
		*(double*)((nint)self + 56) = ddpy3;
		*(double*)((nint)self + 64) = ddpz3;
		*(double*)((nint)self + 72) = ddpx4;
		*(double*)((nint)self + 80) = ddpy4;
		*(double*)((nint)self + 88) = ddpz4;
		return self;
	}

	/// <summary>
	/// Three points, nine doubles spanning 72 bytes.
	/// </summary>
	internal unsafe static DL_DimAngular3PData* ConstructDimAngular3PData(DL_DimAngular3PData* self, double ddpx1, double ddpy1, double ddpz1, double ddpx2, double ddpy2, double ddpz2, double ddpx3, double ddpy3, double ddpz3)
	{
		*(double*)self = ddpx1;
		*(double*)((nint)self + 8) = ddpy1;
		*(double*)((nint)self + 16) = ddpz1;
		*(double*)((nint)self + 24) = ddpx2;
		*(double*)((nint)self + 32) = ddpy2;
		*(double*)((nint)self + 40) = ddpz2;
		*(double*)((nint)self + 48) = ddpx3;
		*(double*)((nint)self + 56) = ddpy3;
		*(double*)((nint)self + 64) = ddpz3;
		return self;
	}

	/// <summary>
	/// Two points, then the bool as one byte at offset 48.
	/// </summary>
	internal unsafe static DL_DimOrdinateData* ConstructDimOrdinateData(DL_DimOrdinateData* self, double ddpx1, double ddpy1, double ddpz1, double ddpx2, double ddpy2, double ddpz2, [MarshalAs(UnmanagedType.U1)] bool dxtype)
	{
		*(double*)self = ddpx1;
		*(double*)((nint)self + 8) = ddpy1;
		*(double*)((nint)self + 16) = ddpz1;
		*(double*)((nint)self + 24) = ddpx2;
		*(double*)((nint)self + 32) = ddpy2;
		*(double*)((nint)self + 40) = ddpz2;
		*(bool*)((nint)self + 48) = dxtype;
		return self;
	}

	/// <summary>
	/// Five ints at 0 to 16, then the two doubles start at 24, not 20, with four bytes left
	/// between; lNumber follows at 40.
	/// </summary>
	internal unsafe static DL_LeaderData* ConstructLeaderData(DL_LeaderData* self, int lArrowHeadFlag, int lLeaderPathType, int lLeaderCreationFlag, int lHooklineDirectionFlag, int lHooklineFlag, double lTextAnnotationHeight, double lTextAnnotationWidth, int lNumber)
	{
		*(int*)self = lArrowHeadFlag;
		*(int*)((nint)self + 4) = lLeaderPathType;
		*(int*)((nint)self + 8) = lLeaderCreationFlag;
		*(int*)((nint)self + 12) = lHooklineDirectionFlag;
		*(int*)((nint)self + 16) = lHooklineFlag;
		*(double*)((nint)self + 24) = lTextAnnotationHeight;
		*(double*)((nint)self + 32) = lTextAnnotationWidth;
		*(int*)((nint)self + 40) = lNumber;
		return self;
	}

	internal unsafe static DL_LeaderVertexData* ConstructLeaderVertexData(DL_LeaderVertexData* self, double px, double py, double pz)
	{
		*(double*)self = px;
		*(double*)((nint)self + 8) = py;
		*(double*)((nint)self + 16) = pz;
		return self;
	}

	/// <summary>
	/// Writes nothing, so the edge count at offset 0 keeps whatever the memory held.
	/// </summary>
	internal unsafe static DL_HatchLoopData* ConstructHatchLoopData(DL_HatchLoopData* self)
	{
		return self;
	}

	/// <summary>
	/// Stores the edge count in the first int.
	/// </summary>
	internal unsafe static DL_HatchLoopData* ConstructHatchLoopData(DL_HatchLoopData* self, int hNumEdges)
	{
		*(int*)self = hNumEdges;
		return self;
	}

	/// <summary>
	/// Only the byte at offset 4 is set, to 0; all other bytes keep their previous contents.
	/// </summary>
	internal unsafe static DL_HatchEdgeData* ConstructHatchEdgeData(DL_HatchEdgeData* self)
	{
		*(sbyte*)((nint)self + 4) = 0;
		return self;
	}

	/// <summary>
	/// Reads the counter at offset 4 without changing it.
	/// </summary>
	internal unsafe static uint WriterHandle(DL_Writer* self)
	{
		return (uint)(*(int*)((nint)self + 4));
	}

	/// <summary>
	/// Returns the current value and stores that value plus one: a counter at 5 returns 5 and
	/// leaves 6 for the next call.
	/// </summary>
	internal unsafe static uint NextWriterHandle(DL_Writer* self)
	{
		uint handle = (uint)(*(int*)((nint)self + 4));
		*(int*)((nint)self + 4) = (int)handle + 1;
		return handle;
	}

	/// <summary>
	/// Parses a double from a native string and returns def when value is null or its first byte is
	/// 0. When a comma occurs anywhere, atof reads a private copy in which every comma has become a
	/// point. The caller's buffer is never changed.
	/// </summary>
	internal unsafe static double ToReal(sbyte* value, double def)
	{
		if (value != null && *value != 0)
		{
			if (strchr(value, ',') != null)
			{
				// The scan finds the terminator so the copy can be sized as length plus one byte;
				// for "1,5" end - value is 3 and 4 bytes are allocated.
				sbyte* end = value;
				if (*value != 0)
				{
					do
					{
						end = end + 1;
					}
					while (*end != 0);
				}
				sbyte* copy = (sbyte*)malloc((uint)(end - value + 1));
				sbyte* source = value;
				// offset is the distance from value to the new buffer, so source[offset] writes the
				// byte at the same index in the copy.
				nint offset = (nint)copy - (nint)value;
				sbyte c;
				// The terminator is copied too, because the loop tests c only after storing it.
				do
				{
					c = *source;
					source[offset] = c;
					source = source + 1;
				}
				while (c != 0);
				// For "1,5" the copy becomes "1.5", so atof gives 1.5.
				ReplaceChar(copy, (sbyte)',', (sbyte)'.');
				double result = atof(copy);
				// The copy goes to free right after atof has read it and is not touched again.
				free(copy);
				return result;
			}
			// Without a comma the text goes to atof as it is, with no allocation.
			return atof(value);
		}
		return def;
	}

	/// <summary>
	/// Same null-or-empty rule as ToReal, but with no comma handling: atoi reads the text as it is.
	/// null or "" gives def, while "12abc" gives 12.
	/// </summary>
	internal unsafe static int ToInt(sbyte* value, int def)
	{
		if (value != null && *value != 0)
		{
			return atoi(value);
		}
		return def;
	}

	/// <summary>
	/// Returns the caller's pointer itself, not a copy, so a non-empty result lives only as long as
	/// value's buffer.
	/// </summary>
	internal unsafe static sbyte* ToStringValue(sbyte* value, sbyte* def)
	{
		if (value != null && *value != 0)
		{
			return value;
		}
		return def;
	}

	/// <summary>
	/// The Destruct methods for layer, block, insert and image data each destroy one string at
	/// offset 0; other fields are not touched.
	/// </summary>
	internal unsafe static void DestructLayerData(DL_LayerData* self)
	{
		DestructString((std.basic_string*)self);
	}

	internal unsafe static void DestructBlockData(DL_BlockData* self)
	{
		DestructString((std.basic_string*)self);
	}

	internal unsafe static void DestructInsertData(DL_InsertData* self)
	{
		DestructString((std.basic_string*)self);
	}

	/// <summary>
	/// Here the string sits at offset 24, after the hatch's leading fields.
	/// </summary>
	internal unsafe static void DestructHatchData(DL_HatchData* self)
	{
		DestructString((std.basic_string*)((nint)self + 24));
	}

	internal unsafe static void DestructImageData(DL_ImageData* self)
	{
		DestructString((std.basic_string*)self);
	}

	/// <summary>
	/// Every path returns atoi(s). ok, when not null, only reports whether s held nothing but
	/// digits and at most one '.'. For "12.5" ok stays true and the result is 12. For "1.2.3" or
	/// "-5" ok becomes false, while atoi still gives 1 and -5.
	/// </summary>
	internal unsafe static int StringToInt(DL_Dxf* self, sbyte* s, bool* ok)
	{
		if (ok != null)
		{
			*ok = true;
			bool seenPoint = false;
			sbyte* ptr = s;
			char c;
			while (true)
			{
				c = (char)(*ptr);
				if (c == '\0')
				{
					break;
				}
				if (c == '.')
				{
					// A second '.' clears ok.
					if (seenPoint)
					{
						*ok = false;
					}
					else
					{
						seenPoint = true;
					}
				}
				else if (c < '0' || c > '9')
				{
					*ok = false;
				}
				// The loop ends at the terminator right after advancing, so the last character is
				// checked but skips the early return below; either exit still returns atoi(s).
				ptr = ptr + 1;
				if (*ptr == 0)
				{
					break;
				}
				// Once ok is false the scan stops, since no remaining character can turn it back
				// to true.
				if (!*ok)
				{
					return atoi(s);
				}
			}
		}
		return atoi(s);
	}

	/// <summary>
	/// Reads the raw character pointer stored as an int at offset 4 of the iterator;
	/// CheckedBasePointer and IteratorPointer read the same field.
	/// </summary>
	internal unsafe static sbyte* UncheckedPointer(std._String_iterator* _It)
	{
		return (sbyte*)(*(int*)((nint)_It + 4));
	}

	/// <summary>
	/// Returns self as passed.
	/// </summary>
	internal unsafe static std.random_access_iterator_tag* IteratorCategory(std.random_access_iterator_tag* self, std._String_iterator* first, std._String_iterator* second)
	{
		return self;
	}

	/// <summary>
	/// Returns a tag with default contents.
	/// </summary>
	internal unsafe static std._Range_checked_iterator_tag RangeCheckTag(std._String_iterator* self)
	{
		return default;
	}

	/// <summary>
	/// Moves self by _Off through AdvanceConstIterator and returns the same iterator, not a copy.
	/// </summary>
	internal unsafe static std._String_iterator* AdvanceIterator(std._String_iterator* self, int _Off)
	{
		AdvanceConstIterator((std._String_const_iterator*)self, _Off);
		return self;
	}

	/// <summary>
	/// tag only selects this overload; the result is the same offset-4 pointer as UncheckedPointer.
	/// </summary>
	internal unsafe static sbyte* CheckedBasePointer(std._String_iterator* _It, std._Different_checked_iterator_base_type_tag tag)
	{
		return (sbyte*)(*(int*)((nint)_It + 4));
	}

	internal unsafe static sbyte* IteratorPointer(std._String_iterator* self)
	{
		return (sbyte*)(*(int*)((nint)self + 4));
	}

	/// <summary>
	/// The output file stream lives at offset 24 of DL_WriterA, and closing goes through
	/// CloseFileStream on that address.
	/// </summary>
	internal unsafe static void CloseWriter(DL_WriterA* self)
	{
		CloseFileStream((std.basic_ofstream*)((nint)self + 24));
	}

	/// <summary>
	/// Replaces src bytes with dest in place. The length is recounted by scanning to the terminator
	/// on every pass, so a dest of 0 shortens the string and ends the loop: "a,b,c" with ',' turned
	/// to 0 becomes "a", and the second comma is never reached.
	/// </summary>
	internal unsafe static void ReplaceChar(sbyte* str, sbyte src, sbyte dest)
	{
		uint i = 0u;
		sbyte* end;
		uint length;
		do
		{
			end = str;
			if (*str != 0)
			{
				do
				{
					end = end + 1;
				}
				while (*end != 0);
			}
			// For an empty string length is 0, so the first check exits at once and nothing is
			// written.
			length = (uint)(end - str);
			if (i >= length)
			{
				break;
			}
			if (str[i] == src)
			{
				str[i] = dest;
			}
			i += 1;
		}
		while (true);
	}
}
