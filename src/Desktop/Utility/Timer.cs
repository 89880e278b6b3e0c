using System;
using System.ComponentModel;

namespace dPanel.Utility
{
    /// <summary>Whether a <see cref="Timer"/> fires once or repeatedly.</summary>
    public enum TimerMode
    {
        OneShot,
        Periodic
    }

    /// <summary>
    /// Describes a periodic timer's settings, as set by the form designer. It does not run.
    /// </summary>
    public class Timer : Component
    {
        public Timer(IContainer container)
        {
            if (container == null)
                throw new ArgumentNullException("container");
            container.Add(this);
        }

        /// <summary>Fires once or repeatedly.</summary>
        public TimerMode Mode { get; set; }

        /// <summary>Time between events, in milliseconds.</summary>
        public int Period { get; set; }

        /// <summary>Timing resolution, in milliseconds.</summary>
        public int Resolution { get; set; }

        /// <summary>The object that events would be marshalled onto, or null.</summary>
        public ISynchronizeInvoke SynchronizingObject { get; set; }
    }
}
