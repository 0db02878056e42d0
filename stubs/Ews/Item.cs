// Working replacement for the EWS items (see ExchangeService.cs): each saved item is an .xml file
// in its folder's directory holding its class, its fields, extended properties and attachments; a
// mail item also keeps its MIME content beside it as .eml, and FindItems reads its subject from there.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using MimeKit;

namespace Microsoft.Exchange.WebServices.Data
{
    public class Item
    {
        private readonly ExchangeService service;
        private readonly List<KeyValuePair<ExtendedPropertyDefinition, object>> extendedProperties = new List<KeyValuePair<ExtendedPropertyDefinition, object>>();
        private readonly AttachmentCollection attachments = new AttachmentCollection();
        private string file;

        internal Item(ExchangeService service)
        {
            this.service = service;
        }

        public string Subject { get; set; }
        public MessageBody Body { get; set; }
        public string ItemClass { get; set; }
        public AttachmentCollection Attachments { get { return attachments; } }

        /// <summary>
        /// Each call adds an entry, so setting the same definition twice stores both values; in the
        /// EWS Managed API the later value replaces the earlier one.
        /// </summary>
        public void SetExtendedProperty(ExtendedPropertyDefinition extendedPropertyDefinition, object value)
        {
            extendedProperties.Add(new KeyValuePair<ExtendedPropertyDefinition, object>(extendedPropertyDefinition, value));
        }

        public void Save(FolderId parentFolderId)
        {
            string path = Path.Combine(service.GetFolderPath(parentFolderId), DateTime.UtcNow.Ticks.ToString("D19") + Guid.NewGuid().ToString("N"));
            XElement item = new XElement("Item", new XAttribute("Type", GetType().Name));
            WriteFields(item, "", this);
            foreach (KeyValuePair<ExtendedPropertyDefinition, object> property in extendedProperties)
                item.Add(new XElement("ExtendedProperty", new XAttribute("Tag", property.Key.Tag), new XAttribute("Type", property.Key.MapiType), Format(property.Value)));
            foreach (KeyValuePair<string, byte[]> attachment in attachments)
                item.Add(new XElement("Attachment", new XAttribute("Name", attachment.Key), Convert.ToBase64String(attachment.Value)));
            EmailMessage mail = this as EmailMessage;
            if (mail != null && mail.MimeContent != null)
                File.WriteAllBytes(path + ".eml", mail.MimeContent.Content);
            item.Save(path + ".xml");
            file = path + ".xml";
        }

        /// <summary>
        /// The delete mode is ignored and the item's files are always removed for good, whereas EWS
        /// moves the item to Deleted Items for MoveToDeletedItems and keeps a soft-deleted item
        /// recoverable.
        /// </summary>
        public void Delete(DeleteMode deleteMode)
        {
            File.Delete(file);
            File.Delete(Path.ChangeExtension(file, ".eml"));
        }

        internal static Item Load(ExchangeService service, string file)
        {
            string mime = Path.ChangeExtension(file, ".eml");
            XElement subject = XElement.Load(file).Elements("Field").FirstOrDefault(f => (string)f.Attribute("Name") == "Subject");
            // A found item is always a plain Item that holds only its subject and file, whereas
            // EWS FindItems gives an EmailMessage, Contact or other typed item with its
            // first-class properties.
            return new Item(service) { file = file, Subject = File.Exists(mime) ? MimeMessage.Load(mime).Subject : (string)subject };
        }

        /// <summary>
        /// One Field element per set value: a dictionary entry is named by its key, and a value
        /// made of parts, such as an address, by each of its parts, for example
        /// PhysicalAddresses.Home.City.
        /// </summary>
        private static void WriteFields(XElement item, string prefix, object owner)
        {
            foreach (PropertyInfo property in owner.GetType().GetProperties())
            {
                if (property.GetIndexParameters().Length == 0 && property.Name != "Attachments" && property.Name != "MimeContent")
                    WriteValue(item, prefix + property.Name, property.GetValue(owner, null));
            }
        }

        private static void WriteValue(XElement item, string name, object value)
        {
            IDictionary dictionary = value as IDictionary;
            if (value == null)
                return;
            if (dictionary != null)
            {
                foreach (DictionaryEntry entry in dictionary)
                    WriteValue(item, name + "." + entry.Key, entry.Value);
            }
            else if (value is string || value is DateTime || value.GetType().IsPrimitive || value.GetType().IsEnum)
                item.Add(new XElement("Field", new XAttribute("Name", name), Format(value)));
            else
                WriteFields(item, name + ".", value);
        }

        private static string Format(object value)
        {
            if (value is DateTime)
                return XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.RoundtripKind);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }

    public class EmailMessage : Item
    {
        public EmailMessage(ExchangeService service) : base(service) { }
        public MimeContent MimeContent { get; set; }
    }

    public class Appointment : Item
    {
        public Appointment(ExchangeService service) : base(service) { }
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string Location { get; set; }
    }

    public class Task : Item
    {
        public Task(ExchangeService service) : base(service) { }
        public DateTime? StartDate { get; set; }
        public DateTime? DueDate { get; set; }
    }

    public class Contact : Item
    {
        private readonly Dictionary<PhysicalAddressKey, PhysicalAddressEntry> physicalAddresses = new Dictionary<PhysicalAddressKey, PhysicalAddressEntry>();
        private readonly Dictionary<EmailAddressKey, EmailAddress> emailAddresses = new Dictionary<EmailAddressKey, EmailAddress>();
        private readonly Dictionary<PhoneNumberKey, string> phoneNumbers = new Dictionary<PhoneNumberKey, string>();

        public Contact(ExchangeService service) : base(service) { }
        public string DisplayName { get; set; }
        public string GivenName { get; set; }
        public string MiddleName { get; set; }
        public string Surname { get; set; }
        public string Initials { get; set; }
        public string NickName { get; set; }
        public FileAsMapping FileAsMapping { get; set; }
        public string CompanyName { get; set; }
        public string Department { get; set; }
        public string JobTitle { get; set; }
        public string Manager { get; set; }
        public string OfficeLocation { get; set; }
        public string Profession { get; set; }
        public string AssistantName { get; set; }
        public string BusinessHomePage { get; set; }
        public string SpouseName { get; set; }
        public Dictionary<PhysicalAddressKey, PhysicalAddressEntry> PhysicalAddresses { get { return physicalAddresses; } }
        public Dictionary<EmailAddressKey, EmailAddress> EmailAddresses { get { return emailAddresses; } }
        public Dictionary<PhoneNumberKey, string> PhoneNumbers { get { return phoneNumbers; } }
    }
}
