/*
 * Moves an integer by steps of 1 between Minimum and Maximum. Increment and Decrement return 1
 * when the value moves and 0 at a bound, and Reset restores the constructor value.
 */
namespace RaldaDor.CloudViewerApplication.Entities
{
    /// <summary>
    /// Point size kept within its bounds; Increment and Decrement return the step the viewer applies.
    /// </summary>
    public class PointSize
    {
        private const int k_step = 1;

        private readonly int _startValue;

        public int Value { get; private set; }
        public int Minimum { get; }
        public int Maximum { get; }

        /// <summary>
        /// For example, with Value 9 and Maximum 10, Increment returns 1 and sets 10, and the next
        /// call returns 0. The constructor does not clamp its start value.
        /// </summary>
        public bool CanIncrement => Value + k_step <= Maximum;
        public bool CanDecrement => Value - k_step >= Minimum;

        public PointSize(int value, int minimum, int maximum)
        {
            Value = _startValue = value;
            Minimum = minimum;
            Maximum = maximum;
        }

        public int Increment()
        {
            if (!CanIncrement)
                return 0;
            Value += k_step;
            return k_step;
        }

        public int Decrement()
        {
            if (!CanDecrement)
                return 0;
            Value -= k_step;
            return k_step;
        }

        public void Reset() => Value = _startValue;
    }
}
