/*
 * Code-behind for a setlist editor that assigns random values to static STATUS fields on
 * FileHandler as the list is edited. The list-editing buttons share one field, the two preset
 * stack reference drop-downs share another, and the two tempo boxes share a third, so the handlers
 * never tell paired controls apart. Two input filters limit typed text to digits or to a set of
 * name characters.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;

namespace quartzappwindows
{
    /// <summary>
    /// Interaction logic for SetlistView.xaml
    /// </summary>
    public partial class SetlistView : UserControl
    {
        public SetlistView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// AddButton, RemoveButton, UpButton, DownButton and ResetButton all refresh setlistSTATUS
        /// in the same way, and any other button name changes nothing.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.Button button = sender as Button;
            System.Random rnd = new System.Random();

            if ((button.Name == "AddButton") || (button.Name == "RemoveButton") || (button.Name == "UpButton") || (button.Name == "DownButton") || (button.Name == "ResetButton"))
            {
                FileHandler.setlistSTATUS = rnd.Next(0, 255);
            }
        }

        private void OnDropDownOpened(object sender, EventArgs e)
        {
            System.Windows.Controls.ComboBox comboBox = sender as ComboBox;
            System.Random rnd = new System.Random();

            // PresetStackRef1 and PresetStackRef2 both write midiStackReferenceSTATUS, so
            // afterwards the value does not show which one was opened.
            if (comboBox.Name == "PresetStackRef1")
            {
                FileHandler.midiStackReferenceSTATUS = rnd.Next(0, 255);
            }
            else if (comboBox.Name == "PresetStackRef2")
            {
                FileHandler.midiStackReferenceSTATUS = rnd.Next(0, 255);
            }
        }

        private void TextboxKeyDown(object sender, EventArgs e)
        {
            System.Windows.Controls.TextBox textBox = sender as TextBox;
            System.Random rnd = new System.Random();

            if ((textBox.Name == "Tempo1") || (textBox.Name == "Tempo2"))
            {
                FileHandler.tempoSTATUS = rnd.Next(0, 255);
            }
        }

        private void CheckIfNumber(object sender, TextCompositionEventArgs e)
        {
            e.Handled = new Regex("[^0-9]+").IsMatch(e.Text);
        }

        /// <summary>
        /// Blocks typed text with any character outside the class: letters, digits, space and the
        /// listed punctuation. In this class ,-. is a range from comma to period, which still
        /// admits the hyphen. For example, Song 2! passes, while a quote, semicolon or underscore
        /// is rejected.
        /// </summary>
        private void CheckIfValidName(object sender, TextCompositionEventArgs e)
        {
            e.Handled = new Regex("[^a-z,A-Z,0-9,!#$%&()*+,-./:<=>?@^{|}~ ]+").IsMatch(e.Text);
        }
    }
}
