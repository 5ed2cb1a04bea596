/*
 * Tests the setlist held on MainViewModel: adding the selected song, removing and moving the
 * selected entry, resetting to all 128 songs, and the fixed-width text GetSetlistReadyForSave
 * produces. Entries are compared by song Id, which is the list index plus one.
 */
using System.Linq;
using Xunit;

namespace quartzappwindows.Tests
{
    public class SetlistTests
    {
        /// <summary>
        /// The setlist's song Ids in order, for comparing against expected orders.
        /// </summary>
        private static int[] Ids(MainViewModel main)
        {
            return main.Setlist.Select(s => s.Id).ToArray();
        }

        [Fact]
        public void AddingToTheFullSetlistStartsANewOneThenAppends()
        {
            MainViewModel main = new MainViewModel();
            main.SongViewModel.SelectedSong = null;
            // With no song selected, adding leaves the full setlist of all songs.
            main.AddToSetlistCommand.Execute(null);
            Assert.Equal(Enumerable.Range(1, 128), Ids(main));

            main.SongViewModel.SelectedSong = main.SongViewModel.SongList[4];
            // While the setlist still holds every song, the first add replaces it with just the
            // selected song, Id 5. Later adds append to it.
            main.AddToSetlistCommand.Execute(null);
            Assert.Equal(new[] { 5 }, Ids(main));

            main.SongViewModel.SelectedSong = main.SongViewModel.SongList[1];
            main.AddToSetlistCommand.Execute(null);
            Assert.Equal(new[] { 5, 2 }, Ids(main));
        }

        [Fact]
        public void RemovingTakesTheSelectedEntryAndAnEmptySetlistRefills()
        {
            MainViewModel main = new MainViewModel();
            main.SelectedSetlistIndex = 3;
            // Removing index 3 (Id 4) shifts Id 5 into its place.
            main.SubtractFromSetlistCommand.Execute(null);
            Assert.Equal(127, main.Setlist.Count);
            Assert.Equal(5, main.Setlist[3].Id);
            // Index -1 means nothing is selected, so nothing is removed.
            main.SelectedSetlistIndex = -1;
            main.SubtractFromSetlistCommand.Execute(null);
            Assert.Equal(127, main.Setlist.Count);

            main.ResetSetlistCommand.Execute(null);
            main.SongViewModel.SelectedSong = main.SongViewModel.SongList[9];
            main.AddToSetlistCommand.Execute(null);
            main.SelectedSetlistIndex = 0;
            // Removing the only entry leaves the setlist empty, and it then refills with all 128
            // songs.
            main.SubtractFromSetlistCommand.Execute(null);
            Assert.Equal(Enumerable.Range(1, 128), Ids(main));
        }

        [Fact]
        public void MovingSwapsWithTheNeighbourAndStopsAtTheEdges()
        {
            MainViewModel main = new MainViewModel();
            main.SelectedSetlistIndex = 2;
            main.MoveUpSetlistCommand.Execute(null);
            Assert.Equal(new[] { 1, 3, 2, 4 }, Ids(main).Take(4));
            // The selection follows the moved song: index 2 becomes 1 and still holds Id 3.
            Assert.Equal((1, 3), (main.SelectedSetlistIndex, main.SelectedSetlistItem.Id));

            main.MoveDownSetlistCommand.Execute(null);
            Assert.Equal(new[] { 1, 2, 3, 4 }, Ids(main).Take(4));
            Assert.Equal((2, 3), (main.SelectedSetlistIndex, main.SelectedSetlistItem.Id));

            // Moving up from the first place, down from the last, or either way with nothing
            // selected changes nothing.
            main.SelectedSetlistIndex = 0;
            main.MoveUpSetlistCommand.Execute(null);
            main.SelectedSetlistIndex = 127;
            main.MoveDownSetlistCommand.Execute(null);
            main.SelectedSetlistIndex = -1;
            main.MoveUpSetlistCommand.Execute(null);
            main.MoveDownSetlistCommand.Execute(null);
            Assert.Equal(Enumerable.Range(1, 128), Ids(main));
        }

        [Fact]
        public void ResetPutsAllSongsBackInOrder()
        {
            MainViewModel main = new MainViewModel();
            main.SongViewModel.SelectedSong = main.SongViewModel.SongList[7];
            main.AddToSetlistCommand.Execute(null);

            main.ResetSetlistCommand.Execute(null);

            Assert.Equal(Enumerable.Range(1, 128), Ids(main));
        }

        [Fact]
        public void SavedSetlistListsTheSongNumbersThenFreePlaces()
        {
            MainViewModel main = new MainViewModel();
            main.SongViewModel.SelectedSong = main.SongViewModel.SongList[11];
            main.AddToSetlistCommand.Execute(null);
            main.SongViewModel.SelectedSong = main.SongViewModel.SongList[2];
            main.AddToSetlistCommand.Execute(null);

            string saved = FileHandler.GetSetlistReadyForSave(main.Setlist);

            // Song numbers take three digits each, so Id 12 is 012 and Id 3 is 003. The remaining
            // 126 of the 128 places are filled with 255.
            Assert.Equal("012003" + string.Concat(Enumerable.Repeat("255", 126)), saved);
        }
    }
}
