namespace Utopia
{
    /// <summary>
    /// Base of the process-wide state holders (SystemGlobal).
    /// </summary>
    class SystemInterface
    {
    }
}
