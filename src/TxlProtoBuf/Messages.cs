/*
 * Declares the protobuf-net contracts exchanged with the logger. An RDEnv envelope names the call
 * in rpc and carries another message, already serialized, as bytes in payload. Every other class
 * is a set of public fields tagged with ProtoMember numbers; those numbers, not the field names or
 * their order, define the wire format, so changing or reusing one breaks agreement with the
 * logger. Repeated fields are lists initialised empty, so a decoded message with no entries gives
 * an empty list, while an absent nested message stays null.
 */
using System.Collections.Generic;
using ProtoBuf;

// The messages between the desktop program and the logger (protobuf-net). Times are JavaTime
// milliseconds; analogue channel numbers start at 8192.
namespace TxlProtoBuf.GeneratedProtoBufCode
{
    /// <summary>The envelope of every request and answer: the call and its message.</summary>
    [ProtoContract]
    public class RDEnv
    {
        /// <summary>
        /// Calls travel as their numbers, so each value here must stay as it is; numbers 21 to 29
        /// are unused.
        /// </summary>
        public enum RDRPC
        {
            /// <summary>
            /// ERROR is 0, the protobuf default, so an envelope whose rpc was never set decodes as
            /// ERROR.
            /// </summary>
            ERROR = 0, OK = 1, GETSTAT = 2, GETCFG = 3, SETCFG = 4, STREAM = 5,
            SENDSTAT = 6, SLAVESTREAM = 7, DIG = 8, ANA = 9,
            HISTANA = 10, HISTANASECS = 11, HISTDIG = 12, HISTSYSLOG = 13, HISTCAP = 14, GETCAP = 15,
            HISTEBIANA = 16, HISTEBIDIG = 17, HISTEBIUNIT = 18, HISTEBIERR = 19, HISTEBIPAIR = 20,
            SETTIME = 30, NTPSYNC = 31, ERASESD = 32, REBOOT = 33, RESTARTCOMS = 34, REVERTCFG = 35,
            CLEARQUEUE = 36, FWUPGRADE = 37
        }

        [ProtoMember(1)] public RDRPC rpc;
        /// <summary>
        /// Stays null when the envelope carries no payload.
        /// </summary>
        [ProtoMember(2)] public byte[] payload;
    }

    /// <summary>A historic query: a time range, a channel, or one capture by its tick.</summary>
    [ProtoContract]
    public class RDQuery
    {
        [ProtoMember(1)] public ulong start;
        [ProtoMember(2)] public ulong end;
        [ProtoMember(3)] public uint chan;
        /// <summary>
        /// When set, the answer's captures come without samples, as RDCapEvt describes for a
        /// summary.
        /// </summary>
        [ProtoMember(4)] public bool summary;
        [ProtoMember(5)] public ulong tick;
    }

    [ProtoContract]
    public class RDTime
    {
        /// <summary>
        /// A single time in JavaTime milliseconds.
        /// </summary>
        [ProtoMember(1)] public ulong tim;
    }

    [ProtoContract]
    public class RDFirmware
    {
        [ProtoMember(1)] public string version;
        /// <summary>
        /// The whole firmware image travels in this one message.
        /// </summary>
        [ProtoMember(2)] public byte[] image;
    }

