namespace vsoftware_comman_api
{
    /// <summary>
    /// The Office 365 sign-in an owner may hand to the wizard; the wizard only keeps it.
    /// </summary>
    public class Office365LoginInterface
    {
    }
}
