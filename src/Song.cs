/*
 * Holds one song's settings as a view model: its name, tempo, display colours, clock divisions,
 * MIDI options, and a function, preset and stack number for each tap or hold of the footswitch and
 * of the tip and ring of three jacks, plus a mode and values for four jacks. Most properties only
 * store the value and pass their own name to OnPropertyChanged. A few setters also fill other
 * properties: FullName fills NameWithoutBreaks, Tempo and Fraction recompute TempoInMs, the colour
 * indices fill hex strings through ConvertColour, and function codes and jack modes set "Visible"
 * or "Hidden" strings. No setter checks ranges, and derived values exist only after their source
 * setter has run at least once.
 */
using System;

namespace quartzappwindows
{
    /// <summary>
    /// Each setter passes its own property name as a string literal to OnPropertyChanged, so
    /// renaming a property means editing that literal too, because the compiler does not check it.
    /// No setter compares the new value with the old one, so assigning an unchanged value still
    /// calls OnPropertyChanged.
    /// </summary>
    public class Song : ViewModelBase
    {

        private int _id;
        private string _nameWithoutBreaks;
        private string _fullName;
        /// <summary>
        /// _tempo starts at 120 and _tempoInMs at 500.0, which is 60000 / 120. A new Song's tempo
        /// pair therefore agrees before any setter runs, given that _fraction starts at 0.
        /// </summary>
        private int _tempo = 120;
        /// <summary>
        /// Both the Tempo and the Fraction setter read this value. Only 1 changes the millisecond
        /// calculation; every other value, negative ones included, is handled like 0.
        /// </summary>
        private int _fraction;
        private Double _tempoInMs = 500.0;
        /// <summary>
        /// Like every int field here except _tempo, _fontSize has no initializer and starts at 0.
        /// </summary>
        private int _fontSize;
        /// <summary>
        /// These two int fields hold colour indices. Their string forms in the two converted fields
        /// below are written only when BackgroundColour or ForegroundColour is assigned, so those
        /// strings are null on a new Song.
        /// </summary>
        private int _backgroundColour;
        private int _foregroundColour;
        private string _convertedBackgroundColour;
        private string _convertedForegroundColour;
        private int _divisionOne;
        private int _divisionTwo;
        private int _divisionThree;
        private int _divisionFour;
        private int _divisionMidi;
        private int _midiStackReference;
        private int _stopMidiClock;
        private int _stopRepeatingMessage;
        private int _mimicFootswitch;
        private int _programChange;
        private int _bankChange;
        /// <summary>
        /// There are fourteen function codes: a tap and a hold code for the footswitch, and a tap
        /// and a hold code for the tip and ring of each of three jacks. Each code's setter also
        /// writes the PresetVisible and StackVisible strings that share its prefix.
        /// </summary>
        private int _footTAPFunction;
        private int _footHOLDFunction;
        private int _jack1TipTAPFunction;
        private int _jack1TipHOLDFunction;
        private int _jack1RingTAPFunction;
        private int _jack1RingHOLDFunction;
        private int _jack2TipTAPFunction;
        private int _jack2TipHOLDFunction;
        private int _jack2RingTAPFunction;
        private int _jack2RingHOLDFunction;
        private int _jack3TipTAPFunction;
        private int _jack3TipHOLDFunction;
        private int _jack3RingTAPFunction;
        private int _jack3RingHOLDFunction;
        /// <summary>
        /// There are fourteen preset numbers, one per function code above. They are stored apart
        /// from the codes and survive any change to them.
        /// </summary>
        private int _footTAPPreset;
        private int _footHOLDPreset;
        private int _jack1TipTAPPreset;
        private int _jack1TipHOLDPreset;
        private int _jack1RingTAPPreset;
        private int _jack1RingHOLDPreset;
        private int _jack2TipTAPPreset;
        private int _jack2TipHOLDPreset;
        private int _jack2RingTAPPreset;
        private int _jack2RingHOLDPreset;
        private int _jack3TipTAPPreset;
        private int _jack3TipHOLDPreset;
        private int _jack3RingTAPPreset;
        private int _jack3RingHOLDPreset;
        /// <summary>
        /// There are fourteen stack numbers, one per function code. Like the presets, they keep
        /// their value whatever the matching function code becomes.
        /// </summary>
        private int _footTAPStack;
        private int _footHOLDStack;
        private int _jack1TipTAPStack;
        private int _jack1TipHOLDStack;
        private int _jack1RingTAPStack;
        private int _jack1RingHOLDStack;
        private int _jack2TipTAPStack;
        private int _jack2TipHOLDStack;
        private int _jack2RingTAPStack;
        private int _jack2RingHOLDStack;
        private int _jack3TipTAPStack;
        private int _jack3TipHOLDStack;
        private int _jack3RingTAPStack;
        private int _jack3RingHOLDStack;
        /// <summary>
        /// Within this class, these 28 strings are written only by the function setters, which
        /// always put "Visible" or "Hidden" in them. They stay null until their function property
        /// is assigned for the first time.
        /// </summary>
        private string _footTAPPresetVisible;
        private string _footHOLDPresetVisible;
        private string _footTAPStackVisible;
        private string _footHOLDStackVisible;
        private string _jack1TipTAPPresetVisible;
        private string _jack1TipHOLDPresetVisible;
        private string _jack1TipTAPStackVisible;
        private string _jack1TipHOLDStackVisible;
        private string _jack1RingTAPPresetVisible;
        private string _jack1RingHOLDPresetVisible;
        private string _jack1RingTAPStackVisible;
        private string _jack1RingHOLDStackVisible;
        private string _jack2TipTAPPresetVisible;
        private string _jack2TipHOLDPresetVisible;
        private string _jack2TipTAPStackVisible;
        private string _jack2TipHOLDStackVisible;
        private string _jack2RingTAPPresetVisible;
        private string _jack2RingHOLDPresetVisible;
        private string _jack2RingTAPStackVisible;
        private string _jack2RingHOLDStackVisible;
        private string _jack3TipTAPPresetVisible;
        private string _jack3TipHOLDPresetVisible;
        private string _jack3TipTAPStackVisible;
        private string _jack3TipHOLDStackVisible;
        private string _jack3RingTAPPresetVisible;
        private string _jack3RingHOLDPresetVisible;
        private string _jack3RingTAPStackVisible;
        private string _jack3RingHOLDStackVisible;
        /// <summary>
        /// Jack one has a mode, a static value, a pulse count and four display strings. That is one
        /// string more than jacks two and three, because only jack one's mode 3 uses
        /// ExpStackVisible, and _expStack, declared at the end of the list, goes with it.
        /// </summary>
        private int _jackOne;
        private int _jackOneStatic;
        private int _jackOnePulses;
        private string _jack1Visible;
        private string _numPulsesOneVisible;
        private string _staticOneVisible;
        private string _expStackVisible;
        private int _jackTwo;
        private int _jackTwoStatic;
        private int _jackTwoPulses;
        private string _jack2Visible;
        private string _numPulsesTwoVisible;
        private string _staticTwoVisible;
        private int _jackThree;
        private int _jackThreeStatic;
        private int _jackThreePulses;
        private string _jack3Visible;
        private string _numPulsesThreeVisible;
        private string _staticThreeVisible;
        /// <summary>
        /// Jack four has only a static and a pulse display string, since its mode setter handles
        /// just the values 0 and 1.
        /// </summary>
        private int _jackFour;
        private int _jackFourStatic;
        private int _jackFourPulses;
        private string _numPulsesFourVisible;
        private string _staticFourVisible;
        private int _expStack;

   
        /// <summary>
        /// The constructor runs no setter. NameWithoutBreaks, both converted colours and every
        /// Visible string therefore stay null, and TempoInMs keeps its initial 500.0, until the
        /// properties they come from are assigned.
        /// </summary>
        public Song()
        {

        }

