/*
 * Holds a flat set of integer menu settings as properties. Each setter stores the value in a
 * private field, then passes the property's own name as a literal string to OnPropertyChanged,
 * which it inherits from ViewModelBase. Some setters also build display text: three counts turn 31
 * into "Infinite", incoming Message and Value numbers turn 128 into "Any", and StackDelay adds a "
 * ms" suffix. SendProgramChanges also picks a hex colour string through ProgramChangeColour. Only
 * those integer setters write the derived strings, so callers must set the integer, not the
 * string, to keep each pair matched and notified.
 */
namespace quartzappwindows {
/// <summary>
/// No setter checks range or equality. Every assignment stores the value and calls
/// OnPropertyChanged, even when the value is unchanged. Out-of-range numbers pass unchanged into
/// the field and, where there is one, into the display string.
/// </summary>
public class Menu : ViewModelBase {
    /// <summary>
    /// These string auto-properties mirror integer properties below. Their own setters call
    /// nothing, so assigning one directly changes the text with no OnPropertyChanged call, and the
    /// next run of the matching integer setter overwrites it. Each stays null until that integer
    /// setter has run at least once.
    /// </summary>
    public string RepeatingMidiClickAmountString { get; set; }

    public string MidiPulseAmountString { get; set; }

    public string LedClickAmountString { get; set; }

    /// <summary>
    /// Each incoming command below has a Message mirror and a Value mirror. The matching integer
    /// setter fills each one with "Any" for 128 or with the number's decimal text otherwise.
    /// </summary>
    public string IncomingTapMessageString { get; set; }

    public string IncomingTapValueString { get; set; }

    public string IncomingSetTempoMessageString { get; set; }

    public string IncomingSetTempoValueString { get; set; }

    public string IncomingNextPresetMessageString { get; set; }

    public string IncomingNextPresetValueString { get; set; }

    public string IncomingPrevPresetMessageString { get; set; }

    public string IncomingPrevPresetValueString { get; set; }

    public string IncomingSetPresetMessageString { get; set; }

    public string IncomingSetPresetValueString { get; set; }

    public string IncomingGlobalTempoMessageString { get; set; }

    public string IncomingGlobalTempoValueString { get; set; }

    public string IncomingDivision1MessageString { get; set; }

    public string IncomingDivision1ValueString { get; set; }

    public string IncomingDivision2MessageString { get; set; }

    public string IncomingDivision2ValueString { get; set; }

    public string IncomingDivision3MessageString { get; set; }

    public string IncomingDivision3ValueString { get; set; }

    public string IncomingDivision4MessageString { get; set; }

    public string IncomingDivision4ValueString { get; set; }

    public string IncomingDivisionMidiMessageString { get; set; }

    public string IncomingDivisionMidiValueString { get; set; }

    public string IncomingSendStackMessageString { get; set; }

    public string IncomingSendStackValueString { get; set; }

    public string IncomingRepeatStackMessageString { get; set; }

    public string IncomingRepeatStackValueString { get; set; }

    public string IncomingMidiClockMessageString { get; set; }

    public string IncomingMidiClockValueString { get; set; }

    /// <summary>
    /// StackDelayString sits among the incoming mirrors, but the StackDelay setter fills it, and it
    /// always ends in " ms".
    /// </summary>
    public string StackDelayString { get; set; }

    public string IncomingResetTimersMessageString { get; set; }

