using System.Windows;
using System.Windows.Input;
using System.Collections.ObjectModel;


namespace quartzappwindows
{
    //Midi Stack View model provides the Commands that get executed from the user controls
    //and view data bindings for lists or selected values
    //and some stay put min and max values for sliders on the xaml

    public class MidiStackViewModel : ViewModelBase
    {
        public static int midiByteMax = 255; //Max value for slider
        public static int midiByteMin = 0; //Min value
        public static int channelMax = 16; //Max value for midi channel
        public static int channelMin = 0; //Min value for midi channel
        /// <summary>
        /// These fields are static, so every MidiStackViewModel instance shares the same selections
        /// and lists. Each new instance's constructor replaces the shared message list.
        /// </summary>
        public static int _selectedMidiStackIndex = 0; //The index of the selected item on the Vertical stack listbox
        public static MidiStack _selectedMidiStack; //The selected item of the vertical stack (a footswitch)
        public static int _selectedMidiStackMessage = 0; //The index of the selected item of the Horizontal stack listbox
        public static MidiMessage _selectedMidiMessage; //The selected item of the Horizontal stack (1-3 item per footswitch)
        public static int _selectedMidiMessageIndex = 0; //The index of the selected item for the library menu
        public static ObservableCollection<MidiMessage> _midiMessageLibrary; //List of messages for the library
        public static ObservableCollection<MidiStackMessage> _selectedMidiStackMessageList; //Horizontal stack message list for the selected footswitch
        public static ObservableCollection<MidiStack> _midiStackList; //list of the 127 footswitches

        public MidiStackViewModel()
        {
            // Gives the horizontal list binding a non-null collection before any footswitch is
            // chosen.
            SelectedMidiStackMessageList = new ObservableCollection<MidiStackMessage>();
            SetupCommands();
        }
        //Moves the libary's selected message (Selectedmessage) to the horizontal stack list (selectedMidiStackMessage)

        public ICommand AddFromLibraryCommand
        {
            get { return this.addFromLibraryCommand; }
        }

        //Adds an empty message to the midi message library
        public ICommand AddToLibraryCommand
        {
            get { return this.addToLibraryCommand; }
        }

        //Clears a message from the horizontal stack
        public ICommand ResetSingleStackMessageCommand
        {
            get { return this.resetSingleStackMessageCommand; }
        }

        //Clears the library
        public ICommand ResetLibraryCommand
        {
            get { return this.resetLibraryCommand; }
        }
    
        //Removes a single message from the library
        public ICommand DeleteSingleLibraryCommand
        {
            get { return this.deleteSingleLibraryCommand; }
        }

        //Setups the above though ICommand
        private void SetupCommands()
        {
            this.addFromLibraryCommand = new DelegateCommand(this.AddFromLibrary);
            this.addToLibraryCommand = new DelegateCommand(this.AddToLibrary);
            this.resetSingleStackMessageCommand = new DelegateCommand(this.ResetSingleStackMessage);
            this.resetLibraryCommand = new DelegateCommand(this.ResetLibrary);
            this.deleteSingleLibraryCommand = new DelegateCommand(this.DeleteSingleLibrary);
        }

        private DelegateCommand addFromLibraryCommand;
        private DelegateCommand addToLibraryCommand;
        private DelegateCommand resetSingleStackMessageCommand;
        private DelegateCommand resetLibraryCommand;
        private DelegateCommand deleteSingleLibraryCommand;

        //Truncates the message name so it can be copied easier
        //Sets the horizontal stack values to whatever is selected from the library
        private void AddFromLibrary()
        {
           
        // A missing selection in the library, stack or message list, or an index outside the
        // message list, throws here. The catch turns any such exception into the prompt below, so
        // no partial copy is reported as an error.
        try
        {
               string concatDevice = SelectedMidiMessage.Device;
               string concatAction = SelectedMidiMessage.Action;
               
               // A null part becomes a single space, and a long part is cut to 9 characters.
               // "AmplifierXY" becomes "Amplifier", so the name is at most 9 + 1 + 9 = 19
               // characters.
               if (concatDevice == null)
                {
                    concatDevice = " ";
                }
                else if (concatDevice.Length > 9)
                {
                    concatDevice = concatDevice.Substring(0, 9);
                }
               if (concatAction == null)
                {
                    concatAction = " ";
                }
                else if (concatAction.Length > 9)
                {
                    concatAction = concatAction.Substring(0, 9);
                }  

                string concatName = concatDevice + "-" + concatAction; 
              // The channel is always set to 1, not taken from the library message.
              SelectedMidiStack.MidiStackMessageList[SelectedMidiStackMessage].Channel = 1;
              SelectedMidiStack.MidiStackMessageList[SelectedMidiStackMessage].Type = SelectedMidiMessage.Type;
              SelectedMidiStack.MidiStackMessageList[SelectedMidiStackMessage].Message = SelectedMidiMessage.Message;
              SelectedMidiStack.MidiStackMessageList[SelectedMidiStackMessage].Value = SelectedMidiMessage.Value;
            SelectedMidiStack.MidiStackMessageList[SelectedMidiStackMessage].Name = concatName;
            }
            catch
            {

                MessageBox.Show("Select which message to add, and where to add it");
            }

        }

