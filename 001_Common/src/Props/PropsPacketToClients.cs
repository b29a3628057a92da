/*
 * Declares PropsPacketToClients, an empty class with no members in Common.Props.
 */
namespace Common.Props
{
    public class PropsPacketToClients
    {
    }
}