    public string IncomingResetTimersValueString { get; set; }
    /// <summary>
    /// Backing fields for the notifying properties. The constructor sets none of them, so each int
    /// starts at 0 and _programChangeColour starts at null. These defaults never pass through a
    /// setter's derivation logic.
    /// </summary>
    private int _sendMidiClock;
    private int _receiveMidiClock;
    private int _sendProgramChanges;
    private int _midiThru;
    private int _displayInMillis;
    private int _recallOnce;
    private int _recallSetlist;
    private int _diamondMod;
    private int _globalTempo;
    private int _stopMidiClockThru;
    private int _displayNameOnly;
    private int _metroEnabled;
    /// <summary>
    /// Channel and threshold fields hold whatever integer the setter receives; nothing here limits
    /// them to a range.
    /// </summary>
    private int _midiChannelIn;
    private int _midiChannelOut;
    private int _midiThreshold;
    private int _oneClickLength;
    private int _twoClickLength;
    private int _threeClickLength;
    private int _fourClickLength;
    private int _onePolarity;
    private int _twoPolarity;
    private int _threePolarity;
    private int _fourPolarity;
    private int _repeatingMidiStackReference;
    private int _repeatingMidiClickAmount;
    private int _offsetBpmOne;
    private int _offsetBpmTwo;
    private int _offsetBpmThree;
    private int _offsetBpmFour;
    private int _midiPulseAmount;
    private int _audioThreshold;
    private int _ledClickAmount;
    /// <summary>
    /// Two channel-conversion slots, each with the same four fields. Setting a field in one slot
    /// never touches the other slot or any display string.
    /// </summary>
    private int _channelConvert1Enabled;
    private int _channelConvert1Type;
    private int _channelConvert1ChannelFrom;
    private int _channelConvert1ChannelTo;
    private int _channelConvert2Enabled;
    private int _channelConvert2Type;
    private int _channelConvert2ChannelFrom;
    private int _channelConvert2ChannelTo;
    /// <summary>
    /// Incoming command bindings come in groups of four fields: Type, Channel, Message and Value.
    /// Here they cover Tap, SetTempo, NextPreset, PrevPreset, SetPreset, GlobalTempo, Division1 to
    /// Division4 and DivisionMidi; SendStack, RepeatStack, MidiClock and ResetTimers follow further
    /// down.
    /// </summary>
    private int _incomingTapType;
    private int _incomingTapChannel;
    private int _incomingTapMessage;
    private int _incomingTapValue;
    private int _incomingSetTempoType;
    private int _incomingSetTempoChannel;
    private int _incomingSetTempoMessage;
    private int _incomingSetTempoValue;
    private int _incomingNextPresetType;
    private int _incomingNextPresetChannel;
    private int _incomingNextPresetMessage;
    private int _incomingNextPresetValue;
    private int _incomingPrevPresetType;
    private int _incomingPrevPresetChannel;
    private int _incomingPrevPresetMessage;
    private int _incomingPrevPresetValue;
    private int _incomingSetPresetType;
    private int _incomingSetPresetChannel;
    private int _incomingSetPresetMessage;
    private int _incomingSetPresetValue;
    private int _incomingGlobalTempoType;
    private int _incomingGlobalTempoChannel;
    private int _incomingGlobalTempoMessage;
    private int _incomingGlobalTempoValue;
    private int _incomingDivision1Type;
    private int _incomingDivision1Channel;
    private int _incomingDivision1Message;
    private int _incomingDivision1Value;
    private int _incomingDivision2Type;
    private int _incomingDivision2Channel;
    private int _incomingDivision2Message;
    private int _incomingDivision2Value;
    private int _incomingDivision3Type;
    private int _incomingDivision3Channel;
    private int _incomingDivision3Message;
    private int _incomingDivision3Value;
    private int _incomingDivision4Type;
    private int _incomingDivision4Channel;
    private int _incomingDivision4Message;
    private int _incomingDivision4Value;
    private int _incomingDivisionMidiType;
    private int _incomingDivisionMidiChannel;
    private int _incomingDivisionMidiMessage;
    private int _incomingDivisionMidiValue;
    /// <summary>
    /// The only string backing field. The SendProgramChanges setter normally writes it through
    /// ProgramChangeColour, but that property is also publicly settable.
    /// </summary>
    private string _programChangeColour;
    private int _tftRotation;
    private int _pcMonitorChannel;
    private int _repeatingDiv;
    private int _incomingSendStackType;
    private int _incomingSendStackChannel;
    private int _incomingSendStackMessage;
    private int _incomingSendStackValue;
    private int _incomingRepeatStackType;
    private int _incomingRepeatStackChannel;
    private int _incomingRepeatStackMessage;
    private int _incomingRepeatStackValue;
    private int _incomingMidiClockType;
    private int _incomingMidiClockChannel;
    private int _incomingMidiClockMessage;
    private int _incomingMidiClockValue;
    private int _stackDelay;
    private int _incomingResetTimersType;
    private int _incomingResetTimersChannel;
    private int _incomingResetTimersMessage;
    private int _incomingResetTimersValue;

    /// <summary>
    /// Leaves every field at its default. A fresh Menu reports 0 for every integer property, while
    /// every display string and ProgramChangeColour read null until the related setter runs. A
    /// caller that needs matching text has to assign each integer after construction, even when the
    /// value is 0.
    /// </summary>
    public Menu() {

    }
    /// <summary>
    /// Plain notifying property. The field is written before OnPropertyChanged, so anything that
    /// call triggers and that reads SendMidiClock sees the new value. Most integer properties below
    /// use this same two-step pattern.
    /// </summary>
    public int SendMidiClock {
      get { return _sendMidiClock; }
      set { _sendMidiClock = value; OnPropertyChanged("SendMidiClock"); }
    }

    public int ReceiveMidiClock {
      get { return _receiveMidiClock; }
      set { _receiveMidiClock = value; OnPropertyChanged("ReceiveMidiClock"); }
    }

    /// <summary>
    /// Besides storing and notifying, this setter chooses the colour held in ProgramChangeColour.
    /// That property's notification therefore fires second, after the one for SendProgramChanges.
    /// </summary>
    public int SendProgramChanges {
      get { return _sendProgramChanges; }
      set {
        _sendProgramChanges = value;
        OnPropertyChanged("SendProgramChanges");
        // Only exactly 0 selects "#ddbaba"; any other value, including 2 or a negative number,
        // selects "#6B939F". The assignment goes through the ProgramChangeColour property rather
        // than its field, so it raises its own notification.
        if(value == 0) { ProgramChangeColour = "#ddbaba"; }
        else { ProgramChangeColour = "#6B939F"; }
      }
    }

    public int MidiThru {
      get { return _midiThru; }
      set { _midiThru = value; OnPropertyChanged("MidiThru"); }
    }

    public int DisplayInMillis {
      get { return _displayInMillis; }
      set { _displayInMillis = value; OnPropertyChanged("DisplayInMillis"); }
    }

    public int RecallOnce {
      get { return _recallOnce; }
      set { _recallOnce = value; OnPropertyChanged("RecallOnce"); }
    }

    public int RecallSetlist {
      get { return _recallSetlist; }
      set { _recallSetlist = value; OnPropertyChanged("RecallSetlist"); }
    }

    public int DiamondMod {
      get { return _diamondMod; }
      set { _diamondMod = value; OnPropertyChanged("DiamondMod"); }
    }

