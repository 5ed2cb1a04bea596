/*
 * Bulk editing of a list of Song objects. Each operation is an ICommand built once in
 * SetupCommands and exposed through a read-only property for the view to bind. An operation either
 * resets one group of settings across every song, or copies a group from the selected song onto
 * all songs or onto one target slot. The song list and the selection live in static fields, so
 * every instance works on the same collection. Each copy finds its source at index SelectedSong.Id
 * - 1, which relies on a song's Id being its one-based position in SongList.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Windows;

namespace quartzappwindows
{
    /// <summary>
    /// Gets OnPropertyChanged from ViewModelBase; the three public properties at the end call it
    /// after each assignment.
    /// </summary>
    public class SongViewModel : ViewModelBase
    {
        /// <summary>
        /// Static backing field behind SelectedSong, shared by every SongViewModel. Only the
        /// instance whose setter ran raises PropertyChanged, and because the field is public, code
        /// that assigns it directly raises no notification at all.
        /// </summary>
        public static Song _selectedSong;
        /// <summary>
        /// Static backing field behind SongList, the collection every reset and copy walks. The
        /// handlers assign properties of Song objects already in the collection and never add,
        /// remove or replace items, so ObservableCollection raises no collection-changed events for
        /// their work.
        /// </summary>
        public static ObservableCollection<Song> _songList;
        /// <summary>
        /// Each command field is created once in SetupCommands and handed out unchanged by the
        /// matching ICommand property below.
        /// </summary>
        private DelegateCommand duplicateSongToAllCommand;
        private DelegateCommand duplicateSongCommand;
        private DelegateCommand resetNamesCommand;
        private DelegateCommand resetTemposCommand;
        private DelegateCommand resetColoursCommand;

        /// <summary>
        /// Reset commands overwrite one group of settings on every song with fixed or
        /// position-based values; none of them reads the selected song.
        /// </summary>
        private DelegateCommand resetDivisionsCommand;
        private DelegateCommand resetPresetOptionsCommand;
        private DelegateCommand resetProgramChangesCommand;
        private DelegateCommand resetBankChangesCommand;
        private DelegateCommand resetMidiStacksCommand;
        /// <summary>
        /// Per-jack copy commands: jacks one to three each have a Pulses, Left and Right variant,
        /// jack four has only Pulses, and CopyJacksAll covers all four jacks in one pass.
        /// </summary>
        private DelegateCommand copyJack1PulsesCommand;
        private DelegateCommand copyJack1LeftCommand;
        private DelegateCommand copyJack1RightCommand;
        private DelegateCommand copyJack2PulsesCommand;
        private DelegateCommand copyJack2LeftCommand;
        private DelegateCommand copyJack2RightCommand;
        private DelegateCommand copyJack3PulsesCommand;
        private DelegateCommand copyJack3LeftCommand;
        private DelegateCommand copyJack3RightCommand;
        private DelegateCommand copyJack4PulsesCommand;

        /// <summary>
        /// Onboard footswitch pair: one resets the foot settings from each song's position, the
        /// other copies them from the selected song.
        /// </summary>
        private DelegateCommand resetOnboardFootCommand;
        private DelegateCommand copyOnboardFootCommand;

        private DelegateCommand copyJacksAllCommand;

        /// <summary>
        /// One-based target slot for DuplicateSong; the default of 1 points at index 0, the first
        /// song.
        /// </summary>
        private int _duplicateSongLocation = 1;

        /// <summary>
        /// Tempo bounds, public and static so other classes can read them without an instance; the
        /// 120 written by ResetTempos lies inside 40..300.
        /// </summary>
        public static int tempoMin = 40;
        public static int tempoMax = 300;

        /// <summary>
        /// The command fields must be filled before the view reads the properties below, otherwise
        /// the bindings would receive null; that is why SetupCommands runs here.
        /// </summary>
        public SongViewModel()
        {
            SetupCommands();
        }

        /// <summary>
        /// The command properties have no setter and raise no change notification, so a command
        /// field reassigned after binding would not reach a binding that already read the old one.
        /// </summary>
        public ICommand DuplicateSongToAllCommand
        {
            get { return duplicateSongToAllCommand; }
        }

        public ICommand DuplicateSongCommand
        {
            get { return duplicateSongCommand; }
        }

        public ICommand ResetNamesCommand
        {
            get { return resetNamesCommand; }
        }

        public ICommand ResetTemposCommand
        {
            get { return resetTemposCommand; }
        }

        public ICommand ResetColoursCommand
        {
            get { return resetColoursCommand; }
        }

        public ICommand ResetDivisionsCommand
        {
            get { return resetDivisionsCommand; }
        }

        public ICommand ResetPresetOptionsCommand
        {
            get { return resetPresetOptionsCommand; }
        }

        public ICommand ResetProgramChangesCommand
        {
            get { return resetProgramChangesCommand; }
        }

        public ICommand ResetBankChangesCommand
        {
            get { return resetBankChangesCommand; }
        }

        public ICommand ResetMidiStacksCommand
        {
            get { return resetMidiStacksCommand; }
        }

        public ICommand CopyJack1PulsesCommand
        {
            get { return copyJack1PulsesCommand; }
        }

        public ICommand CopyJack1LeftCommand
        {
            get { return copyJack1LeftCommand; }
        }

        public ICommand CopyJack1RightCommand
        {
            get { return copyJack1RightCommand; }
        }

        public ICommand CopyJack2PulsesCommand
        {
            get { return copyJack2PulsesCommand; }
        }

        public ICommand CopyJack2LeftCommand
        {
            get { return copyJack2LeftCommand; }
        }

        public ICommand CopyJack2RightCommand
        {
            get { return copyJack2RightCommand; }
        }

        public ICommand CopyJack3PulsesCommand
        {
            get { return copyJack3PulsesCommand; }
        }

        public ICommand CopyJack3LeftCommand
        {
            get { return copyJack3LeftCommand; }
        }

        public ICommand CopyJack3RightCommand
        {
            get { return copyJack3RightCommand; }
        }

        public ICommand CopyJack4PulsesCommand
        {
            get { return copyJack4PulsesCommand; }
        }

        public ICommand ResetOnboardFootCommand
        {
            get { return resetOnboardFootCommand; }
        }

        public ICommand CopyOnboardFootCommand
        {
            get { return copyOnboardFootCommand; }
        }

        public ICommand CopyJacksAllCommand
        {
            get { return copyJacksAllCommand; }
        }

        /// <summary>
        /// Pairs each command field with the handler of the matching name. Adding a command means
        /// adding a field, a property and a line here.
        /// </summary>
        private void SetupCommands()
        {
            // The two duplicate commands copy non-jack settings; all jack settings move only
            // through the jack copy commands further down.
            duplicateSongToAllCommand = new DelegateCommand(DuplicateSongToAll);
            duplicateSongCommand = new DelegateCommand(DuplicateSong);
            resetNamesCommand = new DelegateCommand(ResetNames);
            resetTemposCommand = new DelegateCommand(ResetTempos);
            resetColoursCommand = new DelegateCommand(ResetColours);

            resetDivisionsCommand = new DelegateCommand(ResetDivisions);
            resetPresetOptionsCommand = new DelegateCommand(ResetPresetOptions);
            resetProgramChangesCommand = new DelegateCommand(ResetProgramChanges);
            resetBankChangesCommand = new DelegateCommand(ResetBankChanges);
            resetMidiStacksCommand = new DelegateCommand(ResetMidiStacks);

            // Jack copy handlers all confirm with an OK/Cancel box before copying and turn any
            // exception into a prompt to select a song.
            copyJack1PulsesCommand = new DelegateCommand(CopyJack1Pulses);
            copyJack1LeftCommand = new DelegateCommand(CopyJack1Left);
            copyJack1RightCommand = new DelegateCommand(CopyJack1Right);
            copyJack2PulsesCommand = new DelegateCommand(CopyJack2Pulses);
            copyJack2LeftCommand = new DelegateCommand(CopyJack2Left);
            copyJack2RightCommand = new DelegateCommand(CopyJack2Right);
            copyJack3PulsesCommand = new DelegateCommand(CopyJack3Pulses);
            copyJack3LeftCommand = new DelegateCommand(CopyJack3Left);
            copyJack3RightCommand = new DelegateCommand(CopyJack3Right);
            copyJack4PulsesCommand = new DelegateCommand(CopyJack4Pulses);

            // Onboard foot handlers differ from the jack handlers: the reset needs no selection,
            // and the copy guards only against a null selection.
            resetOnboardFootCommand = new DelegateCommand(ResetOnboardFoot);
            copyOnboardFootCommand = new DelegateCommand(CopyOnboardFoot);

            copyJacksAllCommand = new DelegateCommand(CopyJacksAll);
        }

        /// <summary>
        /// Sets FullName to an empty string on every song; NameWithoutBreaks is not assigned here.
        /// An empty list makes this a no-op, as for every reset.
        /// </summary>
        private void ResetNames ()
        {  
            for (int i = 0; i < SongList.Count; i++)
            {
                SongList[i].FullName = "";
            }
        }

        /// <summary>
        /// Every song gets tempo 120 regardless of its current value or position.
        /// </summary>
        private void ResetTempos()
        {
            for (int i = 0; i < SongList.Count; i++)
            {
                SongList[i].Tempo = 120;
            }

        }

        /// <summary>
        /// Writes raw colour codes only; ConvertedBackgroundColour and ConvertedForegroundColour
        /// are not assigned here.
        /// </summary>
        private void ResetColours()
        {
            for (int i = 0; i < SongList.Count; i++)
            {
                SongList[i].BackgroundColour = 0;
                SongList[i].ForegroundColour = 1;
            }

        }

        /// <summary>
        /// Zeroes the four numbered divisions and the MIDI division on every song.
        /// </summary>
        private void ResetDivisions()
        {
            for (int i = 0; i < SongList.Count; i++)
            {
                SongList[i].DivisionOne = 0;
                SongList[i].DivisionTwo = 0;
                SongList[i].DivisionThree = 0;
                SongList[i].DivisionFour = 0;
                SongList[i].DivisionMidi = 0;
            }
        }

        /// <summary>
        /// Sets all three preset options to 0 on every song.
        /// </summary>
        private void ResetPresetOptions()
        {
            for (int i = 0; i < SongList.Count; i++)
            {
                SongList[i].StopMidiClock = 0;
                SongList[i].StopRepeatingMessage = 0;
                SongList[i].MimicFootswitch = 0;
            }
        }

        /// <summary>
        /// Program changes are numbered from 1 by list position, not by Song.Id: with 128 songs,
        /// index 0 gets 1 and index 127 gets 128.
        /// </summary>
        private void ResetProgramChanges()
        {
            for (int i = 0; i < SongList.Count; i++)
            {
                SongList[i].ProgramChange = i + 1;
            }

        }

        /// <summary>
        /// Every song gets bank change 1.
        /// </summary>
        private void ResetBankChanges()
        {
            for (int i = 0; i < SongList.Count; i++)
            {
                SongList[i].BankChange = 1;
            }

        }

        /// <summary>
        /// Stack references are zero-based by position, unlike ResetProgramChanges: index 0 gets 0
        /// and index 5 gets 5.
        /// </summary>
        private void ResetMidiStacks()
        {
            for (int i = 0; i < SongList.Count; i++)
            {
                SongList[i].MidiStackReference = i;
            }

        }

        /// <summary>
        /// Sets both foot functions to 1 and points both presets and both stacks at the song's own
        /// zero-based index, so the song at index 3 gets preset 3 and stack 3.
        /// </summary>
        private void ResetOnboardFoot()
        {
            for (int i = 0; i < SongList.Count; i++)
            {
                SongList[i].FootTAPFunction = 1;
                SongList[i].FootHOLDFunction = 1;

                SongList[i].FootTAPPreset = i;
                SongList[i].FootHOLDPreset = i;

                SongList[i].FootTAPStack = i;
                SongList[i].FootHOLDStack = i;
            }

        }

        /// <summary>
        /// Copies the six onboard foot settings from the selected song to every song. Unlike the
        /// jack copies, it shows no confirmation and has no try/catch: a null selection returns
        /// early, but an Id that maps outside the list throws out of the handler.
        /// </summary>
        private void CopyOnboardFoot()
        {
            if (SelectedSong == null)
            {
                return;
            }
            for (int i = 0; i < SongList.Count; i++)
            {
                // When i reaches SelectedSong.Id - 1, the source song is also the target and is
                // copied onto itself unchanged.
                SongList[i].FootTAPFunction = SongList[SelectedSong.Id - 1].FootTAPFunction;
                SongList[i].FootHOLDFunction = SongList[SelectedSong.Id - 1].FootHOLDFunction;

                SongList[i].FootTAPPreset = SongList[SelectedSong.Id - 1].FootTAPPreset;
                SongList[i].FootHOLDPreset = SongList[SelectedSong.Id - 1].FootHOLDPreset;

                SongList[i].FootTAPStack = SongList[SelectedSong.Id - 1].FootTAPStack;
                SongList[i].FootHOLDStack = SongList[SelectedSong.Id - 1].FootHOLDStack;
            }
        }

        private void CopyJack1Pulses()
        {
            // Confirmation comes before any selection check, so with no song selected the user
            // confirms first and then sees the select-a-song message.
            MessageBoxResult result = MessageBox.Show("The Jack's status will be copied to all Songs", "Are you sure?", MessageBoxButton.OKCancel);
            // Any result other than OK cancels and leaves every song untouched.
            if (result != MessageBoxResult.OK)
            {
                return;
            }

            try
            {
                // A null SelectedSong throws NullReferenceException on the first SelectedSong.Id
                // read, which the catch below handles. An empty SongList skips the loop, so
                // nothing is read and no message appears.
                for (int i = 0; i < SongList.Count; i++)
                {
                    // Besides JackOne, the shared ExpStack value is copied here as well.
                    SongList[i].JackOne       = SongList[SelectedSong.Id - 1].JackOne;
                    SongList[i].ExpStack   = SongList[SelectedSong.Id - 1].ExpStack;
                }
            }
            catch
            {
                // Every exception, whatever its cause, shows this one message. Assignments made
                // before the throw are not rolled back.
                MessageBox.Show("Please select a Song first");
            }
        }

        private void CopyJack1Left()
        {
            // The left copy carries the jack's status, static and pulses values, plus the tip TAP
            // and HOLD function, preset and stack settings.
            MessageBoxResult result = MessageBox.Show("The Jack's left footswitch data will be copied to all Songs", "Are you sure?", MessageBoxButton.OKCancel);
            if (result != MessageBoxResult.OK)
            {
                return;
            }

            try
            {
                // With SelectedSong.Id = 5, each read comes from index 4, and the loop writes into
                // every index from 0 to Count - 1, including index 4.
                for (int i = 0; i < SongList.Count; i++)
                {
                    SongList[i].JackOne               = SongList[SelectedSong.Id - 1].JackOne;
                    SongList[i].JackOneStatic         = SongList[SelectedSong.Id - 1].JackOneStatic;
                    SongList[i].JackOnePulses         = SongList[SelectedSong.Id - 1].JackOnePulses;

                    SongList[i].Jack1TipTAPFunction  = SongList[SelectedSong.Id - 1].Jack1TipTAPFunction;
                    SongList[i].Jack1TipTAPPreset    = SongList[SelectedSong.Id - 1].Jack1TipTAPPreset;
                    SongList[i].Jack1TipTAPStack     = SongList[SelectedSong.Id - 1].Jack1TipTAPStack;

                    SongList[i].Jack1TipHOLDFunction = SongList[SelectedSong.Id - 1].Jack1TipHOLDFunction;
                    SongList[i].Jack1TipHOLDPreset   = SongList[SelectedSong.Id - 1].Jack1TipHOLDPreset;
                    SongList[i].Jack1TipHOLDStack    = SongList[SelectedSong.Id - 1].Jack1TipHOLDStack;
                }
            }
            catch
            {
                MessageBox.Show("Please select a Song first");
            }
        }

        private void CopyJack1Right()
        {
            // The right copy repeats the jack's status, static and pulses values from the left
            // copy, then uses the ring TAP and HOLD settings instead of the tip ones. Running Left
            // and then Right therefore copies both sides.
            MessageBoxResult result = MessageBox.Show("The Jack's right footswitch data will be copied to all Songs", "Are you sure?", MessageBoxButton.OKCancel);
            if (result != MessageBoxResult.OK)
            {
                return;
            }

            try
            {
                for (int i = 0; i < SongList.Count; i++)
                {
                    SongList[i].JackOne               = SongList[SelectedSong.Id - 1].JackOne;
                    SongList[i].JackOneStatic         = SongList[SelectedSong.Id - 1].JackOneStatic;
                    SongList[i].JackOnePulses         = SongList[SelectedSong.Id - 1].JackOnePulses;

                    SongList[i].Jack1RingTAPFunction  = SongList[SelectedSong.Id - 1].Jack1RingTAPFunction;
                    SongList[i].Jack1RingTAPPreset    = SongList[SelectedSong.Id - 1].Jack1RingTAPPreset;
                    SongList[i].Jack1RingTAPStack     = SongList[SelectedSong.Id - 1].Jack1RingTAPStack;

                    SongList[i].Jack1RingHOLDFunction = SongList[SelectedSong.Id - 1].Jack1RingHOLDFunction;
                    SongList[i].Jack1RingHOLDPreset   = SongList[SelectedSong.Id - 1].Jack1RingHOLDPreset;
                    SongList[i].Jack1RingHOLDStack    = SongList[SelectedSong.Id - 1].Jack1RingHOLDStack;
                }
            }
            catch
            {
                MessageBox.Show("Please select a Song first");
            }
        }

        private void CopyJack2Pulses()
        {
            // Copies only the JackTwo status; unlike the jack one variant, no stack value goes
            // with it.
            MessageBoxResult result = MessageBox.Show("The Jack's status will be copied to all Songs", "Are you sure?", MessageBoxButton.OKCancel);
            if (result != MessageBoxResult.OK)
            {
                return;
            }

            try
            {
                for (int i = 0; i < SongList.Count; i++)
                {
                    SongList[i].JackTwo       = SongList[SelectedSong.Id - 1].JackTwo;
                }
            }
            catch
            {
                MessageBox.Show("Please select a Song first");
            }
        }

        private void CopyJack2Left()
        {
            // Same pattern as CopyJack1Left, applied to jack two's status, static and pulses
            // values and its tip settings.
            MessageBoxResult result = MessageBox.Show("The Jack's left footswitch data will be copied to all Songs", "Are you sure?", MessageBoxButton.OKCancel);
            if (result != MessageBoxResult.OK)
            {
                return;
            }

            try
            {
                for (int i = 0; i < SongList.Count; i++)
                {
                    SongList[i].JackTwo               = SongList[SelectedSong.Id - 1].JackTwo;
                    SongList[i].JackTwoStatic         = SongList[SelectedSong.Id - 1].JackTwoStatic;
                    SongList[i].JackTwoPulses         = SongList[SelectedSong.Id - 1].JackTwoPulses;

                    SongList[i].Jack2TipTAPFunction  = SongList[SelectedSong.Id - 1].Jack2TipTAPFunction;
                    SongList[i].Jack2TipTAPPreset    = SongList[SelectedSong.Id - 1].Jack2TipTAPPreset;
                    SongList[i].Jack2TipTAPStack     = SongList[SelectedSong.Id - 1].Jack2TipTAPStack;

                    SongList[i].Jack2TipHOLDFunction = SongList[SelectedSong.Id - 1].Jack2TipHOLDFunction;
                    SongList[i].Jack2TipHOLDPreset   = SongList[SelectedSong.Id - 1].Jack2TipHOLDPreset;
                    SongList[i].Jack2TipHOLDStack    = SongList[SelectedSong.Id - 1].Jack2TipHOLDStack;
                }
            }
            catch
            {
                MessageBox.Show("Please select a Song first");
            }
        }

        private void CopyJack2Right()
        {
            // Same pattern as CopyJack1Right, applied to jack two's shared values and its ring
            // settings.
            MessageBoxResult result = MessageBox.Show("The Jack's right footswitch data will be copied to all Songs", "Are you sure?", MessageBoxButton.OKCancel);
            if (result != MessageBoxResult.OK)
            {
                return;
            }

            try
            {
                for (int i = 0; i < SongList.Count; i++)
                {
                    SongList[i].JackTwo               = SongList[SelectedSong.Id - 1].JackTwo;
                    SongList[i].JackTwoStatic         = SongList[SelectedSong.Id - 1].JackTwoStatic;
                    SongList[i].JackTwoPulses         = SongList[SelectedSong.Id - 1].JackTwoPulses;

                    SongList[i].Jack2RingTAPFunction  = SongList[SelectedSong.Id - 1].Jack2RingTAPFunction;
                    SongList[i].Jack2RingTAPPreset    = SongList[SelectedSong.Id - 1].Jack2RingTAPPreset;
                    SongList[i].Jack2RingTAPStack     = SongList[SelectedSong.Id - 1].Jack2RingTAPStack;

                    SongList[i].Jack2RingHOLDFunction = SongList[SelectedSong.Id - 1].Jack2RingHOLDFunction;
                    SongList[i].Jack2RingHOLDPreset   = SongList[SelectedSong.Id - 1].Jack2RingHOLDPreset;
                    SongList[i].Jack2RingHOLDStack    = SongList[SelectedSong.Id - 1].Jack2RingHOLDStack;
                }
            }
            catch
            {
                MessageBox.Show("Please select a Song first");
            }
        }

        private void CopyJack3Pulses()
        {
            // Copies only the JackThree status.
            MessageBoxResult result = MessageBox.Show("The Jack's status will be copied to all Songs", "Are you sure?", MessageBoxButton.OKCancel);
            if (result != MessageBoxResult.OK)
            {
                return;
            }

            try
            {
                for (int i = 0; i < SongList.Count; i++)
                {
                    SongList[i].JackThree       = SongList[SelectedSong.Id - 1].JackThree;
                }
            }
            catch
            {
                MessageBox.Show("Please select a Song first");
            }
        }

        private void CopyJack3Left()
        {
            // Jack three's shared values and tip TAP and HOLD settings, following the same pattern
            // as the jack one and two left copies.
            MessageBoxResult result = MessageBox.Show("The Jack's left footswitch data will be copied to all Songs", "Are you sure?", MessageBoxButton.OKCancel);
            if (result != MessageBoxResult.OK)
            {
                return;
            }

            try
            {
                for (int i = 0; i < SongList.Count; i++)
                {
                    SongList[i].JackThree               = SongList[SelectedSong.Id - 1].JackThree;
                    SongList[i].JackThreeStatic         = SongList[SelectedSong.Id - 1].JackThreeStatic;
                    SongList[i].JackThreePulses         = SongList[SelectedSong.Id - 1].JackThreePulses;

                    SongList[i].Jack3TipTAPFunction  = SongList[SelectedSong.Id - 1].Jack3TipTAPFunction;
                    SongList[i].Jack3TipTAPPreset    = SongList[SelectedSong.Id - 1].Jack3TipTAPPreset;
                    SongList[i].Jack3TipTAPStack     = SongList[SelectedSong.Id - 1].Jack3TipTAPStack;

                    SongList[i].Jack3TipHOLDFunction = SongList[SelectedSong.Id - 1].Jack3TipHOLDFunction;
                    SongList[i].Jack3TipHOLDPreset   = SongList[SelectedSong.Id - 1].Jack3TipHOLDPreset;
                    SongList[i].Jack3TipHOLDStack    = SongList[SelectedSong.Id - 1].Jack3TipHOLDStack;
                }
            }
            catch
            {
                MessageBox.Show("Please select a Song first");
            }
        }

        private void CopyJack3Right()
        {
            // Jack three's shared values and ring TAP and HOLD settings, following the same
            // pattern as the other right copies.
            MessageBoxResult result = MessageBox.Show("The Jack's right footswitch data will be copied to all Songs", "Are you sure?", MessageBoxButton.OKCancel);
            if (result != MessageBoxResult.OK)
            {
                return;
            }

            try
            {
                for (int i = 0; i < SongList.Count; i++)
                {
                    SongList[i].JackThree               = SongList[SelectedSong.Id - 1].JackThree;
                    SongList[i].JackThreeStatic         = SongList[SelectedSong.Id - 1].JackThreeStatic;
                    SongList[i].JackThreePulses         = SongList[SelectedSong.Id - 1].JackThreePulses;

                    SongList[i].Jack3RingTAPFunction  = SongList[SelectedSong.Id - 1].Jack3RingTAPFunction;
                    SongList[i].Jack3RingTAPPreset    = SongList[SelectedSong.Id - 1].Jack3RingTAPPreset;
                    SongList[i].Jack3RingTAPStack     = SongList[SelectedSong.Id - 1].Jack3RingTAPStack;

                    SongList[i].Jack3RingHOLDFunction = SongList[SelectedSong.Id - 1].Jack3RingHOLDFunction;
                    SongList[i].Jack3RingHOLDPreset   = SongList[SelectedSong.Id - 1].Jack3RingHOLDPreset;
                    SongList[i].Jack3RingHOLDStack    = SongList[SelectedSong.Id - 1].Jack3RingHOLDStack;
                }
            }
            catch
            {
                MessageBox.Show("Please select a Song first");
            }
        }

        private void CopyJack4Pulses()
        {
            // Jack four has only this status copy; JackFourStatic and JackFourPulses are copied
            // only by CopyJacksAll.
            MessageBoxResult result = MessageBox.Show("The Jack's status will be copied to all Songs", "Are you sure?", MessageBoxButton.OKCancel);
            if (result != MessageBoxResult.OK)
            {
                return;
            }

            try
            {
                for (int i = 0; i < SongList.Count; i++)
                {
                    SongList[i].JackFour       = SongList[SelectedSong.Id - 1].JackFour;
                }
            }
            catch
            {
                MessageBox.Show("Please select a Song first");
            }
        }

        private void CopyJacksAll()
        {
            // Copies every field that the Left and Right copies write for jacks one to three, plus
            // JackFour, JackFourStatic and JackFourPulses. ExpStack, which CopyJack1Pulses copies,
            // is not assigned here.
            MessageBoxResult result = MessageBox.Show("The selected presets settings will be copied to all Songs", "Are you sure?", MessageBoxButton.OKCancel);
            if (result != MessageBoxResult.OK)
            {
                return;
            }

            try
            {
                // All fields of one song are written before moving to the next. If a setter
                // throws, earlier songs are fully copied, the current one partly, and later ones
                // not at all.
                for (int i = 0; i < SongList.Count; i++)
                {
                    SongList[i].JackOne               = SongList[SelectedSong.Id - 1].JackOne;
                    SongList[i].JackOneStatic         = SongList[SelectedSong.Id - 1].JackOneStatic;
                    SongList[i].JackOnePulses         = SongList[SelectedSong.Id - 1].JackOnePulses;

                    SongList[i].Jack1TipTAPFunction  = SongList[SelectedSong.Id - 1].Jack1TipTAPFunction;
                    SongList[i].Jack1TipTAPPreset    = SongList[SelectedSong.Id - 1].Jack1TipTAPPreset;
                    SongList[i].Jack1TipTAPStack     = SongList[SelectedSong.Id - 1].Jack1TipTAPStack;

                    SongList[i].Jack1TipHOLDFunction = SongList[SelectedSong.Id - 1].Jack1TipHOLDFunction;
                    SongList[i].Jack1TipHOLDPreset   = SongList[SelectedSong.Id - 1].Jack1TipHOLDPreset;
                    SongList[i].Jack1TipHOLDStack    = SongList[SelectedSong.Id - 1].Jack1TipHOLDStack;

                    SongList[i].Jack1RingTAPFunction  = SongList[SelectedSong.Id - 1].Jack1RingTAPFunction;
                    SongList[i].Jack1RingTAPPreset    = SongList[SelectedSong.Id - 1].Jack1RingTAPPreset;
                    SongList[i].Jack1RingTAPStack     = SongList[SelectedSong.Id - 1].Jack1RingTAPStack;

                    SongList[i].Jack1RingHOLDFunction = SongList[SelectedSong.Id - 1].Jack1RingHOLDFunction;
                    SongList[i].Jack1RingHOLDPreset   = SongList[SelectedSong.Id - 1].Jack1RingHOLDPreset;
                    SongList[i].Jack1RingHOLDStack    = SongList[SelectedSong.Id - 1].Jack1RingHOLDStack;

                    SongList[i].JackTwo               = SongList[SelectedSong.Id - 1].JackTwo;
                    SongList[i].JackTwoStatic         = SongList[SelectedSong.Id - 1].JackTwoStatic;
                    SongList[i].JackTwoPulses         = SongList[SelectedSong.Id - 1].JackTwoPulses;

                    SongList[i].Jack2TipTAPFunction  = SongList[SelectedSong.Id - 1].Jack2TipTAPFunction;
                    SongList[i].Jack2TipTAPPreset    = SongList[SelectedSong.Id - 1].Jack2TipTAPPreset;
                    SongList[i].Jack2TipTAPStack     = SongList[SelectedSong.Id - 1].Jack2TipTAPStack;

                    SongList[i].Jack2TipHOLDFunction = SongList[SelectedSong.Id - 1].Jack2TipHOLDFunction;
                    SongList[i].Jack2TipHOLDPreset   = SongList[SelectedSong.Id - 1].Jack2TipHOLDPreset;
                    SongList[i].Jack2TipHOLDStack    = SongList[SelectedSong.Id - 1].Jack2TipHOLDStack;

                    SongList[i].Jack2RingTAPFunction  = SongList[SelectedSong.Id - 1].Jack2RingTAPFunction;
                    SongList[i].Jack2RingTAPPreset    = SongList[SelectedSong.Id - 1].Jack2RingTAPPreset;
                    SongList[i].Jack2RingTAPStack     = SongList[SelectedSong.Id - 1].Jack2RingTAPStack;

                    SongList[i].Jack2RingHOLDFunction = SongList[SelectedSong.Id - 1].Jack2RingHOLDFunction;
                    SongList[i].Jack2RingHOLDPreset   = SongList[SelectedSong.Id - 1].Jack2RingHOLDPreset;
                    SongList[i].Jack2RingHOLDStack    = SongList[SelectedSong.Id - 1].Jack2RingHOLDStack;

                    SongList[i].JackThree               = SongList[SelectedSong.Id - 1].JackThree;
                    SongList[i].JackThreeStatic         = SongList[SelectedSong.Id - 1].JackThreeStatic;
                    SongList[i].JackThreePulses         = SongList[SelectedSong.Id - 1].JackThreePulses;

                    SongList[i].Jack3TipTAPFunction  = SongList[SelectedSong.Id - 1].Jack3TipTAPFunction;
                    SongList[i].Jack3TipTAPPreset    = SongList[SelectedSong.Id - 1].Jack3TipTAPPreset;
                    SongList[i].Jack3TipTAPStack     = SongList[SelectedSong.Id - 1].Jack3TipTAPStack;

                    SongList[i].Jack3TipHOLDFunction = SongList[SelectedSong.Id - 1].Jack3TipHOLDFunction;
                    SongList[i].Jack3TipHOLDPreset   = SongList[SelectedSong.Id - 1].Jack3TipHOLDPreset;
                    SongList[i].Jack3TipHOLDStack    = SongList[SelectedSong.Id - 1].Jack3TipHOLDStack;

                    SongList[i].Jack3RingTAPFunction  = SongList[SelectedSong.Id - 1].Jack3RingTAPFunction;
                    SongList[i].Jack3RingTAPPreset    = SongList[SelectedSong.Id - 1].Jack3RingTAPPreset;
                    SongList[i].Jack3RingTAPStack     = SongList[SelectedSong.Id - 1].Jack3RingTAPStack;

                    SongList[i].Jack3RingHOLDFunction = SongList[SelectedSong.Id - 1].Jack3RingHOLDFunction;
                    SongList[i].Jack3RingHOLDPreset   = SongList[SelectedSong.Id - 1].Jack3RingHOLDPreset;
                    SongList[i].Jack3RingHOLDStack    = SongList[SelectedSong.Id - 1].Jack3RingHOLDStack;

                    // For jack four, only the status, static and pulses values are copied; no tip
                    // or ring fields are assigned.
                    SongList[i].JackFour               = SongList[SelectedSong.Id - 1].JackFour;
                    SongList[i].JackFourStatic         = SongList[SelectedSong.Id - 1].JackFourStatic;
                    SongList[i].JackFourPulses         = SongList[SelectedSong.Id - 1].JackFourPulses;


                }
            }
            catch
            {
                MessageBox.Show("Please select a Song first");
            }
        }

        /// <summary>
        /// Copies every non-jack setting of the selected song onto all songs, with no confirmation.
        /// The loop runs over the fixed indices 0..127, not SongList.Count, so it expects at least
        /// 128 songs. With fewer, the first index past the end throws, the empty catch swallows it,
        /// and the songs before it keep their copied values. A null selection throws on the first
        /// pass, before anything changes.
        /// </summary>
        private void DuplicateSongToAll()
        {
            try
            {
                for (int i = 0; i < 128; i ++)
                {
                    // j is recomputed from the current selection on every pass; with Id 1 the
                    // source is index 0.
                    int j = SelectedSong.Id - 1;

                    // Both name forms are assigned, so the target's pair matches the source's pair
                    // exactly.
                    SongList[i].FullName = SongList[j].FullName;
                    SongList[i].NameWithoutBreaks = SongList[j].NameWithoutBreaks;

                    SongList[i].Tempo = SongList[j] .Tempo;

                    SongList[i].FontSize = SongList[j].FontSize;
                    SongList[i].Fraction = SongList[j].Fraction;

                    SongList[i].BackgroundColour = SongList[j].BackgroundColour;
                    SongList[i].ForegroundColour = SongList[j].ForegroundColour;
                    // Raw colour codes and converted colour values are both assigned from the
                    // source.
                    SongList[i].ConvertedBackgroundColour = SongList[j].ConvertedBackgroundColour;
                    SongList[i].ConvertedForegroundColour = SongList[j].ConvertedForegroundColour;

                    SongList[i].DivisionOne = SongList[j].DivisionOne;
                    SongList[i].DivisionTwo = SongList[j].DivisionTwo;
                    SongList[i].DivisionThree = SongList[j].DivisionThree;
                    SongList[i].DivisionFour = SongList[j].DivisionFour;
                    SongList[i].DivisionMidi = SongList[j].DivisionMidi;
                    // Copying MidiStackReference leaves every song pointing at the same stack,
                    // unlike ResetMidiStacks, which gives each song its own index.
                    SongList[i].MidiStackReference = SongList[j].MidiStackReference;

                    SongList[i].StopMidiClock = SongList[j].StopMidiClock;
                    SongList[i].StopRepeatingMessage = SongList[j].StopRepeatingMessage;
                    SongList[i].MimicFootswitch = SongList[j].MimicFootswitch;


                    // After this, every song holds the same ProgramChange and BankChange, unlike
                    // the position-based numbering of ResetProgramChanges.
                    SongList[i].ProgramChange = SongList[j].ProgramChange;
                    SongList[i].BankChange = SongList[j].BankChange;

                    SongList[i].FootTAPFunction = SongList[j].FootTAPFunction;
                    SongList[i].FootHOLDFunction = SongList[j].FootHOLDFunction;

                    SongList[i].FootTAPPreset = SongList[j].FootTAPPreset;
                    SongList[i].FootHOLDPreset = SongList[j].FootHOLDPreset;

                    SongList[i].FootTAPStack = SongList[j].FootTAPStack;
                    SongList[i].FootHOLDStack = SongList[j].FootHOLDStack;



                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Copies the same non-jack fields as DuplicateSongToAll from the selected song into the
        /// single slot chosen by DuplicateSongLocation. No jack fields are copied, and the target
        /// keeps its own Id.
        /// </summary>
        private void DuplicateSong()
        {
            try
            {
                // DuplicateSongLocation is one-based, so a value of 3 writes into index 2. A value
                // of 0, or one past the last song, makes the first SongList[location] access throw
                // ArgumentOutOfRangeException before any field is written, and the empty catch
                // swallows it.
                int location = DuplicateSongLocation - 1;
                // A null selection throws here, also caught silently. If location equals j, the
                // song is copied onto itself with no change.
                int j = SelectedSong.Id - 1;

                SongList[location].FullName = SongList[j].FullName;
                SongList[location].NameWithoutBreaks = SongList[j].NameWithoutBreaks;

                SongList[location].Tempo = SongList[j].Tempo;

                SongList[location].FontSize = SongList[j].FontSize;
                SongList[location].Fraction = SongList[j].Fraction;

                SongList[location].BackgroundColour = SongList[j].BackgroundColour;
                SongList[location].ForegroundColour = SongList[j].ForegroundColour;
                SongList[location].ConvertedBackgroundColour = SongList[j].ConvertedBackgroundColour;
                SongList[location].ConvertedForegroundColour = SongList[j].ConvertedForegroundColour;

                SongList[location].DivisionOne = SongList[j].DivisionOne;
                SongList[location].DivisionTwo = SongList[j].DivisionTwo;
                SongList[location].DivisionThree = SongList[j].DivisionThree;
                SongList[location].DivisionFour = SongList[j].DivisionFour;
                SongList[location].DivisionMidi = SongList[j].DivisionMidi;
                SongList[location].MidiStackReference = SongList[j].MidiStackReference;

                SongList[location].StopMidiClock = SongList[j].StopMidiClock;
                SongList[location].StopRepeatingMessage = SongList[j].StopRepeatingMessage;
                SongList[location].MimicFootswitch = SongList[j].MimicFootswitch;


                SongList[location].ProgramChange = SongList[j].ProgramChange;
                SongList[location].BankChange = SongList[j].BankChange;

                SongList[location].FootTAPFunction = SongList[j].FootTAPFunction;
                SongList[location].FootHOLDFunction = SongList[j].FootHOLDFunction;

                SongList[location].FootTAPPreset = SongList[j].FootTAPPreset;
                SongList[location].FootHOLDPreset = SongList[j].FootHOLDPreset;

                SongList[location].FootTAPStack = SongList[j].FootTAPStack;
                SongList[location].FootHOLDStack = SongList[j].FootHOLDStack;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Source for every copy handler; its Id minus one is taken as the source index in
        /// SongList.
        /// </summary>
        public Song SelectedSong
        {
            get
            {
                return _selectedSong;
            }
            set
            {
                _selectedSong = value;
                // Notifies only this instance's listeners, although the backing field is shared by
                // all instances.
                OnPropertyChanged("SelectedSong");
            }
        }

        /// <summary>
        /// Replacing the collection raises a change notification, while the handlers in this class
        /// only change the songs already inside it.
        /// </summary>
        public ObservableCollection<Song> SongList
        {
            get
            {
                return _songList;
            }
            set
            {
                _songList = value;
                OnPropertyChanged("SongList");
            }
        }

        /// <summary>
        /// Target slot for DuplicateSong. The setter stores any int without a range check, so an
        /// out-of-range value surfaces only as the silently caught exception in DuplicateSong.
        /// </summary>
        public int DuplicateSongLocation
        {
            get
            {
                return _duplicateSongLocation;
            }
            set
            {
                _duplicateSongLocation = value;
                OnPropertyChanged("DuplicateSongLocation");
            }
        }

      }
}