    [ProtoContract]
    public class RDStat
    {
        [ProtoMember(1)] public ulong tim;
        /// <summary>
        /// StatusPresenter shows intTemp with one decimal and °C, and vcc15 with two decimals and
        /// V.
        /// </summary>
        [ProtoMember(2)] public float intTemp;
        [ProtoMember(3)] public float vcc15;
        [ProtoMember(4)] public uint fwVerMaster;
        [ProtoMember(5)] public uint fwVerSlave;
        /// <summary>
        /// This and the other nested status messages (cliStat, srvStat, ftpStat, gsmStat, gprsStat)
        /// are null when absent; StatusPresenter checks each one before use.
        /// </summary>
        [ProtoMember(6)] public RDSdStat sdStat;
        /// <summary>
        /// A start or sync time of 0 means none, which StatusPresenter shows as "-".
        /// </summary>
        [ProtoMember(7)] public ulong mstStartTim;
        [ProtoMember(8)] public ulong slvStartTim;
        /// <summary>
        /// slvState, ntpState and modemState are codes that StatusPresenter names by position in
        /// its lists of texts.
        /// </summary>
        [ProtoMember(9)] public uint slvState;
        [ProtoMember(10)] public RDCliStat cliStat;
        [ProtoMember(11)] public ulong cliLastConnTim;
        [ProtoMember(12)] public uint pushEvts;
        [ProtoMember(13)] public RDSrvStat srvStat;
        [ProtoMember(14)] public RDFtpStat ftpStat;
        [ProtoMember(15)] public uint ntpState;
        [ProtoMember(16)] public ulong ntpTim;
        [ProtoMember(17)] public uint modemState;
        [ProtoMember(18)] public RDGsmStat gsmStat;
        [ProtoMember(19)] public ulong modemTim;
        [ProtoMember(20)] public RDGprsStat gprsStat;
        /// <summary>
        /// Current analogue values, one entry per channel, with chNo numbered from 8192.
        /// </summary>
        [ProtoMember(21)] public List<RDAnaVal> anaVal = new List<RDAnaVal>();
        [ProtoMember(22)] public List<RDDigVal> digVal = new List<RDDigVal>();
        [ProtoMember(23)] public uint capstate;
        /// <summary>
        /// One entry per EBI Track unit.
        /// </summary>
        [ProtoMember(24)] public List<RDEbiState> ebistate = new List<RDEbiState>();
    }

    [ProtoContract]
    public class RDSdStat
    {
        /// <summary>
        /// StatusPresenter reads card as 0 OK, 1 Not present, 2 Error, and the RAM fields as 0 OK,
        /// 1 Failed.
        /// </summary>
        [ProtoMember(1)] public uint card;
        [ProtoMember(2)] public uint intRam;
        [ProtoMember(3)] public uint serRam1;
        [ProtoMember(4)] public uint serRam2;
    }

    [ProtoContract]
    public class RDCliStat
    {
        [ProtoMember(1)] public uint state;
        [ProtoMember(2)] public uint sendState;
        [ProtoMember(3)] public uint retries;
        /// <summary>
        /// Shown in seconds by StatusPresenter.
        /// </summary>
        [ProtoMember(4)] public uint timeout;
    }

    [ProtoContract]
    public class RDSrvStat
    {
        [ProtoMember(1)] public uint state;
        /// <summary>
        /// Null or empty when there is no address; StatusPresenter then shows "-".
        /// </summary>
        [ProtoMember(2)] public string ip;
    }

    [ProtoContract]
    public class RDFtpStat
    {
        [ProtoMember(1)] public uint state;
        /// <summary>
        /// StatusPresenter converts dlTim and upgTim straight to local DateTime, without any
        /// special case for 0.
        /// </summary>
        [ProtoMember(2)] public ulong dlTim;
        [ProtoMember(3)] public uint retries;
        [ProtoMember(4)] public uint timeout;
        [ProtoMember(5)] public ulong upgTim;
    }

    [ProtoContract]
    public class RDGsmStat
    {
        [ProtoMember(1)] public uint reg;
        [ProtoMember(2)] public string oper;
        /// <summary>
        /// StatusPresenter treats any value above 31 as unknown.
        /// </summary>
        [ProtoMember(3)] public uint signal;
    }

    [ProtoContract]
    public class RDGprsStat
    {
        [ProtoMember(1)] public string ip;
        [ProtoMember(2)] public string dns;
    }

