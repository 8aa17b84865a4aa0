/*
 * Hosts the main view, giving it a MainViewModel with concrete state and resource services as data
 * context, and drags the window while the title bar's left button is held.
 */
using System.Windows;
using System.Windows.Input;
using FL27Switcher.Services;
using FL27Switcher.ViewModels;

namespace FL27Switcher.Views
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            DataContext = new MainViewModel(new StateService(), new ResourceService());
        }

        private void TitleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ButtonState == MouseButtonState.Pressed)
                DragMove();
        }
    }
}
