namespace dPanel.Utility
{
    /// <summary>The scale of a 4-20 mA analogue input: the values that 4 mA and 20 mA stand for.</summary>
    public class Scale_4_20
    {
        public Scale_4_20(float valueAt4mA, float valueAt20mA)
        {
            ValueAt4mA = valueAt4mA;
            ValueAt20mA = valueAt20mA;
        }

        public float ValueAt4mA { get; private set; }

        public float ValueAt20mA { get; private set; }
    }
}
