namespace PSTMerge
{
    /// <summary>
    /// Size limit of the merged file. MaxPSTSize is in megabytes; while SetMaxPSTFileSize is false
    /// the RedemptionLibrary constructor sets it from the Outlook version.
    /// </summary>
    class MessageClass
    {
        public static bool SetMaxPSTFileSize = false;
        public static long MaxPSTSize = 0;
    }
}
