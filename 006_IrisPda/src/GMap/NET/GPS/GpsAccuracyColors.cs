/*
 * Turns a GPS accuracy value into a level from 1 to 9 and six bar colours. UpdateAccuracy stores
 * the value, AccuracyChanged picks the band, and SetAccuracyLevel recolours the bars, returning
 * true only when the level changes.
 */
using System.Drawing;

namespace GMap.NET.GPS
{
    public class GpsAccuracyColors
    {
        private Color[] m_Color = new Color[6] { Color.DarkGray, Color.DarkGray, Color.DarkGray, Color.DarkGray, Color.DarkGray, Color.DarkGray };
        private int m_Accuracy = int.MaxValue;
        /// <summary>
        /// Level 9 matches the all-grey start, so a first reading of 500 or more reports no change.
        /// </summary>
        private int m_AccuracyLevel = 9;

        private bool SetAccuracyLevel(Color _color, int _precision, int _accuracylevel)
        {
            if (m_AccuracyLevel == _accuracylevel) return false;

            m_AccuracyLevel = _accuracylevel;

            for (int i = 0; i < m_Color.Length; i++)
            {
                // Colours the first _precision bars and greys the rest; _precision 4 colours
                // indices 0 to 3.
                if (i <= _precision - 1)
                    m_Color[i] = _color;
                else
                    m_Color[i] = Color.DarkGray;
            }

            return true;
        }

        private bool AccuracyChanged()
        {
            if (m_Accuracy < 25)//green
            {
                // Below 25, smaller values light more green bars: 10 gives level 3, four green and
                // two grey.
                if (m_Accuracy < 4) return SetAccuracyLevel(Color.Green, 6, 1);
                if (m_Accuracy < 8) return SetAccuracyLevel(Color.Green, 5, 2);
                if (m_Accuracy < 12) return SetAccuracyLevel(Color.Green, 4, 3);
                if (m_Accuracy < 16) return SetAccuracyLevel(Color.Green, 3, 4);
                if (m_Accuracy < 20) return SetAccuracyLevel(Color.Green, 2, 5);
                return SetAccuracyLevel(Color.Green, 1, 6);
            }

            if (m_Accuracy < 50)
                return SetAccuracyLevel(Color.Yellow, m_Color.Length, 7);

            if (m_Accuracy < 500)
                return SetAccuracyLevel(Color.Red, m_Color.Length, 8);

            return SetAccuracyLevel(Color.DarkGray, m_Color.Length, 9);
        }

        public Color[] AccuracyColor
        {
            get { return m_Color; }
        }

        public int Accuracy
        {
            get { return m_Accuracy; }
        }

        public int AccuracyLevel
        {
            get { return m_AccuracyLevel; }
        }

        public bool UpdateAccuracy(int _Accuracy)
        {
            // An unchanged value returns false at once; a new value inside the same band also
            // returns false through SetAccuracyLevel.
            if (_Accuracy != m_Accuracy)
            {
                m_Accuracy = _Accuracy;
                return AccuracyChanged();
            }

            return false;
        }

    }
}
