/*
 * Maps codes to descriptions through a dictionary that is stored as passed, not copied.
 * GetDescription is a direct lookup and GetCode a linear scan of the values.
 */
using System.Collections.Generic;
using System.Linq;

namespace dPanel.Utility
{
    /// <summary>Codes and their descriptions, looked up either way.</summary>
    public class DescriptionLookup
    {
        private readonly Dictionary<uint, string> _descriptions;
        private readonly string _unknown;

        public DescriptionLookup(Dictionary<uint, string> descriptions, string unknown)
        {
            _descriptions = descriptions;
            _unknown = unknown;
        }

        public string GetDescription(uint code)
        {
            string description;
            // A missing code yields the fallback text given to the constructor.
            return _descriptions.TryGetValue(code, out description) ? description : _unknown;
        }

        /// <summary>The code of a description; throws KeyNotFoundException for an unknown one.</summary>
        public uint GetCode(string description)
        {
            // If several codes share a description, the first pair the dictionary enumerates wins.
            foreach (var pair in _descriptions.Where(pair => pair.Value == description))
                return pair.Key;
            throw new KeyNotFoundException(_unknown + ": " + description);
        }
    }
}
