/*
 * Tests the session as a whole: the default data a new MainViewModel builds, and page switching
 * with the value correction it triggers. It also reads the full saved file back through
 * FileHandler's parser, and checks that BuildStringToSend writes only the sections whose TOSEND
 * flags are set. Those flags are public static fields on FileHandler, so a helper clears them by
 * reflection before and after the send test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xunit;

// The view models and FileHandler keep their state in static fields
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace quartzappwindows.Tests
{
    public class SessionTests
    {
        /// <summary>
        /// Splits on Environment.NewLine, the separator the built text is read back with in these
        /// tests.
        /// </summary>
        private static string[] Lines(string text)
        {
            return text.Split(Environment.NewLine);
        }

        [Fact]
        public void StartBuildsTheDefaultSession()
        {
            MainViewModel main = new MainViewModel();

            // The song page is the one shown first.
            Assert.Same(main.SongViewModel, main.CurrentPageViewModel);
            // Song Ids run 1 to 128 while list indexes run 0 to 127, and the setlist starts out
            // equal to the whole song list.
            Assert.Equal(Enumerable.Range(1, 128), main.SongViewModel.SongList.Select(s => s.Id));
            Assert.Equal(main.SongViewModel.SongList, main.Setlist);
            Assert.Equal(128, main.MidiStackViewModel.MidiStackList.Count);
            Assert.All(main.MidiStackViewModel.MidiStackList, s => Assert.Equal(10, s.MidiStackMessageList.Count));
            Assert.Equal("Stack 128", main.MidiStackViewModel.MidiStackList[127].Name);
            // The message library starts with a single entry.
            Assert.Single(main.MidiStackViewModel.MidiMessageLibrary);
            Assert.Equal(1, main.MenuViewModel.GlobalMenu.SendMidiClock);
            Assert.Equal(60, main.MenuViewModel.GlobalMenu.StackDelay);
        }

        [Fact]
        public void OpeningAPageShowsItAndCorrectsTheData()
        {
            MainViewModel main = new MainViewModel();
            Song song = main.SongViewModel.SongList[3];
            // Out-of-range values are set so that switching pages can be seen to pull them back.
            song.Tempo = 500;
            song.ProgramChange = 0;
            song.BankChange = 200;
            main.MidiStackViewModel.MidiStackList[0].MidiStackMessageList[0].Channel = 40;

            // Opening the MIDI page corrects songs and stacks: tempo 500 becomes 300, program
            // change 0 becomes 1, bank change 200 becomes 128 and channel 40 becomes 16.
            main.OpenMidiViewCommand.Execute(null);

            Assert.Same(main.MidiStackViewModel, main.CurrentPageViewModel);
            Assert.Equal(300, song.Tempo);
            Assert.Equal(1, song.ProgramChange);
            Assert.Equal(128, song.BankChange);
            Assert.Equal(16, main.MidiStackViewModel.MidiStackList[0].MidiStackMessageList[0].Channel);

            // Each open command is paired with the page it must make current, and they run in this
            // order starting from the MIDI page.
            var pages = new List<(ICommand, ViewModelBase)>
            {
                (main.OpenSetlistViewCommand, main.SetlistViewModel),
                (main.OpenFootswitchFunctionViewCommand, main.FootswitchFunctionViewModel),
                (main.OpenMenuViewCommand, main.MenuViewModel),
                (main.OpenSongViewCommand, main.SongViewModel)
            };
            foreach (var (command, page) in pages)
            {
                command.Execute(null);
                Assert.Same(page, main.CurrentPageViewModel);
            }
        }

        [Fact]
        public void SavedSessionReadsBackThroughTheFileParser()
        {
            MainViewModel main = new MainViewModel();
            Song song = main.SongViewModel.SongList[4];
            // A line break inside a name must come back intact, even though the file is split on
            // line breaks.
            song.FullName = "Big" + Environment.NewLine + "Song";
            song.Tempo = 133;
            song.BackgroundColour = 7;
            song.StopRepeatingMessage = 1;
            song.JackTwo = 1;
            song.JackTwoPulses = 12;
            MidiStack stack = main.MidiStackViewModel.MidiStackList[2];
            stack.Name = "Verse";
            stack.MidiStackMessageList[1].Type = 1;
            stack.MidiStackMessageList[1].Channel = 4;
            stack.MidiStackMessageList[1].Message = 42;
            stack.MidiStackMessageList[1].Name = "Patch";
            main.MidiStackViewModel.MidiStackList[3].Name = "Intro]";
            main.MenuViewModel.GlobalMenu.MidiChannelIn = 9;

            string[] file = Lines(FileHandler.BuildStringToSave(main.SongViewModel, main.MidiStackViewModel, main, main.MenuViewModel));

            Assert.Equal(song.FullName, FileHandler.GetDataFromFile(FileHandler.nameSECTIONNAME, file)[4]);
            Assert.Equal("133", FileHandler.GetDataFromFile(FileHandler.tempoSECTIONNAME, file)[4]);
            // Song 6 was not changed and keeps the default tempo 120.
            Assert.Equal("120", FileHandler.GetDataFromFile(FileHandler.tempoSECTIONNAME, file)[5]);
            Assert.Equal("07", FileHandler.GetDataFromFile(FileHandler.backgroundColourSECTIONNAME, file)[4]);
            // StopRepeatingMessage is bit 6 of the song's preset-options byte.
            Assert.Equal(1, FileHandler.TurnByteIntoBit(int.Parse(FileHandler.GetDataFromFile(FileHandler.presetOptionsSECTIONNAME, file)[4]), 6));
            // A jack two pulse count of 12 is written as 13.
            Assert.Equal("13", FileHandler.GetDataFromFile(FileHandler.numPulsesTwoSECTIONNAME, file)[4]);
            Assert.Equal("Verse", FileHandler.GetDataFromFile(FileHandler.midiStackNameSECTIONNAME, file)[2]);
            // A closing bracket inside a stack name must not end the name when the file is parsed.
            Assert.Equal("Intro]", FileHandler.GetDataFromFile(FileHandler.midiStackNameSECTIONNAME, file)[3]);
            // Index 21 is stack 2, message 1. Its type 1 on channel 4 is stored as 195, and
            // message 42 as 042.
            Assert.Equal("Patch", FileHandler.GetDataFromFile(FileHandler.midiStackMessageNameSECTIONNAME, file)[21]);
            Assert.Equal("195", FileHandler.GetDataFromFile(FileHandler.midiStackMessageChannelSECTIONNAME, file)[21]);
            Assert.Equal("042", FileHandler.GetDataFromFile(FileHandler.midiStackMessageMessageSECTIONNAME, file)[21]);
            // There is one value per message: 128 stacks times 10.
            Assert.Equal(1280, FileHandler.GetDataFromFile(FileHandler.midiStackMessageValueSECTIONNAME, file).Count);
            // MidiChannelIn is the two digits at offset 6 of the global line.
            Assert.Equal("09", FileHandler.GetFullLineFromData(FileHandler.globalSECTIONNAME, file).Substring(6, 2));
        }

        private static void ClearSendFlags()
        {
            // Each public field whose name ends in TOSEND is either a single bool or a bool array.
            foreach (var field in typeof(FileHandler).GetFields().Where(f => f.Name.EndsWith("TOSEND")))
            {
                if (field.FieldType == typeof(bool))
                {
                    field.SetValue(null, false);
                }
                else
                {
                    // Arrays are cleared in place, so FileHandler keeps the same array object.
                    Array.Clear((bool[])field.GetValue(null));
                }
            }
        }

        [Fact]
        public void SendCarriesOnlyTheFlaggedSections()
        {
            MainViewModel main = new MainViewModel();
            main.SongViewModel.SongList[0].Tempo = 95;
            main.MidiStackViewModel.MidiStackList[2].MidiStackMessageList[0].Type = 3;
            main.MidiStackViewModel.MidiStackList[2].MidiStackMessageList[0].Channel = 2;
            // Flags are cleared first so that stale ones add no sections. Then only tempos, global
            // and the channels of stack 2 are flagged.
            ClearSendFlags();
            FileHandler.tempoTOSEND = true;
            FileHandler.globalTOSEND = true;
            FileHandler.midiStackMessageChannelTOSEND = true;
            FileHandler.stackChannelTOSEND[2] = true;

            string[] sent = Lines(FileHandler.BuildStringToSend(main.SongViewModel, main.MidiStackViewModel, main, main.MenuViewModel));
            // Cleared again straight after building, so that later tests see no flags set.
            ClearSendFlags();

            // Each sent line starts with its section name before the bracket. The last, empty
            // entry comes from the trailing line break.
            Assert.Equal(new[] { "Tempos", "Global", "MidiStackMessageChannels", "" }, sent.Select(l => l.Split(']')[0]));
            string tempos = FileHandler.GetFullLineFromData(FileHandler.tempoSECTIONNAME, sent);
            // Three digits per song for 128 songs: song 1 is 095 and song 2 keeps the default 120.
            Assert.Equal(384, tempos.Length);
            Assert.StartsWith("095120", tempos);
            Assert.Equal(205, FileHandler.GetFullLineFromData(FileHandler.globalSECTIONNAME, sent).Length);
            // The line starts with 002, matching the flagged stack 2. Then come its ten channel
            // bytes: 145 for type 3 on channel 2, and 000 for the nine untouched messages.
            Assert.Equal("002145" + string.Concat(Enumerable.Repeat("000", 9)),
                FileHandler.GetFullLineFromData(FileHandler.midiStackMessageChannelSECTIONNAME, sent));
        }
    }
}
