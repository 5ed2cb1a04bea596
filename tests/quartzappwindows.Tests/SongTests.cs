/*
 * Checks the song page's per-group reset commands and its two duplicate commands. A helper moves
 * one song's fields away from their defaults. Each reset is then seen to restore its own group
 * while the next group stays changed.
 */
using System.Linq;
using Xunit;

namespace quartzappwindows.Tests
{
    public class SongTests
    {
        /// <summary>
        /// Every value differs from its default, so a reset that touched the wrong field would show
        /// up.
        /// </summary>
        private static void ChangeSong(Song song)
        {
            song.FullName = "Changed";
            song.Tempo = 99;
            song.BackgroundColour = 5;
            song.ForegroundColour = 6;
            song.DivisionOne = 3;
            song.DivisionMidi = 4;
            song.StopMidiClock = 1;
            song.MimicFootswitch = 1;
            song.ProgramChange = 77;
            song.BankChange = 9;
            song.MidiStackReference = 50;
        }

        [Fact]
        public void EachResetPutsBackOnlyItsOwnFields()
        {
            MainViewModel main = new MainViewModel();
            SongViewModel songs = main.SongViewModel;
            Song song = songs.SongList[10];
            ChangeSong(song);

            // Each step checks one group restored and the next group still changed, so the checks
            // depend on the resets running in this order.
            songs.ResetNamesCommand.Execute(null);
            Assert.Equal("", song.FullName);
            Assert.Equal(99, song.Tempo);

            songs.ResetTemposCommand.Execute(null);
            Assert.Equal(120, song.Tempo);
            Assert.Equal(5, song.BackgroundColour);

            songs.ResetColoursCommand.Execute(null);
            Assert.Equal((0, 1), (song.BackgroundColour, song.ForegroundColour));
            Assert.Equal(3, song.DivisionOne);

            songs.ResetDivisionsCommand.Execute(null);
            Assert.Equal((0, 0), (song.DivisionOne, song.DivisionMidi));
            Assert.Equal(1, song.StopMidiClock);

            songs.ResetPresetOptionsCommand.Execute(null);
            Assert.Equal((0, 0), (song.StopMidiClock, song.MimicFootswitch));
            Assert.Equal(77, song.ProgramChange);

            songs.ResetProgramChangesCommand.Execute(null);
            // Program change resets to the song Id, 11 for list index 10, while the stack
            // reference further down resets to the index itself, 10.
            Assert.Equal(11, song.ProgramChange);
            Assert.Equal(9, song.BankChange);

            songs.ResetBankChangesCommand.Execute(null);
            Assert.Equal(1, song.BankChange);
            Assert.Equal(50, song.MidiStackReference);

            songs.ResetMidiStacksCommand.Execute(null);
            Assert.Equal(10, song.MidiStackReference);
        }

        [Fact]
        public void DuplicateCopiesTheSelectedSongToTheChosenNumber()
        {
            MainViewModel main = new MainViewModel();
            SongViewModel songs = main.SongViewModel;
            ChangeSong(songs.SongList[2]);
            songs.SelectedSong = songs.SongList[2];
            // The location is a song number, so 7 lands at list index 6.
            songs.DuplicateSongLocation = 7;

            songs.DuplicateSongCommand.Execute(null);

            Song copy = songs.SongList[6];
            // The copy keeps the Id of its place, not the Id 3 of the source song.
            Assert.Equal(7, copy.Id);
            Assert.Equal(("Changed", 99, 6, 4, 1, 77, 50), (copy.FullName, copy.Tempo, copy.ForegroundColour, copy.DivisionMidi, copy.MimicFootswitch, copy.ProgramChange, copy.MidiStackReference));
            // The neighbours at indexes 5 and 7 stay at their defaults.
            Assert.Equal("", songs.SongList[5].FullName);
            Assert.Equal(120, songs.SongList[7].Tempo);
        }

        [Fact]
        public void DuplicateToAllCopiesTheSelectedSongToEverySong()
        {
            MainViewModel main = new MainViewModel();
            SongViewModel songs = main.SongViewModel;
            ChangeSong(songs.SongList[2]);
            songs.SelectedSong = songs.SongList[2];

            songs.DuplicateSongToAllCommand.Execute(null);

            Assert.All(songs.SongList, s => Assert.Equal(("Changed", 99, 9), (s.FullName, s.Tempo, s.BankChange)));
            // Every song takes the copied values but keeps its own Id.
            Assert.Equal(Enumerable.Range(1, 128), songs.SongList.Select(s => s.Id));
        }

        [Fact]
        public void DuplicateWithNoSongSelectedChangesNothing()
        {
            MainViewModel main = new MainViewModel();
            SongViewModel songs = main.SongViewModel;
            ChangeSong(songs.SongList[0]);
            songs.SelectedSong = null;

            songs.DuplicateSongCommand.Execute(null);
            // With no selection neither command copies anything, so only song 1 stays changed.
            songs.DuplicateSongToAllCommand.Execute(null);

            Assert.All(songs.SongList.Skip(1), s => Assert.Equal(("", 120), (s.FullName, s.Tempo)));
        }
    }
}
