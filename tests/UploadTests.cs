/*
 * Checks step two, the upload, against the folder store that the service writes to. Ticked folders
 * go to server folders chosen by kind: mail is saved as .eml plus .xml, and other items as .xml
 * fields. MessageTable in the file's database records each item, so a later run skips what
 * succeeded and retries what failed. The clean options reset the server folder or the local
 * records, the trial stops at thirty items per folder, Stop ends after the current item, and
 * CreateFolder maps paths to folders.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Exchange.WebServices.Data;
using Xunit;

namespace Tests
{
    public class UploadTests
    {
        [Fact]
        public void NextOnStepTwoUploadsTheTickedFoldersByKindAndSkipsWhatIsDoneOnTheNextRun()
        {
            Wizard.Run(w =>
            {
                string path = w.Sample();
                w.Read(path);
                // Notes is unticked, so neither its items nor its folder should reach the store.
                w.Node("Notes\\").Checked = false;
                w.Upload();

                Assert.Equal(2, w.Step);
                Assert.Equal(new[] { "Welcome aboard", "Lunch on Friday?", "Invoice 2026-117" }, Directory.GetFiles(Path.Combine(w.Mailbox, "Inbox"), "*.eml").OrderBy(f => f).Select(f => MimeKit.MimeMessage.Load(f).Subject));
                // The first message's .xml records its extended properties with their tag and MAPI
                // type.
                Assert.Contains("<ExtendedProperty Tag=\"3590\" Type=\"SystemTime\">2026-11-02T09:15:00Z</ExtendedProperty>", File.ReadAllText(Directory.GetFiles(Path.Combine(w.Mailbox, "Inbox"), "*.xml").OrderBy(f => f).First()));
                Assert.Equal(2, w.Items("Inbox/Projects").Count);
                var anna = w.Items("Contacts")[0];
                Assert.Equal(new[] { "Anna Berg", "Berg", "Sales Manager", "anna@example.org", "+1 555 0199", "Springfield" }, new[] { "DisplayName", "Surname", "JobTitle", "EmailAddresses.EmailAddress1.Address", "PhoneNumbers.MobilePhone", "PhysicalAddresses.Business.City" }.Select(k => anna[k]));
                var meeting = w.Items("Calendar")[0];
                Assert.Equal(new[] { "Team meeting", "Room 2", "2026-12-15T10:00:00Z", "Weekly team meeting." }, new[] { "Subject", "Location", "Start", "Body.Text" }.Select(k => meeting[k]));
                Assert.Contains("<Attachment Name=\"agenda.txt\">", File.ReadAllText(Directory.GetFiles(Path.Combine(w.Mailbox, "Calendar"), "*.xml").OrderBy(f => f).First()));
                Assert.Equal("2026-12-16T00:00:00Z", w.Items("Tasks")[0]["DueDate"]);
                Assert.False(Directory.Exists(Path.Combine(w.Mailbox, "Notes")));
                // Eleven items of the sample succeed with Notes left out, and five folders are
                // recorded.
                Assert.Equal(11, w.Rows("sample.pst.db", "select * from MessageTable where Status='Success'").Count);
                Assert.Equal(5, w.Rows("sample.pst.db", "select * from FolderTable").Count);
                Assert.Equal("11", w.Get<Label>("labelSuccess").Text);
                Assert.Equal(new[] { "Success", "Success" }, w.Get<ListView>("listView1").Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text));

                w.Click("buttonNewProccess_Click");
                // The same file with the same ticks again: everything recorded as Success is
                // skipped, so the store and the table keep their counts.
                w.Read(path);
                w.Node("Notes\\").Checked = false;
                w.Upload();
                Assert.Equal(3, w.Items("Inbox").Count);
                Assert.Equal(new[] { "Skip", "Skip" }, w.Get<ListView>("listView1").Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text));
                Assert.Equal(11, w.Rows("sample.pst.db", "select * from MessageTable").Count);
            });
        }

        [Fact]
        public void AnItemRecordedAsFailedIsUploadedAgain()
        {
            Wizard.Run(w =>
            {
                string path = w.Sample();
                w.Read(path);
                w.Upload();
                // Rows also runs statements that return nothing; marking one message Fail makes
                // the next run upload it again.
                w.Rows("sample.pst.db", "update MessageTable set Status='Fail' where Subject='Lunch on Friday?'");

                w.Click("buttonNewProccess_Click");
                w.Read(path);
                w.Upload();
                // Three first-run messages plus the retried one. The retry updates its existing
                // row, so Success rows reach twelve with no extra row.
                Assert.Equal(4, w.Items("Inbox").Count);
                Assert.Equal(2, w.Items("Contacts").Count);
                Assert.Equal(12, w.Rows("sample.pst.db", "select * from MessageTable where Status='Success'").Count);
            });
        }

        [Fact]
        public void CleanupOptionsEmptyTheServerFolderAndForgetTheLocalRecordsFirst()
        {
            Wizard.Run(w =>
            {
                string path = w.Sample();
                w.Read(path);
                w.Upload();
                w.Click("buttonNewProccess_Click");
                // This second run skips every item, so Inbox still holds three messages.
                w.Read(path);
                w.Upload();

                w.Click("buttonNewProccess_Click");
                w.Get<CheckBox>("checkBoxCleanLocal").Checked = true;
                // With the local records forgotten, every item is uploaded again beside the copies
                // already there, giving six.
                w.Read(path);
                w.Upload();
                Assert.Equal(6, w.Items("Inbox").Count);

                w.Click("buttonNewProccess_Click");
                // The server folder is emptied before the upload, so Inbox drops back to three.
                w.Get<CheckBox>("checkBoxCleanServer").Checked = true;
                w.Read(path);
                w.Upload();
                Assert.Equal(3, w.Items("Inbox").Count);
                Assert.Equal(2, w.Items("Contacts").Count);

                // Two source folders that go to the one Contacts folder: it is emptied once.
                w.Click("buttonNewProccess_Click");
                string two = Path.Combine(w.Home, "two.pst");
                File.WriteAllText(two, "<Folder><Folder DisplayName=\"Contacts\" ContainerClass=\"IPF.Contact\"><Message MessageClass=\"IPM.Contact\" Subject=\"Eva\" /><Folder DisplayName=\"Old contacts\" ContainerClass=\"IPF.Contact\"><Message MessageClass=\"IPM.Contact\" Subject=\"Olle\" /></Folder></Folder></Folder>");
                w.Read(two);
                w.Upload();
                // Both contacts remain; emptying the folder a second time would leave only the one
                // uploaded last.
                Assert.Equal(2, w.Items("Contacts").Count);
            });
        }

        [Fact]
        public void TheTrialUploadsThirtyItemsPerFolder()
        {
            Wizard.Run(w =>
            {
                string path = Path.Combine(w.Home, "big.pst");
                // Thirty-five messages in one folder, five more than the trial limit.
                File.WriteAllText(path, "<Folder><Folder DisplayName=\"Inbox\" ContainerClass=\"IPF.Note\">" + string.Concat(Enumerable.Range(1, 35).Select(i => "<Message Subject=\"Mail " + i + "\" />")) + "</Folder></Folder>");
                w.Read(path);
                w.Upload();
                Assert.Equal(30, w.Items("Inbox").Count);
                // Only the thirty uploaded items are recorded; the five left over get no row.
                Assert.Equal(30, w.Rows("big.pst.db", "select * from MessageTable").Count);
            });
        }

        [Fact]
        public void StopUploadingEndsAfterTheCurrentItem()
        {
            Wizard.Run(w =>
            {
                w.Read(w.Sample());
                ToolStripStatusLabel status = w.Get<ToolStripStatusLabel>("progressStatus");
                // Stop is clicked as soon as the status first announces a message upload, so
                // exactly one item is saved and recorded.
                status.TextChanged += (sender, e) => { if (status.Text.StartsWith("Uploading Message")) w.Click("buttonStop_Click"); };
                w.Upload();
                Assert.Equal(1, Directory.GetFiles(w.Mailbox, "*.xml", SearchOption.AllDirectories).Length);
                Assert.Single(w.Rows("sample.pst.db", "select * from MessageTable"));
            });
        }

        [Fact]
        public void NextOnStepTwoWithNoFoldersSaysSoAndGoesBack()
        {
            Wizard.Run(w =>
            {
                string path = Path.Combine(w.Home, "empty.pst");
                // A root folder with no subfolders passes step one but leaves nothing to upload.
                File.WriteAllText(path, "<Folder DisplayName=\"Root\" />");
                w.Read(path);
                Assert.Equal(1, w.Step);
                w.Click("buttonUpload_Click");
                Assert.Equal(new[] { "Please select OST/PST File - Not Found Folder List" }, w.Messages);
                Assert.Equal(0, w.Step);
            });
        }

        [Fact]
        public void CreateFolderRoutesContactCalendarAndTaskPathsAndReusesFolders()
        {
            Wizard.Run(w =>
            {
                // Call finds the private CreateFolder overload by its two string argument types. A
                // contact path under any parent lands in Contacts, and no folder named Top is
                // made.
                Folder contacts = (Folder)w.Call("CreateFolder", "\\Top\\My Contacts", "IPF.Contact");
                Assert.Equal(new[] { "Contacts", "IPF.Contact" }, new[] { contacts.DisplayName, contacts.FolderClass });
                Assert.Equal("Calendar", ((Folder)w.Call("CreateFolder", "\\Calendar\\Holidays", "IPF.Appointment")).DisplayName);
                // The path \Old tasks maps to Tasks even though its class is IPF.Note.
                Assert.Equal("Tasks", ((Folder)w.Call("CreateFolder", "\\Old tasks", "IPF.Note")).DisplayName);
                Assert.False(Directory.Exists(Path.Combine(w.Mailbox, "Top")));

                w.Call("CreateFolder", "\\Inbox\\Projects", "IPF.Note");
                // A second call for the same path returns the existing folder instead of adding a
                // sibling.
                Assert.Equal("Projects", ((Folder)w.Call("CreateFolder", "\\Inbox\\Projects", "IPF.Note")).DisplayName);
                Assert.Equal(new[] { "Projects" }, Directory.GetDirectories(Path.Combine(w.Mailbox, "Inbox")).Select(Path.GetFileName));
                w.Call("CreateFolder", "\\Journal\\2026", "IPF.Journal");
                // The folder class is kept in a .folderclass file beside the folder, and a journal
                // folder is stored as IPF.Activity.
                Assert.Equal("IPF.Activity", File.ReadAllText(Path.Combine(w.Mailbox, "Journal", "2026") + ".folderclass"));

                // Folders then go under the store folder named for the current mailbox.
                w.Form.currentmailbox = "shared@example.com";
                w.Call("CreateFolder", "\\Inbox\\Projects", "IPF.Note");
                w.Call("CreateFolder", "\\Contacts", "IPF.Contact");
                Assert.True(Directory.Exists(Path.Combine(w.Store, "shared@example.com", "Inbox", "Projects")));
            });
        }
    }
}
