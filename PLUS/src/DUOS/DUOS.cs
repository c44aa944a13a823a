namespace DUOS
{
    /// <summary>
    /// DUOS, a wireless product of the PLUS family: the PLUS page for its own model (product
    /// image DUOS.png).
    /// </summary>
    public class DUOS : PLUS.PLUS
    {
        public DUOS(Device_Models workingModel)
            : base((PLUS.Device_Models)workingModel)
        {
        }
    }
}
