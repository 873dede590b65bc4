// Plain stand-in for the settings engine of 004's missing native half (TesterZenbedorNative): the reader and
// writer of DTX setups files that DtxSetups reaches through NativeSettings. No settings engine is here: the
// block memory is the native half's operator new and delete, a setups file builds no settings (null) and none
// is written, so DtxSetups' own paths for settings that are not there take over.
using System;
using System.Runtime.InteropServices;

namespace TesterLink
{
    public static unsafe class ZenbedorSettings
    {
        public static void* New(uint size) { return (void*)Marshal.AllocHGlobal((IntPtr)size); }

        public static void Delete(void* p) { Marshal.FreeHGlobal((IntPtr)p); }

        /// <summary>Builds the settings in block from a setups file: no engine reads it here, so null.</summary>
        public static void* Load(void* block, sbyte* fileName) { return null; }

        /// <summary>Writes the settings to a setups file: no engine writes it here, so false.</summary>
        public static bool Save(void* settings, sbyte* fileName) { return false; }

        public static void Destroy(void* settings) { }
    }
}
