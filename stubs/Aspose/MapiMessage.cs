// Stand-in for the MAPI message types of Aspose.Email (paid licence, not usable here). A message is
// one Message element of a PST written as XML (see README); saving it as EML and converting it to a
// MailMessage build real MIME from its fields with MimeKit.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using MimeKit;

namespace Aspose.Email.Mapi
{
    /// <summary>
    /// What ToMapiMessageItem gives: a MapiContact, MapiCalendar or MapiTask by message class.
    /// </summary>
    public interface IMapiMessageItem
    {
    }

    public class MapiMessage
    {
        private readonly XElement element;

        internal MapiMessage(XElement element)
        {
            this.element = element;
        }

        public string MessageClass { get { return (string)element.Attribute("MessageClass") ?? "IPM.Note"; } }
        public string Subject { get { return (string)element.Attribute("Subject"); } }
        public string Body { get { return (string)element.Element("Body"); } }
        public DateTime DeliveryTime { get { return Date("DeliveryTime"); } }

        /// <summary>
        /// The options are ignored and EML is always written, whereas Aspose.Email writes the
        /// format that the SaveOptions name, such as MSG.
        /// </summary>
        public void Save(string path, SaveOptions options)
        {
            ToMime().WriteTo(path);
        }

        public MailMessage ToMailMessage(MailConversionOptions options)
        {
            return new MailMessage(ToMime());
        }

        public IMapiMessageItem ToMapiMessageItem()
        {
            switch (MessageClass)
            {
                case "IPM.Contact":
                    return new MapiContact(element);
                case "IPM.Appointment":
                    return new MapiCalendar { Subject = Subject, Body = Body, Location = (string)element.Attribute("Location"), StartDate = Date("StartDate"), EndDate = Date("EndDate"), Attachments = Attachments() };
                case "IPM.Task":
                    return new MapiTask { Subject = Subject, Body = Body, StartDate = Date("StartDate"), DueDate = Date("DueDate"), Attachments = Attachments() };
                default:
                    return null;
            }
        }

        private DateTime Date(string name)
        {
            return (DateTime?)element.Attribute(name) ?? default(DateTime);
        }

        private List<MapiAttachment> Attachments()
        {
            return element.Elements("Attachment").Select(a => new MapiAttachment { FileName = (string)a.Attribute("FileName"), BinaryData = Convert.FromBase64String(a.Value) }).ToList();
        }

        private MimeMessage ToMime()
        {
            // Only the subject, date, sender, To recipients, message id, a plain-text body and the
            // attachments are carried into the MIME, so Cc, Bcc and any HTML body are lost, unlike
            // the conversion in Aspose.Email.
            MimeMessage mime = new MimeMessage();
            if (Subject != null)
                mime.Subject = Subject;
            if (element.Attribute("DeliveryTime") != null)
                mime.Date = DeliveryTime;
            if (element.Attribute("From") != null)
                mime.From.AddRange(InternetAddressList.Parse((string)element.Attribute("From")));
            if (element.Attribute("To") != null)
                mime.To.AddRange(InternetAddressList.Parse((string)element.Attribute("To")));
            if (element.Attribute("MessageId") != null)
                mime.MessageId = (string)element.Attribute("MessageId");
            BodyBuilder builder = new BodyBuilder { TextBody = Body ?? "" };
            foreach (MapiAttachment attachment in Attachments())
                builder.Attachments.Add(attachment.FileName, attachment.BinaryData);
            mime.Body = builder.ToMessageBody();
            return mime;
        }
    }

    public class MailConversionOptions
    {
    }

    public class MapiAttachment
    {
        public string FileName { get; set; }
        public byte[] BinaryData { get; set; }
    }

    public class MapiCalendar : IMapiMessageItem
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public string Location { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public List<MapiAttachment> Attachments { get; set; }
    }

    public class MapiTask : IMapiMessageItem
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime DueDate { get; set; }
        public List<MapiAttachment> Attachments { get; set; }
    }
}
