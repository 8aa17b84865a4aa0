using System.Windows;

namespace FL27Switcher
{
    public partial class App : Application { }
}
