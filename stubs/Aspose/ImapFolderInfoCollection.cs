// Plain stand-in for the Aspose.Email IMAP folder list (paid licence, not usable here); the wizard
// only declares a field of this type.
namespace Aspose.Email.Clients.Imap
{
    public class ImapFolderInfoCollection
    {
    }
}
