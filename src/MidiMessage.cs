/*
 * Holds one entry of the midi message library as bindable properties: an id, three text fields for
 * manufacturer, device and action, and three integers for type, message number and value. Each
 * setter stores the value with no range or null check, then calls the inherited OnPropertyChanged
 * with the property's name, even when the value did not change.
 */
namespace quartzappwindows
{
    //One entry of the midi message library
    public class MidiMessage : ViewModelBase
    {
        private int _id;
        private string _manufacturer;
        private string _device;
        private string _action;
        private int _type;
        private int _message;
        private int _value;

        // Id of the entry, equal to its place in the library.
        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                // The literal must match the property name, so renaming Id needs this string
                // renamed as well.
                OnPropertyChanged("Id");
            }
        }

        public string Manufacturer
        {
            get { return _manufacturer; }
            set
            {
                _manufacturer = value;
                OnPropertyChanged("Manufacturer");
            }
        }

        public string Device
        {
            get { return _device; }
            set
            {
                _device = value;
                OnPropertyChanged("Device");
            }
        }

        public string Action
        {
            get { return _action; }
            set
            {
                _action = value;
                OnPropertyChanged("Action");
            }
        }

        public int Type
        {
            get { return _type; }
            set
            {
                _type = value;
                OnPropertyChanged("Type");
            }
        }

        public int Message
        {
            get { return _message; }
            set
            {
                _message = value;
                OnPropertyChanged("Message");
            }
        }

        /// <summary>
        /// Value, like Type and Message, accepts any int here; no midi range is enforced.
        /// </summary>
        public int Value
        {
            get { return _value; }
            set
            {
                _value = value;
                OnPropertyChanged("Value");
            }
        }
    }
}
