// Stand-in for the MIME message types of Aspose.Email (paid licence, not usable here): a MailMessage
// holds the MIME that MimeKit builds from a MapiMessage and saves it as EML.
using System.IO;
using MimeKit;

namespace Aspose.Email
{
    public class MailMessage
    {
        private readonly MimeMessage mime;

        internal MailMessage(MimeMessage mime)
        {
            this.mime = mime;
        }

        public string Subject { get { return mime.Subject; } }
        public string MessageId { get { return mime.MessageId; } }

        public void Save(Stream stream, SaveOptions options)
        {
            mime.WriteTo(stream);
        }
    }

    /// <summary>
    /// Only EML is written, so DefaultEml is the one option there is.
    /// </summary>
    public class SaveOptions
    {
        private static readonly SaveOptions defaultEml = new SaveOptions();

        public static SaveOptions DefaultEml { get { return defaultEml; } }
    }
}