    /// <summary>
    /// GlobalTempo is a plain stored value. No setter in this class reads it, including the setters
    /// of the IncomingGlobalTempo group.
    /// </summary>
    public int GlobalTempo {
      get { return _globalTempo; }
      set { _globalTempo = value; OnPropertyChanged("GlobalTempo"); }
    }

    /// <summary>
    /// StopMidiClockThru is set separately from MidiThru and from the MIDI clock switches; no
    /// setter here links any of them.
    /// </summary>
    public int StopMidiClockThru {
      get { return _stopMidiClockThru; }
      set { _stopMidiClockThru = value; OnPropertyChanged("StopMidiClockThru"); }
    }

    public int MetroEnabled {
      get { return _metroEnabled; }
      set { _metroEnabled = value; OnPropertyChanged("MetroEnabled"); }
    }

    public int DisplayNameOnly {
      get { return _displayNameOnly; }
      set { _displayNameOnly = value; OnPropertyChanged("DisplayNameOnly"); }
    }

    /// <summary>
    /// MidiChannelIn and MidiChannelOut are stored as given. Neither one feeds the Channel property
    /// of any incoming binding.
    /// </summary>
    public int MidiChannelIn {
      get { return _midiChannelIn; }
      set { _midiChannelIn = value; OnPropertyChanged("MidiChannelIn"); }
    }

    public int MidiChannelOut {
      get { return _midiChannelOut; }
      set { _midiChannelOut = value; OnPropertyChanged("MidiChannelOut"); }
    }

    /// <summary>
    /// MidiThreshold and AudioThreshold are separate plain values; setting one never changes the
    /// other.
    /// </summary>
    public int MidiThreshold {
      get { return _midiThreshold; }
      set { _midiThreshold = value; OnPropertyChanged("MidiThreshold"); }
    }

    /// <summary>
    /// The numbered click lengths, polarities and BPM offsets are independent per-slot values.
    /// Setting slot One never touches slots Two to Four.
    /// </summary>
    public int OneClickLength {
      get { return _oneClickLength; }
      set { _oneClickLength = value; OnPropertyChanged("OneClickLength"); }
    }

    public int TwoClickLength {
      get { return _twoClickLength; }
      set { _twoClickLength = value; OnPropertyChanged("TwoClickLength"); }
    }

    public int ThreeClickLength {
      get { return _threeClickLength; }
      set { _threeClickLength = value; OnPropertyChanged("ThreeClickLength"); }
    }

    public int FourClickLength {
      get { return _fourClickLength; }
      set { _fourClickLength = value; OnPropertyChanged("FourClickLength"); }
    }

    public int OnePolarity {
      get { return _onePolarity; }
      set { _onePolarity = value; OnPropertyChanged("OnePolarity"); }
    }

    public int TwoPolarity {
      get { return _twoPolarity; }
      set { _twoPolarity = value; OnPropertyChanged("TwoPolarity"); }
    }

    public int ThreePolarity {
      get { return _threePolarity; }
      set { _threePolarity = value; OnPropertyChanged("ThreePolarity"); }
    }

    public int FourPolarity {
      get { return _fourPolarity; }
      set { _fourPolarity = value; OnPropertyChanged("FourPolarity"); }
    }

    /// <summary>
    /// After storing and notifying LedClickAmount, the setter rebuilds LedClickAmountString and
    /// notifies it as a second step. Listeners therefore see the integer change before the text
    /// change.
    /// </summary>
    public int LedClickAmount {
      get { return _ledClickAmount; }
      set { _ledClickAmount = value; OnPropertyChanged("LedClickAmount");
      // The comparison reads back through the getter, which returns the field just stored, so it
      // tests the new value. 31 gives "Infinite", 30 gives "30" and 32 gives "32".
      if (LedClickAmount == 31) { LedClickAmountString = "Infinite"; }
      else { LedClickAmountString = LedClickAmount.ToString(); }
      // This explicit call is the only notification the text gets, because LedClickAmountString's
      // own setter raises none.
      OnPropertyChanged("LedClickAmountString"); }
    }

    /// <summary>
    /// RepeatingMidiStackReference is stored without reference to RepeatingMidiClickAmount or
    /// RepeatingDiv.
    /// </summary>
    public int RepeatingMidiStackReference {
      get { return _repeatingMidiStackReference; }
      set { _repeatingMidiStackReference = value; OnPropertyChanged("RepeatingMidiStackReference"); }
    }

    /// <summary>
    /// Uses the same 31-to-"Infinite" rule as LedClickAmount, but writes
    /// RepeatingMidiClickAmountString; for example, 5 yields "5".
    /// </summary>
    public int RepeatingMidiClickAmount {
      get { return _repeatingMidiClickAmount; }
      set { _repeatingMidiClickAmount = value; OnPropertyChanged("RepeatingMidiClickAmount");
      if (RepeatingMidiClickAmount == 31) { RepeatingMidiClickAmountString = "Infinite"; }
      else { RepeatingMidiClickAmountString = RepeatingMidiClickAmount.ToString(); }
      OnPropertyChanged("RepeatingMidiClickAmountString"); }
    }

    /// <summary>
    /// The four BPM offsets are stored as signed ints and pass through with no clamp, so negative
    /// offsets are kept as given.
    /// </summary>
    public int OffsetBpmOne {
      get { return _offsetBpmOne; }
      set { _offsetBpmOne = value; OnPropertyChanged("OffsetBpmOne"); }
    }

