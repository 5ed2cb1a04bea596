/*
 * Exercises the footswitch-function page. It covers resetting and copying jack and onboard-foot
 * settings across the songs, the "Visible"/"Hidden" strings that pick which field a function or
 * jack mode shows, and how each jack's mode is packed into the pulse sections of the saved file.
 * Every test builds its own MainViewModel and works on the songs it exposes.
 */
using System;
using System.Linq;
using Xunit;

namespace quartzappwindows.Tests
{
    public class FootswitchFunctionTests
    {
        [Fact]
        public void ResetFootswitchFunctionPutsEverySongsJacksBack()
        {
            MainViewModel main = new MainViewModel();
            Song song = main.SongViewModel.SongList[20];
            song.Jack2RingHOLDFunction = 9;
            song.Jack3TipTAPPreset = 3;
            song.Jack1RingTAPStack = 4;
            song.JackThree = 0;
            song.JackOnePulses = 17;
            song.ExpStack = 2;

            main.ResetFootswitchFunctionCommand.Execute(null);

            // Presets and stacks reset to the song's list index, 20 for SongList[20], and the
            // function resets to 0. JackOne was never changed here and is checked to hold the
            // default 1.
            Assert.Equal((0, 20, 20), (song.Jack2RingHOLDFunction, song.Jack3TipTAPPreset, song.Jack1RingTAPStack));
            Assert.Equal((1, 1, 5, 127), (song.JackOne, song.JackThree, song.JackOnePulses, song.ExpStack));
        }

        [Fact]
        public void OnboardFootIsCopiedToAllSongsAndResetBack()
        {
            MainViewModel main = new MainViewModel();
            SongViewModel songs = main.SongViewModel;
            Song chosen = songs.SongList[8];
            (chosen.FootTAPFunction, chosen.FootHOLDFunction, chosen.FootTAPPreset, chosen.FootHOLDStack) = (10, 9, 44, 55);

            // With no song selected the copy does nothing, so song 1 keeps its default TAP
            // function of 1.
            songs.SelectedSong = null;
            songs.CopyOnboardFootCommand.Execute(null);
            Assert.Equal(1, songs.SongList[0].FootTAPFunction);

            songs.SelectedSong = chosen;

            // Copying takes the selected song's four foot fields into every song in the list.
            songs.CopyOnboardFootCommand.Execute(null);
            Assert.All(songs.SongList, s => Assert.Equal((10, 9, 44, 55), (s.FootTAPFunction, s.FootHOLDFunction, s.FootTAPPreset, s.FootHOLDStack)));

            songs.ResetOnboardFootCommand.Execute(null);
            Song other = songs.SongList[30];
            // After the reset the functions go back to 1 and every preset and stack to the song's
            // list index, here 30 for SongList[30].
            Assert.Equal((1, 1, 30, 30, 30, 30), (other.FootTAPFunction, other.FootHOLDFunction, other.FootTAPPreset, other.FootHOLDPreset, other.FootTAPStack, other.FootHOLDStack));
        }

        [Fact]
        public void FunctionsShowTheirPresetOrStack()
        {
            Song song = new Song();

            // The same function number 10 shows the preset field for TAP but the stack field for
            // HOLD, so the number-to-field mapping differs between TAP and HOLD.
            song.Jack2TipTAPFunction = 10;
            song.Jack2TipHOLDFunction = 10;
            Assert.Equal(("Visible", "Hidden"), (song.Jack2TipTAPPresetVisible, song.Jack2TipTAPStackVisible));
            Assert.Equal(("Hidden", "Visible"), (song.Jack2TipHOLDPresetVisible, song.Jack2TipHOLDStackVisible));

            // 11 moves TAP to its stack field, while 9 moves HOLD to its preset field.
            song.Jack2TipTAPFunction = 11;
            song.Jack2TipHOLDFunction = 9;
            Assert.Equal(("Hidden", "Visible"), (song.Jack2TipTAPPresetVisible, song.Jack2TipTAPStackVisible));
            Assert.Equal(("Visible", "Hidden"), (song.Jack2TipHOLDPresetVisible, song.Jack2TipHOLDStackVisible));
        }

        [Fact]
        public void AJackModeShowsOnlyItsOwnField()
        {
            Song song = new Song();
            // The four fields in the order of JackOne modes 0 to 3: static value, pulse count,
            // jack setting and expression stack.
            Func<string[]> shown = () => new[] { song.StaticOneVisible, song.NumPulsesOneVisible, song.Jack1Visible, song.ExpStackVisible };

            for (int mode = 0; mode < 4; mode++)
            {
                song.JackOne = mode;
                // Exactly one field reads "Visible" for each mode, at the position equal to the
                // mode number.
                Assert.Equal(Enumerable.Range(0, 4).Select(i => i == mode ? "Visible" : "Hidden"), shown());
            }
        }

        [Fact]
        public void SavedPulseSectionsEncodeEachJacksMode()
        {
            MainViewModel main = new MainViewModel();
            var songs = main.SongViewModel.SongList;
            (songs[0].JackOne, songs[0].JackOneStatic) = (0, 0);
            (songs[1].JackOne, songs[1].JackOneStatic) = (0, 1);
            (songs[2].JackOne, songs[2].JackOnePulses) = (1, 7);
            songs[3].JackOne = 2;
            songs[4].JackOne = 3;
            songs[0].JackTwo = 3;
            songs[0].JackThree = 3;
            songs[0].JackFour = 2;

            // The saved file is split into lines so that sections can be looked up by name.
            string[] file = FileHandler.BuildStringToSave(main.SongViewModel, main.MidiStackViewModel, main, main.MenuViewModel).Split(Environment.NewLine);

            // Songs 1 to 6 in order. Mode 0 writes the static value as 00 or 32, and mode 1 writes
            // the pulse count plus one, so 7 gives 08. Modes 2 and 3 give 33 and 34, and untouched
            // song 6 has the default pulse count 5, written 06.
            Assert.Equal(new[] { "00", "32", "08", "33", "34", "06" }, FileHandler.GetDataFromFile(FileHandler.numPulsesOneSECTIONNAME, file).Take(6));
            // The code for a mode depends on the jack: mode 3 gives 36 for jack two but 35 for
            // jack three, and jack four's mode 2 also gives 36.
            Assert.Equal("36", FileHandler.GetDataFromFile(FileHandler.numPulsesTwoSECTIONNAME, file)[0]);
            Assert.Equal("35", FileHandler.GetDataFromFile(FileHandler.numPulsesThreeSECTIONNAME, file)[0]);
            Assert.Equal("36", FileHandler.GetDataFromFile(FileHandler.numPulsesFourSECTIONNAME, file)[0]);
        }
    }
}
