/*
 * Checks the global menu: ResetMenuCommand restores every int setting to a fresh session's values,
 * and the display strings and colour follow their numeric settings. It also checks where
 * BuildMenuToSave puts flags, tempo offsets and type-and-channel bytes in the single fixed-width
 * global line.
 */
using System.Linq;
using Xunit;

namespace quartzappwindows.Tests
{
    public class MenuTests
    {
        [Fact]
        public void ResetMenuPutsBackTheNewSessionDefaults()
        {
            MainViewModel main = new MainViewModel();
            // Reflection over every public int property of Menu, so a setting added later is
            // covered without changing the test.
            var settings = typeof(Menu).GetProperties().Where(p => p.PropertyType == typeof(int)).ToList();
            foreach (var setting in settings)
            {
                setting.SetValue(main.MenuViewModel.GlobalMenu, 7);
            }

            main.ResetMenuCommand.Execute(null);

            // A second, fresh MainViewModel supplies the expected defaults, so no hand-written
            // list is needed.
            Menu defaults = new MainViewModel().MenuViewModel.GlobalMenu;
            Assert.All(settings, s => Assert.Equal(s.GetValue(defaults), s.GetValue(main.MenuViewModel.GlobalMenu)));
            Assert.Equal("Infinite", main.MenuViewModel.GlobalMenu.LedClickAmountString);
        }

        [Fact]
        public void DisplayStringsFollowTheirValues()
        {
            Menu menu = new Menu { MidiPulseAmount = 31, IncomingSetTempoValue = 128, StackDelay = 60, SendProgramChanges = 0 };
            // Edge values map to words: pulse amount 31 reads Infinite, set-tempo value 128 reads
            // Any, and a stack delay of 60 reads 0 ms.
            Assert.Equal(("Infinite", "Any", "0 ms", "#ddbaba"), (menu.MidiPulseAmountString, menu.IncomingSetTempoValueString, menu.StackDelayString, menu.ProgramChangeColour));

            (menu.MidiPulseAmount, menu.IncomingSetTempoValue, menu.StackDelay, menu.SendProgramChanges) = (12, 5, 200, 1);
            Assert.Equal(("12", "5", "200 ms", "#6B939F"), (menu.MidiPulseAmountString, menu.IncomingSetTempoValueString, menu.StackDelayString, menu.ProgramChangeColour));
        }

        [Fact]
        public void SavedGlobalLinePacksFlagsOffsetsAndStatusBytes()
        {
            MainViewModel main = new MainViewModel();
            Menu menu = main.MenuViewModel.GlobalMenu;
            (menu.SendMidiClock, menu.ReceiveMidiClock, menu.MidiThru) = (1, 0, 1);
            (menu.DisplayInMillis, menu.MetroEnabled, menu.GlobalTempo) = (1, 1, 0);
            (menu.OffsetBpmOne, menu.OffsetBpmTwo) = (-10, 25);
            (menu.ChannelConvert1Type, menu.ChannelConvert1ChannelFrom, menu.ChannelConvert1ChannelTo) = (1, 4, 9);
            (menu.IncomingTapType, menu.IncomingTapChannel) = (3, 2);

            string global = FileHandler.BuildMenuToSave(main.MenuViewModel);

            // The global line is fixed-width decimal text. Its first two three-digit fields are
            // flag bytes, read back one bit at a time.
            int first = int.Parse(global.Substring(0, 3));
            int second = int.Parse(global.Substring(3, 3));
            Assert.Equal((1, 0, 1, 1), (FileHandler.TurnByteIntoBit(first, 7), FileHandler.TurnByteIntoBit(first, 6), FileHandler.TurnByteIntoBit(first, 5), FileHandler.TurnByteIntoBit(first, 4)));
            Assert.Equal((1, 0, 1), (FileHandler.TurnByteIntoBit(second, 7), FileHandler.TurnByteIntoBit(second, 3), FileHandler.TurnByteIntoBit(second, 0)));
            // The two tempo offsets sit at offset 33. -10 is written as 60, while 25 is written as
            // 25.
            Assert.Equal("6025", global.Substring(33, 4));
            // Converter 1 with type 1 and channels 4 and 9 gives 195 and 200. Type 1 on channel 4
            // gives the same 195 that a stack message gets in the session test.
            Assert.Equal("195200", global.Substring(48, 6));
            // Incoming tap type 3 on channel 2 gives 145, the same byte the send test expects for
            // a stack message of type 3 on channel 2.
            Assert.Equal("145", global.Substring(61, 3));
            Assert.Equal("0000", global.Substring(192, 4));
        }
    }
}
