/*
 * Saves and loads the app's songs, MIDI stacks, message library and global settings as text lines
 * of the form Tag] followed by fixed-width values, all held in static members. Numbers are
 * zero-padded by GetNumberReadyForSave, names are padded with backticks by GetNameReadyForSave,
 * and BuildSection puts the tag in front. OpenFile reverses this: it flags each tag it finds,
 * fetches the line with GetFullLineFromData, slices it at the width GetDataFromFile picks, and
 * parses the pieces. It reads the Global line by character offset instead. BuildStringToSave
 * writes every section and BuildStringToSend writes only the flagged ones. Save and load widths
 * must match, because nothing separates one value from the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using Microsoft.Win32;
using System.IO;
using System.Collections.ObjectModel;

namespace quartzappwindows
{
    /// <summary>
    /// Every member the methods use is static, so all callers share one set of loaded lists, flags
    /// and settings, and an instance adds no state of its own. Loading a file overwrites the lists
    /// for the sections that file contains and leaves the other lists as they were.
    /// </summary>
    public class FileHandler
    {
        /// <summary>
        /// Each SECTIONNAME value is the tag that begins a record line, followed by ']' and the
        /// record body. BuildSection writes the tag. OpenFile's scan looks for tag plus ']'
        /// anywhere in a line, while GetFullLineFromData needs the text before a line's first ']'
        /// to equal the tag exactly. Renaming one changes the file format: files that carry the
        /// earlier tag will no longer load that section.
        /// </summary>
        public static string midiStackNameSECTIONNAME = "MidiStackNames";
        public static string midiStackMessageNameSECTIONNAME = "MidiStackMessageNames";
        /// <summary>
        /// The six Library tags describe one message library as parallel records. Entry i in each
        /// of them belongs to the same library item, because the save loops write all six in a
        /// single pass.
        /// </summary>
        public static string libraryManufacturerSECTIONNAME = "LibraryManufacturers";
        public static string libraryDeviceSECTIONNAME = "LibraryDevices";
        public static string libraryActionSECTIONNAME = "LibraryActions";
        public static string libraryTypeSECTIONNAME = "LibraryTypes";
        public static string libraryMessageSECTIONNAME = "LibraryMessages";
        public static string libraryValueSECTIONNAME = "LibraryValues";
        /// <summary>
        /// Song-name record: one fixed-width, backtick-padded slot per song, as wide as properName.
        /// </summary>
        public static string nameSECTIONNAME = "Name";
        /// <summary>
        /// Tempo record: one 3-digit number per song, so tempos 120 and 90 are stored as "120090".
        /// </summary>
        public static string tempoSECTIONNAME = "Tempos";
        /// <summary>
        /// These three tags carry two layouts. Saved files hold ten 3-digit values per stack in
        /// stack order. BuildStringToSend instead writes, for each selected stack, its 3-digit
        /// index followed by its ten values.
        /// </summary>
        public static string midiStackMessageChannelSECTIONNAME = "MidiStackMessageChannels";
        public static string midiStackMessageMessageSECTIONNAME = "MidiStackMessageMessages";
        public static string midiStackMessageValueSECTIONNAME = "MidiStackMessageValues";
        /// <summary>
        /// Fractions and FontSizes take one digit per song, so each value must stay within 0-9 to
        /// keep the later songs aligned.
        /// </summary>
        public static string fractionSECTIONNAME = "Fractions";
        public static string fontSizeSECTIONNAME = "FontSizes";
        /// <summary>
        /// Colour records use two digits per song. The single-line import in OpenFile subtracts one
        /// from each colour it reads, while tagged colour records load as stored.
        /// </summary>
        public static string backgroundColourSECTIONNAME = "BackgroundColours";
        public static string foregroundColourSECTIONNAME = "ForegroundColours";
        /// <summary>
        /// Each division record holds one 2-digit value per song, for each of the five divisions.
        /// </summary>
        public static string divisionOneSECTIONNAME = "DivisionOnes";
        public static string divisionTwoSECTIONNAME = "DivisionTwos";
        public static string divisionThreeSECTIONNAME = "DivisionThrees";
        public static string divisionFourSECTIONNAME = "DivisionFours";
        public static string divisionMidiSECTIONNAME = "DivisionMidis";
        /// <summary>
        /// NumPulses records hold the 2-digit codes produced by convertOneToPulses and its three
        /// siblings, one per song and jack.
        /// </summary>
        public static string numPulsesOneSECTIONNAME = "NumPulsesOnes";
        public static string numPulsesTwoSECTIONNAME = "NumPulsesTwos";
        public static string numPulsesThreeSECTIONNAME = "NumPulsesThrees";
        public static string numPulsesFourSECTIONNAME = "NumPulsesFours";
        /// <summary>
        /// One 3-digit stack reference per song.
        /// </summary>
        public static string midiStackReferenceSECTIONNAME = "MidiStackReferences";
        /// <summary>
        /// One 3-digit byte per song, with three option flags packed into bits 7, 6 and 4. OpenFile
        /// unpacks it into StopMidiClocks, StopRepeatingMessages and MimicFootswitchs.
        /// </summary>
        public static string presetOptionsSECTIONNAME = "PresetOptions";
        /// <summary>
        /// Program and bank changes take three digits per song.
        /// </summary>
        public static string programChangesSECTIONNAME = "ProgramChanges";
        public static string bankChangesSECTIONNAME = "BankChanges";
        /// <summary>
        /// The Setlist body is always 128 three-digit song ids, 384 characters in all, with 255
        /// filling the unused slots.
        /// </summary>
        public static string setlistSECTIONNAME = "Setlist";
        /// <summary>
        /// The fourteen Function tags each hold one 2-digit value per song. They cover foot tap and
        /// hold, plus tip and ring, each with tap and hold, on three jacks.
        /// </summary>
        public static string footTapFunctionSECTIONNAME = "FootTapFunction";
        public static string footHoldFunctionSECTIONNAME = "FootHoldFunction";
        public static string jack1TipTapFunctionSECTIONNAME = "Jack1TipTapFunction";
        public static string jack1TipHoldFunctionSECTIONNAME = "Jack1TipHoldFunction";
        public static string jack1RingTapFunctionSECTIONNAME = "Jack1RingTapFunction";
        public static string jack1RingHoldFunctionSECTIONNAME = "Jack1RingHoldFunction";
        public static string jack2TipTapFunctionSECTIONNAME = "Jack2TipTapFunction";
        public static string jack2TipHoldFunctionSECTIONNAME = "Jack2TipHoldFunction";
        public static string jack2RingTapFunctionSECTIONNAME = "Jack2RingTapFunction";
        public static string jack2RingHoldFunctionSECTIONNAME = "Jack2RingHoldFunction";
        public static string jack3TipTapFunctionSECTIONNAME = "Jack3TipTapFunction";
        public static string jack3TipHoldFunctionSECTIONNAME = "Jack3TipHoldFunction";
        public static string jack3RingTapFunctionSECTIONNAME = "Jack3RingTapFunction";
        public static string jack3RingHoldFunctionSECTIONNAME = "Jack3RingHoldFunction";
        /// <summary>
        /// The fourteen Preset tags follow the same control layout, with three digits per song.
        /// </summary>
        public static string footTapPresetSECTIONNAME = "FootTapPreset";
        public static string footHoldPresetSECTIONNAME = "FootHoldPreset";
        public static string jack1TipTapPresetSECTIONNAME = "Jack1TipTapPreset";
        public static string jack1TipHoldPresetSECTIONNAME = "Jack1TipHoldPreset";
        public static string jack1RingTapPresetSECTIONNAME = "Jack1RingTapPreset";
        public static string jack1RingHoldPresetSECTIONNAME = "Jack1RingHoldPreset";
        public static string jack2TipTapPresetSECTIONNAME = "Jack2TipTapPreset";
        public static string jack2TipHoldPresetSECTIONNAME = "Jack2TipHoldPreset";
        public static string jack2RingTapPresetSECTIONNAME = "Jack2RingTapPreset";
        public static string jack2RingHoldPresetSECTIONNAME = "Jack2RingHoldPreset";
        public static string jack3TipTapPresetSECTIONNAME = "Jack3TipTapPreset";
        public static string jack3TipHoldPresetSECTIONNAME = "Jack3TipHoldPreset";
        public static string jack3RingTapPresetSECTIONNAME = "Jack3RingTapPreset";
        public static string jack3RingHoldPresetSECTIONNAME = "Jack3RingHoldPreset";
        /// <summary>
        /// The fourteen Stack tags follow the same control layout, with three digits per song.
        /// </summary>
        public static string footTapStackSECTIONNAME = "FootTapStack";
        public static string footHoldStackSECTIONNAME = "FootHoldStack";
        public static string jack1TipTapStackSECTIONNAME = "Jack1TipTapStack";
        public static string jack1TipHoldStackSECTIONNAME = "Jack1TipHoldStack";
        public static string jack1RingTapStackSECTIONNAME = "Jack1RingTapStack";
        public static string jack1RingHoldStackSECTIONNAME = "Jack1RingHoldStack";
        public static string jack2TipTapStackSECTIONNAME = "Jack2TipTapStack";
        public static string jack2TipHoldStackSECTIONNAME = "Jack2TipHoldStack";
        public static string jack2RingTapStackSECTIONNAME = "Jack2RingTapStack";
        public static string jack2RingHoldStackSECTIONNAME = "Jack2RingHoldStack";
        public static string jack3TipTapStackSECTIONNAME = "Jack3TipTapStack";
        public static string jack3TipHoldStackSECTIONNAME = "Jack3TipHoldStack";
        public static string jack3RingTapStackSECTIONNAME = "Jack3RingTapStack";
        public static string jack3RingHoldStackSECTIONNAME = "Jack3RingHoldStack";
        /// <summary>
        /// The Global body is a single run of settings at fixed character offsets, not a list.
        /// OpenFile slices it directly rather than through GetDataFromFile, which has no width
        /// entry for it.
        /// </summary>
        public static string globalSECTIONNAME = "Global";
        /// <summary>
        /// ExpStack holds one 3-digit value per song, written as the song's ExpStack plus one.
        /// </summary>
        public static string expStackSECTIONNAME = "ExpStack";

        /// <summary>
        /// Status tags, written by BuildStringToSave. SectionStatus holds the STATUS fields below.
        /// Each of the other three holds 128 three-digit entries from the per-stack status arrays.
        /// </summary>
        public static string sectionStatusSECTIONNAME = "SectionStatus";
        public static string stackChannelStatusSECTIONNAME = "ChannelStatus";
        public static string stackMessageStatusSECTIONNAME = "MessageStatus";
        public static string stackValueStatusSECTIONNAME = "ValueStatus";

        /// <summary>
        /// TOSEND flags choose the sections BuildStringToSend emits. They all start false, and with
        /// every flag false that method returns an empty string. The method only reads these flags,
        /// so they must be set before a send string is built.
        /// </summary>
        public static bool nameTOSEND = false;
        public static bool tempoTOSEND = false;
        /// <summary>
        /// The three stack-message flags switch a whole section on. Within that section,
        /// stackChannelTOSEND, stackMessageTOSEND and stackValueTOSEND choose which stacks appear.
        /// </summary>
        public static bool midiStackMessageChannelTOSEND = false;
        public static bool midiStackMessageMessageTOSEND = false;
        public static bool midiStackMessageValueTOSEND = false;
        public static bool fractionTOSEND = false;
        public static bool fontSizeTOSEND = false;
        public static bool backgroundColourTOSEND = false;
        public static bool foregroundColourTOSEND = false;
        public static bool divisionOneTOSEND = false;
        public static bool divisionTwoTOSEND = false;
        public static bool divisionThreeTOSEND = false;
        public static bool divisionFourTOSEND = false;
        public static bool divisionMidiTOSEND = false;
        public static bool numPulsesOneTOSEND = false;
        public static bool numPulsesTwoTOSEND = false;
        public static bool numPulsesThreeTOSEND = false;
        public static bool numPulsesFourTOSEND = false;
        public static bool midiStackReferenceTOSEND = false;
        public static bool presetOptionsTOSEND = false;
        public static bool programChangesTOSEND = false;
        public static bool bankChangesTOSEND = false;
        public static bool setlistTOSEND = false;
        /// <summary>
        /// One flag per foot and jack record, in the same fourteen-control order as the tags.
        /// </summary>
        public static bool footTapFunctionTOSEND = false;
        public static bool footHoldFunctionTOSEND = false;
        public static bool jack1TipTapFunctionTOSEND = false;
        public static bool jack1TipHoldFunctionTOSEND = false;
        public static bool jack1RingTapFunctionTOSEND = false;
        public static bool jack1RingHoldFunctionTOSEND = false;
        public static bool jack2TipTapFunctionTOSEND = false;
        public static bool jack2TipHoldFunctionTOSEND = false;
        public static bool jack2RingTapFunctionTOSEND = false;
        public static bool jack2RingHoldFunctionTOSEND = false;
        public static bool jack3TipTapFunctionTOSEND = false;
        public static bool jack3TipHoldFunctionTOSEND = false;
        public static bool jack3RingTapFunctionTOSEND = false;
        public static bool jack3RingHoldFunctionTOSEND = false;
        public static bool footTapPresetTOSEND = false;
        public static bool footHoldPresetTOSEND = false;
        public static bool jack1TipTapPresetTOSEND = false;
        public static bool jack1TipHoldPresetTOSEND = false;
        public static bool jack1RingTapPresetTOSEND = false;
        public static bool jack1RingHoldPresetTOSEND = false;
        public static bool jack2TipTapPresetTOSEND = false;
        public static bool jack2TipHoldPresetTOSEND = false;
        public static bool jack2RingTapPresetTOSEND = false;
        public static bool jack2RingHoldPresetTOSEND = false;
        public static bool jack3TipTapPresetTOSEND = false;
        public static bool jack3TipHoldPresetTOSEND = false;
        public static bool jack3RingTapPresetTOSEND = false;
        public static bool jack3RingHoldPresetTOSEND = false;
        public static bool footTapStackTOSEND = false;
        public static bool footHoldStackTOSEND = false;
        public static bool jack1TipTapStackTOSEND = false;
        public static bool jack1TipHoldStackTOSEND = false;
        public static bool jack1RingTapStackTOSEND = false;
        public static bool jack1RingHoldStackTOSEND = false;
        public static bool jack2TipTapStackTOSEND = false;
        public static bool jack2TipHoldStackTOSEND = false;
        public static bool jack2RingTapStackTOSEND = false;
        public static bool jack2RingHoldStackTOSEND = false;
        public static bool jack3TipTapStackTOSEND = false;
        public static bool jack3TipHoldStackTOSEND = false;
        public static bool jack3RingTapStackTOSEND = false;
        public static bool jack3RingHoldStackTOSEND = false;
        /// <summary>
        /// Gates the Global line in the send string. The line itself is rebuilt from the menu model
        /// on every call.
        /// </summary>
        public static bool globalTOSEND = false;
        public static bool expStackTOSEND = false;
        /// <summary>
        /// Per-stack selections, indexed 0-127. A true entry i makes BuildStringToSend write stack
        /// i's index and ten values by reading MidiStackList[i]. The stack list must therefore be
        /// at least i + 1 long for every true entry.
        /// </summary>
        public static bool[] stackChannelTOSEND = new bool[128];
        public static bool[] stackMessageTOSEND = new bool[128];
        public static bool[] stackValueTOSEND = new bool[128];

        /// <summary>
        /// GETFILE flags record which tags OpenFile saw in the current file. OpenFile clears them
        /// all once the user picks a file, sets them during its scan, and then loads only the
        /// flagged sections. The single-line import also sets the four flags for the sections it
        /// fills.
        /// </summary>
        public static bool nameGETFILE = false;
        public static bool tempoGETFILE = false;
        /// <summary>
        /// The stack-name, stack-message-name and library sections have GETFILE flags but no TOSEND
        /// or STATUS counterpart.
        /// </summary>
        public static bool midiStackNameGETFILE = false;
        public static bool midiStackMessageNameGETFILE = false;
        public static bool midiStackMessageChannelGETFILE = false;
        public static bool midiStackMessageMessageGETFILE = false;
        public static bool midiStackMessageValueGETFILE = false;
        public static bool libraryManufacturerGETFILE = false;
        public static bool libraryDeviceGETFILE = false;
        public static bool libraryActionGETFILE = false;
        public static bool libraryTypeGETFILE = false;
        public static bool libraryMessageGETFILE = false;
        public static bool libraryValueGETFILE = false;
        public static bool fractionGETFILE = false;
        public static bool fontSizeGETFILE = false;
        public static bool backgroundColourGETFILE = false;
        public static bool foregroundColourGETFILE = false;
        public static bool divisionOneGETFILE = false;
        public static bool divisionTwoGETFILE = false;
        public static bool divisionThreeGETFILE = false;
        public static bool divisionFourGETFILE = false;
        public static bool divisionMidiGETFILE = false;
        public static bool numPulsesOneGETFILE = false;
        public static bool numPulsesTwoGETFILE = false;
        public static bool numPulsesThreeGETFILE = false;
        public static bool numPulsesFourGETFILE = false;
        public static bool midiStackReferenceGETFILE = false;
        public static bool presetOptionsGETFILE = false;
        public static bool programChangesGETFILE = false;
        public static bool bankChangesGETFILE = false;
        public static bool setlistGETFILE = false;
        public static bool footTapFunctionGETFILE = false;
        public static bool footHoldFunctionGETFILE = false;
        public static bool jack1TipTapFunctionGETFILE = false;
        public static bool jack1TipHoldFunctionGETFILE = false;
        public static bool jack1RingTapFunctionGETFILE = false;
        public static bool jack1RingHoldFunctionGETFILE = false;
        public static bool jack2TipTapFunctionGETFILE = false;
        public static bool jack2TipHoldFunctionGETFILE = false;
        public static bool jack2RingTapFunctionGETFILE = false;
        public static bool jack2RingHoldFunctionGETFILE = false;
        public static bool jack3TipTapFunctionGETFILE = false;
        public static bool jack3TipHoldFunctionGETFILE = false;
        public static bool jack3RingTapFunctionGETFILE = false;
        public static bool jack3RingHoldFunctionGETFILE = false;
        public static bool footTapPresetGETFILE = false;
        public static bool footHoldPresetGETFILE = false;
        public static bool jack1TipTapPresetGETFILE = false;
        public static bool jack1TipHoldPresetGETFILE = false;
        public static bool jack1RingTapPresetGETFILE = false;
        public static bool jack1RingHoldPresetGETFILE = false;
        public static bool jack2TipTapPresetGETFILE = false;
        public static bool jack2TipHoldPresetGETFILE = false;
        public static bool jack2RingTapPresetGETFILE = false;
        public static bool jack2RingHoldPresetGETFILE = false;
        public static bool jack3TipTapPresetGETFILE = false;
        public static bool jack3TipHoldPresetGETFILE = false;
        public static bool jack3RingTapPresetGETFILE = false;
        public static bool jack3RingHoldPresetGETFILE = false;
        public static bool footTapStackGETFILE = false;
        public static bool footHoldStackGETFILE = false;
        public static bool jack1TipTapStackGETFILE = false;
        public static bool jack1TipHoldStackGETFILE = false;
        public static bool jack1RingTapStackGETFILE = false;
        public static bool jack1RingHoldStackGETFILE = false;
        public static bool jack2TipTapStackGETFILE = false;
        public static bool jack2TipHoldStackGETFILE = false;
        public static bool jack2RingTapStackGETFILE = false;
        public static bool jack2RingHoldStackGETFILE = false;
        public static bool jack3TipTapStackGETFILE = false;
        public static bool jack3TipHoldStackGETFILE = false;
        public static bool jack3RingTapStackGETFILE = false;
        public static bool jack3RingHoldStackGETFILE = false;
        public static bool globalGETFILE = false;
        public static bool expStackGETFILE = false;

        /// <summary>
        /// BuildSectionStatusToSave writes these STATUS values as the SectionStatus record, three
        /// digits each in a fixed order. A value over 999 would widen its slot and shift the rest.
        /// The NumPulses, stack-name and library sections have no STATUS field.
        /// </summary>
        public static int nameSTATUS = 0;
        public static int tempoSTATUS = 0;
        public static int midiStackMessageChannelSTATUS = 0;
        public static int midiStackMessageMessageSTATUS = 0;
        public static int midiStackMessageValueSTATUS = 0;
        public static int fractionSTATUS = 0;
        public static int fontSizeSTATUS = 0;
        public static int backgroundColourSTATUS = 0;
        public static int foregroundColourSTATUS = 0;
        public static int divisionOneSTATUS = 0;
        public static int divisionTwoSTATUS = 0;
        public static int divisionThreeSTATUS = 0;
        public static int divisionFourSTATUS = 0;
        public static int divisionMidiSTATUS = 0;
        public static int midiStackReferenceSTATUS = 0;
        public static int presetOptionsSTATUS = 0;
        public static int programChangesSTATUS = 0;
        public static int bankChangesSTATUS = 0;
        public static int setlistSTATUS = 0;
        public static int footTapFunctionSTATUS = 0;
        public static int footHoldFunctionSTATUS = 0;
        public static int jack1TipTapFunctionSTATUS = 0;
        public static int jack1TipHoldFunctionSTATUS = 0;
        public static int jack1RingTapFunctionSTATUS = 0;
        public static int jack1RingHoldFunctionSTATUS = 0;
        public static int jack2TipTapFunctionSTATUS = 0;
        public static int jack2TipHoldFunctionSTATUS = 0;
        public static int jack2RingTapFunctionSTATUS = 0;
        public static int jack2RingHoldFunctionSTATUS = 0;
        public static int jack3TipTapFunctionSTATUS = 0;
        public static int jack3TipHoldFunctionSTATUS = 0;
        public static int jack3RingTapFunctionSTATUS = 0;
        public static int jack3RingHoldFunctionSTATUS = 0;
        public static int footTapPresetSTATUS = 0;
        public static int footHoldPresetSTATUS = 0;
        public static int jack1TipTapPresetSTATUS = 0;
        public static int jack1TipHoldPresetSTATUS = 0;
        public static int jack1RingTapPresetSTATUS = 0;
        public static int jack1RingHoldPresetSTATUS = 0;
        public static int jack2TipTapPresetSTATUS = 0;
        public static int jack2TipHoldPresetSTATUS = 0;
        public static int jack2RingTapPresetSTATUS = 0;
        public static int jack2RingHoldPresetSTATUS = 0;
        public static int jack3TipTapPresetSTATUS = 0;
        public static int jack3TipHoldPresetSTATUS = 0;
        public static int jack3RingTapPresetSTATUS = 0;
        public static int jack3RingHoldPresetSTATUS = 0;
        public static int footTapStackSTATUS = 0;
        public static int footHoldStackSTATUS = 0;
        public static int jack1TipTapStackSTATUS = 0;
        public static int jack1TipHoldStackSTATUS = 0;
        public static int jack1RingTapStackSTATUS = 0;
        public static int jack1RingHoldStackSTATUS = 0;
        public static int jack2TipTapStackSTATUS = 0;
        public static int jack2TipHoldStackSTATUS = 0;
        public static int jack2RingTapStackSTATUS = 0;
        public static int jack2RingHoldStackSTATUS = 0;
        public static int jack3TipTapStackSTATUS = 0;
        public static int jack3TipHoldStackSTATUS = 0;
        public static int jack3RingTapStackSTATUS = 0;
        public static int jack3RingHoldStackSTATUS = 0;
        public static int globalSTATUS = 0;
        public static int expStackSTATUS = 0;
        /// <summary>
        /// Per-stack status arrays of 128 entries each. They are written as the ChannelStatus,
        /// MessageStatus and ValueStatus records, three digits per stack and 384 characters per
        /// record.
        /// </summary>
        public static int[] stackChannelSTATUS = new int[128];
        public static int[] stackMessageSTATUS = new int[128];
        public static int[] stackValueSTATUS = new int[128];

        /// <summary>
        /// Template for song names. Its length is the width of each name slot, and its backtick
        /// characters are the padding appended after a name. CleanName cuts a loaded name at its
        /// first backtick, so a name containing one loses everything from that point on when
        /// reloaded.
        /// </summary>
        public static string properName = "``````````````````````````````";
        /// <summary>
        /// Tempos take three digits, so they must stay within 0-999; 90 is written as "090".
        /// </summary>
        public static int properTempoLength = 3;
        /// <summary>
        /// Templates for stack names and stack-message names, used the same way as properName.
        /// </summary>
        public static string properMidiStackName = "``````````````````````````````";
        public static string properMidiStackMessageName = "``````````````````````````````";
        /// <summary>
        /// Width for every 3-digit record that has no width of its own: message bytes, program and
        /// bank changes, preset options, status values and ExpStack.
        /// </summary>
        public static int properByteLength = 3;
        /// <summary>
        /// Template for library manufacturer, device and action names. Its length is the width of
        /// each of those slots.
        /// </summary>
        public static string properLibraryName = "````````````````````";
        /// <summary>
        /// Library types, fractions and font sizes are single digits.
        /// </summary>
        public static int properLibraryTypeLength = 1;
        public static int properFractionLength = 1;
        public static int properFontSizeLength = 1;
        /// <summary>
        /// Colours, divisions, pulse codes and foot functions take two digits, so each value must
        /// stay within 0-99.
        /// </summary>
        public static int properColourLength = 2;
        public static int properDivisionLength = 2;
        public static int properNumPulsesLength = 2;
        /// <summary>
        /// Stack references, setlist ids, foot presets and foot stacks take three digits. The
        /// setlist filler 255 fits this width.
        /// </summary>
        public static int properMidiStackReferenceLength = 3;
        public static int properSetlistLength = 3;
        public static int properFootFunctionLength = 2;
        public static int properFootPresetLength = 3;
        public static int properFootStackLength = 3;
        /// <summary>
        /// Stands in for a line break inside a saved name. GetNameReadyForSave replaces
        /// Environment.NewLine with it and CleanName turns each one back, so a literal '[' in a
        /// name reloads as a line break.
        /// </summary>
        public static char newLineCharForName = '[';



        public FileHandler() { }//default contstructor

        /// <summary>
        /// Every line of the last file opened, trimmed in place by OpenFile. All later section
        /// lookups in that load read from this array.
        /// </summary>
        public static string[] AllData { get; set; }
        /// <summary>
        /// Loaded lists, filled by OpenFile with one entry per fixed-width chunk of the matching
        /// record. Each stays null until a file containing its section is read. It keeps its old
        /// contents when a later file lacks that section.
        /// </summary>
        public static List<int> SongTempos { get; set; }
        public static List<string> SongNames { get; set; }
        public static List<string> MidiStackNames { get; set; }

        /// <summary>
        /// Ten names per stack, in stack order, so message m of stack s sits at index s*10+m. For
        /// example, stack 2, message 3 is entry 23.
        /// </summary>
        public static List<string> MidiStackMessageNames { get; set; }

        /// <summary>
        /// Channel entries hold the combined number from GetChannelReadyToSave, which is the
        /// channel plus a per-type base, not a bare channel.
        /// </summary>
        public static List<int> MidiStackMessageChannels { get; set; }

        public static List<int> MidiStackMessageMessages { get; set; }

        public static List<int> MidiStackMessageValues { get; set; }

        /// <summary>
        /// The six library lists are parallel: the same index in each describes one library item.
        /// </summary>
        public static List<string> LibraryManufacturers { get; set; }

        public static List<string> LibraryDevices { get; set; }

        public static List<string> LibraryActions { get; set; }

        public static List<int> LibraryTypes { get; set; }

        public static List<int> LibraryMessages { get; set; }

        public static List<int> LibraryValues { get; set; }

        public static List<int> Fractions { get; set; }
        public static List<int> FontSizes { get; set; }
        public static List<int> BackgroundColours { get; set; }
        public static List<int> ForegroundColours { get; set; }
        public static List<int> DivisionOnes { get; set; }
        public static List<int> DivisionTwos { get; set; }
        public static List<int> DivisionThrees { get; set; }
        public static List<int> DivisionFours { get; set; }
        public static List<int> DivisionMidis { get; set; }
        public static List<int> NumPulsesOnes { get; set; }
        public static List<int> NumPulsesTwos { get; set; }
        public static List<int> NumPulsesThrees { get; set; }
        public static List<int> NumPulsesFours { get; set; }
        public static List<int> MidiStackReferences { get; set; }
        /// <summary>
        /// These three are not records of their own. OpenFile derives them from PresetOptions bits
        /// 7, 6 and 4, one 0-or-1 entry per song, and replaces each list on every load that has
        /// that section.
        /// </summary>
        public static List<int> StopMidiClocks { get; set; }
        public static List<int> StopRepeatingMessages { get; set; }
        public static List<int> MimicFootswitchs { get; set; }
        public static List<int> ProgramChanges { get; set; }
        public static List<int> BankChanges { get; set; }
        /// <summary>
        /// When loaded from a saved file this always holds 128 entries, with 255 in the slots past
        /// the end of the setlist.
        /// </summary>
        public static List<int> Setlist { get; set; }
        public static List<int> FootTapFunction { get; set; }
        public static List<int> FootHoldFunction { get; set; }
        public static List<int> Jack1TipTapFunction { get; set; }
        public static List<int> Jack1TipHoldFunction { get; set; }
        public static List<int> Jack1RingTapFunction { get; set; }
        public static List<int> Jack1RingHoldFunction { get; set; }
        public static List<int> Jack2TipTapFunction { get; set; }
        public static List<int> Jack2TipHoldFunction { get; set; }
        public static List<int> Jack2RingTapFunction { get; set; }
        public static List<int> Jack2RingHoldFunction { get; set; }
        public static List<int> Jack3TipTapFunction { get; set; }
        public static List<int> Jack3TipHoldFunction { get; set; }
        public static List<int> Jack3RingTapFunction { get; set; }
        public static List<int> Jack3RingHoldFunction { get; set; }
        public static List<int> FootTapPreset { get; set; }
        public static List<int> FootHoldPreset { get; set; }
        public static List<int> Jack1TipTapPreset { get; set; }
        public static List<int> Jack1TipHoldPreset { get; set; }
        public static List<int> Jack1RingTapPreset { get; set; }
        public static List<int> Jack1RingHoldPreset { get; set; }
        public static List<int> Jack2TipTapPreset { get; set; }
        public static List<int> Jack2TipHoldPreset { get; set; }
        public static List<int> Jack2RingTapPreset { get; set; }
        public static List<int> Jack2RingHoldPreset { get; set; }
        public static List<int> Jack3TipTapPreset { get; set; }
        public static List<int> Jack3TipHoldPreset { get; set; }
        public static List<int> Jack3RingTapPreset { get; set; }
        public static List<int> Jack3RingHoldPreset { get; set; }
        public static List<int> FootTapStack { get; set; }
        public static List<int> FootHoldStack { get; set; }
        public static List<int> Jack1TipTapStack { get; set; }
        public static List<int> Jack1TipHoldStack { get; set; }
        public static List<int> Jack1RingTapStack { get; set; }
        public static List<int> Jack1RingHoldStack { get; set; }
        public static List<int> Jack2TipTapStack { get; set; }
        public static List<int> Jack2TipHoldStack { get; set; }
        public static List<int> Jack2RingTapStack { get; set; }
        public static List<int> Jack2RingHoldStack { get; set; }
        public static List<int> Jack3TipTapStack { get; set; }
        public static List<int> Jack3TipHoldStack { get; set; }
        public static List<int> Jack3RingTapStack { get; set; }
        public static List<int> Jack3RingHoldStack { get; set; }
        /// <summary>
        /// Raw text of the Global record after its tag. OpenFile slices it by character offset into
        /// the int fields below.
        /// </summary>
        public static string Global { get; set; }
        public static List<int> ExpStack { get; set; }


        /// <summary>
        /// Settings decoded from the Global record. Bit flags hold 0 or 1, and the other fields
        /// hold the parsed digits of their slice. All keep their previous values when the loaded
        /// file has no Global record.
        /// </summary>
        public static int SendMidiClock;
        public static int ReceiveMidiClock;
        public static int SendProgramChanges;
        public static int MidiThru;
        public static int DisplayInMillis;
        public static int RecallOnce;
        public static int RecallSetlist;
        public static int DiamondMod;
        public static int GlobalTempo;
        public static int StopMidiClockThru;
        public static int DisplayNameOnly;
        public static int MetroEnabled;
        public static int MidiChannelIn;
        public static int MidiChannelOut;
        public static int MidiThreshold;
        public static int OneClickLength;
        public static int TwoClickLength;
        public static int ThreeClickLength;
        public static int FourClickLength;
        /// <summary>
        /// Polarities are single digits at offsets 24-27.
        /// </summary>
        public static int OnePolarity;
        public static int TwoPolarity;
        public static int ThreePolarity;
        public static int FourPolarity;
        public static int RepeatingMidiStackReference;
        public static int RepeatingMidiClickAmount;
        /// <summary>
        /// Offsets in the range -49 to 50. Negative offsets are decoded from their stored form,
        /// which is 50 plus the magnitude.
        /// </summary>
        public static int OffsetBpmOne;
        public static int OffsetBpmTwo;
        public static int OffsetBpmThree;
        public static int OffsetBpmFour;
        public static int MidiPulseAmount;
        public static int AudioThreshold;
        public static int LedClickAmount;


        /// <summary>
        /// Channel-conversion and incoming-message channels hold the combined number written by
        /// GetChannelReadyToSave. OpenFile does not split it back into channel and type.
        /// </summary>
        public static int ChannelConvert1Enabled;
        public static int ChannelConvert1ChannelFrom;
        public static int ChannelConvert1ChannelTo;
        public static int ChannelConvert2Enabled;
        public static int ChannelConvert2ChannelFrom;
        public static int ChannelConvert2ChannelTo;
        public static int IncomingTapChannel;
        public static int IncomingTapMessage;
        public static int IncomingTapValue;
        public static int IncomingSetTempoChannel;
        public static int IncomingSetTempoMessage;
        public static int IncomingSetTempoValue;
        public static int IncomingNextPresetChannel;
        public static int IncomingNextPresetMessage;
        public static int IncomingNextPresetValue;
        public static int IncomingPrevPresetChannel;
        public static int IncomingPrevPresetMessage;
        public static int IncomingPrevPresetValue;
        public static int IncomingSetPresetChannel;
        public static int IncomingSetPresetMessage;
        public static int IncomingSetPresetValue;
        public static int IncomingGlobalTempoChannel;
        public static int IncomingGlobalTempoMessage;
        public static int IncomingGlobalTempoValue;
        public static int IncomingDivision1Channel;
        public static int IncomingDivision1Message;
        public static int IncomingDivision1Value;
        public static int IncomingDivision2Channel;
        public static int IncomingDivision2Message;
        public static int IncomingDivision2Value;
        public static int IncomingDivision3Channel;
        public static int IncomingDivision3Message;
        public static int IncomingDivision3Value;
        public static int IncomingDivision4Channel;
        public static int IncomingDivision4Message;
        public static int IncomingDivision4Value;
        public static int IncomingDivisionMidiChannel;
        public static int IncomingDivisionMidiMessage;
        public static int IncomingDivisionMidiValue;
        /// <summary>
        /// Fields from offset 160 onward. When the Global line is too short to contain them,
        /// OpenFile gives them fixed defaults instead.
        /// </summary>
        public static int TftRotation;
        public static int PcMonitorChannel;
        public static int RepeatingDiv;
        public static int IncomingSendStackChannel;
        public static int IncomingSendStackMessage;
        public static int IncomingSendStackValue;
        public static int IncomingRepeatStackChannel;
        public static int IncomingRepeatStackMessage;
        public static int IncomingRepeatStackValue;
        public static int IncomingMidiClockChannel;
        public static int IncomingMidiClockMessage;
        public static int IncomingMidiClockValue;
        /// <summary>
        /// Four digits on disk, where a stored 0 is read as 60.
        /// </summary>
        public static int StackDelay;
        public static int IncomingResetTimersChannel;
        public static int IncomingResetTimersMessage;
        public static int IncomingResetTimersValue;





        /// <summary>
        /// Lets the user pick a file and loads every recognised section into the static members.
        /// Returns false only when the dialog is dismissed. Once a file is chosen it returns true,
        /// even if nothing was recognised or the single-line import was cancelled or rejected.
        /// int.Parse and Substring run without checks, so non-digit text in a numeric record throws
        /// out of this method. So does a Global line shorter than 160 characters.
        /// </summary>
        public static bool OpenFile()
        {
            bool operationSuccessful = false;
            // No filter or starting folder is set, so any file can be chosen.
            OpenFileDialog openFileDialog1 = new OpenFileDialog();


            // ShowDialog returns a nullable bool, and only true (the user confirmed a file)
            // continues. Cancelling leaves every flag, list and setting as it was.
            if (openFileDialog1.ShowDialog() == true)
            {

                // Clearing every flag first stops flags left over from an earlier file from
                // loading sections this file lacks.
                nameGETFILE = false;
                tempoGETFILE = false;
                midiStackNameGETFILE = false;
                midiStackMessageNameGETFILE = false;
                midiStackMessageChannelGETFILE = false;
                midiStackMessageMessageGETFILE = false;
                midiStackMessageValueGETFILE = false;
                libraryManufacturerGETFILE = false;
                libraryDeviceGETFILE = false;
                libraryActionGETFILE = false;
                libraryTypeGETFILE = false;
                libraryMessageGETFILE = false;
                libraryValueGETFILE = false;
                fractionGETFILE = false;
                fontSizeGETFILE = false;
                backgroundColourGETFILE = false;
                foregroundColourGETFILE = false;
                divisionOneGETFILE = false;
                divisionTwoGETFILE = false;
                divisionThreeGETFILE = false;
                divisionFourGETFILE = false;
                divisionMidiGETFILE = false;
                numPulsesOneGETFILE = false;
                numPulsesTwoGETFILE = false;
                numPulsesThreeGETFILE = false;
                numPulsesFourGETFILE = false;
                midiStackReferenceGETFILE = false;
                presetOptionsGETFILE = false;
                programChangesGETFILE = false;
                bankChangesGETFILE = false;
                setlistGETFILE = false;
                footTapFunctionGETFILE = false;
                footHoldFunctionGETFILE = false;
                jack1TipTapFunctionGETFILE = false;
                jack1TipHoldFunctionGETFILE = false;
                jack1RingTapFunctionGETFILE = false;
                jack1RingHoldFunctionGETFILE = false;
                jack2TipTapFunctionGETFILE = false;
                jack2TipHoldFunctionGETFILE = false;
                jack2RingTapFunctionGETFILE = false;
                jack2RingHoldFunctionGETFILE = false;
                jack3TipTapFunctionGETFILE = false;
                jack3TipHoldFunctionGETFILE = false;
                jack3RingTapFunctionGETFILE = false;
                jack3RingHoldFunctionGETFILE = false;
                footTapPresetGETFILE = false;
                footHoldPresetGETFILE = false;
                jack1TipTapPresetGETFILE = false;
                jack1TipHoldPresetGETFILE = false;
                jack1RingTapPresetGETFILE = false;
                jack1RingHoldPresetGETFILE = false;
                jack2TipTapPresetGETFILE = false;
                jack2TipHoldPresetGETFILE = false;
                jack2RingTapPresetGETFILE = false;
                jack2RingHoldPresetGETFILE = false;
                jack3TipTapPresetGETFILE = false;
                jack3TipHoldPresetGETFILE = false;
                jack3RingTapPresetGETFILE = false;
                jack3RingHoldPresetGETFILE = false;
                footTapStackGETFILE = false;
                footHoldStackGETFILE = false;
                jack1TipTapStackGETFILE = false;
                jack1TipHoldStackGETFILE = false;
                jack1RingTapStackGETFILE = false;
                jack1RingHoldStackGETFILE = false;
                jack2TipTapStackGETFILE = false;
                jack2TipHoldStackGETFILE = false;
                jack2RingTapStackGETFILE = false;
                jack2RingHoldStackGETFILE = false;
                jack3TipTapStackGETFILE = false;
                jack3TipHoldStackGETFILE = false;
                jack3RingTapStackGETFILE = false;
                jack3RingHoldStackGETFILE = false;
                globalGETFILE = false;
                expStackGETFILE = false;

                // ReadAllLines splits the file at line breaks, and BuildSection ends each record
                // with one, so each record becomes one array element. A missing or unreadable file
                // throws here.
                AllData = System.IO.File.ReadAllLines(openFileDialog1.FileName);
                for (int i = 0; i < AllData.Length; i++)
                {
                    // Trimming drops surrounding whitespace, so a tag at the start of a line sits
                    // at position 0 for GetFullLineFromData. The trimmed text replaces the
                    // original in AllData, which every later lookup reads.
                    AllData[i] = AllData[i].Trim();

                    // Each test is a separate substring search for tag plus ']', so one line may
                    // set several flags and a repeated tag just sets its flag again. The later
                    // lookup is stricter: it needs the tag to be the whole text before the line's
                    // first ']'.
                    if (AllData[i].Contains(nameSECTIONNAME + "]"))
                    {
                        nameGETFILE = true;
                    }
                    if (AllData[i].Contains(tempoSECTIONNAME + "]"))
                    {
                        tempoGETFILE = true;
                    }
                    if (AllData[i].Contains(midiStackNameSECTIONNAME + "]"))
                    {
                        midiStackNameGETFILE = true;
                    }
                    if (AllData[i].Contains(midiStackMessageNameSECTIONNAME + "]"))
                    {
                        midiStackMessageNameGETFILE = true;
                    }
                    if (AllData[i].Contains(midiStackMessageChannelSECTIONNAME + "]"))
                    {
                        midiStackMessageChannelGETFILE = true;
                    }
                    if (AllData[i].Contains(midiStackMessageMessageSECTIONNAME + "]"))
                    {
                        midiStackMessageMessageGETFILE = true;
                    }
                    if (AllData[i].Contains(midiStackMessageValueSECTIONNAME + "]"))
                    {
                        midiStackMessageValueGETFILE = true;
                    }
                    if (AllData[i].Contains(libraryManufacturerSECTIONNAME + "]"))
                    {
                        libraryManufacturerGETFILE = true;
                    }
                    if (AllData[i].Contains(libraryDeviceSECTIONNAME + "]"))
                    {
                        libraryDeviceGETFILE = true;
                    }
                    if (AllData[i].Contains(libraryActionSECTIONNAME + "]"))
                    {
                        libraryActionGETFILE = true;
                    }
                    if (AllData[i].Contains(libraryTypeSECTIONNAME + "]"))
                    {
                        libraryTypeGETFILE = true;
                    }
                    if (AllData[i].Contains(libraryMessageSECTIONNAME + "]"))
                    {
                        libraryMessageGETFILE = true;
                    }
                    if (AllData[i].Contains(libraryValueSECTIONNAME + "]"))
                    {
                        libraryValueGETFILE = true;
                    }
                    if (AllData[i].Contains(fractionSECTIONNAME + "]"))
                    {
                        fractionGETFILE = true;
                    }
                    if (AllData[i].Contains(fontSizeSECTIONNAME + "]"))
                    {
                        fontSizeGETFILE = true;
                    }
                    if (AllData[i].Contains(backgroundColourSECTIONNAME + "]"))
                    {
                        backgroundColourGETFILE = true;
                    }
                    if (AllData[i].Contains(foregroundColourSECTIONNAME + "]"))
                    {
                        foregroundColourGETFILE = true;
                    }
                    if (AllData[i].Contains(divisionOneSECTIONNAME + "]"))
                    {
                        divisionOneGETFILE = true;
                    }
                    if (AllData[i].Contains(divisionTwoSECTIONNAME + "]"))
                    {
                        divisionTwoGETFILE = true;
                    }
                    if (AllData[i].Contains(divisionThreeSECTIONNAME + "]"))
                    {
                        divisionThreeGETFILE = true;
                    }
                    if (AllData[i].Contains(divisionFourSECTIONNAME + "]"))
                    {
                        divisionFourGETFILE = true;
                    }
                    if (AllData[i].Contains(divisionMidiSECTIONNAME + "]"))
                    {
                        divisionMidiGETFILE = true;
                    }
                    if (AllData[i].Contains(numPulsesOneSECTIONNAME + "]"))
                    {
                        numPulsesOneGETFILE = true;
                    }
                    if (AllData[i].Contains(numPulsesTwoSECTIONNAME + "]"))
                    {
                        numPulsesTwoGETFILE = true;
                    }
                    if (AllData[i].Contains(numPulsesThreeSECTIONNAME + "]"))
                    {
                        numPulsesThreeGETFILE = true;
                    }
                    if (AllData[i].Contains(numPulsesFourSECTIONNAME + "]"))
                    {
                        numPulsesFourGETFILE = true;
                    }
                    if (AllData[i].Contains(midiStackReferenceSECTIONNAME + "]"))
                    {
                        midiStackReferenceGETFILE = true;
                    }
                    // This flag leads to three derived lists rather than one list of its own.
                    if (AllData[i].Contains(presetOptionsSECTIONNAME + "]"))
                    {
                        presetOptionsGETFILE = true;
                    }
                    if (AllData[i].Contains(programChangesSECTIONNAME + "]"))
                    {
                        programChangesGETFILE = true;
                    }
                    if (AllData[i].Contains(bankChangesSECTIONNAME + "]"))
                    {
                        bankChangesGETFILE = true;
                    }
                    if (AllData[i].Contains(setlistSECTIONNAME + "]"))
                    {
                        setlistGETFILE = true;
                    }
                    if (AllData[i].Contains(footTapFunctionSECTIONNAME + "]"))
                    {
                        footTapFunctionGETFILE = true;
                    }
                    if (AllData[i].Contains(footHoldFunctionSECTIONNAME + "]"))
                    {
                        footHoldFunctionGETFILE = true;
                    }
                    if (AllData[i].Contains(jack1TipTapFunctionSECTIONNAME + "]"))
                    {
                        jack1TipTapFunctionGETFILE = true;
                    }
                    if (AllData[i].Contains(jack1TipHoldFunctionSECTIONNAME + "]"))
                    {
                        jack1TipHoldFunctionGETFILE = true;
                    }
                    if (AllData[i].Contains(jack1RingTapFunctionSECTIONNAME + "]"))
                    {
                        jack1RingTapFunctionGETFILE = true;
                    }
                    if (AllData[i].Contains(jack1RingHoldFunctionSECTIONNAME + "]"))
                    {
                        jack1RingHoldFunctionGETFILE = true;
                    }
                    if (AllData[i].Contains(jack2TipTapFunctionSECTIONNAME + "]"))
                    {
                        jack2TipTapFunctionGETFILE = true;
                    }
                    if (AllData[i].Contains(jack2TipHoldFunctionSECTIONNAME + "]"))
                    {
                        jack2TipHoldFunctionGETFILE = true;
                    }
                    if (AllData[i].Contains(jack2RingTapFunctionSECTIONNAME + "]"))
                    {
                        jack2RingTapFunctionGETFILE = true;
                    }
                    if (AllData[i].Contains(jack2RingHoldFunctionSECTIONNAME + "]"))
                    {
                        jack2RingHoldFunctionGETFILE = true;
                    }
                    if (AllData[i].Contains(jack3TipTapFunctionSECTIONNAME + "]"))
                    {
                        jack3TipTapFunctionGETFILE = true;
                    }
                    if (AllData[i].Contains(jack3TipHoldFunctionSECTIONNAME + "]"))
                    {
                        jack3TipHoldFunctionGETFILE = true;
                    }
                    if (AllData[i].Contains(jack3RingTapFunctionSECTIONNAME + "]"))
                    {
                        jack3RingTapFunctionGETFILE = true;
                    }
                    if (AllData[i].Contains(jack3RingHoldFunctionSECTIONNAME + "]"))
                    {
                        jack3RingHoldFunctionGETFILE = true;
                    }
                    if (AllData[i].Contains(footTapPresetSECTIONNAME + "]"))
                    {
                        footTapPresetGETFILE = true;
                    }
                    if (AllData[i].Contains(footHoldPresetSECTIONNAME + "]"))
                    {
                        footHoldPresetGETFILE = true;
                    }
                    if (AllData[i].Contains(jack1TipTapPresetSECTIONNAME + "]"))
                    {
                        jack1TipTapPresetGETFILE = true;
                    }
                    if (AllData[i].Contains(jack1TipHoldPresetSECTIONNAME + "]"))
                    {
                        jack1TipHoldPresetGETFILE = true;
                    }
                    if (AllData[i].Contains(jack1RingTapPresetSECTIONNAME + "]"))
                    {
                        jack1RingTapPresetGETFILE = true;
                    }
                    if (AllData[i].Contains(jack1RingHoldPresetSECTIONNAME + "]"))
                    {
                        jack1RingHoldPresetGETFILE = true;
                    }
                    if (AllData[i].Contains(jack2TipTapPresetSECTIONNAME + "]"))
                    {
                        jack2TipTapPresetGETFILE = true;
                    }
                    if (AllData[i].Contains(jack2TipHoldPresetSECTIONNAME + "]"))
                    {
                        jack2TipHoldPresetGETFILE = true;
                    }
                    if (AllData[i].Contains(jack2RingTapPresetSECTIONNAME + "]"))
                    {
                        jack2RingTapPresetGETFILE = true;
                    }
                    if (AllData[i].Contains(jack2RingHoldPresetSECTIONNAME + "]"))
                    {
                        jack2RingHoldPresetGETFILE = true;
                    }
                    if (AllData[i].Contains(jack3TipTapPresetSECTIONNAME + "]"))
                    {
                        jack3TipTapPresetGETFILE = true;
                    }
                    if (AllData[i].Contains(jack3TipHoldPresetSECTIONNAME + "]"))
                    {
                        jack3TipHoldPresetGETFILE = true;
                    }
                    if (AllData[i].Contains(jack3RingTapPresetSECTIONNAME + "]"))
                    {
                        jack3RingTapPresetGETFILE = true;
                    }
                    if (AllData[i].Contains(jack3RingHoldPresetSECTIONNAME + "]"))
                    {
                        jack3RingHoldPresetGETFILE = true;
                    }
                    if (AllData[i].Contains(footTapStackSECTIONNAME + "]"))
                    {
                        footTapStackGETFILE = true;
                    }
                    if (AllData[i].Contains(footHoldStackSECTIONNAME + "]"))
                    {
                        footHoldStackGETFILE = true;
                    }
                    if (AllData[i].Contains(jack1TipTapStackSECTIONNAME + "]"))
                    {
                        jack1TipTapStackGETFILE = true;
                    }
                    if (AllData[i].Contains(jack1TipHoldStackSECTIONNAME + "]"))
                    {
                        jack1TipHoldStackGETFILE = true;
                    }
                    if (AllData[i].Contains(jack1RingTapStackSECTIONNAME + "]"))
                    {
                        jack1RingTapStackGETFILE = true;
                    }
                    if (AllData[i].Contains(jack1RingHoldStackSECTIONNAME + "]"))
                    {
                        jack1RingHoldStackGETFILE = true;
                    }
                    if (AllData[i].Contains(jack2TipTapStackSECTIONNAME + "]"))
                    {
                        jack2TipTapStackGETFILE = true;
                    }
                    if (AllData[i].Contains(jack2TipHoldStackSECTIONNAME + "]"))
                    {
                        jack2TipHoldStackGETFILE = true;
                    }
                    if (AllData[i].Contains(jack2RingTapStackSECTIONNAME + "]"))
                    {
                        jack2RingTapStackGETFILE = true;
                    }
                    if (AllData[i].Contains(jack2RingHoldStackSECTIONNAME + "]"))
                    {
                        jack2RingHoldStackGETFILE = true;
                    }
                    if (AllData[i].Contains(jack3TipTapStackSECTIONNAME + "]"))
                    {
                        jack3TipTapStackGETFILE = true;
                    }
                    if (AllData[i].Contains(jack3TipHoldStackSECTIONNAME + "]"))
                    {
                        jack3TipHoldStackGETFILE = true;
                    }
                    if (AllData[i].Contains(jack3RingTapStackSECTIONNAME + "]"))
                    {
                        jack3RingTapStackGETFILE = true;
                    }
                    if (AllData[i].Contains(jack3RingHoldStackSECTIONNAME + "]"))
                    {
                        jack3RingHoldStackGETFILE = true;
                    }
                    // This flag leads to offset-based parsing of one string instead of chunking.
                    if (AllData[i].Contains(globalSECTIONNAME + "]"))
                    {
                        globalGETFILE = true;
                    }
                    if (AllData[i].Contains(expStackSECTIONNAME + "]"))
                    {
                        expStackGETFILE = true;
                    }
                }

                // Each numeric section is fetched, sliced into chunks and converted with
                // int.Parse. One non-digit chunk throws and stops the whole load. For example,
                // "Tempos]120090" yields the chunks "120" and "090" and the list [120, 90].
                if (tempoGETFILE == true)
                {
                    SongTempos = GetDataFromFile(tempoSECTIONNAME, AllData).Select(int.Parse).ToList();
                }

                // Name sections stay strings. GetDataFromFile marks them as text, so each chunk is
                // cut at its first backtick and has '[' turned back into line breaks.
                if (nameGETFILE == true)
                {
                    SongNames = GetDataFromFile(nameSECTIONNAME, AllData);
                }

                // Stack names are sliced at properMidiStackName's width, with the same text
                // cleanup.
                if (midiStackNameGETFILE == true)
                {
                    MidiStackNames = GetDataFromFile(midiStackNameSECTIONNAME, AllData);
                }

                // Ten message names per stack, in stack order, as the full save writes them.
                if (midiStackMessageNameGETFILE == true)
                {
                    MidiStackMessageNames = GetDataFromFile(midiStackMessageNameSECTIONNAME, AllData);
                }

                // In a saved file this is ten 3-digit combined channel numbers per stack. The
                // values are kept as stored.
                if (midiStackMessageChannelGETFILE == true)
                {
                    MidiStackMessageChannels = GetDataFromFile(midiStackMessageChannelSECTIONNAME, AllData).Select(int.Parse).ToList();
                }

                if (midiStackMessageMessageGETFILE == true)
                {
                    MidiStackMessageMessages = GetDataFromFile(midiStackMessageMessageSECTIONNAME, AllData).Select(int.Parse).ToList();
                }

                if (midiStackMessageValueGETFILE == true)
                {
                    MidiStackMessageValues = GetDataFromFile(midiStackMessageValueSECTIONNAME, AllData).Select(int.Parse).ToList();
                }

                // Library names are sliced at properLibraryName's width. The three name lists here
                // and the three numeric library lists below line up by index.
                if (libraryManufacturerGETFILE == true)
                {
                    LibraryManufacturers = GetDataFromFile(libraryManufacturerSECTIONNAME, AllData);
                }

                if (libraryDeviceGETFILE == true)
                {
                    LibraryDevices = GetDataFromFile(libraryDeviceSECTIONNAME, AllData);
                }

                if (libraryActionGETFILE == true)
                {
                    LibraryActions = GetDataFromFile(libraryActionSECTIONNAME, AllData);
                }
                // Library types are single-digit chunks, so "0123" gives [0, 1, 2, 3].
                if (libraryTypeGETFILE == true)
                {
                    LibraryTypes = GetDataFromFile(libraryTypeSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (libraryMessageGETFILE == true)
                {
                    LibraryMessages = GetDataFromFile(libraryMessageSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (libraryValueGETFILE == true)
                {
                    LibraryValues = GetDataFromFile(libraryValueSECTIONNAME, AllData).Select(int.Parse).ToList();
                }

                // Fractions and font sizes are one digit per song.
                if (fractionGETFILE == true)
                {
                    Fractions = GetDataFromFile(fractionSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (fontSizeGETFILE == true)
                {
                    FontSizes = GetDataFromFile(fontSizeSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                // Colours are two digits per song, so "0512" gives [5, 12]. Unlike the single-line
                // import, this path removes no offset.
                if (backgroundColourGETFILE == true)
                {
                    BackgroundColours = GetDataFromFile(backgroundColourSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (foregroundColourGETFILE == true)
                {
                    ForegroundColours = GetDataFromFile(foregroundColourSECTIONNAME, AllData).Select(int.Parse).ToList();
                }

                // Each division record holds two digits per song.
                if (divisionOneGETFILE == true)
                {
                    DivisionOnes = GetDataFromFile(divisionOneSECTIONNAME, AllData).Select(int.Parse).ToList();
                }

                if (divisionTwoGETFILE == true)
                {
                    DivisionTwos = GetDataFromFile(divisionTwoSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (divisionThreeGETFILE == true)
                {
                    DivisionThrees = GetDataFromFile(divisionThreeSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (divisionFourGETFILE == true)
                {
                    DivisionFours = GetDataFromFile(divisionFourSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (divisionMidiGETFILE == true)
                {
                    DivisionMidis = GetDataFromFile(divisionMidiSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                // Pulse codes are read back as the convert methods produced them. This code does
                // not turn them back into mode, static and pulse settings.
                if (numPulsesOneGETFILE == true)
                {
                    NumPulsesOnes = GetDataFromFile(numPulsesOneSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (numPulsesTwoGETFILE == true)
                {
                    NumPulsesTwos = GetDataFromFile(numPulsesTwoSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (numPulsesThreeGETFILE == true)
                {
                    NumPulsesThrees = GetDataFromFile(numPulsesThreeSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (numPulsesFourGETFILE == true)
                {
                    NumPulsesFours = GetDataFromFile(numPulsesFourSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                // Stack references are three digits per song.
                if (midiStackReferenceGETFILE == true)
                {
                    MidiStackReferences = GetDataFromFile(midiStackReferenceSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (presetOptionsGETFILE == true)
                {
                    // Each song's option byte is parsed once and split into three 0-or-1 lists of
                    // equal length; bits 5 and 3-0 are not read. For example, 144 = 128 + 16 gives
                    // StopMidiClock 1, StopRepeatingMessage 0 and MimicFootswitch 1.
                    List<int> presetOptions = GetDataFromFile(presetOptionsSECTIONNAME, AllData).Select(int.Parse).ToList();
                    // New lists each time, so loading twice does not append to the earlier
                    // entries.
                    StopMidiClocks = new List<int>();
                    StopRepeatingMessages = new List<int>();
                    MimicFootswitchs = new List<int>();
                    // One pass per parsed byte, so each of the three lists ends with as many
                    // entries as PresetOptions has chunks.
                    for (int i = 0; i < presetOptions.Count; i++)
                    {
                        StopMidiClocks.Add(TurnByteIntoBit(presetOptions[i], 7));
                        StopRepeatingMessages.Add(TurnByteIntoBit(presetOptions[i], 6));
                        MimicFootswitchs.Add(TurnByteIntoBit(presetOptions[i], 4));
                    }
                }
                if (programChangesGETFILE == true)
                {
                    // Program and bank changes are three digits per song.
                    ProgramChanges = GetDataFromFile(programChangesSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (bankChangesGETFILE == true)
                {
                    BankChanges = GetDataFromFile(bankChangesSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                // A saved file always yields 128 entries here, including the 255 fillers.
                if (setlistGETFILE == true)
                {
                    Setlist = GetDataFromFile(setlistSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                // The fourteen function records use 2-digit chunks. The preset and stack records
                // after them use 3-digit chunks. All hold one value per song.
                if (footTapFunctionGETFILE == true)
                {
                    FootTapFunction = GetDataFromFile(footTapFunctionSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (footHoldFunctionGETFILE == true)
                {
                    FootHoldFunction = GetDataFromFile(footHoldFunctionSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack1TipTapFunctionGETFILE == true)
                {
                    Jack1TipTapFunction = GetDataFromFile(jack1TipTapFunctionSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack1TipHoldFunctionGETFILE == true)
                {
                    Jack1TipHoldFunction = GetDataFromFile(jack1TipHoldFunctionSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack1RingTapFunctionGETFILE == true)
                {
                    Jack1RingTapFunction = GetDataFromFile(jack1RingTapFunctionSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack1RingHoldFunctionGETFILE == true)
                {
                    Jack1RingHoldFunction = GetDataFromFile(jack1RingHoldFunctionSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack2TipTapFunctionGETFILE == true)
                {
                    Jack2TipTapFunction = GetDataFromFile(jack2TipTapFunctionSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack2TipHoldFunctionGETFILE == true)
                {
                    Jack2TipHoldFunction = GetDataFromFile(jack2TipHoldFunctionSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack2RingTapFunctionGETFILE == true)
                {
                    Jack2RingTapFunction = GetDataFromFile(jack2RingTapFunctionSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack2RingHoldFunctionGETFILE == true)
                {
                    Jack2RingHoldFunction = GetDataFromFile(jack2RingHoldFunctionSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack3TipTapFunctionGETFILE == true)
                {
                    Jack3TipTapFunction = GetDataFromFile(jack3TipTapFunctionSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack3TipHoldFunctionGETFILE == true)
                {
                    Jack3TipHoldFunction = GetDataFromFile(jack3TipHoldFunctionSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack3RingTapFunctionGETFILE == true)
                {
                    Jack3RingTapFunction = GetDataFromFile(jack3RingTapFunctionSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack3RingHoldFunctionGETFILE == true)
                {
                    Jack3RingHoldFunction = GetDataFromFile(jack3RingHoldFunctionSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                // Preset records: three digits per song for each control.
                if (footTapPresetGETFILE == true)
                {
                    FootTapPreset = GetDataFromFile(footTapPresetSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (footHoldPresetGETFILE == true)
                {
                    FootHoldPreset = GetDataFromFile(footHoldPresetSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack1TipTapPresetGETFILE == true)
                {
                    Jack1TipTapPreset = GetDataFromFile(jack1TipTapPresetSECTIONNAME, AllData).Select(int.Parse).ToList();
                }

                if (jack1TipHoldPresetGETFILE == true)
                {
                    Jack1TipHoldPreset = GetDataFromFile(jack1TipHoldPresetSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack1RingTapPresetGETFILE == true)
                {
                    Jack1RingTapPreset = GetDataFromFile(jack1RingTapPresetSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack1RingHoldPresetGETFILE == true)
                {
                    Jack1RingHoldPreset = GetDataFromFile(jack1RingHoldPresetSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack2TipTapPresetGETFILE == true)
                {
                    Jack2TipTapPreset = GetDataFromFile(jack2TipTapPresetSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack2TipHoldPresetGETFILE == true)
                {
                    Jack2TipHoldPreset = GetDataFromFile(jack2TipHoldPresetSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack2RingTapPresetGETFILE == true)
                {
                    Jack2RingTapPreset = GetDataFromFile(jack2RingTapPresetSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack2RingHoldPresetGETFILE == true)
                {
                    Jack2RingHoldPreset = GetDataFromFile(jack2RingHoldPresetSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack3TipTapPresetGETFILE == true)
                {
                    Jack3TipTapPreset = GetDataFromFile(jack3TipTapPresetSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack3TipHoldPresetGETFILE == true)
                {
                    Jack3TipHoldPreset = GetDataFromFile(jack3TipHoldPresetSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack3RingTapPresetGETFILE == true)
                {
                    Jack3RingTapPreset = GetDataFromFile(jack3RingTapPresetSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack3RingHoldPresetGETFILE == true)
                {
                    Jack3RingHoldPreset = GetDataFromFile(jack3RingHoldPresetSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                // Stack records: three digits per song for each control.
                if (footTapStackGETFILE == true)
                {
                    FootTapStack = GetDataFromFile(footTapStackSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (footHoldStackGETFILE == true)
                {
                    FootHoldStack = GetDataFromFile(footHoldStackSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack1TipTapStackGETFILE == true)
                {
                    Jack1TipTapStack = GetDataFromFile(jack1TipTapStackSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack1TipHoldStackGETFILE == true)
                {
                    Jack1TipHoldStack = GetDataFromFile(jack1TipHoldStackSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack1RingTapStackGETFILE == true)
                {
                    Jack1RingTapStack = GetDataFromFile(jack1RingTapStackSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack1RingHoldStackGETFILE == true)
                {
                    Jack1RingHoldStack = GetDataFromFile(jack1RingHoldStackSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack2TipTapStackGETFILE == true)
                {
                    Jack2TipTapStack = GetDataFromFile(jack2TipTapStackSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack2TipHoldStackGETFILE == true)
                {
                    Jack2TipHoldStack = GetDataFromFile(jack2TipHoldStackSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack2RingTapStackGETFILE == true)
                {
                    Jack2RingTapStack = GetDataFromFile(jack2RingTapStackSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack2RingHoldStackGETFILE == true)
                {
                    Jack2RingHoldStack = GetDataFromFile(jack2RingHoldStackSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack3TipTapStackGETFILE == true)
                {
                    Jack3TipTapStack = GetDataFromFile(jack3TipTapStackSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack3TipHoldStackGETFILE == true)
                {
                    Jack3TipHoldStack = GetDataFromFile(jack3TipHoldStackSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack3RingTapStackGETFILE == true)
                {
                    Jack3RingTapStack = GetDataFromFile(jack3RingTapStackSECTIONNAME, AllData).Select(int.Parse).ToList();
                }
                if (jack3RingHoldStackGETFILE == true)
                {
                    Jack3RingHoldStack = GetDataFromFile(jack3RingHoldStackSECTIONNAME, AllData).Select(int.Parse).ToList();
                }

                if (globalGETFILE == true)
                {
                    // The raw body is taken whole because its fields have mixed widths. Every
                    // Substring below must start at the sum of the widths before it, matching
                    // BuildMenuToSave's append order.
                    Global = GetFullLineFromData(globalSECTIONNAME, AllData);

                    // Offsets 0-2 hold a byte whose bits 7 to 4 are four flags. For example, "208"
                    // = 128 + 64 + 16 gives SendMidiClock 1, ReceiveMidiClock 1,
                    // SendProgramChanges 0 and MidiThru 1.
                    int globalByte = int.Parse(Global.Substring(0, 3));
                    SendMidiClock = TurnByteIntoBit(globalByte, 7);
                    ReceiveMidiClock = TurnByteIntoBit(globalByte, 6);
                    SendProgramChanges = TurnByteIntoBit(globalByte, 5);
                    MidiThru = TurnByteIntoBit(globalByte, 4);

                    // Offsets 3-5 hold a second byte that uses all eight bits, bit 7 first. For
                    // example, "129" sets only DisplayInMillis and MetroEnabled.
                    globalByte = int.Parse(Global.Substring(3, 3));
                    DisplayInMillis = TurnByteIntoBit(globalByte, 7);
                    RecallOnce = TurnByteIntoBit(globalByte, 6);
                    RecallSetlist = TurnByteIntoBit(globalByte, 5);
                    DiamondMod = TurnByteIntoBit(globalByte, 4);
                    GlobalTempo = TurnByteIntoBit(globalByte, 3);
                    StopMidiClockThru = TurnByteIntoBit(globalByte, 2);
                    DisplayNameOnly = TurnByteIntoBit(globalByte, 1);
                    MetroEnabled = TurnByteIntoBit(globalByte, 0);

                    // Offsets 6-11 hold three two-digit values.
                    MidiChannelIn = int.Parse(Global.Substring(6, 2));
                    MidiChannelOut = int.Parse(Global.Substring(8, 2));
                    MidiThreshold = int.Parse(Global.Substring(10, 2));
                    // Four three-digit click lengths at offsets 12-23.
                    OneClickLength = int.Parse(Global.Substring(12, 3));
                    TwoClickLength = int.Parse(Global.Substring(15, 3));
                    ThreeClickLength = int.Parse(Global.Substring(18, 3));
                    FourClickLength = int.Parse(Global.Substring(21, 3));
                    // Four one-digit polarities at offsets 24-27.
                    OnePolarity = int.Parse(Global.Substring(24, 1));
                    TwoPolarity = int.Parse(Global.Substring(25, 1));
                    ThreePolarity = int.Parse(Global.Substring(26, 1));
                    FourPolarity = int.Parse(Global.Substring(27, 1));
                    // Offsets 28-30, then 31-32.
                    RepeatingMidiStackReference = int.Parse(Global.Substring(28, 3));
                    RepeatingMidiClickAmount = int.Parse(Global.Substring(31, 2));
                    // Four two-digit offsets at 33-40, still in stored form until the checks
                    // below.
                    OffsetBpmOne = int.Parse(Global.Substring(33, 2));
                    OffsetBpmTwo = int.Parse(Global.Substring(35, 2));
                    OffsetBpmThree = int.Parse(Global.Substring(37, 2));
                    OffsetBpmFour = int.Parse(Global.Substring(39, 2));
                    // Stored values 51-99 stand for negative offsets: 50 is subtracted and the
                    // sign flipped, so 57 becomes -7. Values up to 50 are positive and stay as
                    // read.
                    if (OffsetBpmOne > 50)
                    {
                        OffsetBpmOne = (OffsetBpmOne - 50) * -1;
                    }
                    if (OffsetBpmTwo > 50)
                    {
                        OffsetBpmTwo = (OffsetBpmTwo - 50) * -1;
                    }
                    if (OffsetBpmThree > 50)
                    {
                        OffsetBpmThree = (OffsetBpmThree - 50) * -1;
                    }
                    if (OffsetBpmFour > 50)
                    {
                        OffsetBpmFour = (OffsetBpmFour - 50) * -1;
                    }

                    // Offsets 41-46 hold three two-digit values.
                    MidiPulseAmount = int.Parse(Global.Substring(41, 2));
                    AudioThreshold = int.Parse(Global.Substring(43, 2));
                    LedClickAmount = int.Parse(Global.Substring(45, 2));

                    // Two channel-conversion groups of seven characters each, at 47-53 and 54-60.
                    // Each is a one-digit enable flag, then the from and to channels as
                    // three-digit combined numbers.
                    ChannelConvert1Enabled = int.Parse(Global.Substring(47, 1));
                    ChannelConvert1ChannelFrom = int.Parse(Global.Substring(48, 3));
                    ChannelConvert1ChannelTo = int.Parse(Global.Substring(51, 3));
                    ChannelConvert2Enabled = int.Parse(Global.Substring(54, 1));
                    ChannelConvert2ChannelFrom = int.Parse(Global.Substring(55, 3));
                    ChannelConvert2ChannelTo = int.Parse(Global.Substring(58, 3));

                    // From offset 61, eleven incoming-message triplets run up to the DivisionMidi
                    // triplet, which ends at 159. Each triplet is nine characters: channel,
                    // message and value, three digits each. Triplet k starts at 61 + 9k.
                    IncomingTapChannel = int.Parse(Global.Substring(61, 3));
                    IncomingTapMessage = int.Parse(Global.Substring(64, 3));
                    IncomingTapValue = int.Parse(Global.Substring(67, 3));

                    // Triplet 1 starts at 61 + 9 = 70.
                    IncomingSetTempoChannel = int.Parse(Global.Substring(70, 3));
                    IncomingSetTempoMessage = int.Parse(Global.Substring(73, 3));
                    IncomingSetTempoValue = int.Parse(Global.Substring(76, 3));

                    IncomingNextPresetChannel = int.Parse(Global.Substring(79, 3));
                    IncomingNextPresetMessage = int.Parse(Global.Substring(82, 3));
                    IncomingNextPresetValue = int.Parse(Global.Substring(85, 3));

                    IncomingPrevPresetChannel = int.Parse(Global.Substring(88, 3));
                    IncomingPrevPresetMessage = int.Parse(Global.Substring(91, 3));
                    IncomingPrevPresetValue = int.Parse(Global.Substring(94, 3));

                    IncomingSetPresetChannel = int.Parse(Global.Substring(97, 3));
                    IncomingSetPresetMessage = int.Parse(Global.Substring(100, 3));
                    IncomingSetPresetValue = int.Parse(Global.Substring(103, 3));

                    IncomingGlobalTempoChannel = int.Parse(Global.Substring(106, 3));
                    IncomingGlobalTempoMessage = int.Parse(Global.Substring(109, 3));
                    IncomingGlobalTempoValue = int.Parse(Global.Substring(112, 3));

                    // Counting the tap triplet as 0, the division triplets are numbers 6 to 10.
                    // Division1 starts at 61 + 54 = 115.
                    IncomingDivision1Channel = int.Parse(Global.Substring(115, 3));
                    IncomingDivision1Message = int.Parse(Global.Substring(118, 3));
                    IncomingDivision1Value = int.Parse(Global.Substring(121, 3));

                    IncomingDivision2Channel = int.Parse(Global.Substring(124, 3));
                    IncomingDivision2Message = int.Parse(Global.Substring(127, 3));
                    IncomingDivision2Value = int.Parse(Global.Substring(130, 3));

                    IncomingDivision3Channel = int.Parse(Global.Substring(133, 3));
                    IncomingDivision3Message = int.Parse(Global.Substring(136, 3));
                    IncomingDivision3Value = int.Parse(Global.Substring(139, 3));

                    IncomingDivision4Channel = int.Parse(Global.Substring(142, 3));
                    IncomingDivision4Message = int.Parse(Global.Substring(145, 3));
                    IncomingDivision4Value = int.Parse(Global.Substring(148, 3));

                    IncomingDivisionMidiChannel = int.Parse(Global.Substring(151, 3));
                    IncomingDivisionMidiMessage = int.Parse(Global.Substring(154, 3));
                    IncomingDivisionMidiValue = int.Parse(Global.Substring(157, 3));

                    // A line of 160 characters or fewer ends after the last triplet. A longer line
                    // is read as carrying TftRotation at 160 and a two-digit PcMonitorChannel at
                    // 161-162; otherwise both become 0.
                    if (Global.Length > 160)
                    {
                        TftRotation = int.Parse(Global.Substring(160, 1));
                        PcMonitorChannel = int.Parse(Global.Substring(161, 2));
                    }
                    else
                    {
                        TftRotation = 0;
                        PcMonitorChannel = 0;
                    }

                    // RepeatingDiv at 163-164 is read only when the line is longer than 163
                    // characters; otherwise it is 0.
                    if (Global.Length > 163)
                    {
                        RepeatingDiv = int.Parse(Global.Substring(163, 2));
                    }
                    else
                    {
                        RepeatingDiv = 0;
                    }

                    // Lines longer than 165 characters are read as carrying three more triplets at
                    // 165-191 and a four-digit StackDelay at 192-195.
                    if (Global.Length > 165)
                    {
                        IncomingSendStackChannel = int.Parse(Global.Substring(165, 3));
                        IncomingSendStackMessage = int.Parse(Global.Substring(168, 3));
                        IncomingSendStackValue = int.Parse(Global.Substring(171, 3));
                        IncomingRepeatStackChannel = int.Parse(Global.Substring(174, 3));
                        IncomingRepeatStackMessage = int.Parse(Global.Substring(177, 3));
                        IncomingRepeatStackValue = int.Parse(Global.Substring(180, 3));
                        IncomingMidiClockChannel = int.Parse(Global.Substring(183, 3));
                        IncomingMidiClockMessage = int.Parse(Global.Substring(186, 3));
                        IncomingMidiClockValue = int.Parse(Global.Substring(189, 3));
                        StackDelay = int.Parse(Global.Substring(192, 4));
                        // Zero on disk means the default of 60. BuildMenuToSave writes 60 as
                        // "0000", so a delay of 0 cannot be stored and always reloads as 60.
                        if (StackDelay == 0)
                        {
                            StackDelay = 60;
                        }
                    }
                    else
                    {
                        // When the line is too short, the three triplets get fixed defaults and
                        // StackDelay gets the same 60 a stored zero gives.
                        IncomingSendStackChannel = 3;
                        IncomingSendStackMessage = 104;
                        IncomingSendStackValue = 128;
                        IncomingRepeatStackChannel = 3;
                        IncomingRepeatStackMessage = 105;
                        IncomingRepeatStackValue = 128;
                        IncomingMidiClockChannel = 3;
                        IncomingMidiClockMessage = 106;
                        IncomingMidiClockValue = 128;
                        StackDelay = 60;
                    }
                    if (Global.Length > 196)
                    {
                        IncomingResetTimersChannel = int.Parse(Global.Substring(196, 3));
                        IncomingResetTimersMessage = int.Parse(Global.Substring(199, 3));
                        IncomingResetTimersValue = int.Parse(Global.Substring(202, 3));
                    }
                    else
                    {
                        // Fixed defaults, used when the line has 196 characters or fewer.
                        IncomingResetTimersChannel = 3;
                        IncomingResetTimersMessage = 107;
                        IncomingResetTimersValue = 128;
                    }
                }

                if (expStackGETFILE == true)
                {
                    // Loaded as stored. The save methods add one to each song's ExpStack, and that
                    // offset is not removed here.
                    ExpStack = GetDataFromFile(expStackSECTIONNAME, AllData).Select(int.Parse).ToList();

                }

                // Reached only when the scan found none of the known tags. A file with even one
                // recognised section skips the single-line import entirely.
                if (nameGETFILE == false && tempoGETFILE == false && midiStackNameGETFILE == false && midiStackMessageNameGETFILE == false
                    && midiStackMessageChannelGETFILE == false && midiStackMessageMessageGETFILE == false && midiStackMessageValueGETFILE == false
                    && libraryManufacturerGETFILE == false && libraryDeviceGETFILE == false && libraryActionGETFILE == false && libraryTypeGETFILE == false
                    && libraryMessageGETFILE == false && libraryValueGETFILE == false && fractionGETFILE == false && fontSizeGETFILE == false
                    && backgroundColourGETFILE == false && foregroundColourGETFILE == false && divisionOneGETFILE == false && divisionTwoGETFILE == false
                    && divisionThreeGETFILE == false && divisionFourGETFILE == false && divisionMidiGETFILE == false
                    && numPulsesOneGETFILE == false && numPulsesTwoGETFILE == false && numPulsesThreeGETFILE == false && numPulsesFourGETFILE == false
                    && midiStackReferenceGETFILE == false && presetOptionsGETFILE == false && programChangesGETFILE == false && bankChangesGETFILE == false
                    && setlistGETFILE == false && footTapFunctionGETFILE == false && footHoldFunctionGETFILE == false && jack1TipTapFunctionGETFILE == false
                    && jack1TipHoldFunctionGETFILE == false && jack1RingTapFunctionGETFILE == false && jack1RingHoldFunctionGETFILE == false
                    && jack2TipTapFunctionGETFILE == false && jack2TipHoldFunctionGETFILE == false && jack2RingTapFunctionGETFILE == false
                    && jack2RingHoldFunctionGETFILE == false && jack3TipTapFunctionGETFILE == false && jack3TipHoldFunctionGETFILE == false
                    && jack3RingTapFunctionGETFILE == false && jack3RingHoldFunctionGETFILE == false && footTapPresetGETFILE == false
                    && footHoldPresetGETFILE == false && jack1TipTapPresetGETFILE == false && jack1TipHoldPresetGETFILE == false
                    && jack1RingTapPresetGETFILE == false && jack1RingHoldPresetGETFILE == false && jack2TipTapPresetGETFILE == false
                    && jack2TipHoldPresetGETFILE == false && jack2RingTapPresetGETFILE == false && jack2RingHoldPresetGETFILE == false
                    && jack3TipTapPresetGETFILE == false && jack3TipHoldPresetGETFILE == false && jack3RingTapPresetGETFILE == false
                    && jack3RingHoldPresetGETFILE == false && footTapStackGETFILE == false && footHoldStackGETFILE == false
                    && jack1TipTapStackGETFILE == false && jack1TipHoldStackGETFILE == false && jack1RingTapStackGETFILE == false
                    && jack1RingHoldStackGETFILE == false && jack2TipTapStackGETFILE == false && jack2TipHoldStackGETFILE == false
                    && jack2RingTapStackGETFILE == false && jack2RingHoldStackGETFILE == false && jack3TipTapStackGETFILE == false
                    && jack3TipHoldStackGETFILE == false && jack3RingTapStackGETFILE == false && jack3RingHoldStackGETFILE == false
                    && globalGETFILE == false && expStackGETFILE == false)
                {

                    // OK tries the single-line import. Cancel changes nothing beyond AllData, and
                    // OpenFile still returns true.
                    MessageBoxResult result = MessageBox.Show("The session you are trying to load is not fully supported\nIf this is a session from the Chrome App,\nonly names, tempos, and colours will be loaded.", "Opening", MessageBoxButton.OKCancel);

                    switch (result)
                    {
                        case MessageBoxResult.OK:
                            // The single-line layout needs at least 4736 characters on its first
                            // line: 3840 for names, 384 for tempos and 256 for each colour block.
                            // An empty file or a shorter first line shows an error and leaves the
                            // earlier lists unchanged.
                            if (AllData.Length == 0 || AllData[0].Length < 4736)
                            {
                                MessageBox.Show("The session could not be loaded");
                                break;
                            }
                            // Characters 0-3839 are names, sliced at properName's width with the
                            // same text cleanup as tagged name records. At a width of 30 that
                            // gives 128 names.
                            string nameData = AllData[0].Substring(0, 3840);
                            // Setting the flag marks the section as loaded, just as the tag scan
                            // would.
                            nameGETFILE = true;
                            SongNames = GetDataFromLine(nameData, properName.Length, true);

                            // Characters 3840-4223 hold 128 three-digit tempos.
                            string tempoData = AllData[0].Substring(3840, 384);
                            tempoGETFILE = true;
                            SongTempos = GetDataFromLine(tempoData, properTempoLength, false).Select(int.Parse).ToList();
                            // Characters 4224-4479 hold the foreground colours and 4480-4735 the
                            // background colours, two digits each and 128 per block.
                            string foregroundColourData = AllData[0].Substring(4224, 256);
                            foregroundColourGETFILE = true;
                            ForegroundColours = GetDataFromLine(foregroundColourData, properColourLength, false).Select(int.Parse).ToList();
                            string backgroundColourData = AllData[0].Substring(4480, 256);
                            backgroundColourGETFILE = true;
                            BackgroundColours = GetDataFromLine(backgroundColourData, properColourLength, false).Select(int.Parse).ToList();
                            // Both lists come from 256-character blocks at width 2, so they have
                            // the same length and one loop shifts both down by one. For example, a
                            // stored 05 becomes 4.
                            for (int x = 0; x < BackgroundColours.Count; x++)
                            {
                                BackgroundColours[x] = BackgroundColours[x] - 1;
                                ForegroundColours[x] = ForegroundColours[x] - 1;
                            }
                            break;
                        case MessageBoxResult.Cancel:
                            break;
                    }

                }
                // Set whenever a file was read, whatever it contained.
                operationSuccessful = true;
            }
            return operationSuccessful;
        }

        /// <summary>
        /// Picks the chunk width and text handling for a section tag, then fetches that record's
        /// body and slices it. Name sections use their template's length and are marked as text.
        /// Numeric sections use their proper*Length value. Tags with no branch, Global among them,
        /// fall back to 30-character numeric chunks. The first branch that matches decides the
        /// width.
        /// </summary>
        public static List<string> GetDataFromFile(string sectionToFind, string[] fileLines)
        {



            // Fallback width for tags not listed below.
            int sizeOfStructureChunks = 30;
            // True only for name sections, whose chunks are passed through CleanName.
            bool isString = false;
            if (sectionToFind == nameSECTIONNAME)
            {
                sizeOfStructureChunks = properName.Length;
                isString = true;
            }
            else if (sectionToFind == tempoSECTIONNAME)
            {
                sizeOfStructureChunks = properTempoLength;

            }
            else if (sectionToFind == midiStackNameSECTIONNAME)
            {
                sizeOfStructureChunks = properMidiStackName.Length;
                isString = true;
            }
            else if (sectionToFind == midiStackMessageNameSECTIONNAME)
            {
                sizeOfStructureChunks = properMidiStackMessageName.Length;
                isString = true;
            }
            else if (sectionToFind == midiStackMessageChannelSECTIONNAME)
            {
                // Stack message channels, messages and values are three digits each.
                sizeOfStructureChunks = properByteLength;
            }
            else if (sectionToFind == midiStackMessageMessageSECTIONNAME)
            {
                sizeOfStructureChunks = properByteLength;
            }
            else if (sectionToFind == midiStackMessageValueSECTIONNAME)
            {
                sizeOfStructureChunks = properByteLength;
            }
            else if (sectionToFind == libraryManufacturerSECTIONNAME)
            {
                // All library names share one template width.
                sizeOfStructureChunks = properLibraryName.Length;
                isString = true;
            }
            else if (sectionToFind == libraryDeviceSECTIONNAME)
            {
                sizeOfStructureChunks = properLibraryName.Length;
                isString = true;
            }
            else if (sectionToFind == libraryActionSECTIONNAME)
            {
                sizeOfStructureChunks = properLibraryName.Length;
                isString = true;
            }
            else if (sectionToFind == libraryTypeSECTIONNAME)
            {
                // Library types are one digit, library messages and values three.
                sizeOfStructureChunks = properLibraryTypeLength;
            }
            else if (sectionToFind == libraryMessageSECTIONNAME)
            {
                sizeOfStructureChunks = properByteLength;
            }
            else if (sectionToFind == libraryValueSECTIONNAME)
            {
                sizeOfStructureChunks = properByteLength;
            }
            else if (sectionToFind == fractionSECTIONNAME)
            {
                // Fraction and font size are one digit each, colours two.
                sizeOfStructureChunks = properFractionLength;
            }
            else if (sectionToFind == fontSizeSECTIONNAME)
            {
                sizeOfStructureChunks = properFontSizeLength;
            }
            else if (sectionToFind == backgroundColourSECTIONNAME)
            {
                sizeOfStructureChunks = properColourLength;
            }
            else if (sectionToFind == foregroundColourSECTIONNAME)
            {
                sizeOfStructureChunks = properColourLength;
            }
            else if (sectionToFind == divisionOneSECTIONNAME)
            {
                // All five division records use the same two-digit width.
                sizeOfStructureChunks = properDivisionLength;
            }
            else if (sectionToFind == divisionTwoSECTIONNAME)
            {
                sizeOfStructureChunks = properDivisionLength;
            }
            else if (sectionToFind == divisionThreeSECTIONNAME)
            {
                sizeOfStructureChunks = properDivisionLength;
            }
            else if (sectionToFind == divisionFourSECTIONNAME)
            {
                sizeOfStructureChunks = properDivisionLength;
            }
            else if (sectionToFind == divisionMidiSECTIONNAME)
            {
                sizeOfStructureChunks = properDivisionLength;
            }
            else if (sectionToFind == numPulsesOneSECTIONNAME)
            {
                // Pulse-code records are two digits.
                sizeOfStructureChunks = properNumPulsesLength;
            }
            else if (sectionToFind == numPulsesTwoSECTIONNAME)
            {
                sizeOfStructureChunks = properNumPulsesLength;
            }
            else if (sectionToFind == numPulsesThreeSECTIONNAME)
            {
                sizeOfStructureChunks = properNumPulsesLength;
            }
            else if (sectionToFind == numPulsesFourSECTIONNAME)
            {
                sizeOfStructureChunks = properNumPulsesLength;
            }
            else if (sectionToFind == midiStackReferenceSECTIONNAME)
            {
                // Stack reference, preset options, program changes, bank changes and setlist
                // entries are three digits.
                sizeOfStructureChunks = properMidiStackReferenceLength;
            }
            else if (sectionToFind == presetOptionsSECTIONNAME)
            {
                sizeOfStructureChunks = properByteLength;
            }
            else if (sectionToFind == programChangesSECTIONNAME)
            {
                sizeOfStructureChunks = properByteLength;
            }
            else if (sectionToFind == bankChangesSECTIONNAME)
            {
                sizeOfStructureChunks = properByteLength;
            }
            else if (sectionToFind == setlistSECTIONNAME)
            {
                sizeOfStructureChunks = properSetlistLength;
            }
            else if (sectionToFind == footTapFunctionSECTIONNAME)
            {
                // Each of the fourteen foot and jack function records is two digits.
                sizeOfStructureChunks = properFootFunctionLength;
            }
            else if (sectionToFind == footHoldFunctionSECTIONNAME)
            {
                sizeOfStructureChunks = properFootFunctionLength;
            }
            else if (sectionToFind == jack1TipTapFunctionSECTIONNAME)
            {
                sizeOfStructureChunks = properFootFunctionLength;
            }
            else if (sectionToFind == jack1TipHoldFunctionSECTIONNAME)
            {
                sizeOfStructureChunks = properFootFunctionLength;
            }
            else if (sectionToFind == jack1RingTapFunctionSECTIONNAME)
            {
                sizeOfStructureChunks = properFootFunctionLength;
            }
            else if (sectionToFind == jack1RingHoldFunctionSECTIONNAME)
            {
                sizeOfStructureChunks = properFootFunctionLength;
            }
            else if (sectionToFind == jack2TipTapFunctionSECTIONNAME)
            {
                sizeOfStructureChunks = properFootFunctionLength;
            }
            else if (sectionToFind == jack2TipHoldFunctionSECTIONNAME)
            {
                sizeOfStructureChunks = properFootFunctionLength;
            }
            else if (sectionToFind == jack2RingTapFunctionSECTIONNAME)
            {
                sizeOfStructureChunks = properFootFunctionLength;
            }
            else if (sectionToFind == jack2RingHoldFunctionSECTIONNAME)
            {
                sizeOfStructureChunks = properFootFunctionLength;
            }
            else if (sectionToFind == jack3TipTapFunctionSECTIONNAME)
            {
                sizeOfStructureChunks = properFootFunctionLength;
            }
            else if (sectionToFind == jack3TipHoldFunctionSECTIONNAME)
            {
                sizeOfStructureChunks = properFootFunctionLength;
            }
            else if (sectionToFind == jack3RingTapFunctionSECTIONNAME)
            {
                sizeOfStructureChunks = properFootFunctionLength;
            }
            else if (sectionToFind == jack3RingHoldFunctionSECTIONNAME)
            {
                sizeOfStructureChunks = properFootFunctionLength;
            }
            else if (sectionToFind == libraryTypeSECTIONNAME)
            {
                sizeOfStructureChunks = properLibraryTypeLength;
            }
            else if (sectionToFind == libraryMessageSECTIONNAME)
            {
                sizeOfStructureChunks = properByteLength;
            }
            else if (sectionToFind == libraryValueSECTIONNAME)
            {
                sizeOfStructureChunks = properByteLength;
            }
            else if (sectionToFind == presetOptionsSECTIONNAME)
            {
                sizeOfStructureChunks = properByteLength;
            }
            else if (sectionToFind == programChangesSECTIONNAME)
            {
                sizeOfStructureChunks = properByteLength;
            }
            else if (sectionToFind == bankChangesSECTIONNAME)
            {
                sizeOfStructureChunks = properByteLength;
            }
            else if (sectionToFind == setlistSECTIONNAME)
            {
                sizeOfStructureChunks = properSetlistLength;
            }
            else if (sectionToFind == footTapPresetSECTIONNAME)
            {
                // The preset records are three digits.
                sizeOfStructureChunks = properFootPresetLength;
            }
            else if (sectionToFind == footHoldPresetSECTIONNAME)
            {
                sizeOfStructureChunks = properFootPresetLength;
            }
            else if (sectionToFind == jack1TipTapPresetSECTIONNAME)
            {
                sizeOfStructureChunks = properFootPresetLength;
            }
            else if (sectionToFind == jack1TipHoldPresetSECTIONNAME)
            {
                sizeOfStructureChunks = properFootPresetLength;
            }
            else if (sectionToFind == jack1RingTapPresetSECTIONNAME)
            {
                sizeOfStructureChunks = properFootPresetLength;
            }
            else if (sectionToFind == jack1RingHoldPresetSECTIONNAME)
            {
                sizeOfStructureChunks = properFootPresetLength;
            }
            else if (sectionToFind == jack2TipTapPresetSECTIONNAME)
            {
                sizeOfStructureChunks = properFootPresetLength;
            }
            else if (sectionToFind == jack2TipHoldPresetSECTIONNAME)
            {
                sizeOfStructureChunks = properFootPresetLength;
            }
            else if (sectionToFind == jack2RingTapPresetSECTIONNAME)
            {
                sizeOfStructureChunks = properFootPresetLength;
            }
            else if (sectionToFind == jack2RingHoldPresetSECTIONNAME)
            {
                sizeOfStructureChunks = properFootPresetLength;
            }
            else if (sectionToFind == jack3TipTapPresetSECTIONNAME)
            {
                sizeOfStructureChunks = properFootPresetLength;
            }
            else if (sectionToFind == jack3TipHoldPresetSECTIONNAME)
            {
                sizeOfStructureChunks = properFootPresetLength;
            }
            else if (sectionToFind == jack3RingTapPresetSECTIONNAME)
            {
                sizeOfStructureChunks = properFootPresetLength;
            }
            else if (sectionToFind == jack3RingHoldPresetSECTIONNAME)
            {
                sizeOfStructureChunks = properFootPresetLength;
            }
            else if (sectionToFind == footTapStackSECTIONNAME)
            {
                // The stack records are three digits.
                sizeOfStructureChunks = properFootStackLength;
            }
            else if (sectionToFind == footHoldStackSECTIONNAME)
            {
                sizeOfStructureChunks = properFootStackLength;
            }
            else if (sectionToFind == jack1TipTapStackSECTIONNAME)
            {
                sizeOfStructureChunks = properFootStackLength;
            }
            else if (sectionToFind == jack1TipHoldStackSECTIONNAME)
            {
                sizeOfStructureChunks = properFootStackLength;
            }
            else if (sectionToFind == jack1RingTapStackSECTIONNAME)
            {
                sizeOfStructureChunks = properFootStackLength;
            }
            else if (sectionToFind == jack1RingHoldStackSECTIONNAME)
            {
                sizeOfStructureChunks = properFootStackLength;
            }
            else if (sectionToFind == jack2TipTapStackSECTIONNAME)
            {
                sizeOfStructureChunks = properFootStackLength;
            }
            else if (sectionToFind == jack2TipHoldStackSECTIONNAME)
            {
                sizeOfStructureChunks = properFootStackLength;
            }
            else if (sectionToFind == jack2RingTapStackSECTIONNAME)
            {
                sizeOfStructureChunks = properFootStackLength;
            }
            else if (sectionToFind == jack2RingHoldStackSECTIONNAME)
            {
                sizeOfStructureChunks = properFootStackLength;
            }
            else if (sectionToFind == jack3TipTapStackSECTIONNAME)
            {
                sizeOfStructureChunks = properFootStackLength;
            }
            else if (sectionToFind == jack3TipHoldStackSECTIONNAME)
            {
                sizeOfStructureChunks = properFootStackLength;
            }
            else if (sectionToFind == jack3RingTapStackSECTIONNAME)
            {
                sizeOfStructureChunks = properFootStackLength;
            }
            else if (sectionToFind == jack3RingHoldStackSECTIONNAME)
            {
                sizeOfStructureChunks = properFootStackLength;
            }
            else if (sectionToFind == sectionStatusSECTIONNAME)
            {
                // The four status records and ExpStack are three digits.
                sizeOfStructureChunks = properByteLength;
            }
            else if (sectionToFind == stackChannelStatusSECTIONNAME)
            {
                sizeOfStructureChunks = properByteLength;
            }
            else if (sectionToFind == stackMessageStatusSECTIONNAME)
            {
                sizeOfStructureChunks = properByteLength;
            }
            else if (sectionToFind == stackValueStatusSECTIONNAME)
            {
                sizeOfStructureChunks = properByteLength;
            }
            else if (sectionToFind == expStackSECTIONNAME)
            {
                sizeOfStructureChunks = properByteLength;
            }

            // When no line carries the tag, GetFullLineFromData returns the placeholder "DUMMY",
            // which is then sliced like any body. OpenFile calls this only after its scan has seen
            // the tag.
            string line = GetFullLineFromData(sectionToFind, fileLines);
            return GetDataFromLine(line, sizeOfStructureChunks, isString);
        }

        /// <summary>
        /// Writes the 63 STATUS fields as three-digit numbers in a fixed order, 189 characters in
        /// all. Position is the only key, so inserting, removing or reordering a field shifts every
        /// later slot for any reader of this record.
        /// </summary>
        public static string BuildSectionStatusToSave()
        {
            StringBuilder sectionStatusLine = new StringBuilder();
            //song data
            sectionStatusLine.Append(GetNumberReadyForSave(nameSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(tempoSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(midiStackMessageChannelSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(midiStackMessageMessageSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(midiStackMessageValueSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(fractionSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(fontSizeSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(backgroundColourSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(foregroundColourSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(divisionOneSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(divisionTwoSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(divisionThreeSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(divisionFourSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(divisionMidiSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(midiStackReferenceSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(presetOptionsSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(programChangesSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(bankChangesSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(setlistSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(footTapFunctionSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(footHoldFunctionSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack1TipTapFunctionSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack1TipHoldFunctionSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack1RingTapFunctionSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack1RingHoldFunctionSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack2TipTapFunctionSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack2TipHoldFunctionSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack2RingTapFunctionSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack2RingHoldFunctionSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack3TipTapFunctionSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack3TipHoldFunctionSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack3RingTapFunctionSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack3RingHoldFunctionSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(footTapPresetSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(footHoldPresetSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack1TipTapPresetSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack1TipHoldPresetSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack1RingTapPresetSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack1RingHoldPresetSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack2TipTapPresetSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack2TipHoldPresetSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack2RingTapPresetSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack2RingHoldPresetSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack3TipTapPresetSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack3TipHoldPresetSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack3RingTapPresetSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack3RingHoldPresetSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(footTapStackSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(footHoldStackSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack1TipTapStackSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack1TipHoldStackSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack1RingTapStackSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack1RingHoldStackSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack2TipTapStackSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack2TipHoldStackSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack2RingTapStackSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack2RingHoldStackSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack3TipTapStackSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack3TipHoldStackSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack3RingTapStackSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(jack3RingHoldStackSTATUS, properByteLength));
            // The Global and ExpStack statuses close the record.
            sectionStatusLine.Append(GetNumberReadyForSave(globalSTATUS, properByteLength));
            sectionStatusLine.Append(GetNumberReadyForSave(expStackSTATUS, properByteLength));
            return sectionStatusLine.ToString();
        }

        /// <summary>
        /// Serialises the menu's global settings into the fixed-offset body that OpenFile slices
        /// apart. Each Append here matches one Substring there, in the same order and width. A
        /// complete body is 205 characters when every value fits its width. A value with more
        /// digits than its width widens the string and shifts every field after it.
        /// </summary>
        public static string BuildMenuToSave(MenuViewModel menuViewModel)
        {
            StringBuilder global = new StringBuilder();
            // Four flags go to bits 7-4 with the low four bits zero, so all four set gives 240.
            // Each input is multiplied by its bit weight, so any value other than 0 or 1 spills
            // into other bits.
            int globalByte = TurnBitsIntoByte(menuViewModel.GlobalMenu.SendMidiClock, menuViewModel.GlobalMenu.ReceiveMidiClock, menuViewModel.GlobalMenu.SendProgramChanges,
                menuViewModel.GlobalMenu.MidiThru, 0, 0, 0, 0);
            global.Append(GetNumberReadyForSave(globalByte, 3));
            // All eight bits are used, with DisplayInMillis as bit 7 and MetroEnabled as bit 0.
            globalByte = TurnBitsIntoByte(menuViewModel.GlobalMenu.DisplayInMillis, menuViewModel.GlobalMenu.RecallOnce, menuViewModel.GlobalMenu.RecallSetlist,
                menuViewModel.GlobalMenu.DiamondMod, menuViewModel.GlobalMenu.GlobalTempo, menuViewModel.GlobalMenu.StopMidiClockThru, menuViewModel.GlobalMenu.DisplayNameOnly,
                menuViewModel.GlobalMenu.MetroEnabled);
            global.Append(GetNumberReadyForSave(globalByte, 3));
            // Offsets 6-11 hold the in channel, out channel and threshold, two digits each.
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.MidiChannelIn, 2));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.MidiChannelOut, 2));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.MidiThreshold, 2));
            // Offsets 12-27 hold four three-digit click lengths, then four one-digit polarities.
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.OneClickLength, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.TwoClickLength, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.ThreeClickLength, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.FourClickLength, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.OnePolarity, 1));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.TwoPolarity, 1));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.ThreePolarity, 1));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.FourPolarity, 1));
            // Offsets 28-32 hold the repeating stack reference (three digits) and the click amount
            // (two).
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.RepeatingMidiStackReference, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.RepeatingMidiClickAmount, 2));
            // The offsets are copied to locals so the encoding below does not change the menu
            // model.
            int offsetBpmOne = menuViewModel.GlobalMenu.OffsetBpmOne;
            int offsetBpmTwo = menuViewModel.GlobalMenu.OffsetBpmTwo;
            int offsetBpmThree = menuViewModel.GlobalMenu.OffsetBpmThree;
            int offsetBpmFour = menuViewModel.GlobalMenu.OffsetBpmFour;
            // Negative offsets are written as their magnitude plus 50, so -7 becomes 57, which
            // OpenFile decodes back to -7. Zero and positive values go out unchanged, so the
            // two-digit slot covers -49 to 50.
            if (offsetBpmOne < 0)
            {
                offsetBpmOne = ((offsetBpmOne * -1) + 50);
            }
            if (offsetBpmTwo < 0)
            {
                offsetBpmTwo = ((offsetBpmTwo * -1) + 50);
            }
            if (offsetBpmThree < 0)
            {
                offsetBpmThree = ((offsetBpmThree * -1) + 50);
            }
            if (offsetBpmFour < 0)
            {
                offsetBpmFour = ((offsetBpmFour * -1) + 50);
            }
            global.Append(GetNumberReadyForSave(offsetBpmOne, 2));
            global.Append(GetNumberReadyForSave(offsetBpmTwo, 2));
            global.Append(GetNumberReadyForSave(offsetBpmThree, 2));
            global.Append(GetNumberReadyForSave(offsetBpmFour, 2));
            // Offsets 41-46 hold the pulse amount, audio threshold and LED click amount, two
            // digits each.
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.MidiPulseAmount, 2));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.AudioThreshold, 2));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.LedClickAmount, 2));
            // Offset 47 is the one-digit enable flag for the first conversion. The two channels
            // after it are combined with the conversion type before padding.
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.ChannelConvert1Enabled, 1));
            // For example, channel 5 with type 1 gives 5 + 191 = 196, written as "196".
            globalByte = GetChannelReadyToSave(menuViewModel.GlobalMenu.ChannelConvert1ChannelFrom, menuViewModel.GlobalMenu.ChannelConvert1Type);
            global.Append(GetNumberReadyForSave(globalByte, 3));
            globalByte = GetChannelReadyToSave(menuViewModel.GlobalMenu.ChannelConvert1ChannelTo, menuViewModel.GlobalMenu.ChannelConvert1Type);
            global.Append(GetNumberReadyForSave(globalByte, 3));
            // Offsets 54-60 repeat the same layout for the second conversion.
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.ChannelConvert2Enabled, 1));
            globalByte = GetChannelReadyToSave(menuViewModel.GlobalMenu.ChannelConvert2ChannelFrom, menuViewModel.GlobalMenu.ChannelConvert2Type);
            global.Append(GetNumberReadyForSave(globalByte, 3));
            globalByte = GetChannelReadyToSave(menuViewModel.GlobalMenu.ChannelConvert2ChannelTo, menuViewModel.GlobalMenu.ChannelConvert2Type);
            global.Append(GetNumberReadyForSave(globalByte, 3));
            // From offset 61, each incoming triplet writes the combined channel, then the message
            // and value: nine characters per triplet.
            globalByte = GetChannelReadyToSave(menuViewModel.GlobalMenu.IncomingTapChannel, menuViewModel.GlobalMenu.IncomingTapType);
            global.Append(GetNumberReadyForSave(globalByte, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.IncomingTapMessage, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.IncomingTapValue, 3));

            globalByte = GetChannelReadyToSave(menuViewModel.GlobalMenu.IncomingSetTempoChannel, menuViewModel.GlobalMenu.IncomingSetTempoType);
            global.Append(GetNumberReadyForSave(globalByte, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.IncomingSetTempoMessage, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.IncomingSetTempoValue, 3));

            globalByte = GetChannelReadyToSave(menuViewModel.GlobalMenu.IncomingNextPresetChannel, menuViewModel.GlobalMenu.IncomingNextPresetType);
            global.Append(GetNumberReadyForSave(globalByte, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.IncomingNextPresetMessage, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.IncomingNextPresetValue, 3));

            globalByte = GetChannelReadyToSave(menuViewModel.GlobalMenu.IncomingPrevPresetChannel, menuViewModel.GlobalMenu.IncomingPrevPresetType);
            global.Append(GetNumberReadyForSave(globalByte, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.IncomingPrevPresetMessage, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.IncomingPrevPresetValue, 3));

            globalByte = GetChannelReadyToSave(menuViewModel.GlobalMenu.IncomingSetPresetChannel, menuViewModel.GlobalMenu.IncomingSetPresetType);
            global.Append(GetNumberReadyForSave(globalByte, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.IncomingSetPresetMessage, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.IncomingSetPresetValue, 3));

            globalByte = GetChannelReadyToSave(menuViewModel.GlobalMenu.IncomingGlobalTempoChannel, menuViewModel.GlobalMenu.IncomingGlobalTempoType);
            global.Append(GetNumberReadyForSave(globalByte, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.IncomingGlobalTempoMessage, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.IncomingGlobalTempoValue, 3));

            globalByte = GetChannelReadyToSave(menuViewModel.GlobalMenu.IncomingDivision1Channel, menuViewModel.GlobalMenu.IncomingDivision1Type);
            global.Append(GetNumberReadyForSave(globalByte, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.IncomingDivision1Message, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.IncomingDivision1Value, 3));

            globalByte = GetChannelReadyToSave(menuViewModel.GlobalMenu.IncomingDivision2Channel, menuViewModel.GlobalMenu.IncomingDivision2Type);
            global.Append(GetNumberReadyForSave(globalByte, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.IncomingDivision2Message, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.IncomingDivision2Value, 3));

            globalByte = GetChannelReadyToSave(menuViewModel.GlobalMenu.IncomingDivision3Channel, menuViewModel.GlobalMenu.IncomingDivision3Type);
            global.Append(GetNumberReadyForSave(globalByte, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.IncomingDivision3Message, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.IncomingDivision3Value, 3));

            globalByte = GetChannelReadyToSave(menuViewModel.GlobalMenu.IncomingDivision4Channel, menuViewModel.GlobalMenu.IncomingDivision4Type);
            global.Append(GetNumberReadyForSave(globalByte, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.IncomingDivision4Message, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.IncomingDivision4Value, 3));

            globalByte = GetChannelReadyToSave(menuViewModel.GlobalMenu.IncomingDivisionMidiChannel, menuViewModel.GlobalMenu.IncomingDivisionMidiType);
            global.Append(GetNumberReadyForSave(globalByte, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.IncomingDivisionMidiMessage, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.IncomingDivisionMidiValue, 3));

            // Offsets 160-164 hold a one-digit rotation, a two-digit monitor channel and a
            // two-digit repeating division.
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.TftRotation, 1));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.PcMonitorChannel, 2));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.RepeatingDiv, 2));

            // Offsets 165-191 hold three more triplets.
            globalByte = GetChannelReadyToSave(menuViewModel.GlobalMenu.IncomingSendStackChannel, menuViewModel.GlobalMenu.IncomingSendStackType);
            global.Append(GetNumberReadyForSave(globalByte, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.IncomingSendStackMessage, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.IncomingSendStackValue, 3));

            globalByte = GetChannelReadyToSave(menuViewModel.GlobalMenu.IncomingRepeatStackChannel, menuViewModel.GlobalMenu.IncomingRepeatStackType);
            global.Append(GetNumberReadyForSave(globalByte, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.IncomingRepeatStackMessage, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.IncomingRepeatStackValue, 3));

            globalByte = GetChannelReadyToSave(menuViewModel.GlobalMenu.IncomingMidiClockChannel, menuViewModel.GlobalMenu.IncomingMidiClockType);
            global.Append(GetNumberReadyForSave(globalByte, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.IncomingMidiClockMessage, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.IncomingMidiClockValue, 3));

            // A delay of 60 is written as "0000", the value OpenFile turns back into 60. Other
            // delays take four digits, so 120 becomes "0120".
            if (menuViewModel.GlobalMenu.StackDelay == 60)
            {
                global.Append(GetNumberReadyForSave(0, 4));
            }
            else
            {
                global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.StackDelay, 4));
            }

            // Offsets 196-204 hold the last triplet.
            globalByte = GetChannelReadyToSave(menuViewModel.GlobalMenu.IncomingResetTimersChannel, menuViewModel.GlobalMenu.IncomingResetTimersType);
            global.Append(GetNumberReadyForSave(globalByte, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.IncomingResetTimersMessage, 3));
            global.Append(GetNumberReadyForSave(menuViewModel.GlobalMenu.IncomingResetTimersValue, 3));


            return global.ToString();
        }



        /// <summary>
        /// Builds a complete save file from the view models. One pass over SongList fills one
        /// builder per song field, so entry i of every per-song record belongs to song i. The stack
        /// and library loops then fill their records, and each builder becomes one tagged line.
        /// mainViewModel is read only for its Setlist. Every section is written regardless of the
        /// TOSEND flags.
        /// </summary>
        public static string BuildStringToSave(SongViewModel songViewModel, MidiStackViewModel midiStackViewModel, MainViewModel mainViewModel, MenuViewModel menuViewModel)
        {

            StringBuilder builderName = new StringBuilder();
            StringBuilder builderTempo = new StringBuilder();

            StringBuilder builderFraction = new StringBuilder();
            StringBuilder builderFontSize = new StringBuilder();
            StringBuilder builderBackgroundColour = new StringBuilder();
            StringBuilder builderForegroundColour = new StringBuilder();
            StringBuilder builderDivisionOne = new StringBuilder();
            StringBuilder builderDivisionTwo = new StringBuilder();
            StringBuilder builderDivisionThree = new StringBuilder();
            StringBuilder builderDivisionFour = new StringBuilder();
            StringBuilder builderDivisionMidi = new StringBuilder();
            StringBuilder builderNumPulsesOne = new StringBuilder();
            StringBuilder builderNumPulsesTwo = new StringBuilder();
            StringBuilder builderNumPulsesThree = new StringBuilder();
            StringBuilder builderNumPulsesFour = new StringBuilder();
            StringBuilder builderMidiStackReference = new StringBuilder();
            StringBuilder builderPresetOptions = new StringBuilder();
            StringBuilder builderProgramChanges = new StringBuilder();
            StringBuilder builderBankChanges = new StringBuilder();
            StringBuilder builderSetlist = new StringBuilder();
            StringBuilder builderFootTapFunction = new StringBuilder();
            StringBuilder builderFootHoldFunction = new StringBuilder();
            StringBuilder builderJack1TipTapFunction = new StringBuilder();
            StringBuilder builderJack1TipHoldFunction = new StringBuilder();
            StringBuilder builderJack1RingTapFunction = new StringBuilder();
            StringBuilder builderJack1RingHoldFunction = new StringBuilder();
            StringBuilder builderJack2TipTapFunction = new StringBuilder();
            StringBuilder builderJack2TipHoldFunction = new StringBuilder();
            StringBuilder builderJack2RingTapFunction = new StringBuilder();
            StringBuilder builderJack2RingHoldFunction = new StringBuilder();
            StringBuilder builderJack3TipTapFunction = new StringBuilder();
            StringBuilder builderJack3TipHoldFunction = new StringBuilder();
            StringBuilder builderJack3RingTapFunction = new StringBuilder();
            StringBuilder builderJack3RingHoldFunction = new StringBuilder();
            StringBuilder builderFootTapPreset = new StringBuilder();
            StringBuilder builderFootHoldPreset = new StringBuilder();
            StringBuilder builderJack1TipTapPreset = new StringBuilder();
            StringBuilder builderJack1TipHoldPreset = new StringBuilder();
            StringBuilder builderJack1RingTapPreset = new StringBuilder();
            StringBuilder builderJack1RingHoldPreset = new StringBuilder();
            StringBuilder builderJack2TipTapPreset = new StringBuilder();
            StringBuilder builderJack2TipHoldPreset = new StringBuilder();
            StringBuilder builderJack2RingTapPreset = new StringBuilder();
            StringBuilder builderJack2RingHoldPreset = new StringBuilder();
            StringBuilder builderJack3TipTapPreset = new StringBuilder();
            StringBuilder builderJack3TipHoldPreset = new StringBuilder();
            StringBuilder builderJack3RingTapPreset = new StringBuilder();
            StringBuilder builderJack3RingHoldPreset = new StringBuilder();
            StringBuilder builderFootTapStack = new StringBuilder();
            StringBuilder builderFootHoldStack = new StringBuilder();
            StringBuilder builderJack1TipTapStack = new StringBuilder();
            StringBuilder builderJack1TipHoldStack = new StringBuilder();
            StringBuilder builderJack1RingTapStack = new StringBuilder();
            StringBuilder builderJack1RingHoldStack = new StringBuilder();
            StringBuilder builderJack2TipTapStack = new StringBuilder();
            StringBuilder builderJack2TipHoldStack = new StringBuilder();
            StringBuilder builderJack2RingTapStack = new StringBuilder();
            StringBuilder builderJack2RingHoldStack = new StringBuilder();
            StringBuilder builderJack3TipTapStack = new StringBuilder();
            StringBuilder builderJack3TipHoldStack = new StringBuilder();
            StringBuilder builderJack3RingTapStack = new StringBuilder();
            StringBuilder builderJack3RingHoldStack = new StringBuilder();
            StringBuilder builderGlobal = new StringBuilder();
            // The Global body is rebuilt from the menu model on every save.
            builderGlobal.Append(BuildMenuToSave(menuViewModel));
            StringBuilder builderExpStack = new StringBuilder();
            StringBuilder builderSectionStatus = new StringBuilder();
            // The SectionStatus body comes from the current STATUS fields.
            builderSectionStatus.Append(BuildSectionStatusToSave());
            StringBuilder builderStackChannels = new StringBuilder();
            StringBuilder builderStackMessages = new StringBuilder();
            StringBuilder builderStackValues = new StringBuilder();

            // Writes all 128 entries of each per-stack status array, three digits each.
            for (int i = 0; i < 128; i++)
            {
                builderStackChannels.Append(GetNumberReadyForSave(stackChannelSTATUS[i], properByteLength));
                builderStackMessages.Append(GetNumberReadyForSave(stackMessageSTATUS[i], properByteLength));
                builderStackValues.Append(GetNumberReadyForSave(stackValueSTATUS[i], properByteLength));
            }

            // The setlist record has 128 slots whatever the number of songs.
            builderSetlist.Append(GetSetlistReadyForSave(mainViewModel.Setlist));

            // Songs are written in SongList order. The record widths assume each value fits its
            // slot.
            for (int i = 0; i < songViewModel.SongList.Count; i++)
            {
                // Names are padded to the template width, and longer names are cut to it.
                builderName.Append(GetNameReadyForSave(songViewModel.SongList[i].FullName, properName));
                builderTempo.Append(GetNumberReadyForSave(songViewModel.SongList[i].Tempo, properTempoLength));
                builderFraction.Append(GetNumberReadyForSave(songViewModel.SongList[i].Fraction, properFractionLength));
                builderFontSize.Append(GetNumberReadyForSave(songViewModel.SongList[i].FontSize, properFontSizeLength));
                builderBackgroundColour.Append(GetNumberReadyForSave(songViewModel.SongList[i].BackgroundColour, properColourLength));
                builderForegroundColour.Append(GetNumberReadyForSave(songViewModel.SongList[i].ForegroundColour, properColourLength));
                // Divisions go out at two digits each, the same width GetDataFromFile uses when
                // loading them.
                builderDivisionOne.Append(GetNumberReadyForSave(songViewModel.SongList[i].DivisionOne, properDivisionLength));
                builderDivisionTwo.Append(GetNumberReadyForSave(songViewModel.SongList[i].DivisionTwo, properDivisionLength));
                builderDivisionThree.Append(GetNumberReadyForSave(songViewModel.SongList[i].DivisionThree, properDivisionLength));
                builderDivisionFour.Append(GetNumberReadyForSave(songViewModel.SongList[i].DivisionFour, properDivisionLength));
                builderDivisionMidi.Append(GetNumberReadyForSave(songViewModel.SongList[i].DivisionMidi, properDivisionLength));
                // Each jack's mode, static setting and pulse count collapse into one two-digit
                // code. For example, mode 1 with 3 pulses gives 4, written as "04".
                builderNumPulsesOne.Append(GetNumberReadyForSave(convertOneToPulses(songViewModel.SongList[i].JackOne, songViewModel.SongList[i].JackOneStatic,
                songViewModel.SongList[i].JackOnePulses), properNumPulsesLength));
                builderNumPulsesTwo.Append(GetNumberReadyForSave(convertTwoToPulses(songViewModel.SongList[i].JackTwo, songViewModel.SongList[i].JackTwoStatic,
                songViewModel.SongList[i].JackTwoPulses), properNumPulsesLength));
                builderNumPulsesThree.Append(GetNumberReadyForSave(convertThreeToPulses(songViewModel.SongList[i].JackThree, songViewModel.SongList[i].JackThreeStatic,
                songViewModel.SongList[i].JackThreePulses), properNumPulsesLength));
                builderNumPulsesFour.Append(GetNumberReadyForSave(convertFourToPulses(songViewModel.SongList[i].JackFour, songViewModel.SongList[i].JackFourStatic,
                songViewModel.SongList[i].JackFourPulses), properNumPulsesLength));
                builderMidiStackReference.Append(GetNumberReadyForSave(songViewModel.SongList[i].MidiStackReference, properMidiStackReferenceLength));
                // StopMidiClock, StopRepeatingMessage and MimicFootswitch go to bits 7, 6 and 4,
                // and bit 5 is always 0. For example, values 1, 1 and 0 give 192.
                int presetOptions = TurnBitsIntoByte(songViewModel.SongList[i].StopMidiClock, songViewModel.SongList[i].StopRepeatingMessage, 0, songViewModel.SongList[i].MimicFootswitch, 0, 0, 0, 0);
                builderPresetOptions.Append(GetNumberReadyForSave(presetOptions, properByteLength));
                // Program and bank changes are padded to three digits.
                builderProgramChanges.Append(GetNumberReadyForSave(songViewModel.SongList[i].ProgramChange, properByteLength));
                builderBankChanges.Append(GetNumberReadyForSave(songViewModel.SongList[i].BankChange, properByteLength));
                //done ones up top
                builderFootTapFunction.Append(GetNumberReadyForSave(songViewModel.SongList[i].FootTAPFunction, properFootFunctionLength));
                builderFootHoldFunction.Append(GetNumberReadyForSave(songViewModel.SongList[i].FootHOLDFunction, properFootFunctionLength));
                builderJack1TipTapFunction.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack1TipTAPFunction, properFootFunctionLength));
                builderJack1TipHoldFunction.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack1TipHOLDFunction, properFootFunctionLength));
                builderJack1RingTapFunction.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack1RingTAPFunction, properFootFunctionLength));
                builderJack1RingHoldFunction.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack1RingHOLDFunction, properFootFunctionLength));
                builderJack2TipTapFunction.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack2TipTAPFunction, properFootFunctionLength));
                builderJack2TipHoldFunction.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack2TipHOLDFunction, properFootFunctionLength));
                builderJack2RingTapFunction.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack2RingTAPFunction, properFootFunctionLength));
                builderJack2RingHoldFunction.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack2RingHOLDFunction, properFootFunctionLength));
                builderJack3TipTapFunction.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack3TipTAPFunction, properFootFunctionLength));
                builderJack3TipHoldFunction.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack3TipHOLDFunction, properFootFunctionLength));
                builderJack3RingTapFunction.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack3RingTAPFunction, properFootFunctionLength));
                builderJack3RingHoldFunction.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack3RingHOLDFunction, properFootFunctionLength));
                // Preset and stack fields for the fourteen controls take three digits each; the
                // function fields above take two.
                builderFootTapPreset.Append(GetNumberReadyForSave(songViewModel.SongList[i].FootTAPPreset, properFootPresetLength));
                builderFootHoldPreset.Append(GetNumberReadyForSave(songViewModel.SongList[i].FootHOLDPreset, properFootPresetLength));
                builderJack1TipTapPreset.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack1TipTAPPreset, properFootPresetLength));
                builderJack1TipHoldPreset.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack1TipHOLDPreset, properFootPresetLength));
                builderJack1RingTapPreset.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack1RingTAPPreset, properFootPresetLength));
                builderJack1RingHoldPreset.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack1RingHOLDPreset, properFootPresetLength));
                builderJack2TipTapPreset.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack2TipTAPPreset, properFootPresetLength));
                builderJack2TipHoldPreset.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack2TipHOLDPreset, properFootPresetLength));
                builderJack2RingTapPreset.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack2RingTAPPreset, properFootPresetLength));
                builderJack2RingHoldPreset.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack2RingHOLDPreset, properFootPresetLength));
                builderJack3TipTapPreset.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack3TipTAPPreset, properFootPresetLength));
                builderJack3TipHoldPreset.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack3TipHOLDPreset, properFootPresetLength));
                builderJack3RingTapPreset.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack3RingTAPPreset, properFootPresetLength));
                builderJack3RingHoldPreset.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack3RingHOLDPreset, properFootPresetLength));
                builderFootTapStack.Append(GetNumberReadyForSave(songViewModel.SongList[i].FootTAPStack, properFootStackLength));
                builderFootHoldStack.Append(GetNumberReadyForSave(songViewModel.SongList[i].FootHOLDStack, properFootStackLength));
                builderJack1TipTapStack.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack1TipTAPStack, properFootStackLength));
                builderJack1TipHoldStack.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack1TipHOLDStack, properFootStackLength));
                builderJack1RingTapStack.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack1RingTAPStack, properFootStackLength));
                builderJack1RingHoldStack.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack1RingHOLDStack, properFootStackLength));
                builderJack2TipTapStack.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack2TipTAPStack, properFootStackLength));
                builderJack2TipHoldStack.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack2TipHOLDStack, properFootStackLength));
                builderJack2RingTapStack.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack2RingTAPStack, properFootStackLength));
                builderJack2RingHoldStack.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack2RingHOLDStack, properFootStackLength));
                builderJack3TipTapStack.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack3TipTAPStack, properFootStackLength));
                builderJack3TipHoldStack.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack3TipHOLDStack, properFootStackLength));
                builderJack3RingTapStack.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack3RingTAPStack, properFootStackLength));
                builderJack3RingHoldStack.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack3RingHOLDStack, properFootStackLength));
                // ExpStack is written plus one, so 0 is stored as "001".
                builderExpStack.Append(GetNumberReadyForSave(songViewModel.SongList[i].ExpStack + 1, properByteLength));
            }

            
            // Each builder becomes one line through BuildSection. For example, songs at tempos 120
            // and 90 give "Tempos]120090" and a line break. An empty SongList still produces every
            // tag, each with an empty body.
            string songNames = BuildSection(builderName.ToString(), nameSECTIONNAME);
            string songTempos = BuildSection(builderTempo.ToString(), tempoSECTIONNAME);
            string songFractions = BuildSection(builderFraction.ToString(), fractionSECTIONNAME);
            string songFontSize = BuildSection(builderFontSize.ToString(), fontSizeSECTIONNAME);
            string songBackgroundColour = BuildSection(builderBackgroundColour.ToString(), backgroundColourSECTIONNAME);
            string songForegroundColour = BuildSection(builderForegroundColour.ToString(), foregroundColourSECTIONNAME);
            string songDivisionOne = BuildSection(builderDivisionOne.ToString(), divisionOneSECTIONNAME);
            string songDivisionTwo = BuildSection(builderDivisionTwo.ToString(), divisionTwoSECTIONNAME);
            string songDivisionThree = BuildSection(builderDivisionThree.ToString(), divisionThreeSECTIONNAME);
            string songDivisionFour = BuildSection(builderDivisionFour.ToString(), divisionFourSECTIONNAME);
            string songDivisionMidi = BuildSection(builderDivisionMidi.ToString(), divisionMidiSECTIONNAME);
            string songNumPulsesOne = BuildSection(builderNumPulsesOne.ToString(), numPulsesOneSECTIONNAME);
            string songNumPulsesTwo = BuildSection(builderNumPulsesTwo.ToString(), numPulsesTwoSECTIONNAME);
            string songNumPulsesThree = BuildSection(builderNumPulsesThree.ToString(), numPulsesThreeSECTIONNAME);
            string songNumPulsesFour = BuildSection(builderNumPulsesFour.ToString(), numPulsesFourSECTIONNAME);
            string songMidiStackReference = BuildSection(builderMidiStackReference.ToString(), midiStackReferenceSECTIONNAME);
            string songPresetOptions = BuildSection(builderPresetOptions.ToString(), presetOptionsSECTIONNAME);
            string songProgramChanges = BuildSection(builderProgramChanges.ToString(), programChangesSECTIONNAME);
            string songBankChanges = BuildSection(builderBankChanges.ToString(), bankChangesSECTIONNAME);
            string songSetlist = BuildSection(builderSetlist.ToString(), setlistSECTIONNAME);
            string songFootTapFunction = BuildSection(builderFootTapFunction.ToString(), footTapFunctionSECTIONNAME);
            string songFootHoldFunction = BuildSection(builderFootHoldFunction.ToString(), footHoldFunctionSECTIONNAME);
            string songJack1TipTapFunction = BuildSection(builderJack1TipTapFunction.ToString(), jack1TipTapFunctionSECTIONNAME);
            string songJack1TipHoldFunction = BuildSection(builderJack1TipHoldFunction.ToString(), jack1TipHoldFunctionSECTIONNAME);
            string songJack1RingTapFunction = BuildSection(builderJack1RingTapFunction.ToString(), jack1RingTapFunctionSECTIONNAME);
            string songJack1RingHoldFunction = BuildSection(builderJack1RingHoldFunction.ToString(), jack1RingHoldFunctionSECTIONNAME);
            string songJack2TipTapFunction = BuildSection(builderJack2TipTapFunction.ToString(), jack2TipTapFunctionSECTIONNAME);
            string songJack2TipHoldFunction = BuildSection(builderJack2TipHoldFunction.ToString(), jack2TipHoldFunctionSECTIONNAME);
            string songJack2RingTapFunction = BuildSection(builderJack2RingTapFunction.ToString(), jack2RingTapFunctionSECTIONNAME);
            string songJack2RingHoldFunction = BuildSection(builderJack2RingHoldFunction.ToString(), jack2RingHoldFunctionSECTIONNAME);
            string songJack3TipTapFunction = BuildSection(builderJack3TipTapFunction.ToString(), jack3TipTapFunctionSECTIONNAME);
            string songJack3TipHoldFunction = BuildSection(builderJack3TipHoldFunction.ToString(), jack3TipHoldFunctionSECTIONNAME);
            string songJack3RingTapFunction = BuildSection(builderJack3RingTapFunction.ToString(), jack3RingTapFunctionSECTIONNAME);
            string songJack3RingHoldFunction = BuildSection(builderJack3RingHoldFunction.ToString(), jack3RingHoldFunctionSECTIONNAME);
            string songFootTapPreset = BuildSection(builderFootTapPreset.ToString(), footTapPresetSECTIONNAME);
            string songFootHoldPreset = BuildSection(builderFootHoldPreset.ToString(), footHoldPresetSECTIONNAME);
            string songJack1TipTapPreset = BuildSection(builderJack1TipTapPreset.ToString(), jack1TipTapPresetSECTIONNAME);
            string songJack1TipHoldPreset = BuildSection(builderJack1TipHoldPreset.ToString(), jack1TipHoldPresetSECTIONNAME);
            string songJack1RingTapPreset = BuildSection(builderJack1RingTapPreset.ToString(), jack1RingTapPresetSECTIONNAME);
            string songJack1RingHoldPreset = BuildSection(builderJack1RingHoldPreset.ToString(), jack1RingHoldPresetSECTIONNAME);
            string songJack2TipTapPreset = BuildSection(builderJack2TipTapPreset.ToString(), jack2TipTapPresetSECTIONNAME);
            string songJack2TipHoldPreset = BuildSection(builderJack2TipHoldPreset.ToString(), jack2TipHoldPresetSECTIONNAME);
            string songJack2RingTapPreset = BuildSection(builderJack2RingTapPreset.ToString(), jack2RingTapPresetSECTIONNAME);
            string songJack2RingHoldPreset = BuildSection(builderJack2RingHoldPreset.ToString(), jack2RingHoldPresetSECTIONNAME);
            string songJack3TipTapPreset = BuildSection(builderJack3TipTapPreset.ToString(), jack3TipTapPresetSECTIONNAME);
            string songJack3TipHoldPreset = BuildSection(builderJack3TipHoldPreset.ToString(), jack3TipHoldPresetSECTIONNAME);
            string songJack3RingTapPreset = BuildSection(builderJack3RingTapPreset.ToString(), jack3RingTapPresetSECTIONNAME);
            string songJack3RingHoldPreset = BuildSection(builderJack3RingHoldPreset.ToString(), jack3RingHoldPresetSECTIONNAME);
            string songFootTapStack = BuildSection(builderFootTapStack.ToString(), footTapStackSECTIONNAME);
            string songFootHoldStack = BuildSection(builderFootHoldStack.ToString(), footHoldStackSECTIONNAME);
            string songJack1TipTapStack = BuildSection(builderJack1TipTapStack.ToString(), jack1TipTapStackSECTIONNAME);
            string songJack1TipHoldStack = BuildSection(builderJack1TipHoldStack.ToString(), jack1TipHoldStackSECTIONNAME);
            string songJack1RingTapStack = BuildSection(builderJack1RingTapStack.ToString(), jack1RingTapStackSECTIONNAME);
            string songJack1RingHoldStack = BuildSection(builderJack1RingHoldStack.ToString(), jack1RingHoldStackSECTIONNAME);
            string songJack2TipTapStack = BuildSection(builderJack2TipTapStack.ToString(), jack2TipTapStackSECTIONNAME);
            string songJack2TipHoldStack = BuildSection(builderJack2TipHoldStack.ToString(), jack2TipHoldStackSECTIONNAME);
            string songJack2RingTapStack = BuildSection(builderJack2RingTapStack.ToString(), jack2RingTapStackSECTIONNAME);
            string songJack2RingHoldStack = BuildSection(builderJack2RingHoldStack.ToString(), jack2RingHoldStackSECTIONNAME);
            string songJack3TipTapStack = BuildSection(builderJack3TipTapStack.ToString(), jack3TipTapStackSECTIONNAME);
            string songJack3TipHoldStack = BuildSection(builderJack3TipHoldStack.ToString(), jack3TipHoldStackSECTIONNAME);
            string songJack3RingTapStack = BuildSection(builderJack3RingTapStack.ToString(), jack3RingTapStackSECTIONNAME);
            string songJack3RingHoldStack = BuildSection(builderJack3RingHoldStack.ToString(), jack3RingHoldStackSECTIONNAME);
            string songGlobalData = BuildSection(builderGlobal.ToString(), globalSECTIONNAME);
            string songExpStack = BuildSection(builderExpStack.ToString(), expStackSECTIONNAME);
            string songSectionStatus = BuildSection(builderSectionStatus.ToString(), sectionStatusSECTIONNAME);
            string songStackChannels = BuildSection(builderStackChannels.ToString(), stackChannelStatusSECTIONNAME);
            string songStackMessages = BuildSection(builderStackMessages.ToString(), stackMessageStatusSECTIONNAME);
            string songStackValues = BuildSection(builderStackValues.ToString(), stackValueStatusSECTIONNAME);

            StringBuilder midiStackNames = new StringBuilder();
            StringBuilder midiStackMessageNames = new StringBuilder();
            StringBuilder midiStackMessageChannels = new StringBuilder();
            StringBuilder midiStackMessageMessages = new StringBuilder();
            StringBuilder midiStackMessageValues = new StringBuilder();
            StringBuilder libraryManufacturers = new StringBuilder();
            StringBuilder libraryDevices = new StringBuilder();
            StringBuilder libraryActions = new StringBuilder();
            StringBuilder libraryTypes = new StringBuilder();
            StringBuilder libraryMessages = new StringBuilder();
            StringBuilder libraryValues = new StringBuilder();

            // Exactly the first ten messages of each stack are written, so every stack must hold
            // at least ten. The message records then carry ten entries per stack, in stack order.
            for (int i = 0; i < midiStackViewModel.MidiStackList.Count; i++)
            {
                // Stack names are padded to properMidiStackName's width.
                midiStackNames.Append(GetNameReadyForSave(midiStackViewModel.MidiStackList[i].Name, properMidiStackName));
                for (int j = 0; j < 10; j++)
                {
                    // Channel and type are merged into one three-digit number before writing.
                    int channelByte = GetChannelReadyToSave(midiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Channel, 
                        midiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Type);
                    // Message names are padded to their own template width.
                    midiStackMessageNames.Append(GetNameReadyForSave(midiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Name, properMidiStackMessageName));
                    
                    midiStackMessageChannels.Append(GetNumberReadyForSave(channelByte, properByteLength));
                    midiStackMessageMessages.Append(GetNumberReadyForSave(midiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Message, properByteLength));
                    midiStackMessageValues.Append(GetNumberReadyForSave(midiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Value, properByteLength));
                }
            }

            string stackNames = BuildSection(midiStackNames.ToString(), midiStackNameSECTIONNAME);
            string stackMessageNames = BuildSection(midiStackMessageNames.ToString(), midiStackMessageNameSECTIONNAME);
            string stackMessageChannels = BuildSection(midiStackMessageChannels.ToString(), midiStackMessageChannelSECTIONNAME);
            string stackMessageMessages = BuildSection(midiStackMessageMessages.ToString(), midiStackMessageMessageSECTIONNAME);
            string stackMessageValues = BuildSection(midiStackMessageValues.ToString(), midiStackMessageValueSECTIONNAME);

            // Six parallel library records, each with one entry per library item.
            for (int i = 0; i < midiStackViewModel.MidiMessageLibrary.Count; i++)
            {
                // Library names are padded to properLibraryName's width. The type takes one digit,
                // and the message and value three each.
                libraryManufacturers.Append(GetNameReadyForSave(midiStackViewModel.MidiMessageLibrary[i].Manufacturer, properLibraryName));
                libraryDevices.Append(GetNameReadyForSave(midiStackViewModel.MidiMessageLibrary[i].Device, properLibraryName));
                libraryActions.Append(GetNameReadyForSave(midiStackViewModel.MidiMessageLibrary[i].Action, properLibraryName));
                libraryTypes.Append(GetNumberReadyForSave(midiStackViewModel.MidiMessageLibrary[i].Type, properLibraryTypeLength));
                libraryMessages.Append(GetNumberReadyForSave(midiStackViewModel.MidiMessageLibrary[i].Message, properByteLength));
                libraryValues.Append(GetNumberReadyForSave(midiStackViewModel.MidiMessageLibrary[i].Value, properByteLength));
            }

            string libraryManufacturer = BuildSection(libraryManufacturers.ToString(), libraryManufacturerSECTIONNAME);
            string libraryDevice = BuildSection(libraryDevices.ToString(), libraryDeviceSECTIONNAME);
            string libraryAction = BuildSection(libraryActions.ToString(), libraryActionSECTIONNAME);
            string libraryType = BuildSection(libraryTypes.ToString(), libraryTypeSECTIONNAME);
            string libraryMessage = BuildSection(libraryMessages.ToString(), libraryMessageSECTIONNAME);
            string libraryValue = BuildSection(libraryValues.ToString(), libraryValueSECTIONNAME);

            StringBuilder builder = new StringBuilder();




            // OpenFile finds records by tag, not by position, so the order of these lines is not
            // read back.
            builder.Append(songNames);
            builder.Append(songTempos);
            builder.Append(songFractions);
            builder.Append(songFontSize);
            builder.Append(songBackgroundColour);
            builder.Append(songForegroundColour);
            builder.Append(songDivisionOne);
            builder.Append(songDivisionTwo);
            builder.Append(songDivisionThree);
            builder.Append(songDivisionFour);
            builder.Append(songDivisionMidi);
            builder.Append(songNumPulsesOne);
            builder.Append(songNumPulsesTwo);
            builder.Append(songNumPulsesThree);
            builder.Append(songNumPulsesFour);
            builder.Append(songMidiStackReference);
            builder.Append(songPresetOptions);
            builder.Append(songProgramChanges);
            builder.Append(songBankChanges);
            builder.Append(songSetlist);
            builder.Append(songFootTapFunction);
            builder.Append(songFootHoldFunction);
            builder.Append(songJack1TipTapFunction);
            builder.Append(songJack1TipHoldFunction);
            builder.Append(songJack1RingTapFunction);
            builder.Append(songJack1RingHoldFunction);
            builder.Append(songJack2TipTapFunction);
            builder.Append(songJack2TipHoldFunction);
            builder.Append(songJack2RingTapFunction);
            builder.Append(songJack2RingHoldFunction);
            builder.Append(songJack3TipTapFunction);
            builder.Append(songJack3TipHoldFunction);
            builder.Append(songJack3RingTapFunction);
            builder.Append(songJack3RingHoldFunction);
            builder.Append(songFootTapPreset);
            builder.Append(songFootHoldPreset);
            builder.Append(songJack1TipTapPreset);
            builder.Append(songJack1TipHoldPreset);
            builder.Append(songJack1RingTapPreset);
            builder.Append(songJack1RingHoldPreset);
            builder.Append(songJack2TipTapPreset);
            builder.Append(songJack2TipHoldPreset);
            builder.Append(songJack2RingTapPreset);
            builder.Append(songJack2RingHoldPreset);
            builder.Append(songJack3TipTapPreset);
            builder.Append(songJack3TipHoldPreset);
            builder.Append(songJack3RingTapPreset);
            builder.Append(songJack3RingHoldPreset);
            builder.Append(songFootTapStack);
            builder.Append(songFootHoldStack);
            builder.Append(songJack1TipTapStack);
            builder.Append(songJack1TipHoldStack);
            builder.Append(songJack1RingTapStack);
            builder.Append(songJack1RingHoldStack);
            builder.Append(songJack2TipTapStack);
            builder.Append(songJack2TipHoldStack);
            builder.Append(songJack2RingTapStack);
            builder.Append(songJack2RingHoldStack);
            builder.Append(songJack3TipTapStack);
            builder.Append(songJack3TipHoldStack);
            builder.Append(songJack3RingTapStack);
            builder.Append(songJack3RingHoldStack);
            builder.Append(songGlobalData);
            builder.Append(songSectionStatus);
            builder.Append(songExpStack);
            builder.Append(songStackChannels);
            builder.Append(songStackMessages);
            builder.Append(songStackValues);

            // The stack and library records follow the song, global and status records.
            builder.Append(stackNames);
            builder.Append(stackMessageNames);
            builder.Append(stackMessageChannels);
            builder.Append(stackMessageMessages);
            builder.Append(stackMessageValues);
            builder.Append(libraryManufacturer);
            builder.Append(libraryDevice);
            builder.Append(libraryAction);
            builder.Append(libraryType);
            builder.Append(libraryMessage);
            builder.Append(libraryValue);

            return builder.ToString();

        }

        /// <summary>
        /// Produces only the six library records, in the same format the full save uses. A file
        /// written from this loads back through OpenFile's library sections alone.
        /// </summary>
        public static string BuildLibraryToSave(SongViewModel songViewModel, MidiStackViewModel midiStackViewModel, MainViewModel mainViewModel, MenuViewModel menuViewModel)
        {
            StringBuilder builder = new StringBuilder();

            StringBuilder libraryManufacturers = new StringBuilder();
            StringBuilder libraryDevices = new StringBuilder();
            StringBuilder libraryActions = new StringBuilder();
            StringBuilder libraryTypes = new StringBuilder();
            StringBuilder libraryMessages = new StringBuilder();
            StringBuilder libraryValues = new StringBuilder();

            // Same parallel layout as in BuildStringToSave: entry i of each record is library item
            // i.
            for (int i = 0; i < midiStackViewModel.MidiMessageLibrary.Count; i++)
            {
                libraryManufacturers.Append(GetNameReadyForSave(midiStackViewModel.MidiMessageLibrary[i].Manufacturer, properLibraryName));
                libraryDevices.Append(GetNameReadyForSave(midiStackViewModel.MidiMessageLibrary[i].Device, properLibraryName));
                libraryActions.Append(GetNameReadyForSave(midiStackViewModel.MidiMessageLibrary[i].Action, properLibraryName));
                libraryTypes.Append(GetNumberReadyForSave(midiStackViewModel.MidiMessageLibrary[i].Type, properLibraryTypeLength));
                libraryMessages.Append(GetNumberReadyForSave(midiStackViewModel.MidiMessageLibrary[i].Message, properByteLength));
                libraryValues.Append(GetNumberReadyForSave(midiStackViewModel.MidiMessageLibrary[i].Value, properByteLength));
            }

            string libraryManufacturer = BuildSection(libraryManufacturers.ToString(), libraryManufacturerSECTIONNAME);
            string libraryDevice = BuildSection(libraryDevices.ToString(), libraryDeviceSECTIONNAME);
            string libraryAction = BuildSection(libraryActions.ToString(), libraryActionSECTIONNAME);
            string libraryType = BuildSection(libraryTypes.ToString(), libraryTypeSECTIONNAME);
            string libraryMessage = BuildSection(libraryMessages.ToString(), libraryMessageSECTIONNAME);
            string libraryValue = BuildSection(libraryValues.ToString(), libraryValueSECTIONNAME);

            builder.Append(libraryManufacturer);
            builder.Append(libraryDevice);
            builder.Append(libraryAction);
            builder.Append(libraryType);
            builder.Append(libraryMessage);
            builder.Append(libraryValue);

            return builder.ToString();

        }

        /// <summary>
        /// Produces only the stack-name and stack-message-name records, with ten message names per
        /// stack as in the full save.
        /// </summary>
        public static string BuildStackNamesToSave(SongViewModel songViewModel, MidiStackViewModel midiStackViewModel, MainViewModel mainViewModel, MenuViewModel menuViewModel)
        {
            StringBuilder builder = new StringBuilder();

            StringBuilder midiStackNames = new StringBuilder();
            StringBuilder midiStackMessageNames = new StringBuilder();
            for (int i = 0; i < midiStackViewModel.MidiStackList.Count; i++)
            {
                midiStackNames.Append(GetNameReadyForSave(midiStackViewModel.MidiStackList[i].Name, properMidiStackName));
                // Each stack must hold at least ten messages; only the first ten names are
                // written.
                for (int j = 0; j < 10; j++)
                {
                    midiStackMessageNames.Append(GetNameReadyForSave(midiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Name, properMidiStackMessageName));
                }
            }

            string stackNames = BuildSection(midiStackNames.ToString(), midiStackNameSECTIONNAME);
            string stackMessageNames = BuildSection(midiStackMessageNames.ToString(), midiStackMessageNameSECTIONNAME);

            builder.Append(stackNames);
            builder.Append(stackMessageNames);

            return builder.ToString();

        }



        /// <summary>
        /// Builds the per-song records exactly as BuildStringToSave does, but each becomes a line
        /// only when its TOSEND flag is set. Unselected sections are empty strings, so the result
        /// holds only the chosen lines. Stack messages use their own layout here: each selected
        /// stack is its three-digit index followed by its ten values. Status, stack-name and
        /// library records never appear in this string.
        /// </summary>
        public static string BuildStringToSend(SongViewModel songViewModel, MidiStackViewModel midiStackViewModel, MainViewModel mainViewModel, MenuViewModel menuViewModel)
        {

            StringBuilder builderName = new StringBuilder();
            StringBuilder builderTempo = new StringBuilder();

            StringBuilder builderFraction = new StringBuilder();
            StringBuilder builderFontSize = new StringBuilder();
            StringBuilder builderBackgroundColour = new StringBuilder();
            StringBuilder builderForegroundColour = new StringBuilder();
            StringBuilder builderDivisionOne = new StringBuilder();
            StringBuilder builderDivisionTwo = new StringBuilder();
            StringBuilder builderDivisionThree = new StringBuilder();
            StringBuilder builderDivisionFour = new StringBuilder();
            StringBuilder builderDivisionMidi = new StringBuilder();
            StringBuilder builderNumPulsesOne = new StringBuilder();
            StringBuilder builderNumPulsesTwo = new StringBuilder();
            StringBuilder builderNumPulsesThree = new StringBuilder();
            StringBuilder builderNumPulsesFour = new StringBuilder();
            StringBuilder builderMidiStackReference = new StringBuilder();
            StringBuilder builderPresetOptions = new StringBuilder();
            StringBuilder builderProgramChanges = new StringBuilder();
            StringBuilder builderBankChanges = new StringBuilder();
            StringBuilder builderSetlist = new StringBuilder();
            StringBuilder builderFootTapFunction = new StringBuilder();
            StringBuilder builderFootHoldFunction = new StringBuilder();
            StringBuilder builderJack1TipTapFunction = new StringBuilder();
            StringBuilder builderJack1TipHoldFunction = new StringBuilder();
            StringBuilder builderJack1RingTapFunction = new StringBuilder();
            StringBuilder builderJack1RingHoldFunction = new StringBuilder();
            StringBuilder builderJack2TipTapFunction = new StringBuilder();
            StringBuilder builderJack2TipHoldFunction = new StringBuilder();
            StringBuilder builderJack2RingTapFunction = new StringBuilder();
            StringBuilder builderJack2RingHoldFunction = new StringBuilder();
            StringBuilder builderJack3TipTapFunction = new StringBuilder();
            StringBuilder builderJack3TipHoldFunction = new StringBuilder();
            StringBuilder builderJack3RingTapFunction = new StringBuilder();
            StringBuilder builderJack3RingHoldFunction = new StringBuilder();
            StringBuilder builderFootTapPreset = new StringBuilder();
            StringBuilder builderFootHoldPreset = new StringBuilder();
            StringBuilder builderJack1TipTapPreset = new StringBuilder();
            StringBuilder builderJack1TipHoldPreset = new StringBuilder();
            StringBuilder builderJack1RingTapPreset = new StringBuilder();
            StringBuilder builderJack1RingHoldPreset = new StringBuilder();
            StringBuilder builderJack2TipTapPreset = new StringBuilder();
            StringBuilder builderJack2TipHoldPreset = new StringBuilder();
            StringBuilder builderJack2RingTapPreset = new StringBuilder();
            StringBuilder builderJack2RingHoldPreset = new StringBuilder();
            StringBuilder builderJack3TipTapPreset = new StringBuilder();
            StringBuilder builderJack3TipHoldPreset = new StringBuilder();
            StringBuilder builderJack3RingTapPreset = new StringBuilder();
            StringBuilder builderJack3RingHoldPreset = new StringBuilder();
            StringBuilder builderFootTapStack = new StringBuilder();
            StringBuilder builderFootHoldStack = new StringBuilder();
            StringBuilder builderJack1TipTapStack = new StringBuilder();
            StringBuilder builderJack1TipHoldStack = new StringBuilder();
            StringBuilder builderJack1RingTapStack = new StringBuilder();
            StringBuilder builderJack1RingHoldStack = new StringBuilder();
            StringBuilder builderJack2TipTapStack = new StringBuilder();
            StringBuilder builderJack2TipHoldStack = new StringBuilder();
            StringBuilder builderJack2RingTapStack = new StringBuilder();
            StringBuilder builderJack2RingHoldStack = new StringBuilder();
            StringBuilder builderJack3TipTapStack = new StringBuilder();
            StringBuilder builderJack3TipHoldStack = new StringBuilder();
            StringBuilder builderJack3RingTapStack = new StringBuilder();
            StringBuilder builderJack3RingHoldStack = new StringBuilder();
            StringBuilder builderGlobal = new StringBuilder();
            // The Global body is always built here, but it goes into the result only when
            // globalTOSEND is set.
            builderGlobal.Append(BuildMenuToSave(menuViewModel));
            StringBuilder builderExpStack = new StringBuilder();
            StringBuilder builderSectionStatus = new StringBuilder();
            builderSectionStatus.Append(BuildSectionStatusToSave());
            StringBuilder builderStackChannels = new StringBuilder();
            StringBuilder builderStackMessages = new StringBuilder();
            StringBuilder builderStackValues = new StringBuilder();

            for (int i = 0; i < 128; i++)
            {
                builderStackChannels.Append(GetNumberReadyForSave(stackChannelSTATUS[i], properByteLength));
                builderStackMessages.Append(GetNumberReadyForSave(stackMessageSTATUS[i], properByteLength));
                builderStackValues.Append(GetNumberReadyForSave(stackValueSTATUS[i], properByteLength));
            }

            builderSetlist.Append(GetSetlistReadyForSave(mainViewModel.Setlist));

            // Every song field is built for every song; the flags below decide which of them are
            // kept.
            for (int i = 0; i < songViewModel.SongList.Count; i++)
            {
                builderName.Append(GetNameReadyForSave(songViewModel.SongList[i].FullName, properName));
                builderTempo.Append(GetNumberReadyForSave(songViewModel.SongList[i].Tempo, properTempoLength));
                builderFraction.Append(GetNumberReadyForSave(songViewModel.SongList[i].Fraction, properFractionLength));
                builderFontSize.Append(GetNumberReadyForSave(songViewModel.SongList[i].FontSize, properFontSizeLength));
                builderBackgroundColour.Append(GetNumberReadyForSave(songViewModel.SongList[i].BackgroundColour, properColourLength));
                builderForegroundColour.Append(GetNumberReadyForSave(songViewModel.SongList[i].ForegroundColour, properColourLength));
                builderDivisionOne.Append(GetNumberReadyForSave(songViewModel.SongList[i].DivisionOne, properDivisionLength));
                builderDivisionTwo.Append(GetNumberReadyForSave(songViewModel.SongList[i].DivisionTwo, properDivisionLength));
                builderDivisionThree.Append(GetNumberReadyForSave(songViewModel.SongList[i].DivisionThree, properDivisionLength));
                builderDivisionFour.Append(GetNumberReadyForSave(songViewModel.SongList[i].DivisionFour, properDivisionLength));
                builderDivisionMidi.Append(GetNumberReadyForSave(songViewModel.SongList[i].DivisionMidi, properDivisionLength));
                builderNumPulsesOne.Append(GetNumberReadyForSave(convertOneToPulses(songViewModel.SongList[i].JackOne, songViewModel.SongList[i].JackOneStatic,
                songViewModel.SongList[i].JackOnePulses), properNumPulsesLength));
                builderNumPulsesTwo.Append(GetNumberReadyForSave(convertTwoToPulses(songViewModel.SongList[i].JackTwo, songViewModel.SongList[i].JackTwoStatic,
                songViewModel.SongList[i].JackTwoPulses), properNumPulsesLength));
                builderNumPulsesThree.Append(GetNumberReadyForSave(convertThreeToPulses(songViewModel.SongList[i].JackThree, songViewModel.SongList[i].JackThreeStatic,
                songViewModel.SongList[i].JackThreePulses), properNumPulsesLength));
                builderNumPulsesFour.Append(GetNumberReadyForSave(convertFourToPulses(songViewModel.SongList[i].JackFour, songViewModel.SongList[i].JackFourStatic,
                songViewModel.SongList[i].JackFourPulses), properNumPulsesLength));
                builderMidiStackReference.Append(GetNumberReadyForSave(songViewModel.SongList[i].MidiStackReference, properMidiStackReferenceLength));
                int presetOptions = TurnBitsIntoByte(songViewModel.SongList[i].StopMidiClock, songViewModel.SongList[i].StopRepeatingMessage, 0, songViewModel.SongList[i].MimicFootswitch, 0, 0, 0, 0);
                builderPresetOptions.Append(GetNumberReadyForSave(presetOptions, properByteLength));
                builderProgramChanges.Append(GetNumberReadyForSave(songViewModel.SongList[i].ProgramChange, properByteLength));
                builderBankChanges.Append(GetNumberReadyForSave(songViewModel.SongList[i].BankChange, properByteLength));
                builderFootTapFunction.Append(GetNumberReadyForSave(songViewModel.SongList[i].FootTAPFunction, properFootFunctionLength));
                builderFootHoldFunction.Append(GetNumberReadyForSave(songViewModel.SongList[i].FootHOLDFunction, properFootFunctionLength));
                builderJack1TipTapFunction.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack1TipTAPFunction, properFootFunctionLength));
                builderJack1TipHoldFunction.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack1TipHOLDFunction, properFootFunctionLength));
                builderJack1RingTapFunction.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack1RingTAPFunction, properFootFunctionLength));
                builderJack1RingHoldFunction.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack1RingHOLDFunction, properFootFunctionLength));
                builderJack2TipTapFunction.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack2TipTAPFunction, properFootFunctionLength));
                builderJack2TipHoldFunction.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack2TipHOLDFunction, properFootFunctionLength));
                builderJack2RingTapFunction.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack2RingTAPFunction, properFootFunctionLength));
                builderJack2RingHoldFunction.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack2RingHOLDFunction, properFootFunctionLength));
                builderJack3TipTapFunction.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack3TipTAPFunction, properFootFunctionLength));
                builderJack3TipHoldFunction.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack3TipHOLDFunction, properFootFunctionLength));
                builderJack3RingTapFunction.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack3RingTAPFunction, properFootFunctionLength));
                builderJack3RingHoldFunction.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack3RingHOLDFunction, properFootFunctionLength));
                builderFootTapPreset.Append(GetNumberReadyForSave(songViewModel.SongList[i].FootTAPPreset, properFootPresetLength));
                builderFootHoldPreset.Append(GetNumberReadyForSave(songViewModel.SongList[i].FootHOLDPreset, properFootPresetLength));
                builderJack1TipTapPreset.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack1TipTAPPreset, properFootPresetLength));
                builderJack1TipHoldPreset.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack1TipHOLDPreset, properFootPresetLength));
                builderJack1RingTapPreset.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack1RingTAPPreset, properFootPresetLength));
                builderJack1RingHoldPreset.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack1RingHOLDPreset, properFootPresetLength));
                builderJack2TipTapPreset.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack2TipTAPPreset, properFootPresetLength));
                builderJack2TipHoldPreset.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack2TipHOLDPreset, properFootPresetLength));
                builderJack2RingTapPreset.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack2RingTAPPreset, properFootPresetLength));
                builderJack2RingHoldPreset.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack2RingHOLDPreset, properFootPresetLength));
                builderJack3TipTapPreset.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack3TipTAPPreset, properFootPresetLength));
                builderJack3TipHoldPreset.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack3TipHOLDPreset, properFootPresetLength));
                builderJack3RingTapPreset.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack3RingTAPPreset, properFootPresetLength));
                builderJack3RingHoldPreset.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack3RingHOLDPreset, properFootPresetLength));
                builderFootTapStack.Append(GetNumberReadyForSave(songViewModel.SongList[i].FootTAPStack, properFootStackLength));
                builderFootHoldStack.Append(GetNumberReadyForSave(songViewModel.SongList[i].FootHOLDStack, properFootStackLength));
                builderJack1TipTapStack.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack1TipTAPStack, properFootStackLength));
                builderJack1TipHoldStack.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack1TipHOLDStack, properFootStackLength));
                builderJack1RingTapStack.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack1RingTAPStack, properFootStackLength));
                builderJack1RingHoldStack.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack1RingHOLDStack, properFootStackLength));
                builderJack2TipTapStack.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack2TipTAPStack, properFootStackLength));
                builderJack2TipHoldStack.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack2TipHOLDStack, properFootStackLength));
                builderJack2RingTapStack.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack2RingTAPStack, properFootStackLength));
                builderJack2RingHoldStack.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack2RingHOLDStack, properFootStackLength));
                builderJack3TipTapStack.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack3TipTAPStack, properFootStackLength));
                builderJack3TipHoldStack.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack3TipHOLDStack, properFootStackLength));
                builderJack3RingTapStack.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack3RingTAPStack, properFootStackLength));
                builderJack3RingHoldStack.Append(GetNumberReadyForSave(songViewModel.SongList[i].Jack3RingHOLDStack, properFootStackLength));
                builderExpStack.Append(GetNumberReadyForSave(songViewModel.SongList[i].ExpStack + 1, properByteLength));
            }

            // Empty defaults let the final assembly append every section without checking its flag
            // again.
            string songNames = "";
            string songTempos = "";
            string songFractions = "";
            string songFontSize = "";
            string songBackgroundColour = "";
            string songForegroundColour = "";
            string songDivisionOne = "";
            string songDivisionTwo = "";
            string songDivisionThree = "";
            string songDivisionFour = "";
            string songDivisionMidi = "";
            string songNumPulsesOne = "";
            string songNumPulsesTwo = "";
            string songNumPulsesThree = "";
            string songNumPulsesFour = "";
            string songMidiStackReference = "";
            string songPresetOptions = "";
            string songProgramChanges = "";
            string songBankChanges = "";
            string songSetlist = "";
            string songFootTapFunction = "";
            string songFootHoldFunction = "";
            string songJack1TipTapFunction = "";
            string songJack1TipHoldFunction = "";
            string songJack1RingTapFunction = "";
            string songJack1RingHoldFunction = "";
            string songJack2TipTapFunction = "";
            string songJack2TipHoldFunction = "";
            string songJack2RingTapFunction = "";
            string songJack2RingHoldFunction = "";
            string songJack3TipTapFunction = "";
            string songJack3TipHoldFunction = "";
            string songJack3RingTapFunction = "";
            string songJack3RingHoldFunction = "";
            string songFootTapPreset = "";
            string songFootHoldPreset = "";
            string songJack1TipTapPreset = "";
            string songJack1TipHoldPreset = "";
            string songJack1RingTapPreset = "";
            string songJack1RingHoldPreset = "";
            string songJack2TipTapPreset = "";
            string songJack2TipHoldPreset = "";
            string songJack2RingTapPreset = "";
            string songJack2RingHoldPreset = "";
            string songJack3TipTapPreset = "";
            string songJack3TipHoldPreset = "";
            string songJack3RingTapPreset = "";
            string songJack3RingHoldPreset = "";
            string songFootTapStack = "";
            string songFootHoldStack = "";
            string songJack1TipTapStack = "";
            string songJack1TipHoldStack = "";
            string songJack1RingTapStack = "";
            string songJack1RingHoldStack = "";
            string songJack2TipTapStack = "";
            string songJack2TipHoldStack = "";
            string songJack2RingTapStack = "";
            string songJack2RingHoldStack = "";
            string songJack3TipTapStack = "";
            string songJack3TipHoldStack = "";
            string songJack3RingTapStack = "";
            string songJack3RingHoldStack = "";
            string songGlobalData = "";
            string songExpStack = "";
            string songStackChannels = "";
            string songStackMessages = "";
            string songStackValues = "";

            // Each section is wrapped with its tag only when its flag is set.
            if (nameTOSEND)
            {
                songNames = BuildSection(builderName.ToString(), nameSECTIONNAME);
            }
            if (tempoTOSEND)
            {
                songTempos = BuildSection(builderTempo.ToString(), tempoSECTIONNAME);
            }
            if (fractionTOSEND)
            {
                songFractions = BuildSection(builderFraction.ToString(), fractionSECTIONNAME);
            }
            if (fontSizeTOSEND)
            {
                songFontSize = BuildSection(builderFontSize.ToString(), fontSizeSECTIONNAME);
            }
            if (backgroundColourTOSEND)
            {
                songBackgroundColour = BuildSection(builderBackgroundColour.ToString(), backgroundColourSECTIONNAME);
            }
            if (foregroundColourTOSEND)
            {
                songForegroundColour = BuildSection(builderForegroundColour.ToString(), foregroundColourSECTIONNAME);
            }
            if (divisionOneTOSEND)
            {
                songDivisionOne = BuildSection(builderDivisionOne.ToString(), divisionOneSECTIONNAME);
            }
            if (divisionTwoTOSEND)
            {
                songDivisionTwo = BuildSection(builderDivisionTwo.ToString(), divisionTwoSECTIONNAME);
            }
            if (divisionThreeTOSEND)
            {
                songDivisionThree = BuildSection(builderDivisionThree.ToString(), divisionThreeSECTIONNAME);
            }
            if (divisionFourTOSEND)
            {
                songDivisionFour = BuildSection(builderDivisionFour.ToString(), divisionFourSECTIONNAME);
            }
            if (divisionMidiTOSEND)
            {
                songDivisionMidi = BuildSection(builderDivisionMidi.ToString(), divisionMidiSECTIONNAME);
            }
            if (numPulsesOneTOSEND)
            {
                songNumPulsesOne = BuildSection(builderNumPulsesOne.ToString(), numPulsesOneSECTIONNAME);
            }
            if (numPulsesTwoTOSEND)
            {
                songNumPulsesTwo = BuildSection(builderNumPulsesTwo.ToString(), numPulsesTwoSECTIONNAME);
            }
            if (numPulsesThreeTOSEND)
            {
                songNumPulsesThree = BuildSection(builderNumPulsesThree.ToString(), numPulsesThreeSECTIONNAME);
            }
            if (numPulsesFourTOSEND)
            {
                songNumPulsesFour = BuildSection(builderNumPulsesFour.ToString(), numPulsesFourSECTIONNAME);
            }
            if (midiStackReferenceTOSEND)
            {
                songMidiStackReference = BuildSection(builderMidiStackReference.ToString(), midiStackReferenceSECTIONNAME);
            }
            if (presetOptionsTOSEND)
            {
                songPresetOptions = BuildSection(builderPresetOptions.ToString(), presetOptionsSECTIONNAME);
            }
            if (programChangesTOSEND)
            {
                songProgramChanges = BuildSection(builderProgramChanges.ToString(), programChangesSECTIONNAME);
            }
            if (bankChangesTOSEND)
            {
                songBankChanges = BuildSection(builderBankChanges.ToString(), bankChangesSECTIONNAME);
            }
            // A sent setlist carries all 128 slots, fillers included.
            if (setlistTOSEND)
            {
                songSetlist = BuildSection(builderSetlist.ToString(), setlistSECTIONNAME);
            }
            if (footTapFunctionTOSEND)
            {
                songFootTapFunction = BuildSection(builderFootTapFunction.ToString(), footTapFunctionSECTIONNAME);
            }
            if (footHoldFunctionTOSEND)
            {
                songFootHoldFunction = BuildSection(builderFootHoldFunction.ToString(), footHoldFunctionSECTIONNAME);
            }
            if (jack1TipTapFunctionTOSEND)
            {
                songJack1TipTapFunction = BuildSection(builderJack1TipTapFunction.ToString(), jack1TipTapFunctionSECTIONNAME);
            }
            if (jack1TipHoldFunctionTOSEND)
            {
                songJack1TipHoldFunction = BuildSection(builderJack1TipHoldFunction.ToString(), jack1TipHoldFunctionSECTIONNAME);
            }
            if (jack1RingTapFunctionTOSEND)
            {
                songJack1RingTapFunction = BuildSection(builderJack1RingTapFunction.ToString(), jack1RingTapFunctionSECTIONNAME);
            }
            if (jack1RingHoldFunctionTOSEND)
            {
                songJack1RingHoldFunction = BuildSection(builderJack1RingHoldFunction.ToString(), jack1RingHoldFunctionSECTIONNAME);
            }
            if (jack2TipTapFunctionTOSEND)
            {
                songJack2TipTapFunction = BuildSection(builderJack2TipTapFunction.ToString(), jack2TipTapFunctionSECTIONNAME);
            }
            if (jack2TipHoldFunctionTOSEND)
            {
                songJack2TipHoldFunction = BuildSection(builderJack2TipHoldFunction.ToString(), jack2TipHoldFunctionSECTIONNAME);
            }
            if (jack2RingTapFunctionTOSEND)
            {
                songJack2RingTapFunction = BuildSection(builderJack2RingTapFunction.ToString(), jack2RingTapFunctionSECTIONNAME);
            }
            if (jack2RingHoldFunctionTOSEND)
            {
                songJack2RingHoldFunction = BuildSection(builderJack2RingHoldFunction.ToString(), jack2RingHoldFunctionSECTIONNAME);
            }
            if (jack3TipTapFunctionTOSEND)
            {
                songJack3TipTapFunction = BuildSection(builderJack3TipTapFunction.ToString(), jack3TipTapFunctionSECTIONNAME);
            }
            if (jack3TipHoldFunctionTOSEND)
            {
                songJack3TipHoldFunction = BuildSection(builderJack3TipHoldFunction.ToString(), jack3TipHoldFunctionSECTIONNAME);
            }
            if (jack3RingTapFunctionTOSEND)
            {
                songJack3RingTapFunction = BuildSection(builderJack3RingTapFunction.ToString(), jack3RingTapFunctionSECTIONNAME);
            }
            if (jack3RingHoldFunctionTOSEND)
            {
                songJack3RingHoldFunction = BuildSection(builderJack3RingHoldFunction.ToString(), jack3RingHoldFunctionSECTIONNAME);
            }
            if (footTapPresetTOSEND)
            {
                songFootTapPreset = BuildSection(builderFootTapPreset.ToString(), footTapPresetSECTIONNAME);
            }
            if (footHoldPresetTOSEND)
            {
                songFootHoldPreset = BuildSection(builderFootHoldPreset.ToString(), footHoldPresetSECTIONNAME);
            }
            if (jack1TipTapPresetTOSEND)
            {
                songJack1TipTapPreset = BuildSection(builderJack1TipTapPreset.ToString(), jack1TipTapPresetSECTIONNAME);
            }
            if (jack1TipHoldPresetTOSEND)
            {
                songJack1TipHoldPreset = BuildSection(builderJack1TipHoldPreset.ToString(), jack1TipHoldPresetSECTIONNAME);
            }
            if (jack1RingTapPresetTOSEND)
            {
                songJack1RingTapPreset = BuildSection(builderJack1RingTapPreset.ToString(), jack1RingTapPresetSECTIONNAME);
            }
            if (jack1RingHoldPresetTOSEND)
            {
                songJack1RingHoldPreset = BuildSection(builderJack1RingHoldPreset.ToString(), jack1RingHoldPresetSECTIONNAME);
            }
            if (jack2TipTapPresetTOSEND)
            {
                songJack2TipTapPreset = BuildSection(builderJack2TipTapPreset.ToString(), jack2TipTapPresetSECTIONNAME);
            }
            if (jack2TipHoldPresetTOSEND)
            {
                songJack2TipHoldPreset = BuildSection(builderJack2TipHoldPreset.ToString(), jack2TipHoldPresetSECTIONNAME);
            }
            if (jack2RingTapPresetTOSEND)
            {
                songJack2RingTapPreset = BuildSection(builderJack2RingTapPreset.ToString(), jack2RingTapPresetSECTIONNAME);
            }
            if (jack2RingHoldPresetTOSEND)
            {
                songJack2RingHoldPreset = BuildSection(builderJack2RingHoldPreset.ToString(), jack2RingHoldPresetSECTIONNAME);
            }
            if (jack3TipTapPresetTOSEND)
            {
                songJack3TipTapPreset = BuildSection(builderJack3TipTapPreset.ToString(), jack3TipTapPresetSECTIONNAME);
            }
            if (jack3TipHoldPresetTOSEND)
            {
                songJack3TipHoldPreset = BuildSection(builderJack3TipHoldPreset.ToString(), jack3TipHoldPresetSECTIONNAME);
            }
            if (jack3RingTapPresetTOSEND)
            {
                songJack3RingTapPreset = BuildSection(builderJack3RingTapPreset.ToString(), jack3RingTapPresetSECTIONNAME);
            }
            if (jack3RingHoldPresetTOSEND)
            {
                songJack3RingHoldPreset = BuildSection(builderJack3RingHoldPreset.ToString(), jack3RingHoldPresetSECTIONNAME);
            }
            if (footTapStackTOSEND)
            {
                songFootTapStack = BuildSection(builderFootTapStack.ToString(), footTapStackSECTIONNAME);
            }
            if (footHoldStackTOSEND)
            {
                songFootHoldStack = BuildSection(builderFootHoldStack.ToString(), footHoldStackSECTIONNAME);
            }
            if (jack1TipTapStackTOSEND)
            {
                songJack1TipTapStack = BuildSection(builderJack1TipTapStack.ToString(), jack1TipTapStackSECTIONNAME);
            }
            if (jack1TipHoldStackTOSEND)
            {
                songJack1TipHoldStack = BuildSection(builderJack1TipHoldStack.ToString(), jack1TipHoldStackSECTIONNAME);
            }
            if (jack1RingTapStackTOSEND)
            {
                songJack1RingTapStack = BuildSection(builderJack1RingTapStack.ToString(), jack1RingTapStackSECTIONNAME);
            }
            if (jack1RingHoldStackTOSEND)
            {
                songJack1RingHoldStack = BuildSection(builderJack1RingHoldStack.ToString(), jack1RingHoldStackSECTIONNAME);
            }
            if (jack2TipTapStackTOSEND)
            {
                songJack2TipTapStack = BuildSection(builderJack2TipTapStack.ToString(), jack2TipTapStackSECTIONNAME);
            }
            if (jack2TipHoldStackTOSEND)
            {
                songJack2TipHoldStack = BuildSection(builderJack2TipHoldStack.ToString(), jack2TipHoldStackSECTIONNAME);
            }
            if (jack2RingTapStackTOSEND)
            {
                songJack2RingTapStack = BuildSection(builderJack2RingTapStack.ToString(), jack2RingTapStackSECTIONNAME);
            }
            if (jack2RingHoldStackTOSEND)
            {
                songJack2RingHoldStack = BuildSection(builderJack2RingHoldStack.ToString(), jack2RingHoldStackSECTIONNAME);
            }
            if (jack3TipTapStackTOSEND)
            {
                songJack3TipTapStack = BuildSection(builderJack3TipTapStack.ToString(), jack3TipTapStackSECTIONNAME);
            }
            if (jack3TipHoldStackTOSEND)
            {
                songJack3TipHoldStack = BuildSection(builderJack3TipHoldStack.ToString(), jack3TipHoldStackSECTIONNAME);
            }
            if (jack3RingTapStackTOSEND)
            {
                songJack3RingTapStack = BuildSection(builderJack3RingTapStack.ToString(), jack3RingTapStackSECTIONNAME);
            }
            if (jack3RingHoldStackTOSEND)
            {
                songJack3RingHoldStack = BuildSection(builderJack3RingHoldStack.ToString(), jack3RingHoldStackSECTIONNAME);
            }
            // Global goes out as the full fixed-offset body, never a subset of it.
            if (globalTOSEND)
            {
                songGlobalData = BuildSection(builderGlobal.ToString(), globalSECTIONNAME);
            }
            if (expStackTOSEND)
            {
                songExpStack = BuildSection(builderExpStack.ToString(), expStackSECTIONNAME);
            }

            StringBuilder builderStackChannel = new StringBuilder();
            //stack data
            if (midiStackMessageChannelTOSEND)
            {
                // For each stack index i flagged in stackChannelTOSEND, writes i as three digits
                // and then that stack's ten combined channel numbers: 33 characters per stack.
                // With only stack 5 flagged, the body is "005" followed by ten three-digit values.
                for (int i = 0; i < 128; i++)
                {
                    // Indexing MidiStackList[i] needs at least i + 1 stacks for every flagged
                    // index.
                    if (stackChannelTOSEND[i])
                    {
                        builderStackChannel.Append(GetNumberReadyForSave(i, properByteLength));
                        for (int j = 0; j < 10; j++)
                        {
                            int channelByte = GetChannelReadyToSave(midiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Channel, midiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Type);
                            builderStackChannel.Append(GetNumberReadyForSave(channelByte, properByteLength));
                        }
                    }
                }
                
                // The section goes out with its tag even when no stack is flagged, giving a tag
                // with an empty body.
                songStackChannels = BuildSection(builderStackChannel.ToString(), midiStackMessageChannelSECTIONNAME);
            }
            StringBuilder builderStackMessage = new StringBuilder();
            if (midiStackMessageMessageTOSEND)
            {
                // Same index-then-ten-values layout, using message numbers.
                for (int i = 0; i < 128; i++)
                {
                    if (stackMessageTOSEND[i])
                    {
                        builderStackMessage.Append(GetNumberReadyForSave(i, properByteLength));
                        for (int j = 0; j < 10; j++)
                        {
                            builderStackMessage.Append(GetNumberReadyForSave(midiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Message, properByteLength));
                        }
                    }
                }
                songStackMessages = BuildSection(builderStackMessage.ToString(), midiStackMessageMessageSECTIONNAME);
            }
            StringBuilder builderStackValue = new StringBuilder();
            if (midiStackMessageValueTOSEND)
            {
                // Same layout again, using message values.
                for (int i = 0; i < 128; i++)
                {
                    if (stackValueTOSEND[i])
                    {
                        builderStackValue.Append(GetNumberReadyForSave(i, properByteLength));
                        for (int j = 0; j < 10; j++)
                        {
                            builderStackValue.Append(GetNumberReadyForSave(midiStackViewModel.MidiStackList[i].MidiStackMessageList[j].Value, properByteLength));
                        }
                    }
                }
                songStackValues = BuildSection(builderStackValue.ToString(), midiStackMessageValueSECTIONNAME);
            }

            StringBuilder builder = new StringBuilder();

            



            // Appending empty strings for the unsent sections leaves only the chosen lines, in
            // this fixed order.
            builder.Append(songNames);
            builder.Append(songTempos);
            builder.Append(songFractions);
            builder.Append(songFontSize);
            builder.Append(songBackgroundColour);
            builder.Append(songForegroundColour);
            builder.Append(songDivisionOne);
            builder.Append(songDivisionTwo);
            builder.Append(songDivisionThree);
            builder.Append(songDivisionFour);
            builder.Append(songDivisionMidi);
            builder.Append(songNumPulsesOne);
            builder.Append(songNumPulsesTwo);
            builder.Append(songNumPulsesThree);
            builder.Append(songNumPulsesFour);
            builder.Append(songMidiStackReference);
            builder.Append(songPresetOptions);
            builder.Append(songProgramChanges);
            builder.Append(songBankChanges);
            builder.Append(songSetlist);
            builder.Append(songFootTapFunction);
            builder.Append(songFootHoldFunction);
            builder.Append(songJack1TipTapFunction);
            builder.Append(songJack1TipHoldFunction);
            builder.Append(songJack1RingTapFunction);
            builder.Append(songJack1RingHoldFunction);
            builder.Append(songJack2TipTapFunction);
            builder.Append(songJack2TipHoldFunction);
            builder.Append(songJack2RingTapFunction);
            builder.Append(songJack2RingHoldFunction);
            builder.Append(songJack3TipTapFunction);
            builder.Append(songJack3TipHoldFunction);
            builder.Append(songJack3RingTapFunction);
            builder.Append(songJack3RingHoldFunction);
            builder.Append(songFootTapPreset);
            builder.Append(songFootHoldPreset);
            builder.Append(songJack1TipTapPreset);
            builder.Append(songJack1TipHoldPreset);
            builder.Append(songJack1RingTapPreset);
            builder.Append(songJack1RingHoldPreset);
            builder.Append(songJack2TipTapPreset);
            builder.Append(songJack2TipHoldPreset);
            builder.Append(songJack2RingTapPreset);
            builder.Append(songJack2RingHoldPreset);
            builder.Append(songJack3TipTapPreset);
            builder.Append(songJack3TipHoldPreset);
            builder.Append(songJack3RingTapPreset);
            builder.Append(songJack3RingHoldPreset);
            builder.Append(songFootTapStack);
            builder.Append(songFootHoldStack);
            builder.Append(songJack1TipTapStack);
            builder.Append(songJack1TipHoldStack);
            builder.Append(songJack1RingTapStack);
            builder.Append(songJack1RingHoldStack);
            builder.Append(songJack2TipTapStack);
            builder.Append(songJack2TipHoldStack);
            builder.Append(songJack2RingTapStack);
            builder.Append(songJack2RingHoldStack);
            builder.Append(songJack3TipTapStack);
            builder.Append(songJack3TipHoldStack);
            builder.Append(songJack3RingTapStack);
            builder.Append(songJack3RingHoldStack);
            builder.Append(songGlobalData);
            builder.Append(songExpStack);
            builder.Append(songStackChannels);
            builder.Append(songStackMessages);
            builder.Append(songStackValues);

            return builder.ToString();

        }

        /// <summary>
        /// Encodes jack one's settings as a two-digit pulse code. Mode 0 gives 0 when the static
        /// setting is 0 and 32 when it is 1. Mode 1 gives the pulse count plus one, mode 2 gives 33
        /// and mode 3 gives 34. Any other mode, or mode 0 with another static value, returns 6.
        /// </summary>
        public static int convertOneToPulses(int jackMode, int jackStatic, int jackPulses)
        {
            // Fallback code used when no branch matches.
            int returnInt = 6;
            if (jackMode == 0)
            {
                if (jackStatic == 0)
                {
                    returnInt = 0;
                }
                else if (jackStatic == 1)
                {
                    returnInt = 32;
                }
            }
            else if (jackMode == 1)
            {
                // For example, 0 pulses give 1 and 3 pulses give 4.
                returnInt = jackPulses + 1;
            }
            else if (jackMode == 2)
            {
                returnInt = 33;
            }
            else if (jackMode == 3)
            {
                returnInt = 34;
            }
            return returnInt;
        }

        /// <summary>
        /// Same encoding as convertOneToPulses, except that mode 3 gives 36.
        /// </summary>
        public static int convertTwoToPulses(int jackMode, int jackStatic, int jackPulses)
        {
            int returnInt = 6;
            if (jackMode == 0)
            {
                if (jackStatic == 0)
                {
                    returnInt = 0;
                }
                else if (jackStatic == 1)
                {
                    returnInt = 32;
                }
            }
            else if (jackMode == 1)
            {
                returnInt = jackPulses + 1;
            }
            else if (jackMode == 2)
            {
                returnInt = 33;
            }
            else if (jackMode == 3)
            {
                returnInt = 36;
            }
            return returnInt;
        }

        /// <summary>
        /// Same encoding as convertOneToPulses, except that mode 3 gives 35.
        /// </summary>
        public static int convertThreeToPulses(int jackMode, int jackStatic, int jackPulses)
        {
            int returnInt = 6;
            if (jackMode == 0)
            {
                if (jackStatic == 0)
                {
                    returnInt = 0;
                }
                else if (jackStatic == 1)
                {
                    returnInt = 32;
                }
            }
            else if (jackMode == 1)
            {
                returnInt = jackPulses + 1;
            }
            else if (jackMode == 2)
            {
                returnInt = 33;
            }
            else if (jackMode == 3)
            {
                returnInt = 35;
            }
            return returnInt;
        }

        /// <summary>
        /// Same encoding for modes 0 and 1, but mode 2 gives 36. Mode 3 has no branch, so it
        /// returns the fallback 6.
        /// </summary>
        public static int convertFourToPulses(int jackMode, int jackStatic, int jackPulses)
        {
            int returnInt = 6;
            if (jackMode == 0)
            {
                if (jackStatic == 0)
                {
                    returnInt = 0;
                }
                else if (jackStatic == 1)
                {
                    returnInt = 32;
                }
            }
            else if (jackMode == 1)
            {
                returnInt = jackPulses + 1;
            }
            else if (jackMode == 2)
            {
                returnInt = 36;
            }
            return returnInt;
        }



        /// <summary>
        /// Returns 128 three-digit slots, 384 characters: the setlist's song ids in order, then
        /// "255" in every remaining slot. Entries past the 128th are not written. For example, ids
        /// 5 and 12 give "005012" followed by 126 copies of "255".
        /// </summary>
        public static string GetSetlistReadyForSave(ObservableCollection<Song> setlist)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < 128; i++)
            {
                if (i < setlist.Count)
                {
                    builder.Append(GetNumberReadyForSave(setlist[i].Id, properSetlistLength));
                }
                else
                {
                    // The filler is written directly because it already has three digits.
                    builder.Append("255");
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Returns the body of the record tagged sectionToFind: the text after the first ']' of the
        /// last line whose text before that ']' equals the tag exactly. For "Tempos" and the line
        /// "Tempos]120090" it returns "120090". Lines without ']' are skipped. When no line
        /// matches, the placeholder "DUMMY" is returned.
        /// </summary>
        public static string GetFullLineFromData(string sectionToFind, string[] fileLines)
        {
            string stringToPass = "DUMMY";
            foreach (string line in fileLines)
            {
                if (line.Contains(']'))
                {
                    // Only the first ']' separates tag from body, so any later ']' stays in the
                    // body.
                    int holdLocation = line.IndexOf(']');
                    string sectionStringPossible = line.Substring(0, holdLocation);
                    if (sectionToFind == sectionStringPossible)
                    {
                        // The loop does not stop here, so a later line with the same tag replaces
                        // this match.
                        stringToPass = line.Substring(holdLocation + 1);
                    }
                }
            }
            return stringToPass;
        }

        /// <summary>
        /// Cuts data into chunks of chunkSize through Split and returns them as strings. When
        /// gettingString is true, each chunk passes through CleanName. A tail shorter than
        /// chunkSize is dropped, so "12345" at width 2 gives "12" and "34". Empty data gives an
        /// empty list.
        /// </summary>
        public static List<string> GetDataFromLine(string data, int chunkSize, bool gettingString)
        {
            List<string> returnedData = new List<string>();
            IEnumerable<string> chunks = Split(data, chunkSize);
            foreach (string chunk in chunks)
            {
                if (gettingString)
                {
                    returnedData.Add(CleanName(chunk));
                }
                else
                {
                    returnedData.Add(chunk);
                }
            }
            return returnedData;
        }

        /// <summary>
        /// Sums eight inputs weighted by powers of two, bit7 first. For example, (1, 0, 1, 1, 0, 0,
        /// 0, 0) gives 128 + 32 + 16 = 176. Inputs are not checked, so any value other than 0 or 1
        /// adds more than its bit's weight.
        /// </summary>
        public static int TurnBitsIntoByte(int bit7, int bit6, int bit5, int bit4, int bit3, int bit2, int bit1, int bit0)
        {
            return (0 +
                            (bit7 * 128) +
                            (bit6 * 64) +
                            (bit5 * 32) +
                            (bit4 * 16) +
                            (bit3 * 8) +
                            (bit2 * 4) +
                            (bit1 * 2) +
                            bit0);
        }

        /// <summary>
        /// Returns 1 when the given bit of byteConvert is set and 0 otherwise, counting bit 0 as
        /// the lowest. For example, byte 144 with bit 4 tests mask 16, and 144 &amp; 16 is 16, so
        /// it returns 1.
        /// </summary>
        public static int TurnByteIntoBit(int byteConvert, int bit)
        {
            int returnInt = 0;
            // An index outside 0-7 matches no branch and keeps this mask of 1, so bit 0 is tested.
            int loc = 1;
            if (bit == 0)
            {
                loc = 1;
            }
            else if (bit == 1)
            {
                loc = 2;
            }
            else if (bit == 2)
            {
                loc = 4;
            }
            else if (bit == 3)
            {
                loc = 8;
            }
            else if (bit == 4)
            {
                loc = 16;
            }
            else if (bit == 5)
            {
                loc = 32;
            }
            else if (bit == 6)
            {
                loc = 64;
            }
            else if (bit == 7)
            {
                loc = 128;
            }
            // Comparing with the mask gives the same result as testing for nonzero, because the
            // mask has exactly one bit set.
            if ((byteConvert & loc) == loc)
            {
                returnInt = 1;
            }
            else
            {
                returnInt = 0;
            }

            return returnInt;
        }

        /// <summary>
        /// Shows a save dialog that starts in the user's Documents folder with a .txt filter, then
        /// writes the text to the chosen path, replacing any existing file. Cancelling writes
        /// nothing, and the method reports nothing back either way.
        /// </summary>
        public static void SaveStringToFile(string text)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            saveFileDialog1.Filter = "Text files (*.txt)|*.txt";
            saveFileDialog1.RestoreDirectory = true;

            if (saveFileDialog1.ShowDialog() == true)
            {
                File.WriteAllText(saveFileDialog1.FileName, text);
            }
        }

        /// <summary>
        /// Wraps a record body as one file line: tag, ']', body, then Environment.NewLine. For
        /// example, BuildSection("120090", "Tempos") gives "Tempos]120090" and a line break. An
        /// empty body still yields the tag line.
        /// </summary>
        public static string BuildSection(string line, string section)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(section + "]");
            builder.Append(line);
            builder.Append(Environment.NewLine);

            return builder.ToString();
        }

        /// <summary>
        /// True when every character is the backtick padding, which includes the empty string. Any
        /// other character anywhere makes it false, so a run of backticks is empty but "A" followed
        /// by backticks is not.
        /// </summary>
        public static bool NameIsEmpty(string name)
        {
            bool result = true;
            for (int i = 0; i < name.Length; i++)
            {
                if (name[i] != '`')
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Merges a channel and a message type into one number by adding a base per type. Type 0
        /// adds 175, unless the channel is 0, in which case the result is 0. Types 1 to 6 add 191,
        /// 127, 143, 159, 207 and 223. Any other type adds nothing. For example, channel 5 with
        /// type 1 gives 196.
        /// </summary>
        public static int GetChannelReadyToSave(int channel, int type)
        {
            int returnInt = 0;
            if (type == 0 && channel == 0)
            {
                returnInt = 0;
            }
            else if (type == 0)
            {
                returnInt = 175;
            }
            else if (type == 1)
            {
                returnInt = 191;
            }
            else if (type == 2)
            {
                returnInt = 127;
            }
            else if (type == 3)
            {
                returnInt = 143;
            }
            else if (type == 4)
            {
                returnInt = 159;
            }
            else if (type == 5)
            {
                returnInt = 207;
            }
            else if (type == 6)
            {
                returnInt = 223;
            }
            return channel + returnInt;
        }

        /// <summary>
        /// Undoes GetNameReadyForSave for one slot. It keeps the text before the first backtick,
        /// then turns each '[' into Environment.NewLine. A slot of "A[B" followed by backticks
        /// gives A, a line break, B. A slot with no backtick is kept whole.
        /// </summary>
        public static string CleanName(string nameToChange)
        {
            string returnString = nameToChange;
            int locOfGrave = nameToChange.IndexOf('`');
            if (locOfGrave != -1)
            {
                returnString = returnString.Substring(0, locOfGrave);
            }
            returnString = returnString.Replace(newLineCharForName.ToString(), Environment.NewLine);
            return returnString;
        }

        /// <summary>
        /// Returns exactly defaultName.Length characters. Null becomes empty, line breaks become
        /// '[', and text longer than the template is cut. The rest is filled with the template's
        /// own trailing characters, so with a 30-backtick template "Hi" becomes "Hi" followed by 28
        /// backticks.
        /// </summary>
        public static string GetNameReadyForSave(string nameToChange, string defaultName)
        {
            if (nameToChange == null)
            {
                nameToChange = "";
            }
            // Replacing before measuring makes each line break take one slot. Only the exact
            // Environment.NewLine sequence is replaced, so a lone line-feed character stays as it
            // is.
            nameToChange = nameToChange.Replace(Environment.NewLine, newLineCharForName.ToString());
            if (nameToChange.Length > defaultName.Length)
            {
                nameToChange = nameToChange.Substring(0, defaultName.Length);
            }
            // Taking the template's tail after the name's length keeps the result at the
            // template's length.
            defaultName = defaultName.Substring(nameToChange.Length);
            defaultName = nameToChange + defaultName;
            return defaultName;
        }

        /// <summary>
        /// Left-pads the decimal form of a number with zeros to desiredLength, so 7 at width 3
        /// gives "007". A number already that long or longer comes back unchanged: 1234 at width 3
        /// stays "1234" and widens the record. Zeros go before a minus sign, so -5 gives "0-5".
        /// </summary>
        public static string GetNumberReadyForSave(int numberToClean, int desiredLength)
        {
            string numString = numberToClean.ToString();

            int amountZeroes = desiredLength - numString.Length;
            for (int i = 0; i < amountZeroes; i++)
            {
                numString = "0" + numString;
            }
            return numString;
        }

        /// <summary>
        /// Lazily yields str.Length / chunkSize full chunks. Integer division drops any shorter
        /// tail, so "0120" at width 3 yields only "012".
        /// </summary>
        public static IEnumerable<string> Split(string str, int chunkSize)
        {
            return Enumerable.Range(0, str.Length / chunkSize)
            .Select(i => str.Substring(i * chunkSize, chunkSize));
        }

        /// <summary>
        /// Like Split, but keeps any leftover as a final, shorter chunk: "12345" at width 2 gives
        /// "12", "34" and "5".
        /// </summary>
        public static List<string> CreateDataArray(string data, int chunkSize)
        {
            List<string> returnList = Split(data, chunkSize).ToList();
            string lastBit = "";
            // Characters covered by the full chunks; whatever lies past them is the remainder
            // Split omitted.
            int amountGot = returnList.Count * chunkSize;
            int remainder = data.Length - amountGot;
            if (remainder != 0)
            {
                lastBit = data.Substring(amountGot, remainder);
                returnList.Add(lastBit);
            }
            return returnList;
        }



    }
}