    [ProtoContract]
    public class RDAnaVal
    {
        /// <summary>
        /// Analogue channel numbers here start at 8192.
        /// </summary>
        [ProtoMember(1)] public uint chNo;
        [ProtoMember(2)] public float val;
    }

    [ProtoContract]
    public class RDDigVal
    {
        [ProtoMember(1)] public uint chNo;
        /// <summary>
        /// The current digital state of channel chNo.
        /// </summary>
        [ProtoMember(2)] public uint val;
    }

    /// <summary>One EBI Track unit: its seven values and its connection state.</summary>
    [ProtoContract]
    public class RDEbiState
    {
        [ProtoMember(1)] public List<RDEbiVal> val = new List<RDEbiVal>();
        /// <summary>
        /// The unit's connection state, as a number.
        /// </summary>
        [ProtoMember(2)] public uint state;
    }

    [ProtoContract]
    public class RDEbiVal
    {
        [ProtoMember(1)] public float val;
    }

    [ProtoContract]
    public class RDCfg
    {
        /// <summary>
        /// CreateDefaultConfig fills all seven sections, so a default configuration has no null
        /// section.
        /// </summary>
        [ProtoMember(1)] public RDAnaCfg anaCfg;
        [ProtoMember(2)] public RDDipCfg dipCfg;
        [ProtoMember(3)] public RDCapCfg capCfg;
        [ProtoMember(4)] public RDEbiCfg ebiCfg;
        [ProtoMember(5)] public RDUnitCfg unitCfg;
        [ProtoMember(6)] public RDComsCfg comsCfg;
        [ProtoMember(7)] public RDSmpCfg smpCfg;
    }

    [ProtoContract]
    public class RDAnaCfg
    {
        [ProtoMember(1)] public List<RDAnaIp> aip = new List<RDAnaIp>();
    }

    [ProtoContract]
    public class RDAnaIp
    {
        /// <summary>
        /// Analogue input ids start at 8192; CreateDefaultConfig numbers its eight inputs 8192 to
        /// 8199.
        /// </summary>
        [ProtoMember(1)] public uint id;
        [ProtoMember(2)] public string name;
        [ProtoMember(3)] public bool enable;
        [ProtoMember(4)] public RDAnaScale anaScale;
        [ProtoMember(5)] public float thresh;
    }

    [ProtoContract]
    public class RDAnaScale
    {
        /// <summary>
        /// ma4 and ma20 are the scaled values at 4 mA and 20 mA; CreateDefaultConfig sets 0 and 100
        /// with scaleType 0.
        /// </summary>
        [ProtoMember(1)] public uint scaleType;
        [ProtoMember(2)] public float ma4;
        [ProtoMember(3)] public float ma20;
        [ProtoMember(4)] public string units;
    }

    [ProtoContract]
    public class RDDipCfg
    {
        [ProtoMember(1)] public List<RDDigIp> dip = new List<RDDigIp>();
    }

    [ProtoContract]
    public class RDDigIp
    {
        /// <summary>
        /// Digital input ids start at 0; CreateDefaultConfig numbers its sixteen inputs 0 to 15.
        /// </summary>
        [ProtoMember(1)] public uint id;
        [ProtoMember(2)] public string name;
        [ProtoMember(3)] public bool enable;
        [ProtoMember(4)] public bool invert;
        /// <summary>
        /// CreateDefaultConfig uses 20 for every input.
        /// </summary>
        [ProtoMember(5)] public uint debounce;
    }

    [ProtoContract]
    public class RDCapCfg
    {
        [ProtoMember(1)] public List<RDCapture> cap = new List<RDCapture>();
    }

