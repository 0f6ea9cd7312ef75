// Stand-in for Apple's Bonjour DNS-SD COM API (TXTRecord), which can't be had here. The services
// file holds no TXT data, so every record is empty.
namespace Bonjour
{
    /// <summary>
    /// The TXT record of a resolved service.
    /// </summary>
    public class TXTRecord
    {
    }
}
