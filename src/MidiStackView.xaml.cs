/*
 * Code-behind for a MIDI stack editor that assigns random STATUS values on FileHandler when the
 * user resets, opens the channel drop-down or edits the channel, message or value boxes. Each
 * update writes a pair: a single scalar field, and the element of an array picked by
 * MidiStackViewModel._selectedMidiStackIndex. That index must lie within the arrays' bounds
 * whenever these handlers run, or the array write throws. Typed input is limited to digits.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;

namespace quartzappwindows
{
    /// <summary>
    /// Interaction logic for MidiStackView.xaml
    /// </summary>
    public partial class MidiStackView : UserControl
    {
        public MidiStackView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only ResetButton does anything here. It refreshes all three scalar fields and the three
        /// array entries at the selected index, leaving entries at other indices as they were.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.Button button = sender as Button;
            System.Random rnd = new System.Random();

            if (button.Name == "ResetButton")
            {
                FileHandler.midiStackMessageChannelSTATUS = rnd.Next(0, 255);
                FileHandler.stackChannelSTATUS[MidiStackViewModel._selectedMidiStackIndex] = rnd.Next(0, 255);
                FileHandler.midiStackMessageMessageSTATUS = rnd.Next(0, 255);
                FileHandler.stackMessageSTATUS[MidiStackViewModel._selectedMidiStackIndex] = rnd.Next(0, 255);
                FileHandler.midiStackMessageValueSTATUS = rnd.Next(0, 255);
                FileHandler.stackValueSTATUS[MidiStackViewModel._selectedMidiStackIndex] = rnd.Next(0, 255);
            }
        }

        private void OnDropDownOpened(object sender, EventArgs e)
        {
            System.Windows.Controls.ComboBox comboBox = sender as ComboBox;
            System.Random rnd = new System.Random();

            // Only ChannelDrop is handled, and it writes just the channel pair, so other combo
            // boxes leave all fields unchanged.
            if (comboBox.Name == "ChannelDrop")
            {
                FileHandler.midiStackMessageChannelSTATUS = rnd.Next(0, 255);
                FileHandler.stackChannelSTATUS[MidiStackViewModel._selectedMidiStackIndex] = rnd.Next(0, 255);
            }
        }

        /// <summary>
        /// Dispatches on the TextBox name: Channel, Message and Value each refresh their own scalar
        /// field and array entry at the selected index. These are the same pairs the reset button
        /// writes, and an unmatched name changes nothing.
        /// </summary>
        private void TextboxKeyDown(object sender, EventArgs e)
        {
            System.Windows.Controls.TextBox textBox = sender as TextBox;
            System.Random rnd = new System.Random();

            if (textBox.Name == "Channel")
            {
                FileHandler.midiStackMessageChannelSTATUS = rnd.Next(0, 255);
                FileHandler.stackChannelSTATUS[MidiStackViewModel._selectedMidiStackIndex] = rnd.Next(0, 255);
            }
            else if (textBox.Name == "Message")
            {
                FileHandler.midiStackMessageMessageSTATUS = rnd.Next(0, 255);
                FileHandler.stackMessageSTATUS[MidiStackViewModel._selectedMidiStackIndex] = rnd.Next(0, 255);
            }
            else if (textBox.Name == "Value")
            {
                FileHandler.midiStackMessageValueSTATUS = rnd.Next(0, 255);
                FileHandler.stackValueSTATUS[MidiStackViewModel._selectedMidiStackIndex] = rnd.Next(0, 255);
            }
        }

        /// <summary>
        /// Blocks typed text containing any character outside 0-9, so empty text passes.
        /// </summary>
        private void CheckIfNumber(object sender, TextCompositionEventArgs e)
        {
            e.Handled = new Regex("[^0-9]+").IsMatch(e.Text);
        }
    }
}
