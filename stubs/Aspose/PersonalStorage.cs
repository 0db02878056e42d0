// Stand-in for the PST reader of Aspose.Email (paid licence, not usable here). It reads a PST
// written as XML, as the README describes: the root element is the root folder, Folder elements
// nest, Message elements sit in folders. Entry ids are a store id taken from the file's full path
// followed by the element's position, so they stay the same for the same file and differ between
// files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using Aspose.Email.Mapi;

namespace Aspose.Email.Storage.Pst
{
    public class PersonalStorage : IDisposable
    {
        private readonly Dictionary<XElement, byte[]> entryIds = new Dictionary<XElement, byte[]>();
        private readonly Dictionary<string, XElement> elements = new Dictionary<string, XElement>();

        private PersonalStorage(string path)
        {
            XElement root = XDocument.Load(path).Root;
            if (root.Name != "Folder")
                throw new InvalidDataException(Path.GetFileName(path) + " is not a personal storage file.");
            byte[] storeId;
            using (MD5 md5 = MD5.Create())
            {
                storeId = md5.ComputeHash(Encoding.UTF8.GetBytes(Path.GetFullPath(path)));
            }
            int node = 0;
            foreach (XElement element in root.DescendantsAndSelf().Where(e => e.Name == "Folder" || e.Name == "Message"))
            {
                byte[] entryId = storeId.Concat(BitConverter.GetBytes(node++)).ToArray();
                entryIds[element] = entryId;
                elements[Convert.ToBase64String(entryId)] = element;
            }
            RootFolder = new FolderInfo(this, root);
        }

        public FolderInfo RootFolder { get; private set; }

        public static PersonalStorage FromFile(string path)
        {
            return new PersonalStorage(path);
        }

        public FolderInfo GetFolderById(byte[] entryId)
        {
            XElement element = Find(entryId, "Folder");
            return element == null ? null : new FolderInfo(this, element);
        }

        public MapiMessage ExtractMessage(byte[] entryId)
        {
            XElement element = Find(entryId, "Message");
            if (element == null)
                throw new ArgumentException("No message has this entry id.", "entryId");
            return new MapiMessage(element);
        }

        public void Dispose()
        {
        }

        internal byte[] EntryIdOf(XElement element)
        {
            return entryIds[element];
        }

        private XElement Find(byte[] entryId, string kind)
        {
            XElement element;
            if (elements.TryGetValue(Convert.ToBase64String(entryId), out element) && element.Name == kind)
                return element;
            return null;
        }
    }

    public class FolderInfo
    {
        private readonly PersonalStorage storage;
        private readonly XElement element;

        internal FolderInfo(PersonalStorage storage, XElement element)
        {
            this.storage = storage;
            this.element = element;
        }

        public byte[] EntryId { get { return storage.EntryIdOf(element); } }
        public string ContainerClass { get { return (string)element.Attribute("ContainerClass") ?? ""; } }
        public int ContentCount { get { return element.Elements("Message").Count(); } }
        public bool HasSubFolders { get { return element.Elements("Folder").Any(); } }

        public List<FolderInfo> GetSubFolders()
        {
            return element.Elements("Folder").Select(e => new FolderInfo(storage, e)).ToList();
        }

        public MessageInfoCollection GetContents()
        {
            MessageInfoCollection contents = new MessageInfoCollection();
            foreach (XElement message in element.Elements("Message"))
                contents.Add(new MessageInfo { EntryId = storage.EntryIdOf(message), Subject = (string)message.Attribute("Subject") });
            return contents;
        }

        /// <summary>
        /// The folder names from the top folder down to this one, each after a separator, for
        /// example "/Inbox/Projects". The root folder itself has no name in the path.
        /// </summary>
        public string RetrieveFullPath()
        {
            IEnumerable<string> names = element.AncestorsAndSelf().Reverse().Skip(1).Select(e => (string)e.Attribute("DisplayName"));
            return string.Concat(names.Select(name => Path.DirectorySeparatorChar + name));
        }
    }

    public class MessageInfo
    {
        public byte[] EntryId { get; internal set; }
        public string Subject { get; internal set; }
    }

    public class MessageInfoCollection : List<MessageInfo>
    {
    }
}
