// Stand-in for the Windows C runtime types that Module1 was compiled against.
using System.Runtime.InteropServices;

// The C library's FILE: Module1 only passes pointers to it between fopen, fgets, feof and fclose.
internal struct _iobuf { }

internal struct _EXCEPTION_POINTERS { }

// Handle slots: each holds a GCHandle's value in its first 4 bytes (see Module1's *Root methods).
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct StringRoot { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct StorageRoot { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct HandleRoot { }

internal enum __enative_startup_state
{
	__uninitialized
}
