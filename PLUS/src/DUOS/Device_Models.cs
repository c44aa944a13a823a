namespace DUOS
{
    /// <summary>
    /// Pages of the PLUS family, in the order of PLUS.Device_Models, so a value converts by cast.
    /// </summary>
    public enum Device_Models
    {
        PLUS,
        DUOS,
    }
}
