/*
 * Drives a WPF window that edits a pedal's songs, setlist, MIDI stacks, footswitch functions and
 * global settings, and moves that data over a serial port or to and from files. MainViewModel owns
 * the page view models, builds their default data in NewSession, and exposes every button as a
 * DelegateCommand bound to one of its private methods. Sending marks sections through static
 * TOSEND flags on FileHandler, clamps values with CorrectAllData, writes one framed string through
 * the shared SerialPort, and then clears those flags. Loading writes request codes and lets
 * DataReceivedHandler parse each returned line into the view models, walking a queue of requests
 * when several pages are asked for. Opening a file copies FileHandler's parsed arrays in through
 * GetDataFromFileHandler, section by section as its GETFILE flags allow.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO.Ports;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Threading;

namespace quartzappwindows {
    /// <summary>
    /// Single view model behind the main window; it holds the shared serial port, the page view
    /// models, the setlist and every command. The fields songsAllowed, midiStacksAllowed and
    /// midiStackMessagesAllowed set the sizes NewSession builds, and every receive, reset and copy
    /// loop indexes up to those sizes, so the song and stack lists must keep at least that many
    /// entries for those loops to stay in range.
    /// </summary>
    public class MainViewModel : ViewModelBase {
        /// <summary>
        /// Static, so one port is shared by every instance and by code that reaches it as
        /// MainViewModel.sp. Connect configures and opens it and UploadFirmware closes and disposes
        /// it. Any Write while it is closed throws InvalidOperationException, which the command
        /// methods catch and turn into a "connect first" message box.
        /// </summary>
        public static SerialPort sp = new SerialPort();
        public static FileHandler file;
        /// <summary>
        /// True only between a received "]3" line and the next ";" line; while it is true,
        /// DataReceivedHandler treats each line as a data section and parses it. Static, so every
        /// instance sees the same value.
        /// </summary>
        public static bool dataIncoming = false;

        #region ViewModels
        /// <summary>
        /// The page view models are created with the instance; NewSession fills them with default
        /// data and the page commands switch CurrentPageViewModel among them.
        /// </summary>
        private SetlistViewModel _setlistViewModel = new SetlistViewModel();
        private SongViewModel _songViewModel = new SongViewModel();
        private MidiStackViewModel _midiStackViewModel = new MidiStackViewModel();
        private FootswitchFunctionViewModel _footswitchFunctionViewModel = new FootswitchFunctionViewModel();
        private MenuViewModel _menuViewModel = new MenuViewModel();
        /// <summary>
        /// Holds the page view model the window shows; it starts null and the constructor sets it
        /// to the songs page.
        /// </summary>
        private ViewModelBase _currentPageViewModel;
        #endregion

        /// <summary>
        /// Order matters: commands are built first, NewSession then creates the songs, stacks,
        /// library, global menu and setlist that every command and the receive handler index into,
        /// and only after that is the songs page shown.
        /// </summary>
        public MainViewModel() {
            SetupCommands();
            NewSession();
            CurrentPageViewModel = this.SongViewModel;
        }

        #region Setlist
        /// <summary>
        /// Public backing field. ResetSetlist, AddToSetlist and the move and remove methods change
        /// this collection in place, while PopulateSetlist results replace it through the Setlist
        /// property.
        /// </summary>
        public ObservableCollection<Song> _setlist = new ObservableCollection<Song>();
        public Song _selectedSetlistItem;
        /// <summary>
        /// Read by the move and remove methods as the position of the selected setlist entry; they
        /// treat a negative value as no selection and do nothing.
        /// </summary>
        public int _selectedSetlistIndex;
        /// <summary>
        /// Setting the index raises a change notification so a bound list can follow; MoveUpSetlist
        /// and MoveDownSetlist set it after each swap so the moved song stays selected.
        /// </summary>
        public int SelectedSetlistIndex {
            get { return _selectedSetlistIndex; }
            set {
                _selectedSetlistIndex = value;
                OnPropertyChanged("SelectedSetlistIndex");
            }
        }
        public Song SelectedSetlistItem {
            get { return _selectedSetlistItem; }
            set {
                _selectedSetlistItem = value;
                OnPropertyChanged("SelectedSetlistItem");
            }
        }
        /// <summary>
        /// Replacing the whole collection, as the setlist receive and file open paths do, raises
        /// Setlist so bindings pick up the new instance. In-place edits rely on the collection's
        /// own change events, though AddToSetlist also raises this name after appending.
        /// </summary>
        public ObservableCollection<Song> Setlist {
            get { return _setlist; }
            set {
                _setlist = value;
                OnPropertyChanged("Setlist");
            }
        }
        #endregion
        #region Model View Models
        /// <summary>
        /// This property and the four after it raise a change notification on assignment. The rest
        /// of the class reads the page view models through these getters, so assigning a new object
        /// here changes what every command, reset and receive step works on.
        /// </summary>
        public SetlistViewModel SetlistViewModel {
            get { return _setlistViewModel; }
            set {
                _setlistViewModel = value;
                OnPropertyChanged("SetlistViewModel");
            }
        }
        public SongViewModel SongViewModel {
            get { return _songViewModel; }
            set {
                _songViewModel = value;
                OnPropertyChanged("SongViewModel");
            }
        }
        public MidiStackViewModel MidiStackViewModel {
            get { return _midiStackViewModel; }
            set {
                _midiStackViewModel = value;
                OnPropertyChanged("MidiStackViewModel");
            }
        }
        public FootswitchFunctionViewModel FootswitchFunctionViewModel {
            get { return _footswitchFunctionViewModel; }
            set {
                _footswitchFunctionViewModel = value;
                OnPropertyChanged("FootswitchFunctionViewModel");
            }
        }
        public MenuViewModel MenuViewModel {
            get { return _menuViewModel; }
            set {
                _menuViewModel = value;
                OnPropertyChanged("MenuViewModel");
            }
        }
        /// <summary>
        /// Raises a notification only when a different object is assigned, so choosing the page
        /// already shown sends nothing to the bindings.
        /// </summary>
        public ViewModelBase CurrentPageViewModel {
            get {
                return _currentPageViewModel;
            }

            set {
                if(_currentPageViewModel != value) {
                    _currentPageViewModel = value;
                    OnPropertyChanged("CurrentPageViewModel");
                }
            }
        }
        #endregion
        #region Send Load Radiobuttons
        /// <summary>
        /// Checkbox state for the bulk load and send commands. Songs, setlist and global start
        /// checked; MIDI and footswitch pages start unchecked because their bool fields default to
        /// false.
        /// </summary>
        public bool _transferSongsPage = true, _transferSetlistPage = true, _transferMidiPage, _transferFootswitchFunctionPage, _transferGlobalPage = true;
        /// <summary>
        /// Read by LoadAll to decide which request codes to queue and by SendAll to decide which
        /// TOSEND flags to set; the four properties below work the same way for their pages.
        /// </summary>
        public bool TransferSongsPage {
            get { return _transferSongsPage; }
            set {
                _transferSongsPage = value;
                OnPropertyChanged("TransferSongsPage");
            }
        }
        public bool TransferSetlistPage {
            get { return _transferSetlistPage; }
            set {
                _transferSetlistPage = value;
                OnPropertyChanged("TransferSetlistPage");
            }
        }
        public bool TransferMidiPage {
            get { return _transferMidiPage; }
            set {
                _transferMidiPage = value;
                OnPropertyChanged("TransferMidiPage");
            }
        }
        public bool TransferFootswitchFunctionPage {
            get { return _transferFootswitchFunctionPage; }
            set {
                _transferFootswitchFunctionPage = value;
                OnPropertyChanged("TransferFootswitchFunctionPage");
            }
        }
        public bool TransferGlobalPage {
            get { return _transferGlobalPage; }
            set {
                _transferGlobalPage = value;
                OnPropertyChanged("TransferGlobalPage");
            }
        }
        #endregion
        #region Commands
        /// <summary>
        /// Created once in SetupCommands and exposed read-only through the ICommand properties
        /// below; each wraps one private or public method of this class with no can-execute check.
        /// </summary>
        private DelegateCommand openSongViewCommand, openSetlistViewCommand, openMidiViewCommand, openFootswitchFunctionViewCommand, openMenuViewCommand,
                                loadSongCommand, loadSetlistCommand, loadMidiCommand, loadMenuCommand, loadFootswitchFunctionCommand, loadAllCommand,
                                sendSongCommand, sendSetlistCommand, sendMidiCommand, sendFootswitchFunctionCommand, sendMenuCommand, sendAllCommand, resetSessionCommand,
                                openFileCommand, saveFileCommand, connectToPedalCommand, factoryResetCommand, uploadFirmwareCommand, printSetlistCommand,
                                resetSetlistCommand, addToSetlistCommand, subtractFromSetlistCommand, moveUpSetlistCommand, moveDownSetlistCommand, resetFootswitchFunctionCommand,
                                previewNameCommand, previewStackCommand, resetStackCommand, saveStackNamesCommand, resetMenuCommand, saveLibraryCommand;

        /// <summary>
        /// The window binds to these getters; they return the fields SetupCommands filled, so they
        /// would be null only if read before the constructor ran it.
        /// </summary>
        public ICommand OpenSongViewCommand { get { return openSongViewCommand; } }
        public ICommand OpenSetlistViewCommand { get { return openSetlistViewCommand; } }
        public ICommand OpenMidiViewCommand { get { return openMidiViewCommand; } }
        public ICommand OpenFootswitchFunctionViewCommand { get { return openFootswitchFunctionViewCommand; } }
        public ICommand OpenMenuViewCommand { get { return openMenuViewCommand; } }

        public ICommand LoadSongCommand { get { return loadSongCommand; } }
        public ICommand LoadSetlistCommand { get { return loadSetlistCommand; } }
        public ICommand LoadMidiCommand { get { return loadMidiCommand; } }
        public ICommand LoadFootswitchFunctionCommand { get { return loadFootswitchFunctionCommand; } }
        public ICommand LoadMenuCommand { get { return loadMenuCommand; } }
        public ICommand LoadAllCommand { get { return loadAllCommand; } }

        public ICommand SendSongCommand { get { return sendSongCommand; } }
        public ICommand SendSetlistCommand { get { return sendSetlistCommand; } }
        public ICommand SendMidiCommand { get { return sendMidiCommand; } }
        public ICommand SendFootswitchFunctionCommand { get { return sendFootswitchFunctionCommand; } }
        public ICommand SendMenuCommand { get { return sendMenuCommand; } }
        public ICommand SendAllCommand { get { return sendAllCommand; } }
        public ICommand ResetSessionCommand { get { return resetSessionCommand; } }

        public ICommand OpenFileCommand { get { return openFileCommand; } }
        public ICommand SaveFileCommand { get { return saveFileCommand; } }
        public ICommand ConnectToPedalCommand { get { return connectToPedalCommand; } }
        public ICommand FactoryResetCommand { get { return factoryResetCommand; } }
        public ICommand UploadFirmwareCommand { get { return uploadFirmwareCommand; } }

        public ICommand PrintSetlistCommand { get { return printSetlistCommand; } }
        public ICommand ResetSetlistCommand { get { return resetSetlistCommand; } }
        public ICommand AddToSetlistCommand { get { return addToSetlistCommand; } }
        public ICommand SubtractFromSetlistCommand { get { return subtractFromSetlistCommand; } }
        public ICommand MoveUpSetlistCommand { get { return moveUpSetlistCommand; } }
        public ICommand MoveDownSetlistCommand { get { return moveDownSetlistCommand; } }

        public ICommand ResetFootswitchFunctionCommand { get { return resetFootswitchFunctionCommand; } }

        public ICommand PreviewNameCommand { get { return previewNameCommand; } }
        public ICommand PreviewStackCommand { get { return previewStackCommand; } }
        public ICommand ResetStackCommand { get { return resetStackCommand; } }
        public ICommand SaveStackNamesCommand { get { return saveStackNamesCommand; } }

        public ICommand ResetMenuCommand { get { return resetMenuCommand; } }

        public ICommand SaveLibraryCommand { get { return saveLibraryCommand; } }
        #endregion
        #region Available Ports
        /// <summary>
        /// Port names present when this instance is created. ConnectToPedal compares later lists
        /// against this snapshot to find a port that appeared afterwards, so the pedal has to be
        /// plugged in after startup for that search to succeed.
        /// </summary>
        private string[] availablePorts = GetAvailablePorts();
        #endregion
        #region Receiving
        /// <summary>
        /// Queue of request codes for a multi-page load, written one at a time. DataReceivedHandler
        /// writes the next entry each time the pedal ends a section with ";" and clears the list
        /// after the last entry is answered.
        /// </summary>
        List<string> requestArray = new List<string>();
        /// <summary>
        /// Last port chosen by ConnectToPedal. UploadFirmware treats this starting value as not
        /// connected and refuses to flash until a real port name has replaced it.
        /// </summary>
        String port = "COM333";
        /// <summary>
        /// Index in requestArray of the request currently being answered. It starts at 0 because
        /// each load command writes entry 0 itself, and DataReceivedHandler sets it back to 0 when
        /// a multi-load ends.
        /// </summary>
        int requestNumber;
        /// <summary>
        /// Counts used by every loop over songs and stacks. Stack message data travels as one flat
        /// list of midiStacksAllowed × midiStackMessagesAllowed = 128 × 10 = 1280 entries, indexed
        /// stack × 10 + message.
        /// </summary>
        int songsAllowed = 128;
        int midiStacksAllowed = 128;
        int midiStackMessagesAllowed = 10;
        /// <summary>
        /// Set by the multi-request load commands; while true, each ";" from the pedal advances
        /// through requestArray instead of ending the load straight away.
        /// </summary>
        public bool loadMultiple = false;

        /// <summary>
        /// Binds each command field to its handler method. Called once from the constructor, before
        /// NewSession, so the ICommand getters are filled by the time the window reads them.
        /// </summary>
        private void SetupCommands() {
            openSongViewCommand = new DelegateCommand(OpenSongView);
            openSetlistViewCommand = new DelegateCommand(OpenSetlistView);
            openMidiViewCommand = new DelegateCommand(OpenMidiView);
            openFootswitchFunctionViewCommand = new DelegateCommand(OpenFootswitchFunctionView);
            openMenuViewCommand = new DelegateCommand(OpenMenuView);

            loadSongCommand = new DelegateCommand(LoadSong);
            loadSetlistCommand = new DelegateCommand(LoadSetlist);
            loadMidiCommand = new DelegateCommand(LoadMidi);
            loadFootswitchFunctionCommand = new DelegateCommand(LoadFootswitchFunction);
            loadMenuCommand = new DelegateCommand(LoadMenu);
            loadAllCommand = new DelegateCommand(LoadAll);

            sendSongCommand = new DelegateCommand(SendSong);
            sendSetlistCommand = new DelegateCommand(SendSetlist);
            sendMidiCommand = new DelegateCommand(SendMidi);
            sendFootswitchFunctionCommand = new DelegateCommand(SendFootswitchFunction);
            sendMenuCommand = new DelegateCommand(SendMenu);
            sendAllCommand = new DelegateCommand(SendAll);
            resetSessionCommand = new DelegateCommand(ResetSession);

            openFileCommand = new DelegateCommand(OpenFile);
            saveFileCommand = new DelegateCommand(SaveFile);
            connectToPedalCommand = new DelegateCommand(ConnectToPedal);
            factoryResetCommand = new DelegateCommand(FactoryResetPedal);
            uploadFirmwareCommand = new DelegateCommand(UploadFirmware);

            printSetlistCommand = new DelegateCommand(PrintSetlist);
            resetSetlistCommand = new DelegateCommand(ResetSetlist);
            addToSetlistCommand = new DelegateCommand(AddToSetlist);
            subtractFromSetlistCommand = new DelegateCommand(SubtractFromSetlist);
            moveUpSetlistCommand = new DelegateCommand(MoveUpSetlist);
            moveDownSetlistCommand = new DelegateCommand(MoveDownSetlist);

            resetFootswitchFunctionCommand = new DelegateCommand(ResetFootswitchFunction);

            previewNameCommand = new DelegateCommand(PreviewName);
            previewStackCommand = new DelegateCommand(PreviewStack);
            resetStackCommand = new DelegateCommand(ResetStack);
            saveStackNamesCommand = new DelegateCommand(SaveStackNames);

            resetMenuCommand = new DelegateCommand(ResetMenu);

            saveLibraryCommand = new DelegateCommand(SaveLibrary);
        }
        /// <summary>
        /// Handles each SerialPort DataReceived event, which the library raises on a secondary
        /// thread. One call reads one line, handles the end-of-section marker, parses the line if a
        /// section is open, and last checks whether this line opens a section. Every parse writes
        /// straight into the song, stack or global menu objects by position, so a short payload
        /// throws from an indexer or Substring and a non-numeric entry throws from int.Parse,
        /// leaving earlier songs already updated.
        /// </summary>
        public void DataReceivedHandler(object sender, SerialDataReceivedEventArgs e) {
            // This local hides the static field of the same name; it is the port that raised the
            // event, which after Connect is that same static port.
            SerialPort sp = (SerialPort)sender;
            // ReadLine blocks until the port's newline text arrives; Trim strips a trailing
            // carriage return and spaces so the exact comparisons below see bare text.
            string indata = sp.ReadLine().Trim();

            // Every received line is echoed to the console, markers and section data alike.
            Console.WriteLine("RECEIVED:");
            Console.WriteLine("\t    " + indata);

            // A line of only ";" closes a section. Clearing dataIncoming here, before the parse
            // check below, keeps the terminator itself from being parsed as data.
            if(indata == ";") {
                dataIncoming = false;
                if(loadMultiple) {
                    // Trace for LoadSong's queue ["]5;", "]14;"]: the first ";" finds
                    // requestNumber 0, not 1, so it advances to 1 and writes "]14;"; the second
                    // ";" finds 1 equal to Count - 1, writes "]12;", empties the queue, clears
                    // loadMultiple and reports completion.
                    if(requestNumber == requestArray.Count - 1) {
                        sp.Write("]12;");
                        requestNumber = 0;
                        requestArray.Clear();
                        loadMultiple = false;
                        MessageBox.Show("Finished Receiving");
                    }
                    else {
                        requestNumber++;
                        sp.Write(requestArray[requestNumber]);
                    }
                }
                else {
                    MessageBox.Show("Finished Receiving");
                }
            }

            // Parses one section line. The header "]3" itself is never parsed, because
            // dataIncoming only becomes true at the very end of this method, after this block was
            // skipped for that line.
            if(dataIncoming) {
                // Everything before the first ']' names the section and the rest after that
                // bracket is its payload: for "ab]123", messageType is "ab" and messageData "123".
                // A line with no ']' makes messageType the whole line, and the Substring one past
                // its end throws.
                string messageType = indata.Split(']')[0];
                string messageData = indata.Substring(messageType.Length + 1);
                List<string> receiveData;
                List<int> receiveDataNumbers;

                // Each branch compares the type against a FileHandler section name and hands the
                // payload to CreateDataArray with that section's field width. The loop then reads
                // one entry per song at indexes 0 to 127, so the payload must yield at least
                // songsAllowed entries. Names pass through CleanName before reaching the song.
                if(messageType == FileHandler.nameSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properName.Length);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].FullName = FileHandler.CleanName(receiveData[i]);
                    }
                }
                // Numeric sections go through int.Parse, so an entry that is not a plain integer
                // throws FormatException and stops the handler partway through the songs.
                if(messageType == FileHandler.tempoSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properTempoLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Tempo = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.fractionSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFractionLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Fraction = int.Parse(receiveData[i]);
                    }
                }
                // Font size uses properFontSizeLength as its width and stores the parsed number
                // unchanged.
                if(messageType == FileHandler.fontSizeSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFontSizeLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].FontSize = int.Parse(receiveData[i]);
                    }
                }
                // Both colour sections use properColourLength as their width and give each song
                // the parsed integer unchanged.
                if(messageType == FileHandler.backgroundColourSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properColourLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].BackgroundColour = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.foregroundColourSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properColourLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].ForegroundColour = int.Parse(receiveData[i]);
                    }
                }
                // The five division sections share properDivisionLength and copy each parsed value
                // into the matching division property unchanged.
                if(messageType == FileHandler.divisionOneSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properDivisionLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].DivisionOne = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.divisionTwoSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properDivisionLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].DivisionTwo = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.divisionThreeSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properDivisionLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].DivisionThree = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.divisionFourSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properDivisionLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].DivisionFour = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.divisionMidiSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properDivisionLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].DivisionMidi = int.Parse(receiveData[i]);
                    }
                }
                // One number per song encodes the jack mode. Each song is first reset to mode 0,
                // static 0, pulses 5, so values outside the cases keep those. Then 0 gives mode 0
                // with static 0; 32 gives mode 0 with static 1; 1 to 31 gives mode 1 with pulses
                // one lower, so 6 becomes 5; 33 gives mode 2; 34 gives mode 3.
                if(messageType == FileHandler.numPulsesOneSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properNumPulsesLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        int numPulses = int.Parse(receiveData[i]);
                        this.SongViewModel.SongList[i].JackOne = 0;
                        this.SongViewModel.SongList[i].JackOneStatic = 0;
                        this.SongViewModel.SongList[i].JackOnePulses = 5;
                        if(numPulses == 0) {
                            this.SongViewModel.SongList[i].JackOne = 0;
                            this.SongViewModel.SongList[i].JackOneStatic = 0;
                        }
                        else if(numPulses == 32) {
                            this.SongViewModel.SongList[i].JackOne = 0;
                            this.SongViewModel.SongList[i].JackOneStatic = 1;
                        }
                        else if(numPulses >= 1 && numPulses <= 31) {
                            this.SongViewModel.SongList[i].JackOnePulses = numPulses - 1;
                            this.SongViewModel.SongList[i].JackOne = 1;
                        }
                        else if(numPulses == 33) {
                            this.SongViewModel.SongList[i].JackOne = 2;
                        }
                        else if(numPulses == 34) {
                            this.SongViewModel.SongList[i].JackOne = 3;
                        }
                    }
                }
                // Same decoding as jack one except that mode 3 comes from 36; a 34 here matches no
                // case and keeps the reset values.
                if(messageType == FileHandler.numPulsesTwoSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properNumPulsesLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        int numPulses = int.Parse(receiveData[i]);
                        this.SongViewModel.SongList[i].JackTwo = 0;
                        this.SongViewModel.SongList[i].JackTwoStatic = 0;
                        this.SongViewModel.SongList[i].JackTwoPulses = 5;
                        if(numPulses == 0) {
                            this.SongViewModel.SongList[i].JackTwo = 0;
                            this.SongViewModel.SongList[i].JackTwoStatic = 0;
                        }
                        else if(numPulses == 32) {
                            this.SongViewModel.SongList[i].JackTwo = 0;
                            this.SongViewModel.SongList[i].JackTwoStatic = 1;
                        }
                        else if(numPulses >= 1 && numPulses <= 31) {
                            this.SongViewModel.SongList[i].JackTwoPulses = numPulses - 1;
                            this.SongViewModel.SongList[i].JackTwo = 1;
                        }
                        else if(numPulses == 33) {
                            this.SongViewModel.SongList[i].JackTwo = 2;
                        }
                        else if(numPulses == 36) {
                            this.SongViewModel.SongList[i].JackTwo = 3;
                        }
                    }
                }
                // Same decoding again, with 35 selecting mode 3.
                if(messageType == FileHandler.numPulsesThreeSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properNumPulsesLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        int numPulses = int.Parse(receiveData[i]);
                        this.SongViewModel.SongList[i].JackThree = 0;
                        this.SongViewModel.SongList[i].JackThreeStatic = 0;
                        this.SongViewModel.SongList[i].JackThreePulses = 5;
                        if(numPulses == 0) {
                            this.SongViewModel.SongList[i].JackThree = 0;
                            this.SongViewModel.SongList[i].JackThreeStatic = 0;
                        }
                        else if(numPulses == 32) {
                            this.SongViewModel.SongList[i].JackThree = 0;
                            this.SongViewModel.SongList[i].JackThreeStatic = 1;
                        }
                        else if(numPulses >= 1 && numPulses <= 31) {
                            this.SongViewModel.SongList[i].JackThreePulses = numPulses - 1;
                            this.SongViewModel.SongList[i].JackThree = 1;
                        }
                        else if(numPulses == 33) {
                            this.SongViewModel.SongList[i].JackThree = 2;
                        }
                        else if(numPulses == 35) {
                            this.SongViewModel.SongList[i].JackThree = 3;
                        }
                    }
                }
                // For jack four, 36 selects mode 2 and there is no case for 33 or for mode 3, so
                // 33 keeps the reset values of mode 0, static 0, pulses 5.
                if(messageType == FileHandler.numPulsesFourSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properNumPulsesLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        int numPulses = int.Parse(receiveData[i]);
                        this.SongViewModel.SongList[i].JackFour = 0;
                        this.SongViewModel.SongList[i].JackFourStatic = 0;
                        this.SongViewModel.SongList[i].JackFourPulses = 5;
                        if(numPulses == 0) {
                            this.SongViewModel.SongList[i].JackFour = 0;
                            this.SongViewModel.SongList[i].JackFourStatic = 0;
                        }
                        else if(numPulses == 32) {
                            this.SongViewModel.SongList[i].JackFour = 0;
                            this.SongViewModel.SongList[i].JackFourStatic = 1;
                        }
                        else if(numPulses >= 1 && numPulses <= 31) {
                            this.SongViewModel.SongList[i].JackFourPulses = numPulses - 1;
                            this.SongViewModel.SongList[i].JackFour = 1;
                        }
                        else if(numPulses == 36) {
                            this.SongViewModel.SongList[i].JackFour = 2;
                        }
                    }
                }
                // The stack reference is stored as received; NewSession's defaults give song i the
                // 0-based reference i.
                if(messageType == FileHandler.midiStackReferenceSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properMidiStackReferenceLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].MidiStackReference = int.Parse(receiveData[i]);
                    }
                }
                // One byte per song packs three options: bits 7, 6 and 4 are read with
                // TurnByteIntoBit into the stop clock, stop repeating and mimic footswitch
                // settings. The remaining bits of the byte are not read here.
                if(messageType == FileHandler.presetOptionsSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properByteLength);
                    receiveDataNumbers = FileHandler.CreateDataArray(messageData, FileHandler.properByteLength).Select(int.Parse).ToList();
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].StopMidiClock = FileHandler.TurnByteIntoBit(receiveDataNumbers[i], 7);
                        this.SongViewModel.SongList[i].StopRepeatingMessage = FileHandler.TurnByteIntoBit(receiveDataNumbers[i], 6);
                        this.SongViewModel.SongList[i].MimicFootswitch = FileHandler.TurnByteIntoBit(receiveDataNumbers[i], 4);
                    }
                }
                // Bank and program change bytes are stored as received; CorrectAllData later
                // clamps both to the range 1 to 128.
                if(messageType == FileHandler.bankChangesSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properByteLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].BankChange = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.programChangesSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properByteLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].ProgramChange = int.Parse(receiveData[i]);
                    }
                }
                // The setlist arrives as songsAllowed song ids in play order. PopulateSetlist
                // drops entries equal to 255 and maps the rest, which are 1-based, to song
                // objects, so the new list's length equals the count of non-255 ids.
                if(messageType == FileHandler.setlistSECTIONNAME) {
                    List<int> setlistArray = new List<int>();
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properSetlistLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        setlistArray.Add(int.Parse(receiveData[i]));
                    }
                    Setlist = PopulateSetlist(setlistArray);
                }
                // Each flat entry is one byte carrying both kind and channel, at arrayPos = i × 10
                // + j, so stack 2, message 3 is entry 23. ConvertMidiType and ConvertMidiChannel
                // split the same number, for example 180 into type 0 and channel 5.
                if(messageType == FileHandler.midiStackMessageChannelSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properByteLength);
                    for(int i = 0; i < midiStacksAllowed; i++) {
                        for(int j = 0; j < midiStackMessagesAllowed; j++) {
                            int arrayPos = i * midiStackMessagesAllowed + j;
                            this.MidiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Type = ConvertMidiType(int.Parse(receiveData[arrayPos]));
                            this.MidiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Channel = ConvertMidiChannel(int.Parse(receiveData[arrayPos]));
                        }
                    }
                }
                // Message numbers use the same flat stack × 10 + message index as the channel
                // section and are stored unchanged.
                if(messageType == FileHandler.midiStackMessageMessageSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properByteLength);
                    for(int i = 0; i < midiStacksAllowed; i++) {
                        for(int j = 0; j < midiStackMessagesAllowed; j++) {
                            int arrayPos = i * midiStackMessagesAllowed + j;
                            this.MidiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Message = 0;
                            this.MidiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Message = int.Parse(receiveData[arrayPos]);
                        }
                    }
                }
                // Values use the same flat index; the section must hold all 1280 entries or the
                // indexer throws before the last stacks are filled.
                if(messageType == FileHandler.midiStackMessageValueSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properByteLength);
                    for(int i = 0; i < midiStacksAllowed; i++) {
                        for(int j = 0; j < midiStackMessagesAllowed; j++) {
                            int arrayPos = i * midiStackMessagesAllowed + j;
                            this.MidiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Value = int.Parse(receiveData[arrayPos]);
                        }
                    }
                }
                // The global section is a fixed-width record read left to right: startPoint
                // advances by each field's length, and the record spans 205 characters, so a
                // shorter payload throws from Substring. Offsets: two 3-digit flag bytes at 0 and
                // 3, channels and threshold at 6, 8 and 10, click lengths 12 to 23, polarities 24
                // to 27, nine-character type/channel, message and value triples from 61.
                if(messageType == FileHandler.globalSECTIONNAME) {
                    int startPoint = 0;
                    int length = 3;
                    
                    // First flag byte: bits 7 down to 4 give the send clock, receive clock, send
                    // program changes and thru switches; bits 3 to 0 are not read.
                    int globalByte = int.Parse(messageData.Substring(startPoint, length));
                    this.MenuViewModel.GlobalMenu.SendMidiClock = FileHandler.TurnByteIntoBit(globalByte, 7);
                    this.MenuViewModel.GlobalMenu.ReceiveMidiClock = FileHandler.TurnByteIntoBit(globalByte, 6);
                    this.MenuViewModel.GlobalMenu.SendProgramChanges = FileHandler.TurnByteIntoBit(globalByte, 5);
                    this.MenuViewModel.GlobalMenu.MidiThru = FileHandler.TurnByteIntoBit(globalByte, 4);

                    startPoint += length;
                    length = 3;
                    // Second flag byte, at offset 3, uses all eight bits, 7 down to 0, for eight
                    // display and behaviour switches.
                    globalByte = int.Parse(messageData.Substring(startPoint, length));
                    this.MenuViewModel.GlobalMenu.DisplayInMillis = FileHandler.TurnByteIntoBit(globalByte, 7);
                    this.MenuViewModel.GlobalMenu.RecallOnce = FileHandler.TurnByteIntoBit(globalByte, 6);
                    this.MenuViewModel.GlobalMenu.RecallSetlist = FileHandler.TurnByteIntoBit(globalByte, 5);
                    this.MenuViewModel.GlobalMenu.DiamondMod = FileHandler.TurnByteIntoBit(globalByte, 4);
                    this.MenuViewModel.GlobalMenu.GlobalTempo = FileHandler.TurnByteIntoBit(globalByte, 3);
                    this.MenuViewModel.GlobalMenu.StopMidiClockThru = FileHandler.TurnByteIntoBit(globalByte, 2);
                    this.MenuViewModel.GlobalMenu.DisplayNameOnly = FileHandler.TurnByteIntoBit(globalByte, 1);
                    this.MenuViewModel.GlobalMenu.MetroEnabled = FileHandler.TurnByteIntoBit(globalByte, 0);

                    startPoint += length;
                    length = 2;
                    // Two-digit fields at offsets 6, 8 and 10 hold the MIDI in channel, out
                    // channel and threshold as plain numbers.
                    this.MenuViewModel.GlobalMenu.MidiChannelIn = int.Parse(messageData.Substring(startPoint, length));
                    startPoint += length;
                    length = 2;
                    this.MenuViewModel.GlobalMenu.MidiChannelOut = int.Parse(messageData.Substring(startPoint, length));
                    startPoint += length;
                    length = 2;
                    this.MenuViewModel.GlobalMenu.MidiThreshold = int.Parse(messageData.Substring(startPoint, length));

                    startPoint += length;
                    length = 3;
                    // Four three-digit click lengths occupy offsets 12 to 23, one per jack.
                    this.MenuViewModel.GlobalMenu.OneClickLength = int.Parse(messageData.Substring(startPoint, length));
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.TwoClickLength = int.Parse(messageData.Substring(startPoint, length));
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.ThreeClickLength = int.Parse(messageData.Substring(startPoint, length));
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.FourClickLength = int.Parse(messageData.Substring(startPoint, length));

                    startPoint += length;
                    length = 1;
                    // Polarities arrive as single digits one higher than stored: "1" becomes 0 and
                    // "2" becomes 1.
                    this.MenuViewModel.GlobalMenu.OnePolarity = int.Parse(messageData.Substring(startPoint, length)) - 1;
                    startPoint += length;
                    length = 1;
                    this.MenuViewModel.GlobalMenu.TwoPolarity = int.Parse(messageData.Substring(startPoint, length)) - 1;
                    startPoint += length;
                    length = 1;
                    this.MenuViewModel.GlobalMenu.ThreePolarity = int.Parse(messageData.Substring(startPoint, length)) - 1;
                    startPoint += length;
                    length = 1;
                    this.MenuViewModel.GlobalMenu.FourPolarity = int.Parse(messageData.Substring(startPoint, length)) - 1;

                    startPoint += length;
                    length = 3;
                    // Offset 28 holds a three-digit stack reference and offset 31 a two-digit
                    // click amount for the repeating message.
                    this.MenuViewModel.GlobalMenu.RepeatingMidiStackReference = int.Parse(messageData.Substring(startPoint, length));
                    startPoint += length;
                    length = 2;
                    this.MenuViewModel.GlobalMenu.RepeatingMidiClickAmount = int.Parse(messageData.Substring(startPoint, length));

                    startPoint += length;
                    length = 2;
                    // Four two-digit BPM offsets at 33, 35, 37 and 39. Values up to 50 stay
                    // positive; anything above 50 encodes a negative offset of value minus 50, so
                    // 53 becomes -3 and 50 stays 50.
                    this.MenuViewModel.GlobalMenu.OffsetBpmOne = int.Parse(messageData.Substring(startPoint, length));
                    startPoint += length;
                    length = 2;
                    this.MenuViewModel.GlobalMenu.OffsetBpmTwo = int.Parse(messageData.Substring(startPoint, length));
                    startPoint += length;
                    length = 2;
                    this.MenuViewModel.GlobalMenu.OffsetBpmThree = int.Parse(messageData.Substring(startPoint, length));
                    startPoint += length;
                    length = 2;
                    this.MenuViewModel.GlobalMenu.OffsetBpmFour = int.Parse(messageData.Substring(startPoint, length));
                    if(this.MenuViewModel.GlobalMenu.OffsetBpmOne > 50) {
                        this.MenuViewModel.GlobalMenu.OffsetBpmOne = (this.MenuViewModel.GlobalMenu.OffsetBpmOne - 50) * -1;
                    }
                    if(this.MenuViewModel.GlobalMenu.OffsetBpmTwo > 50) {
                        this.MenuViewModel.GlobalMenu.OffsetBpmTwo = (this.MenuViewModel.GlobalMenu.OffsetBpmTwo - 50) * -1;
                    }
                    if(this.MenuViewModel.GlobalMenu.OffsetBpmThree > 50) {
                        this.MenuViewModel.GlobalMenu.OffsetBpmThree = (this.MenuViewModel.GlobalMenu.OffsetBpmThree - 50) * -1;
                    }
                    if(this.MenuViewModel.GlobalMenu.OffsetBpmFour > 50) {
                        this.MenuViewModel.GlobalMenu.OffsetBpmFour = (this.MenuViewModel.GlobalMenu.OffsetBpmFour - 50) * -1;
                    }

                    startPoint += length;
                    length = 2;
                    // Pulse amount, audio threshold and LED click amount are two-digit fields at
                    // offsets 41, 43 and 45.
                    this.MenuViewModel.GlobalMenu.MidiPulseAmount = int.Parse(messageData.Substring(startPoint, length));
                    startPoint += length;
                    length = 2;
                    this.MenuViewModel.GlobalMenu.AudioThreshold = int.Parse(messageData.Substring(startPoint, length));
                    startPoint += length;
                    length = 2;
                    this.MenuViewModel.GlobalMenu.LedClickAmount = int.Parse(messageData.Substring(startPoint, length));

                    startPoint += length;
                    length = 1;
                    // Channel converter one: a one-digit enable at 47, a three-digit from byte at
                    // 48 and a three-digit to byte at 51. The channels are recovered with
                    // ConvertMidiChannel, so 181 gives channel 6.
                    this.MenuViewModel.GlobalMenu.ChannelConvert1Enabled = int.Parse(messageData.Substring(startPoint, length));
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.ChannelConvert1ChannelFrom = ConvertMidiChannel(int.Parse(messageData.Substring(startPoint, length)));
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.ChannelConvert1ChannelTo = ConvertMidiChannel(int.Parse(messageData.Substring(startPoint, length)));
                    this.MenuViewModel.GlobalMenu.ChannelConvert1Type = ConvertMidiType(int.Parse(messageData.Substring(startPoint, length)));
                    startPoint += length;
                    length = 1;
                    // Converter two repeats the layout: enable at 54, from byte at 55, to byte at
                    // 58.
                    this.MenuViewModel.GlobalMenu.ChannelConvert2Enabled = int.Parse(messageData.Substring(startPoint, length));
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.ChannelConvert2ChannelFrom = ConvertMidiChannel(int.Parse(messageData.Substring(startPoint, length)));
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.ChannelConvert2ChannelTo = ConvertMidiChannel(int.Parse(messageData.Substring(startPoint, length)));
                    this.MenuViewModel.GlobalMenu.ChannelConvert2Type = ConvertMidiType(int.Parse(messageData.Substring(startPoint, length)));

                    startPoint += length;
                    length = 3;
                    // Each incoming trigger is nine characters: a three-digit byte that yields
                    // both type and channel, then three-digit message and value. Tap starts at 61
                    // and each later trigger nine further on: set tempo 70, next preset 79,
                    // previous preset 88, set preset 97, global tempo 106.
                    int tempConversion = int.Parse(messageData.Substring(startPoint, length));
                    this.MenuViewModel.GlobalMenu.IncomingTapChannel = ConvertMidiChannel(tempConversion);
                    this.MenuViewModel.GlobalMenu.IncomingTapType = ConvertMidiType(tempConversion);
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.IncomingTapMessage = int.Parse(messageData.Substring(startPoint, length));
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.IncomingTapValue = int.Parse(messageData.Substring(startPoint, length));

                    startPoint += length;
                    length = 3;
                    tempConversion = int.Parse(messageData.Substring(startPoint, length));
                    this.MenuViewModel.GlobalMenu.IncomingSetTempoChannel = ConvertMidiChannel(tempConversion);
                    this.MenuViewModel.GlobalMenu.IncomingSetTempoType = ConvertMidiType(tempConversion);
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.IncomingSetTempoMessage = int.Parse(messageData.Substring(startPoint, length));
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.IncomingSetTempoValue = int.Parse(messageData.Substring(startPoint, length));

                    startPoint += length;
                    length = 3;
                    tempConversion = int.Parse(messageData.Substring(startPoint, length));
                    this.MenuViewModel.GlobalMenu.IncomingNextPresetChannel = ConvertMidiChannel(tempConversion);
                    this.MenuViewModel.GlobalMenu.IncomingNextPresetType = ConvertMidiType(tempConversion);
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.IncomingNextPresetMessage = int.Parse(messageData.Substring(startPoint, length));
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.IncomingNextPresetValue = int.Parse(messageData.Substring(startPoint, length));

                    startPoint += length;
                    length = 3;
                    tempConversion = int.Parse(messageData.Substring(startPoint, length));
                    this.MenuViewModel.GlobalMenu.IncomingPrevPresetChannel = ConvertMidiChannel(tempConversion);
                    this.MenuViewModel.GlobalMenu.IncomingPrevPresetType = ConvertMidiType(tempConversion);
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.IncomingPrevPresetMessage = int.Parse(messageData.Substring(startPoint, length));
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.IncomingPrevPresetValue = int.Parse(messageData.Substring(startPoint, length));

                    startPoint += length;
                    length = 3;
                    tempConversion = int.Parse(messageData.Substring(startPoint, length));
                    this.MenuViewModel.GlobalMenu.IncomingSetPresetChannel = ConvertMidiChannel(tempConversion);
                    this.MenuViewModel.GlobalMenu.IncomingSetPresetType = ConvertMidiType(tempConversion);
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.IncomingSetPresetMessage = int.Parse(messageData.Substring(startPoint, length));
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.IncomingSetPresetValue = int.Parse(messageData.Substring(startPoint, length));

                    startPoint += length;
                    length = 3;
                    tempConversion = int.Parse(messageData.Substring(startPoint, length));
                    this.MenuViewModel.GlobalMenu.IncomingGlobalTempoChannel = ConvertMidiChannel(tempConversion);
                    this.MenuViewModel.GlobalMenu.IncomingGlobalTempoType = ConvertMidiType(tempConversion);
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.IncomingGlobalTempoMessage = int.Parse(messageData.Substring(startPoint, length));
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.IncomingGlobalTempoValue = int.Parse(messageData.Substring(startPoint, length));

                    // Division triggers one to four and the MIDI division trigger follow the same
                    // nine-character layout at 115, 124, 133, 142 and 151.
                    startPoint += length;
                    length = 3;
                    tempConversion = int.Parse(messageData.Substring(startPoint, length));
                    this.MenuViewModel.GlobalMenu.IncomingDivision1Channel = ConvertMidiChannel(tempConversion);
                    this.MenuViewModel.GlobalMenu.IncomingDivision1Type = ConvertMidiType(tempConversion);
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.IncomingDivision1Message = int.Parse(messageData.Substring(startPoint, length));
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.IncomingDivision1Value = int.Parse(messageData.Substring(startPoint, length));

                    startPoint += length;
                    length = 3;
                    tempConversion = int.Parse(messageData.Substring(startPoint, length));
                    this.MenuViewModel.GlobalMenu.IncomingDivision2Channel = ConvertMidiChannel(tempConversion);
                    this.MenuViewModel.GlobalMenu.IncomingDivision2Type = ConvertMidiType(tempConversion);
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.IncomingDivision2Message = int.Parse(messageData.Substring(startPoint, length));
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.IncomingDivision2Value = int.Parse(messageData.Substring(startPoint, length));

                    startPoint += length;
                    length = 3;
                    tempConversion = int.Parse(messageData.Substring(startPoint, length));
                    this.MenuViewModel.GlobalMenu.IncomingDivision3Channel = ConvertMidiChannel(tempConversion);
                    this.MenuViewModel.GlobalMenu.IncomingDivision3Type = ConvertMidiType(tempConversion);
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.IncomingDivision3Message = int.Parse(messageData.Substring(startPoint, length));
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.IncomingDivision3Value = int.Parse(messageData.Substring(startPoint, length));

                    startPoint += length;
                    length = 3;
                    tempConversion = int.Parse(messageData.Substring(startPoint, length));
                    this.MenuViewModel.GlobalMenu.IncomingDivision4Channel = ConvertMidiChannel(tempConversion);
                    this.MenuViewModel.GlobalMenu.IncomingDivision4Type = ConvertMidiType(tempConversion);
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.IncomingDivision4Message = int.Parse(messageData.Substring(startPoint, length));
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.IncomingDivision4Value = int.Parse(messageData.Substring(startPoint, length));

                    startPoint += length;
                    length = 3;
                    tempConversion = int.Parse(messageData.Substring(startPoint, length));
                    this.MenuViewModel.GlobalMenu.IncomingDivisionMidiChannel = ConvertMidiChannel(tempConversion);
                    this.MenuViewModel.GlobalMenu.IncomingDivisionMidiType = ConvertMidiType(tempConversion);
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.IncomingDivisionMidiMessage = int.Parse(messageData.Substring(startPoint, length));
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.IncomingDivisionMidiValue = int.Parse(messageData.Substring(startPoint, length));

                    startPoint += length;
                    length = 1;
                    // After the division triggers, offset 160 holds a one-digit screen rotation,
                    // 161 a two-digit monitor channel and 163 a two-digit repeating division.
                    this.MenuViewModel.GlobalMenu.TftRotation = int.Parse(messageData.Substring(startPoint, length));
                    startPoint += length;
                    length = 2;
                    this.MenuViewModel.GlobalMenu.PcMonitorChannel = int.Parse(messageData.Substring(startPoint, length));
                    startPoint += length;
                    length = 2;
                    this.MenuViewModel.GlobalMenu.RepeatingDiv = int.Parse(messageData.Substring(startPoint, length));

                    startPoint += length;
                    length = 3;
                    // Send stack, repeat stack and MIDI clock triggers follow at 165, 174 and 183,
                    // each as byte, message and value.
                    tempConversion = int.Parse(messageData.Substring(startPoint, length));
                    this.MenuViewModel.GlobalMenu.IncomingSendStackChannel = ConvertMidiChannel(tempConversion);
                    this.MenuViewModel.GlobalMenu.IncomingSendStackType = ConvertMidiType(tempConversion);
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.IncomingSendStackMessage = int.Parse(messageData.Substring(startPoint, length));
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.IncomingSendStackValue = int.Parse(messageData.Substring(startPoint, length));

                    startPoint += length;
                    length = 3;
                    tempConversion = int.Parse(messageData.Substring(startPoint, length));
                    this.MenuViewModel.GlobalMenu.IncomingRepeatStackChannel = ConvertMidiChannel(tempConversion);
                    this.MenuViewModel.GlobalMenu.IncomingRepeatStackType = ConvertMidiType(tempConversion);
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.IncomingRepeatStackMessage = int.Parse(messageData.Substring(startPoint, length));
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.IncomingRepeatStackValue = int.Parse(messageData.Substring(startPoint, length));

                    startPoint += length;
                    length = 3;
                    tempConversion = int.Parse(messageData.Substring(startPoint, length));
                    this.MenuViewModel.GlobalMenu.IncomingMidiClockChannel = ConvertMidiChannel(tempConversion);
                    this.MenuViewModel.GlobalMenu.IncomingMidiClockType = ConvertMidiType(tempConversion);
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.IncomingMidiClockMessage = int.Parse(messageData.Substring(startPoint, length));
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.IncomingMidiClockValue = int.Parse(messageData.Substring(startPoint, length));

                    startPoint += length;
                    length = 4;
                    // Stack delay is the only four-digit field, at offset 192. A received 0 is
                    // replaced with 60, the same value NewSession and ResetMenu use.
                    this.MenuViewModel.GlobalMenu.StackDelay = int.Parse(messageData.Substring(startPoint, length));
                    if(this.MenuViewModel.GlobalMenu.StackDelay == 0) {
                        this.MenuViewModel.GlobalMenu.StackDelay = 60;
                    }

                    startPoint += length;
                    length = 3;
                    // The reset timers trigger ends the record at offsets 196 to 204, which is why
                    // the record needs 205 characters.
                    tempConversion = int.Parse(messageData.Substring(startPoint, length));
                    this.MenuViewModel.GlobalMenu.IncomingResetTimersChannel = ConvertMidiChannel(tempConversion);
                    this.MenuViewModel.GlobalMenu.IncomingResetTimersType = ConvertMidiType(tempConversion);
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.IncomingResetTimersMessage = int.Parse(messageData.Substring(startPoint, length));
                    startPoint += length;
                    length = 3;
                    this.MenuViewModel.GlobalMenu.IncomingResetTimersValue = int.Parse(messageData.Substring(startPoint, length));
                }
                // The footswitch function sections, foot plus jack 1 to 3 tip and ring, each for
                // tap and hold, all use properFootFunctionLength and copy one parsed number per
                // song.
                if(messageType == FileHandler.footTapFunctionSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootFunctionLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].FootTAPFunction = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.footHoldFunctionSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootFunctionLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].FootHOLDFunction = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack1TipTapFunctionSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootFunctionLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack1TipTAPFunction = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack1TipHoldFunctionSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootFunctionLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack1TipHOLDFunction = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack1RingTapFunctionSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootFunctionLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack1RingTAPFunction = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack1RingHoldFunctionSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootFunctionLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack1RingHOLDFunction = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack2TipTapFunctionSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootFunctionLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack2TipTAPFunction = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack2TipHoldFunctionSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootFunctionLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack2TipHOLDFunction = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack2RingTapFunctionSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootFunctionLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack2RingTAPFunction = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack2RingHoldFunctionSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootFunctionLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack2RingHOLDFunction = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack3TipTapFunctionSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootFunctionLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack3TipTAPFunction = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack3TipHoldFunctionSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootFunctionLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack3TipHOLDFunction = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack3RingTapFunctionSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootFunctionLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack3RingTAPFunction = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack3RingHoldFunctionSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootFunctionLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack3RingHOLDFunction = int.Parse(receiveData[i]);
                    }
                }

                // Stack sections for the same footswitch inputs use properFootStackLength and
                // store each number unchanged.
                if(messageType == FileHandler.footTapStackSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootStackLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].FootTAPStack = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.footHoldStackSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootStackLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].FootHOLDStack = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack1TipTapStackSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootStackLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack1TipTAPStack = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack1TipHoldStackSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootStackLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack1TipHOLDStack = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack1RingTapStackSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootStackLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack1RingTAPStack = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack1RingHoldStackSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootStackLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack1RingHOLDStack = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack2TipTapStackSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootStackLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack2TipTAPStack = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack2TipHoldStackSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootStackLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack2TipHOLDStack = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack2RingTapStackSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootStackLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack2RingTAPStack = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack2RingHoldStackSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootStackLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack2RingHOLDStack = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack3TipTapStackSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootStackLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack3TipTAPStack = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack3TipHoldStackSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootStackLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack3TipHOLDStack = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack3RingTapStackSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootStackLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack3RingTAPStack = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack3RingHoldStackSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootStackLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack3RingHOLDStack = int.Parse(receiveData[i]);
                    }
                }

                // Preset sections for the same inputs use properFootPresetLength and store each
                // number unchanged.
                if(messageType == FileHandler.footTapPresetSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootPresetLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].FootTAPPreset = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.footHoldPresetSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootPresetLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].FootHOLDPreset = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack1TipTapPresetSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootPresetLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack1TipTAPPreset = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack1TipHoldPresetSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootPresetLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack1TipHOLDPreset = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack1RingTapPresetSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootPresetLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack1RingTAPPreset = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack1RingHoldPresetSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootPresetLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack1RingHOLDPreset = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack2TipTapPresetSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootPresetLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack2TipTAPPreset = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack2TipHoldPresetSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootPresetLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack2TipHOLDPreset = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack2RingTapPresetSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootPresetLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack2RingTAPPreset = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack2RingHoldPresetSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootPresetLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack2RingHOLDPreset = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack3TipTapPresetSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootPresetLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack3TipTAPPreset = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack3TipHoldPresetSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootPresetLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack3TipHOLDPreset = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack3RingTapPresetSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootPresetLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack3RingTAPPreset = int.Parse(receiveData[i]);
                    }
                }
                if(messageType == FileHandler.jack3RingHoldPresetSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properFootPresetLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].Jack3RingHOLDPreset = int.Parse(receiveData[i]);
                    }
                }
                // The expression stack arrives one higher than stored, so a received 128 becomes
                // 127, the NewSession default, and a received 0 becomes -1.
                if(messageType == FileHandler.expStackSECTIONNAME) {
                    receiveData = FileHandler.CreateDataArray(messageData, FileHandler.properByteLength);
                    for(int i = 0; i < songsAllowed; i++) {
                        this.SongViewModel.SongList[i].ExpStack = int.Parse(receiveData[i]) - 1;
                    }
                }
            }
            // The line "]3" opens a section. Setting the flag after the parse block means the
            // lines that follow, not this header, get parsed; the !dataIncoming check ignores a
            // repeated header while a section is already open.
            if(!dataIncoming && indata == "]3") {
                dataIncoming = true;
            }
        }
        #endregion
        #region Sending
        /// <summary>
        /// Sends the sections the TOSEND flags select. The caller sets the flags; this method
        /// clamps values, builds the string, writes it framed, and then clears the flags in finally
        /// so the next send starts from none, whether the write succeeded or threw.
        /// </summary>
        public void SendToPedal() {
            try {
                // Clamping happens here even when the caller already did it, so every send path,
                // including the footswitch and global pages, writes corrected values.
                CorrectAllData();
                string combinedEntryTosend = FileHandler.BuildStringToSend(this.SongViewModel, this.MidiStackViewModel, this, this.MenuViewModel);
                // Spaces become underscores before chunking, so the payload written to the port
                // holds no space characters.
                combinedEntryTosend = combinedEntryTosend.Replace(' ', '_');
                // The payload is cut with a width of 1024 and each piece is written in turn and
                // echoed to the console.
                var sending = FileHandler.CreateDataArray(combinedEntryTosend, 1024);
                // Framing: "]3;" opens the transfer, the chunks follow back to back, and a lone
                // ";" closes it.
                sp.Write("]3;");
                for(int i = 0; i < sending.Count; i++) {
                    sp.Write(sending[i]);
                    Console.WriteLine("SENT: " + sending[i]);
                }
                sp.Write(";");
            }
            catch {
                // Any exception from clamping, building or writing lands here; writing to a closed
                // port is the common case, hence the message.
                MessageBox.Show("Please connect to the pedal first");
            }
            finally {
                #region Reset Send
                // Clears the section flags listed here, so a later send only carries what its own
                // command marks.
                FileHandler.nameTOSEND = false;
                FileHandler.tempoTOSEND = false;
                FileHandler.midiStackMessageChannelTOSEND = false;
                FileHandler.midiStackMessageMessageTOSEND = false;
                FileHandler.midiStackMessageValueTOSEND = false;
                FileHandler.fractionTOSEND = false;
                FileHandler.fontSizeTOSEND = false;
                FileHandler.backgroundColourTOSEND = false;
                FileHandler.foregroundColourTOSEND = false;
                FileHandler.divisionOneTOSEND = false;
                FileHandler.divisionTwoTOSEND = false;
                FileHandler.divisionThreeTOSEND = false;
                FileHandler.divisionFourTOSEND = false;
                FileHandler.divisionMidiTOSEND = false;
                FileHandler.numPulsesOneTOSEND = false;
                FileHandler.numPulsesTwoTOSEND = false;
                FileHandler.numPulsesThreeTOSEND = false;
                FileHandler.numPulsesFourTOSEND = false;
                FileHandler.midiStackReferenceTOSEND = false;
                FileHandler.presetOptionsTOSEND = false;
                FileHandler.programChangesTOSEND = false;
                FileHandler.bankChangesTOSEND = false;
                FileHandler.setlistTOSEND = false;
                FileHandler.footTapFunctionTOSEND = false;
                FileHandler.footHoldFunctionTOSEND = false;
                FileHandler.jack1TipTapFunctionTOSEND = false;
                FileHandler.jack1TipHoldFunctionTOSEND = false;
                FileHandler.jack1RingTapFunctionTOSEND = false;
                FileHandler.jack1RingHoldFunctionTOSEND = false;
                FileHandler.jack2TipTapFunctionTOSEND = false;
                FileHandler.jack2TipHoldFunctionTOSEND = false;
                FileHandler.jack2RingTapFunctionTOSEND = false;
                FileHandler.jack2RingHoldFunctionTOSEND = false;
                FileHandler.jack3TipTapFunctionTOSEND = false;
                FileHandler.jack3TipHoldFunctionTOSEND = false;
                FileHandler.jack3RingTapFunctionTOSEND = false;
                FileHandler.jack3RingHoldFunctionTOSEND = false;
                FileHandler.footTapPresetTOSEND = false;
                FileHandler.footHoldPresetTOSEND = false;
                FileHandler.jack1TipTapPresetTOSEND = false;
                FileHandler.jack1TipHoldPresetTOSEND = false;
                FileHandler.jack1RingTapPresetTOSEND = false;
                FileHandler.jack1RingHoldPresetTOSEND = false;
                FileHandler.jack2TipTapPresetTOSEND = false;
                FileHandler.jack2TipHoldPresetTOSEND = false;
                FileHandler.jack2RingTapPresetTOSEND = false;
                FileHandler.jack2RingHoldPresetTOSEND = false;
                FileHandler.jack3TipTapPresetTOSEND = false;
                FileHandler.jack3TipHoldPresetTOSEND = false;
                FileHandler.jack3RingTapPresetTOSEND = false;
                FileHandler.jack3RingHoldPresetTOSEND = false;
                FileHandler.footTapStackTOSEND = false;
                FileHandler.footHoldStackTOSEND = false;
                FileHandler.jack1TipTapStackTOSEND = false;
                FileHandler.jack1TipHoldStackTOSEND = false;
                FileHandler.jack1RingTapStackTOSEND = false;
                FileHandler.jack1RingHoldStackTOSEND = false;
                FileHandler.jack2TipTapStackTOSEND = false;
                FileHandler.jack2TipHoldStackTOSEND = false;
                FileHandler.jack2RingTapStackTOSEND = false;
                FileHandler.jack2RingHoldStackTOSEND = false;
                FileHandler.jack3TipTapStackTOSEND = false;
                FileHandler.jack3TipHoldStackTOSEND = false;
                FileHandler.jack3RingTapStackTOSEND = false;
                FileHandler.jack3RingHoldStackTOSEND = false;
                FileHandler.globalTOSEND = false;
                FileHandler.expStackTOSEND = false;
                #endregion
            }
        }
        #endregion
        #region Connecting
        /// <summary>
        /// Wraps SerialPort.GetPortNames; used for the startup snapshot, for finding the new pedal
        /// port and for comparing ports around a firmware reset.
        /// </summary>
        public static string[] GetAvailablePorts() {
            return SerialPort.GetPortNames();
        }
        /// <summary>
        /// True only for a non-null name made of "COM" followed by one or more digits, such as
        /// "COM4"; "COM4 x", "com4" and "COM" all fail because the pattern is anchored and
        /// case-sensitive. UploadFirmware checks it before putting a port name into a command line.
        /// </summary>
        private static bool IsSafePortName(string name) {
            return name != null && Regex.IsMatch(name, @"^COM\d+$");
        }
        /// <summary>
        /// Finds the pedal as the port that appeared since startup. Example: startup saw COM1, now
        /// COM1 and COM4 exist, so port becomes COM4. If the count has not grown, as when one port
        /// was removed and another added, it asks the user to replug instead and leaves port
        /// unchanged.
        /// </summary>
        private void ConnectToPedal() {
            string[] portsNow = GetAvailablePorts();
            if(portsNow.Length <= availablePorts.Length) {
                MessageBox.Show("Plug your pedal in after starting the app");
                return;
            }
            // Because portsNow has more names than the snapshot, at least one is not in it, so
            // First cannot fail; with several new ports, the earliest in portsNow order is taken.
            port = portsNow.Except(availablePorts).First();
            // Connect reports its own failures, so success is judged only by IsOpen afterwards.
            Connect(port);
            if(sp.IsOpen) {
                MessageBox.Show("Pedal Successfully Connected");
            }
        }
        /// <summary>
        /// Opens the shared port at 9600 baud, 8 data bits, no parity, one stop bit, no handshake,
        /// with RTS raised, then writes "]0;". Any exception, such as an unknown or busy port or
        /// setting PortName while the port is already open, is caught and shown as a message.
        /// </summary>
        public void Connect(String port) {
            try {
                //open serial port to pedal
                sp.PortName = port;
                sp.BaudRate = 9600;
                sp.Parity = Parity.None;
                sp.StopBits = StopBits.One;
                sp.DataBits = 8;
                sp.Handshake = Handshake.None;
                sp.RtsEnable = true;
                // Removing before adding keeps a second Connect call from attaching the handler
                // twice, which would make two handlers try to read each incoming line.
                sp.DataReceived -= new SerialDataReceivedEventHandler(DataReceivedHandler);
                sp.DataReceived += new SerialDataReceivedEventHandler(DataReceivedHandler);
                sp.Open();
                // "]0;" is the first command the pedal receives once the port is open.
                sp.Write("]0;");
            }
            catch(Exception) {
                MessageBox.Show("Please give a valid port number or check your connection");
            }
        }
        /// <summary>
        /// Turns a status-style byte into a 1-based channel by subtracting the value just below its
        /// 16-value block: 176 to 191 lose 175, so 180 becomes 5; 224 to 239 lose 223. The seven
        /// blocks cover 128 to 239; any other value passes through unchanged, so a stored plain
        /// channel such as 3 stays 3.
        /// </summary>
        int ConvertMidiChannel(int channelByte) {
            int leastAmountUnderChannel = 0;
            if(channelByte >= 176 && channelByte <= 191) {
                leastAmountUnderChannel = 175;
            }
            if(channelByte >= 192 && channelByte <= 207) {
                leastAmountUnderChannel = 191;
            }
            if(channelByte >= 128 && channelByte <= 143) {
                leastAmountUnderChannel = 127;
            }
            if(channelByte >= 144 && channelByte <= 159) {
                leastAmountUnderChannel = 143;
            }
            if(channelByte >= 160 && channelByte <= 175) {
                leastAmountUnderChannel = 159;
            }
            if(channelByte >= 208 && channelByte <= 223) {
                leastAmountUnderChannel = 207;
            }
            if(channelByte >= 224 && channelByte <= 239) {
                leastAmountUnderChannel = 223;
            }

            // When no block matched, leastAmountUnderChannel is still 0 and the input is returned
            // as it came.
            channelByte = channelByte - leastAmountUnderChannel;

            return channelByte;
        }
        /// <summary>
        /// Companion to ConvertMidiChannel that returns the block index of the same byte: 176–191
        /// give 0, 192–207 give 1, 128–143 give 2, 144–159 give 3, 160–175 give 4, 208–223 give 5,
        /// 224–239 give 6. Anything outside those blocks, including 0, gives 0. Together, 180
        /// splits into type 0 and channel 5.
        /// </summary>
        int ConvertMidiType(int channelByte) {
            int type = 0;

            if(channelByte >= 176 && channelByte <= 191) {
                type = 0;
            }
            if(channelByte >= 192 && channelByte <= 207) {
                type = 1;
            }
            if(channelByte >= 128 && channelByte <= 143) {
                type = 2;
            }
            if(channelByte >= 144 && channelByte <= 159) {
                type = 3;
            }
            if(channelByte >= 160 && channelByte <= 175) {
                type = 4;
            }
            if(channelByte >= 208 && channelByte <= 223) {
                type = 5;
            }
            if(channelByte >= 224 && channelByte <= 239) {
                type = 6;
            }
            return type;
        }
        #endregion
        #region Save and Open
        /// <summary>
        /// Only when FileHandler.OpenFile reports success are its parsed arrays copied in and then
        /// clamped; a cancelled or failed open leaves the session unchanged.
        /// </summary>
        private void OpenFile() {
            if(FileHandler.OpenFile()) {
                GetDataFromFileHandler();
                CorrectAllData();
            }
        }
        /// <summary>
        /// Clamps first so the saved text holds the same corrected values a send would write.
        /// </summary>
        private void SaveFile() {
            CorrectAllData();
            FileHandler.SaveStringToFile(FileHandler.BuildStringToSave(this.SongViewModel, this.MidiStackViewModel, this, this.MenuViewModel));
        }
        #endregion
        #region View Command Functions
        /// <summary>
        /// Each page switch first runs CorrectAllData, so values typed on the page being left are
        /// clamped and trimmed before the next page shows them.
        /// </summary>
        private void OpenSongView() {
            CorrectAllData();
            CurrentPageViewModel = this.SongViewModel;
        }
        private void OpenSetlistView() {
            CorrectAllData();
            CurrentPageViewModel = this.SetlistViewModel;
        }
        private void OpenMidiView() {
            CorrectAllData();
            CurrentPageViewModel = this.MidiStackViewModel;
        }
        private void OpenFootswitchFunctionView() {
            CorrectAllData();
            CurrentPageViewModel = this.FootswitchFunctionViewModel;
        }
        private void OpenMenuView() {
            CorrectAllData();
            CurrentPageViewModel = this.MenuViewModel;
        }
        #endregion

        #region Pedal Command Functions
        /// <summary>
        /// Flashes firmware after confirmation. It releases the shared port, runs the mode command
        /// on the pedal's port at 1200 baud, waits two seconds, looks for a port whose name
        /// changed, and starts bossac.exe from the res folder on that port. Neither process is
        /// waited on, so the method returns while flashing runs.
        /// </summary>
        private void UploadFirmware() {
            try {
                switch(MessageBox.Show("The firmware required for this app will be uploaded to the pedal\nMake sure you save your old session before doing this", "About to upload", MessageBoxButton.OKCancel)) {
                    case MessageBoxResult.OK:
                        // The name ends up inside cmd.exe arguments below, so it must be a port
                        // chosen by ConnectToPedal and match the COM pattern.
                        if(port != "COM333" && IsSafePortName(port)) {
                            if(MainViewModel.sp.IsOpen) {
                                MainViewModel.sp.Close();
                            }
                            // The port is closed if open and the shared object disposed before
                            // either external process starts on the same port.
                            MainViewModel.sp.Dispose();
                            // Both processes run with the application's res subfolder as working
                            // directory, where the flash command looks for bossac.exe and the
                            // firmware image.
                            String path = AppDomain.CurrentDomain.BaseDirectory;
                            path += @"res\";

                            // Port list taken before the reset so it can be compared with the list
                            // after the wait.
                            string[] portsBeforeReset = MainViewModel.GetAvailablePorts();

                            //call to reset
                            String resetCommand = "/C @mode " + port + ":1200,n,8,1 > nul";
                            // Runs the mode command built just above through cmd.exe: it sets the
                            // port to 1200 baud, no parity, 8 data bits, one stop bit, and sends
                            // its output to nul. The console window is allowed to show.
                            Process resetProcess = new Process();
                            ProcessStartInfo resetStartInfo = new ProcessStartInfo();
                            resetStartInfo.WorkingDirectory = path;
                            resetStartInfo.FileName = "cmd.exe";
                            resetStartInfo.Arguments = resetCommand;
                            resetStartInfo.CreateNoWindow = false;
                            resetProcess.StartInfo = resetStartInfo;
                            resetProcess.Start();

                            // Blocks the calling thread for two seconds between the reset and the
                            // second port listing.
                            System.Threading.Thread.Sleep(2000);

                            string[] portsAfterReset = MainViewModel.GetAvailablePorts();
                            string flashPort = port;
                            // Compares the two lists position by position up to the shorter length
                            // and keeps the last differing name that passes IsSafePortName.
                            // Example: before [COM1, COM4], after [COM1, COM5] gives COM5. If
                            // nothing differs, flashPort keeps the connected port's name.
                            for(int i = 0; i < portsBeforeReset.Length && i < portsAfterReset.Length; i++) {
                                if(portsBeforeReset[i] != portsAfterReset[i] && IsSafePortName(portsAfterReset[i])) {
                                    flashPort = portsAfterReset[i];
                                }
                            }

                            //call to flash
                            String flashCommand = "/C bossac.exe --port=" + flashPort + " -U true -e -w -v -b \"Quartz.bin\" -R";
                            // Runs bossac.exe through cmd.exe with the flash command built above,
                            // naming flashPort and the firmware image in res, with no window.
                            Process flashProcess = new Process();
                            ProcessStartInfo flashStartInfo = new ProcessStartInfo();
                            flashStartInfo.WorkingDirectory = path;
                            flashStartInfo.FileName = "cmd.exe";
                            flashStartInfo.Arguments = flashCommand;
                            flashStartInfo.CreateNoWindow = true;
                            flashProcess.StartInfo = flashStartInfo;
                            flashProcess.Start();
                        }
                        else {
                            MessageBox.Show("Please connect to the pedal first");
                        }
                        break;
                    case MessageBoxResult.Cancel:
                        break;
                }
            }
            catch {
                // Exceptions from the port calls or from starting either process are reported with
                // the same connect message.
                MessageBox.Show("Please connect to the pedal first");
            }
        }
        /// <summary>
        /// After confirmation writes the single command "]4;"; the app's own data is untouched. A
        /// closed port throws and is reported.
        /// </summary>
        private void FactoryResetPedal() {
            try {
                switch(MessageBox.Show("Your pedal will be reset to its factory settings.\nThe computer data will remain the same.", "About to factory reset", MessageBoxButton.OKCancel)) {
                    case MessageBoxResult.OK:
                        MainViewModel.sp.Write("]4;");
                        break;
                    case MessageBoxResult.Cancel:
                        break;
                }
            }
            catch {
                MessageBox.Show("Please connect to the pedal first");
            }
        }
        /// <summary>
        /// Sends the selected song's display settings for a preview, framed as "]1;", the id, the
        /// DisplayNameOnly digit, font size, background, foreground, name, then ";". Underscores
        /// typed in the name become '[' before padding and spaces become '_' after it, so the name
        /// field holds no spaces. A null SelectedSong or a closed port throws, and both land in the
        /// catch.
        /// </summary>
        private void PreviewName() {
            try {
                CorrectAllData();

                string sendFontSize = FileHandler.GetNumberReadyForSave(this.SongViewModel.SelectedSong.FontSize, FileHandler.properFontSizeLength);
                string sendName = FileHandler.GetNameReadyForSave(this.SongViewModel.SelectedSong.NameWithoutBreaks.Replace('_', '['), FileHandler.properName);
                sendName = sendName.Replace(' ', '_');
                string sendBack = FileHandler.GetNumberReadyForSave(this.SongViewModel.SelectedSong.BackgroundColour, FileHandler.properColourLength);
                string sendFore = FileHandler.GetNumberReadyForSave(this.SongViewModel.SelectedSong.ForegroundColour, FileHandler.properColourLength);

                // The id is requested with width 3, and DisplayNameOnly is written as its plain
                // integer text.
                MainViewModel.sp.Write("]1;");
                MainViewModel.sp.Write(FileHandler.GetNumberReadyForSave(this.SongViewModel.SelectedSong.Id, 3));
                MainViewModel.sp.Write(this.MenuViewModel.GlobalMenu.DisplayNameOnly.ToString());
                MainViewModel.sp.Write(sendFontSize);
                MainViewModel.sp.Write(sendBack);
                MainViewModel.sp.Write(sendFore);
                MainViewModel.sp.Write(sendName);
                MainViewModel.sp.Write(";");
            }
            catch {
                MessageBox.Show("Please select a song, or connect to the pedal first");
            }
        }
        /// <summary>
        /// Writes one MIDI message for the pedal to send: "]2;", then channel, message and value
        /// each formatted to the byte width, then ";". PreviewStack passes the channel already
        /// combined with its type.
        /// </summary>
        private void SendMidiMessageOverSerial(int channel, int message, int value) {
            string sendChannel = FileHandler.GetNumberReadyForSave(channel, FileHandler.properByteLength);
            string sendMessage = FileHandler.GetNumberReadyForSave(message, FileHandler.properByteLength);
            string sendValue = FileHandler.GetNumberReadyForSave(value, FileHandler.properByteLength);

            MainViewModel.sp.Write("]2;");
            MainViewModel.sp.Write(sendChannel);
            MainViewModel.sp.Write(sendMessage);
            MainViewModel.sp.Write(sendValue);
            MainViewModel.sp.Write(";");
        }
        #endregion

        #region Load Buttons
        /// <summary>
        /// Loads the songs page with two requests. It writes "]12;", queues "]5;" and "]14;" and
        /// writes entry 0; DataReceivedHandler writes "]14;" after the first ";" and finishes after
        /// the second. A closed port throws at the first write, before loadMultiple is set.
        /// </summary>
        private void LoadSong() {
            try {
                switch(MessageBox.Show("Will load the \"Songs\" page from the pedal\nData in the app will be overwritten", "About to receive", MessageBoxButton.OKCancel)) {
                    case MessageBoxResult.OK:
                        // DataReceivedHandler writes the same "]12;" again once the last queued
                        // request ends.
                        MainViewModel.sp.Write("]12;");
                        loadMultiple = true;
                        requestArray.Add("]5;");
                        requestArray.Add("]14;");
                        // Only entry 0 is written here; requestNumber is 0 from its initial value
                        // or from the reset at the end of the previous multi-load.
                        MainViewModel.sp.Write(requestArray[0]);
                        break;
                    case MessageBoxResult.Cancel:
                        break;
                }
            }
            catch {
                MessageBox.Show("Please connect to the pedal first");
            }
        }
        /// <summary>
        /// Single-request load: loadMultiple stays false, so the pedal's ";" just shows the
        /// finished message.
        /// </summary>
        private void LoadSetlist() {
            try {
                switch(MessageBox.Show("Will load the \"Setlist\" page from the pedal\nData in the app will be overwritten", "About to receive", MessageBoxButton.OKCancel)) {
                    case MessageBoxResult.OK:
                        MainViewModel.sp.Write("]6;");
                        break;
                    case MessageBoxResult.Cancel:
                        break;
                }
            }
            catch {
                MessageBox.Show("Please connect to the pedal first");
            }
        }
        /// <summary>
        /// Same single-request form as LoadSetlist, writing "]7;".
        /// </summary>
        private void LoadMidi() {
            try {
                switch(MessageBox.Show("Will load the \"Midi Management\" page from the pedal\nData in the app will be overwritten", "About to receive", MessageBoxButton.OKCancel)) {
                    case MessageBoxResult.OK:
                        MainViewModel.sp.Write("]7;");
                        break;
                    case MessageBoxResult.Cancel:
                        break;
                }
            }
            catch {
                MessageBox.Show("Please connect to the pedal first");
            }
        }
        /// <summary>
        /// Same single-request form, writing "]8;" for the global settings section.
        /// </summary>
        private void LoadMenu() {
            try {
                switch(MessageBox.Show("Will load the \"Global Settings\" page from the pedal\nData in the app will be overwritten", "About to receive", MessageBoxButton.OKCancel)) {
                    case MessageBoxResult.OK:
                        MainViewModel.sp.Write("]8;");
                        break;
                    case MessageBoxResult.Cancel:
                        break;
                }
            }
            catch {
                MessageBox.Show("Please connect to the pedal first");
            }
        }
        /// <summary>
        /// Footswitch functions take five requests, written in the order queued; the handler
        /// finishes after the fifth ";".
        /// </summary>
        private void LoadFootswitchFunction() {
            try {
                switch(MessageBox.Show("Will load the \"Footswitch Function\" page from the pedal\nData in the app will be overwritten", "About to receive", MessageBoxButton.OKCancel)) {
                    case MessageBoxResult.OK:
                        MainViewModel.sp.Write("]12;");
                        loadMultiple = true;
                        requestArray.Add("]9;");
                        requestArray.Add("]10;");
                        requestArray.Add("]11;");
                        requestArray.Add("]13;");
                        requestArray.Add("]15;");
                        MainViewModel.sp.Write(requestArray[0]);
                        break;
                    case MessageBoxResult.Cancel:
                        break;
                }
            }
            catch {
                MessageBox.Show("Please connect to the pedal first");
            }
        }
        /// <summary>
        /// Queues requests for each checked page in a fixed order: songs, setlist, MIDI,
        /// footswitch, global. With nothing checked it stops before writing anything. Example:
        /// songs and global checked gives ["]5;", "]14;", "]8;"], and the load finishes after three
        /// ";" lines.
        /// </summary>
        private void LoadAll() {
            try {
                switch(MessageBox.Show("Will load all checked pages from the pedal\nData in the app will be overwritten", "About to receive", MessageBoxButton.OKCancel)) {
                    case MessageBoxResult.OK:
                        if(!TransferSongsPage && !TransferSetlistPage && !TransferMidiPage && !TransferFootswitchFunctionPage && !TransferGlobalPage) {
                            break;
                        }
                        MainViewModel.sp.Write("]12;");
                        loadMultiple = true;
                        if(TransferSongsPage) {
                            requestArray.Add("]5;");
                            requestArray.Add("]14;");
                        }
                        if(TransferSetlistPage) {
                            requestArray.Add("]6;");
                        }
                        if(TransferMidiPage) {
                            requestArray.Add("]7;");
                        }
                        if(TransferFootswitchFunctionPage) {
                            requestArray.Add("]9;");
                            requestArray.Add("]10;");
                            requestArray.Add("]11;");
                            requestArray.Add("]13;");
                            requestArray.Add("]15;");
                        }
                        if(TransferGlobalPage) {
                            requestArray.Add("]8;");
                        }
                        MainViewModel.sp.Write(requestArray[0]);
                        break;
                    case MessageBoxResult.Cancel:
                        break;
                }
            }
            catch {
                MessageBox.Show("Please connect to the pedal first");
            }
        }
        #endregion

        #region Send Buttons
        /// <summary>
        /// Confirmation comes first; declining returns before any clamping or flag change. The
        /// flags set here are cleared again by SendToPedal once the send attempt ends.
        /// </summary>
        private void SendSong() {
            MessageBoxResult result = MessageBox.Show("Will send the \"Songs\" page to the pedal\nData on the pedal will be overwritten\nPedal will indicate when finished", "About to send", MessageBoxButton.OKCancel);
            if(result != MessageBoxResult.OK) {
                return;
            }

            CorrectAllData();

            #region Set Send
            FileHandler.nameTOSEND = true;
            FileHandler.tempoTOSEND = true;
            FileHandler.fractionTOSEND = true;
            FileHandler.fontSizeTOSEND = true;
            FileHandler.backgroundColourTOSEND = true;
            FileHandler.foregroundColourTOSEND = true;
            FileHandler.divisionOneTOSEND = true;
            FileHandler.divisionTwoTOSEND = true;
            FileHandler.divisionThreeTOSEND = true;
            FileHandler.divisionFourTOSEND = true;
            FileHandler.divisionMidiTOSEND = true;
            FileHandler.midiStackReferenceTOSEND = true;
            FileHandler.presetOptionsTOSEND = true;
            FileHandler.programChangesTOSEND = true;
            FileHandler.bankChangesTOSEND = true;
            FileHandler.footTapFunctionTOSEND = true;
            FileHandler.footHoldFunctionTOSEND = true;
            //no song data in footswitch functions besides tap and hold
            FileHandler.footTapStackTOSEND = true;
            FileHandler.footHoldStackTOSEND = true;
            FileHandler.footTapPresetTOSEND = true;
            FileHandler.footHoldPresetTOSEND = true;
            #endregion
            SendToPedal();
        }
        /// <summary>
        /// Declining the confirmation returns before anything is marked; otherwise three sections
        /// are marked and sent.
        /// </summary>
        private void SendSetlist() {
            MessageBoxResult result = MessageBox.Show("Will send the \"Setlist\" page to the pedal\nData on the pedal will be overwritten\nPedal will indicate when finished", "About to send", MessageBoxButton.OKCancel);
            if(result != MessageBoxResult.OK) {
                return;
            }

            CorrectAllData();

            #region Set Send
            //no setlist data in setlist besides tempo, midi stack reference, and setlist
            FileHandler.tempoTOSEND = true;
            FileHandler.midiStackReferenceTOSEND = true;
            FileHandler.setlistTOSEND = true;
            #endregion
            SendToPedal();
        }
        /// <summary>
        /// Marks the three stack sections and, for all 128 stacks, the per-stack channel, message
        /// and value arrays, so every stack goes out in full.
        /// </summary>
        private void SendMidi() {
            MessageBoxResult result = MessageBox.Show("Will send the \"Midi Management\" page to the pedal\nData on the pedal will be overwritten\nPedal will indicate when finished", "About to send", MessageBoxButton.OKCancel);
            if(result != MessageBoxResult.OK) {
                return;
            }

            CorrectAllData();

            #region Set Send
            FileHandler.midiStackMessageChannelTOSEND = true;
            FileHandler.midiStackMessageMessageTOSEND = true;
            FileHandler.midiStackMessageValueTOSEND = true;
            for(int i = 0; i < midiStacksAllowed; i++) {
                FileHandler.stackChannelTOSEND[i] = true;
                FileHandler.stackMessageTOSEND[i] = true;
                FileHandler.stackValueTOSEND[i] = true;
            }
            #endregion
            SendToPedal();
        }
        /// <summary>
        /// Marks the jack pulse, function, preset and stack sections and the expression stack.
        /// Clamping for this page happens inside SendToPedal.
        /// </summary>
        private void SendFootswitchFunction() {
            MessageBoxResult result = MessageBox.Show("Will send the \"Footswitch Functions\" page to the pedal\nData on the pedal will be overwritten\nPedal will indicate when finished", "About to send", MessageBoxButton.OKCancel);
            if(result != MessageBoxResult.OK) {
                return;
            }

            #region Set Send
            FileHandler.numPulsesOneTOSEND = true;
            FileHandler.numPulsesTwoTOSEND = true;
            FileHandler.numPulsesThreeTOSEND = true;
            FileHandler.numPulsesFourTOSEND = true;
            FileHandler.jack1TipTapFunctionTOSEND = true;
            FileHandler.jack1TipHoldFunctionTOSEND = true;
            FileHandler.jack1RingTapFunctionTOSEND = true;
            FileHandler.jack1RingHoldFunctionTOSEND = true;
            FileHandler.jack2TipTapFunctionTOSEND = true;
            FileHandler.jack2TipHoldFunctionTOSEND = true;
            FileHandler.jack2RingTapFunctionTOSEND = true;
            FileHandler.jack2RingHoldFunctionTOSEND = true;
            FileHandler.jack3TipTapFunctionTOSEND = true;
            FileHandler.jack3TipHoldFunctionTOSEND = true;
            FileHandler.jack3RingTapFunctionTOSEND = true;
            FileHandler.jack3RingHoldFunctionTOSEND = true;
            FileHandler.jack1TipTapPresetTOSEND = true;
            FileHandler.jack1TipHoldPresetTOSEND = true;
            FileHandler.jack1RingTapPresetTOSEND = true;
            FileHandler.jack1RingHoldPresetTOSEND = true;
            FileHandler.jack2TipTapPresetTOSEND = true;
            FileHandler.jack2TipHoldPresetTOSEND = true;
            FileHandler.jack2RingTapPresetTOSEND = true;
            FileHandler.jack2RingHoldPresetTOSEND = true;
            FileHandler.jack3TipTapPresetTOSEND = true;
            FileHandler.jack3TipHoldPresetTOSEND = true;
            FileHandler.jack3RingTapPresetTOSEND = true;
            FileHandler.jack3RingHoldPresetTOSEND = true;
            FileHandler.jack1TipTapStackTOSEND = true;
            FileHandler.jack1TipHoldStackTOSEND = true;
            FileHandler.jack1RingTapStackTOSEND = true;
            FileHandler.jack1RingHoldStackTOSEND = true;
            FileHandler.jack2TipTapStackTOSEND = true;
            FileHandler.jack2TipHoldStackTOSEND = true;
            FileHandler.jack2RingTapStackTOSEND = true;
            FileHandler.jack2RingHoldStackTOSEND = true;
            FileHandler.jack3TipTapStackTOSEND = true;
            FileHandler.jack3TipHoldStackTOSEND = true;
            FileHandler.jack3RingTapStackTOSEND = true;
            FileHandler.jack3RingHoldStackTOSEND = true;
            FileHandler.expStackTOSEND = true;
            #endregion
            SendToPedal();
        }
        /// <summary>
        /// Only the global section is marked; SendToPedal clamps and sends it.
        /// </summary>
        private void SendMenu() {
            MessageBoxResult result = MessageBox.Show("Will send the \"Global Settings\" page to the pedal\nData on the pedal will be overwritten\nPedal will indicate when finished", "About to send", MessageBoxButton.OKCancel);
            if(result != MessageBoxResult.OK) {
                return;
            }

            #region Set Send
            FileHandler.globalTOSEND = true;
            #endregion
            SendToPedal();
        }
        /// <summary>
        /// Unions the flags of every checked page, so a field shared by two pages, like tempo for
        /// songs and setlist, is just set true twice. With nothing checked, SendToPedal still runs
        /// and writes a frame built with no section flags set.
        /// </summary>
        private void SendAll() {
            MessageBoxResult result = MessageBox.Show("Will send all checked pages to the pedal\nData on the pedal will be overwritten\nPedal will indicate when finished", "About to send", MessageBoxButton.OKCancel);
            if(result != MessageBoxResult.OK) {
                return;
            }

            CorrectAllData();

            #region Set Send
            if(TransferSongsPage) {
                FileHandler.nameTOSEND = true;
                FileHandler.tempoTOSEND = true;
                FileHandler.fractionTOSEND = true;
                FileHandler.fontSizeTOSEND = true;
                FileHandler.backgroundColourTOSEND = true;
                FileHandler.foregroundColourTOSEND = true;
                FileHandler.divisionOneTOSEND = true;
                FileHandler.divisionTwoTOSEND = true;
                FileHandler.divisionThreeTOSEND = true;
                FileHandler.divisionFourTOSEND = true;
                FileHandler.divisionMidiTOSEND = true;
                FileHandler.midiStackReferenceTOSEND = true;
                FileHandler.presetOptionsTOSEND = true;
                FileHandler.programChangesTOSEND = true;
                FileHandler.bankChangesTOSEND = true;
                FileHandler.footTapFunctionTOSEND = true;
                FileHandler.footHoldFunctionTOSEND = true;
                //no song data in footswitch functions besides tap and hold
                FileHandler.footTapStackTOSEND = true;
                FileHandler.footHoldStackTOSEND = true;
                FileHandler.footTapPresetTOSEND = true;
                FileHandler.footHoldPresetTOSEND = true;
            }
            if(TransferSetlistPage) {
                //no setlist data in setlist besides tempo, midi stack reference, and setlist
                FileHandler.tempoTOSEND = true;
                FileHandler.midiStackReferenceTOSEND = true;
                FileHandler.setlistTOSEND = true;
            }
            if(TransferMidiPage) {
                FileHandler.midiStackMessageChannelTOSEND = true;
                FileHandler.midiStackMessageMessageTOSEND = true;
                FileHandler.midiStackMessageValueTOSEND = true;
                for(int i = 0; i < 128; i++) {
                    FileHandler.stackChannelTOSEND[i] = true;
                    FileHandler.stackMessageTOSEND[i] = true;
                    FileHandler.stackValueTOSEND[i] = true;
                }
            }
            if(TransferFootswitchFunctionPage) {
                FileHandler.numPulsesOneTOSEND = true;
                FileHandler.numPulsesTwoTOSEND = true;
                FileHandler.numPulsesThreeTOSEND = true;
                FileHandler.numPulsesFourTOSEND = true;
                FileHandler.jack1TipTapFunctionTOSEND = true;
                FileHandler.jack1TipHoldFunctionTOSEND = true;
                FileHandler.jack1RingTapFunctionTOSEND = true;
                FileHandler.jack1RingHoldFunctionTOSEND = true;
                FileHandler.jack2TipTapFunctionTOSEND = true;
                FileHandler.jack2TipHoldFunctionTOSEND = true;
                FileHandler.jack2RingTapFunctionTOSEND = true;
                FileHandler.jack2RingHoldFunctionTOSEND = true;
                FileHandler.jack3TipTapFunctionTOSEND = true;
                FileHandler.jack3TipHoldFunctionTOSEND = true;
                FileHandler.jack3RingTapFunctionTOSEND = true;
                FileHandler.jack3RingHoldFunctionTOSEND = true;
                FileHandler.jack1TipTapStackTOSEND = true;
                FileHandler.jack1TipHoldStackTOSEND = true;
                FileHandler.jack1RingTapStackTOSEND = true;
                FileHandler.jack1RingHoldStackTOSEND = true;
                FileHandler.jack2TipTapStackTOSEND = true;
                FileHandler.jack2TipHoldStackTOSEND = true;
                FileHandler.jack2RingTapStackTOSEND = true;
                FileHandler.jack2RingHoldStackTOSEND = true;
                FileHandler.jack3TipTapStackTOSEND = true;
                FileHandler.jack3TipHoldStackTOSEND = true;
                FileHandler.jack3RingTapStackTOSEND = true;
                FileHandler.jack3RingHoldStackTOSEND = true;
                FileHandler.jack1TipTapPresetTOSEND = true;
                FileHandler.jack1TipHoldPresetTOSEND = true;
                FileHandler.jack1RingTapPresetTOSEND = true;
                FileHandler.jack1RingHoldPresetTOSEND = true;
                FileHandler.jack2TipTapPresetTOSEND = true;
                FileHandler.jack2TipHoldPresetTOSEND = true;
                FileHandler.jack2RingTapPresetTOSEND = true;
                FileHandler.jack2RingHoldPresetTOSEND = true;
                FileHandler.jack3TipTapPresetTOSEND = true;
                FileHandler.jack3TipHoldPresetTOSEND = true;
                FileHandler.jack3RingTapPresetTOSEND = true;
                FileHandler.jack3RingHoldPresetTOSEND = true;
                FileHandler.expStackTOSEND = true;
            }
            if(TransferGlobalPage) {
                FileHandler.globalTOSEND = true;
            }
            #endregion
            SendToPedal();
        }
        #endregion

        /// <summary>
        /// Sends each non-empty message of the selected stack as a preview; a message counts as
        /// empty only when channel, message and value are all 0. A null selection or closed port
        /// throws and is reported, and messages already written before the throw stay sent.
        /// </summary>
        private void PreviewStack() {
            try {
                for(int j = 0; j < midiStackMessagesAllowed; j++) {
                    int sendChannel = this.MidiStackViewModel.SelectedMidiStack.MidiStackMessageList[j].Channel;
                    int sendMessage = this.MidiStackViewModel.SelectedMidiStack.MidiStackMessageList[j].Message;
                    int sendValue = this.MidiStackViewModel.SelectedMidiStack.MidiStackMessageList[j].Value;

                    if(sendChannel != 0 || sendMessage != 0 || sendValue != 0) {
                        int type = this.MidiStackViewModel.SelectedMidiStack.MidiStackMessageList[j].Type;
                        // The stored channel and its Type go to GetChannelReadyToSave, whose
                        // result is written as the channel field.
                        sendChannel = FileHandler.GetChannelReadyToSave(sendChannel, type);

                        SendMidiMessageOverSerial(sendChannel, sendMessage, sendValue);
                    }
                }
            }
            catch {
                MessageBox.Show("Please select a Midi Stack, or connect to the pedal first");
            }
        }
        /// <summary>
        /// Returns all ten messages of the selected stack to the NewSession defaults; the stack's
        /// own name is kept, and a null selection does nothing.
        /// </summary>
        private void ResetStack() {
            if(this.MidiStackViewModel.SelectedMidiStack == null) {
                return;
            }
            for(int j = 0; j < midiStackMessagesAllowed; j++) {
                this.MidiStackViewModel.SelectedMidiStack.MidiStackMessageList[j].Type = 0;
                this.MidiStackViewModel.SelectedMidiStack.MidiStackMessageList[j].Channel = 0;
                this.MidiStackViewModel.SelectedMidiStack.MidiStackMessageList[j].Message = 0;
                this.MidiStackViewModel.SelectedMidiStack.MidiStackMessageList[j].Value = 0;
                this.MidiStackViewModel.SelectedMidiStack.MidiStackMessageList[j].Name = "EMPTY";
            }
        }
        /// <summary>
        /// Clamps, then saves the text built by BuildStackNamesToSave through the same save routine
        /// SaveFile uses.
        /// </summary>
        public void SaveStackNames() {
            CorrectAllData();
            FileHandler.SaveStringToFile(FileHandler.BuildStackNamesToSave(this.SongViewModel, this.MidiStackViewModel, this, this.MenuViewModel));
        }
        /// <summary>
        /// Resets only the jack-related fields of every song: functions to 0, presets and stacks to
        /// the song's 0-based index, each jack to mode 1, static 0, pulses 5, and expression stack
        /// to 127. The foot tap and hold fields keep their values.
        /// </summary>
        private void ResetFootswitchFunction() {
            for(int i = 0; i < songsAllowed; i++) {
                this.SongViewModel.SongList[i].Jack1TipTAPFunction = 0;
                this.SongViewModel.SongList[i].Jack1TipHOLDFunction = 0;
                this.SongViewModel.SongList[i].Jack1RingTAPFunction = 0;
                this.SongViewModel.SongList[i].Jack1RingHOLDFunction = 0;
                this.SongViewModel.SongList[i].Jack2TipTAPFunction = 0;
                this.SongViewModel.SongList[i].Jack2TipHOLDFunction = 0;
                this.SongViewModel.SongList[i].Jack2RingTAPFunction = 0;
                this.SongViewModel.SongList[i].Jack2RingHOLDFunction = 0;
                this.SongViewModel.SongList[i].Jack3TipTAPFunction = 0;
                this.SongViewModel.SongList[i].Jack3TipHOLDFunction = 0;
                this.SongViewModel.SongList[i].Jack3RingTAPFunction = 0;
                this.SongViewModel.SongList[i].Jack3RingHOLDFunction = 0;
                this.SongViewModel.SongList[i].Jack1TipTAPPreset = i;
                this.SongViewModel.SongList[i].Jack1TipHOLDPreset = i;
                this.SongViewModel.SongList[i].Jack1RingTAPPreset = i;
                this.SongViewModel.SongList[i].Jack1RingHOLDPreset = i;
                this.SongViewModel.SongList[i].Jack2TipTAPPreset = i;
                this.SongViewModel.SongList[i].Jack2TipHOLDPreset = i;
                this.SongViewModel.SongList[i].Jack2RingTAPPreset = i;
                this.SongViewModel.SongList[i].Jack2RingHOLDPreset = i;
                this.SongViewModel.SongList[i].Jack3TipTAPPreset = i;
                this.SongViewModel.SongList[i].Jack3TipHOLDPreset = i;
                this.SongViewModel.SongList[i].Jack3RingTAPPreset = i;
                this.SongViewModel.SongList[i].Jack3RingHOLDPreset = i;
                this.SongViewModel.SongList[i].Jack1TipTAPStack = i;
                this.SongViewModel.SongList[i].Jack1TipHOLDStack = i;
                this.SongViewModel.SongList[i].Jack1RingTAPStack = i;
                this.SongViewModel.SongList[i].Jack1RingHOLDStack = i;
                this.SongViewModel.SongList[i].Jack2TipTAPStack = i;
                this.SongViewModel.SongList[i].Jack2TipHOLDStack = i;
                this.SongViewModel.SongList[i].Jack2RingTAPStack = i;
                this.SongViewModel.SongList[i].Jack2RingHOLDStack = i;
                this.SongViewModel.SongList[i].Jack3TipTAPStack = i;
                this.SongViewModel.SongList[i].Jack3TipHOLDStack = i;
                this.SongViewModel.SongList[i].Jack3RingTAPStack = i;
                this.SongViewModel.SongList[i].Jack3RingHOLDStack = i;
                this.SongViewModel.SongList[i].JackOne = 1;
                this.SongViewModel.SongList[i].JackOneStatic = 0;
                this.SongViewModel.SongList[i].JackOnePulses = 5;
                this.SongViewModel.SongList[i].ExpStack = 127;
                this.SongViewModel.SongList[i].JackTwo = 1;
                this.SongViewModel.SongList[i].JackTwoStatic = 0;
                this.SongViewModel.SongList[i].JackTwoPulses = 5;
                this.SongViewModel.SongList[i].JackThree = 1;
                this.SongViewModel.SongList[i].JackThreeStatic = 0;
                this.SongViewModel.SongList[i].JackThreePulses = 5;
                this.SongViewModel.SongList[i].JackFour = 1;
                this.SongViewModel.SongList[i].JackFourStatic = 0;
                this.SongViewModel.SongList[i].JackFourPulses = 5;
            }
        }
        /// <summary>
        /// Builds a printable page: one bold centred 50-point Arial paragraph holding each setlist
        /// song name on its own line.
        /// </summary>
        FlowDocument CreateFlowDocument() {
            FlowDocument document = new FlowDocument();
            document.ColumnGap = 0;
            // Page padding of 50 left and right and 100 top and bottom, plus a 50-point side
            // margin on the paragraph, frame the list.
            document.PagePadding = new Thickness(50, 100, 50, 100);
            Section section = new Section();

            Paragraph setlistDoc = new Paragraph();
            setlistDoc.FontSize = 50;
            setlistDoc.TextAlignment = TextAlignment.Center;
            setlistDoc.FontWeight = FontWeights.Bold;
            setlistDoc.FontFamily = new FontFamily("Arial");
            setlistDoc.LineHeight = 90;
            setlistDoc.Margin = new Thickness(50, 0, 50, 0);

            // Names use NameWithoutBreaks with underscores shown as spaces, and a Run of
            // Environment.NewLine follows each one so every song gets its own line.
            for(int i = 0; i < Setlist.Count; i++) {
                setlistDoc.Inlines.Add(new Run(Setlist[i].NameWithoutBreaks.Replace('_', ' ')));
                setlistDoc.Inlines.Add(new Run(Environment.NewLine));
            }
            section.Blocks.Add(setlistDoc);
            document.Blocks.Add(section);

            return document;
        }
        /// <summary>
        /// Setting ColumnWidth to the printable width keeps the text in a single column across the
        /// page. Printing only happens if the dialog returns true.
        /// </summary>
        private void PrintSetlist() {
            PrintDialog printDialog = new PrintDialog();

            FlowDocument fd = CreateFlowDocument();
            fd.Name = "Setlist";
            fd.ColumnWidth = printDialog.PrintableAreaWidth;

            IDocumentPaginatorSource idpSource = fd;
            if(printDialog.ShowDialog() == true) {
                printDialog.PrintDocument(idpSource.DocumentPaginator, "Setlist Printing");
            }
        }
        /// <summary>
        /// Swaps the selected entry with the one below and moves the selection with it. Example: in
        /// a five-song list with index 2 selected, entries 2 and 3 swap and the index becomes 3. A
        /// negative index or the last entry does nothing.
        /// </summary>
        private void MoveDownSetlist() {
            if(SelectedSetlistIndex >= 0 && SelectedSetlistIndex != Setlist.Count - 1) {
                int tempSelectedSetlistIndex = SelectedSetlistIndex + 1;
                Song tempItem = Setlist[tempSelectedSetlistIndex];
                Song selItem = Setlist[SelectedSetlistIndex];
                Setlist[tempSelectedSetlistIndex] = selItem;
                Setlist[SelectedSetlistIndex] = tempItem;
                SelectedSetlistIndex = tempSelectedSetlistIndex;
                SelectedSetlistItem = Setlist[tempSelectedSetlistIndex];
            }
        }
        /// <summary>
        /// Mirror of MoveDownSetlist: index 0 or a negative index does nothing; otherwise the entry
        /// swaps with the one above and stays selected.
        /// </summary>
        private void MoveUpSetlist() {
            if(SelectedSetlistIndex > 0) {
                int tempSelectedSetlistIndex = SelectedSetlistIndex - 1;
                Song tempItem = Setlist[tempSelectedSetlistIndex];
                Song selItem = Setlist[SelectedSetlistIndex];
                Setlist[tempSelectedSetlistIndex] = selItem;
                Setlist[SelectedSetlistIndex] = tempItem;
                SelectedSetlistIndex = tempSelectedSetlistIndex;
                SelectedSetlistItem = Setlist[tempSelectedSetlistIndex];
            }
        }
        /// <summary>
        /// Removes the selected entry; when that empties the list, ResetSetlist refills it with all
        /// songs so the setlist is not left empty.
        /// </summary>
        private void SubtractFromSetlist() {
            if(SelectedSetlistIndex < 0) {
                return;
            }
            // An index at or beyond Count makes RemoveAt throw ArgumentOutOfRangeException.
            Setlist.RemoveAt(SelectedSetlistIndex);
            if(Setlist.Count == 0) {
                ResetSetlist();
            }
        }
        /// <summary>
        /// Refills the setlist with the 128 song objects themselves, in id order, so edits to a
        /// song show through the setlist too.
        /// </summary>
        private void ResetSetlist() {
            Setlist.Clear();
            for(int i = 0; i < songsAllowed; i++) {
                Setlist.Add(this.SongViewModel.SongList[i]);
            }
        }
        /// <summary>
        /// Appends the selected song, duplicates allowed. When the list already holds 128 entries,
        /// as it does after ResetSetlist, it is cleared first, so the first add after a reset
        /// starts a new setlist containing only that song.
        /// </summary>
        private void AddToSetlist() {
            if(this.SongViewModel.SelectedSong == null) {
                return;
            }
            if(Setlist.Count == songsAllowed) {
                Setlist.Clear();
            }
            Setlist.Add(this.SongViewModel.SelectedSong);
            OnPropertyChanged("Setlist");
        }
        /// <summary>
        /// Maps 1-based song ids to song objects, skipping 255. Example: [3, 1, 255, 255] gives
        /// songs 3 and 1 in that order. An id of 0 or above 128 indexes outside SongList and
        /// throws.
        /// </summary>
        private ObservableCollection<Song> PopulateSetlist(List<int> idList) {
            ObservableCollection<Song> newSetList = new ObservableCollection<Song>();
            for(int i = 0; i < idList.Count; i++) {
                // 255 marks an unused slot in the id list and adds nothing.
                if(idList[i] != 255) {
                    newSetList.Add(this.SongViewModel.SongList[idList[i] - 1]);
                }
            }
            return newSetList;
        }
        /// <summary>
        /// Clamps, then saves the MIDI message library text built by BuildLibraryToSave.
        /// </summary>
        public void SaveLibrary() {
            CorrectAllData();
            FileHandler.SaveStringToFile(FileHandler.BuildLibraryToSave(this.SongViewModel, this.MidiStackViewModel, this, this.MenuViewModel));
        }
        /// <summary>
        /// Creates fresh data objects for a new session: the global menu, 128 stacks of 10 empty
        /// messages, a library with one EMPTY entry at Id 0, and 128 default songs, then fills the
        /// setlist. ResetMenu and ResetSession write the same values into existing objects, so a
        /// default changed here has to change there as well.
        /// </summary>
        private void NewSession() {
            this.MenuViewModel.GlobalMenu = new Menu {
                SendMidiClock = 1,
                ReceiveMidiClock = 1,
                SendProgramChanges = 1,
                MidiThru = 1,
                DisplayInMillis = 0,
                RecallOnce = 0,
                RecallSetlist = 0,
                DiamondMod = 0,
                GlobalTempo = 0,
                StopMidiClockThru = 0,
                DisplayNameOnly = 0,
                MetroEnabled = 0,
                MidiChannelIn = 1,
                MidiChannelOut = 1,
                MidiThreshold = 1,
                OneClickLength = 33,
                TwoClickLength = 33,
                ThreeClickLength = 33,
                FourClickLength = 33,
                OnePolarity = 0,
                TwoPolarity = 0,
                ThreePolarity = 0,
                FourPolarity = 0,
                RepeatingMidiStackReference = 0,
                RepeatingMidiClickAmount = 0,
                OffsetBpmOne = 0,
                OffsetBpmTwo = 0,
                OffsetBpmThree = 0,
                OffsetBpmFour = 0,
                MidiPulseAmount = 31,
                AudioThreshold = 1,
                LedClickAmount = 31,
                ChannelConvert1Enabled = 0,
                ChannelConvert1Type = 0,
                ChannelConvert1ChannelFrom = 1,
                ChannelConvert1ChannelTo = 5,
                ChannelConvert2Enabled = 0,
                ChannelConvert2Type = 0,
                ChannelConvert2ChannelFrom = 1,
                ChannelConvert2ChannelTo = 5,
                IncomingTapType = 0,
                IncomingTapChannel = 3,
                IncomingTapMessage = 93,
                IncomingTapValue = 128,
                IncomingSetTempoType = 0,
                IncomingSetTempoChannel = 3,
                IncomingSetTempoMessage = 94,
                IncomingSetTempoValue = 128,
                IncomingNextPresetType = 0,
                IncomingNextPresetChannel = 3,
                IncomingNextPresetMessage = 95,
                IncomingNextPresetValue = 128,
                IncomingPrevPresetType = 0,
                IncomingPrevPresetChannel = 3,
                IncomingPrevPresetMessage = 96,
                IncomingPrevPresetValue = 128,
                IncomingSetPresetType = 0,
                IncomingSetPresetChannel = 3,
                IncomingSetPresetMessage = 97,
                IncomingSetPresetValue = 128,
                IncomingGlobalTempoType = 0,
                IncomingGlobalTempoChannel = 3,
                IncomingGlobalTempoMessage = 98,
                IncomingGlobalTempoValue = 128,
                IncomingDivision1Type = 0,
                IncomingDivision1Channel = 3,
                IncomingDivision1Message = 99,
                IncomingDivision1Value = 128,
                IncomingDivision2Type = 0,
                IncomingDivision2Channel = 3,
                IncomingDivision2Message = 100,
                IncomingDivision2Value = 128,
                IncomingDivision3Type = 0,
                IncomingDivision3Channel = 3,
                IncomingDivision3Message = 101,
                IncomingDivision3Value = 128,
                IncomingDivision4Type = 0,
                IncomingDivision4Channel = 3,
                IncomingDivision4Message = 102,
                IncomingDivision4Value = 128,
                IncomingDivisionMidiType = 0,
                IncomingDivisionMidiChannel = 3,
                IncomingDivisionMidiMessage = 103,
                IncomingDivisionMidiValue = 128,
                TftRotation = 0,
                PcMonitorChannel = 0,
                RepeatingDiv = 0,
                IncomingSendStackType = 0,
                IncomingSendStackChannel = 3,
                IncomingSendStackMessage = 104,
                IncomingSendStackValue = 128,
                IncomingRepeatStackType = 0,
                IncomingRepeatStackChannel = 3,
                IncomingRepeatStackMessage = 105,
                IncomingRepeatStackValue = 128,
                IncomingMidiClockType = 0,
                IncomingMidiClockChannel = 3,
                IncomingMidiClockMessage = 106,
                IncomingMidiClockValue = 128,
                StackDelay = 60,
                IncomingResetTimersType = 0,
                IncomingResetTimersChannel = 3,
                IncomingResetTimersMessage = 106,
                IncomingResetTimersValue = 128
            };
            
            // A new list replaces any earlier one; each stack gets its own list of ten fresh
            // messages, so editing one stack does not touch another.
            this.MidiStackViewModel.MidiStackList = new ObservableCollection<MidiStack>();
            for(int i = 0; i < midiStacksAllowed; i++) {
                ObservableCollection<MidiStackMessage> tempList = new ObservableCollection<MidiStackMessage>();
                for(int j = 0; j < midiStackMessagesAllowed; j++) {
                    tempList.Add(new MidiStackMessage {
                        Type = 0,
                        Channel = 0,
                        Message = 0,
                        Value = 0,
                        Name = "EMPTY"
                    });
                }
                // Stacks get 0-based IDs and 1-based display names, so stack 0 is shown as "Stack
                // 1".
                this.MidiStackViewModel.MidiStackList.Add(new MidiStack {
                    ID = i,
                    Name = "Stack " + (i + 1),
                    MidiStackMessageList = tempList
                });
            }

            // The library starts with one placeholder at Id 0; GetDataFromFileHandler appends
            // loaded entries after it with Ids continuing from the count.
            this.MidiStackViewModel.MidiMessageLibrary = new ObservableCollection<MidiMessage>();
            this.MidiStackViewModel.MidiMessageLibrary.Add(new MidiMessage {
                Id = 0,
                Manufacturer = "EMPTY",
                Device = "EMPTY",
                Action = "EMPTY",
                Type = 0,
                Message = 0,
                Value = 0
            });

            // Song Ids are 1-based to match the ids PopulateSetlist maps, while stack references,
            // presets and stack selections default to the 0-based index i and program change to i
            // + 1.
            this.SongViewModel.SongList = new ObservableCollection<Song>();
            for(int i = 0; i < songsAllowed; i++) {
                this.SongViewModel.SongList.Add(new Song {
                    Id = i + 1,
                    FullName = "",
                    Tempo = 120,
                    Fraction = 0,
                    FontSize = 0,
                    BackgroundColour = 0,
                    ForegroundColour = 1,
                    DivisionOne = 0,
                    DivisionTwo = 0,
                    DivisionThree = 0,
                    DivisionFour = 0,
                    DivisionMidi = 0,
                    MidiStackReference = i,
                    StopMidiClock = 0,
                    StopRepeatingMessage = 0,
                    MimicFootswitch = 0,
                    ProgramChange = i + 1,
                    BankChange = 1,
                    FootTAPFunction = 1,
                    FootHOLDFunction = 1,
                    Jack1TipTAPFunction = 0,
                    Jack1TipHOLDFunction = 0,
                    Jack1RingTAPFunction = 0,
                    Jack1RingHOLDFunction = 0,
                    Jack2TipTAPFunction = 0,
                    Jack2TipHOLDFunction = 0,
                    Jack2RingTAPFunction = 0,
                    Jack2RingHOLDFunction = 0,
                    Jack3TipTAPFunction = 0,
                    Jack3TipHOLDFunction = 0,
                    Jack3RingTAPFunction = 0,
                    Jack3RingHOLDFunction = 0,
                    FootTAPPreset = i,
                    FootHOLDPreset = i,
                    Jack1TipTAPPreset = i,
                    Jack1TipHOLDPreset = i,
                    Jack1RingTAPPreset = i,
                    Jack1RingHOLDPreset = i,
                    Jack2TipTAPPreset = i,
                    Jack2TipHOLDPreset = i,
                    Jack2RingTAPPreset = i,
                    Jack2RingHOLDPreset = i,
                    Jack3TipTAPPreset = i,
                    Jack3TipHOLDPreset = i,
                    Jack3RingTAPPreset = i,
                    Jack3RingHOLDPreset = i,
                    FootTAPStack = i,
                    FootHOLDStack = i,
                    Jack1TipTAPStack = i,
                    Jack1TipHOLDStack = i,
                    Jack1RingTAPStack = i,
                    Jack1RingHOLDStack = i,
                    Jack2TipTAPStack = i,
                    Jack2TipHOLDStack = i,
                    Jack2RingTAPStack = i,
                    Jack2RingHOLDStack = i,
                    Jack3TipTAPStack = i,
                    Jack3TipHOLDStack = i,
                    Jack3RingTAPStack = i,
                    Jack3RingHOLDStack = i,
                    JackOne = 1,
                    JackOneStatic = 0,
                    JackOnePulses = 5,
                    JackTwo = 1,
                    JackTwoStatic = 0,
                    JackTwoPulses = 5,
                    JackThree = 1,
                    JackThreeStatic = 0,
                    JackThreePulses = 5,
                    JackFour = 1,
                    JackFourStatic = 0,
                    JackFourPulses = 5,
                    ExpStack = 127
                });
            }

            // Runs last because it copies SongList, which must already exist.
            ResetSetlist();
        }
        /// <summary>
        /// Resets the computer-side session after confirmation by writing defaults into the
        /// existing objects rather than replacing them, so bound views keep their references. The
        /// MIDI message library and the pedal are not changed.
        /// </summary>
        private void ResetSession() {
            MessageBoxResult result = MessageBox.Show("This computer session will be reset to factory settings.\nYour pedal will remain the same.", "About to reset", MessageBoxButton.OKCancel);
            if(result != MessageBoxResult.OK) {
                return;
            }
            ResetMenu();

            // Each of the 128 stacks has its ten messages emptied and its name set back to "Stack
            // n", 1-based.
            for(int i = 0; i < midiStacksAllowed; i++) {
                for(int j = 0; j < midiStackMessagesAllowed; j++) {
                    this.MidiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Type = 0;
                    this.MidiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Channel = 0;
                    this.MidiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Message = 0;
                    this.MidiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Value = 0;
                    this.MidiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Name = "EMPTY";
                }
                this.MidiStackViewModel.MidiStackList[i].Name = "Stack " + (i + 1);
            }

            // Values mirror the song defaults in NewSession, including the 0-based i and the i + 1
            // program change.
            for(int i = 0; i < songsAllowed; i++) {
                this.SongViewModel.SongList[i].FullName = "";
                this.SongViewModel.SongList[i].Tempo = 120;
                this.SongViewModel.SongList[i].Fraction = 0;
                this.SongViewModel.SongList[i].FontSize = 0;
                this.SongViewModel.SongList[i].BackgroundColour = 0;
                this.SongViewModel.SongList[i].ForegroundColour = 1;
                this.SongViewModel.SongList[i].DivisionOne = 0;
                this.SongViewModel.SongList[i].DivisionTwo = 0;
                this.SongViewModel.SongList[i].DivisionThree = 0;
                this.SongViewModel.SongList[i].DivisionFour = 0;
                this.SongViewModel.SongList[i].DivisionMidi = 0;
                this.SongViewModel.SongList[i].MidiStackReference = i;
                this.SongViewModel.SongList[i].StopMidiClock = 0;
                this.SongViewModel.SongList[i].StopRepeatingMessage = 0;
                this.SongViewModel.SongList[i].MimicFootswitch = 0;
                this.SongViewModel.SongList[i].ProgramChange = i + 1;
                this.SongViewModel.SongList[i].BankChange = 1;
                this.SongViewModel.SongList[i].FootTAPFunction = 1;
                this.SongViewModel.SongList[i].FootHOLDFunction = 1;
                this.SongViewModel.SongList[i].Jack1TipTAPFunction = 0;
                this.SongViewModel.SongList[i].Jack1TipHOLDFunction = 0;
                this.SongViewModel.SongList[i].Jack1RingTAPFunction = 0;
                this.SongViewModel.SongList[i].Jack1RingHOLDFunction = 0;
                this.SongViewModel.SongList[i].Jack2TipTAPFunction = 0;
                this.SongViewModel.SongList[i].Jack2TipHOLDFunction = 0;
                this.SongViewModel.SongList[i].Jack2RingTAPFunction = 0;
                this.SongViewModel.SongList[i].Jack2RingHOLDFunction = 0;
                this.SongViewModel.SongList[i].Jack3TipTAPFunction = 0;
                this.SongViewModel.SongList[i].Jack3TipHOLDFunction = 0;
                this.SongViewModel.SongList[i].Jack3RingTAPFunction = 0;
                this.SongViewModel.SongList[i].Jack3RingHOLDFunction = 0;
                this.SongViewModel.SongList[i].FootTAPPreset = i;
                this.SongViewModel.SongList[i].FootHOLDPreset = i;
                this.SongViewModel.SongList[i].Jack1TipTAPPreset = i;
                this.SongViewModel.SongList[i].Jack1TipHOLDPreset = i;
                this.SongViewModel.SongList[i].Jack1RingTAPPreset = i;
                this.SongViewModel.SongList[i].Jack1RingHOLDPreset = i;
                this.SongViewModel.SongList[i].Jack2TipTAPPreset = i;
                this.SongViewModel.SongList[i].Jack2TipHOLDPreset = i;
                this.SongViewModel.SongList[i].Jack2RingTAPPreset = i;
                this.SongViewModel.SongList[i].Jack2RingHOLDPreset = i;
                this.SongViewModel.SongList[i].Jack3TipTAPPreset = i;
                this.SongViewModel.SongList[i].Jack3TipHOLDPreset = i;
                this.SongViewModel.SongList[i].Jack3RingTAPPreset = i;
                this.SongViewModel.SongList[i].Jack3RingHOLDPreset = i;
                this.SongViewModel.SongList[i].FootTAPStack = i;
                this.SongViewModel.SongList[i].FootHOLDStack = i;
                this.SongViewModel.SongList[i].Jack1TipTAPStack = i;
                this.SongViewModel.SongList[i].Jack1TipHOLDStack = i;
                this.SongViewModel.SongList[i].Jack1RingTAPStack = i;
                this.SongViewModel.SongList[i].Jack1RingHOLDStack = i;
                this.SongViewModel.SongList[i].Jack2TipTAPStack = i;
                this.SongViewModel.SongList[i].Jack2TipHOLDStack = i;
                this.SongViewModel.SongList[i].Jack2RingTAPStack = i;
                this.SongViewModel.SongList[i].Jack2RingHOLDStack = i;
                this.SongViewModel.SongList[i].Jack3TipTAPStack = i;
                this.SongViewModel.SongList[i].Jack3TipHOLDStack = i;
                this.SongViewModel.SongList[i].Jack3RingTAPStack = i;
                this.SongViewModel.SongList[i].Jack3RingHOLDStack = i;
                this.SongViewModel.SongList[i].JackOne = 1;
                this.SongViewModel.SongList[i].JackOneStatic = 0;
                this.SongViewModel.SongList[i].JackOnePulses = 5;
                this.SongViewModel.SongList[i].JackTwo = 1;
                this.SongViewModel.SongList[i].JackTwoStatic = 0;
                this.SongViewModel.SongList[i].JackTwoPulses = 5;
                this.SongViewModel.SongList[i].JackThree = 1;
                this.SongViewModel.SongList[i].JackThreeStatic = 0;
                this.SongViewModel.SongList[i].JackThreePulses = 5;
                this.SongViewModel.SongList[i].JackFour = 1;
                this.SongViewModel.SongList[i].JackFourStatic = 0;
                this.SongViewModel.SongList[i].JackFourPulses = 5;
                this.SongViewModel.SongList[i].ExpStack = 127;
            }

            // Rebuilds the setlist from the reset songs, which also drops any custom order.
            ResetSetlist();
        }
        /// <summary>
        /// Writes the NewSession global defaults into the existing menu object; called by
        /// ResetSession and bound to its own command.
        /// </summary>
        private void ResetMenu() {
            this.MenuViewModel.GlobalMenu.SendMidiClock = 1;
            this.MenuViewModel.GlobalMenu.ReceiveMidiClock = 1;
            this.MenuViewModel.GlobalMenu.SendProgramChanges = 1;
            this.MenuViewModel.GlobalMenu.MidiThru = 1;
            this.MenuViewModel.GlobalMenu.DisplayInMillis = 0;
            this.MenuViewModel.GlobalMenu.RecallOnce = 0;
            this.MenuViewModel.GlobalMenu.RecallSetlist = 0;
            this.MenuViewModel.GlobalMenu.DiamondMod = 0;
            this.MenuViewModel.GlobalMenu.GlobalTempo = 0;
            this.MenuViewModel.GlobalMenu.StopMidiClockThru = 0;
            this.MenuViewModel.GlobalMenu.DisplayNameOnly = 0;
            this.MenuViewModel.GlobalMenu.MetroEnabled = 0;
            this.MenuViewModel.GlobalMenu.MidiChannelIn = 1;
            this.MenuViewModel.GlobalMenu.MidiChannelOut = 1;
            this.MenuViewModel.GlobalMenu.MidiThreshold = 1;
            this.MenuViewModel.GlobalMenu.OneClickLength = 33;
            this.MenuViewModel.GlobalMenu.TwoClickLength = 33;
            this.MenuViewModel.GlobalMenu.ThreeClickLength = 33;
            this.MenuViewModel.GlobalMenu.FourClickLength = 33;
            this.MenuViewModel.GlobalMenu.OnePolarity = 0;
            this.MenuViewModel.GlobalMenu.TwoPolarity = 0;
            this.MenuViewModel.GlobalMenu.ThreePolarity = 0;
            this.MenuViewModel.GlobalMenu.FourPolarity = 0;
            this.MenuViewModel.GlobalMenu.RepeatingMidiStackReference = 0;
            this.MenuViewModel.GlobalMenu.RepeatingMidiClickAmount = 0;
            this.MenuViewModel.GlobalMenu.OffsetBpmOne = 0;
            this.MenuViewModel.GlobalMenu.OffsetBpmTwo = 0;
            this.MenuViewModel.GlobalMenu.OffsetBpmThree = 0;
            this.MenuViewModel.GlobalMenu.OffsetBpmFour = 0;
            this.MenuViewModel.GlobalMenu.MidiPulseAmount = 31;
            this.MenuViewModel.GlobalMenu.AudioThreshold = 1;
            this.MenuViewModel.GlobalMenu.LedClickAmount = 31;
            this.MenuViewModel.GlobalMenu.ChannelConvert1Enabled = 0;
            this.MenuViewModel.GlobalMenu.ChannelConvert1Type = 0;
            this.MenuViewModel.GlobalMenu.ChannelConvert1ChannelFrom = 1;
            this.MenuViewModel.GlobalMenu.ChannelConvert1ChannelTo = 5;
            this.MenuViewModel.GlobalMenu.ChannelConvert2Enabled = 0;
            this.MenuViewModel.GlobalMenu.ChannelConvert2Type = 0;
            this.MenuViewModel.GlobalMenu.ChannelConvert2ChannelFrom = 1;
            this.MenuViewModel.GlobalMenu.ChannelConvert2ChannelTo = 5;
            this.MenuViewModel.GlobalMenu.IncomingTapType = 0;
            this.MenuViewModel.GlobalMenu.IncomingTapChannel = 3;
            this.MenuViewModel.GlobalMenu.IncomingTapMessage = 93;
            this.MenuViewModel.GlobalMenu.IncomingTapValue = 128;
            this.MenuViewModel.GlobalMenu.IncomingSetTempoType = 0;
            this.MenuViewModel.GlobalMenu.IncomingSetTempoChannel = 3;
            this.MenuViewModel.GlobalMenu.IncomingSetTempoMessage = 94;
            this.MenuViewModel.GlobalMenu.IncomingSetTempoValue = 128;
            this.MenuViewModel.GlobalMenu.IncomingNextPresetType = 0;
            this.MenuViewModel.GlobalMenu.IncomingNextPresetChannel = 3;
            this.MenuViewModel.GlobalMenu.IncomingNextPresetMessage = 95;
            this.MenuViewModel.GlobalMenu.IncomingNextPresetValue = 128;
            this.MenuViewModel.GlobalMenu.IncomingPrevPresetType = 0;
            this.MenuViewModel.GlobalMenu.IncomingPrevPresetChannel = 3;
            this.MenuViewModel.GlobalMenu.IncomingPrevPresetMessage = 96;
            this.MenuViewModel.GlobalMenu.IncomingPrevPresetValue = 128;
            this.MenuViewModel.GlobalMenu.IncomingSetPresetType = 0;
            this.MenuViewModel.GlobalMenu.IncomingSetPresetChannel = 3;
            this.MenuViewModel.GlobalMenu.IncomingSetPresetMessage = 97;
            this.MenuViewModel.GlobalMenu.IncomingSetPresetValue = 128;
            this.MenuViewModel.GlobalMenu.IncomingGlobalTempoType = 0;
            this.MenuViewModel.GlobalMenu.IncomingGlobalTempoChannel = 3;
            this.MenuViewModel.GlobalMenu.IncomingGlobalTempoMessage = 98;
            this.MenuViewModel.GlobalMenu.IncomingGlobalTempoValue = 128;
            this.MenuViewModel.GlobalMenu.IncomingDivision1Type = 0;
            this.MenuViewModel.GlobalMenu.IncomingDivision1Channel = 3;
            this.MenuViewModel.GlobalMenu.IncomingDivision1Message = 99;
            this.MenuViewModel.GlobalMenu.IncomingDivision1Value = 128;
            this.MenuViewModel.GlobalMenu.IncomingDivision2Type = 0;
            this.MenuViewModel.GlobalMenu.IncomingDivision2Channel = 3;
            this.MenuViewModel.GlobalMenu.IncomingDivision2Message = 100;
            this.MenuViewModel.GlobalMenu.IncomingDivision2Value = 128;
            this.MenuViewModel.GlobalMenu.IncomingDivision3Type = 0;
            this.MenuViewModel.GlobalMenu.IncomingDivision3Channel = 3;
            this.MenuViewModel.GlobalMenu.IncomingDivision3Message = 101;
            this.MenuViewModel.GlobalMenu.IncomingDivision3Value = 128;
            this.MenuViewModel.GlobalMenu.IncomingDivision4Type = 0;
            this.MenuViewModel.GlobalMenu.IncomingDivision4Channel = 3;
            this.MenuViewModel.GlobalMenu.IncomingDivision4Message = 102;
            this.MenuViewModel.GlobalMenu.IncomingDivision4Value = 128;
            this.MenuViewModel.GlobalMenu.IncomingDivisionMidiType = 0;
            this.MenuViewModel.GlobalMenu.IncomingDivisionMidiChannel = 3;
            this.MenuViewModel.GlobalMenu.IncomingDivisionMidiMessage = 103;
            this.MenuViewModel.GlobalMenu.IncomingDivisionMidiValue = 128;
            this.MenuViewModel.GlobalMenu.TftRotation = 0;
            this.MenuViewModel.GlobalMenu.PcMonitorChannel = 0;
            this.MenuViewModel.GlobalMenu.RepeatingDiv = 0;
            this.MenuViewModel.GlobalMenu.IncomingSendStackType = 0;
            this.MenuViewModel.GlobalMenu.IncomingSendStackChannel = 3;
            this.MenuViewModel.GlobalMenu.IncomingSendStackMessage = 104;
            this.MenuViewModel.GlobalMenu.IncomingSendStackValue = 128;
            this.MenuViewModel.GlobalMenu.IncomingRepeatStackType = 0;
            this.MenuViewModel.GlobalMenu.IncomingRepeatStackChannel = 3;
            this.MenuViewModel.GlobalMenu.IncomingRepeatStackMessage = 105;
            this.MenuViewModel.GlobalMenu.IncomingRepeatStackValue = 128;
            this.MenuViewModel.GlobalMenu.IncomingMidiClockType = 0;
            this.MenuViewModel.GlobalMenu.IncomingMidiClockChannel = 3;
            this.MenuViewModel.GlobalMenu.IncomingMidiClockMessage = 106;
            this.MenuViewModel.GlobalMenu.IncomingMidiClockValue = 128;
            this.MenuViewModel.GlobalMenu.StackDelay = 60;
            this.MenuViewModel.GlobalMenu.IncomingResetTimersType = 0;
            this.MenuViewModel.GlobalMenu.IncomingResetTimersChannel = 3;
            this.MenuViewModel.GlobalMenu.IncomingResetTimersMessage = 106;
            this.MenuViewModel.GlobalMenu.IncomingResetTimersValue = 128;
        }
        /// <summary>
        /// Copies data parsed by FileHandler.OpenFile into the view models. Each GETFILE flag gates
        /// one section, so sections absent from the file leave current values alone. MIDI bytes
        /// stored as combined values are split with ConvertMidiType and ConvertMidiChannel, as the
        /// serial path does.
        /// </summary>
        private void GetDataFromFileHandler() {
            // The setlist is rebuilt from stored 1-based ids, with 255 entries skipped.
            if(FileHandler.setlistGETFILE) {
                Setlist = PopulateSetlist(FileHandler.Setlist);
            }
            // Global fields copy one to one, except converter and incoming trigger bytes, which
            // are split into type and channel.
            if(FileHandler.globalGETFILE) {
                this.MenuViewModel.GlobalMenu.SendMidiClock = FileHandler.SendMidiClock;
                this.MenuViewModel.GlobalMenu.ReceiveMidiClock = FileHandler.ReceiveMidiClock;
                this.MenuViewModel.GlobalMenu.SendProgramChanges = FileHandler.SendProgramChanges;
                this.MenuViewModel.GlobalMenu.MidiThru = FileHandler.MidiThru;
                this.MenuViewModel.GlobalMenu.DisplayInMillis = FileHandler.DisplayInMillis;
                this.MenuViewModel.GlobalMenu.RecallOnce = FileHandler.RecallOnce;
                this.MenuViewModel.GlobalMenu.RecallSetlist = FileHandler.RecallSetlist;
                this.MenuViewModel.GlobalMenu.DiamondMod = FileHandler.DiamondMod;
                this.MenuViewModel.GlobalMenu.GlobalTempo = FileHandler.GlobalTempo;
                this.MenuViewModel.GlobalMenu.StopMidiClockThru = FileHandler.StopMidiClockThru;
                this.MenuViewModel.GlobalMenu.DisplayNameOnly = FileHandler.DisplayNameOnly;
                this.MenuViewModel.GlobalMenu.MetroEnabled = FileHandler.MetroEnabled;
                this.MenuViewModel.GlobalMenu.MidiChannelIn = FileHandler.MidiChannelIn;
                this.MenuViewModel.GlobalMenu.MidiChannelOut = FileHandler.MidiChannelOut;
                this.MenuViewModel.GlobalMenu.MidiThreshold = FileHandler.MidiThreshold;
                this.MenuViewModel.GlobalMenu.OneClickLength = FileHandler.OneClickLength;
                this.MenuViewModel.GlobalMenu.TwoClickLength = FileHandler.TwoClickLength;
                this.MenuViewModel.GlobalMenu.ThreeClickLength = FileHandler.ThreeClickLength;
                this.MenuViewModel.GlobalMenu.FourClickLength = FileHandler.FourClickLength;
                this.MenuViewModel.GlobalMenu.OnePolarity = FileHandler.OnePolarity;
                this.MenuViewModel.GlobalMenu.TwoPolarity = FileHandler.TwoPolarity;
                this.MenuViewModel.GlobalMenu.ThreePolarity = FileHandler.ThreePolarity;
                this.MenuViewModel.GlobalMenu.FourPolarity = FileHandler.FourPolarity;
                this.MenuViewModel.GlobalMenu.RepeatingMidiStackReference = FileHandler.RepeatingMidiStackReference;
                this.MenuViewModel.GlobalMenu.RepeatingMidiClickAmount = FileHandler.RepeatingMidiClickAmount;
                this.MenuViewModel.GlobalMenu.OffsetBpmOne = FileHandler.OffsetBpmOne;
                this.MenuViewModel.GlobalMenu.OffsetBpmTwo = FileHandler.OffsetBpmTwo;
                this.MenuViewModel.GlobalMenu.OffsetBpmThree = FileHandler.OffsetBpmThree;
                this.MenuViewModel.GlobalMenu.OffsetBpmFour = FileHandler.OffsetBpmFour;
                this.MenuViewModel.GlobalMenu.MidiPulseAmount = FileHandler.MidiPulseAmount;
                this.MenuViewModel.GlobalMenu.AudioThreshold = FileHandler.AudioThreshold;
                this.MenuViewModel.GlobalMenu.LedClickAmount = FileHandler.LedClickAmount;
                this.MenuViewModel.GlobalMenu.ChannelConvert1Enabled = FileHandler.ChannelConvert1Enabled;
                // For each converter, the type comes from the from byte and both from and to are
                // reduced to channels.
                this.MenuViewModel.GlobalMenu.ChannelConvert1Type = ConvertMidiType(FileHandler.ChannelConvert1ChannelFrom);
                this.MenuViewModel.GlobalMenu.ChannelConvert1ChannelFrom = ConvertMidiChannel(FileHandler.ChannelConvert1ChannelFrom);
                this.MenuViewModel.GlobalMenu.ChannelConvert1ChannelTo = ConvertMidiChannel(FileHandler.ChannelConvert1ChannelTo);
                this.MenuViewModel.GlobalMenu.ChannelConvert2Enabled = FileHandler.ChannelConvert2Enabled;
                this.MenuViewModel.GlobalMenu.ChannelConvert2Type = ConvertMidiType(FileHandler.ChannelConvert2ChannelFrom);
                this.MenuViewModel.GlobalMenu.ChannelConvert2ChannelFrom = ConvertMidiChannel(FileHandler.ChannelConvert2ChannelFrom);
                this.MenuViewModel.GlobalMenu.ChannelConvert2ChannelTo = ConvertMidiChannel(FileHandler.ChannelConvert2ChannelTo);
                // Each incoming trigger keeps one stored byte, split into type and channel;
                // message and value copy straight across.
                this.MenuViewModel.GlobalMenu.IncomingTapType = ConvertMidiType(FileHandler.IncomingTapChannel);
                this.MenuViewModel.GlobalMenu.IncomingTapChannel = ConvertMidiChannel(FileHandler.IncomingTapChannel);
                this.MenuViewModel.GlobalMenu.IncomingTapMessage = FileHandler.IncomingTapMessage;
                this.MenuViewModel.GlobalMenu.IncomingTapValue = FileHandler.IncomingTapValue;
                this.MenuViewModel.GlobalMenu.IncomingSetTempoType = ConvertMidiType(FileHandler.IncomingSetTempoChannel);
                this.MenuViewModel.GlobalMenu.IncomingSetTempoChannel = ConvertMidiChannel(FileHandler.IncomingSetTempoChannel);
                this.MenuViewModel.GlobalMenu.IncomingSetTempoMessage = FileHandler.IncomingSetTempoMessage;
                this.MenuViewModel.GlobalMenu.IncomingSetTempoValue = FileHandler.IncomingSetTempoValue;
                this.MenuViewModel.GlobalMenu.IncomingNextPresetType = ConvertMidiType(FileHandler.IncomingNextPresetChannel);
                this.MenuViewModel.GlobalMenu.IncomingNextPresetChannel = ConvertMidiChannel(FileHandler.IncomingNextPresetChannel);
                this.MenuViewModel.GlobalMenu.IncomingNextPresetMessage = FileHandler.IncomingNextPresetMessage;
                this.MenuViewModel.GlobalMenu.IncomingNextPresetValue = FileHandler.IncomingNextPresetValue;
                this.MenuViewModel.GlobalMenu.IncomingPrevPresetType = ConvertMidiType(FileHandler.IncomingPrevPresetChannel);
                this.MenuViewModel.GlobalMenu.IncomingPrevPresetChannel = ConvertMidiChannel(FileHandler.IncomingPrevPresetChannel);
                this.MenuViewModel.GlobalMenu.IncomingPrevPresetMessage = FileHandler.IncomingPrevPresetMessage;
                this.MenuViewModel.GlobalMenu.IncomingPrevPresetValue = FileHandler.IncomingPrevPresetValue;
                this.MenuViewModel.GlobalMenu.IncomingSetPresetType = ConvertMidiType(FileHandler.IncomingSetPresetChannel);
                this.MenuViewModel.GlobalMenu.IncomingSetPresetChannel = ConvertMidiChannel(FileHandler.IncomingSetPresetChannel);
                this.MenuViewModel.GlobalMenu.IncomingSetPresetMessage = FileHandler.IncomingSetPresetMessage;
                this.MenuViewModel.GlobalMenu.IncomingSetPresetValue = FileHandler.IncomingSetPresetValue;
                this.MenuViewModel.GlobalMenu.IncomingGlobalTempoType = ConvertMidiType(FileHandler.IncomingGlobalTempoChannel);
                this.MenuViewModel.GlobalMenu.IncomingGlobalTempoChannel = ConvertMidiChannel(FileHandler.IncomingGlobalTempoChannel);
                this.MenuViewModel.GlobalMenu.IncomingGlobalTempoMessage = FileHandler.IncomingGlobalTempoMessage;
                this.MenuViewModel.GlobalMenu.IncomingGlobalTempoValue = FileHandler.IncomingGlobalTempoValue;
                this.MenuViewModel.GlobalMenu.IncomingDivision1Type = ConvertMidiType(FileHandler.IncomingDivision1Channel);
                this.MenuViewModel.GlobalMenu.IncomingDivision1Channel = ConvertMidiChannel(FileHandler.IncomingDivision1Channel);
                this.MenuViewModel.GlobalMenu.IncomingDivision1Message = FileHandler.IncomingDivision1Message;
                this.MenuViewModel.GlobalMenu.IncomingDivision1Value = FileHandler.IncomingDivision1Value;
                this.MenuViewModel.GlobalMenu.IncomingDivision2Type = ConvertMidiType(FileHandler.IncomingDivision2Channel);
                this.MenuViewModel.GlobalMenu.IncomingDivision2Channel = ConvertMidiChannel(FileHandler.IncomingDivision2Channel);
                this.MenuViewModel.GlobalMenu.IncomingDivision2Message = FileHandler.IncomingDivision2Message;
                this.MenuViewModel.GlobalMenu.IncomingDivision2Value = FileHandler.IncomingDivision2Value;
                this.MenuViewModel.GlobalMenu.IncomingDivision3Type = ConvertMidiType(FileHandler.IncomingDivision3Channel);
                this.MenuViewModel.GlobalMenu.IncomingDivision3Channel = ConvertMidiChannel(FileHandler.IncomingDivision3Channel);
                this.MenuViewModel.GlobalMenu.IncomingDivision3Message = FileHandler.IncomingDivision3Message;
                this.MenuViewModel.GlobalMenu.IncomingDivision3Value = FileHandler.IncomingDivision3Value;
                this.MenuViewModel.GlobalMenu.IncomingDivision4Type = ConvertMidiType(FileHandler.IncomingDivision4Channel);
                this.MenuViewModel.GlobalMenu.IncomingDivision4Channel = ConvertMidiChannel(FileHandler.IncomingDivision4Channel);
                this.MenuViewModel.GlobalMenu.IncomingDivision4Message = FileHandler.IncomingDivision4Message;
                this.MenuViewModel.GlobalMenu.IncomingDivision4Value = FileHandler.IncomingDivision4Value;
                this.MenuViewModel.GlobalMenu.IncomingDivisionMidiType = ConvertMidiType(FileHandler.IncomingDivisionMidiChannel);
                this.MenuViewModel.GlobalMenu.IncomingDivisionMidiChannel = ConvertMidiChannel(FileHandler.IncomingDivisionMidiChannel);
                this.MenuViewModel.GlobalMenu.IncomingDivisionMidiMessage = FileHandler.IncomingDivisionMidiMessage;
                this.MenuViewModel.GlobalMenu.IncomingDivisionMidiValue = FileHandler.IncomingDivisionMidiValue;
                this.MenuViewModel.GlobalMenu.TftRotation = FileHandler.TftRotation;
                this.MenuViewModel.GlobalMenu.PcMonitorChannel = FileHandler.PcMonitorChannel;
                this.MenuViewModel.GlobalMenu.RepeatingDiv = FileHandler.RepeatingDiv;
                this.MenuViewModel.GlobalMenu.IncomingSendStackType = ConvertMidiType(FileHandler.IncomingSendStackChannel);
                this.MenuViewModel.GlobalMenu.IncomingSendStackChannel = ConvertMidiChannel(FileHandler.IncomingSendStackChannel);
                this.MenuViewModel.GlobalMenu.IncomingSendStackMessage = FileHandler.IncomingSendStackMessage;
                this.MenuViewModel.GlobalMenu.IncomingSendStackValue = FileHandler.IncomingSendStackValue;
                this.MenuViewModel.GlobalMenu.IncomingRepeatStackType = ConvertMidiType(FileHandler.IncomingRepeatStackChannel);
                this.MenuViewModel.GlobalMenu.IncomingRepeatStackChannel = ConvertMidiChannel(FileHandler.IncomingRepeatStackChannel);
                this.MenuViewModel.GlobalMenu.IncomingRepeatStackMessage = FileHandler.IncomingRepeatStackMessage;
                this.MenuViewModel.GlobalMenu.IncomingRepeatStackValue = FileHandler.IncomingRepeatStackValue;
                this.MenuViewModel.GlobalMenu.IncomingMidiClockType = ConvertMidiType(FileHandler.IncomingMidiClockChannel);
                this.MenuViewModel.GlobalMenu.IncomingMidiClockChannel = ConvertMidiChannel(FileHandler.IncomingMidiClockChannel);
                this.MenuViewModel.GlobalMenu.IncomingMidiClockMessage = FileHandler.IncomingMidiClockMessage;
                this.MenuViewModel.GlobalMenu.IncomingMidiClockValue = FileHandler.IncomingMidiClockValue;
                this.MenuViewModel.GlobalMenu.StackDelay = FileHandler.StackDelay;
                this.MenuViewModel.GlobalMenu.IncomingResetTimersType = ConvertMidiType(FileHandler.IncomingResetTimersChannel);
                this.MenuViewModel.GlobalMenu.IncomingResetTimersChannel = ConvertMidiChannel(FileHandler.IncomingResetTimersChannel);
                this.MenuViewModel.GlobalMenu.IncomingResetTimersMessage = FileHandler.IncomingResetTimersMessage;
                this.MenuViewModel.GlobalMenu.IncomingResetTimersValue = FileHandler.IncomingResetTimersValue;
            }

            // Song sections are checked per song, and each active array is read at index i for all
            // 128 songs, so it needs at least that many entries.
            for(int i = 0; i < songsAllowed; i++) {
                if(FileHandler.nameGETFILE) {
                    this.SongViewModel.SongList[i].FullName = FileHandler.SongNames[i];
                }
                if(FileHandler.tempoGETFILE) {
                    this.SongViewModel.SongList[i].Tempo = FileHandler.SongTempos[i];
                }
                if(FileHandler.fractionGETFILE) {
                    this.SongViewModel.SongList[i].Fraction = FileHandler.Fractions[i];
                }
                if(FileHandler.fontSizeGETFILE) {
                    this.SongViewModel.SongList[i].FontSize = FileHandler.FontSizes[i];
                }
                if(FileHandler.backgroundColourGETFILE) {
                    this.SongViewModel.SongList[i].BackgroundColour = FileHandler.BackgroundColours[i];
                }
                if(FileHandler.foregroundColourGETFILE) {
                    this.SongViewModel.SongList[i].ForegroundColour = FileHandler.ForegroundColours[i];
                }
                if(FileHandler.divisionOneGETFILE) {
                    this.SongViewModel.SongList[i].DivisionOne = FileHandler.DivisionOnes[i];
                }
                if(FileHandler.divisionTwoGETFILE) {
                    this.SongViewModel.SongList[i].DivisionTwo = FileHandler.DivisionTwos[i];
                }
                if(FileHandler.divisionThreeGETFILE) {
                    this.SongViewModel.SongList[i].DivisionThree = FileHandler.DivisionThrees[i];
                }
                if(FileHandler.divisionFourGETFILE) {
                    this.SongViewModel.SongList[i].DivisionFour = FileHandler.DivisionFours[i];
                }
                if(FileHandler.divisionMidiGETFILE) {
                    this.SongViewModel.SongList[i].DivisionMidi = FileHandler.DivisionMidis[i];
                }
                // Same jack decoding as DataReceivedHandler: 0 off, 32 static, 1 to 31 pulsed with
                // pulses n - 1, 33 mode 2, 34 mode 3; other values keep mode 0, static 0, pulses
                // 5.
                if(FileHandler.numPulsesOneGETFILE) {
                    int numPulses = FileHandler.NumPulsesOnes[i];

                    this.SongViewModel.SongList[i].JackOne = 0;
                    this.SongViewModel.SongList[i].JackOneStatic = 0;
                    this.SongViewModel.SongList[i].JackOnePulses = 5;
                    if(numPulses == 0) {
                        this.SongViewModel.SongList[i].JackOne = 0;
                        this.SongViewModel.SongList[i].JackOneStatic = 0;
                    }
                    else if(numPulses == 32) {
                        this.SongViewModel.SongList[i].JackOne = 0;
                        this.SongViewModel.SongList[i].JackOneStatic = 1;
                    }
                    else if(numPulses >= 1 && numPulses <= 31) {
                        this.SongViewModel.SongList[i].JackOnePulses = numPulses - 1;
                        this.SongViewModel.SongList[i].JackOne = 1;
                    }
                    else if(numPulses == 33) {
                        this.SongViewModel.SongList[i].JackOne = 2;
                    }
                    else if(numPulses == 34) {
                        this.SongViewModel.SongList[i].JackOne = 3;
                    }
                }
                // As in the serial path, jack two takes mode 3 from 36.
                if(FileHandler.numPulsesTwoGETFILE) {
                    int numPulses = FileHandler.NumPulsesTwos[i];

                    this.SongViewModel.SongList[i].JackTwo = 0;
                    this.SongViewModel.SongList[i].JackTwoStatic = 0;
                    this.SongViewModel.SongList[i].JackTwoPulses = 5;
                    if(numPulses == 0) {
                        this.SongViewModel.SongList[i].JackTwo = 0;
                        this.SongViewModel.SongList[i].JackTwoStatic = 0;
                    }
                    else if(numPulses == 32) {
                        this.SongViewModel.SongList[i].JackTwo = 0;
                        this.SongViewModel.SongList[i].JackTwoStatic = 1;
                    }
                    else if(numPulses >= 1 && numPulses <= 31) {
                        this.SongViewModel.SongList[i].JackTwoPulses = numPulses - 1;
                        this.SongViewModel.SongList[i].JackTwo = 1;
                    }
                    else if(numPulses == 33) {
                        this.SongViewModel.SongList[i].JackTwo = 2;
                    }
                    else if(numPulses == 36) {
                        this.SongViewModel.SongList[i].JackTwo = 3;
                    }
                }
                // Jack three takes mode 3 from 35.
                if(FileHandler.numPulsesThreeGETFILE) {
                    int numPulses = FileHandler.NumPulsesThrees[i];

                    this.SongViewModel.SongList[i].JackThree = 0;
                    this.SongViewModel.SongList[i].JackThreeStatic = 0;
                    this.SongViewModel.SongList[i].JackThreePulses = 5;
                    if(numPulses == 0) {
                        this.SongViewModel.SongList[i].JackThree = 0;
                        this.SongViewModel.SongList[i].JackThreeStatic = 0;
                    }
                    else if(numPulses == 32) {
                        this.SongViewModel.SongList[i].JackThree = 0;
                        this.SongViewModel.SongList[i].JackThreeStatic = 1;
                    }
                    else if(numPulses >= 1 && numPulses <= 31) {
                        this.SongViewModel.SongList[i].JackThreePulses = numPulses - 1;
                        this.SongViewModel.SongList[i].JackThree = 1;
                    }
                    else if(numPulses == 33) {
                        this.SongViewModel.SongList[i].JackThree = 2;
                    }
                    else if(numPulses == 35) {
                        this.SongViewModel.SongList[i].JackThree = 3;
                    }
                }
                // Jack four maps 36 to mode 2 and has no mode 3 case.
                if(FileHandler.numPulsesFourGETFILE) {
                    int numPulses = FileHandler.NumPulsesFours[i];

                    this.SongViewModel.SongList[i].JackFour = 0;
                    this.SongViewModel.SongList[i].JackFourStatic = 0;
                    this.SongViewModel.SongList[i].JackFourPulses = 5;
                    if(numPulses == 0) {
                        this.SongViewModel.SongList[i].JackFour = 0;
                        this.SongViewModel.SongList[i].JackFourStatic = 0;
                    }
                    else if(numPulses == 32) {
                        this.SongViewModel.SongList[i].JackFour = 0;
                        this.SongViewModel.SongList[i].JackFourStatic = 1;
                    }
                    else if(numPulses >= 1 && numPulses <= 31) {
                        this.SongViewModel.SongList[i].JackFourPulses = numPulses - 1;
                        this.SongViewModel.SongList[i].JackFour = 1;
                    }
                    else if(numPulses == 36) {
                        this.SongViewModel.SongList[i].JackFour = 2;
                    }
                }
                if(FileHandler.midiStackReferenceGETFILE) {
                    this.SongViewModel.SongList[i].MidiStackReference = FileHandler.MidiStackReferences[i];
                }
                // One flag gates five fields here, including program and bank changes, which the
                // serial path receives as separate sections.
                if(FileHandler.presetOptionsGETFILE) {
                    this.SongViewModel.SongList[i].StopMidiClock = FileHandler.StopMidiClocks[i];
                    this.SongViewModel.SongList[i].StopRepeatingMessage = FileHandler.StopRepeatingMessages[i];
                    this.SongViewModel.SongList[i].MimicFootswitch = FileHandler.MimicFootswitchs[i];
                    this.SongViewModel.SongList[i].ProgramChange = FileHandler.ProgramChanges[i];
                    this.SongViewModel.SongList[i].BankChange = FileHandler.BankChanges[i];
                }
                if(FileHandler.footTapFunctionGETFILE) {
                    this.SongViewModel.SongList[i].FootTAPFunction = FileHandler.FootTapFunction[i];
                }
                if(FileHandler.footHoldFunctionGETFILE) {
                    this.SongViewModel.SongList[i].FootHOLDFunction = FileHandler.FootHoldFunction[i];
                }
                if(FileHandler.jack1TipTapFunctionGETFILE) {
                    this.SongViewModel.SongList[i].Jack1TipTAPFunction = FileHandler.Jack1TipTapFunction[i];
                }
                if(FileHandler.jack1TipHoldFunctionGETFILE) {
                    this.SongViewModel.SongList[i].Jack1TipHOLDFunction = FileHandler.Jack1TipHoldFunction[i];
                }
                if(FileHandler.jack1RingTapFunctionGETFILE) {
                    this.SongViewModel.SongList[i].Jack1RingTAPFunction = FileHandler.Jack1RingTapFunction[i];
                }
                if(FileHandler.jack1RingHoldFunctionGETFILE) {
                    this.SongViewModel.SongList[i].Jack1RingHOLDFunction = FileHandler.Jack1RingHoldFunction[i];
                }
                if(FileHandler.jack2TipTapFunctionGETFILE) {
                    this.SongViewModel.SongList[i].Jack2TipTAPFunction = FileHandler.Jack2TipTapFunction[i];
                }
                if(FileHandler.jack2TipHoldFunctionGETFILE) {
                    this.SongViewModel.SongList[i].Jack2TipHOLDFunction = FileHandler.Jack2TipHoldFunction[i];
                }
                if(FileHandler.jack2RingTapFunctionGETFILE) {
                    this.SongViewModel.SongList[i].Jack2RingTAPFunction = FileHandler.Jack2RingTapFunction[i];
                }
                if(FileHandler.jack2RingHoldFunctionGETFILE) {
                    this.SongViewModel.SongList[i].Jack2RingHOLDFunction = FileHandler.Jack2RingHoldFunction[i];
                }
                if(FileHandler.jack3TipTapFunctionGETFILE) {
                    this.SongViewModel.SongList[i].Jack3TipTAPFunction = FileHandler.Jack3TipTapFunction[i];
                }
                if(FileHandler.jack3TipHoldFunctionGETFILE) {
                    this.SongViewModel.SongList[i].Jack3TipHOLDFunction = FileHandler.Jack3TipHoldFunction[i];
                }
                if(FileHandler.jack3RingTapFunctionGETFILE) {
                    this.SongViewModel.SongList[i].Jack3RingTAPFunction = FileHandler.Jack3RingTapFunction[i];
                }
                if(FileHandler.jack3RingHoldFunctionGETFILE) {
                    this.SongViewModel.SongList[i].Jack3RingHOLDFunction = FileHandler.Jack3RingHoldFunction[i];
                }
                if(FileHandler.footTapPresetGETFILE) {
                    this.SongViewModel.SongList[i].FootTAPPreset = FileHandler.FootTapPreset[i];
                }
                if(FileHandler.footHoldPresetGETFILE) {
                    this.SongViewModel.SongList[i].FootHOLDPreset = FileHandler.FootHoldPreset[i];
                }
                if(FileHandler.jack1TipTapPresetGETFILE) {
                    this.SongViewModel.SongList[i].Jack1TipTAPPreset = FileHandler.Jack1TipTapPreset[i];
                }
                if(FileHandler.jack1TipHoldPresetGETFILE) {
                    this.SongViewModel.SongList[i].Jack1TipHOLDPreset = FileHandler.Jack1TipHoldPreset[i];
                }
                if(FileHandler.jack1RingTapPresetGETFILE) {
                    this.SongViewModel.SongList[i].Jack1RingTAPPreset = FileHandler.Jack1RingTapPreset[i];
                }
                if(FileHandler.jack1RingHoldPresetGETFILE) {
                    this.SongViewModel.SongList[i].Jack1RingHOLDPreset = FileHandler.Jack1RingHoldPreset[i];
                }
                if(FileHandler.jack2TipTapPresetGETFILE) {
                    this.SongViewModel.SongList[i].Jack2TipTAPPreset = FileHandler.Jack2TipTapPreset[i];
                }
                if(FileHandler.jack2TipHoldPresetGETFILE) {
                    this.SongViewModel.SongList[i].Jack2TipHOLDPreset = FileHandler.Jack2TipHoldPreset[i];
                }
                if(FileHandler.jack2RingTapPresetGETFILE) {
                    this.SongViewModel.SongList[i].Jack2RingTAPPreset = FileHandler.Jack2RingTapPreset[i];
                }
                if(FileHandler.jack2RingHoldPresetGETFILE) {
                    this.SongViewModel.SongList[i].Jack2RingHOLDPreset = FileHandler.Jack2RingHoldPreset[i];
                }
                if(FileHandler.jack3TipTapPresetGETFILE) {
                    this.SongViewModel.SongList[i].Jack3TipTAPPreset = FileHandler.Jack3TipTapPreset[i];
                }
                if(FileHandler.jack3TipHoldPresetGETFILE) {
                    this.SongViewModel.SongList[i].Jack3TipHOLDPreset = FileHandler.Jack3TipHoldPreset[i];
                }
                if(FileHandler.jack3RingTapPresetGETFILE) {
                    this.SongViewModel.SongList[i].Jack3RingTAPPreset = FileHandler.Jack3RingTapPreset[i];
                }
                if(FileHandler.jack3RingHoldPresetGETFILE) {
                    this.SongViewModel.SongList[i].Jack3RingHOLDPreset = FileHandler.Jack3RingHoldPreset[i];
                }
                if(FileHandler.footTapStackGETFILE) {
                    this.SongViewModel.SongList[i].FootTAPStack = FileHandler.FootTapStack[i];
                }
                if(FileHandler.footHoldStackGETFILE) {
                    this.SongViewModel.SongList[i].FootHOLDStack = FileHandler.FootHoldStack[i];
                }
                if(FileHandler.jack1TipTapStackGETFILE) {
                    this.SongViewModel.SongList[i].Jack1TipTAPStack = FileHandler.Jack1TipTapStack[i];
                }
                if(FileHandler.jack1TipHoldStackGETFILE) {
                    this.SongViewModel.SongList[i].Jack1TipHOLDStack = FileHandler.Jack1TipHoldStack[i];
                }
                if(FileHandler.jack1RingTapStackGETFILE) {
                    this.SongViewModel.SongList[i].Jack1RingTAPStack = FileHandler.Jack1RingTapStack[i];
                }
                if(FileHandler.jack1RingHoldStackGETFILE) {
                    this.SongViewModel.SongList[i].Jack1RingHOLDStack = FileHandler.Jack1RingHoldStack[i];
                }
                if(FileHandler.jack2TipTapStackGETFILE) {
                    this.SongViewModel.SongList[i].Jack2TipTAPStack = FileHandler.Jack2TipTapStack[i];
                }
                if(FileHandler.jack2TipHoldStackGETFILE) {
                    this.SongViewModel.SongList[i].Jack2TipHOLDStack = FileHandler.Jack2TipHoldStack[i];
                }
                if(FileHandler.jack2RingTapStackGETFILE) {
                    this.SongViewModel.SongList[i].Jack2RingTAPStack = FileHandler.Jack2RingTapStack[i];
                }
                if(FileHandler.jack2RingHoldStackGETFILE) {
                    this.SongViewModel.SongList[i].Jack2RingHOLDStack = FileHandler.Jack2RingHoldStack[i];
                }
                if(FileHandler.jack3TipTapStackGETFILE) {
                    this.SongViewModel.SongList[i].Jack3TipTAPStack = FileHandler.Jack3TipTapStack[i];
                }
                if(FileHandler.jack3TipHoldStackGETFILE) {
                    this.SongViewModel.SongList[i].Jack3TipHOLDStack = FileHandler.Jack3TipHoldStack[i];
                }
                if(FileHandler.jack3RingTapStackGETFILE) {
                    this.SongViewModel.SongList[i].Jack3RingTAPStack = FileHandler.Jack3RingTapStack[i];
                }
                if(FileHandler.jack3RingHoldStackGETFILE) {
                    this.SongViewModel.SongList[i].Jack3RingHOLDStack = FileHandler.Jack3RingHoldStack[i];
                }
                // Stored values are one higher, as on the serial path, so 128 becomes 127.
                if(FileHandler.expStackGETFILE) {
                    this.SongViewModel.SongList[i].ExpStack = FileHandler.ExpStack[i] - 1;
                }
            }
            // Stack arrays are flat, indexed stack × 10 + message as in the serial layout; stack
            // names are one per stack.
            for(int i = 0; i < midiStacksAllowed; i++) {
                for(int j = 0; j < midiStackMessagesAllowed; j++) {
                    if(FileHandler.midiStackMessageChannelGETFILE) {
                        this.MidiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Type = ConvertMidiType(FileHandler.MidiStackMessageChannels[i * midiStackMessagesAllowed + j]);
                    }
                    if(FileHandler.midiStackMessageChannelGETFILE) {
                        this.MidiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Channel = ConvertMidiChannel(FileHandler.MidiStackMessageChannels[i * midiStackMessagesAllowed + j]);
                    }
                    if(FileHandler.midiStackMessageMessageGETFILE) {
                        this.MidiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Message = FileHandler.MidiStackMessageMessages[i * midiStackMessagesAllowed + j];
                    }
                    if(FileHandler.midiStackMessageValueGETFILE) {
                        this.MidiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Value = FileHandler.MidiStackMessageValues[i * midiStackMessagesAllowed + j];
                    }
                    if(FileHandler.midiStackMessageNameGETFILE) {
                        this.MidiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Name = FileHandler.MidiStackMessageNames[i * midiStackMessagesAllowed + j];
                    }
                }
                if(FileHandler.midiStackNameGETFILE) {
                    this.MidiStackViewModel.MidiStackList[i].Name = FileHandler.MidiStackNames[i];
                }
            }
            // The library is read only when all six library flags are set. Entries are appended
            // after the existing ones with Id equal to the count at that moment, so opening a
            // second library file adds to the list rather than replacing it.
            if(FileHandler.libraryManufacturerGETFILE && FileHandler.libraryDeviceGETFILE && FileHandler.libraryActionGETFILE && FileHandler.libraryTypeGETFILE && FileHandler.libraryMessageGETFILE && FileHandler.libraryValueGETFILE) {
                for(int i = 0; i < FileHandler.LibraryManufacturers.Count; i++) {
                    this.MidiStackViewModel.MidiMessageLibrary.Add(new MidiMessage {
                        Id = this.MidiStackViewModel.MidiMessageLibrary.Count,
                        Manufacturer = FileHandler.LibraryManufacturers[i],
                        Device = FileHandler.LibraryDevices[i],
                        Action = FileHandler.LibraryActions[i],
                        Type = FileHandler.LibraryTypes[i],
                        Message = FileHandler.LibraryMessages[i],
                        Value = FileHandler.LibraryValues[i]
                    });
                }
            }
        }
        /// <summary>
        /// Normalises data in place before any page switch, save or send. Song names are limited to
        /// five lines and to properName's length, tempos to SongViewModel's bounds, program and
        /// bank changes to 1 to 128, and library and stack bytes and channels to
        /// MidiStackViewModel's bounds.
        /// </summary>
        private void CorrectAllData() {
            for(int i = 0; i < this.SongViewModel.SongList.Count; i++) {
                char newLineChar = FileHandler.newLineCharForName;
                // Line breaks are swapped for FileHandler's marker so each counts as one character
                // against the length limit. A null FullName throws here; NewSession and
                // ResetSession store empty strings.
                string tempFullName = this.SongViewModel.SongList[i].FullName.Replace(Environment.NewLine, newLineChar.ToString());
                string[] lineCount = tempFullName.Split(newLineChar);
                // With five or more lines, only the first four breaks are kept and later pieces
                // join the fifth. Example with | as the marker: lines A, B, C, D, E, F become
                // A|B|C|D|EF, while exactly five lines come out unchanged.
                if(lineCount.Length >= 5) {
                    tempFullName = "";
                    for(int j = 0; j < lineCount.Length; j++) {
                        tempFullName += lineCount[j];
                        if(j < 4) {
                            tempFullName += newLineChar.ToString();
                        }
                    }
                }
                // The cut counts marker characters; the markers then turn back into
                // Environment.NewLine, so with a two-character newline the stored name can exceed
                // properName.Length by one per break.
                if(tempFullName.Length > FileHandler.properName.Length) {
                    tempFullName = tempFullName.Substring(0, FileHandler.properName.Length);
                }
                tempFullName = tempFullName.Replace(newLineChar.ToString(), Environment.NewLine);
                this.SongViewModel.SongList[i].FullName = tempFullName;

                // Tempo is clamped to SongViewModel's limits; a value already in range is left
                // alone.
                if(this.SongViewModel.SongList[i].Tempo > SongViewModel.tempoMax) {
                    this.SongViewModel.SongList[i].Tempo = SongViewModel.tempoMax;
                }
                else if(this.SongViewModel.SongList[i].Tempo < SongViewModel.tempoMin) {
                    this.SongViewModel.SongList[i].Tempo = SongViewModel.tempoMin;
                }

                // Program change is clamped to 1 to midiStacksAllowed, so 0 becomes 1 and 200
                // becomes 128.
                if(this.SongViewModel.SongList[i].ProgramChange > midiStacksAllowed) {
                    this.SongViewModel.SongList[i].ProgramChange = midiStacksAllowed;
                }
                else if(this.SongViewModel.SongList[i].ProgramChange < 1) {
                    this.SongViewModel.SongList[i].ProgramChange = 1;
                }

                // Bank change uses the same 1 to 128 clamp.
                if(this.SongViewModel.SongList[i].BankChange > midiStacksAllowed) {
                    this.SongViewModel.SongList[i].BankChange = midiStacksAllowed;
                }
                else if(this.SongViewModel.SongList[i].BankChange < 1) {
                    this.SongViewModel.SongList[i].BankChange = 1;
                }
            }

            // Library message and value are clamped to MidiStackViewModel's byte limits; the
            // library's Type is not checked.
            for(int i = 0; i < this.MidiStackViewModel.MidiMessageLibrary.Count; i++) {
                if(this.MidiStackViewModel.MidiMessageLibrary[i].Message > MidiStackViewModel.midiByteMax) {
                    this.MidiStackViewModel.MidiMessageLibrary[i].Message = MidiStackViewModel.midiByteMax;
                }
                else if(this.MidiStackViewModel.MidiMessageLibrary[i].Message < MidiStackViewModel.midiByteMin) {
                    this.MidiStackViewModel.MidiMessageLibrary[i].Message = MidiStackViewModel.midiByteMin;
                }

                if(this.MidiStackViewModel.MidiMessageLibrary[i].Value > MidiStackViewModel.midiByteMax) {
                    this.MidiStackViewModel.MidiMessageLibrary[i].Value = MidiStackViewModel.midiByteMax;
                }
                else if(this.MidiStackViewModel.MidiMessageLibrary[i].Value < MidiStackViewModel.midiByteMin) {
                    this.MidiStackViewModel.MidiMessageLibrary[i].Value = MidiStackViewModel.midiByteMin;
                }
            }
            // Each stack message's channel is clamped to the channel limits and its message and
            // value to the byte limits; Type is not checked here.
            for(int i = 0; i < this.MidiStackViewModel.MidiStackList.Count; i++) {
                for(int j = 0; j < this.MidiStackViewModel.MidiStackList[i].MidiStackMessageList.Count; j++) {
                    if(this.MidiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Channel > MidiStackViewModel.channelMax) {
                        this.MidiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Channel = MidiStackViewModel.channelMax;
                    }
                    else if(this.MidiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Channel < MidiStackViewModel.channelMin) {
                        this.MidiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Channel = MidiStackViewModel.channelMin;
                    }
                    if(this.MidiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Message > MidiStackViewModel.midiByteMax) {
                        this.MidiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Message = MidiStackViewModel.midiByteMax;
                    }
                    else if(this.MidiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Message < MidiStackViewModel.midiByteMin) {
                        this.MidiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Message = MidiStackViewModel.midiByteMin;
                    }

                    if(this.MidiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Value > MidiStackViewModel.midiByteMax) {
                        this.MidiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Value = MidiStackViewModel.midiByteMax;
                    }
                    else if(this.MidiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Value < MidiStackViewModel.midiByteMin) {
                        this.MidiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Value = MidiStackViewModel.midiByteMin;
                    }
                }
            }
        }
    }
}
