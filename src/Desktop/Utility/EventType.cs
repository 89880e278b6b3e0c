namespace dPanel.Utility
{
    /// <summary>
    /// The kind of a logger channel: the top three bits of its 16-bit channel number. Analogue
    /// channels therefore start at 8192 (1 &lt;&lt; 13).
    /// </summary>
    public enum EventType
    {
        Digital = 0,
        Analogue = 1,
        EbiTrack = 5,
        Capture = 6,
        Timestamp = 7
    }

    /// <summary>What an EBI Track channel carries: bits 8 and 9 of its channel number.</summary>
    public enum EbiTrackFunctionCode
    {
        AnalogueOrDigitalValue = 0,
        UnitParameters = 1,
        ErrorCode = 2
    }

    /// <summary>
    /// Builds the channel number of an EBI Track value: the EBI Track kind in bits 13-15, the unit
    /// in bits 10-12, the function code in bits 8-9 and the database id in bits 0-7.
    /// </summary>
    public static class Sa380ChannelCreator
    {
        public const uint UnitParametersDatabaseId = 15;
        public const uint ErrorLogDatabaseId = 20;

        public static uint Create(uint unit, uint databaseId)
        {
            var function = databaseId == ErrorLogDatabaseId ? EbiTrackFunctionCode.ErrorCode
                : databaseId == UnitParametersDatabaseId ? EbiTrackFunctionCode.UnitParameters
                : EbiTrackFunctionCode.AnalogueOrDigitalValue;
            return ((uint)EventType.EbiTrack << 13) | ((unit & 7) << 10) | ((uint)function << 8) | (databaseId & 0xFF);
        }
    }
}
