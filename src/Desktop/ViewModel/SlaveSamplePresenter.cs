using System;
using dPanel.Utility;
using TxlProtoBuf.Utilities;

namespace dPanel.ViewModel
{
    /// <summary>
    /// One 8-byte record of a SLAVESTREAM payload. Bytes 6-7 hold the 16-bit channel number. A
    /// timestamp record holds its time in milliseconds as a 32-bit high part at 0 and a 16-bit low
    /// part at 4; any other record holds its sample at 0 (a float, or an unsigned integer) and at 4
    /// the milliseconds since the most recent timestamp.
    /// </summary>
    public class SlaveSamplePresenter
    {
        public SlaveSamplePresenter(byte[] sample, JavaTime mostRecentTimestamp)
        {
            Channel = new SlaveChannel(BitConverter.ToUInt16(sample, 6));
            SampleAsFloat = BitConverter.ToSingle(sample, 0);
            SampleAsUInt = BitConverter.ToUInt32(sample, 0);
            Timestamp = Channel.EventType == EventType.Timestamp
                ? BitConverter.ToUInt16(sample, 4) + 65536ul * SampleAsUInt
                : mostRecentTimestamp.MilliSecondsSinceBaseDate + BitConverter.ToUInt16(sample, 4);
        }

        public SlaveChannel Channel { get; private set; }

        /// <summary>The record's time, in JavaTime milliseconds.</summary>
        public ulong Timestamp { get; private set; }

        public float SampleAsFloat { get; private set; }

        public uint SampleAsUInt { get; private set; }
    }

    /// <summary>
    /// A channel number taken apart: the kind in bits 13-15; for EBI Track the unit in bits 10-12,
    /// the function code in bits 8-9 and the database id in bits 0-7; for a capture its active flag
    /// in bit 12 and its index below.
    /// </summary>
    public class SlaveChannel
    {
        public SlaveChannel(uint channel)
        {
            EventType = (EventType)(channel >> 13);
            ChannelNumber = EventType == EventType.Capture ? channel & 0x0FFFu : channel & 0x1FFFu;
            CaptureActive = EventType == EventType.Capture && (channel & 0x1000) != 0;
            EbiTrackUnitNumber = (channel >> 10) & 7u;
            EbiTrackFunctionCode = (EbiTrackFunctionCode)((channel >> 8) & 3);
            EbiTrackDatabaseId = channel & 0xFFu;
        }

        public EventType EventType { get; private set; }
        public uint ChannelNumber { get; private set; }
        public bool CaptureActive { get; private set; }
        public uint EbiTrackUnitNumber { get; private set; }
        public EbiTrackFunctionCode EbiTrackFunctionCode { get; private set; }
        public uint EbiTrackDatabaseId { get; private set; }
    }
}
