// Stand-in for the start-up part of the Windows C++ runtime that Module1 was compiled against
// (its module and app-domain initialization). A C# assembly has no native parts to start and
// nothing here calls this code, so each member keeps only the plain behaviour its callers imply.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using CrtImplementationDetails;

namespace CrtImplementationDetails
{
	internal static class Progress
	{
		internal enum State
		{
			Unknown
		}
	}

	// Holds the failure message's handle slot at offset 0 (see Module1.Initialize).
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	internal struct LanguageSupport { }

	// Marks the module that ResolveFunctionPointer resolves method tokens in.
	internal class ThisModule { }
}

internal partial class Module1
{
	// uint.MaxValue: no reason recorded.
	internal static uint __native_dllmain_reason = uint.MaxValue;

	internal static uint __native_vcclrit_reason = uint.MaxValue;

	internal static __enative_startup_state __native_startup_state;

	internal static bool gp;

	internal static bool gq;

	internal static bool gr;

	internal static bool ha;

	internal static int initializationCount;

	internal static uint __exit_list_size;

	internal static unsafe delegate*<void>* __onexitend_m;

	internal static unsafe delegate*<void>* __onexitbegin_m;

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public unsafe static extern void AdvanceConstIterator(std._String_const_iterator* p0, int p1);

	// No native DLL and no native start-up state to initialize.
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool aaf()
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool aag()
	{
		return false;
	}

	// The default app domain is initialized.
	internal static void aaj()
	{
		gr = true;
	}

	internal unsafe static void aax(LanguageSupport* self)
	{
		if (NeedsInitialization())
		{
			InitializeDefaultAppDomain(self);
		}
		nativeInitialized = 1;
		gq = true;
	}

	internal static void aba()
	{
		gq = false;
	}

	// The runtime of a managed assembly is always initialized.
	internal static void abl()
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool abm()
	{
		return true;
	}

	// The exit callback that RegisterAppDomainExit registers.
	internal static void OnAppDomainExit()
	{
		nativeInitialized = 0;
	}

	// Points the handle slot at value, freeing the handle it held.
	internal unsafe static void AssignHandleRoot(HandleRoot* self, object value)
	{
		if (*(int*)self != 0)
		{
			GCHandle.FromIntPtr(new IntPtr(*(int*)self)).Free();
		}
		*(int*)self = (value == null) ? 0 : (int)GCHandle.ToIntPtr(GCHandle.Alloc(value));
	}

	// Appends func to the app-domain exit list: 0, or -1 when the list is missing or full.
	internal unsafe static int _atexit_m_appdomain(delegate*<void> func)
	{
		if (__onexitbegin_app_domain == null ||
			(nint)__onexitend_app_domain - (nint)__onexitbegin_app_domain + sizeof(delegate*<void>) > __exit_list_size_app_domain * 4)
		{
			return -1;
		}
		*__onexitend_app_domain = func;
		__onexitend_app_domain++;
		return 0;
	}

	internal unsafe static void _app_exit_callback()
	{
		RunExitList(ref __onexitbegin_app_domain, ref __onexitend_app_domain);
	}

	internal unsafe static void _exit_callback()
	{
		RunExitList(ref __onexitbegin_m, ref __onexitend_m);
	}

	// Runs a list's callbacks, last registered first, then frees the list.
	unsafe static void RunExitList(ref delegate*<void>* begin, ref delegate*<void>* end)
	{
		if (begin == null)
		{
			return;
		}
		while (end > begin)
		{
			end--;
			(*end)();
		}
		Marshal.FreeHGlobal((IntPtr)begin);
		begin = null;
		end = null;
	}
}
