/*
 * Models one midi stack as a bindable id, a name and an observable list of its stack messages,
 * each setter notifying through the inherited OnPropertyChanged.
 */
using System.Collections.ObjectModel;

namespace quartzappwindows
{
    //One of the 128 midi stacks, each holding 10 messages
    public class MidiStack : ViewModelBase
    {
        private int _id;
        private string _name;
        private ObservableCollection<MidiStackMessage> _midiStackMessageList;

        // Id of the stack, starts with 0.
        public int ID
        {
            get { return _id; }
            set
            {
                _id = value;
                // The notified name is "ID" in capitals to match this property, unlike the "Id"
                // used by MidiMessage.
                OnPropertyChanged("ID");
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

        public ObservableCollection<MidiStackMessage> MidiStackMessageList
        {
            get { return _midiStackMessageList; }
            // Nothing here limits the list to 10 entries.
            set
            {
                _midiStackMessageList = value;
                OnPropertyChanged("MidiStackMessageList");
            }
        }
    }
}
