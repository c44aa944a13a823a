namespace DUOS
{
    /// <summary>
    /// The PLUS toolbar, acting on a DUOS page.
    /// </summary>
    public class DUOS_Toolbar : PLUS.PLUS_Toolbar
    {
        public DUOS_Toolbar(DUOS conf)
            : base(conf)
        {
        }
    }
}
