/*
 * Holds a fixed list of rules, keyed by the grid column headers and tree node names that
 * ConfigBinding creates, and checks one edited value against the matching rule. ValidateByName
 * tests the rule's pattern first. When the rule has a range, it then parses the value as a number
 * in the current culture and compares it with Min and Max. ValidateCombinationByName reads the
 * other sampling value from the tree and checks that sample period times averaging group size
 * stays within limits. Both methods return an empty string for a pass.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace dPanel
{
    /// <summary>An inclusive numeric range.</summary>
    public class Range
    {
        /// <summary>
        /// Both ends are included: ValidateByName rejects only values below Min or above Max.
        /// </summary>
        public double Min;
        public double Max;

        public Range(double min, double max)
        {
            Min = min;
            Max = max;
        }
    }

    /// <summary>
    /// Checks a value typed into the Config tab by the rule named after its grid column header or
    /// its General tree node name. A rule's pattern must match and, when it has a range, the value
    /// must be a number inside it.
    /// </summary>
    public class DataValidator
    {
        /// <summary>
        /// Digits only, so signs, spaces and decimal points fail even where the range would accept
        /// the number.
        /// </summary>
        private const string UIntPattern = "^[0-9]+$";
        /// <summary>
        /// The lookahead needs at least one non-space character, so "   " fails; the length must be
        /// 1 to 32 characters.
        /// </summary>
        private const string NamePattern = @"^(?=.*\S).{1,32}$";
        private const string IpPattern = @"^((25[0-5]|2[0-4][0-9]|1[0-9]{2}|[1-9]?[0-9])\.){3}(25[0-5]|2[0-4][0-9]|1[0-9]{2}|[1-9]?[0-9])$";

        private const string SamplePeriodName = "Sample Period_uint";
        private const string AveragingGroupName = "Averaging Group Size_uint";
        /// <summary>
        /// Limits, in milliseconds, for sample period times averaging group size: above 60000 is an
        /// error, and above 10000 is a warning.
        /// </summary>
        private const uint MaxAveragedPeriodMs = 60000;
        private const uint WarnAveragedPeriodMs = 10000;

        /// <summary>
        /// A rule with only a Range accepts any text that parses as a number in range. The "Name"
        /// rule applies to every grid that has a Name column.
        /// </summary>
        private readonly List<OneCheck> _checks = new List<OneCheck>
        {
            // Grid columns, by header text.
            new OneCheck { Name = "Name", Pattern = NamePattern, ErrorMsg = "Name must be 1 to 32 characters long." },
            new OneCheck { Name = "4mA Value", Range = new Range(float.MinValue, float.MaxValue), ErrorMsg = "4mA Value must be a number." },
            new OneCheck { Name = "20mA Value", Range = new Range(float.MinValue, float.MaxValue), ErrorMsg = "20mA Value must be a number." },
            new OneCheck { Name = "Change Threshold [%]", Range = new Range(0, 100), ErrorMsg = "Change Threshold [%] must be between 0 and 100." },
            new OneCheck { Name = "Scale Type", Pattern = UIntPattern, Range = new Range(0, uint.MaxValue), ErrorMsg = "Scale Type must be a whole number." },
            new OneCheck { Name = "Debounce [ms]", Pattern = UIntPattern, Range = new Range(0, 10000), ErrorMsg = "Debounce [ms] must be a whole number between 0 and 10000." },
            new OneCheck { Name = "Key No", Pattern = UIntPattern, Range = new Range(0, 65535), ErrorMsg = "Key No must be a whole number between 0 and 65535." },
            new OneCheck { Name = "Log Interval [s]", Pattern = UIntPattern, Range = new Range(1, 86400), ErrorMsg = "Log Interval [s] must be a whole number between 1 and 86400." },
            new OneCheck { Name = "Threshold", Range = new Range(0, float.MaxValue), ErrorMsg = "Threshold must be a number of 0 or more." },

            // General tree nodes, by node name.
            new OneCheck { Name = "Site Name_string", Pattern = NamePattern, ErrorMsg = "Site Name must be 1 to 32 characters long." },
            new OneCheck { Name = "Serial Number_uint", Pattern = UIntPattern, Range = new Range(0, uint.MaxValue), ErrorMsg = "Serial Number must be a whole number between 0 and 4294967295." },
            new OneCheck { Name = "Device Id_uint", Pattern = UIntPattern, Range = new Range(0, uint.MaxValue), ErrorMsg = "Device Id must be a whole number between 0 and 4294967295." },
            new OneCheck { Name = "Server Address_ip", Pattern = IpPattern, ErrorMsg = "Server Address must be an IPv4 address such as 192.168.0.1." },
            new OneCheck { Name = "Server Port_uint", Pattern = UIntPattern, Range = new Range(1, 65535), ErrorMsg = "Server Port must be a whole number between 1 and 65535." },
            new OneCheck { Name = "NTP Server_string", Pattern = @"^\S+$", ErrorMsg = "NTP Server must be a host name or address without spaces." },
            new OneCheck { Name = SamplePeriodName, Pattern = UIntPattern, Range = new Range(1, 1000), ErrorMsg = "Sample Period must be a whole number between 1 and 1000 ms." },
            new OneCheck { Name = AveragingGroupName, Pattern = UIntPattern, Range = new Range(1, 1000), ErrorMsg = "Averaging Group Size must be a whole number between 1 and 1000." }
        };

        /// <summary>"" when the value passes the rule named name, or there is none; else its message.</summary>
        public string ValidateByName(string value, string name)
        {
            // The lookup ignores case and takes the first rule with that name. A name with no
            // rule, such as "smpmethod_enum", passes.
            var check = _checks.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
            if (check == null) return string.Empty;
            if (value == null) value = string.Empty;

            // The pattern runs before the range. For Debounce [ms], "20000" matches the digits
            // pattern and then fails the 0 to 10000 range.
            if (check.Pattern != null && !Regex.IsMatch(value, check.Pattern))
                return check.ErrorMsg;
            if (check.Range != null)
            {
                // Grid cells are formatted in the current culture.
                double number;
                // A value that does not parse also fails. For the float columns, "1e39" parses as
                // a double but is above float.MaxValue, so it fails.
                if (!double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out number) ||
                    number < check.Range.Min || number > check.Range.Max)
                {
                    return check.ErrorMsg;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Rules across tree nodes: the sample period times the averaging group size is the
        /// averaged period, an error above 60 s and a message starting "Warning" above 10 s.
        /// </summary>
        public string ValidateCombinationByName(string value, string name, TreeNodeCollection nodes)
        {
            // Only the two sampling nodes have a combination rule; every other name passes.
            string otherName;
            if (string.Equals(name, SamplePeriodName, StringComparison.OrdinalIgnoreCase))
                otherName = AveragingGroupName;
            else if (string.Equals(name, AveragingGroupName, StringComparison.OrdinalIgnoreCase))
                otherName = SamplePeriodName;
            else
                return string.Empty;

            var others = nodes.Find(otherName, true);
            uint newValue;
            uint otherValue;
            // If the other node is missing, or either value is not plain digits (NumberStyles.None
            // also rejects spaces and signs), no combination check is made.
            if (others.Length == 0 ||
                !uint.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out newValue) ||
                !uint.TryParse(ConfigBinding.ParseValue(others[0].Text), NumberStyles.None, CultureInfo.InvariantCulture, out otherValue))
            {
                return string.Empty;
            }

            // Multiplying as ulong keeps the product exact even for two values near uint.MaxValue.
            // For example, 100 ms x 700 gives 70000 ms, which is an error, and 100 ms x 200 gives
            // 20000 ms, which is a warning.
            var periodMs = (ulong)newValue * otherValue;
            if (periodMs > MaxAveragedPeriodMs)
            {
                return string.Format(CultureInfo.InvariantCulture,
                    "Sample Period x Averaging Group Size gives an averaged period of {0} ms, which must not exceed {1} ms.",
                    periodMs, MaxAveragedPeriodMs);
            }
            // Callers can tell this warning from the error above by its leading "Warning".
            if (periodMs > WarnAveragedPeriodMs)
            {
                return string.Format(CultureInfo.InvariantCulture,
                    "Warning: Sample Period x Averaging Group Size gives an averaged period of {0} ms, so averaged values are logged less often than every {1} s.",
                    periodMs, WarnAveragedPeriodMs / 1000);
            }
            return string.Empty;
        }

        /// <summary>The type part of a node name "label_type": the text after the last '_'.</summary>
        public static string GetTypeName(string nodeName)
        {
            // For example, "Server Address_ip" gives "ip"; a name without '_', or null, gives "".
            if (nodeName == null) return string.Empty;
            var index = nodeName.LastIndexOf('_');
            return index == -1 ? string.Empty : nodeName.Substring(index + 1);
        }
    }
}