        // Id of song, should start with 0.
        public int Id
        {
            get { return _id; }
            set
            {
                // Any int is stored as given: nothing here keeps Id non-negative or unique among
                // songs.
                _id = value;
                OnPropertyChanged("Id");
            }
        }





        // Full name includes break indicators which are to be removed when using the name field.
        public string NameWithoutBreaks
        {
            get
            {
                return _nameWithoutBreaks;
            }
            set
            {
                // A value assigned here directly lasts only until the next FullName assignment,
                // which derives and overwrites it.
                _nameWithoutBreaks = value;
                OnPropertyChanged("NameWithoutBreaks");
            }
        }





        // FullName is what is used everwhere else.
        public string FullName
        {
            get
            {
                return _fullName;
            }
            set
            {
                // The field is stored and OnPropertyChanged is called for FullName before
                // NameWithoutBreaks is derived. So FullName's call always comes before
                // NameWithoutBreaks' call.
                _fullName = value;
                OnPropertyChanged("FullName");
                // Each Environment.NewLine becomes an underscore, so "Intro" + NewLine + "Verse"
                // gives "Intro_Verse". On Windows NewLine is "\r\n", so a lone "\n" in the name is
                // left as it is. If the value is null, it is still stored and notified, then
                // Replace on null throws NullReferenceException and NameWithoutBreaks keeps its
                // old value.
                NameWithoutBreaks = FullName.Replace(Environment.NewLine, "_");
            }
        }





        // Tempo in bpm. Each song should have it's own tempo value.
        public int Tempo
        {
            get
            {
                return _tempo;
            }
            set
            {
                // The new tempo is stored and notified first, so the calculation below reads it
                // back through the Tempo getter.
                _tempo = value;
                OnPropertyChanged("Tempo");
                // Double is used because of float division accuracy concerns.
                Double newTempo = Tempo;
                // Only Fraction 1 adds half a beat per minute before the division. For example,
                // Tempo 120 gives 60000 / 120 = 500.0 ms with Fraction 0, but 60000 / 120.5 =
                // 497.925... with Fraction 1.
                if (Fraction == 1)
                {
                    newTempo = newTempo + 0.5;
                }
                // Because newTempo is a double, this is floating-point division. Tempo 0 with
                // Fraction 0 gives positive infinity instead of throwing DivideByZeroException,
                // and with Fraction 1 it gives 60000 / 0.5 = 120000. A negative tempo gives a
                // negative interval. This first assignment already calls OnPropertyChanged for
                // TempoInMs with the unrounded value.
                TempoInMs = 60000 / newTempo;
                // This second assignment rounds to one decimal with Math.Round's default
                // round-half-to-even rule and calls OnPropertyChanged for TempoInMs again. Each
                // Tempo assignment therefore notifies TempoInMs twice. For example, 497.925...
                // becomes 497.9, Tempo 90 gives 666.666... which becomes 666.7, and infinity stays
                // infinity.
                TempoInMs = Math.Round(TempoInMs, 1);
            }
        }





        /*
          Fraction with respect to a "beat" or quarter note for the song tempo.
          0 = quarter notes,1 = eighth notes.
        */
        public int Fraction
        {
            get
            {
                return _fraction;
            }
            set
            {
                // Fraction is stored before the calculation, so the check below sees the new
                // value, while Tempo supplies the bpm that was last assigned.
                _fraction = value;
                OnPropertyChanged("Fraction");
                // Double is used because of float division accuracy concerns.
                Double newTempo = Tempo;
                // This is the same calculation as in the Tempo setter, so TempoInMs ends up the
                // same whichever of the two is assigned last. For example, Tempo 100 and then
                // Fraction 1 gives 60000 / 100.5 = 597.014..., and Fraction 1 and then Tempo 100
                // gives the same value.
                if (Fraction == 1)
                {
                    newTempo = newTempo + 0.5;
                }
                TempoInMs = 60000 / newTempo;
                // As in the Tempo setter, this is the second of two TempoInMs assignments and
                // rounds to one decimal, so 597.014... is kept as 597.0.
                TempoInMs = Math.Round(TempoInMs, 1);
            }
        }


        public Double TempoInMs
        {
            get
            {
                return _tempoInMs;
            }
            set
            {
                // A direct assignment is stored as is, with no rounding and no change to Tempo or
                // Fraction, and the next Tempo or Fraction assignment overwrites it.
                _tempoInMs = value;
                OnPropertyChanged("TempoInMs");
            }
        }





        public int FontSize
        {
            get
            {
                return _fontSize;
            }
            set
            {
                // Stored with no range check; 0 or a negative size is kept as given.
                _fontSize = value;
                OnPropertyChanged("FontSize");
            }
        }





        public int BackgroundColour
        {
            get
            {
                return _backgroundColour;
            }
            set
            {
                // Also convert the colour to the readable hex code.
                ConvertedBackgroundColour = ConvertColour(value);
                // The converted string is assigned before the index field, so OnPropertyChanged
                // runs for ConvertedBackgroundColour before it runs for BackgroundColour. An index
                // outside 0 to 19, such as 20 or -1, is still stored here while its string becomes
                // "NOTaCOLOUR".
                _backgroundColour = value;
                OnPropertyChanged("BackgroundColour");
            }
        }





        public int ForegroundColour
        {
            get
            {
                return _foregroundColour;
            }
            set
            {
                // Also convert the colour to the readable hex code.
                ConvertedForegroundColour = ConvertColour(value);
                // This follows the same order as BackgroundColour. For example, ForegroundColour 6
                // first puts "#ffff00" into ConvertedForegroundColour and then stores 6 here.
                _foregroundColour = value;
                OnPropertyChanged("ForegroundColour");
            }
        }





        /*	These are the readable colour values.  As of this version there are
	20 recognised colours, indicated by their hex codes. Full # chars needed */
        public string ConvertedBackgroundColour
        {
            get
            {
                return _convertedBackgroundColour;
            }
            set
            {
                // A direct assignment does not change BackgroundColour, and it is replaced the
                // next time BackgroundColour is assigned.
                _convertedBackgroundColour = value;
                OnPropertyChanged("ConvertedBackgroundColour");
            }
        }





        public string ConvertedForegroundColour
        {
            get
            {
                return _convertedForegroundColour;
            }
            set
            {
                // A direct assignment does not change ForegroundColour, and it is replaced the
                // next time ForegroundColour is assigned.
                _convertedForegroundColour = value;
                OnPropertyChanged("ConvertedForegroundColour");
            }
        }





        // Division One is a value between 0 and 32.  Default 1.
        public int DivisionOne
        {
            get
            {
                return _divisionOne;
            }
            set
            {
                // The setter does not clamp to the stated range, so 33 or -1 would be stored
                // unchanged.
                _divisionOne = value;
                OnPropertyChanged("DivisionOne");
            }
        }





        // Division Two is a value between 0 and 32.  Default 1.
        public int DivisionTwo
        {
            get
            {
                return _divisionTwo;
            }
            set
            {
                // Like DivisionOne, this is stored without clamping; nothing here ties it to the
                // other divisions.
                _divisionTwo = value;
                OnPropertyChanged("DivisionTwo");
            }
        }





        // Division Three is a value between 0 and 32.  Default 1.
        public int DivisionThree
        {
            get
            {
                return _divisionThree;
            }
            set
            {
                // Stored unchanged; any range is enforced, if at all, by whatever reads the value.
                _divisionThree = value;
                OnPropertyChanged("DivisionThree");
            }
        }