    public int OffsetBpmTwo {
      get { return _offsetBpmTwo; }
      set { _offsetBpmTwo = value; OnPropertyChanged("OffsetBpmTwo"); }
    }

    public int OffsetBpmThree {
      get { return _offsetBpmThree; }
      set { _offsetBpmThree = value; OnPropertyChanged("OffsetBpmThree"); }
    }

    public int OffsetBpmFour {
      get { return _offsetBpmFour; }
      set { _offsetBpmFour = value; OnPropertyChanged("OffsetBpmFour"); }
    }

    /// <summary>
    /// The third count with the 31 rule. 31 sets MidiPulseAmountString to "Infinite", and 0 sets it
    /// to "0", the same way any other number becomes its decimal text.
    /// </summary>
    public int MidiPulseAmount {
      get { return _midiPulseAmount; }
      set { _midiPulseAmount = value; OnPropertyChanged("MidiPulseAmount");
      if (MidiPulseAmount == 31) { MidiPulseAmountString = "Infinite"; }
      else { MidiPulseAmountString = MidiPulseAmount.ToString(); }
      OnPropertyChanged("MidiPulseAmountString"); }
    }

    public int AudioThreshold {
      get { return _audioThreshold; }
      set { _audioThreshold = value; OnPropertyChanged("AudioThreshold"); }
    }

    /// <summary>
    /// The ChannelConvert1 and ChannelConvert2 setters only store and notify. Enabled, Type and the
    /// From and To channels are not checked against each other, so From may equal To.
    /// </summary>
    public int ChannelConvert1Enabled {
      get { return _channelConvert1Enabled; }
      set { _channelConvert1Enabled = value; OnPropertyChanged("ChannelConvert1Enabled"); }
    }

    public int ChannelConvert1Type {
      get { return _channelConvert1Type; }
      set { _channelConvert1Type = value; OnPropertyChanged("ChannelConvert1Type"); }
    }

    public int ChannelConvert1ChannelFrom {
      get { return _channelConvert1ChannelFrom; }
      set { _channelConvert1ChannelFrom = value; OnPropertyChanged("ChannelConvert1ChannelFrom"); }
    }

    public int ChannelConvert1ChannelTo {
      get { return _channelConvert1ChannelTo; }
      set { _channelConvert1ChannelTo = value; OnPropertyChanged("ChannelConvert1ChannelTo"); }
    }

    public int ChannelConvert2Enabled {
      get { return _channelConvert2Enabled; }
      set { _channelConvert2Enabled = value; OnPropertyChanged("ChannelConvert2Enabled"); }
    }

    public int ChannelConvert2Type {
      get { return _channelConvert2Type; }
      set { _channelConvert2Type = value; OnPropertyChanged("ChannelConvert2Type"); }
    }

    public int ChannelConvert2ChannelFrom {
      get { return _channelConvert2ChannelFrom; }
      set { _channelConvert2ChannelFrom = value; OnPropertyChanged("ChannelConvert2ChannelFrom"); }
    }

    public int ChannelConvert2ChannelTo {
      get { return _channelConvert2ChannelTo; }
      set { _channelConvert2ChannelTo = value; OnPropertyChanged("ChannelConvert2ChannelTo"); }
    }

    /// <summary>
    /// The Type and Channel properties of each incoming binding have no display mirror and notify
    /// only their own name.
    /// </summary>
    public int IncomingTapType {
      get { return _incomingTapType; }
      set { _incomingTapType = value; OnPropertyChanged("IncomingTapType"); }
    }

    public int IncomingTapChannel {
      get { return _incomingTapChannel; }
      set { _incomingTapChannel = value; OnPropertyChanged("IncomingTapChannel"); }
    }

    /// <summary>
    /// Message setters share one rule across every incoming command: store, notify, set the mirror
    /// to "Any" for exactly 128 or to the decimal text otherwise, then notify the mirror by its own
    /// name.
    /// </summary>
    public int IncomingTapMessage {
      get { return _incomingTapMessage; }
      set { _incomingTapMessage = value; OnPropertyChanged("IncomingTapMessage");
      // For example, 128 gives "Any", 127 gives "127" and 129 gives "129", because the code tests
      // only equality with 128.
      if (IncomingTapMessage == 128) { IncomingTapMessageString = "Any"; }
      else { IncomingTapMessageString = IncomingTapMessage.ToString(); }
      OnPropertyChanged("IncomingTapMessageString"); }
    }

    /// <summary>
    /// Value follows the same 128-to-"Any" rule independently of Message, so one binding can show
    /// "Any" for one and a number for the other.
    /// </summary>
    public int IncomingTapValue {
      get { return _incomingTapValue; }
      set { _incomingTapValue = value; OnPropertyChanged("IncomingTapValue");
      if (IncomingTapValue == 128) { IncomingTapValueString = "Any"; }
      else { IncomingTapValueString = IncomingTapValue.ToString(); }
      OnPropertyChanged("IncomingTapValueString"); }
    }

    /// <summary>
    /// SetTempo repeats the Tap pattern field for field. Each notification name is a string
    /// literal, so renaming a property without editing its literal leaves OnPropertyChanged
    /// receiving the old name.
    /// </summary>
    public int IncomingSetTempoType {
      get { return _incomingSetTempoType; }
      set { _incomingSetTempoType = value; OnPropertyChanged("IncomingSetTempoType"); }
    }

