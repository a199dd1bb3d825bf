// Stand-in for the outside IPAddressControlLib library: only Text is used, so a TextBox is enough.
namespace IPAddressControlLib
{
    /// <summary>
    /// Holds an IP address as text.
    /// </summary>
    public class IPAddressControl : System.Windows.Forms.TextBox
    {
    }
}
