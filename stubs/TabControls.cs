// Plain stand-in for the DotNetBar-styled tab control (not served): an ordinary TabControl.
namespace TabControls
{
    public class DotNetBarTabControl : System.Windows.Forms.TabControl
    {
    }
}