    public int IncomingSetTempoChannel {
      get { return _incomingSetTempoChannel; }
      set { _incomingSetTempoChannel = value; OnPropertyChanged("IncomingSetTempoChannel"); }
    }

    /// <summary>
    /// As with Tap, the Message mirror is rebuilt on every assignment, so setting the same number
    /// twice raises both notifications twice.
    /// </summary>
    public int IncomingSetTempoMessage {
      get { return _incomingSetTempoMessage; }
      set { _incomingSetTempoMessage = value; OnPropertyChanged("IncomingSetTempoMessage");
      if (IncomingSetTempoMessage == 128) { IncomingSetTempoMessageString = "Any"; }
      else { IncomingSetTempoMessageString = IncomingSetTempoMessage.ToString(); }
      OnPropertyChanged("IncomingSetTempoMessageString"); }
    }

    public int IncomingSetTempoValue {
      get { return _incomingSetTempoValue; }
      set { _incomingSetTempoValue = value; OnPropertyChanged("IncomingSetTempoValue");
      if (IncomingSetTempoValue == 128) { IncomingSetTempoValueString= "Any"; }
      else { IncomingSetTempoValueString = IncomingSetTempoValue.ToString(); }
      OnPropertyChanged("IncomingSetTempoValueString"); }
    }

    /// <summary>
    /// The NextPreset, PrevPreset and SetPreset bindings each keep the same Type, Channel, Message
    /// and Value layout with identical setter logic.
    /// </summary>
    public int IncomingNextPresetType {
      get { return _incomingNextPresetType; }
      set { _incomingNextPresetType = value; OnPropertyChanged("IncomingNextPresetType"); }
    }

    public int IncomingNextPresetChannel {
      get { return _incomingNextPresetChannel; }
      set { _incomingNextPresetChannel = value; OnPropertyChanged("IncomingNextPresetChannel"); }
    }

    public int IncomingNextPresetMessage {
      get { return _incomingNextPresetMessage; }
      set { _incomingNextPresetMessage = value; OnPropertyChanged("IncomingNextPresetMessage");
      if (IncomingNextPresetMessage == 128) { IncomingNextPresetMessageString = "Any"; }
      else { IncomingNextPresetMessageString = IncomingNextPresetMessage.ToString(); }
      OnPropertyChanged("IncomingNextPresetMessageString"); }
    }

    public int IncomingNextPresetValue {
      get { return _incomingNextPresetValue; }
      set { _incomingNextPresetValue = value; OnPropertyChanged("IncomingNextPresetValue");
      if (IncomingNextPresetValue == 128) { IncomingNextPresetValueString = "Any"; }
      else { IncomingNextPresetValueString = IncomingNextPresetValue.ToString(); }
      OnPropertyChanged("IncomingNextPresetValueString"); }
    }

    public int IncomingPrevPresetType {
      get { return _incomingPrevPresetType; }
      set { _incomingPrevPresetType = value; OnPropertyChanged("IncomingPrevPresetType"); }
    }

    public int IncomingPrevPresetChannel {
      get { return _incomingPrevPresetChannel; }
      set { _incomingPrevPresetChannel = value; OnPropertyChanged("IncomingPrevPresetChannel"); }
    }

    /// <summary>
    /// PrevPreset's mirror is worked out only from IncomingPrevPresetMessage, never from the
    /// NextPreset values above it.
    /// </summary>
    public int IncomingPrevPresetMessage {
      get { return _incomingPrevPresetMessage; }
      set { _incomingPrevPresetMessage = value; OnPropertyChanged("IncomingPrevPresetMessage");
      if (IncomingPrevPresetMessage == 128) { IncomingPrevPresetMessageString = "Any"; }
      else { IncomingPrevPresetMessageString = IncomingPrevPresetMessage.ToString(); }
      OnPropertyChanged("IncomingPrevPresetMessageString"); }
    }

    public int IncomingPrevPresetValue {
      get { return _incomingPrevPresetValue; }
      set { _incomingPrevPresetValue = value; OnPropertyChanged("IncomingPrevPresetValue");
      if (IncomingPrevPresetValue == 128) { IncomingPrevPresetValueString = "Any"; }
      else { IncomingPrevPresetValueString = IncomingPrevPresetValue.ToString(); }
      OnPropertyChanged("IncomingPrevPresetValueString"); }
    }

    public int IncomingSetPresetType {
      get { return _incomingSetPresetType; }
      set { _incomingSetPresetType = value; OnPropertyChanged("IncomingSetPresetType"); }
    }

    public int IncomingSetPresetChannel {
      get { return _incomingSetPresetChannel; }
      set { _incomingSetPresetChannel = value; OnPropertyChanged("IncomingSetPresetChannel"); }
    }

    public int IncomingSetPresetMessage {
      get { return _incomingSetPresetMessage; }
      set { _incomingSetPresetMessage = value; OnPropertyChanged("IncomingSetPresetMessage");
      if (IncomingSetPresetMessage == 128) { IncomingSetPresetMessageString = "Any"; }
      else { IncomingSetPresetMessageString = IncomingSetPresetMessage.ToString(); }
      OnPropertyChanged("IncomingSetPresetMessageString"); }
    }

    public int IncomingSetPresetValue {
      get { return _incomingSetPresetValue; }
      set { _incomingSetPresetValue = value; OnPropertyChanged("IncomingSetPresetValue");
      if (IncomingSetPresetValue == 128) { IncomingSetPresetValueString = "Any"; }
      else { IncomingSetPresetValueString = IncomingSetPresetValue.ToString(); }
      OnPropertyChanged("IncomingSetPresetValueString"); }
    }