        // Division Four is a value between 0 and 32.  Default 1
        public int DivisionFour
        {
            get
            {
                return _divisionFour;
            }
            set
            {
                // Stored unchanged, with no clamping to the range named above.
                _divisionFour = value;
                OnPropertyChanged("DivisionFour");
            }
        }





        // Division Midi is a value between 0 and 32.  Default 4.
        public int DivisionMidi
        {
            get
            {
                return _divisionMidi;
            }
            set
            {
                // Stored unchanged like the other four divisions, and this setter derives nothing.
                _divisionMidi = value;
                OnPropertyChanged("DivisionMidi");
            }
        }





        /*	This should have a value between 0 and 9.  When a read song sends
            a Midi file command, it can either directly send a predefined clock
            protocol (indicated by a 0), or trigger one into midiStack from
            MidiStack to MidiStack9.
         */
        public int MidiStackReference
        {
            get
            {
                return _midiStackReference;
            }
            set
            {
                // Any int is accepted. Nothing here keeps the value within 0 to 9 or checks it
                // against the stack numbers below.
                _midiStackReference = value;
                OnPropertyChanged("MidiStackReference");
            }
        }




        /*	When a song has a stopMidiClock value of 1, it will stop all local Midi
            clocks -- those that have been triggered with ReferenceMidiStack values
            between 1 and 9.
         */
        public int StopMidiClock
        {
            get
            {
                return _stopMidiClock;
            }
            set
            {
                // Stored as a plain int. The setter accepts any value, not just 0 or 1.
                _stopMidiClock = value;
                OnPropertyChanged("StopMidiClock");
            }
        }





        /*	When a song has a stopRepeatingMessage value of 1, all Midi repeating
             messages from Jack 2 outputs will be stopped.
        */
        public int StopRepeatingMessage
        {
            get
            {
                return _stopRepeatingMessage;
            }
            set
            {
                // Stored as a plain int, and no other property reads it within this class.
                _stopRepeatingMessage = value;
                OnPropertyChanged("StopRepeatingMessage");
            }
        }





        /*	MimicFootswitch
            0 = any incoming Midi messages to activate the PreProgrammed stacks will be
				treated as footswitch number events.
            1 = every incoming Midi message will be sent out all the time.
	                Hence if a note arrives called "2" from a keyboard, this will change
	                the song. On the other hand, playing multiple notes will not trigger
	                a different song from here.
        */
        public int MimicFootswitch
        {
            get
            {
                return _mimicFootswitch;
            }
            set
            {
                // Stored as given; values other than 0 and 1 are not rejected here.
                _mimicFootswitch = value;
                OnPropertyChanged("MimicFootswitch");
            }
        }





        // ProgramChange allows one to imitate a Midi Program Change message.
        // 0 = not imitated. On song triggering, no such message is sent.
        // anything else = imitated. On song triggering, the value of the PC will be sent 
        // in addition to the normally programmed Midi message.
        public int ProgramChange
        {
            get
            {
                return _programChange;
            }
            set
            {
                // Zero and non-zero are both stored unchanged; this class sends nothing itself.
                _programChange = value;
                OnPropertyChanged("ProgramChange");
            }
        }





        // BankMessage allows one to imitate a Midi Bank change.
        // 0 = not imitated. On song triggering, no such message is sent.
        // anything else = imitated. On song triggering, the value of the Bank change will be sent 
        // in addition to the normally programmed Midi message.
        public int BankChange
        {
            get
            {
                return _bankChange;
            }
            set
            {
                // Stored unchanged, apart from ProgramChange; neither setter touches the other.
                _bankChange = value;
                OnPropertyChanged("BankChange");
            }
        }





        /* These functions below will trigger when a foot switch or jack input is
            tapped or held. The TAP functions define preprogrammed functions:
                        1  = Mute A
                        2  = Mute B
                        3  = Mute AB
                        4  = Mute X
                        5  = Mute Y
                        6  = Mute XY
                        7  = Mute XAndYAsAnX
                        8  = Mute ABAndXYAsAB
                        9  = Mute ABXYAsAB
                        10 = PresetSend
                        11 = MidiStack
            For the HOLD functions PresetSend is 9 and MidiStack is 10.
         */
        public int FootTAPFunction
        {
            get
            {
                return _footTAPFunction;
            }
            set
            {
                // TAP codes use 10 for the preset and 11 for the stack. Both strings are assigned
                // on every call, so at most one is "Visible", and any other code, including 0 and
                // 1 to 9, hides both. For example, 11 gives the preset string "Hidden" and the
                // stack string "Visible".
                if (value == 10)
                {
                    FootTAPPresetVisible = "Visible";
                }
                else
                {
                    FootTAPPresetVisible = "Hidden";
                }

                if (value == 11)
                {
                    FootTAPStackVisible = "Visible";
                }
                else
                {
                    FootTAPStackVisible = "Hidden";
                }

                // Both visibility strings are notified before FootTAPFunction itself, so whenever
                // OnPropertyChanged runs for the function code, the strings already hold their new
                // values.
                _footTAPFunction = value;
                OnPropertyChanged("FootTAPFunction");
            }
        }

        public int FootHOLDFunction
        {
            get
            {
                return _footHOLDFunction;
            }
            set
            {
                // HOLD codes are one lower than TAP codes: 9 makes FootHOLDPresetVisible "Visible"
                // and 10 makes FootHOLDStackVisible "Visible". A TAP-style 11 assigned here hides
                // both.
                if (value == 9)
                {
                    FootHOLDPresetVisible = "Visible";
                }
                else
                {
                    FootHOLDPresetVisible = "Hidden";
                }

                if (value == 10)
                {
                    FootHOLDStackVisible = "Visible";
                }
                else
                {
                    FootHOLDStackVisible = "Hidden";
                }

                // The code itself is stored only after both strings, following the same order as
                // in the TAP setters.
                _footHOLDFunction = value;
                OnPropertyChanged("FootHOLDFunction");
            }
        }

        public int Jack1TipTAPFunction
        {
            get
            {
                return _jack1TipTAPFunction;
            }
            set
            {
                // This uses the same 10/11 TAP rule as FootTAPFunction, writing the two
                // Jack1TipTAP strings. For example, 10 shows the preset string and hides the stack
                // string.
                if (value == 10)
                {
                    Jack1TipTAPPresetVisible = "Visible";
                }
                else
                {
                    Jack1TipTAPPresetVisible = "Hidden";
                }

                if (value == 11)
                {
                    Jack1TipTAPStackVisible = "Visible";
                }
                else
                {
                    Jack1TipTAPStackVisible = "Hidden";
                }
                // Jack1TipTAPPreset and Jack1TipTAPStack are left alone; only their visibility
                // strings change here.
                _jack1TipTAPFunction = value;
                OnPropertyChanged("Jack1TipTAPFunction");
            }
        }

        public int Jack1TipHOLDFunction
        {
            get
            {
                return _jack1TipHOLDFunction;
            }
            set
            {
                // HOLD rule: 9 shows the Jack1TipHOLD preset string, 10 shows its stack string,
                // and anything else hides both.
                if (value == 9)
                {
                    Jack1TipHOLDPresetVisible = "Visible";
                }
                else
                {
                    Jack1TipHOLDPresetVisible = "Hidden";
                }

                if (value == 10)
                {
                    Jack1TipHOLDStackVisible = "Visible";
                }
                else
                {
                    Jack1TipHOLDStackVisible = "Hidden";
                }
                _jack1TipHOLDFunction = value;
                OnPropertyChanged("Jack1TipHOLDFunction");
            }
        }

