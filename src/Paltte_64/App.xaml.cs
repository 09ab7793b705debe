using System.Windows;

namespace Paltte_64
{
    public partial class App : Application
    {
    }
}