    [ProtoContract]
    public class RDCapture
    {
        [ProtoMember(1)] public uint id;
        [ProtoMember(2)] public uint offset;
        [ProtoMember(3)] public bool push;
        [ProtoMember(4)] public bool enable;
        /// <summary>
        /// The id of the paired capture, or 255 for none; in the default configuration only the
        /// normal-to-reverse capture names its pair.
        /// </summary>
        [ProtoMember(5)] public uint pair;
        [ProtoMember(6)] public RDTrigger start;
        [ProtoMember(7)] public RDTrigger end;
        [ProtoMember(8)] public uint chan;
        /// <summary>
        /// CreateDefaultConfig sets 0 for normal to reverse and 1 for reverse to normal.
        /// </summary>
        [ProtoMember(9)] public uint dir;
        [ProtoMember(10)] public float floor;
        [ProtoMember(11)] public string name;
    }

    /// <summary>What starts or ends a capture: a channel crossing a level (type 0: rising, 1: falling).</summary>
    [ProtoContract]
    public class RDTrigger
    {
        /// <summary>
        /// 0 starts on a rising crossing and 1 on a falling one; CreateDefaultConfig starts on
        /// level 1 and ends on level 0 of the same digital input.
        /// </summary>
        [ProtoMember(1)] public uint type;
        [ProtoMember(2)] public uint chan;
        [ProtoMember(3)] public bool push;
        [ProtoMember(4)] public float level;
    }

    [ProtoContract]
    public class RDEbiCfg
    {
        [ProtoMember(1)] public List<RDEbiTrack> ebt = new List<RDEbiTrack>();
        /// <summary>
        /// CreateDefaultConfig adds seven database values to watch, each with a threshold of 0.5.
        /// </summary>
        [ProtoMember(2)] public List<RDEbiAoc> aoc = new List<RDEbiAoc>();
    }

    /// <summary>An EBI Track value (by its database id) logged when it changes by more than thresh.</summary>
    [ProtoContract]
    public class RDEbiAoc
    {
        [ProtoMember(1)] public uint dbId;
        [ProtoMember(2)] public string name;
        [ProtoMember(3)] public float thresh;
    }

    [ProtoContract]
    public class RDEbiTrack
    {
        [ProtoMember(1)] public string unitName;
        /// <summary>
        /// CreateDefaultConfig numbers its eight units' keys 101 to 108.
        /// </summary>
        [ProtoMember(2)] public uint keyNo;
        /// <summary>
        /// CreateDefaultConfig sets 60 for every unit.
        /// </summary>
        [ProtoMember(3)] public uint logInterval;
    }

    [ProtoContract]
    public class RDUnitCfg
    {
        [ProtoMember(1)] public string siteName;
        [ProtoMember(2)] public uint serNo;
    }

    [ProtoContract]
    public class RDComsCfg
    {
        /// <summary>
        /// CreateDefaultConfig sets device id 1 and server port 5000.
        /// </summary>
        [ProtoMember(1)] public uint devId;
        [ProtoMember(2)] public string srvAddr;
        [ProtoMember(3)] public uint srvPort;
        [ProtoMember(4)] public string ntpSrv;
    }

    [ProtoContract]
    public class RDSmpCfg
    {
        public enum RDSmpMethod
        {
            AVERAGE = 0, RMS = 1, RECTIFIED = 2
        }

        /// <summary>
        /// CreateDefaultConfig sets smpPeriod 4 and avgGroup 5.
        /// </summary>
        [ProtoMember(1)] public uint smpPeriod;
        [ProtoMember(2)] public uint avgGroup;
        /// <summary>
        /// AVERAGE is 0, so a message without this field decodes as AVERAGE.
        /// </summary>
        [ProtoMember(3)] public RDSmpMethod smpmethod;
    }

    [ProtoContract]
    public class RDAnaEvts
    {
        [ProtoMember(1)] public List<RDAnaEvt> evts = new List<RDAnaEvt>();
    }

    [ProtoContract]
    public class RDAnaEvt
    {
        /// <summary>
        /// The time of the reading in JavaTime milliseconds.
        /// </summary>
        [ProtoMember(1)] public ulong tim;
        [ProtoMember(2)] public uint chNo;
        [ProtoMember(3)] public float val;
    }

