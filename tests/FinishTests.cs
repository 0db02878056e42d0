/*
 * Checks the wizard's last steps: ticks saved to snap.db come back when a later run loads the file
 * through the saved-file checkbox, the HTML report written after an upload is written again by
 * Finish, which also disposes the form, and the new-process button returns to step one so a second
 * file gets its own database, report and FileInfo row.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class FinishTests
    {
        [Fact]
        public void TickStatesSavedWhenGoingOnAreRestoredWhenTheFileIsLoadedAgain()
        {
            Wizard.Run(w =>
            {
                w.Read(w.Sample());
                // One folder is unticked, so exactly one FolderInfo row should hold False after
                // the upload.
                w.Node("Notes\\").Checked = false;
                w.Upload();
                Assert.Equal(new[] { "False" }, w.Rows("snap.db", "select CheckedStatus from FolderInfo where CheckedStatus!='True'").Select(r => r[0]));

                // Start disposes the form and builds a new one on the same data folder, so the
                // restored ticks can only come from snap.db.
                w.Start();
                w.Get<CheckBox>("checkBoxLoadSnap").Checked = true;
                w.Click("buttonMigrate_Click");
                Assert.Equal(1, w.Step);
                Assert.False(w.Node("Notes\\").Checked);
                Assert.True(w.Node("Inbox\\Projects\\").Checked && w.Node("Contacts\\").Checked);
            });
        }

        [Fact]
        public void TheReportListsEveryRowAfterTheUploadAndAgainOnFinish()
        {
            Wizard.Run(w =>
            {
                w.Read(w.Sample());
                w.Upload();
                string report = Path.Combine(w.DataFolder, "1.html");
                // Twelve rows is every item in the sample; the upload tests that leave Notes
                // unticked count eleven.
                Assert.Equal(12, Regex.Matches(File.ReadAllText(report), "<td>Success</td>").Count);
                Assert.Contains("<td>Lunch on Friday?</td>", File.ReadAllText(report));

                // Deleting the report first proves that Finish writes it anew, rather than the
                // assert finding the copy left by the upload.
                File.Delete(report);
                w.Click("buttonFinish_Click");
                Assert.Equal(12, Regex.Matches(File.ReadAllText(report), "<td>Success</td>").Count);
                Assert.True(w.Form.IsDisposed);
            });
        }

        [Fact]
        public void UploadOtherFilesGoesBackForASecondFile()
        {
            Wizard.Run(w =>
            {
                w.Read(w.Sample());
                w.Upload();
                w.Click("buttonNewProccess_Click");
                Assert.Equal(0, w.Step);

                w.Read(w.Sample("second.pst"));
                w.Upload();
                Assert.Equal(2, w.Rows("snap.db", "select * from FileInfo").Count);
                Assert.Equal(12, w.Rows("second.pst.db", "select * from MessageTable where Status='Success'").Count);
                Assert.Equal(6, w.Items("Inbox").Count);
                Assert.True(File.Exists(Path.Combine(w.DataFolder, "2.html")));
            });
        }
    }
}
