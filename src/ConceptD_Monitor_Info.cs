namespace CreatorHub_2024
{
    /// <summary>
    /// A connected monitor of the maker's, as Detect_Current_Monitor_Info finds it in the EDID lists.
    /// </summary>
    public class ConceptD_Monitor_Info
    {
        public string Model_Name { get; set; }
        public string Device_Name { get; set; }
        public bool IsCloneMode { get; set; }
        public int Clone_index { get; set; }
        public string FullPath_Device_ID { get; set; }
        public int Monitor_Index { get; set; }
    }
}