    /// <summary>
    /// IncomingGlobalTempo is its own binding group; its setters never read or change the
    /// GlobalTempo property.
    /// </summary>
    public int IncomingGlobalTempoType {
      get { return _incomingGlobalTempoType; }
      set { _incomingGlobalTempoType = value; OnPropertyChanged("IncomingGlobalTempoType"); }
    }

    public int IncomingGlobalTempoChannel {
      get { return _incomingGlobalTempoChannel; }
      set { _incomingGlobalTempoChannel = value; OnPropertyChanged("IncomingGlobalTempoChannel"); }
    }

    public int IncomingGlobalTempoMessage {
      get { return _incomingGlobalTempoMessage; }
      set { _incomingGlobalTempoMessage = value; OnPropertyChanged("IncomingGlobalTempoMessage");
      if (IncomingGlobalTempoMessage == 128) { IncomingGlobalTempoMessageString = "Any"; }
      else { IncomingGlobalTempoMessageString = IncomingGlobalTempoMessage.ToString(); }
      OnPropertyChanged("IncomingGlobalTempoMessageString"); }
    }

    public int IncomingGlobalTempoValue {
      get { return _incomingGlobalTempoValue; }
      set { _incomingGlobalTempoValue = value; OnPropertyChanged("IncomingGlobalTempoValue");
      if (IncomingGlobalTempoValue == 128) { IncomingGlobalTempoValueString = "Any"; }
      else { IncomingGlobalTempoValueString = IncomingGlobalTempoValue.ToString(); }
      OnPropertyChanged("IncomingGlobalTempoValueString"); }
    }

    /// <summary>
    /// Division1 to Division4 and DivisionMidi are five parallel bindings with identical setter
    /// code. Changing the 128 rule or the text in one does not affect the others, so any such
    /// change must be repeated in each.
    /// </summary>
    public int IncomingDivision1Type {
      get { return _incomingDivision1Type; }
      set { _incomingDivision1Type = value; OnPropertyChanged("IncomingDivision1Type"); }
    }

    public int IncomingDivision1Channel {
      get { return _incomingDivision1Channel; }
      set { _incomingDivision1Channel = value; OnPropertyChanged("IncomingDivision1Channel"); }
    }

    public int IncomingDivision1Message {
      get { return _incomingDivision1Message; }
      set { _incomingDivision1Message = value; OnPropertyChanged("IncomingDivision1Message");
      if (IncomingDivision1Message == 128) { IncomingDivision1MessageString = "Any"; }
      else { IncomingDivision1MessageString = IncomingDivision1Message.ToString(); }
      OnPropertyChanged("IncomingDivision1MessageString"); }
    }

    public int IncomingDivision1Value {
      get { return _incomingDivision1Value; }
      set { _incomingDivision1Value = value; OnPropertyChanged("IncomingDivision1Value");
      if (IncomingDivision1Value == 128) { IncomingDivision1ValueString = "Any"; }
      else { IncomingDivision1ValueString = IncomingDivision1Value.ToString(); }
      OnPropertyChanged("IncomingDivision1ValueString"); }
    }

    public int IncomingDivision2Type {
      get { return _incomingDivision2Type; }
      set { _incomingDivision2Type = value; OnPropertyChanged("IncomingDivision2Type"); }
    }

    public int IncomingDivision2Channel {
      get { return _incomingDivision2Channel; }
      set { _incomingDivision2Channel = value; OnPropertyChanged("IncomingDivision2Channel"); }
    }

    public int IncomingDivision2Message {
      get { return _incomingDivision2Message; }
      set { _incomingDivision2Message = value; OnPropertyChanged("IncomingDivision2Message");
      if (IncomingDivision2Message == 128) { IncomingDivision2MessageString = "Any"; }
      else { IncomingDivision2MessageString = IncomingDivision2Message.ToString(); }
      OnPropertyChanged("IncomingDivision2MessageString"); }
    }

    public int IncomingDivision2Value {
      get { return _incomingDivision2Value; }
      set { _incomingDivision2Value = value; OnPropertyChanged("IncomingDivision2Value");
      if (IncomingDivision2Value == 128) { IncomingDivision2ValueString = "Any"; }
      else { IncomingDivision2ValueString = IncomingDivision2Value.ToString(); }
      OnPropertyChanged("IncomingDivision2ValueString"); }
    }

    public int IncomingDivision3Type {
      get { return _incomingDivision3Type; }
      set { _incomingDivision3Type = value; OnPropertyChanged("IncomingDivision3Type"); }
    }

    public int IncomingDivision3Channel {
      get { return _incomingDivision3Channel; }
      set { _incomingDivision3Channel = value; OnPropertyChanged("IncomingDivision3Channel"); }
    }

    public int IncomingDivision3Message {
      get { return _incomingDivision3Message; }
      set { _incomingDivision3Message = value; OnPropertyChanged("IncomingDivision3Message");
      if (IncomingDivision3Message == 128) { IncomingDivision3MessageString = "Any"; }
      else { IncomingDivision3MessageString = IncomingDivision3Message.ToString(); }
      OnPropertyChanged("IncomingDivision3MessageString"); }
    }

