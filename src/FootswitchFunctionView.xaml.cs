/*
 * Code-behind for a footswitch function panel that overwrites static STATUS integers on
 * FileHandler with random values when the user interacts with it. Button clicks and drop-down
 * openings are both routed by the sender's Name string to one of fourteen fields: tap and hold for
 * the foot switch, and tap and hold for the tip and ring of three jacks. The view keeps no state
 * of its own, so FileHandler's static fields are the only state the handlers share. A separate
 * text-input filter limits typed text to digits.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;

namespace quartzappwindows
{
    /// <summary>
    /// Interaction logic for FootswitchFunctionView.xaml
    /// </summary>
    public partial class FootswitchFunctionView : UserControl
    {
        public FootswitchFunctionView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handles clicks from the buttons in the view by comparing button.Name against fixed
        /// strings, so a button whose name matches none of them changes nothing. The sender is cast
        /// with as and then dereferenced, so this handler relies on being attached only to Button
        /// controls.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.Button button = sender as Button;
            // rnd.Next(0, 255) returns 0 to 254 because the upper bound is exclusive, so no field
            // can receive 255 from this view.
            System.Random rnd = new System.Random();

            // AllButton and ResetButton share this branch, and each of the fourteen fields gets
            // its own independent random draw rather than one shared value.
            if ((button.Name == "AllButton") || (button.Name == "ResetButton"))
            {
                FileHandler.footTapFunctionSTATUS = rnd.Next(0, 255);
                FileHandler.footHoldFunctionSTATUS = rnd.Next(0, 255);
                FileHandler.jack1TipTapFunctionSTATUS = rnd.Next(0, 255);
                FileHandler.jack1TipHoldFunctionSTATUS = rnd.Next(0, 255);
                FileHandler.jack1RingTapFunctionSTATUS = rnd.Next(0, 255);
                FileHandler.jack1RingHoldFunctionSTATUS = rnd.Next(0, 255);
                FileHandler.jack2TipTapFunctionSTATUS = rnd.Next(0, 255);
                FileHandler.jack2TipHoldFunctionSTATUS = rnd.Next(0, 255);
                FileHandler.jack2RingTapFunctionSTATUS = rnd.Next(0, 255);
                FileHandler.jack2RingHoldFunctionSTATUS = rnd.Next(0, 255);
                FileHandler.jack3TipTapFunctionSTATUS = rnd.Next(0, 255);
                FileHandler.jack3TipHoldFunctionSTATUS = rnd.Next(0, 255);
                FileHandler.jack3RingTapFunctionSTATUS = rnd.Next(0, 255);
                FileHandler.jack3RingHoldFunctionSTATUS = rnd.Next(0, 255);
            }
            else if (button.Name == "FootTapButton")
            {
                // Each remaining branch touches exactly one field, e.g. Jack2RingHoldButton writes
                // only jack2RingHoldFunctionSTATUS. A button renamed without updating its string
                // here falls through every test and its click has no effect.
                FileHandler.footTapFunctionSTATUS = rnd.Next(0, 255);
            }
            else if (button.Name == "FootHoldButton")
            {
                FileHandler.footHoldFunctionSTATUS = rnd.Next(0, 255);
            }
            else if (button.Name == "Jack1TipTapButton")
            {
                FileHandler.jack1TipTapFunctionSTATUS = rnd.Next(0, 255);
            }
            else if (button.Name == "Jack1TipHoldButton")
            {
                FileHandler.jack1TipHoldFunctionSTATUS = rnd.Next(0, 255);
            }
            else if (button.Name == "Jack1RingTapButton")
            {
                FileHandler.jack1RingTapFunctionSTATUS = rnd.Next(0, 255);
            }
            else if (button.Name == "Jack1RingHoldButton")
            {
                FileHandler.jack1RingHoldFunctionSTATUS = rnd.Next(0, 255);
            }
            else if (button.Name == "Jack2TipTapButton")
            {
                FileHandler.jack2TipTapFunctionSTATUS = rnd.Next(0, 255);
            }
            else if (button.Name == "Jack2TipHoldButton")
            {
                FileHandler.jack2TipHoldFunctionSTATUS = rnd.Next(0, 255);
            }
            else if (button.Name == "Jack2RingTapButton")
            {
                FileHandler.jack2RingTapFunctionSTATUS = rnd.Next(0, 255);
            }
            else if (button.Name == "Jack2RingHoldButton")
            {
                FileHandler.jack2RingHoldFunctionSTATUS = rnd.Next(0, 255);
            }
            else if (button.Name == "Jack3TipTapButton")
            {
                FileHandler.jack3TipTapFunctionSTATUS = rnd.Next(0, 255);
            }
            else if (button.Name == "Jack3TipHoldButton")
            {
                FileHandler.jack3TipHoldFunctionSTATUS = rnd.Next(0, 255);
            }
            else if (button.Name == "Jack3RingTapButton")
            {
                FileHandler.jack3RingTapFunctionSTATUS = rnd.Next(0, 255);
            }
            else if (button.Name == "Jack3RingHoldButton")
            {
                FileHandler.jack3RingHoldFunctionSTATUS = rnd.Next(0, 255);
            }
        }

        /// <summary>
        /// Runs when a combo box's drop-down opens and writes the same fields as the buttons. Combo
        /// box names carry a Function suffix in place of Button, e.g. Jack1TipHoldFunction maps to
        /// jack1TipHoldFunctionSTATUS.
        /// </summary>
        private void OnDropDownOpened(object sender, EventArgs e)
        {
            System.Windows.Controls.ComboBox comboBox = sender as ComboBox;
            System.Random rnd = new System.Random();

            // Unlike Button_Click, no combo box name refreshes all fields at once, and an
            // unmatched name leaves every field unchanged.
            if (comboBox.Name == "FootTapFunction")
            {
                FileHandler.footTapFunctionSTATUS = rnd.Next(0, 255);
            }
            else if (comboBox.Name == "FootHoldFunction")
            {
                FileHandler.footHoldFunctionSTATUS = rnd.Next(0, 255);
            }
            else if (comboBox.Name == "Jack1TipTapFunction")
            {
                FileHandler.jack1TipTapFunctionSTATUS = rnd.Next(0, 255);
            }
            else if (comboBox.Name == "Jack1TipHoldFunction")
            {
                FileHandler.jack1TipHoldFunctionSTATUS = rnd.Next(0, 255);
            }
            else if (comboBox.Name == "Jack1RingTapFunction")
            {
                FileHandler.jack1RingTapFunctionSTATUS = rnd.Next(0, 255);
            }
            else if (comboBox.Name == "Jack1RingHoldFunction")
            {
                FileHandler.jack1RingHoldFunctionSTATUS = rnd.Next(0, 255);
            }
            else if (comboBox.Name == "Jack2TipTapFunction")
            {
                FileHandler.jack2TipTapFunctionSTATUS = rnd.Next(0, 255);
            }
            else if (comboBox.Name == "Jack2TipHoldFunction")
            {
                FileHandler.jack2TipHoldFunctionSTATUS = rnd.Next(0, 255);
            }
            else if (comboBox.Name == "Jack2RingTapFunction")
            {
                FileHandler.jack2RingTapFunctionSTATUS = rnd.Next(0, 255);
            }
            else if (comboBox.Name == "Jack2RingHoldFunction")
            {
                FileHandler.jack2RingHoldFunctionSTATUS = rnd.Next(0, 255);
            }
            else if (comboBox.Name == "Jack3TipTapFunction")
            {
                FileHandler.jack3TipTapFunctionSTATUS = rnd.Next(0, 255);
            }
            else if (comboBox.Name == "Jack3TipHoldFunction")
            {
                FileHandler.jack3TipHoldFunctionSTATUS = rnd.Next(0, 255);
            }
            else if (comboBox.Name == "Jack3RingTapFunction")
            {
                FileHandler.jack3RingTapFunctionSTATUS = rnd.Next(0, 255);
            }
            else if (comboBox.Name == "Jack3RingHoldFunction")
            {
                FileHandler.jack3RingHoldFunctionSTATUS = rnd.Next(0, 255);
            }
        }

        /// <summary>
        /// Setting Handled to true stops the typed text from reaching the control, so any input
        /// containing a character outside 0-9 is blocked. For example, typing 7 passes while typing
        /// a or - is rejected. Empty text passes, because the pattern needs at least one character
        /// to match.
        /// </summary>
        private void CheckIfNumber(object sender, TextCompositionEventArgs e)
        {
            e.Handled = new Regex("[^0-9]+").IsMatch(e.Text);
        }
    }
}