    [ProtoContract]
    public class RDDigEvts
    {
        [ProtoMember(1)] public List<RDDigEvt> evts = new List<RDDigEvt>();
    }

    /// <summary>A digital change: upDn bit 0 is the new state.</summary>
    [ProtoContract]
    public class RDDigEvt
    {
        [ProtoMember(1)] public ulong tim;
        [ProtoMember(2)] public uint chNo;
        /// <summary>
        /// Only bit 0 carries the new state, so test it with a mask rather than comparing the whole
        /// value.
        /// </summary>
        [ProtoMember(3)] public uint upDn;
    }

    [ProtoContract]
    public class RDSyslogs
    {
        [ProtoMember(1)] public List<RDSyslog> logs = new List<RDSyslog>();
    }

    [ProtoContract]
    public class RDSyslog
    {
        /// <summary>
        /// SyslogPresenter names levels 0 to 7 (0 Emergency to 7 Debug) and shows any other level
        /// as its number.
        /// </summary>
        [ProtoMember(1)] public ulong tim;
        [ProtoMember(2)] public uint level;
        [ProtoMember(3)] public string msg;
    }

    [ProtoContract]
    public class RDCapEvts
    {
        [ProtoMember(1)] public List<RDCapEvt> evts = new List<RDCapEvt>();
    }

    /// <summary>
    /// One recorded capture: tim is its trigger and its key (tick), etrigtim its end trigger,
    /// starttim its first sample; val holds a sample every 10 ms, empty in a summary.
    /// </summary>
    [ProtoContract]
    public class RDCapEvt
    {
        [ProtoMember(1)] public uint id;
        /// <summary>
        /// Pass this value as RDQuery.tick to fetch this one capture.
        /// </summary>
        [ProtoMember(2)] public ulong tim;
        [ProtoMember(3)] public ulong etrigtim;
        [ProtoMember(4)] public ulong starttim;
        [ProtoMember(5)] public uint dir;
        /// <summary>
        /// At one sample every 10 ms, 150 values cover 1.5 s from starttim.
        /// </summary>
        [ProtoMember(6)] public List<float> val = new List<float>();
    }

    [ProtoContract]
    public class RDAnaPrEvts
    {
        [ProtoMember(1)] public List<RDAnaPrEvt> evts = new List<RDAnaPrEvt>();
    }

    [ProtoContract]
    public class RDAnaPrEvt
    {
        [ProtoMember(1)] public ulong tim;
        [ProtoMember(2)] public float val1;
        [ProtoMember(3)] public float val2;
    }

    [ProtoContract]
    public class RDEbiUnitEvts
    {
        [ProtoMember(1)] public List<RDEbiUnitEvt> evts = new List<RDEbiUnitEvt>();
    }

    [ProtoContract]
    public class RDEbiUnitEvt
    {
        [ProtoMember(1)] public ulong tim;
        [ProtoMember(2)] public uint keyNo;
        /// <summary>
        /// The unit's serial number, firmware version and frequency as numbers.
        /// </summary>
        [ProtoMember(3)] public uint serNo;
        [ProtoMember(4)] public uint fwVer;
        [ProtoMember(5)] public uint freq;
    }

    [ProtoContract]
    public class RDEbiErEvts
    {
        [ProtoMember(1)] public List<RDEbiErEvt> evts = new List<RDEbiErEvt>();
    }

    /// <summary>An EBI Track error code: tim when logged, occTim when it occurred in the unit.</summary>
    [ProtoContract]
    public class RDEbiErEvt
    {
        [ProtoMember(1)] public ulong tim;
        [ProtoMember(2)] public uint code;
        /// <summary>
        /// occTim comes from the unit's own clock, which may differ from tim, the time the logger
        /// recorded the error.
        /// </summary>
        [ProtoMember(3)] public ulong occTim;
    }
}
