/*
 * Code-behind for a menu view whose only logic is a digits-only input filter.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;

namespace quartzappwindows
{
    /// <summary>
    /// Interaction logic for MenuView.xaml
    /// </summary>
    public partial class MenuView : UserControl
    {
        public MenuView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Blocks typed text that contains any non-digit character, e.g. 5 passes and x is blocked.
        /// </summary>
        private void CheckIfNumber(object sender, TextCompositionEventArgs e)
        {
            e.Handled = new Regex("[^0-9]+").IsMatch(e.Text);
        }
    }
}