        public int Jack1RingTAPFunction
        {
            get
            {
                return _jack1RingTAPFunction;
            }
            set
            {
                // TAP rule again: 10 and 11 choose between the Jack1RingTAP preset and stack
                // strings, and code 3, for example, hides both.
                if (value == 10)
                {
                    Jack1RingTAPPresetVisible = "Visible";
                }
                else
                {
                    Jack1RingTAPPresetVisible = "Hidden";
                }

                if (value == 11)
                {
                    Jack1RingTAPStackVisible = "Visible";
                }
                else
                {
                    Jack1RingTAPStackVisible = "Hidden";
                }
                _jack1RingTAPFunction = value;
                OnPropertyChanged("Jack1RingTAPFunction");
            }
        }

        public int Jack1RingHOLDFunction
        {
            get
            {
                return _jack1RingHOLDFunction;
            }
            set
            {
                // HOLD rule for the ring of jack one: 9 gives "Visible" to the preset string and
                // 10 to the stack string.
                if (value == 9)
                {
                    Jack1RingHOLDPresetVisible = "Visible";
                }
                else
                {
                    Jack1RingHOLDPresetVisible = "Hidden";
                }
                if (value == 10)
                {
                    Jack1RingHOLDStackVisible = "Visible";
                }
                else
                {
                    Jack1RingHOLDStackVisible = "Hidden";
                }
                _jack1RingHOLDFunction = value;
                OnPropertyChanged("Jack1RingHOLDFunction");
            }
        }

        public int Jack2TipTAPFunction
        {
            get
            {
                return _jack2TipTAPFunction;
            }
            set
            {
                // Jack two's tip uses the TAP numbering, where 10 is the preset and 11 the stack;
                // every other value leaves both strings "Hidden".
                if (value == 10)
                {
                    Jack2TipTAPPresetVisible = "Visible";
                }
                else
                {
                    Jack2TipTAPPresetVisible = "Hidden";
                }

                if (value == 11)
                {
                    Jack2TipTAPStackVisible = "Visible";
                }
                else
                {
                    Jack2TipTAPStackVisible = "Hidden";
                }
                _jack2TipTAPFunction = value;
                OnPropertyChanged("Jack2TipTAPFunction");
            }
        }

        public int Jack2TipHOLDFunction
        {
            get
            {
                return _jack2TipHOLDFunction;
            }
            set
            {
                // Jack two's tip hold uses the HOLD numbering, so 9 and 10 here correspond to 10
                // and 11 in Jack2TipTAPFunction.
                if (value == 9)
                {
                    Jack2TipHOLDPresetVisible = "Visible";
                }
                else
                {
                    Jack2TipHOLDPresetVisible = "Hidden";
                }
                if (value == 10)
                {
                    Jack2TipHOLDStackVisible = "Visible";
                }
                else
                {
                    Jack2TipHOLDStackVisible = "Hidden";
                }
                _jack2TipHOLDFunction = value;
                OnPropertyChanged("Jack2TipHOLDFunction");
            }
        }

        public int Jack2RingTAPFunction
        {
            get
            {
                return _jack2RingTAPFunction;
            }
            set
            {
                // Jack two's ring tap: 11 sets Jack2RingTAPStackVisible to "Visible" and the
                // preset string to "Hidden".
                if (value == 10)
                {
                    Jack2RingTAPPresetVisible = "Visible";
                }
                else
                {
                    Jack2RingTAPPresetVisible = "Hidden";
                }

                if (value == 11)
                {
                    Jack2RingTAPStackVisible = "Visible";
                }
                else
                {
                    Jack2RingTAPStackVisible = "Hidden";
                }
                _jack2RingTAPFunction = value;
                OnPropertyChanged("Jack2RingTAPFunction");
            }
        }

        public int Jack2RingHOLDFunction
        {
            get
            {
                return _jack2RingHOLDFunction;
            }
            set
            {
                // Jack two's ring hold: 9 sets the preset string to "Visible" while the second
                // check then sets the stack string to "Hidden".
                if (value == 9)
                {

                    Jack2RingHOLDPresetVisible = "Visible";
                }
                else
                {
                    Jack2RingHOLDPresetVisible = "Hidden";
                }
                if (value == 10)
                {
                    Jack2RingHOLDStackVisible = "Visible";
                }
                else
                {
                    Jack2RingHOLDStackVisible = "Hidden";
                }
                _jack2RingHOLDFunction = value;
                OnPropertyChanged("Jack2RingHOLDFunction");
            }
        }

        public int Jack3TipTAPFunction
        {
            get
            {
                return _jack3TipTAPFunction;
            }
            set
            {
                // Jack three's tip tap uses the same 10/11 rule; both strings are rewritten even
                // when the code does not change.
                if (value == 10)
                {

                    Jack3TipTAPPresetVisible = "Visible";
                }
                else
                {
                    Jack3TipTAPPresetVisible = "Hidden";
                }

                if (value == 11)
                {
                    Jack3TipTAPStackVisible = "Visible";
                }
                else
                {
                    Jack3TipTAPStackVisible = "Hidden";
                }
                _jack3TipTAPFunction = value;
                OnPropertyChanged("Jack3TipTAPFunction");
            }
        }

        public int Jack3TipHOLDFunction
        {
            get
            {
                return _jack3TipHOLDFunction;
            }
            set
            {
                // Jack three's tip hold uses the 9/10 rule; 0 leaves both of its strings "Hidden".
                if (value == 9)
                {
                    Jack3TipHOLDPresetVisible = "Visible";
                }
                else
                {
                    Jack3TipHOLDPresetVisible = "Hidden";
                }

                if (value == 10)
                {
                    Jack3TipHOLDStackVisible = "Visible";
                }
                else
                {
                    Jack3TipHOLDStackVisible = "Hidden";
                }
                _jack3TipHOLDFunction = value;
                OnPropertyChanged("Jack3TipHOLDFunction");
            }
        }

        public int Jack3RingTAPFunction
        {
            get
            {
                return _jack3RingTAPFunction;
            }
            set
            {
                // Jack three's ring tap uses the 10/11 rule, writing only the Jack3RingTAP
                // strings.
                if (value == 10)
                {
                    Jack3RingTAPPresetVisible = "Visible";
                }
                else
                {
                    Jack3RingTAPPresetVisible = "Hidden";
                }

                if (value == 11)
                {
                    Jack3RingTAPStackVisible = "Visible";
                }
                else
                {
                    Jack3RingTAPStackVisible = "Hidden";
                }
                _jack3RingTAPFunction = value;
                OnPropertyChanged("Jack3RingTAPFunction");
            }
        }

        public int Jack3RingHOLDFunction
        {
            get
            {
                return _jack3RingHOLDFunction;
            }
            set
            {
                // Jack three's ring hold uses the 9/10 rule and is the last of the fourteen
                // function setters; each of them writes exactly its own two strings.
                if (value == 9)
                {
                    Jack3RingHOLDPresetVisible = "Visible";
                }
                else
                {
                    Jack3RingHOLDPresetVisible = "Hidden";
                }
                if (value == 10)
                {
                    Jack3RingHOLDStackVisible = "Visible";
                }
                else
                {
                    Jack3RingHOLDStackVisible = "Hidden";
                }
                _jack3RingHOLDFunction = value;
                OnPropertyChanged("Jack3RingHOLDFunction");
            }
        }





