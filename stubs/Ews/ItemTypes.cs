// Working replacement for the EWS value types the wizard uses with items (see ExchangeService.cs).
using System.Collections.Generic;

namespace Microsoft.Exchange.WebServices.Data
{
    public class ItemView
    {
        public ItemView(int pageSize)
        {
            PageSize = pageSize;
        }

        public int PageSize { get; private set; }
        public int Offset { get; set; }
    }

    /// <summary>
    /// Unlike the EWS class, which exposes its items through an Items property, these results are
    /// themselves a list of the found items.
    /// </summary>
    public class FindItemsResults<TItem> : List<TItem> where TItem : Item
    {
        public int TotalCount { get; internal set; }
        public int? NextPageOffset { get; internal set; }
        public bool MoreAvailable { get; internal set; }
    }

    public class MessageBody
    {
        public MessageBody(BodyType bodyType, string text)
        {
            BodyType = bodyType;
            Text = text;
        }

        public BodyType BodyType { get; private set; }
        public string Text { get; private set; }

        public static implicit operator MessageBody(string text)
        {
            return text == null ? null : new MessageBody(BodyType.Text, text);
        }
    }

    /// <summary>
    /// Only Text is defined here; the EWS enum also has HTML.
    /// </summary>
    public enum BodyType
    {
        Text
    }

    public class MimeContent
    {
        public MimeContent(string characterSet, byte[] content)
        {
            CharacterSet = characterSet;
            Content = content;
        }

        public string CharacterSet { get; private set; }
        public byte[] Content { get; private set; }
    }

    public class ExtendedPropertyDefinition
    {
        public ExtendedPropertyDefinition(int tag, MapiPropertyType mapiType)
        {
            Tag = tag;
            MapiType = mapiType;
        }

        public int Tag { get; private set; }
        public MapiPropertyType MapiType { get; private set; }
    }

    public enum MapiPropertyType
    {
        Integer,
        SystemTime
    }

    public class AttachmentCollection : List<KeyValuePair<string, byte[]>>
    {
        /// <summary>
        /// Stores a name and content pair and returns nothing, where EWS returns the new
        /// FileAttachment.
        /// </summary>
        public void AddFileAttachment(string name, byte[] content)
        {
            Add(new KeyValuePair<string, byte[]>(name, content));
        }
    }

    public enum DeleteMode
    {
        HardDelete
    }

    public class PhysicalAddressEntry
    {
        public string Street { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }
        public string CountryOrRegion { get; set; }
    }

    public class EmailAddress
    {
        public string Name { get; set; }
        public string Address { get; set; }
    }

    public enum PhysicalAddressKey
    {
        Home,
        Business,
        Other
    }

    public enum EmailAddressKey
    {
        EmailAddress1,
        EmailAddress2,
        EmailAddress3
    }

    public enum PhoneNumberKey
    {
        AssistantPhone,
        BusinessFax,
        BusinessPhone,
        BusinessPhone2,
        Callback,
        CarPhone,
        CompanyMainPhone,
        HomeFax,
        HomePhone,
        HomePhone2,
        Isdn,
        MobilePhone,
        OtherTelephone,
        Pager,
        PrimaryPhone,
        RadioPhone,
        Telex,
        TtyTddPhone
    }

    public enum FileAsMapping
    {
        None,
        LastCommaFirst
    }
}
