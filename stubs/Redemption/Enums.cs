// Stand-in for the Outlook Redemption library, which cannot be had here: the enums the callers use.
namespace Redemption
{
    /// <summary>Folder kinds accepted by RDOFolders.Add; each maps to a folder item type.</summary>
    public enum rdoDefaultFolders
    {
        olFolderInbox = 6,
        olFolderCalendar = 9,
        olFolderContacts = 10,
        olFolderJournal = 11,
        olFolderNotes = 12,
        olFolderTasks = 13
    }

    /// <summary>Item types: the value of RDOFolder.DefaultItemType and the argument of RDOItems.Add.</summary>
    public enum rdoDefaultItemTypes
    {
        dtMail = 0,
        dtCalendar = 1,
        dtContact = 2,
        dtTask = 3,
        dtJournal = 4,
        dtNote = 5
    }

    /// <summary>File types for RDOMail.SaveAs and Import; the stand-in writes its own XML whatever the type.</summary>
    public enum rdoSaveAsType
    {
        olMSGUnicode = 9
    }
}
