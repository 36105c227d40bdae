// Stand-in for the maker's Alririo_Class library, which can't be had: the split-screen settings
// kept per monitor (model name + driver ID) in the registry, under
// HKEY_CURRENT_USER\Software\DorreTor\SplitScreen. A value never written reads as false / 0.
using Microsoft.Win32;

namespace Alririo_Class
{
    public static class AlririoReadWriteRegistry
    {
        private const string ROOT = @"Software\DorreTor\SplitScreen\";

        private static string KeyOf(string model, string driverID)
        {
            // Driver IDs hold backslashes, which would open sub-keys.
            return ROOT + ((model ?? "") + "|" + (driverID ?? "")).Replace('\\', '#');
        }

        private static int Read(string model, string driverID, string name)
        {
            using RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyOf(model, driverID));
            return key?.GetValue(name) is int value ? value : 0;
        }

        private static void Write(string model, string driverID, string name, int value)
        {
            using RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyOf(model, driverID));
            key.SetValue(name, value, RegistryValueKind.DWord);
        }

        private static void Reset(string model, string driverID, string name)
        {
            using RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyOf(model, driverID), true);
            key?.DeleteValue(name, false);
        }

        public static bool Alririo_Get_Split_from_Registry(string model, string driverID) => Read(model, driverID, "Split") != 0;
        public static void Alririo_Set_Split_to_Registry(string model, string driverID, bool enable) => Write(model, driverID, "Split", enable ? 1 : 0);

        public static int Alririo_Get_SplitType_from_Registry(string model, string driverID) => Read(model, driverID, "SplitType");
        public static void Alririo_Set_SplitType_to_Registry(string model, string driverID, int type) => Write(model, driverID, "SplitType", type);

        public static int Alririo_Get_SplitType_from_Registry_Customized(string model, string driverID) => Read(model, driverID, "SplitTypeCustomized");
        public static void Alririo_Set_SplitType_to_Registry_Customized(string model, string driverID, int type) => Write(model, driverID, "SplitTypeCustomized", type);

        public static int Alririo_Get_CustomizeValue1_from_Registry(string model, string driverID) => Read(model, driverID, "CustomizeValue1");
        public static void Alririo_Set_CustomizeValue1_to_Registry(string model, string driverID, int value) => Write(model, driverID, "CustomizeValue1", value);
        public static void Alririo_Reset_CustomizeValue1_from_Registry(string model, string driverID) => Reset(model, driverID, "CustomizeValue1");

        public static int Alririo_Get_CustomizeValue2_from_Registry(string model, string driverID) => Read(model, driverID, "CustomizeValue2");
        public static void Alririo_Set_CustomizeValue2_to_Registry(string model, string driverID, int value) => Write(model, driverID, "CustomizeValue2", value);
        public static void Alririo_Reset_CustomizeValue2_from_Registry(string model, string driverID) => Reset(model, driverID, "CustomizeValue2");
    }
}
