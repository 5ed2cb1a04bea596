/*
 * Covers the MIDI stack page: selecting a stack, resetting a whole stack or a single message, and
 * adding to and deleting from the message library. It also checks how FileHandler writes stack
 * names, message names, library entries and channel bytes. There are 128 stacks of 10 messages
 * each, so per-message file fields are indexed as stack times 10 plus message.
 */
using System;
using System.Linq;
using Xunit;

namespace quartzappwindows.Tests
{
    public class MidiStackTests
    {
        /// <summary>
        /// Gives every message of a stack the same non-empty values, so a reset can be told apart
        /// from the default EMPTY message.
        /// </summary>
        private static void FillStack(MidiStack stack)
        {
            foreach (MidiStackMessage message in stack.MidiStackMessageList)
            {
                message.Type = 3;
                message.Channel = 2;
                message.Message = 60;
                message.Value = 100;
                message.Name = "Note";
            }
        }

        [Fact]
        public void ChoosingAStackShowsItsMessages()
        {
            MainViewModel main = new MainViewModel();
            MidiStackViewModel stacks = main.MidiStackViewModel;

            stacks.SelectedMidiStackIndex = 5;

            // Same, not Equal: the selected list is the stack's own collection, so edits made
            // through it change the stack.
            Assert.Same(stacks.MidiStackList[5].MidiStackMessageList, stacks.SelectedMidiStackMessageList);
        }

        [Fact]
        public void ResetStackEmptiesOnlyTheChosenStack()
        {
            MainViewModel main = new MainViewModel();
            MidiStackViewModel stacks = main.MidiStackViewModel;
            FillStack(stacks.MidiStackList[3]);
            FillStack(stacks.MidiStackList[4]);
            stacks.SelectedMidiStack = null;
            // With no stack selected the reset does nothing, so stack 3 is still full when it is
            // selected on the next line.
            main.ResetStackCommand.Execute(null);
            stacks.SelectedMidiStack = stacks.MidiStackList[3];

            main.ResetStackCommand.Execute(null);

            // A reset sets type, channel, message and value to 0 and the name to EMPTY.
            Assert.All(stacks.MidiStackList[3].MidiStackMessageList, m => Assert.Equal((0, 0, 0, 0, "EMPTY"), (m.Type, m.Channel, m.Message, m.Value, m.Name)));
            // Stack 4 was never selected and keeps its filled values.
            Assert.All(stacks.MidiStackList[4].MidiStackMessageList, m => Assert.Equal((3, 60, "Note"), (m.Type, m.Message, m.Name)));
        }

        [Fact]
        public void ResetSingleStackMessageEmptiesOnlyTheChosenMessage()
        {
            MainViewModel main = new MainViewModel();
            MidiStackViewModel stacks = main.MidiStackViewModel;
            FillStack(stacks.MidiStackList[3]);
            stacks.SelectedMidiStack = stacks.MidiStackList[3];
            // Index -1 means no message is selected, so this first reset leaves all ten messages
            // as they were. The count of 9 below relies on that.
            stacks.SelectedMidiStackMessage = -1;
            stacks.ResetSingleStackMessageCommand.Execute(null);
            stacks.SelectedMidiStackMessage = 2;

            stacks.ResetSingleStackMessageCommand.Execute(null);

            var messages = stacks.MidiStackList[3].MidiStackMessageList;
            Assert.Equal((0, 0, 0, 0, "EMPTY"), (messages[2].Type, messages[2].Channel, messages[2].Message, messages[2].Value, messages[2].Name));
            // Only message 2 is cleared; the other nine keep the name Note.
            Assert.Equal(9, messages.Count(m => m.Name == "Note"));
        }

        [Fact]
        public void DeletingFromTheLibraryKeepsTheOthersWithIdsOfTheirPlaces()
        {
            MainViewModel main = new MainViewModel();
            MidiStackViewModel stacks = main.MidiStackViewModel;
            // The library starts with one EMPTY entry at index 0, so two adds give three entries.
            stacks.AddToLibraryCommand.Execute(null);
            stacks.AddToLibraryCommand.Execute(null);
            stacks.MidiMessageLibrary[1].Device = "First";
            stacks.MidiMessageLibrary[2].Device = "Second";

            stacks.SelectedMidiMessage = stacks.MidiMessageLibrary[2];
            stacks.DeleteSingleLibraryCommand.Execute(null);

            Assert.Equal(new[] { "EMPTY", "First" }, stacks.MidiMessageLibrary.Select(m => m.Device));
            // After index 2 is removed, the Ids are renumbered to match the entries' positions.
            Assert.Equal(new[] { 0, 1 }, stacks.MidiMessageLibrary.Select(m => m.Id));
        }