    public int IncomingDivision3Value {
      get { return _incomingDivision3Value; }
      set { _incomingDivision3Value = value; OnPropertyChanged("IncomingDivision3Value");
      if (IncomingDivision3Value == 128) { IncomingDivision3ValueString = "Any"; }
      else { IncomingDivision3ValueString = IncomingDivision3Value.ToString(); }
      OnPropertyChanged("IncomingDivision3ValueString"); }
    }

    public int IncomingDivision4Type {
      get { return _incomingDivision4Type; }
      set { _incomingDivision4Type = value; OnPropertyChanged("IncomingDivision4Type"); }
    }

    public int IncomingDivision4Channel {
      get { return _incomingDivision4Channel; }
      set { _incomingDivision4Channel = value; OnPropertyChanged("IncomingDivision4Channel"); }
    }

    public int IncomingDivision4Message {
      get { return _incomingDivision4Message; }
      set { _incomingDivision4Message = value; OnPropertyChanged("IncomingDivision4Message");
      if (IncomingDivision4Message == 128) { IncomingDivision4MessageString = "Any"; }
      else { IncomingDivision4MessageString = IncomingDivision4Message.ToString(); }
      OnPropertyChanged("IncomingDivision4MessageString"); }
    }

    public int IncomingDivision4Value {
      get { return _incomingDivision4Value; }
      set { _incomingDivision4Value = value; OnPropertyChanged("IncomingDivision4Value");
      if (IncomingDivision4Value == 128) { IncomingDivision4ValueString = "Any"; }
      else { IncomingDivision4ValueString = IncomingDivision4Value.ToString(); }
      OnPropertyChanged("IncomingDivision4ValueString"); }
    }

    /// <summary>
    /// DivisionMidi is the fifth division binding and repeats the same four-property layout.
    /// </summary>
    public int IncomingDivisionMidiType {
      get { return _incomingDivisionMidiType; }
      set { _incomingDivisionMidiType = value; OnPropertyChanged("IncomingDivisionMidiType"); }
    }

    public int IncomingDivisionMidiChannel {
      get { return _incomingDivisionMidiChannel; }
      set { _incomingDivisionMidiChannel = value; OnPropertyChanged("IncomingDivisionMidiChannel"); }
    }

    public int IncomingDivisionMidiMessage {
      get { return _incomingDivisionMidiMessage; }
      set { _incomingDivisionMidiMessage = value; OnPropertyChanged("IncomingDivisionMidiMessage");
      if (IncomingDivisionMidiMessage == 128) { IncomingDivisionMidiMessageString = "Any"; }
      else { IncomingDivisionMidiMessageString = IncomingDivisionMidiMessage.ToString(); }
      OnPropertyChanged("IncomingDivisionMidiMessageString"); }
    }

    public int IncomingDivisionMidiValue {
      get { return _incomingDivisionMidiValue; }
      set { _incomingDivisionMidiValue = value; OnPropertyChanged("IncomingDivisionMidiValue");
      if (IncomingDivisionMidiValue == 128) { IncomingDivisionMidiValueString = "Any"; }
      else { IncomingDivisionMidiValueString = IncomingDivisionMidiValue.ToString(); }
      OnPropertyChanged("IncomingDivisionMidiValueString"); }
    }

    /// <summary>
    /// Setting ProgramChangeColour directly is allowed and notifies, but the next
    /// SendProgramChanges assignment replaces it with one of its two colours.
    /// </summary>
    public string ProgramChangeColour {
      get { return _programChangeColour; }
      set { _programChangeColour = value; OnPropertyChanged("ProgramChangeColour"); }
    }

    /// <summary>
    /// TftRotation, PcMonitorChannel and RepeatingDiv only store and notify, with no derived text.
    /// </summary>
    public int TftRotation {
      get { return _tftRotation; }
      set { _tftRotation = value; OnPropertyChanged("TftRotation"); }
    }

    public int PcMonitorChannel {
      get { return _pcMonitorChannel; }
      set { _pcMonitorChannel = value; OnPropertyChanged("PcMonitorChannel"); }
    }

    public int RepeatingDiv {
      get { return _repeatingDiv; }
      set { _repeatingDiv = value; OnPropertyChanged("RepeatingDiv"); }
    }

    /// <summary>
    /// The SendStack and RepeatStack bindings come after the division ones and use the same
    /// 128-to-"Any" rule for Message and Value.
    /// </summary>
    public int IncomingSendStackType {
      get { return _incomingSendStackType; }
      set { _incomingSendStackType = value; OnPropertyChanged("IncomingSendStackType"); }
    }

    public int IncomingSendStackChannel {
      get { return _incomingSendStackChannel; }
      set { _incomingSendStackChannel = value; OnPropertyChanged("IncomingSendStackChannel"); }
    }

    public int IncomingSendStackMessage {
      get { return _incomingSendStackMessage; }
      set { _incomingSendStackMessage = value; OnPropertyChanged("IncomingSendStackMessage");
      if (IncomingSendStackMessage == 128) { IncomingSendStackMessageString = "Any"; }
      else { IncomingSendStackMessageString = IncomingSendStackMessage.ToString(); }
      OnPropertyChanged("IncomingSendStackMessageString"); }
    }

    public int IncomingSendStackValue {
      get { return _incomingSendStackValue; }
      set { _incomingSendStackValue = value; OnPropertyChanged("IncomingSendStackValue");
      if (IncomingSendStackValue == 128) { IncomingSendStackValueString = "Any"; }
      else { IncomingSendStackValueString = IncomingSendStackValue.ToString(); }
      OnPropertyChanged("IncomingSendStackValueString"); }
    }

