using System.Windows.Forms;
using Aspose.Email.Storage.Pst;

namespace AldaNo.Upload
{
    /// <summary>
    /// One folder read from the source file, with its hex entry id and its node in the folder tree.
    /// </summary>
    public class pstFolder
    {
        public FolderInfo folderInfo { get; set; }
        public bool Itemchecked { get; set; }
        public string FolderEntryId { get; set; }
        public TreeNode treeNode { get; set; }
    }
}
