/*
 * Wraps the logger's historic-data calls. Each one builds an RDQuery and passes it, with its RPC
 * code, to the shared LoggerComs, whose Call returns the reply as the requested message type. The
 * range queries send start and end as PortableDateTime milliseconds, plus a channel where the
 * query has one. The older analogue form sends seconds, and GetOneCapture sends only a tick.
 */
using TxlProtoBuf.GeneratedProtoBufCode;
using TxlProtoBuf.Utilities;

namespace dPanel.ProtoRPC
{
    /// <summary>The logger's historic queries: each asks for a time range (or one capture by its tick).</summary>
    public class HistoricQuery
    {
        /// <summary>
        /// Every query goes through this one LoggerComs, which the creator passes in.
        /// </summary>
        private readonly LoggerComs _coms;

        /// <summary>
        /// Internal, so instances are made inside the assembly and tied to a given LoggerComs.
        /// </summary>
        internal HistoricQuery(LoggerComs coms)
        {
            _coms = coms;
        }

        /// <summary>
        /// Queries that take no channel parameter send chan 0.
        /// </summary>
        private static RDQuery Range(PortableDateTime start, PortableDateTime end, uint channel = 0)
        {
            return new RDQuery { start = start.MilliSeconds, end = end.MilliSeconds, chan = channel };
        }

        public RDAnaEvts GetHistoricAnalogEvents(uint channel, PortableDateTime start, PortableDateTime end)
        {
            return _coms.Call<RDAnaEvts>(RDEnv.RDRPC.HISTANA, Range(start, end, channel));
        }

        /// <summary>The older form of the analogue query, with the range in seconds.</summary>
        public RDAnaEvts GetHistoricAnalogEvents(uint channel, uint startSeconds, uint endSeconds)
        {
            // Same reply type as the millisecond form but a different RPC code; start and end are
            // sent as given, in seconds, with no conversion.
            return _coms.Call<RDAnaEvts>(RDEnv.RDRPC.HISTANASECS, new RDQuery { start = startSeconds, end = endSeconds, chan = channel });
        }

        public RDDigEvts GetHistoricDigitalEvents(PortableDateTime start, PortableDateTime end)
        {
            return _coms.Call<RDDigEvts>(RDEnv.RDRPC.HISTDIG, Range(start, end));
        }

        public RDSyslogs GetHistoricSyslogEvents(PortableDateTime start, PortableDateTime end)
        {
            return _coms.Call<RDSyslogs>(RDEnv.RDRPC.HISTSYSLOG, Range(start, end));
        }

        /// <summary>The captures triggered in the range; with summary, without their samples.</summary>
        public RDCapEvts GetHistoricCaptureEvents(PortableDateTime start, PortableDateTime end, bool summary)
        {
            var query = Range(start, end);
            // The flag travels on the same query as the range. To get one capture's samples
            // afterwards, pass its tick to GetOneCapture.
            query.summary = summary;
            return _coms.Call<RDCapEvts>(RDEnv.RDRPC.HISTCAP, query);
        }

        /// <summary>One capture with its samples, by its tick (its trigger time).</summary>
        public RDCapEvt GetOneCapture(ulong tick)
        {
            // Only tick is set; start, end and chan keep their defaults.
            return _coms.Call<RDCapEvt>(RDEnv.RDRPC.GETCAP, new RDQuery { tick = tick });
        }

        public RDAnaEvts GetEbiTrackHistoricAnalogueEvents(uint channel, PortableDateTime start, PortableDateTime end)
        {
            // The EBI Track queries share the range form and differ only in RPC code and reply
            // type.
            return _coms.Call<RDAnaEvts>(RDEnv.RDRPC.HISTEBIANA, Range(start, end, channel));
        }

        public RDDigEvts GetEbiTrackHistoricDigitalEvents(uint channel, PortableDateTime start, PortableDateTime end)
        {
            return _coms.Call<RDDigEvts>(RDEnv.RDRPC.HISTEBIDIG, Range(start, end, channel));
        }

        public RDEbiUnitEvts GetEbiTrackHistoricEbiTrackUnitEvents(uint channel, PortableDateTime start, PortableDateTime end)
        {
            return _coms.Call<RDEbiUnitEvts>(RDEnv.RDRPC.HISTEBIUNIT, Range(start, end, channel));
        }

        public RDEbiErEvts GetEbiTrackHistoricEbiTrackErrorEvents(uint channel, PortableDateTime start, PortableDateTime end)
        {
            return _coms.Call<RDEbiErEvts>(RDEnv.RDRPC.HISTEBIERR, Range(start, end, channel));
        }

        public RDAnaPrEvts GetEbiTrackHistoricPairedAnalogueEvents(uint channel, PortableDateTime start, PortableDateTime end)
        {
            return _coms.Call<RDAnaPrEvts>(RDEnv.RDRPC.HISTEBIPAIR, Range(start, end, channel));
        }
    }
}
