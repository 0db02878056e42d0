// Plain stand-in for the loading indicator control (not served); the wizard only declares a field of this type.
namespace LoadingIndicator.WinForms
{
    public class LoadingProgress
    {
    }
}
