/*
 * Builds timestamp strings, counts and searches the folders of Redemption PST stores, previews a
 * chosen folder's items, and fills a table comparing per-folder item counts between a merged PST
 * and its source PSTs. The recursive count and search methods add into instance fields (folder
 * counters, found-folder flags and references) that they never reset, so callers zero those fields
 * before each run. Comparison needs createDataTable first, then openPst with count 0 for the
 * merged file to create the rows, then openPst for each source with counts 1, 2 and so on, in the
 * order of the list given to createDataTable. Preview rows go out through callbacks such as
 * mailItemEvent and comparison counts into m_objCompareTable, while mergeContacts copies contact
 * folders into the destination store and reports progress.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using PrinoVex.MergeLib;
using Redemption;
using System.Collections.Specialized;

namespace PSTMerge
{
    partial class RedemptionLibrary
    {
        // Initializing Log4net variable
        static RedemptionLibrary()
        {
            // The log4net logger named "RedemptionLibrary" is fetched in the static constructor,
            // so it exists before any member of the class runs, static ones included; every catch
            // block in this file logs through it.
            m_objLog4Net = log4net.LogManager.GetLogger("RedemptionLibrary");
        }

        //  Method which will create datetime in fixed format
        /// <summary>
        /// Method which will create datetime in fixed format
        /// </summary>
        /// <param name="p_iDay">Day in Integer format</param>
        /// <param name="p_iMonth">Month in Integer format</param>
        /// <param name="p_iSec">Seconds in Integer format</param>
        /// <param name="p_iMin">Minutes in Integer format</param>
        /// <param name="p_iHr">Hour in Integer format</param>
        /// <param name="p_iYear"> Year in Integer format</param>
        /// <returns>Date Time in string format</returns>
        private string createDateTime(int p_iDay, int p_iMonth, int p_iSec,
                                       int p_iMin, int p_iHr, int p_iYear)
        {
            // Copies the parts into locals, zero-pads each one to two digits, then joins them as
            // year-month-day hour:minute:second with dashes, a space and colons. Seconds above
            // zero are used as given. On an exception the error is logged and the empty string set
            // up here is returned.
            int day = 0;
            int month = 0;
            int hr = 0;
            int min = 0;
            int sec = 0;
            int Cursec = 0;
            string st_sec = "";
            string st_day = "";
            string st_month = "";
            string strCreatedDateTime = "";
            string st_hr = "";
            string st_min = "";
            string st_Year = "";

            try
            {
                day = p_iDay;
                month = p_iMonth;
                sec = p_iSec;
                min = p_iMin;
                hr = p_iHr;
                st_Year = p_iYear.ToString();

                // Seconds above zero are padded only when under 10, so 7 gives "07" and 42 gives
                // "42".
                if (sec > 0)
                {
                    Cursec = sec;
                    if (Cursec < 10)
                    {
                        st_sec = "0" + Cursec.ToString();
                    }
                    else
                    {
                        st_sec = Cursec.ToString();
                    }
                }
                else
                {
                    Cursec = sec;
                    if (min > 0)
                    {
                        min--;
                    }
                    st_sec = "0" + Cursec.ToString();
                }

                // Minute, hour, day and month each get one leading "0" when below 10, so 9 becomes
                // "09" and 10 stays "10"; the year is not padded and prints with as many digits as
                // it has.
                if (min < 10)
                {
                    st_min = "0" + min.ToString();
                }
                else
                {
                    st_min = min.ToString();
                }

                if (hr < 10)
                {
                    st_hr = "0" + hr.ToString();
                }
                else
                {
                    st_hr = hr.ToString();
                }

                if (day < 10)
                {
                    st_day = "0" + day.ToString();
                }
                else
                {
                    st_day = day.ToString();
                }

                if (month < 10)
                {
                    st_month = "0" + month.ToString();
                }
                else
                {
                    st_month = month.ToString();
                }

                // Worked example: day 5, month 3, hour 14, minute 8 and second 7 give month "03",
                // day "05", hour "14", minute "08" and second "07", so the text is the year
                // followed by "-03-05 14:08:07".
                System.Text.StringBuilder builder = new System.Text.StringBuilder(100);
                builder.AppendFormat("{0}-{1}-{2} {3}:{4}:{5}", st_Year, st_month, st_day, st_hr,
                    st_min, st_sec);

                strCreatedDateTime = builder.ToString();
            }
            catch (Exception p_objException)
            {
                m_objLog4Net.Error(System.DateTime.Now.ToString() 
                                   + "PSTMerge    ->  createStartDateTime    ->  "
                                   + p_objException.StackTrace 
                                   + System.Environment.NewLine 
                                   + p_objException.Message);
            }

            return strCreatedDateTime;
        }

        //  Method which will create datetime in fixed format( for start date )
        /// <summary>
        /// Method which will create datetime in fixed format( for start date )
        /// </summary>
        /// <param name="p_iDay">Day in Integer format</param>
        /// <param name="p_iMonth">Month in Integer format</param>
        /// <param name="p_iSec">Seconds in Integer format</param>
        /// <param name="p_iMin">Minutes in Integer format</param>
        /// <param name="p_iHr">Hour in Integer format</param>
        /// <param name="p_iYear"> Year in Integer format</param>
        /// <returns>Date Time in string format</returns>
        private string createStartDateTime(int p_iDay, int p_iMonth, int p_iSec,
                                            int p_iMin, int p_iHr, int p_iYear)
        {
            // Same padding and layout as createDateTime, except that a positive seconds value is
            // moved one second earlier before padding; that step leaves the minute, hour, day and
            // month untouched. On an exception a message box is shown, the error is logged and the
            // empty string is returned.
            int day = 0;
            int month = 0;
            int hr = 0;
            int min = 0;
            int sec = 0;
            int Cursec = 0;
            string st_sec = "";
            string st_day = "";
            string st_month = "";
            string strCreatedDateTime = "";
            string st_hr = "";
            string st_min = "";
            string st_Year = "";

            try
            {
                day = p_iDay;
                month = p_iMonth;
                sec = p_iSec;
                min = p_iMin;
                hr = p_iHr;
                st_Year = p_iYear.ToString();

                if (sec > 0)
                {
                    // The subtraction comes before the padding check, so 30 gives "29", 10 gives
                    // "09" and 1 gives "00".
                    Cursec = sec - 1;
                    if (Cursec < 10)
                    {
                        st_sec = "0" + Cursec.ToString();
                    }
                    else
                    {
                        st_sec = Cursec.ToString();
                    }
                }
                else
                {
                    Cursec = sec;
                    if (min > 0)
                    {
                        min--;
                    }
                    st_sec = "0" + Cursec.ToString();
                }

                if (min < 10)
                {
                    st_min = "0" + min.ToString();
                }
                else
                {
                    st_min = min.ToString();
                }

                if (hr < 10)
                {
                    st_hr = "0" + hr.ToString();
                }
                else
                {
                    st_hr = hr.ToString();
                }

                if (day < 10)
                {
                    st_day = "0" + day.ToString();
                }
                else
                {
                    st_day = day.ToString();
                }

                if (month < 10)
                {
                    st_month = "0" + month.ToString();
                }
                else
                {
                    st_month = month.ToString();
                }

                System.Text.StringBuilder builder = new System.Text.StringBuilder(100);
                builder.AppendFormat("{0}-{1}-{2} {3}:{4}:{5}", st_Year, st_month, st_day, st_hr,
                    st_min, st_sec);

                strCreatedDateTime = builder.ToString();
            }
            catch (Exception p_objException)
            {
                // This catch also shows a message box, which is modal and holds the calling thread
                // until the user closes it; the log line follows only after that.
                MessageBox.Show("Redemption class createStartDateTime" + p_objException.Message);
                m_objLog4Net.Error("Redemption class createDateTime() : "
                                   + p_objException.Message);
            }

            return strCreatedDateTime;
        }

        //  Method which will create datetime in fixed format( for end date )
        /// <summary>
        /// Method which will create datetime in fixed format( for end date )
        /// </summary>
        /// <param name="p_iDay">Day in Integer format</param>
        /// <param name="p_iMonth">Month in Integer format</param>
        /// <param name="p_iSec">Seconds in Integer format</param>
        /// <param name="p_iMin">Minutes in Integer format</param>
        /// <param name="p_iHr">Hour in Integer format</param>
        /// <param name="p_iYear"> Year in Integer format</param>
        /// <returns>Date Time in string format</returns>
        private string createEndDateTime(int p_iDay, int p_iMonth, int p_iSec, 
                                          int p_iMin, int p_iHr, int p_iYear)
        {
            // Same padding and layout as createDateTime, except that a seconds value below 59 is
            // moved one second later before padding. On an exception the message is logged and the
            // empty string is returned.
            int day = 0;
            int month = 0;
            int hr = 0;
            int min = 0;
            int sec = 0;
            int Cursec = 0;
            string st_sec = "";
            string st_day = "";
            string st_month = "";
            string strCreatedDateTime = "";
            string st_hr = "";
            string st_min = "";
            string st_Year = "";

            try
            {
                day = p_iDay;
                month = p_iMonth;
                sec = p_iSec;
                min = p_iMin;
                hr = p_iHr;
                st_Year = p_iYear.ToString();

                if (sec < 59)
                {
                    // The increment happens before the under-10 check, so 8 gives "09", 9 gives
                    // "10" with no leading zero, and 58 gives "59".
                    Cursec = sec + 1;
                    if (Cursec < 10)
                    {
                        st_sec = "0" + Cursec.ToString();
                    }
                    else
                    {
                        st_sec = Cursec.ToString();
                    }
                }
                else
                {
                    if (min < 59)
                    {
                        min++;
                    }
                    st_sec = "0" + Cursec.ToString();
                }

                if (min < 10)
                {
                    st_min = "0" + min.ToString();
                }
                else
                {
                    st_min = min.ToString();
                }

                if (hr < 10)
                {
                    st_hr = "0" + hr.ToString();
                }
                else
                {
                    st_hr = hr.ToString();
                }

                if (day < 10)
                {
                    st_day = "0" + day.ToString();
                }
                else
                {
                    st_day = day.ToString();
                }

                if (month < 10)
                {
                    st_month = "0" + month.ToString();
                }
                else
                {
                    st_month = month.ToString();
                }

                System.Text.StringBuilder builder = new System.Text.StringBuilder(100);
                builder.AppendFormat("{0}-{1}-{2} {3}:{4}:{5}", st_Year, st_month, st_day, st_hr,
                    st_min, st_sec);

                strCreatedDateTime = builder.ToString();
            }
            catch (Exception p_objException)
            {
                m_objLog4Net.Error("Redemption class createEndDateTime() : "
                                   + p_objException.Message);
                m_objLog4Net.Error("StackTrace:" + p_objException.Message);
            }

            return strCreatedDateTime;
        }

        // Gets Folder Count
        /// <summary>
        /// Method to Count number of folder 
        /// </summary>
        /// <param name="p_objFolder">Root Folder</param>
        /// <returns>Folder Count</returns>
        public int getFolderCount(Redemption.RDOFolder p_objFolder)
        {
            // Counts every folder below p_objFolder at any depth, but not p_objFolder itself, by
            // depth-first recursion that adds into m_iTotalFolderCount. The recursive calls'
            // return values are ignored because they have already added into the same field.
            // mergeContacts and mergecontactfunction also assign this field, so zero it right
            // before calling. Example: with the field at 0, a root with two subfolders, one of
            // which holds three more, leaves 5. After an exception the count reached so far is
            // still returned.
            try
            {
                int iFolderCount = p_objFolder.Folders.Count;
                // Redemption folder collections are indexed from 1, so the loop runs from 1
                // through Count inclusive.
                for (int iLoopVar = 1; iLoopVar <= iFolderCount; iLoopVar++)
                {
                    Redemption.RDOFolder objSubFolder = p_objFolder.Folders[iLoopVar];

                    m_iTotalFolderCount++;

                    // A leaf has already been counted by the increment above, so recursion is only
                    // needed for folders with children.
                    if (objSubFolder.Folders.Count > 0)
                    {
                        getFolderCount(objSubFolder);
                    }
                }

            }
            catch (Exception p_objException)
            {
                m_objLog4Net.Error( " RedemptionClass - getFolderCount() : " + p_objException.Message);
                m_objLog4Net.Error( "StackTrace:" + p_objException.Message);
            }

            return m_iTotalFolderCount;
        }

        // Gets Folder Count
        /// <summary>
        /// Method to Count number of User folder 
        /// </summary>
        /// <param name="p_objFolder">Root Folder</param>
        /// <returns>User Folder Count</returns>
        public int getSubFolderCount(Redemption.RDOFolder p_objFolder)
        {
            try
            {
                // Works like getFolderCount but adds into m_iSubFolderCount, so the two tallies do
                // not mix; this method never resets that field either, and whatever it holds is
                // returned, even after an exception.
                int iFolderCount = p_objFolder.Folders.Count;
                for (int iLoopVar = 1; iLoopVar <= iFolderCount; iLoopVar++)
                {
                    Redemption.RDOFolder objSubFolder = p_objFolder.Folders[iLoopVar];
                    m_iSubFolderCount++;

                    if (objSubFolder.Folders.Count > 0)
                    {
                        getSubFolderCount(objSubFolder);
                    }
                }

            }
            catch (Exception p_objException)
            {
                m_objLog4Net.Error( " RedemptionClass - getSubFolderCount() : " + p_objException.Message);
                m_objLog4Net.Error( "StackTrace:" + p_objException.Message);
            }

            return m_iSubFolderCount;
        }

        // Method to search for similar folder
        /// <summary>
        /// Method to search for Common folder in PST files
        /// </summary>
        /// <param name="p_objFolder">Root Folder</param>
        /// <param name="f_strFolderToSearch">Folder to Search</param>
        /// <param name="f_strParentName">Folder if having a Parent with Same Name</param>
        /// <param name="f_strFolderPath">Path of the Folder</param>
        /// <returns></returns>
        public bool searchSimilarFolder(Redemption.RDOFolder p_objFolder,
                                         string f_strFolderToSearch,
                                         string f_strParentName, string f_strFolderPath)
        {
            try
            {
                // Searches depth-first below p_objFolder for a folder whose name and
                // store-relative path both equal the arguments, ignoring case. A hit is kept in
                // m_objSimilarFolder and sets m_bIsSimilar; neither is cleared here, so a true
                // left by an earlier search is returned even when nothing matches now.
                int iFolderCount = p_objFolder.Folders.Count;
                for (int iLoopVar = 1; iLoopVar <= iFolderCount; iLoopVar++)
                {
                    Redemption.RDOFolder2 objSubFolder = (Redemption.RDOFolder2)p_objFolder.Folders[iLoopVar];
                    string strFolderPath = objSubFolder.FolderPath;
                    // The name cut out of FolderPath is always m_objDestinationStore's, so
                    // f_strFolderPath must be in the same reduced form: with destination "Dest",
                    // "\\Dest\Inbox\Sub" becomes "\\\Inbox\Sub".
                    strFolderPath = strFolderPath.Replace(m_objDestinationStore.Name, "");

                    if (objSubFolder.Name.Equals(f_strFolderToSearch, StringComparison.OrdinalIgnoreCase)
                        && (strFolderPath.Equals(f_strFolderPath, StringComparison.OrdinalIgnoreCase)))
                    {
                        //  If folder to search are found
                        m_objSimilarFolder = objSubFolder;
                        m_bIsSimilar = true;
                        break;
                    }

                    if (objSubFolder.Folders.Count > 0)
                    {
                        // The return value is ignored because a match in the subtree is reported
                        // through m_bIsSimilar and m_objSimilarFolder.
                        searchSimilarFolder(objSubFolder, f_strFolderToSearch, f_strParentName, f_strFolderPath);
                    }
                }
            }
            catch (Exception p_objException)
            {
                m_objLog4Net.Error( " RedemptionClass -> searchSimilarFolder() : "
                           + p_objException.Message 
                           + "Stack Strace : " 
                           + p_objException.StackTrace);
            }

            return m_bIsSimilar;
        }

        /// <summary>
        /// Method to Search Parent Folder
        /// </summary>
        /// <param name="p_objFolder">Root Folder</param>
        /// <param name="f_strFolderToSearch">Folder to Search</param>
        /// <returns></returns>
        public bool searchParentFolder(Redemption.RDOFolder p_objFolder, string f_strFolderToSearch)
        {
            try
            {
                // Searches depth-first below p_objFolder for a folder whose name alone equals
                // f_strFolderToSearch, ignoring case, so a folder of that name at any depth can
                // match. A hit is stored in m_objParentFolder and sets m_bIsParent, which is
                // returned; neither is reset here, so the caller clears m_bIsParent before a new
                // search.
                int iFolderCount = p_objFolder.Folders.Count;
                for (int iLoopVar = 1; iLoopVar <= iFolderCount; iLoopVar++)
                {
                    Redemption.RDOFolder objSubFolder = p_objFolder.Folders[iLoopVar];

                    if (objSubFolder.Name.Equals(f_strFolderToSearch, StringComparison.OrdinalIgnoreCase))
                    {
                        //  If folder to search are found
                        m_objParentFolder = objSubFolder;
                        m_bIsParent = true;
                        break;
                    }

                    if (objSubFolder.Folders.Count > 0)
                    {
                        // As in searchSimilarFolder, the result comes back through the fields, not
                        // through the return value.
                        searchParentFolder(objSubFolder, f_strFolderToSearch);
                    }
                }
            }
            catch (Exception p_objException)
            {
                m_objLog4Net.Error( " RedemptionClass - searchParentFolder() : " + p_objException.Message);
                m_objLog4Net.Error( "StackTrace:" + p_objException.Message);
            }

            return m_bIsParent;
        }

        //  Method which will preview Items in a PST file
        /// <summary>
        /// Method to Preview itesm in a PST File
        /// </summary>
        /// <param name="p_strMergedPstPath">Merge PST Path</param>
        /// <param name="p_strFolderClick">Folder selected for preview item</param>
        /// <param name="p_bIsRoot">Is Root node</param>
        public void previewItemDisplay(string p_strMergedPstPath, string p_strFolderClick, string p_strParentName, bool p_bIsRoot)
        {
            try
            {
                // Opens the PST at p_strMergedPstPath through m_objSourceRDOSession, keeps the
                // store in m_objMergeSourceStore, then hands its IPM root folder to displayItems
                // to fill the preview grids. This method neither removes the store nor logs off.
                // Failures are logged and not rethrown, so the caller sees no error.
                m_objMergeSourceStore = m_objSourceRDOSession.LogonPstStore(p_strMergedPstPath);
                displayItems(m_objMergeSourceStore.IPMRootFolder, p_strFolderClick, p_strParentName, p_bIsRoot);
            }
            catch (Exception p_objException)
            {
                m_objLog4Net.Error( " RedemptionClass - previewItemDisplay() : " + p_objException.Message);
                m_objLog4Net.Error( "StackTrace:" + p_objException.Message);
            }
        }

        /// <summary>
        /// Method to Display items in a PST file
        /// </summary>
        /// <param name="startFolder">RDO Fold which has to be displayed</param>
        /// <param name="p_strFolderClick">Folder selected for preview item</param>
        /// <param name="p_strParentName">Parent name of the selected folder</param>
        /// <param name="p_bIsRoot">Is Root node</param>
        public void displayItems(RDOFolder startFolder, string p_strFolderClick,
            string p_strParentName, bool p_bIsRoot)
        {
            try
            {
                // When p_bIsRoot is true and startFolder holds items, only those items are listed,
                // as mail, and the method returns without looking at subfolders. Otherwise every
                // subfolder is walked depth-first, and each one whose name and parent's name match
                // the clicked folder gets a listing chosen by its DefaultItemType.
                if ((startFolder.Items.Count > 0) && (p_bIsRoot==true))
                {
                    string strSender = "";
                    string strSubject = "";
                    string strReceivedTime = "";
                    string strSize = "";
                    // Columns are set up once, before any row is sent; each row then goes out with
                    // its 0-based position in this listing.
                    addMailColumnsEvent(); //Mail Data
                    int iRowCnt = 0;
                    decimal decSizeinKB=0;

                    foreach (var objNode in startFolder.Items)
                    {
                        RDOMail objItem = (RDOMail)objNode;
                        strSender = objItem.SenderName;
                        strSubject = objItem.Subject;
                        strReceivedTime = objItem.ReceivedTime.ToString();
                        // Size is divided as a decimal to keep the fraction, and "#0" rounds to a
                        // whole number while always printing at least one digit: 1536 bytes is 1.5
                        // KB and shows "2", and 300 bytes shows "0".
                        decSizeinKB = (decimal)objItem.Size/1024;
                        strSize = decSizeinKB.ToString("#0");

                        // Adding Value to mail datagrid view
                        mailItemEvent(strSender, strSubject, strReceivedTime, strSize, iRowCnt); //Mail Data
                        iRowCnt++;
                    }

                    // Returning here keeps the subfolder walk below from running for a root
                    // listing.
                    return;
                }
                // Subfolders are visited in collection order, and each visited folder is searched
                // below as well, at the end of the loop body, whether or not it matched.
                foreach (RDOFolder objSubFolder in startFolder.Folders)
                {
                    // Matching uses both the folder's name and its parent's name, ignoring case,
                    // so folders that share a name under different parents are told apart; the
                    // walk goes on after a match, so every matching folder in the tree is listed.
                    if (objSubFolder.Name.Equals(p_strFolderClick, StringComparison.OrdinalIgnoreCase)
                        && objSubFolder.Parent.Name.Equals(p_strParentName, StringComparison.OrdinalIgnoreCase))
                    {
                        // Displaying Mail items
                        if (objSubFolder.DefaultItemType == MailItemTypes.olMailItem)
                        {
                            string strSender = "";
                            string strSubject = "";
                            string strReceivedTime = "";
                            string strSize = "";
                            // Columns are set up before the item count is checked, so an empty
                            // folder still gets its mail columns and no rows.
                            addMailColumnsEvent(); //Mail Data
                            if (objSubFolder.Items.Count > 0)
                            {
                                int iRowCnt = 0;
                                decimal decSizeinKB = 0;

                                foreach (var objNode in objSubFolder.Items)
                                {
                                    // Every item is cast to RDOMail; if the cast fails it throws,
                                    // and the catch at the end of the method logs it and ends the
                                    // whole walk.
                                    RDOMail objItem = (RDOMail)objNode;
                                    strSender = objItem.SenderName;
                                    strSubject= objItem.Subject;
                                    strReceivedTime = objItem.ReceivedTime.ToString();

                                    // Same KB conversion as the root listing: 2560 bytes is 2.5 KB
                                    // and shows "3".
                                    decSizeinKB = (decimal)objItem.Size / 1024;
                                    strSize = decSizeinKB.ToString("#0");

                                    // Adding Value to mail datagrid view
                                    mailItemEvent(strSender, strSubject, strReceivedTime, strSize, iRowCnt); //Mail Data

                                    iRowCnt++;
                                }
                            }

                        }

                        // Displaying Contact items
                        if (objSubFolder.DefaultItemType == MailItemTypes.olContactItem)
                        {
                            // Contact rows carry the first, middle and last name and the first
                            // e-mail address.
                            string strFirstName = "";
                            string strMiddleName = "";
                            string strLastName = "";
                            string strEmail1Address = "";
                            addContactColEvent(); // Contact Data

                            if (objSubFolder.Items.Count > 0)
                            {
                                int iRowCnt = 0;
                                // Items of another type, such as distribution lists, are passed
                                // over.
                                foreach (var objNode in objSubFolder.Items)
                                {
                                    RDOContactItem objContact = objNode as RDOContactItem;
                                    if (objContact == null)
                                        continue;
                                    strFirstName = objContact.FirstName;
                                    strMiddleName = objContact.MiddleName;
                                    strLastName = objContact.LastName;
                                    strEmail1Address = objContact.Email1Address;

                                    // Adding Value to mail datagrid view
                                    contactItemEvent(strFirstName, strMiddleName, strLastName, strEmail1Address, iRowCnt); // Contact Data
                                    // The counter only moves for rows actually sent, so row
                                    // indices stay contiguous across skipped items: contact, list,
                                    // contact gives rows 0 and 1.
                                    iRowCnt++;
                                }
                            }

                        }

                        // Displaying Calender items
                        if (objSubFolder.DefaultItemType == MailItemTypes.olAppointmentItem)
                        {
                            // The DefaultItemType checks are separate ifs, but a folder has a
                            // single default type, so each matching folder gets at most one
                            // listing.
                            string strStartDate = "";
                            string strClndSubject = "";
                            string strLocation = "";
                            addCalenderColEvent(); //  Calender Data
                            if (objSubFolder.Items.Count > 0)
                            {
                                int iRowCnt = 0;
                                // The foreach casts every item to RDOAppointmentItem, so an item
                                // of another type throws and the outer catch logs it and stops the
                                // walk; each row carries start, subject and location.
                                foreach (RDOAppointmentItem objCalender in objSubFolder.Items)
                                {
                                    strStartDate = objCalender.Start.ToString();
                                    strClndSubject = objCalender.Subject;
                                    strLocation = objCalender.Location;
                                    //  Adding Value to mail datagrid view
                                    calenderItemEvent(strStartDate, strClndSubject, strLocation, iRowCnt); // Calender Data
                                    iRowCnt++;
                                }
                            }

                        }

                        //  Displaying Journal items
                        if (objSubFolder.DefaultItemType == MailItemTypes.olJournalItem)
                        {
                            string strJounralSubject = "";
                            string strJournalType = "";
                            string strJounralStartDate = "";
                            string strJounralDuration = "";
                            // Journal rows carry subject, journal type, start and duration as
                            // text.
                            addJournalColEvent(); // preview journal grid


                            if (objSubFolder.Items.Count > 0)
                            {
                                int iRowCnt = 0;
                                // Items are cast in the foreach just as in the calendar loop, with
                                // the same result for an item of another type.
                                foreach (RDOJournalItem objJournal in objSubFolder.Items)
                                {
                                    strJounralSubject = objJournal.Subject;
                                    strJournalType = objJournal.Type;
                                    strJounralStartDate = objJournal.Start.ToString();
                                    strJounralDuration = objJournal.Duration.ToString();

                                    // Adding Value to preview journal data grid
                                    jounalItemEvent(strJounralSubject, strJournalType, strJounralStartDate,
                                        strJounralDuration, iRowCnt); 
                                    iRowCnt++;
                                }
                            }

                        }

                        // Displaying Notes items
                        if (objSubFolder.DefaultItemType == MailItemTypes.olNoteItem)
                        {
                            string strNoteSubject = "";
                            string strModifiedDate = "";
                            addNoteColEvent(); // preview Note grid

                            if (objSubFolder.Items.Count > 0)
                            {
                                int iRowCnt = 0;
                                foreach (RDONoteItem objNote in objSubFolder.Items)
                                {
                                    strNoteSubject = objNote.Subject;
                                    // The note's date column is filled from ReceivedTime.
                                    strModifiedDate = objNote.ReceivedTime.ToString();

                                    // Adding Value to preview note data grid
                                    noteItemEvent(strNoteSubject, strModifiedDate, iRowCnt); 
                                    iRowCnt++;
                                }
                            }

                        }

                        //  Displaying Tasks items
                        if (objSubFolder.DefaultItemType == MailItemTypes.olTaskItem)
                        {
                            string strTaskSubject = "";
                            string strTaskStatus = "";
                            string strDueDate = "";
                            string strCompletePercentage = "";
                            string strCategories = "";
                            addTaskColEvent(); // preview task grid

                            if (objSubFolder.Items.Count > 0)
                            {
                                int iRowCnt = 0;
                                // Status, due date and percent complete are turned into text with
                                // ToString, so 50 percent becomes "50"; Categories is passed on as
                                // the item's category string unchanged.
                                foreach (RDOTaskItem objTask in objSubFolder.Items)
                                {
                                    strTaskSubject = objTask.Subject;
                                    strTaskStatus = objTask.Status.ToString();
                                    strDueDate = objTask.DueDate.ToString();
                                    strCompletePercentage = objTask.PercentComplete.ToString();
                                    strCategories = objTask.Categories;

                                    // Adding Value to preview task data grid
                                    taskItemEvent(strTaskSubject, strTaskStatus, strDueDate,
                                        strCompletePercentage, strCategories, iRowCnt);
                                    iRowCnt++;
                                }
                            }
                        }
                    }

                    //  If Folder has subfolder
                    if (objSubFolder.Folders.Count > 0)
                    {
                        // Every subfolder with children is searched too, with the same arguments
                        // and whatever its own match result, so matches at any depth are found.
                        displayItems(objSubFolder, p_strFolderClick, p_strParentName, p_bIsRoot);
                    }
                } //  End Foreach
            }
            catch (Exception p_objException)
            {
                // Errors are logged and swallowed; rows already sent to the callbacks are not
                // withdrawn.
                m_objLog4Net.Error( " RedemptionClass -> displayItems() : " + p_objException.Message);
                m_objLog4Net.Error( "StackTrace:" + p_objException.Message);
            }
        }

        /// <summary>
        /// Method converts Normal string to MD5 string
        /// </summary>
        /// <param name="input">Normal string</param>
        /// <returns>MD5 string</returns>
        private string createMD5Hash(string input)
        {
            // Use input string to calculate MD5 hash
            System.Security.Cryptography.MD5 md5Hash = System.Security.Cryptography.MD5.Create();
            // The input is lowercased first, so "ABC" and "abc" hash alike. ASCII encoding turns
            // each non-ASCII character into '?', so strings that differ only in such characters
            // also hash alike. A null input throws, and with no catch here the exception reaches
            // the caller.
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input.ToLower());
            byte[] hash = md5Hash.ComputeHash(inputBytes);

            System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();
            // Each of the 16 hash bytes is written as two uppercase hex digits, with "X2" padding
            // small values (byte 10 becomes "0A"), giving a 32-character string.
            for (int i = 0; i < hash.Length; i++)
            {
                sBuilder.Append(hash[i].ToString("X2"));
            }
            return sBuilder.ToString();
        }

        /// <summary>
        /// Method to create Data Table for comparing folders in PST
        /// </summary>
        /// <param name="p_objListOfPst">Files/Folder list to create Data Table</param>
        public void createDataTable(System.Collections.ArrayList p_objListOfPst)
        {
            try
            {
                // Builds a fresh comparison table on each call, replacing any earlier one. Columns
                // 0 to 2 are FolderName, FolderPath and "Merged PST", and one Int32 column per
                // entry of p_objListOfPst follows from index 3 in list order, which is why openPst
                // maps file count n to column n + 2.
                m_objCompareTable = new DataTable();

                //  Creating column
                m_objCompareTable.Columns.Add("FolderName", System.Type.GetType("System.String"));
                m_objCompareTable.Columns.Add("FolderPath", System.Type.GetType("System.String"));
                m_objCompareTable.Columns.Add("Merged PST", System.Type.GetType("System.Int32"));
                // FolderPath is the primary key, so a store-relative path can sit in only one row,
                // and openPst and the traversals find rows by it with Rows.Find; adding a second
                // row with the same path throws a constraint error.
                DataColumn[] PrimaryKeyColumns = new DataColumn[1] 
                    { 
                        m_objCompareTable.Columns[1]
                    };

                // Assigning Primary key
                m_objCompareTable.PrimaryKey = PrimaryKeyColumns;

                // Dynamically adding columns
                foreach (string strPstName in p_objListOfPst)
                {
                    // Columns are named by the file name without its folder or extension, so
                    // "mail\a.pst" gives "a". Two files with the same short name would give the
                    // same column name; the second Add then throws, the catch below logs it, and
                    // later files get no column.
                    string strShortFileName = System.IO.Path.GetFileNameWithoutExtension(strPstName);
                    m_objCompareTable.Columns.Add(strShortFileName
                     , System.Type.GetType("System.Int32"));
                }
            }
            catch (Exception p_objException)
            {
                m_objLog4Net.Error(" RedemptionClass -> createDataTable() : " 
                    + p_objException.Message 
                    + " Stack Strace : " 
                    + p_objException.StackTrace);
            }
        }

        /// <summary>
        /// Method to Open PST and insert the itemcount in DataTable
        /// </summary>
        /// <param name="p_strSourcePstPath">File/Folder path of PST files</param>
        /// <param name="p_iPstCnt">counter number associated with PST</param>
        public void openPst(string p_strSourcePstPath, int p_iPstCnt, bool p_bIsJoin)
        {
            try
            {

                // Count 0 selects column 2 ("Merged PST"), and a count n above 0 selects column n
                // + 2, so count 1 writes column 3, the first file of the list given to
                // createDataTable.
                int iColumnIndex = 0;

                // Setting index for merged PST and for PST
                if (p_iPstCnt == 0)
                {
                    iColumnIndex = 2;
                }
                else if ((p_iPstCnt > 0))
                {
                    iColumnIndex = p_iPstCnt + 2;
                }
                // Initializing PST and getting root folder
                if (lstOfPwdPSTFiles.Contains(p_strSourcePstPath))
                {
                    // Files listed in lstOfPwdPSTFiles are opened through m_objDestRDOSession with
                    // the password stored for that path; the other files go through
                    // m_objSourceRDOSession. In each branch a new session object replaces the one
                    // in use if it is not logged on.
                    if (!m_objDestRDOSession.LoggedOn)
                        m_objDestRDOSession = new Redemption.RDOSession();
                    m_objSourceStore = m_objDestRDOSession.LogonPstStore(p_strSourcePstPath,
                        2, "", lstOfPwdPSTFiles[p_strSourcePstPath].ToString());
                }
                else
                {
                    if (!m_objSourceRDOSession.LoggedOn)
                        m_objSourceRDOSession = new Redemption.RDOSession();
                    m_objSourceStore = m_objSourceRDOSession.LogonPstStore(p_strSourcePstPath);
                }
                
                // Inserting count of root folder items
                if (iColumnIndex == 2)
                {
                    // The count-0 run adds the root row, keyed "\RootFolder", with its root item
                    // count; every other row is also created only by this run, so it has to come
                    // before the others.
                    m_objCompareTable.Rows.Add("RootFolder", @"\RootFolder", m_objSourceStore.IPMRootFolder.Items.Count);
                }
                else
                {
                    if (p_bIsJoin)
                    {
                        // In join mode each file's root items sit in the merged file's top folder
                        // that joinPST named after the file. Example: "a.pst" is the row "\\\a".
                        DataRow foundRow = m_objCompareTable.Rows.
                            Find(@"\\\" + System.IO.Path.GetFileNameWithoutExtension(p_strSourcePstPath));

                        if (foundRow != null)
                        {
                            foundRow[iColumnIndex] = m_objSourceStore.IPMRootFolder.Items.Count;
                        }
                    }
                    else
                    {
                        // In merge mode each file's root item count goes into the single
                        // "\RootFolder" row.
                        DataRow foundRow = m_objCompareTable.Rows.Find(@"\RootFolder");

                        if (foundRow != null)
                        {
                            foundRow[iColumnIndex] = m_objSourceStore.IPMRootFolder.Items.Count;
                        }
                    }
                }
                
                // Starting folder traversal
                if (p_bIsJoin)
                {
                    // Join mode maps each file's folder paths into that file's own top folder in
                    // the merged store; merge mode compares the reduced paths as they stand.
                    traverseJoinFolders(m_objSourceStore.IPMRootFolder, iColumnIndex);
                }
                else
                {
                    traverseFolder(m_objSourceStore.IPMRootFolder, iColumnIndex);
                }

                // logging off
                if (p_iPstCnt > 0)
                {
                    // The store is removed only for counts above 0, so the count-0 store stays in
                    // place; the source session is logged off in either case.
                    m_objSourceStore.Remove();
                }

                m_objSourceRDOSession.Logoff();

            }
            catch (Exception p_objException)
            {
                // Errors are logged and not rethrown, so rows not reached before a failure keep
                // DBNull in this file's column.
                m_objLog4Net.Error(" RedemptionClass -> openPst() : " 
                    + p_objException.Message 
                    + " Stack Trace : " 
                    + p_objException.StackTrace);
            }
        }

        /// <summary>
        /// Method to traverse PST folders
        /// </summary>
        /// <param name="p_objFolder">Folder with which traversing has to be started</param>
        /// <param name="p_iColumnIndex">Column index for table</param>
        private void traverseFolder(Redemption.RDOFolder p_objFolder, int p_iColumnIndex)
        {
            try
            {
                // Walks p_objFolder depth-first. For column 2 it adds one row per folder with its
                // name, store-relative path and item count; for any other column it looks up the
                // row with the same path and writes the count there. Folders missing from the
                // count-0 store get no row and are left out, and rows with no matching folder keep
                // DBNull in that column.
                int iFolderCount = p_objFolder.Folders.Count;

                for (int iLoopVar = 1; iLoopVar <= iFolderCount; iLoopVar++)
                {
                    Redemption.RDOFolder2 objSubFolder = (Redemption.RDOFolder2)p_objFolder.Folders[iLoopVar];

                    // Adding Items count to DataTable, depending upon the
                    // column index ( for RootFolder or PST )
                    if (p_iColumnIndex == 2)
                    {
                        string strFolderPath = objSubFolder.FolderPath;
                        // With store name "Src", "\\Src\Inbox" becomes "\\\Inbox", the same key
                        // that "\\Merged\Inbox" reduces to, so matching folders of different files
                        // share one row.
                        strFolderPath = strFolderPath.Replace(m_objSourceStore.Name, "");

                        // A second folder that reduces to the same path makes Add throw; the catch
                        // below logs it, and the loop at this level ends.
                        m_objCompareTable.Rows.Add(objSubFolder.Name,
                            strFolderPath, objSubFolder.Items.Count);
                    }
                    else
                    {
                        string strFolderPath = objSubFolder.FolderPath;
                        strFolderPath = strFolderPath.Replace(m_objSourceStore.Name, "");

                        DataRow foundRow = m_objCompareTable.Rows.Find(strFolderPath);

                        if (foundRow != null)
                        {
                            foundRow[p_iColumnIndex] = objSubFolder.Items.Count;
                        }
                    }

                    // if subfolder count > 0 call traverse folder
                    if (objSubFolder.Folders.Count > 0)
                        traverseFolder(objSubFolder, p_iColumnIndex);
                }
            }
            catch (Exception p_objException)
            {
                m_objLog4Net.Error( " RedemptionClass -> traverseFolder() : " 
                    + p_objException.Message
                    + "Stack Strace : " 
                    + p_objException.StackTrace);
            }
        }

        /// <summary>
        /// Method to traverse for joined PST folders
        /// </summary>
        /// <param name="p_objFolder"> Folder with which traversing has to be started</param>
        /// <param name="p_iColumnIndex">Column index for table</param>
        private void traverseJoinFolders(Redemption.RDOFolder p_objFolder, int p_iColumnIndex)
        {
            try
            {
                // Same walk as traverseFolder; only the lookup for columns other than 2 differs,
                // moving each path under the file's join folder. Column 2 rows come from the
                // merged store, where the join folders are ordinary top folders, so those paths
                // already contain them.
                int iFolderCount = p_objFolder.Folders.Count;

                for (int iLoopVar = 1; iLoopVar <= iFolderCount; iLoopVar++)
                {
                    Redemption.RDOFolder2 objSubFolder = (Redemption.RDOFolder2)p_objFolder.Folders[iLoopVar];
                    
                    // Adding Item count to DataTable, depending upon the
                    // column index ( for RootFolder or PST )
                    if (p_iColumnIndex == 2)
                    {
                        string strFolderPath = objSubFolder.FolderPath;
                        strFolderPath = strFolderPath.Replace(m_objSourceStore.Name, "");

                        m_objCompareTable.Rows.Add(objSubFolder.Name
                            , strFolderPath, objSubFolder.Items.Count);
                    }
                    else
                    {
                        string strFolderPath = objSubFolder.FolderPath;
                        // In join mode the source store name is replaced by the per-file join
                        // folder name, so the path matches where that file's folders sit in the
                        // merged file: the column's name, the file name joinPST gave that folder.
                        // Example: in column "a" "\\Store\Inbox" becomes "\\\a\Inbox".
                        strFolderPath = strFolderPath.Replace(m_objSourceStore.Name, @"\" + m_objCompareTable.Columns[p_iColumnIndex].ColumnName);

                        // Folders of the file with no counterpart under its join folder find no
                        // row and are skipped.
                        DataRow foundRow = m_objCompareTable.Rows.Find(strFolderPath);

                        if (foundRow != null)
                        {
                            foundRow[p_iColumnIndex] = objSubFolder.Items.Count;
                        }
                    }

                    // Checking subfolders count
                    if (objSubFolder.Folders.Count > 0)
                        traverseJoinFolders(objSubFolder, p_iColumnIndex);
                }
            }
            catch (Exception p_objException)
            {
                m_objLog4Net.Error(" RedemptionClass -> traverseJoinFolders() : "
                    + p_objException.Message 
                    + "Stack Strace : " 
                    + p_objException.StackTrace);
            }
        }

        // Method to merge Contacts
        public void mergeContacts(string p_strSourcePstPath, int iPstCnt, bool p_bIsMerge, bool p_bRemoveDuplicates)
        {
            try
            {
                // Opens the source PST and, in join mode, copies each top-level folder whose
                // default item type is contact into a new top folder of the destination store,
                // reporting names and progress on the way. Merge mode only resets the counters. A
                // failure is logged, the source is logged off through sourceLogoff, and the
                // exception is rethrown to the caller.
                m_iFolderCnt = 0;
                int iProgresVal = 0;
                float fPercentage = 0;
                string strCurrProcStatus = "";
                m_iPstCnt = iPstCnt;

                // Opening Source PST
                if (lstOfPwdPSTFiles.Contains(p_strSourcePstPath))
                {
                    if (!m_objDestRDOSession.LoggedOn)
                        m_objDestRDOSession = new Redemption.RDOSession();
                    m_objSourceStore = m_objDestRDOSession.LogonPstStore(p_strSourcePstPath,
                        2, "", lstOfPwdPSTFiles[p_strSourcePstPath].ToString());
                }
                else
                {
                    // A new source session is created on every call here, whether or not the
                    // previous one is logged on.
                    m_objSourceRDOSession = new Redemption.RDOSession();
                    m_objSourceStore = m_objSourceRDOSession.LogonPstStore(p_strSourcePstPath);
                }


                // When joining PST
                if (!p_bIsMerge)
                {
                    // The new top folder is named after the file number, so count 3 gives
                    // "Personal Folder (3)".
                    m_objDestFolder =  m_objDestinationStore.IPMRootFolder.Folders.Add
                        ("Personal Folder (" + iPstCnt+")");
                    MergeProgressM_C(iPstCnt);
                    m_iTotalFolderCount = 0;
                    // The progress total counts every top-level folder of the source, while the
                    // counter below counts only contact folders: with 8 top folders, the third
                    // contact folder reports 3 / 8 * 100 = 37.5, cast to 37.
                    m_iTotalFolderCount = m_objSourceStore.IPMRootFolder.Folders.Count;

                    strCurrProcStatus = m_objDestFolder.Name;
                    // The first callback announces the new destination folder under rootNodeText;
                    // m_ParentFolderText then holds its name so that each copied folder is
                    // reported under it, and subFolderList is emptied after this first call.
                    addingNodesEvent(strCurrProcStatus,
                        m_bRootflag, subFolderList , m_iTotalFolderCount, rootNodeText);

                    m_ParentFolderText = strCurrProcStatus;
                    subFolderList.Clear();

                    // Copying each contact folder
                    foreach (RDOFolder objSubFolder in m_objSourceStore.IPMRootFolder.Folders)
                    {
                        // Only direct children of the IPM root are examined; this loop does not
                        // descend into subfolders.
                        if (objSubFolder.DefaultItemType == MailItemTypes.olContactItem)
                        {
                            m_iFolderCnt++;
                            // With m_bIsDemoVer set, two contact folders are copied; the third
                            // sets progress to 100 and ends the loop before any copy.
                            if (m_bIsDemoVer)
                            {
                                if (m_iFolderCnt > 2)
                                {
                                    iProgresVal = 100;
                                    MergeProgress_C(iProgresVal);
                                    break;
                                }
                            }
                            // The status text is the folder name with its item count in brackets,
                            // as in "Contacts [42]".
                            strCurrProcStatus = objSubFolder.Name + " [" + objSubFolder.Items.Count + "]";
                            // CopyTo puts a copy of the source folder under the per-file folder
                            // created above.
                            objSubFolder.CopyTo(m_objDestFolder);
                            fPercentage = ((float)m_iFolderCnt / (float)m_iTotalFolderCount) * 100;
                            iProgresVal = (int)fPercentage;
                            addingNodesEvent(strCurrProcStatus,
                               m_bRootflag, subFolderList, m_iTotalFolderCount, m_ParentFolderText);

                            // After each copy the callbacks get the file number, the source path
                            // and the folder name, then the rounded-down percentage.
                            MergeFldrMsgProgress_C(iPstCnt, p_strSourcePstPath, objSubFolder.Name);
                            MergeProgress_C(iProgresVal);

                        }
                    }// End traverse folder
                }

                //  When merging PST
                if (p_bIsMerge)
                {
                    // Merge mode copies nothing here and only zeroes the counters shared with
                    // getFolderCount and mergecontactfunction.
                    m_iFolderCnt = 0;
                    m_iTotalFolderCount = 0;
                }
                //  Logging off
                m_objSourceStore.Remove();
                // The source store is removed and the session logged off in both modes.
                m_objSourceRDOSession.Logoff();


            }
            catch (Exception p_objException)
            {
                m_objLog4Net.Error(" RedemptionClass -> mergecontacts() : " + p_objException.Message);
                m_objLog4Net.Error(" StackTrace" + p_objException.StackTrace);
                // sourceLogoff is called before the rethrow, and throw with no operand keeps the
                // original stack trace for the caller.
                sourceLogoff();
                throw;
            }
        }

        /// <summary>
        /// Merging the folders of the source PST into the destination
        /// </summary>
        /// <param name="p_SourceStore">Source PST store</param>
        /// <param name="p_DestStore">Destination PST store</param>
        /// <param name="p_pstcount">Count of pst which is being merged</param>
        /// <param name="p_bisRmvDupli">True or False - to remove duplicate or not</param>
        /// <returns>None</returns>
        public void mergecontactfunction(RDOPstStore p_SourceStore, RDOPstStore p_DestStore
            , int p_pstcount, bool p_bisRmvDupli, bool p_bMergeContacts)
        {
            // Walks the top-level folders of m_objSourceStore, which must already be open, handing
            // each to mergePSTItems with its full path and reporting progress after each one. The
            // counters, m_folderList and m_bMergeContact are reset or set before the walk. The
            // Count read just before the try means a null store throws to the caller instead of
            // being logged.
            m_iFolderCnt = 0;
            m_iTotalFolderCount = 0;
            m_folderList = new ListDictionary();
            m_bMergeContact = p_bMergeContacts;
            int iFolderCount = m_objSourceStore.IPMRootFolder.Folders.Count;
            try
            {
                m_iTotalFolderCount = m_objSourceStore.IPMRootFolder.Folders.Count;
                // The root is cast to RDOFolder2 for its FolderPath; each child's path is the root
                // path, a backslash and the child's name, so "\\Src" and "Inbox" give
                // "\\Src\Inbox".
                RDOFolder2 objRootFolder = (RDOFolder2)m_objSourceStore.IPMRootFolder;
                
                // Traversing the folders
                for (int iLoopVar = 1; iLoopVar <= m_objSourceStore.IPMRootFolder.Folders.Count; iLoopVar++)
                {
                    // The loop bound reads Folders.Count again on each pass, and indices run from
                    // 1 as Redemption collections do.
                    Redemption.RDOFolder objSubFolder = m_objSourceStore.IPMRootFolder.Folders[iLoopVar];

                    // Merging the folder items to destination
                    mergePSTItems(m_objSourceStore, objSubFolder, objRootFolder.FolderPath 
                        + @"\" 
                        + objSubFolder.Name);
                    
                    m_iFolderCnt++;
                    // Every top folder counts toward progress: with 4 top folders the calls report
                    // 25, 50, 75 and 100.
                    float fPercentage = ((float)m_iFolderCnt / (float)m_iTotalFolderCount) * 100;
                    int iProgresVal = (int)fPercentage;
                    MergeProgress_C(iProgresVal);
                    
                }// End traverse folder
            }
            catch (Exception p_objException)
            {
                // Errors are logged and swallowed, so the caller learns how far the merge got only
                // from the last progress value reported.
                m_objLog4Net.Error(" RedemptionClass -> mergecontactfunction() : " + p_objException.Message);
                m_objLog4Net.Error("StackTrace:" + p_objException.Message);                
            }
        }
    }
}
