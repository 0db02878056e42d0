// Working replacement for the Exchange Web Services client (not served, and no Exchange server
// here): the server's part is done locally. The mailbox store is the folder that Url names (a file:
// URL); each mailbox is a folder in it named by its address, the service's own mailbox by its
// credentials' user. A new mailbox gets the well-known folders. Sign-in is not rebuilt.
using System;
using System.IO;
using System.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    public class ExchangeService
    {
        public Uri Url { get; set; }
        public WebCredentials Credentials { get; set; }

        public FindFoldersResults FindFolders(FolderId parentFolderId, FolderView view)
        {
            FindFoldersResults results = new FindFoldersResults();
            foreach (string path in Directory.GetDirectories(GetFolderPath(parentFolderId)).OrderBy(p => p, StringComparer.Ordinal).Take(view.PageSize))
                results.Add(Folder.Load(this, path));
            return results;
        }

        public FindItemsResults<Item> FindItems(FolderId parentFolderId, ItemView view)
        {
            string[] files = ItemFiles(GetFolderPath(parentFolderId));
            FindItemsResults<Item> results = new FindItemsResults<Item>();
            foreach (string file in files.Skip(view.Offset).Take(view.PageSize))
                results.Add(Item.Load(this, file));
            results.TotalCount = files.Length;
            results.MoreAvailable = view.Offset + results.Count < files.Length;
            results.NextPageOffset = results.MoreAvailable ? view.Offset + results.Count : (int?)null;
            return results;
        }

        /// <summary>
        /// Each item is one .xml file in its folder's directory, listed in the order it was saved.
        /// </summary>
        internal static string[] ItemFiles(string folderPath)
        {
            return Directory.GetFiles(folderPath, "*.xml").OrderBy(f => f, StringComparer.Ordinal).ToArray();
        }

        internal string GetFolderPath(FolderId id)
        {
            string path;
            if (id.UniqueId != null)
                path = Path.Combine(Url.LocalPath, id.UniqueId);
            else
            {
                path = Path.Combine(Url.LocalPath, id.Mailbox ?? Credentials.UserName);
                if (!Directory.Exists(path))
                {
                    foreach (string[] wellKnown in new[] { new[] { "Inbox", "IPF.Note" }, new[] { "Contacts", "IPF.Contact" }, new[] { "Calendar", "IPF.Appointment" }, new[] { "Tasks", "IPF.Task" } })
                    {
                        Directory.CreateDirectory(Path.Combine(path, wellKnown[0]));
                        File.WriteAllText(Path.Combine(path, wellKnown[0]) + Folder.ClassFileExtension, wellKnown[1]);
                    }
                }
                if (id.FolderName != WellKnownFolderName.MsgFolderRoot)
                    path = Path.Combine(path, id.FolderName.ToString());
            }
            if (!Directory.Exists(path))
                throw new DirectoryNotFoundException("The folder " + path + " is not in the mailbox store.");
            return path;
        }

        internal FolderId IdOf(string path)
        {
            return new FolderId(path.Substring(Url.LocalPath.TrimEnd('/').Length + 1));
        }
    }

    /// <summary>
    /// Only the user name is used: it names the service's own mailbox in the store.
    /// </summary>
    public class WebCredentials
    {
        public WebCredentials(string username, string password)
        {
            UserName = username;
        }

        internal string UserName { get; private set; }
    }

    public enum WellKnownFolderName
    {
        MsgFolderRoot,
        Inbox,
        Contacts,
        Calendar,
        Tasks
    }

    public class FolderId
    {
        public FolderId(WellKnownFolderName folderName, string mailbox)
        {
            FolderName = folderName;
            Mailbox = mailbox;
        }

        internal FolderId(string uniqueId)
        {
            UniqueId = uniqueId;
        }

        internal WellKnownFolderName FolderName { get; private set; }
        internal string Mailbox { get; private set; }
        public string UniqueId { get; private set; }
    }
}