        [Fact]
        public void LibraryAndStackNamesAreSavedInFixedWidths()
        {
            MainViewModel main = new MainViewModel();
            MidiStackViewModel stacks = main.MidiStackViewModel;
            stacks.AddToLibraryCommand.Execute(null);
            MidiMessage entry = stacks.MidiMessageLibrary[1];
            (entry.Manufacturer, entry.Device, entry.Action, entry.Type, entry.Message, entry.Value) = ("Line6", "Helix", "Snap", 2, 64, 127);
            stacks.MidiStackList[6].Name = "Chorus";
            stacks.MidiStackList[7].Name = "Second chorus with the long delay";
            stacks.MidiStackList[6].MidiStackMessageList[9].Name = "Delay on";

            // The library and stack-name sections are built on their own and parsed with the same
            // helpers as a full file.
            string[] library = FileHandler.BuildLibraryToSave(main.SongViewModel, stacks, main, main.MenuViewModel).Split(Environment.NewLine);
            string[] names = FileHandler.BuildStackNamesToSave(main.SongViewModel, stacks, main, main.MenuViewModel).Split(Environment.NewLine);

            // Device names take 20 characters each, so the two entries give 40.
            Assert.Equal(40, FileHandler.GetFullLineFromData(FileHandler.libraryDeviceSECTIONNAME, library).Length);
            Assert.Equal(new[] { "EMPTY", "Line6" }, FileHandler.GetDataFromFile(FileHandler.libraryManufacturerSECTIONNAME, library));
            Assert.Equal("Helix", FileHandler.GetDataFromFile(FileHandler.libraryDeviceSECTIONNAME, library)[1]);
            Assert.Equal("Snap", FileHandler.GetDataFromFile(FileHandler.libraryActionSECTIONNAME, library)[1]);
            // Type takes one digit per entry and message and value three each. Entry 0 therefore
            // gives 0 or 000, and entry 1 gives 2, 064 and 127.
            Assert.Equal("02", FileHandler.GetFullLineFromData(FileHandler.libraryTypeSECTIONNAME, library));
            Assert.Equal("000064", FileHandler.GetFullLineFromData(FileHandler.libraryMessageSECTIONNAME, library));
            Assert.Equal("000127", FileHandler.GetFullLineFromData(FileHandler.libraryValueSECTIONNAME, library));
            // Each of the 128 stack names takes 30 characters, whatever the name's length.
            Assert.Equal(128 * 30, FileHandler.GetFullLineFromData(FileHandler.midiStackNameSECTIONNAME, names).Length);
            Assert.Equal("Chorus", FileHandler.GetDataFromFile(FileHandler.midiStackNameSECTIONNAME, names)[6]);
            // A longer name is cut to its first 30 characters.
            Assert.Equal("Second chorus with the long de", FileHandler.GetDataFromFile(FileHandler.midiStackNameSECTIONNAME, names)[7]);
            // Stack 6, message 9 sits at index 6 times 10 plus 9, which is 69.
            Assert.Equal("Delay on", FileHandler.GetDataFromFile(FileHandler.midiStackMessageNameSECTIONNAME, names)[69]);
        }

        [Fact]
        public void SavedChannelsHoldTheStatusByteOfEachType()
        {
            MainViewModel main = new MainViewModel();
            var messages = main.MidiStackViewModel.MidiStackList[0].MidiStackMessageList;
            // Messages 0 to 6 of stack 0 get types 0 to 6, all on channel 3.
            for (int type = 0; type < 7; type++)
            {
                messages[type].Type = type;
                messages[type].Channel = 3;
            }

            string[] file = FileHandler.BuildStringToSave(main.SongViewModel, main.MidiStackViewModel, main, main.MenuViewModel).Split(Environment.NewLine);

            // In each value the low four bits hold the channel minus one: 2 for channel 3 in all
            // seven, with 178 = 176 + 2 and 194 = 192 + 2. The rest of the byte varies with the
            // type, and untouched messages 7 to 9 stay 000.
            Assert.Equal(new[] { "178", "194", "130", "146", "162", "210", "226", "000", "000", "000" },
                FileHandler.GetDataFromFile(FileHandler.midiStackMessageChannelSECTIONNAME, file).Take(10));
        }
    }
}