        // PresetNumber is the value 0 - 1024. It will be triggered when a footswitch
		// PresetSend function is triggered.
		// PresetHOLDSwitch determines whether the 'SongTAP' or 'SongHOLD' functions 
		// will activate
        public int FootTAPPreset
        {
            get
            {
                return _footTAPPreset;
            }
            set
            {
                // The number is kept whatever FootTAPFunction becomes, so a preset entered before
                // the code moves away from 10 is still here when it returns to 10. No range check
                // is applied.
                _footTAPPreset = value;
                OnPropertyChanged("FootTAPPreset");
            }
        }





        public int FootHOLDPreset
        {
            get
            {
                return _footHOLDPreset;
            }
            set
            {
                // Stored unchanged and independent of FootHOLDFunction.
                _footHOLDPreset = value;
                OnPropertyChanged("FootHOLDPreset");
            }
        }





        public int Jack1TipTAPPreset
        {
            get
            {
                return _jack1TipTAPPreset;
            }
            set
            {
                // Stored unchanged; Jack1TipTAPFunction does not reset it.
                _jack1TipTAPPreset = value;
                OnPropertyChanged("Jack1TipTAPPreset");
            }
        }





        public int Jack1TipHOLDPreset
        {
            get
            {
                return _jack1TipHOLDPreset;
            }
            set
            {
                // Stored unchanged; the function code does not reset it.
                _jack1TipHOLDPreset = value;
                OnPropertyChanged("Jack1TipHOLDPreset");
            }
        }





        public int Jack1RingTAPPreset
        {
            get
            {
                return _jack1RingTAPPreset;
            }
            set
            {
                // Stored unchanged, with no range check.
                _jack1RingTAPPreset = value;
                OnPropertyChanged("Jack1RingTAPPreset");
            }
        }





        public int Jack1RingHOLDPreset
        {
            get
            {
                return _jack1RingHOLDPreset;
            }
            set
            {
                // Stored unchanged, with no range check.
                _jack1RingHOLDPreset = value;
                OnPropertyChanged("Jack1RingHOLDPreset");
            }
        }





        public int Jack2TipTAPPreset
        {
            get
            {
                return _jack2TipTAPPreset;
            }
            set
            {
                // Stored unchanged, whatever Jack2TipTAPFunction holds.
                _jack2TipTAPPreset = value;
                OnPropertyChanged("Jack2TipTAPPreset");
            }
        }





        public int Jack2TipHOLDPreset
        {
            get
            {
                return _jack2TipHOLDPreset;
            }
            set
            {
                // Stored unchanged, whatever Jack2TipHOLDFunction holds.
                _jack2TipHOLDPreset = value;
                OnPropertyChanged("Jack2TipHOLDPreset");
            }
        }




        public int Jack2RingTAPPreset
        {
            get
            {
                return _jack2RingTAPPreset;
            }
            set
            {
                // Stored unchanged, with no range check.
                _jack2RingTAPPreset = value;
                OnPropertyChanged("Jack2RingTAPPreset");
            }
        }





        public int Jack2RingHOLDPreset
        {
            get
            {
                return _jack2RingHOLDPreset;
            }
            set
            {
                // Stored unchanged, with no range check.
                _jack2RingHOLDPreset = value;
                OnPropertyChanged("Jack2RingHOLDPreset");
            }
        }





        public int Jack3TipTAPPreset
        {
            get
            {
                return _jack3TipTAPPreset;
            }
            set
            {
                // Stored unchanged, whatever Jack3TipTAPFunction holds.
                _jack3TipTAPPreset = value;
                OnPropertyChanged("Jack3TipTAPPreset");
            }
        }





        public int Jack3TipHOLDPreset
        {
            get
            {
                return _jack3TipHOLDPreset;
            }
            set
            {
                // Stored unchanged, whatever Jack3TipHOLDFunction holds.
                _jack3TipHOLDPreset = value;
                OnPropertyChanged("Jack3TipHOLDPreset");
            }
        }





        public int Jack3RingTAPPreset
        {
            get
            {
                return _jack3RingTAPPreset;
            }
            set
            {
                // Stored unchanged, with no range check.
                _jack3RingTAPPreset = value;
                OnPropertyChanged("Jack3RingTAPPreset");
            }
        }





        public int Jack3RingHOLDPreset
        {
            get
            {
                return _jack3RingHOLDPreset;
            }
            set
            {
                // Stored unchanged; this is the last of the fourteen preset numbers.
                _jack3RingHOLDPreset = value;
                OnPropertyChanged("Jack3RingHOLDPreset");
            }
        }





        // These Functions define the MidiStack reference.  MidiStack0
        // is a static place in the 'MidiSource.c', which can still be edited.
        // whenever a song is triggered and triggerMidiStackReference is set
        // to a number between 1 and 9, this MidiStack preset is played when
        // the associated Function is chosen. The Functions indicate when the 
        // MidiStack preset is activated.
        // numbers between 1 and 9 indicate the valid MidiStack presets.
        // Number 11 and 10 indicates MidiStack0 position or the repeatedMidiStack0
        // preset respectively.
        // A value of 254 indicates that the same preset as loaded by the
        // previous song.
        // 255 indicates that nothing will be loaded. 
        public int FootTAPStack
        {
            get
            {
                return _footTAPStack;
            }
            set
            {
                // Special numbers such as 254 and 255 are stored like any other int; nothing in
                // this class interprets or limits them, and FootTAPFunction does not reset the
                // value.
                _footTAPStack = value;
                OnPropertyChanged("FootTAPStack");
            }
        }





        public int FootHOLDStack
        {
            get
            {
                return _footHOLDStack;
            }
            set
            {
                // Stored unchanged and independent of FootHOLDFunction.
                _footHOLDStack = value;
                OnPropertyChanged("FootHOLDStack");
            }
        }





        public int Jack1TipTAPStack
        {
            get
            {
                return _jack1TipTAPStack;
            }
            set
            {
                // Stored unchanged; Jack1TipTAPFunction does not reset it.
                _jack1TipTAPStack = value;
                OnPropertyChanged("Jack1TipTAPStack");
            }
        }





        public int Jack1TipHOLDStack
        {
            get
            {
                return _jack1TipHOLDStack;
            }
            set
            {
                // Stored unchanged; Jack1TipHOLDFunction does not reset it.
                _jack1TipHOLDStack = value;
                OnPropertyChanged("Jack1TipHOLDStack");
            }
        }





        public int Jack1RingTAPStack
        {
            get
            {
                return _jack1RingTAPStack;
            }
            set
            {
                // Stored unchanged, with no range check.
                _jack1RingTAPStack = value;
                OnPropertyChanged("Jack1RingTAPStack");
            }
        }





        public int Jack1RingHOLDStack
        {
            get
            {
                return _jack1RingHOLDStack;
            }
            set
            {
                // Stored unchanged, with no range check.
                _jack1RingHOLDStack = value;
                OnPropertyChanged("Jack1RingHOLDStack");
            }
        }





        public int Jack2TipTAPStack
        {
            get
            {
                return _jack2TipTAPStack;
            }
            set
            {
                // Stored unchanged, with no range check.
                _jack2TipTAPStack = value;
                OnPropertyChanged("Jack2TipTAPStack");
            }
        }





        public int Jack2TipHOLDStack
        {
            get
            {
                return _jack2TipHOLDStack;
            }
            set
            {
                // Stored unchanged, with no range check.
                _jack2TipHOLDStack = value;
                OnPropertyChanged("Jack2TipHOLDStack");
            }
        }





        public int Jack2RingTAPStack
        {
            get
            {
                return _jack2RingTAPStack;
            }
            set
            {
                // Stored unchanged, with no range check.
                _jack2RingTAPStack = value;
                OnPropertyChanged("Jack2RingTAPStack");
            }
        }





