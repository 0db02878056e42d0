// Stand-in for the MAPI contact of Aspose.Email (paid licence, not usable here). A contact is a
// Message element of class IPM.Contact in a PST written as XML (see README): each property set is a
// child element named like the set, and each property an attribute of it. A missing property is null.
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace Aspose.Email.Mapi
{
    public class MapiContact : IMapiMessageItem
    {
        private readonly XElement element;

        internal MapiContact(XElement element)
        {
            this.element = element;
        }

        public string Body { get { return (string)element.Element("Body"); } }
        /// <summary>
        /// Every property of the contact and of its property sets is read-only, and each read wraps
        /// the same XML again, so a contact cannot be built or changed through this stub; in
        /// Aspose.Email these property sets and their values can be set.
        /// </summary>
        public ContactNameInfo NameInfo { get { return new ContactNameInfo(element.Element("NameInfo")); } }
        public ContactProfessionalInfo ProfessionalInfo { get { return new ContactProfessionalInfo(element.Element("ProfessionalInfo")); } }
        public ContactPersonalInfo PersonalInfo { get { return new ContactPersonalInfo(element.Element("PersonalInfo")); } }
        public ContactPhysicalAddresses PhysicalAddresses { get { return new ContactPhysicalAddresses(element.Element("PhysicalAddresses")); } }
        public ContactElectronicAddresses ElectronicAddresses { get { return new ContactElectronicAddresses(element.Element("ElectronicAddresses")); } }
        public ContactTelephones Telephones { get { return new ContactTelephones(element.Element("Telephones")); } }
    }

    /// <summary>
    /// One property set: reads the attribute named like the calling property.
    /// </summary>
    public abstract class ContactPropertySet
    {
        private readonly XElement element;

        internal ContactPropertySet(XElement element)
        {
            this.element = element;
        }

        protected string Get([CallerMemberName] string name = null)
        {
            return element == null ? null : (string)element.Attribute(name);
        }

        internal XElement Child(string name)
        {
            return element == null ? null : element.Element(name);
        }
    }

    public class ContactNameInfo : ContactPropertySet
    {
        internal ContactNameInfo(XElement element) : base(element) { }
        public string DisplayName { get { return Get(); } }
        public string GivenName { get { return Get(); } }
        public string MiddleName { get { return Get(); } }
        public string Surname { get { return Get(); } }
        public string Initials { get { return Get(); } }
        public string Nickname { get { return Get(); } }
    }

    public class ContactProfessionalInfo : ContactPropertySet
    {
        internal ContactProfessionalInfo(XElement element) : base(element) { }
        public string CompanyName { get { return Get(); } }
        public string DepartmentName { get { return Get(); } }
        public string ManagerName { get { return Get(); } }
        public string OfficeLocation { get { return Get(); } }
        public string Profession { get { return Get(); } }
        public string Title { get { return Get(); } }
        public string Assistant { get { return Get(); } }
    }

    public class ContactPersonalInfo : ContactPropertySet
    {
        internal ContactPersonalInfo(XElement element) : base(element) { }
        public string BusinessHomePage { get { return Get(); } }
        public string SpouseName { get { return Get(); } }
    }

    public class ContactPhysicalAddresses : ContactPropertySet
    {
        internal ContactPhysicalAddresses(XElement element) : base(element) { }
        public ContactPhysicalAddress HomeAddress { get { return new ContactPhysicalAddress(Child("HomeAddress")); } }
        public ContactPhysicalAddress WorkAddress { get { return new ContactPhysicalAddress(Child("WorkAddress")); } }
        public ContactPhysicalAddress OtherAddress { get { return new ContactPhysicalAddress(Child("OtherAddress")); } }
    }

    public class ContactPhysicalAddress : ContactPropertySet
    {
        internal ContactPhysicalAddress(XElement element) : base(element) { }
        public string Address { get { return Get(); } }
        public string Street { get { return Get(); } }
        public string City { get { return Get(); } }
        public string StateOrProvince { get { return Get(); } }
        public string PostalCode { get { return Get(); } }
        public string Country { get { return Get(); } }
        public string CountryCode { get { return Get(); } }
    }

    public class ContactElectronicAddresses : ContactPropertySet
    {
        internal ContactElectronicAddresses(XElement element) : base(element) { }
        public ContactElectronicAddress Email1 { get { return new ContactElectronicAddress(Child("Email1")); } }
        public ContactElectronicAddress Email2 { get { return new ContactElectronicAddress(Child("Email2")); } }
        public ContactElectronicAddress Email3 { get { return new ContactElectronicAddress(Child("Email3")); } }
        public ContactElectronicAddress HomeFax { get { return new ContactElectronicAddress(Child("HomeFax")); } }
        public ContactElectronicAddress BusinessFax { get { return new ContactElectronicAddress(Child("BusinessFax")); } }
    }

    public class ContactElectronicAddress : ContactPropertySet
    {
        internal ContactElectronicAddress(XElement element) : base(element) { }
        public string DisplayName { get { return Get(); } }
        public string EmailAddress { get { return Get(); } }
        public string FaxNumber { get { return Get(); } }
    }

    public class ContactTelephones : ContactPropertySet
    {
        internal ContactTelephones(XElement element) : base(element) { }
        public string AssistantTelephoneNumber { get { return Get(); } }
        public string BusinessTelephoneNumber { get { return Get(); } }
        public string Business2TelephoneNumber { get { return Get(); } }
        public string CallbackTelephoneNumber { get { return Get(); } }
        public string CarTelephoneNumber { get { return Get(); } }
        public string CompanyMainTelephoneNumber { get { return Get(); } }
        public string HomeTelephoneNumber { get { return Get(); } }
        public string Home2TelephoneNumber { get { return Get(); } }
        public string IsdnNumber { get { return Get(); } }
        public string MobileTelephoneNumber { get { return Get(); } }
        public string OtherTelephoneNumber { get { return Get(); } }
        public string PagerTelephoneNumber { get { return Get(); } }
        public string PrimaryTelephoneNumber { get { return Get(); } }
        public string RadioTelephoneNumber { get { return Get(); } }
        public string TelexNumber { get { return Get(); } }
        public string TtyTddPhoneNumber { get { return Get(); } }
    }
}
