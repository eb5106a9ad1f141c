namespace TeldaLin.Assist.Core
{
    /// <summary>
    /// DCOM authentication levels in the order of their registry values 0 to 6; Invalid stands for
    /// any other value.
    /// </summary>
    public enum ComAuthentication
    {
        Default,
        Call,
        Connect,
        None,
        Packet,
        PacketIntegrity,
        PacketPrivacy,
        Invalid
    }
}
