/*
 * Covers step one, reading a file. Browse fills the path box through the answered open dialog, and
 * Next registers the file once in snap.db and builds its own database and a ticked folder tree. An
 * empty or unreadable path gives a message and stays on step one, as does loading a registered
 * file that no longer exists. Ticking a folder carries down its subtree.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class ReadingTests
    {
        [Fact]
        public void BrowsePutsTheChosenFileInTheTextBox()
        {
            Wizard.Run(w =>
            {
                // AnswerDialogs picks this up when the open dialog appears, types it in and clears
                // it.
                w.FileToOpen = w.Sample();
                w.Click("buttonBrowse_Click");
                Assert.Equal(Path.Combine(w.Home, "sample.pst"), w.Get<TextBox>("textBoxSource").Text);
            });
        }

        [Fact]
        public void NextWithANewFileRegistersItOnceAndShowsItsFoldersTicked()
        {
            Wizard.Run(w =>
            {
                string path = w.Sample();
                w.Read(path);
                Assert.Equal(1, w.Step);
                w.Click("buttonBack_Click");
                // Reading the same path a second time must not add a second FileInfo row.
                w.Read(path);

                Assert.Equal(new[] { "1|" + path + "|sample.pst" }, w.Rows("snap.db", "select SERVICEID,FilePath,FileName from FileInfo").Select(r => string.Join("|", r)));
                TreeNode root = w.Get<TreeView>("treeView1").Nodes.Cast<TreeNode>().Single();
                Assert.Equal(new[] { "Inbox", "Contacts", "Calendar", "Tasks", "Notes", "Deleted Items" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
                // The icon follows each folder's kind; the tree's image list holds fifteen icons
                // in all.
                Assert.Equal(new[] { 2, 4, 3, 13, 9, 5 }, root.Nodes.Cast<TreeNode>().Select(n => n.ImageIndex));
                Assert.Equal("Projects", w.Node("Inbox\\Projects\\").Text);
                Assert.Same(w.Node("Inbox\\"), w.Node("Inbox\\Projects\\").Parent);
                Assert.Equal(15, w.Get<TreeView>("treeView1").ImageList.Images.Count);
                // A freshly read file shows every folder ticked, nested ones included.
                Assert.True(root.Nodes.Cast<TreeNode>().All(n => n.Checked) && w.Node("Inbox\\Projects\\").Checked);
                Assert.Equal(new[] { "FolderTable", "MessageTable" }, w.Rows("sample.pst.db", "select name from sqlite_master where type='table' and name not like 'sqlite%' order by name").Select(r => r[0]));
            });
        }

        [Fact]
        public void NextOnStepOneStaysThereOnAMissingPathOrAnUnreadableFile()
        {
            Wizard.Run(w =>
            {
                w.Read("");
                Assert.Equal(new[] { "Please select ost or pst file" }, w.Messages);

                string broken = Path.Combine(w.Home, "broken.pst");
                // The reader parses the file as XML, so plain text fails with the XML parser's
                // root-level error, which is shown as the second message.
                File.WriteAllText(broken, "not a personal storage file");
                w.Read(broken);
                Assert.Equal(2, w.Messages.Count);
                Assert.Contains("Data at the root level is invalid", w.Messages[1]);
                Assert.Equal(0, w.Step);
            });
        }

        [Fact]
        public void TickingAFolderCarriesToItsSubtreeAndBackReturnsToStepOne()
        {
            Wizard.Run(w =>
            {
                w.Read(w.Sample());
                w.Node("Inbox\\").Checked = false;
                Assert.False(w.Node("Inbox\\Projects\\").Checked);
                Assert.True(w.Node("Contacts\\").Checked);
                w.Node("Inbox\\").Checked = true;
                Assert.True(w.Node("Inbox\\Projects\\").Checked);

                w.Click("buttonBack_Click");
                Assert.Equal(0, w.Step);
            });
        }

        [Fact]
        public void LoadingAFileThatIsGoneSaysSo()
        {
            Wizard.Run(w =>
            {
                // Registers a path that was never created, like a file read on an earlier run and
                // removed since.
                w.Form.InsertFileInfo(Path.Combine(w.Home, "gone.pst"), "gone.pst");
                w.Start();
                w.Get<CheckBox>("checkBoxLoadSnap").Checked = true;
                w.Click("buttonMigrate_Click");
                // The expected text includes the trailing space.
                Assert.Equal(new[] { Path.Combine(w.Home, "gone.pst") + " File does not exist this location " }, w.Messages);
                Assert.Equal(0, w.Step);
            });
        }
    }
}
