using System.Collections.Generic;

namespace vsoftware_comman_api
{
    /// <summary>
    /// A source file an owner hands to the wizard, with the folder list its uploads add to.
    /// </summary>
    public class sourceFileList
    {
        public List<clsFolderList> FolderList { get; set; }
    }
}
