using System.Windows;

namespace Transmitter_Config
{
    /// <summary>
    /// The program's start: opens MainWindow (StartupUri).
    /// </summary>
    public partial class App : Application
    {
    }
}
