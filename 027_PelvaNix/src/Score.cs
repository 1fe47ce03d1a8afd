/*
 * Holds one score band: ScoreValue is awarded when a measured value falls within
 * MinValue..MaxValue, which ScoreCard.CalcScore checks. A band can be copied, read from a Score
 * XML element, and written back as XML or as comma-separated text. Both written forms always give
 * all three numbers to two decimals.
 */
using System;
using System.Xml;

namespace PelvaNix
{
    public class Score
    {
        public int NumProperties { get { return 3; } }

        private double m_scoreValue;
        public double ScoreValue { get { return m_scoreValue; } set { m_scoreValue = value; } }

        private double m_minValue;
        public double MinValue { get { return m_minValue; } set { m_minValue = value; } }

        private double m_maxValue;
        public double MaxValue { get { return m_maxValue; } set { m_maxValue = value; } }

        public Score() { }

        /// <summary>
        /// A null source leaves all three values at 0.
        /// </summary>
        public Score( Score inCopy )
        {
            if (inCopy == null) return;
            ScoreValue = inCopy.ScoreValue;
            MinValue = inCopy.MinValue;
            MaxValue = inCopy.MaxValue;
        }

        public Score( XmlNode node )
        {
            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                XmlNode childNode = node.ChildNodes[i];
                if (childNode.Name.Equals("ScoreValue"))
                {
                    double val;
                    // TryParse sets val to 0 for unparseable text, so a bad or empty element
                    // yields 0 instead of throwing. A missing element also stays at 0.
                    Double.TryParse(childNode.InnerText, out val);
                    ScoreValue = val;
                }
                else if(childNode.Name.Equals("MinValue"))
                {
                    double val;
                    Double.TryParse(childNode.InnerText, out val);
                    MinValue = val;
                }
                else if (childNode.Name.Equals("MaxValue"))
                {
                    double val;
                    Double.TryParse(childNode.InnerText, out val);
                    MaxValue = val;
                }
            }
        }

        public XmlNode ToXmlNode(XmlDocument doc)
        {
            // create Score root element
            XmlElement scoreNode = doc.CreateElement("Score");
            // create score value
            XmlElement scoreValNode = doc.CreateElement("ScoreValue");
            // Written as two-decimal text, so 3.756 becomes "3.76", and any further precision is
            // lost on a save and reload.
            scoreValNode.InnerText = Math.Round( ScoreValue, 2 ).ToString("F2");
            scoreNode.AppendChild(scoreValNode);

            // create score min
            XmlElement scoreMinNode = doc.CreateElement("MinValue");
            scoreMinNode.InnerText = Math.Round( MinValue, 2 ).ToString("F2");
            scoreNode.AppendChild(scoreMinNode);

            // create score max
            XmlElement scoreMaxNode = doc.CreateElement("MaxValue");
            scoreMaxNode.InnerText = Math.Round( MaxValue, 2 ).ToString("F2");
            scoreNode.AppendChild(scoreMaxNode);

            return scoreNode;
        }

        public override string ToString()
        {
            return Math.Round( ScoreValue, 2 ).ToString("F2") + "," + Math.Round( MinValue, 2 ).ToString("F2") + "," + Math.Round( MaxValue, 2 ).ToString("F2");

        }

        public override bool Equals(object obj)
        {
            // Compares all three values as exact doubles. A non-Score argument makes the cast
            // throw InvalidCastException, and null gives NullReferenceException.
            Score score = (Score)obj;
            if (ScoreValue != score.ScoreValue) return false;
            if (MinValue != score.MinValue) return false;
            if (MaxValue != score.MaxValue) return false;
            return true;
        }
    }
}
