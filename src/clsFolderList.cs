using System.Windows.Forms;
using Aspose.Email.Storage.Pst;
using Folder = Microsoft.Exchange.WebServices.Data.Folder;

namespace vsoftware_comman_api
{
    /// <summary>
    /// One folder of an upload: the source folder, the server folder it goes to and its tree node.
    /// </summary>
    public class clsFolderList
    {
        public FolderInfo folderInfo { get; set; }
        public Folder _ews_folderInfo { get; set; }
        public TreeNode TreeNode { get; set; }
        public string FullPath { get; set; }
    }
}
