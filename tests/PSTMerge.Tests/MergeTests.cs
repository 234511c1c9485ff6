/*
 * Runs whole merges through the main form and inspects the resulting Merged.pst with XML queries
 * from Stores, covering Join, the default same-name merge, contacts only, the duplicate filter,
 * the deleted-items option, the item cap, and the progress grid and tree. Sources are written as
 * nested Folder and Mail markup, and results are read back as XElement trees through At and
 * Subjects. Each test instance gets fresh source and output folders from its field initialisers,
 * so no test meets another's files.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;
using static PSTMerge.Tests.Stores;

namespace PSTMerge.Tests
{
    public class MergeTests
    {
        /// <summary>
        /// xUnit builds a new class instance for every fact, so these folders are created anew for
        /// each test.
        /// </summary>
        private readonly string m_strSources = NewFolder();
        private readonly string m_strOutput = NewFolder();

        /// <summary>
        /// Every mode writes to this one file name inside the chosen output folder.
        /// </summary>
        private string merged
        {
            get { return Path.Combine(m_strOutput, "Merged.pst"); }
        }

        [Fact]
        public void Join_MakesAFolderPerSource_WithItsRootItemsAndFirstTopFolder()
        {
            // alpha has a loose root item and two top folders. Under Join only the first top
            // folder, Inbox, comes across, so Sent Items must be absent. The custom message class
            // checks that the item class is kept verbatim.
            string l_strAlpha = Write(m_strSources, "alpha", Mail("Root note")
                + Folder("Inbox", 0, Mail("A1"), Mail("Custom", p_strClass: "IPM.Note.Custom"))
                + Folder("Sent Items", 0, Mail("S1")));
            string l_strBeta = Write(m_strSources, "beta", Folder("Inbox", 0, Mail("B1")));
            Ui.Run(l_objForm =>
            {
                l_objForm.rbtnJoin.Checked = true;
                Assert.Equal(new[] { "The PST files have been merged successfully." }, Ui.Merge(l_objForm, m_strOutput, l_strAlpha, l_strBeta));
                // Column 4 of the progress grid holds each source's status.
                Assert.Equal(new[] { "Completed", "Completed" }, l_objForm.dgv_PstMerge.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[4].Value));
            });

            // Join puts each source under a folder named after its file, with that source's root
            // items placed directly in it.
            Assert.Equal(new[] { "Root note" }, Subjects(At(merged, "alpha")));
            Assert.Equal(new[] { "A1", "Custom" }, Subjects(At(merged, "alpha", "Inbox")));
            Assert.Equal("IPM.Note.Custom", (string)At(merged, "alpha", "Inbox").Elements("item").Last().Attribute("class"));
            Assert.Null(At(merged, "alpha", "Sent Items"));
            Assert.Equal(new[] { "B1" }, Subjects(At(merged, "beta", "Inbox")));
        }

        [Fact]
        public void Join_KeepsTheItemTypeOfAJournalFolder()
        {
            // The folder type 4 and an activity item that is not a note check that Join keeps both
            // the folder type and the item.
            string l_strAlpha = Write(m_strSources, "alpha", Folder("Journal", 4, "<item class='IPM.Activity' Subject='Call' Type='Phone call' />"));
            Ui.Run(l_objForm =>
            {
                l_objForm.rbtnJoin.Checked = true;
                Ui.Merge(l_objForm, m_strOutput, l_strAlpha);
            });

            Assert.Equal("4", (string)At(merged, "alpha", "Journal").Attribute("type"));
            Assert.Equal(new[] { "Call" }, Subjects(At(merged, "alpha", "Journal")));
        }

        [Fact]
        public void Merge_CombinesSameNamedFoldersOfAllSources()
        {
            // Both sources share Inbox and Deleted Items; alpha's Inbox also has a subfolder,
            // which must survive the merge.
            string l_strAlpha = Write(m_strSources, "alpha", Folder("Inbox", 0, Mail("A1"), Mail("A2"), Folder("Sub", 0, Mail("A3")))
                + Folder("Deleted Items", 0, Mail("D1")));
            string l_strBeta = Write(m_strSources, "beta", Folder("Inbox", 0, Mail("B1")) + Folder("Deleted Items", 0, Mail("D2")));
            Ui.Run(l_objForm => Ui.Merge(l_objForm, m_strOutput, l_strAlpha, l_strBeta));

            // The default mode folds same-named folders into one, and Assert.Single fails if Inbox
            // appears twice. Items keep source order, with all of alpha's before beta's.
            Assert.Single(At(merged).Elements("folder"), f => (string)f.Attribute("name") == "Inbox");
            Assert.Equal(new[] { "A1", "A2", "B1" }, Subjects(At(merged, "Inbox")));
            Assert.Equal(new[] { "A3" }, Subjects(At(merged, "Inbox", "Sub")));
            Assert.Equal(new[] { "D1", "D2" }, Subjects(At(merged, "Deleted Items")));
        }

        [Fact]
        public void MergeContacts_TakesOnlyContactFolders()
        {
            // Inbox and Calendar are decoys; only the Contacts folders of both sources should
            // appear, joined into one.
            string l_strAlpha = Write(m_strSources, "alpha", Folder("Inbox", 0, Mail("A1")) + Folder("Contacts", 2, Contact("Ann"), Contact("Bob")));
            string l_strBeta = Write(m_strSources, "beta", Folder("Contacts", 2, Contact("Cid")) + Folder("Calendar", 1));
            Ui.Run(l_objForm =>
            {
                l_objForm.rbtnMergeContacts.Checked = true;
                Ui.Merge(l_objForm, m_strOutput, l_strAlpha, l_strBeta);
            });

            Assert.Equal(new[] { "Contacts" }, At(merged).Elements("folder").Select(f => (string)f.Attribute("name")));
            // Ann and Bob from alpha come before Cid from beta.
            Assert.Equal(new[] { "Ann", "Bob", "Cid" }, At(merged, "Contacts").Elements("item").Select(i => (string)i.Attribute("FirstName")));
        }

        [Fact]
        public void Progress_ShowsARowPerSourceAndTheMergedTree()
        {
            string l_strAlpha = Write(m_strSources, "alpha", Folder("Inbox", 0, Mail("A1"), Mail("A2"), Folder("Sub", 0)));
            string l_strBeta = Write(m_strSources, "beta", Folder("Inbox", 0, Mail("B1")));
            Ui.Run(l_objForm =>
            {
                Ui.Merge(l_objForm, m_strOutput, l_strAlpha, l_strBeta);

                DataGridViewRowCollection l_objRows = l_objForm.dgv_PstMerge.Rows;
                Assert.Equal(2, l_objRows.Count);
                // Cells are row number, file name, two counts and status. By the duplicate test,
                // the first count tracks skipped duplicates and the second tracks copied items, so
                // alpha shows 0 and 2 (A1, A2), and its empty subfolder adds nothing.
                Assert.Equal(new[] { "1", "alpha.pst", "0", "2", "Completed" }, l_objRows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value.ToString()));
                Assert.Equal(new[] { "2", "beta.pst", "0", "1", "Completed" }, l_objRows[1].Cells.Cast<DataGridViewCell>().Select(c => c.Value.ToString()));

                TreeNode l_objRoot = l_objForm.tvwMergePst.Nodes.Cast<TreeNode>().Single();
                Assert.Equal("PrinoVex_Merged", l_objRoot.Text);
                TreeNode l_objInbox = l_objRoot.Nodes.Cast<TreeNode>().Single();
                // The merged Inbox shows its item count in brackets: A1, A2 and B1 make 3.
                Assert.Equal("Inbox [3]", l_objInbox.Text);
                Assert.Equal(new[] { "Sub" }, l_objInbox.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.True(l_objForm.tvwMergePst.Enabled);
                Assert.True(l_objForm.gbxMergedPstInfo.Visible);
                // Backslashes are swapped for forward slashes, so the comparison does not depend
                // on the separator used to build merged.
                Assert.Equal(merged, l_objForm.rchtxtbxLocMergePst.Text.Replace('\\', '/'));

                // A second run in the same window numbers its rows from 1 again.
                l_objForm.btn_closeMerge.PerformClick();
                Ui.MergeListed(l_objForm);
                Assert.Equal(new[] { "1", "2" }, l_objRows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString()));

                // A listed source that can no longer be read fails its row, and the run says so.
                l_objForm.btn_closeMerge.PerformClick();
                // Overwriting beta after it was listed makes it fail at merge time rather than
                // when it is added.
                File.WriteAllText(l_strBeta, "not a store");
                Assert.Equal(new[] { "Some of the PST files could not be merged." }, Ui.MergeListed(l_objForm));
                // alpha still completes, so one failing source does not stop the others.
                Assert.Equal(new[] { "Completed", "Failed" }, l_objRows.Cast<DataGridViewRow>().Select(r => r.Cells[4].Value));
            });
        }

        [Fact]
        public void MergedTree_PutsEachFolderUnderItsParent_BelowAnyTopFolder()
        {
            Ui.Run(l_objForm =>
            {
                Reciever l_objReciever = l_objForm.m_objReciever;
                // Builds a tree directly through the receiver without any merge: a root node Dest
                // with top folders One and Two, plus Inbox placed under One by its path.
                l_objReciever.addMainNode("Dest");
                l_objReciever.addRootNodeToTreeView("One", 0, @"\\Dest\One", null, 0);
                l_objReciever.addNodesToTreeView("Inbox", 0, @"\\Dest\One", @"\\Dest\One\Inbox", 0);
                l_objReciever.addRootNodeToTreeView("Two", 0, @"\\Dest\Two", null, 0);
                // Sub names its parent by the path of Inbox, so it must land under Inbox and not
                // under Two, the most recently added top folder.
                l_objReciever.addNodesToTreeView("Sub", 0, @"\\Dest\One\Inbox", @"\\Dest\One\Inbox\Sub", 2);
                // The parent text Sub\t[2] matches the node just added, so Deep [1] is expected
                // beneath Sub.
                l_objReciever.createSplitPSTView("Deep [1]", false, new System.Collections.ArrayList(), 1, "Sub\t[2]");

                TreeNode l_objInbox = l_objForm.tvwMergePst.Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Single();
                TreeNode l_objSub = l_objInbox.Nodes.Cast<TreeNode>().Single();
                Assert.Equal("Sub\t[2]", l_objSub.Text);
                Assert.Equal(new[] { "Deep [1]" }, l_objSub.Nodes.Cast<TreeNode>().Select(n => n.Text));
                // Two stays empty, which shows that nothing was hung off the latest top folder.
                Assert.Empty(l_objForm.tvwMergePst.Nodes[0].Nodes[1].Nodes);
            });
        }

        [Fact]
        public void Merge_CopiesAtMost15ItemsAFolder_InTheDemo()
        {
            // Twenty mails, A1 to A20, go in, and only the first fifteen, A1 to A15, come out.
            string l_strAlpha = Write(m_strSources, "alpha", Folder("Inbox", 0, Mails("A", 20)));
            Ui.Run(l_objForm => Ui.Merge(l_objForm, m_strOutput, l_strAlpha));

            Assert.Equal(Enumerable.Range(1, 15).Select(i => "A" + i), Subjects(At(merged, "Inbox")));
        }

        [Fact]
        public void RemoveDuplicates_CopiesAnItemOfTwoSourcesOnce_AndListsTheOther()
        {
            // Two items count as duplicates when subject and sender match. beta's Same from
            // alpha's sender is skipped, while its Same from a different sender is copied, which
            // gives beta one skipped and one copied item.
            string l_strAlpha = Write(m_strSources, "alpha", Folder("Inbox", 0, Mail("Same", "x@example.com"), Mail("A2")));
            string l_strBeta = Write(m_strSources, "beta", Folder("Inbox", 0, Mail("Same", "x@example.com"), Mail("Same", "y@example.com")));
            Ui.Run(l_objForm =>
            {
                l_objForm.chkBoxRemoveDuplicates.Checked = true;
                Ui.Merge(l_objForm, m_strOutput, l_strAlpha, l_strBeta);
                Assert.Equal("1", l_objForm.dgv_PstMerge.Rows[1].Cells[2].Value);
                Assert.Equal("1", l_objForm.dgv_PstMerge.Rows[1].Cells[3].Value);
            });

            Assert.Equal(new[] { "Same", "A2", "Same" }, Subjects(At(merged, "Inbox")));
            // The file has two lines; the second describes the one skipped item as source file,
            // folder path, subject, sender and a time.
            string[] l_arrLines = File.ReadAllLines(Path.Combine(m_strOutput, "duplicate.csv"));
            Assert.Equal(2, l_arrLines.Length);
            Assert.Equal("beta.pst,\\\\beta\\Inbox,Same,x@example.com,2020-01-02 10:00:00", l_arrLines[1]);
        }

        [Fact]
        public void ExcludeDeletedItems_LeavesThatFolderOut()
        {
            // With the option on, Deleted Items is left out even though it holds a mail.
            string l_strAlpha = Write(m_strSources, "alpha", Folder("Inbox", 0, Mail("A1")) + Folder("Deleted Items", 0, Mail("D1")));
            Ui.Run(l_objForm =>
            {
                l_objForm.chkBoxExcludeDeleted.Checked = true;
                Ui.Merge(l_objForm, m_strOutput, l_strAlpha);
            });

            Assert.Equal(new[] { "Inbox" }, At(merged).Elements("folder").Select(f => (string)f.Attribute("name")));
        }
    }
}