        //Adds an empty message to the library list 
        private void AddToLibrary()
        {
                // Id is read before Add, so the new item's Id equals the index it lands at. With 3
                // items, the new one gets Id 3 and sits at index 3.
                MidiMessageLibrary.Add(new MidiMessage
                {
                    Id = MidiMessageLibrary.Count,
                    Manufacturer = "EMPTY",
                    Device = "EMPTY",
                    Action = "EMPTY",
                    Type = 0,
                    Message = 0,
                    Value = 0   
                });
        }

        //Sets the horizontal stack values to 0 and name "Empty"
        private void ResetSingleStackMessage()
        {
            // -1 means no message is selected in the horizontal list. Without a footswitch or a
            // message there is nothing to clear.
            if (SelectedMidiStack == null || SelectedMidiStackMessage < 0)
            {
                return;
            }
            // A cleared slot gets channel 0, while AddFromLibrary writes channel 1, so channel 0
            // marks an unused slot.
            SelectedMidiStack.MidiStackMessageList[SelectedMidiStackMessage].Channel = 0;
            SelectedMidiStack.MidiStackMessageList[SelectedMidiStackMessage].Type = 0;
            SelectedMidiStack.MidiStackMessageList[SelectedMidiStackMessage].Message = 0;
            SelectedMidiStack.MidiStackMessageList[SelectedMidiStackMessage].Value = 0;
            SelectedMidiStack.MidiStackMessageList[SelectedMidiStackMessage].Name = "EMPTY";
        }

        //Clears the library
        private void ResetLibrary()
        {
            MessageBoxResult result = MessageBox.Show("Your Library will be cleared to hold no messages", "About to clear", MessageBoxButton.OKCancel);
            // Any result other than OK leaves the library unchanged.
            if (result == MessageBoxResult.OK)
            { 
                MidiMessageLibrary.Clear();
            }
            else 
            {
                return;
            }

        }

        //Removes the seelcted message from the collection (doesn't delete it or keep it from repeating once the app is closed and opened)
        //Just the current instance in the library
        public void DeleteSingleLibrary()
        {
            if (SelectedMidiMessage == null)
            {
                return;
            }
            // Id is used as the list index, so this relies on every library Id matching its
            // position. AddToLibrary and ReorderLibraryIds keep that rule; anything else that
            // adds, inserts or sorts library items must keep it too.
            MidiMessageLibrary.RemoveAt(SelectedMidiMessage.Id);
            ReorderLibraryIds();
        }

        //After a Delete this reorders library messages to the appropriate ID after deleting.
        public void ReorderLibraryIds()
        {
            // RemoveAt shifts every later item down by one, so Ids are renumbered from their
            // positions. Deleting Id 2 from five items turns the old Ids 3 and 4 into 2 and 3.
            for (int i = 0; i < MidiMessageLibrary.Count; i++ )
            {
                 MidiMessageLibrary[i].Id = i; 
            }
           
        }
        //Sets the bindable field and returns the value for xaml 
        public ObservableCollection<MidiStack> MidiStackList
        {
            get
            {
                return _midiStackList;
            }
            set
            {
                _midiStackList = value;
                OnPropertyChanged("MidiStackList");

            }
        }
        //Sets the bindable field and returns the value for xaml 
        public ObservableCollection<MidiStackMessage> SelectedMidiStackMessageList
        {
            get
            {
                return _selectedMidiStackMessageList;
            }
            set
            {
                _selectedMidiStackMessageList = value;
                OnPropertyChanged("SelectedMidiStackMessageList");
            }
        }
        //Sets the bindable field and returns the value for xaml 
        public ObservableCollection<MidiMessage> MidiMessageLibrary
        {
            get
            {
                return _midiMessageLibrary;
            }
            set
            {
                _midiMessageLibrary = value;
                OnPropertyChanged("MidiMessageLibrary");
            }
        }
        //Sets the bindable field and returns the value for xaml 
        public int SelectedMidiStackIndex
        {
            get
            {
                return _selectedMidiStackIndex;
            }
            set
            {
                _selectedMidiStackIndex = value;
                OnPropertyChanged("SelectedMidiStackIndex");
                // The listbox reports -1 when nothing is selected, so the list swap is skipped
                // rather than indexing with -1.
                if (SelectedMidiStackIndex != -1)
                {
                    // The stack's own collection is assigned, not a copy, so edits through the
                    // horizontal list change that footswitch directly.
                    SelectedMidiStackMessageList = MidiStackList[SelectedMidiStackIndex].MidiStackMessageList;
                    
                }
                
            }
        }
        //Sets the bindable field and returns the value for xaml 
        public int SelectedMidiStackMessage
        {
            get
            {
                return _selectedMidiStackMessage;
            }
            set
            {
                _selectedMidiStackMessage = value;
                OnPropertyChanged("SelectedMidiStackMessage");
                
            }
        }
        //Sets the bindable field and returns the value for xaml 
        public MidiMessage SelectedMidiMessage
        {
            get
            {
                return _selectedMidiMessage;
            }
            set
            {
                _selectedMidiMessage = value;
                OnPropertyChanged("SelectedMidiMessage");
            }
        }
        //Sets the bindable field and returns the value for xaml
        public int SelectedMidiMessageIndex
        {
            get
            {
                return _selectedMidiMessageIndex;
            }
            set
            {
                _selectedMidiMessageIndex = value;
                OnPropertyChanged("SelectedMidiMessageIndex");
            }
        }
        //Sets the bindable field and returns the value for xaml
        public MidiStack SelectedMidiStack
        {
            get
            {
                return _selectedMidiStack;
            }
            set
            {
                _selectedMidiStack = value;
                OnPropertyChanged("SelectedMidiStack");

            }
        }

    }
}