        public int Jack2RingHOLDStack
        {
            get
            {
                return _jack2RingHOLDStack;
            }
            set
            {
                // Stored unchanged, with no range check.
                _jack2RingHOLDStack = value;
                OnPropertyChanged("Jack2RingHOLDStack");
            }
        }





        public int Jack3TipTAPStack
        {
            get
            {
                return _jack3TipTAPStack;
            }
            set
            {
                // Stored unchanged, with no range check.
                _jack3TipTAPStack = value;
                OnPropertyChanged("Jack3TipTAPStack");
            }
        }





        public int Jack3TipHOLDStack
        {
            get
            {
                return _jack3TipHOLDStack;
            }
            set
            {
                // Stored unchanged, with no range check.
                _jack3TipHOLDStack = value;
                OnPropertyChanged("Jack3TipHOLDStack");
            }
        }





        public int Jack3RingTAPStack
        {
            get
            {
                return _jack3RingTAPStack;
            }
            set
            {
                // Stored unchanged, with no range check.
                _jack3RingTAPStack = value;
                OnPropertyChanged("Jack3RingTAPStack");
            }
        }





        public int Jack3RingHOLDStack
        {
            get
            {
                return _jack3RingHOLDStack;
            }
            set
            {
                // Stored unchanged; this is the last of the fourteen stack numbers.
                _jack3RingHOLDStack = value;
                OnPropertyChanged("Jack3RingHOLDStack");
            }
        }





        public string FootTAPPresetVisible
        {
            get
            {
                return _footTAPPresetVisible;
            }
            set
            {
                // Outside code may also assign any string here, and the next FootTAPFunction
                // assignment overwrites it with "Visible" or "Hidden".
                _footTAPPresetVisible = value;
                OnPropertyChanged("FootTAPPresetVisible");
            }
        }






        public string FootHOLDPresetVisible
        {
            get
            {
                return _footHOLDPresetVisible;
            }
            set
            {
                // This is overwritten by every FootHOLDFunction assignment; it is "Visible" only
                // for code 9.
                _footHOLDPresetVisible = value;
                OnPropertyChanged("FootHOLDPresetVisible");
            }
        }





        public string FootTAPStackVisible
        {
            get
            {
                return _footTAPStackVisible;
            }
            set
            {
                // This is overwritten by every FootTAPFunction assignment; it is "Visible" only
                // for code 11.
                _footTAPStackVisible = value;
                OnPropertyChanged("FootTAPStackVisible");
            }
        }





        public string FootHOLDStackVisible
        {
            get
            {
                return _footHOLDStackVisible;
            }
            set
            {
                // This is overwritten by every FootHOLDFunction assignment; it is "Visible" only
                // for code 10.
                _footHOLDStackVisible = value;
                OnPropertyChanged("FootHOLDStackVisible");
            }
        }





        public string Jack1TipTAPPresetVisible
        {
            get
            {
                return _jack1TipTAPPresetVisible;
            }
            set
            {
                // This is "Visible" only after Jack1TipTAPFunction is set to 10.
                _jack1TipTAPPresetVisible = value;
                OnPropertyChanged("Jack1TipTAPPresetVisible");
            }
        }





        public string Jack1TipHOLDPresetVisible
        {
            get
            {
                return _jack1TipHOLDPresetVisible;
            }
            set
            {
                // This is "Visible" only after Jack1TipHOLDFunction is set to 9.
                _jack1TipHOLDPresetVisible = value;
                OnPropertyChanged("Jack1TipHOLDPresetVisible");
            }
        }





        public string Jack1TipTAPStackVisible
        {
            get
            {
                return _jack1TipTAPStackVisible;
            }
            set
            {
                // This is "Visible" only after Jack1TipTAPFunction is set to 11.
                _jack1TipTAPStackVisible = value;
                OnPropertyChanged("Jack1TipTAPStackVisible");
            }
        }





        public string Jack1TipHOLDStackVisible
        {
            get
            {
                return _jack1TipHOLDStackVisible;
            }
            set
            {
                // This is "Visible" only after Jack1TipHOLDFunction is set to 10.
                _jack1TipHOLDStackVisible = value;
                OnPropertyChanged("Jack1TipHOLDStackVisible");
            }
        }





        public string Jack1RingTAPPresetVisible
        {
            get
            {
                return _jack1RingTAPPresetVisible;
            }
            set
            {
                // This is "Visible" only after Jack1RingTAPFunction is set to 10.
                _jack1RingTAPPresetVisible = value;
                OnPropertyChanged("Jack1RingTAPPresetVisible");
            }
        }





        public string Jack1RingHOLDPresetVisible
        {
            get
            {
                return _jack1RingHOLDPresetVisible;
            }
            set
            {
                // This is "Visible" only after Jack1RingHOLDFunction is set to 9.
                _jack1RingHOLDPresetVisible = value;
                OnPropertyChanged("Jack1RingHOLDPresetVisible");
            }
        }





        public string Jack1RingTAPStackVisible
        {
            get
            {
                return _jack1RingTAPStackVisible;
            }
            set
            {
                // This is "Visible" only after Jack1RingTAPFunction is set to 11.
                _jack1RingTAPStackVisible = value;
                OnPropertyChanged("Jack1RingTAPStackVisible");
            }
        }





        public string Jack1RingHOLDStackVisible
        {
            get
            {
                return _jack1RingHOLDStackVisible;
            }
            set
            {
                // This is "Visible" only after Jack1RingHOLDFunction is set to 10.
                _jack1RingHOLDStackVisible = value;
                OnPropertyChanged("Jack1RingHOLDStackVisible");
            }
        }





        public string Jack2TipTAPPresetVisible
        {
            get
            {
                return _jack2TipTAPPresetVisible;
            }
            set
            {
                // This is "Visible" only after Jack2TipTAPFunction is set to 10.
                _jack2TipTAPPresetVisible = value;
                OnPropertyChanged("Jack2TipTAPPresetVisible");
            }
        }





        public string Jack2TipHOLDPresetVisible
        {
            get
            {
                return _jack2TipHOLDPresetVisible;
            }
            set
            {
                // This is "Visible" only after Jack2TipHOLDFunction is set to 9.
                _jack2TipHOLDPresetVisible = value;
                OnPropertyChanged("Jack2TipHOLDPresetVisible");
            }
        }





        public string Jack2TipTAPStackVisible
        {
            get
            {
                return _jack2TipTAPStackVisible;
            }
            set
            {
                // This is "Visible" only after Jack2TipTAPFunction is set to 11.
                _jack2TipTAPStackVisible = value;
                OnPropertyChanged("Jack2TipTAPStackVisible");
            }
        }





        public string Jack2TipHOLDStackVisible
        {
            get
            {
                return _jack2TipHOLDStackVisible;
            }
            set
            {
                // This is "Visible" only after Jack2TipHOLDFunction is set to 10.
                _jack2TipHOLDStackVisible = value;
                OnPropertyChanged("Jack2TipHOLDStackVisible");
            }
        }





        public string Jack2RingTAPPresetVisible
        {
            get
            {
                return _jack2RingTAPPresetVisible;
            }
            set
            {
                // This is "Visible" only after Jack2RingTAPFunction is set to 10.
                _jack2RingTAPPresetVisible = value;
                OnPropertyChanged("Jack2RingTAPPresetVisible");
            }
        }





