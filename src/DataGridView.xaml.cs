/*
 * WPF code-behind whose handlers react to button clicks, combo boxes opening their drop-down, and
 * key presses in text boxes. Each handler writes a new random number into one or more static
 * STATUS fields on FileHandler, picking the fields by the sender's Name. These fields are only
 * written here, never read. Two further handlers filter typed text, one allowing digits only and
 * one allowing a fixed character set.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using System.Windows.Input;

namespace quartzappwindows {
    public partial class DataGridView : UserControl {
        public DataGridView() {
            InitializeComponent();
        }

        /// <summary>
        /// The cast throws InvalidCastException if the sender is not a Button. A name that matches
        /// no branch leaves every field unchanged.
        /// </summary>
        private void Button_Click(object sender, System.Windows.RoutedEventArgs e) {
            Button senderButton = (Button)sender;
            // A new Random is made on each call. Next(0, 255) excludes its upper bound, so values
            // run from 0 to 254, and the new value may equal the old one.
            Random randomGenerator = new Random();

            if(senderButton.Name == "ResetNamesButton")
                FileHandler.nameSTATUS = randomGenerator.Next(0, 255);
            else if(senderButton.Name == "ResetTemposButton")
                FileHandler.tempoSTATUS = randomGenerator.Next(0, 255);
            else if(senderButton.Name == "ResetColoursButton") {
                // The colours button sets both the background and the foreground field.
                FileHandler.backgroundColourSTATUS = randomGenerator.Next(0, 255);
                FileHandler.foregroundColourSTATUS = randomGenerator.Next(0, 255);
            } else if(senderButton.Name == "ResetDivisionsButton") {
                // All five division fields, including the MIDI one, are set together.
                FileHandler.divisionOneSTATUS = randomGenerator.Next(0, 255);
                FileHandler.divisionTwoSTATUS = randomGenerator.Next(0, 255);
                FileHandler.divisionThreeSTATUS = randomGenerator.Next(0, 255);
                FileHandler.divisionFourSTATUS = randomGenerator.Next(0, 255);
                FileHandler.divisionMidiSTATUS = randomGenerator.Next(0, 255);
            } else if(senderButton.Name == "DuplicateButton") {
                // DuplicateButton sets all fifteen STATUS fields that the handlers in this class
                // assign, so it covers every single-field and group branch.
                FileHandler.fontSizeSTATUS = randomGenerator.Next(0, 255);
                FileHandler.fractionSTATUS = randomGenerator.Next(0, 255);
                FileHandler.backgroundColourSTATUS = randomGenerator.Next(0, 255);
                FileHandler.foregroundColourSTATUS = randomGenerator.Next(0, 255);

                FileHandler.divisionOneSTATUS = randomGenerator.Next(0, 255);
                FileHandler.divisionTwoSTATUS = randomGenerator.Next(0, 255);
                FileHandler.divisionThreeSTATUS = randomGenerator.Next(0, 255);
                FileHandler.divisionFourSTATUS = randomGenerator.Next(0, 255);
                FileHandler.divisionMidiSTATUS = randomGenerator.Next(0, 255);

                FileHandler.midiStackReferenceSTATUS = randomGenerator.Next(0, 255);
                FileHandler.presetOptionsSTATUS = randomGenerator.Next(0, 255);

                FileHandler.tempoSTATUS = randomGenerator.Next(0, 255);
                FileHandler.programChangesSTATUS = randomGenerator.Next(0, 255);
                FileHandler.bankChangesSTATUS = randomGenerator.Next(0, 255);
                FileHandler.nameSTATUS = randomGenerator.Next(0, 255);
            } else if(senderButton.Name == "ResetPresetOptionsButton")
                FileHandler.presetOptionsSTATUS = randomGenerator.Next(0, 255);
            else if(senderButton.Name == "ResetProgramChangesButton")
                FileHandler.programChangesSTATUS = randomGenerator.Next(0, 255);
            else if(senderButton.Name == "ResetBankChangesButton")
                FileHandler.bankChangesSTATUS = randomGenerator.Next(0, 255);
            else if(senderButton.Name == "ResetMidiStacksButton")
                FileHandler.midiStackReferenceSTATUS = randomGenerator.Next(0, 255);
        }

        /// <summary>
        /// The field changes as soon as the drop-down opens, whether or not a new item is then
        /// chosen.
        /// </summary>
        private void OnDropDownOpened(object sender, EventArgs e) {
            ComboBox comboBoxButton = (ComboBox)sender;
            Random randomGenerator = new Random();

            if(comboBoxButton.Name == "FontSize")
                FileHandler.fontSizeSTATUS = randomGenerator.Next(0, 255);
            else if(comboBoxButton.Name == "Fraction")
                FileHandler.fractionSTATUS = randomGenerator.Next(0, 255);
            else if(comboBoxButton.Name == "BackgroundColour")
                FileHandler.backgroundColourSTATUS = randomGenerator.Next(0, 255);
            else if(comboBoxButton.Name == "ForegroundColour")
                FileHandler.foregroundColourSTATUS = randomGenerator.Next(0, 255);
            else if(comboBoxButton.Name == "DivisionOne")
                FileHandler.divisionOneSTATUS = randomGenerator.Next(0, 255);
            else if(comboBoxButton.Name == "DivisionTwo")
                FileHandler.divisionTwoSTATUS = randomGenerator.Next(0, 255);
            else if(comboBoxButton.Name == "DivisionThree")
                FileHandler.divisionThreeSTATUS = randomGenerator.Next(0, 255);
            else if(comboBoxButton.Name == "DivisionFour")
                FileHandler.divisionFourSTATUS = randomGenerator.Next(0, 255);
            else if(comboBoxButton.Name == "DivisionMidi")
                FileHandler.divisionMidiSTATUS = randomGenerator.Next(0, 255);
            else if(comboBoxButton.Name == "PresetStackRef")
                FileHandler.midiStackReferenceSTATUS = randomGenerator.Next(0, 255);
            else if(comboBoxButton.Name == "StopMidiClock" || comboBoxButton.Name == "StopRepeatingMessage" || comboBoxButton.Name == "StopAuxOuts" || comboBoxButton.Name == "Mimic" || comboBoxButton.Name == "StopAux4")
                FileHandler.presetOptionsSTATUS = randomGenerator.Next(0, 255);
        }

        /// <summary>
        /// The parameter is typed as EventArgs, so no key is inspected. Any key press in a matching
        /// box sets its field, including keys that leave the text unchanged.
        /// </summary>
        private void TextboxKeyDown(object sender, EventArgs e) {
            TextBox textBoxButton = (TextBox)sender;
            Random randomGenerator = new Random();

            if(textBoxButton.Name == "Tempo")
                FileHandler.tempoSTATUS = randomGenerator.Next(0, 255);
            else if(textBoxButton.Name == "ProgramChange")
                FileHandler.programChangesSTATUS = randomGenerator.Next(0, 255);
            else if(textBoxButton.Name == "BankChange")
                FileHandler.bankChangesSTATUS = randomGenerator.Next(0, 255);
            else if(textBoxButton.Name == "Name")
                FileHandler.nameSTATUS = randomGenerator.Next(0, 255);
        }

        /// <summary>
        /// The pattern matches any run of non-digit characters. Setting Handled to true when it
        /// matches blocks that input, so "7" passes and "a" or "-" is blocked.
        /// </summary>
        private void CheckIfNumber(object sender, TextCompositionEventArgs e) {
            Regex allowedCharacters = new Regex("[^0-9]+");
            e.Handled = allowedCharacters.IsMatch(e.Text);
        }

        private void CheckIfValidName(object sender, TextCompositionEventArgs e) {
            // Commas inside the class are literal, and ",-." forms a range from comma to period,
            // so the hyphen is still allowed. For example, "A-1 #2" passes, while ';', '_', quote
            // marks, brackets, backslash and accented letters such as "é" are blocked.
            Regex allowedCharacters = new Regex("[^a-z,A-Z,0-9,!#$%&()*+,-./:<=>?@^{|}~ ]+");
            e.Handled = allowedCharacters.IsMatch(e.Text);
        }
    }
}