    /// <summary>
    /// RepeatStack's setters never read StackDelay or RepeatingDiv.
    /// </summary>
    public int IncomingRepeatStackType {
      get { return _incomingRepeatStackType; }
      set { _incomingRepeatStackType = value; OnPropertyChanged("IncomingRepeatStackType"); }
    }

    public int IncomingRepeatStackChannel {
      get { return _incomingRepeatStackChannel; }
      set { _incomingRepeatStackChannel = value; OnPropertyChanged("IncomingRepeatStackChannel"); }
    }

    public int IncomingRepeatStackMessage {
      get { return _incomingRepeatStackMessage; }
      set { _incomingRepeatStackMessage = value; OnPropertyChanged("IncomingRepeatStackMessage");
      if (IncomingRepeatStackMessage == 128) { IncomingRepeatStackMessageString = "Any"; }
      else { IncomingRepeatStackMessageString = IncomingRepeatStackMessage.ToString(); }
      OnPropertyChanged("IncomingRepeatStackMessageString"); }
    }

    public int IncomingRepeatStackValue {
      get { return _incomingRepeatStackValue; }
      set { _incomingRepeatStackValue = value; OnPropertyChanged("IncomingRepeatStackValue");
      if (IncomingRepeatStackValue == 128) { IncomingRepeatStackValueString = "Any"; }
      else { IncomingRepeatStackValueString = IncomingRepeatStackValue.ToString(); }
      OnPropertyChanged("IncomingRepeatStackValueString"); }
    }

    /// <summary>
    /// The MidiClock binding's Type is separate from the ReceiveMidiClock and SendMidiClock
    /// switches; no setter here links them.
    /// </summary>
    public int IncomingMidiClockType {
      get { return _incomingMidiClockType; }
      set { _incomingMidiClockType = value; OnPropertyChanged("IncomingMidiClockType"); }
    }

    public int IncomingMidiClockChannel {
      get { return _incomingMidiClockChannel; }
      set { _incomingMidiClockChannel = value; OnPropertyChanged("IncomingMidiClockChannel"); }
    }

    public int IncomingMidiClockMessage {
      get { return _incomingMidiClockMessage; }
      set { _incomingMidiClockMessage = value; OnPropertyChanged("IncomingMidiClockMessage");
      if (IncomingMidiClockMessage == 128) { IncomingMidiClockMessageString = "Any"; }
      else { IncomingMidiClockMessageString = IncomingMidiClockMessage.ToString(); }
      OnPropertyChanged("IncomingMidiClockMessageString"); }
    }

    public int IncomingMidiClockValue {
      get { return _incomingMidiClockValue; }
      set { _incomingMidiClockValue = value; OnPropertyChanged("IncomingMidiClockValue");
      if (IncomingMidiClockValue == 128) { IncomingMidiClockValueString = "Any"; }
      else { IncomingMidiClockValueString = IncomingMidiClockValue.ToString(); }
      OnPropertyChanged("IncomingMidiClockValueString"); }
    }

    /// <summary>
    /// StackDelay turns into text with a unit suffix. Exactly 60 shows as "0 ms", and any other
    /// value shows as itself plus " ms", so 25 gives "25 ms". A stored 0 also gives "0 ms", so 0
    /// and 60 share one label.
    /// </summary>
    public int StackDelay {
      get { return _stackDelay; }
      set { _stackDelay = value; OnPropertyChanged("StackDelay");
      // The getter returns the value just stored, so this test sees the new delay.
      if (StackDelay == 60) { StackDelayString = "0 ms"; }
      else { StackDelayString = StackDelay.ToString() + " ms"; }
      OnPropertyChanged("StackDelayString"); }
    }

    /// <summary>
    /// ResetTimers is the last incoming binding and keeps the same four-property layout.
    /// </summary>
    public int IncomingResetTimersType {
      get { return _incomingResetTimersType; }
      set { _incomingResetTimersType = value; OnPropertyChanged("IncomingResetTimersType"); }
    }

    public int IncomingResetTimersChannel {
      get { return _incomingResetTimersChannel; }
      set { _incomingResetTimersChannel = value; OnPropertyChanged("IncomingResetTimersChannel"); }
    }

    public int IncomingResetTimersMessage {
      get { return _incomingResetTimersMessage; }
      set { _incomingResetTimersMessage = value; OnPropertyChanged("IncomingResetTimersMessage");
      if (IncomingResetTimersMessage == 128) { IncomingResetTimersMessageString = "Any"; }
      else { IncomingResetTimersMessageString = IncomingResetTimersMessage.ToString(); }
      OnPropertyChanged("IncomingResetTimersMessageString"); }
    }

    /// <summary>
    /// The final Value setter. Like the others, it tests only equality with 128 and otherwise
    /// formats with ToString, which uses the current culture for the sign of negative numbers.
    /// </summary>
    public int IncomingResetTimersValue {
      get { return _incomingResetTimersValue; }
      set { _incomingResetTimersValue = value; OnPropertyChanged("IncomingResetTimersValue");
      if (IncomingResetTimersValue == 128) { IncomingResetTimersValueString = "Any"; }
      else { IncomingResetTimersValueString = IncomingResetTimersValue.ToString(); }
      OnPropertyChanged("IncomingResetTimersValueString"); }
    }
  }
}