        public string Jack2RingHOLDPresetVisible
        {
            get
            {
                return _jack2RingHOLDPresetVisible;
            }
            set
            {
                // This is "Visible" only after Jack2RingHOLDFunction is set to 9.
                _jack2RingHOLDPresetVisible = value;
                OnPropertyChanged("Jack2RingHOLDPresetVisible");
            }
        }





        public string Jack2RingTAPStackVisible
        {
            get
            {
                return _jack2RingTAPStackVisible;
            }
            set
            {
                // This is "Visible" only after Jack2RingTAPFunction is set to 11.
                _jack2RingTAPStackVisible = value;
                OnPropertyChanged("Jack2RingTAPStackVisible");
            }
        }





        public string Jack2RingHOLDStackVisible
        {
            get
            {
                return _jack2RingHOLDStackVisible;
            }
            set
            {
                // This is "Visible" only after Jack2RingHOLDFunction is set to 10.
                _jack2RingHOLDStackVisible = value;
                OnPropertyChanged("Jack2RingHOLDStackVisible");
            }
        }





        public string Jack3TipTAPPresetVisible
        {
            get
            {
                return _jack3TipTAPPresetVisible;
            }
            set
            {
                // This is "Visible" only after Jack3TipTAPFunction is set to 10.
                _jack3TipTAPPresetVisible = value;
                OnPropertyChanged("Jack3TipTAPPresetVisible");
            }
        }





        public string Jack3TipHOLDPresetVisible
        {
            get
            {
                return _jack3TipHOLDPresetVisible;
            }
            set
            {
                // This is "Visible" only after Jack3TipHOLDFunction is set to 9.
                _jack3TipHOLDPresetVisible = value;
                OnPropertyChanged("Jack3TipHOLDPresetVisible");
            }
        }





        public string Jack3TipTAPStackVisible
        {
            get
            {
                return _jack3TipTAPStackVisible;
            }
            set
            {
                // This is "Visible" only after Jack3TipTAPFunction is set to 11.
                _jack3TipTAPStackVisible = value;
                OnPropertyChanged("Jack3TipTAPStackVisible");
            }
        }





        public string Jack3TipHOLDStackVisible
        {
            get
            {
                return _jack3TipHOLDStackVisible;
            }
            set
            {
                // This is "Visible" only after Jack3TipHOLDFunction is set to 10.
                _jack3TipHOLDStackVisible = value;
                OnPropertyChanged("Jack3TipHOLDStackVisible");
            }
        }





        public string Jack3RingTAPPresetVisible
        {
            get
            {
                return _jack3RingTAPPresetVisible;
            }
            set
            {
                // This is "Visible" only after Jack3RingTAPFunction is set to 10.
                _jack3RingTAPPresetVisible = value;
                OnPropertyChanged("Jack3RingTAPPresetVisible");
            }
        }





        public string Jack3RingHOLDPresetVisible
        {
            get
            {
                return _jack3RingHOLDPresetVisible;
            }
            set
            {
                // This is "Visible" only after Jack3RingHOLDFunction is set to 9.
                _jack3RingHOLDPresetVisible = value;
                OnPropertyChanged("Jack3RingHOLDPresetVisible");
            }
        }





        public string Jack3RingTAPStackVisible
        {
            get
            {
                return _jack3RingTAPStackVisible;
            }
            set
            {
                // This is "Visible" only after Jack3RingTAPFunction is set to 11.
                _jack3RingTAPStackVisible = value;
                OnPropertyChanged("Jack3RingTAPStackVisible");
            }
        }





        public string Jack3RingHOLDStackVisible
        {
            get
            {
                return _jack3RingHOLDStackVisible;
            }
            set
            {
                // This is "Visible" only after Jack3RingHOLDFunction is set to 10; like the other
                // 27, it is null until then.
                _jack3RingHOLDStackVisible = value;
                OnPropertyChanged("Jack3RingHOLDStackVisible");
            }
        }





        // These values choose the mode of each jack and which of its
        // settings are shown.
        // 0 = static, 1 = pulses, 2 = jack settings, 3 = expression stack (jack one only).
        public int JackOne
        {
            get
            {
                return _jackOne;
            }
            set
            {
                // All four strings are reset to "Hidden" first and then at most one is set to
                // "Visible". The chosen string therefore gets two OnPropertyChanged calls: value
                // 1, for example, notifies NumPulsesOneVisible as "Hidden" and then as "Visible".
                StaticOneVisible = "Hidden";
                NumPulsesOneVisible = "Hidden";
                ExpStackVisible = "Hidden";
                Jack1Visible = "Hidden";
                // The branches are exclusive, and a value outside 0 to 3, such as 4 or -1, leaves
                // all four strings "Hidden" while still being stored.
                if (value == 0)
                {
                    StaticOneVisible = "Visible";
                }
                else if (value == 1)
                {
                    NumPulsesOneVisible = "Visible";
                }
                else if (value == 2)
                {
                    Jack1Visible = "Visible";
                }
                else if (value == 3)
                {
                    ExpStackVisible = "Visible";
                }
                // The mode is stored after its strings, so the strings' OnPropertyChanged calls
                // come before JackOne's own call.
                _jackOne = value;
                OnPropertyChanged("JackOne");
            }
        }

        public int JackOneStatic
        {
            get
            {
                return _jackOneStatic;
            }
            set
            {
                // The static value is kept while JackOne hides it, and changing the mode does not
                // reset it.
                _jackOneStatic = value;
                OnPropertyChanged("JackOneStatic");
            }
        }





        public int JackOnePulses
        {
            get
            {
                return _jackOnePulses;
            }
            set
            {
                // The pulse count is kept while JackOne is in another mode.
                _jackOnePulses = value;
                OnPropertyChanged("JackOnePulses");
            }
        }





        public int ExpStack
        {
            get
            {
                return _expStack;
            }
            set
            {
                // ExpStack is stored on its own; only JackOne's mode 3 touches the matching
                // ExpStackVisible string.
                _expStack = value;
                OnPropertyChanged("ExpStack");
            }
        }





        public string Jack1Visible
        {
            get
            {
                return _jack1Visible;
            }
            set
            {
                // JackOne writes this string on every call: "Visible" for mode 2, "Hidden"
                // otherwise.
                _jack1Visible = value;
                OnPropertyChanged("Jack1Visible");
            }
        }






        public string NumPulsesOneVisible
        {
            get
            {
                return _numPulsesOneVisible;
            }
            set
            {
                // JackOne writes this string on every call: "Visible" for mode 1, "Hidden"
                // otherwise.
                _numPulsesOneVisible = value;
                OnPropertyChanged("NumPulsesOneVisible");
            }
        }





        public string StaticOneVisible
        {
            get
            {
                return _staticOneVisible;
            }
            set
            {
                // JackOne writes this string on every call: "Visible" for mode 0, "Hidden"
                // otherwise.
                _staticOneVisible = value;
                OnPropertyChanged("StaticOneVisible");
            }
        }





        public string ExpStackVisible
        {
            get
            {
                return _expStackVisible;
            }
            set
            {
                // Only JackOne writes this string; JackTwo, JackThree and JackFour leave it as it
                // is.
                _expStackVisible = value;
                OnPropertyChanged("ExpStackVisible");
            }
        }





        public int JackTwo
        {
            get
            {
                return _jackTwo;
            }
            set
            {
                // Unlike JackOne, this setter leaves ExpStackVisible alone, so mode 3 here hides
                // all three jack two strings. Modes 0, 1 and 2 each show exactly one.
                StaticTwoVisible = "Hidden";
                NumPulsesTwoVisible = "Hidden";
                Jack2Visible = "Hidden";
                if (value == 0)
                {
                    StaticTwoVisible = "Visible";
                }
                else if (value == 1)
                {
                    NumPulsesTwoVisible = "Visible";
                }
                else if (value == 2)
                {
                    Jack2Visible = "Visible";
                }
                // Any int is stored, including modes that hide every string.
                _jackTwo = value;
                OnPropertyChanged("JackTwo");
            }
        }





