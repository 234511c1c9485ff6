/*
 * Exercises the file list of the main merge form: adding single stores, adding whole folders,
 * removing entries and choosing the save folder. Each test first writes throwaway stores to disk,
 * then works the form inside Ui.Run, passing one handler per expected dialog in the order the form
 * raises them. Assertions read the list back through listed, so they check both which entries are
 * shown and the order in which they were added.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PSTMerge.Tests
{
    public class FileListTests
    {
        /// <summary>
        /// Returns the Text of every list view item in display order. The tests compare these
        /// against full store paths, so an item's Text is the path it was added with.
        /// </summary>
        private static string[] listed(PstMergeFrm p_objForm)
        {
            return p_objForm.lvwSelectPst.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        [Fact]
        public void AddFile_ListsStores_AndRefusesRepeatsNonStoresAndWrongPasswords()
        {
            string l_strFolder = Stores.NewFolder();
            string l_strStore = Stores.Write(l_strFolder, "plain", Stores.Folder("Inbox", 0));
            string l_strLocked = Stores.Write(l_strFolder, "locked", Stores.Folder("Inbox", 0), "secret");
            string l_strJunk = Path.Combine(l_strFolder, "junk.pst");
            File.WriteAllText(l_strJunk, "not a store");
            Ui.Run(l_objForm =>
            {
                // A valid store is added without any dialog, and once the list is not empty Remove
                // and Browse are turned on.
                Assert.Empty(Ui.Add(l_objForm, new[] { l_strStore }));
                Assert.True(l_objForm.btnRemove.Enabled);
                Assert.True(l_objForm.btnBrowse.Enabled);

                // Adding the same path again is refused with a notice, so the list keeps a single
                // entry for it.
                Assert.Equal(new[] { "This PST file is already added in the list." },
                    Ui.Add(l_objForm, new[] { l_strStore }, Dialogs.Press("OK")));

                // For a file that is not a store, answering No to the password question leads
                // straight to the load error, and the junk file never enters the list.
                string[] l_arrJunk = Ui.Add(l_objForm, new[] { l_strJunk }, Dialogs.Press("No"), Dialogs.Press("OK")).ToArray();
                Assert.Equal("Is Your File Password Protected?", l_arrJunk[0]);
                Assert.Contains("is not proper", l_arrJunk[1]);

                // The protected store needs Yes and then the right password typed into the
                // password form; no error message follows.
                Assert.Equal(new[] { "Is Your File Password Protected?", "Password" },
                    Ui.Add(l_objForm, new[] { l_strLocked }, Dialogs.Press("Yes"), l_objPassword =>
                    {
                        ((FrmPassWord)l_objPassword).txtPwd.Text = "secret";
                        Dialogs.Press(l_objPassword, "btnOk");
                    }));

                // Only the two good stores remain, in the order added, because the repeat and the
                // junk file left nothing behind.
                Assert.Equal(new[] { l_strStore, l_strLocked }, listed(l_objForm));
            });
        }

        [Fact]
        public void AddFolder_ListsStoresAtEveryDepth_AndWarnsOfAFolderWithout()
        {
            string l_strFolder = Stores.NewFolder();
            string l_strTop = Stores.Write(l_strFolder, "top", "");
            // The second store sits two levels down, which shows that the folder scan recurses;
            // notes.txt checks that files of other kinds are skipped.
            string l_strDeep = Stores.Write(Directory.CreateDirectory(Path.Combine(l_strFolder, "sub", "deeper")).FullName, "deep", "");
            File.WriteAllText(Path.Combine(l_strFolder, "sub", "notes.txt"), "no store");
            string l_strEmpty = Stores.NewFolder();
            Ui.Run(l_objForm =>
            {
                Assert.Empty(Ui.AddFolder(l_objForm, l_strFolder));
                Assert.Equal(new[] { l_strTop, l_strDeep }, listed(l_objForm));

                // A folder with no store only warns, and the two earlier entries stay in the list.
                Assert.Equal(new[] { "The current folder does not contain a PST file." },
                    Ui.AddFolder(l_objForm, l_strEmpty, Dialogs.Press("OK")));
                Assert.Equal(2, listed(l_objForm).Length);
            });
        }

        [Fact]
        public void Remove_TakesTheSelectedFiles_AndWarnsWhenNoneIsSelected()
        {
            string l_strFolder = Stores.NewFolder();
            string l_strFirst = Stores.Write(l_strFolder, "first", "");
            string l_strSecond = Stores.Write(l_strFolder, "second", "");
            Ui.Run(l_objForm =>
            {
                Ui.Add(l_objForm, new[] { l_strFirst, l_strSecond });
                // With nothing selected, Remove only warns and takes nothing away.
                using (Dialogs l_objDialogs = new Dialogs(Dialogs.Press("OK")))
                {
                    l_objForm.btnRemove.PerformClick();
                    Assert.Equal(new[] { "Please select the files from the list to remove." }, l_objDialogs.Said);
                }
                Assert.Equal(2, listed(l_objForm).Length);

                // Removing the first item moves the second one to index 0, which is why the next
                // step selects index 0 again.
                l_objForm.lvwSelectPst.Items[0].Selected = true;
                l_objForm.btnRemove.PerformClick();
                Assert.Equal(new[] { l_strSecond }, listed(l_objForm));

                l_objForm.lvwSelectPst.Items[0].Selected = true;
                l_objForm.btnRemove.PerformClick();
                Assert.Empty(listed(l_objForm));
                // Emptying the list turns Remove and Browse back off, the reverse of what adding
                // did.
                Assert.False(l_objForm.btnRemove.Enabled);
                Assert.False(l_objForm.btnBrowse.Enabled);
            });
        }

        [Fact]
        public void Browse_SetsTheSaveFolder_AndEnablesMerge()
        {
            string l_strFolder = Stores.NewFolder();
            string l_strStore = Stores.Write(l_strFolder, "plain", "");
            Ui.Run(l_objForm =>
            {
                Ui.Add(l_objForm, new[] { l_strStore });
                // With a source listed, choosing a save folder fills the path box and enables
                // Merge.
                Ui.Browse(l_objForm, l_strFolder);

                Assert.Equal(l_strFolder, l_objForm.txtSavePst.Text);
                Assert.True(l_objForm.btnMerge.Enabled);
            });
        }
    }
}
