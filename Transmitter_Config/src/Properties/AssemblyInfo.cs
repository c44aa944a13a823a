using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("Transmitter_Config")]
[assembly: AssemblyProduct("DalneLor Configurator")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
// The tests drive Xml_DataBase, which is internal.
[assembly: InternalsVisibleTo("Configurator.Tests")]
