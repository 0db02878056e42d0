// Working replacement for the EWS folder (see ExchangeService.cs): a mail folder is a directory of
// the mailbox store, with its folder class kept beside it in a file of the same name ending in
// .folderclass.
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Exchange.WebServices.Data
{
    public class Folder
    {
        internal const string ClassFileExtension = ".folderclass";
        private readonly ExchangeService service;

        public Folder(ExchangeService service)
        {
            this.service = service;
        }

        public FolderId Id { get; private set; }
        public string DisplayName { get; set; }
        public string FolderClass { get; set; }
        public int TotalCount { get; private set; }

        public static Folder Bind(ExchangeService service, WellKnownFolderName name)
        {
            return Bind(service, new FolderId(name, null));
        }

        public static Folder Bind(ExchangeService service, FolderId id)
        {
            return Load(service, service.GetFolderPath(id));
        }

        internal static Folder Load(ExchangeService service, string path)
        {
            string classFile = path + ClassFileExtension;
            return new Folder(service) { Id = service.IdOf(path), DisplayName = Path.GetFileName(path), FolderClass = File.Exists(classFile) ? File.ReadAllText(classFile) : null, TotalCount = ExchangeService.ItemFiles(path).Length };
        }

        public void Save(FolderId parentFolderId)
        {
            string path = Path.Combine(service.GetFolderPath(parentFolderId), DisplayName);
            if (Directory.Exists(path))
                throw new IOException("A folder named " + DisplayName + " already exists.");
            Directory.CreateDirectory(path);
            File.WriteAllText(path + ClassFileExtension, FolderClass ?? "IPF.Note");
            Id = service.IdOf(path);
        }

        /// <summary>
        /// Reads the folder's item count again from the store.
        /// </summary>
        public void Update()
        {
            TotalCount = ExchangeService.ItemFiles(service.GetFolderPath(Id)).Length;
        }
    }

    public class FolderView
    {
        public FolderView(int pageSize)
        {
            PageSize = pageSize;
        }

        public int PageSize { get; private set; }
    }

    public class FindFoldersResults : List<Folder>
    {
    }
}
