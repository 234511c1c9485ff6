namespace PrinoVex.MergeLib
{
    /// <summary>
    /// Default item types of a folder, compared with the int RDOFolder.DefaultItemType.
    /// </summary>
    public class MailItemTypes
    {
        public const int olMailItem = 0;
        public const int olAppointmentItem = 1;
        public const int olContactItem = 2;
        public const int olTaskItem = 3;
        public const int olJournalItem = 4;
        public const int olNoteItem = 5;
    }
}
