namespace vsoftware_comman_api
{
    /// <summary>
    /// Access settings an owner may hand to the wizard; the wizard only keeps them.
    /// </summary>
    public class AccessParameters
    {
    }
}
