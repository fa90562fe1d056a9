/*
 * An immutable pair of a double risk and an int index, both fixed at construction with no range
 * checks.
 */
namespace SyroVia.Controls.Compass
{
    public class RiskBand
    {
        private readonly double _risk;
        private readonly int _index;

        public RiskBand(double risk, int index)
        {
            _risk = risk;
            _index = index;
        }

        public double Risk => _risk;

        public int Index => _index;
    }
}
