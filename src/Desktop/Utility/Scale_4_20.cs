namespace dPanel.Utility
{
    /// <summary>The scale of a 4-20 mA analogue input.</summary>
    public class Scale_4_20
    {
        public Scale_4_20(float valueAt4mA, float valueAt20mA)
        {
        }
    }
}
