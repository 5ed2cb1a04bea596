/*
 * Holds one message slot of a stack: type, channel, message number and value as ints plus a name,
 * each bindable through the inherited OnPropertyChanged.
 */
namespace quartzappwindows
{
    //One of the 10 messages of a midi stack
    public class MidiStackMessage : ViewModelBase
    {
        private int _type;
        private int _channel;
        private int _message;
        private int _value;
        private string _name;

        // 0 = control change, 1 = program change, 2 = note off, 3 = note on,
        // 4 = poly aftertouch, 5 = channel aftertouch, 6 = pitch bend.
        public int Type
        {
            get { return _type; }
            set
            {
                _type = value;
                OnPropertyChanged("Type");
            }
        }

        /// <summary>
        /// Channel takes any int with no range check, so which channel numbering is valid is left
        /// to the callers.
        /// </summary>
        public int Channel
        {
            get { return _channel; }
            set
            {
                _channel = value;
                OnPropertyChanged("Channel");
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
        /// Setters keep values unchecked, so a Type outside the codes listed above is stored as is.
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

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged("Name");
            }
        }
    }
}