        public int JackTwoStatic
        {
            get
            {
                return _jackTwoStatic;
            }
            set
            {
                // The value is kept while JackTwo is in another mode.
                _jackTwoStatic = value;
                OnPropertyChanged("JackTwoStatic");
            }
        }





        public int JackTwoPulses
        {
            get
            {
                return _jackTwoPulses;
            }
            set
            {
                // The value is kept while JackTwo is in another mode.
                _jackTwoPulses = value;
                OnPropertyChanged("JackTwoPulses");
            }
        }





        public string Jack2Visible
        {
            get
            {
                return _jack2Visible;
            }
            set
            {
                // JackTwo writes this string on every call: "Visible" for mode 2 only.
                _jack2Visible = value;
                OnPropertyChanged("Jack2Visible");
            }
        }





        public string NumPulsesTwoVisible
        {
            get
            {
                return _numPulsesTwoVisible;
            }
            set
            {
                // JackTwo writes this string on every call: "Visible" for mode 1 only.
                _numPulsesTwoVisible = value;
                OnPropertyChanged("NumPulsesTwoVisible");
            }
        }





        public string StaticTwoVisible
        {
            get
            {
                return _staticTwoVisible;
            }
            set
            {
                // JackTwo writes this string on every call: "Visible" for mode 0 only.
                _staticTwoVisible = value;
                OnPropertyChanged("StaticTwoVisible");
            }
        }





        public int JackThree
        {
            get
            {
                return _jackThree;
            }
            set
            {
                // This works like JackTwo: the three jack three strings are hidden first, then 0,
                // 1 or 2 shows one of them, and any other value leaves them all hidden.
                StaticThreeVisible = "Hidden";
                NumPulsesThreeVisible = "Hidden";
                Jack3Visible = "Hidden";
                if (value == 0)
                {
                    StaticThreeVisible = "Visible";
                }
                else if (value == 1)
                {
                    NumPulsesThreeVisible = "Visible";
                }
                else if (value == 2)
                {
                    Jack3Visible = "Visible";
                }
                // Stored after the strings, as in the other jack mode setters.
                _jackThree = value;
                OnPropertyChanged("JackThree");
            }
        }





        public int JackThreeStatic
        {
            get
            {
                return _jackThreeStatic;
            }
            set
            {
                // The value is kept while JackThree is in another mode.
                _jackThreeStatic = value;
                OnPropertyChanged("JackThreeStatic");
            }
        }





        public int JackThreePulses
        {
            get
            {
                return _jackThreePulses;
            }
            set
            {
                // The value is kept while JackThree is in another mode.
                _jackThreePulses = value;
                OnPropertyChanged("JackThreePulses");
            }
        }





        public string Jack3Visible
        {
            get
            {
                return _jack3Visible;
            }
            set
            {
                // JackThree writes this string on every call: "Visible" for mode 2 only.
                _jack3Visible = value;
                OnPropertyChanged("Jack3Visible");
            }
        }





        public string NumPulsesThreeVisible
        {
            get
            {
                return _numPulsesThreeVisible;
            }
            set
            {
                // JackThree writes this string on every call: "Visible" for mode 1 only.
                _numPulsesThreeVisible = value;
                OnPropertyChanged("NumPulsesThreeVisible");
            }
        }





        public string StaticThreeVisible
        {
            get
            {
                return _staticThreeVisible;
            }
            set
            {
                // JackThree writes this string on every call: "Visible" for mode 0 only.
                _staticThreeVisible = value;
                OnPropertyChanged("StaticThreeVisible");
            }
        }





        public int JackFour
        {
            get
            {
                return _jackFour;
            }
            set
            {
                // Only modes 0 and 1 are mapped here. Mode 2 or any other value hides both
                // strings, since jack four has no third display string.
                StaticFourVisible = "Hidden";
                NumPulsesFourVisible = "Hidden";
                if (value == 0)
                {
                    StaticFourVisible = "Visible";
                }
                else if (value == 1)
                {
                    NumPulsesFourVisible = "Visible";
                }
                // The value is stored even when no string was made "Visible".
                _jackFour = value;
                OnPropertyChanged("JackFour");

            }

        }





        public int JackFourStatic
        {
            get
            {
                return _jackFourStatic;
            }
            set
            {
                // The value is kept while JackFour is in another mode.
                _jackFourStatic = value;
                OnPropertyChanged("JackFourStatic");
            }
        }





        public int JackFourPulses
        {
            get
            {
                return _jackFourPulses;
            }
            set
            {
                // The value is kept while JackFour is in another mode.
                _jackFourPulses = value;
                OnPropertyChanged("JackFourPulses");
            }
        }





        public string NumPulsesFourVisible
        {
            get
            {
                return _numPulsesFourVisible;
            }
            set
            {
                // JackFour writes this string on every call: "Visible" for mode 1 only.
                _numPulsesFourVisible = value;
                OnPropertyChanged("NumPulsesFourVisible");
            }
        }





        public string StaticFourVisible
        {
            get
            {
                return _staticFourVisible;
            }
            set
            {
                // JackFour writes this string on every call: "Visible" for mode 0 only.
                _staticFourVisible = value;
                OnPropertyChanged("StaticFourVisible");
            }

        }





        // This function will convert the input integer from the program
        // to a readable string hex code.
        private string ConvertColour(int col)
        {
            // The fallback is set first, so any index that matches no branch below, such as 20, -1
            // or int.MaxValue, returns "NOTaCOLOUR" without throwing.
            string foundColour = "NOTaCOLOUR";
            // Indices 0 to 19 each map to one seven-character string of the form "#" plus six hex
            // digits, twenty strings in all. The checks run in order and only the first match
            // assigns; for example, 3 returns "#ff0000".
            if (col == 0)
            {
                foundColour = "#000000";
            }
            else if (col == 1)
            {
                foundColour = "#FFFFFF";
            }
            else if (col == 2)
            {
                foundColour = "#6a0000";
            }
            else if (col == 3)
            {
                foundColour = "#ff0000";
            }
            else if (col == 4)
            {
                foundColour = "#ff8080";
            }
            else if (col == 5)
            {
                foundColour = "#6a6a00";
            }
            else if (col == 6)
            {
                foundColour = "#ffff00";
            }
            else if (col == 7)
            {
                foundColour = "#ffff80";
            }
            else if (col == 8)
            {
                foundColour = "#006a00";
            }
            else if (col == 9)
            {
                foundColour = "#00ff00";
            }
            else if (col == 10)
            {
                foundColour = "#80ff80";
            }
            else if (col == 11)
            {
                foundColour = "#006a6a";
            }
            else if (col == 12)
            {
                foundColour = "#00ffff";
            }
            else if (col == 13)
            {
                foundColour = "#95ffff";
            }
            else if (col == 14)
            {
                foundColour = "#00006a";
            }
            else if (col == 15)
            {
                foundColour = "#0000ff";
            }
            else if (col == 16)
            {
                foundColour = "#8080ff";
            }
            else if (col == 17)
            {
                foundColour = "#6a006a";
            }
            else if (col == 18)
            {
                foundColour = "#ff00ff";
            }
            else if (col == 19)
            {
                foundColour = "#ff95ff";
            }
            // The result is returned unchanged. Both colour setters call this before storing their
            // index, and nothing else in the class calls it.
            return foundColour;
        }



    }
}
