/*
 * Holds a hexagonal point and an integer step behind plain get and set properties that apply no
 * checks to either value.
 */
namespace MatchThree
{
    public class MergeInputBase
    {
        private HexaPoint _Point;
        private int _Step;

        public HexaPoint Point
        {
            get { return _Point; }
            set
            {
                _Point = value;
            }
        }
        
        public int Step
        {
            get { return _Step; }
            set
            {
                _Step = value;
            }
        }

    }
}
