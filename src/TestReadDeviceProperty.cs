using System;
using System.Runtime.InteropServices;

namespace CreatorHub_2024
{
    /// <summary>
    /// Reads a display adapter's identity from DXGI. The "GPU Engine" counter instances name their
    /// adapter by its LUID, as in pid_1234_luid_0x00000000_0x0000D3F1_phys_0_eng_0_engtype_3D.
    /// </summary>
    public class TestReadDeviceProperty
    {
        private static Guid IID_IDXGIFactory1 = new Guid("770aae78-f26f-4dba-a829-253c83d1b387");

        [StructLayout(LayoutKind.Sequential)]
        private unsafe struct DXGI_ADAPTER_DESC
        {
            public fixed char Description[128];
            public uint VendorId, DeviceId, SubSysId, Revision;
            public UIntPtr DedicatedVideoMemory, DedicatedSystemMemory, SharedSystemMemory;
            public uint LuidLowPart;
            public int LuidHighPart;
        }

        [DllImport("dxgi.dll")]
        private static extern int CreateDXGIFactory1(ref Guid riid, out IntPtr factory);

        /// <summary>
        /// True, with the "luid_0x…_0x…" part of this adapter's counter instance names.
        /// </summary>
        public bool GetMainGPUInfo(int deviceIndex, out string adapterLuid)
        {
            adapterLuid = null;
            if (AdapterDescription(deviceIndex, out string luid) == null) return false;
            adapterLuid = luid;
            return true;
        }

        /// <summary>
        /// The description of DXGI adapter deviceIndex (null when there is none) and its LUID text.
        /// </summary>
        internal static unsafe string AdapterDescription(int deviceIndex, out string luid)
        {
            luid = null;
            if (deviceIndex < 0 || CreateDXGIFactory1(ref IID_IDXGIFactory1, out IntPtr factory) < 0) return null;
            try
            {
                // IDXGIFactory::EnumAdapters is slot 7 of its vtable, IDXGIAdapter::GetDesc slot 8.
                var enumAdapters = (delegate* unmanaged[Stdcall]<IntPtr, uint, IntPtr*, int>)(*(void***)factory)[7];
                IntPtr adapter;
                if (enumAdapters(factory, (uint)deviceIndex, &adapter) < 0) return null;
                try
                {
                    var getDesc = (delegate* unmanaged[Stdcall]<IntPtr, DXGI_ADAPTER_DESC*, int>)(*(void***)adapter)[8];
                    DXGI_ADAPTER_DESC desc;
                    if (getDesc(adapter, &desc) < 0) return null;
                    luid = $"luid_0x{(uint)desc.LuidHighPart:X8}_0x{desc.LuidLowPart:X8}";
                    return new string(desc.Description);
                }
                finally
                {
                    Marshal.Release(adapter);
                }
            }
            finally
            {
                Marshal.Release(factory);
            }
        }
    }
}
