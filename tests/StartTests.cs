/*
 * Checks what the form sets up when it starts: snap.db with its three tables, the list of files
 * read before with the first one selected, and LoginInfo keeping a single row when the same
 * service is written twice.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void StartCreatesSnapDatabaseAndListsFilesReadBefore()
        {
            Wizard.Run(w =>
            {
                // The tables already exist because the Wizard constructor starts the form once
                // before the test body runs.
                Assert.Equal(new[] { "FileInfo", "FolderInfo", "LoginInfo" }, w.Rows("snap.db", "select name from sqlite_master where type='table' and name not like 'sqlite%' order by name").Select(r => r[0]));
                w.Form.InsertFileInfo("/data/old.pst", "old.pst");
                w.Form.InsertFileInfo("/data/older.pst", "older.pst");

                w.Start();
                ListView list = w.Get<ListView>("listView2");
                Assert.Equal(new[] { "1 /data/old.pst old.pst", "2 /data/older.pst older.pst" }, list.Items.Cast<ListViewItem>().Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
                Assert.True(list.Items[0].Selected);
                Assert.Equal(0, w.Step);
            });
        }

        [Fact]
        public void LoginInfoKeepsOneRowPerServiceId()
        {
            Wizard.Run(w =>
            {
                w.Form.InsertOrUpdateLoginInfo("outlook.office365.com", "first@example.com", "secret", "443", "SSL");
                w.Form.InsertOrUpdateLoginInfo("outlook.office365.com", "second@example.com", "other", "993", "TLS");
                // The second call replaced the first row instead of adding one; the row's first
                // column reads as empty.
                Assert.Equal(new[] { "|outlook.office365.com|second@example.com|other|993|TLS" }, w.Rows("snap.db", "select * from LoginInfo").Select(r => string.Join("|", r)));
            });
        }
    }
}
