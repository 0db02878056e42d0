namespace vsoftware_comman_api
{
    /// <summary>
    /// The product the wizard runs as; its title captions the wizard's message boxes.
    /// </summary>
    public class Product
    {
        public string pd_title { get; set; }
    }
}
