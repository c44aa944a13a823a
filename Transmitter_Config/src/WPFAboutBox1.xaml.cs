/*
 * Fills the About box from the running assembly: the constructor reads its product attribute and
 * version into the two text fields and the window title, with the given window as owner.
 */
using System.Reflection;
using System.Windows;

namespace Transmitter_Config
{
    /// <summary>
    /// The About box: the product name and version of this program.
    /// </summary>
    public partial class WPFAboutBox1 : Window
    {
        public WPFAboutBox1(Window owner)
        {
            InitializeComponent();
            Owner = owner;
            Assembly assembly = Assembly.GetExecutingAssembly();
            AssemblyProductAttribute product = (AssemblyProductAttribute)assembly.GetCustomAttribute(typeof(AssemblyProductAttribute));
            txt_Product.Text = product.Product;
            txt_Version.Text = "Version " + assembly.GetName().Version.ToString();
            Title = "About " + product.Product;
        }
    }
}
