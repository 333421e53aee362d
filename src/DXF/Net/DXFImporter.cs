using System;
using System.Runtime.InteropServices;

namespace DXF.Net
{
    public class DXFImporter
    {
        /// <summary>
        /// If Module1.ConstructCreationClass throws, the finally block deletes the allocation so it
        /// does not leak.
        /// </summary>
        unsafe public DXFImporter()
        {
            Test_CreationClass* allocation = (Test_CreationClass*)Module1.@new(0x4Cu);
            Test_CreationClass* creation;
            bool constructed = false;
            try
            {
                if (allocation != null) {
                    creation = Module1.ConstructCreationClass(allocation);
                    constructed = true;
                }
                else {
                    creation = null;
                    constructed = true;
                }
            }
            finally {
                if (!constructed) {
                    Module1.delete(allocation);
                }
            }
            // From here the field owns the native object. This class never frees it.
            m_Test_CreationClass = creation;
        }

        /// <summary>
        /// Reads the DXF file into storage through the callbacks it overrides. False when the file
        /// cannot be opened; the storage then receives nothing.
        /// </summary>
        unsafe public bool Import(string fileName, DXFStorage storage)
        {
            Module1.AssignStorageRoot((StorageRoot*)((nint)m_Test_CreationClass + 72), storage);
            DL_Dxf* dxf = Module1.ConstructDxf((DL_Dxf*)Module1.@new((uint)sizeof(DL_Dxf)));
            IntPtr file = Marshal.StringToHGlobalAnsi(fileName);
            try {
                return Module1.DxfIn(dxf, (sbyte*)file, m_Test_CreationClass);
            }
            finally {
                Marshal.FreeHGlobal(file);
                Module1.DeleteDxf(dxf, 1);
                Module1.AssignStorageRoot((StorageRoot*)((nint)m_Test_CreationClass + 72), null);
            }
        }

        unsafe private Test_CreationClass* m_Test_CreationClass;
    }
}
