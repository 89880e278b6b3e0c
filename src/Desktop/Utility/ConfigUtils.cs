using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TxlProtoBuf.GeneratedProtoBufCode;

namespace dPanel.Utility
{
    /// <summary>
    /// Questions about a configuration's captures. A capture and its pair (pair below the capture
    /// count, whether one or both name the other) form one capture group: the two directions of
    /// one set of points.
    /// </summary>
    public static class ConfigUtils
    {
        private const uint FirstAnalogueChannel = 8192;

        /// <summary>Analogue channels logged by enabled captures of more than one group, ascending.</summary>
        public static IEnumerable<uint> CommonLoggedCaptureChannels(RDCfg cfg)
        {
            if (cfg == null || cfg.capCfg == null) return new List<uint>();
            var groups = GroupOfEachCapture(cfg.capCfg.cap);
            return cfg.capCfg.cap
                .Select((capture, index) => new { capture, group = groups[index] })
                .Where(x => x.capture.enable)
                .GroupBy(x => x.capture.chan)
                .Where(channel => channel.Select(x => x.group).Distinct().Count() > 1)
                .Select(channel => channel.Key)
                .OrderBy(channel => channel)
                .ToList();
        }

        public static string GetChannelNameFromChannel(RDCfg cfg, uint channel)
        {
            string name = null;
            if (channel >= FirstAnalogueChannel)
            {
                var index = channel - FirstAnalogueChannel;
                if (cfg != null && cfg.anaCfg != null && index < cfg.anaCfg.aip.Count)
                    name = cfg.anaCfg.aip[(int)index].name;
            }
            else if (cfg != null && cfg.dipCfg != null && channel < cfg.dipCfg.dip.Count)
            {
                name = cfg.dipCfg.dip[(int)channel].name;
            }
            return string.IsNullOrEmpty(name) ? channel.ToString(CultureInfo.InvariantCulture) : name;
        }

        /// <summary>For each group logging the channel, its lowest-numbered enabled capture that logs it.</summary>
        public static IEnumerable<RDCapture> CaptureGroupsLoggingChannel(RDCfg cfg, uint channel)
        {
            if (cfg == null || cfg.capCfg == null) return new List<RDCapture>();
            var groups = GroupOfEachCapture(cfg.capCfg.cap);
            return cfg.capCfg.cap
                .Select((capture, index) => new { capture, group = groups[index] })
                .Where(x => x.capture.enable && x.capture.chan == channel)
                .GroupBy(x => x.group)
                .Select(group => group.First().capture)
                .ToList();
        }

        /// <summary>The group of each capture, as the lowest capture index in it.</summary>
        private static int[] GroupOfEachCapture(IList<RDCapture> captures)
        {
            var groups = Enumerable.Range(0, captures.Count).ToArray();
            for (var i = 0; i < captures.Count; i++)
            {
                if (captures[i].pair >= captures.Count) continue;
                var root = Root(groups, i);
                var pairRoot = Root(groups, (int)captures[i].pair);
                if (root < pairRoot)
                    groups[pairRoot] = root;
                else
                    groups[root] = pairRoot;
            }
            for (var i = 0; i < captures.Count; i++)
            {
                groups[i] = Root(groups, i);
            }
            return groups;
        }

        private static int Root(int[] groups, int index)
        {
            while (groups[index] != index)
                index = groups[index];
            return index;
        }
    }
}
