namespace FENNORIO.Parameters
{
    /// <summary>
    /// The memory address that bit-masked parameters share.
    /// </summary>
    public class BitMaskedParameter : MemoryAddress
    {
        public BitMaskedParameter(uint address)
            : base(address, null)
        {
        }
    }
}
