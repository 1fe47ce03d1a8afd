/*
 * Describes how one metric on one patch is graded: a Metric, a name, a Patch and an ordered array
 * of Score bands. CalcScore rounds a measured value to two decimals and returns the ScoreValue of
 * the first band whose rounded range contains it, or 0.0 if none does. Cards are built empty, as a
 * copy, from a ScoreCard XML element, or filled with preset bands from DefaultScores, and are
 * written back with ToXmlNode or ToString. The metric is stored as display text through
 * ScoreMetricToString and read back through StringToScoreMetric.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Linq;

namespace PelvaNix
{
    public class ScoreCard
    {
        private string m_name;
        private Metric m_metric;
        private Patch m_patch;
        /// <summary>
        /// Bands in evaluation order, and CalcScore stops at the first match, so order matters
        /// where ranges overlap. Only the Scores setter, which the copy constructor also uses, can
        /// make this null. MinScoreValue, MaxScoreValue, CalcScore, AddScore, RemoveScore and
        /// Equals all expect it to be non-null.
        /// </summary>
        private Score[] m_scores;

        /// <summary>
        /// Maps each of the three supported metrics to its display text, and any other value,
        /// Metric.None included, gives an empty string.
        /// </summary>
        public static string ScoreMetricToString( Metric metric )
        {
            if (metric == Metric.DeltaD) return "ΔD";
            if (metric == Metric.DeltaE) return "ΔE";
            if (metric == Metric.DotArea) return "Dot Area";
            return "";
        }
        /// <summary>
        /// Inverse of ScoreMetricToString by exact text match, and text that matches none of the
        /// three gives Metric.None.
        /// </summary>
        public static Metric StringToScoreMetric( string str )
        {
            if (str == ScoreMetricToString(Metric.DeltaD)) return Metric.DeltaD;
            if (str == ScoreMetricToString(Metric.DeltaE)) return Metric.DeltaE;
            if (str == ScoreMetricToString(Metric.DotArea)) return Metric.DotArea;
            return Metric.None;
        }

        /// <summary>
        /// 3 fixed properties plus one per band, so 8 bands give 11.
        /// </summary>
        public int NumProperties
        {
            get { int count = 3; if (m_scores != null) count += m_scores.Count();  return count; }
        }

        public Metric Metric { get { return m_metric; } set { m_metric = value; } }
        public string Name { get { return m_name; } set { m_name = value; } }

        /// <summary>
        /// Stores a Patch newly constructed from the given one rather than the caller's object.
        /// </summary>
        public Patch Patch{ get { return m_patch; } set { m_patch = new Patch( value ); } }

        public Score[] Scores 
        { 
            get { return m_scores; } 
            set
            {
                // Null clears the array. Otherwise a new array receives the same Score references,
                // so the card and the source array share the Score objects.
                if( value == null )
                {
                    m_scores = null;
                    return;
                }
                m_scores = new Score[value.Count()];
                value.CopyTo( m_scores, 0 );
            }
        }

        /// <summary>
        /// Lowest ScoreValue across the bands, and with no bands the +999999.0 start value is
        /// returned.
        /// </summary>
        public double MinScoreValue
        {
            get 
            {
                double minVal = +999999.0;
                for( int i=0; i<m_scores.Length; i++)
                {
                    if( m_scores[i].ScoreValue < minVal ) minVal = m_scores[i].ScoreValue;
                }
                return minVal;
            }
        }
        /// <summary>
        /// Highest ScoreValue across the bands, and with no bands the -999999.0 start value is
        /// returned.
        /// </summary>
        public double MaxScoreValue 
        {
            get 
            {
                double maxVal = -999999.0;
                for( int i=0; i<m_scores.Length; i++)
                {
                    if( m_scores[i].ScoreValue > maxVal ) maxVal = m_scores[i].ScoreValue;
                }
                return maxVal;
            }
        }


        /// <summary>
        /// Starts with Metric.None, an empty name, a new Patch and no bands.
        /// </summary>
        public ScoreCard()
        {
            m_metric = Metric.None;
            m_name = "";
            m_patch = new Patch();
            m_scores = new Score[0];
        }

        /// <summary>
        /// The new card gets its own array and Patch, but its Score objects are those of inCopy, so
        /// editing a band through either card changes both.
        /// </summary>
        public ScoreCard( ScoreCard inCopy )
        {
            Metric = inCopy.Metric;
            Name = inCopy.Name;
            Patch = inCopy.Patch;
            // Score[] created inside here
            Scores = inCopy.Scores;
        }

        /// <summary>
        /// Reads child elements by name and ignores the rest. A card read without a Patch element
        /// has a null Patch, which ToXmlNode, ToString and Equals dereference, and a missing Name
        /// leaves Name null.
        /// </summary>
        public ScoreCard( XmlNode node )
        {
            for (int i = 0; i < node.ChildNodes.Count; i++)
            {
                XmlNode childNode = node.ChildNodes[i];

                if (childNode.Name.Equals("Metric"))
                {
                     Metric = StringToScoreMetric(childNode.InnerText);
                }
                else if(childNode.Name.Equals("Name"))
                {
                    Name = childNode.InnerText;
                }
                else if (childNode.Name.Equals("Patch"))
                {
                    Patch = new Patch(childNode);
                }
                else if (childNode.Name.Equals("Scores"))
                {
                    // gets all Score nodes below the Scores node. Not the ones below Patch
                    XmlNodeList scoreList = ((XmlElement)childNode).GetElementsByTagName("Score");
                    // An empty or absent Scores element leaves m_scores null here, and the check
                    // after the loop turns that into an empty array.
                    if (scoreList != null && scoreList.Count > 0)
                    {
                        m_scores = new Score[scoreList.Count];
                        for (int j = 0; j < m_scores.Length; j++)
                        {
                            m_scores[j] = new Score(scoreList[j]);
                        }
                    }
                }
            }
            if (m_scores == null) m_scores = new Score[0];
        }

        /// <summary>
        /// Writes Metric as display text, then Name, Patch and a Scores element that holds each
        /// band's Score element in array order. A null array is written as an empty Scores element.
        /// </summary>
        public XmlNode ToXmlNode(XmlDocument doc)
        {
            // create ScoreCard root element
            XmlElement scoreCardNode = doc.CreateElement("ScoreCard");

            // create Metric node
            XmlElement metricNode = doc.CreateElement("Metric");
            metricNode.InnerText = ScoreCard.ScoreMetricToString( Metric );
            scoreCardNode.AppendChild(metricNode);

            // create Name node
            XmlElement nameNode = doc.CreateElement("Name");
            nameNode.InnerText = Name;
            scoreCardNode.AppendChild(nameNode);

            // create Patch node
            XmlNode patchNode = Patch.ToXmlNode(doc);
            scoreCardNode.AppendChild(patchNode);

            // create Scores node
            XmlElement scoresNode = doc.CreateElement("Scores");
            if (m_scores != null)
            {
                for (int i = 0; i < m_scores.Length; i++)
                {
                    XmlNode scoreNode = m_scores[i].ToXmlNode(doc);
                    scoresNode.AppendChild(scoreNode);
                }
            }
            scoreCardNode.AppendChild(scoresNode);

            return scoreCardNode;
        }

        /// <summary>
        /// Joins with commas the metric text, name, patch text, band count and each band's three
        /// two-decimal values. For example, one band of 4/0/2 ends the text with
        /// ",1,4.00,0.00,2.00", and a null array writes a count of 0.
        /// </summary>
        public override string ToString()
        {
            string str = ScoreMetricToString(Metric);
            str += ",";
            str += Name;
            str += ",";
            str += Patch.ToString();
            str += ",";
            if (m_scores == null) str += "0";
            else 
            {
                str += Scores.Length.ToString();
                foreach (Score score in m_scores)
                {
                    str += ",";
                    str += score.ToString();
                }
            }
            return str;
        }

        public override bool Equals(object obj)
        {
            // Compares metric, name and patch, then the bands pairwise in order, so the same bands
            // in a different order are unequal. The cast throws for a non-ScoreCard argument.
            ScoreCard scoreCard = (ScoreCard)obj;
            if (Metric != scoreCard.Metric) return false;
            if (Name != scoreCard.Name) return false;
            if (!Patch.Equals(scoreCard.Patch)) return false;
            if (Scores.Length != scoreCard.Scores.Length) return false;
            for (int i = 0; i < Scores.Length; i++)
            {
                if (!Scores[i].Equals(scoreCard.Scores[i])) return false;
            }
            return true;
        }

        /// <summary>
        /// Builds an array one longer and appends the given reference without copying it.
        /// </summary>
        public void AddScore( Score score )
        {
            Score[] newScoreArr = new Score[m_scores.Length + 1];
            m_scores.CopyTo( newScoreArr, 0 );
            newScoreArr[newScoreArr.Length-1] = score;
            m_scores = newScoreArr;
        }
        /// <summary>
        /// An index out of range is ignored. The rebuilt array holds copies of the kept bands, so
        /// removing index 1 of three bands leaves copies of bands 0 and 2, and Score references
        /// taken earlier no longer belong to the card.
        /// </summary>
        public void RemoveScore( int scoreIndex )
        {
            if (scoreIndex < 0 || scoreIndex >= m_scores.Length) return;
            Score[] newScoreArr = new Score[m_scores.Length - 1];
            for( int i=0; i<scoreIndex; i++ )
            {
                newScoreArr[i] = new Score(m_scores[i]);
            }
            for( int i = scoreIndex + 1; i<m_scores.Length; i++)
            {
                newScoreArr[i-1] = new Score( m_scores[i] );
            }
            m_scores = newScoreArr;
        }

        /// <summary>
        /// The bounds are rounded the same way as val, so two-decimal limits compare cleanly. For
        /// example, with the default ΔE bands 2.004 rounds to 2.00 and scores 4.0, while 2.006
        /// rounds to 2.01 and scores 3.75. A value that matches no band, such as 5.6, returns 0.0.
        /// </summary>
        public double CalcScore( double val )
        {
            // because of the truncation that occurs when weROUND to two decimal places
            // some values would fall between the cracks so...
            val = Math.Round(val,2);
            // The first match wins, so array order settles overlaps. With the default ΔD bands,
            // 0.05 lies in both index 1 (0.05–0.07, score 3.5) and index 8 (0.03–0.05, score 3.75)
            // and returns 3.5, while 0.04 matches only index 8.
            for (int i = 0; i < m_scores.Length; i++)
            {
                double min = Math.Round(m_scores[i].MinValue, 2);
                double max = Math.Round(m_scores[i].MaxValue, 2);
                if (val >= min && val <= max)
                {
                    return m_scores[i].ScoreValue;
                }
            }
            return 0.0;
        }

        /// <summary>
        /// Builds a fresh preset band array for the metric, and patch is read only for DotArea. Any
        /// other metric, such as Metric.None, gets an empty array, for which CalcScore always
        /// returns 0.0.
        /// </summary>
        public static Score[] DefaultScores( Metric metric, Patch patch )
        {
            Score[] defaultScore = new Score[0];
            switch (metric)
            {
                // Eight half-unit bands from 0.00 to 5.50 score 4.0 down to 2.25 in steps of 0.25,
                // and CalcScore's two-decimal rounding closes the 0.01 gaps between them. Anything
                // above 5.50 scores 0.
                case Metric.DeltaE:
                    defaultScore = new Score[8];
                    defaultScore[0] = new Score();
                    defaultScore[0].ScoreValue = 4.0;
                    defaultScore[0].MinValue = 0.0;
                    defaultScore[0].MaxValue = 2.0;

                    defaultScore[1] = new Score();
                    defaultScore[1].ScoreValue = 3.75;
                    defaultScore[1].MinValue = 2.01;
                    defaultScore[1].MaxValue = 2.5;

                    defaultScore[2] = new Score();
                    defaultScore[2].ScoreValue = 3.5;
                    defaultScore[2].MinValue = 2.51;
                    defaultScore[2].MaxValue = 3.0;

                    defaultScore[3] = new Score();
                    defaultScore[3].ScoreValue = 3.25;
                    defaultScore[3].MinValue = 3.01;
                    defaultScore[3].MaxValue = 3.5;

                    defaultScore[4] = new Score();
                    defaultScore[4].ScoreValue = 3.0;
                    defaultScore[4].MinValue = 3.51;
                    defaultScore[4].MaxValue = 4.0;

                    defaultScore[5] = new Score();
                    defaultScore[5].ScoreValue = 2.75;
                    defaultScore[5].MinValue = 4.01;
                    defaultScore[5].MaxValue = 4.5;

                    defaultScore[6] = new Score();
                    defaultScore[6].ScoreValue = 2.5;
                    defaultScore[6].MinValue = 4.51;
                    defaultScore[6].MaxValue = 5.0;

                    defaultScore[7] = new Score();
                    defaultScore[7].ScoreValue = 2.25;
                    defaultScore[7].MinValue = 5.01;
                    defaultScore[7].MaxValue = 5.5;
                    break;
                case Metric.DotArea:
                    double cur = patch.calcDotPercent();  // deliberately using a value bias for the dot areas
                    // Bands start at the patch's own dot percent and rise in steps of 5 with 0.01
                    // gaps. For example, a start of 50 gives 50–55 scoring 4.0 and 55.01–60
                    // scoring 3.75, up to 85.01–90 scoring 2.25. Values below the start or above
                    // the last band score 0. The repeated additions can leave tiny float errors,
                    // which CalcScore absorbs by rounding the bounds.
                    defaultScore = new Score[8];
                    defaultScore[0] = new Score();
                    defaultScore[0].ScoreValue = 4.0;
                    defaultScore[0].MinValue = cur;
                    cur += 5.0;
                    defaultScore[0].MaxValue = cur;

                    defaultScore[1] = new Score();
                    defaultScore[1].ScoreValue = 3.75;
                    cur += 0.01;
                    defaultScore[1].MinValue = cur;
                    cur += 4.99;
                    defaultScore[1].MaxValue = cur;

                    defaultScore[2] = new Score();
                    defaultScore[2].ScoreValue = 3.50;
                    cur += 0.01;
                    defaultScore[2].MinValue = cur;
                    cur += 4.99;
                    defaultScore[2].MaxValue = cur;

                    defaultScore[3] = new Score();
                    defaultScore[3].ScoreValue = 3.25;
                    cur += 0.01;
                    defaultScore[3].MinValue = cur;
                    cur += 4.99;
                    defaultScore[3].MaxValue = cur;

                    defaultScore[4] = new Score();
                    defaultScore[4].ScoreValue = 3.00;
                    cur += 0.01;
                    defaultScore[4].MinValue = cur;
                    cur += 4.99;
                    defaultScore[4].MaxValue = cur;

                    defaultScore[5] = new Score();
                    defaultScore[5].ScoreValue = 2.75;
                    cur += 0.01;
                    defaultScore[5].MinValue = cur;
                    cur += 4.99;
                    defaultScore[5].MaxValue = cur;

                    defaultScore[6] = new Score();
                    defaultScore[6].ScoreValue = 2.5;
                    cur += 0.01;
                    defaultScore[6].MinValue = cur;
                    cur += 4.99;
                    defaultScore[6].MaxValue = cur;

                    defaultScore[7] = new Score();
                    defaultScore[7].ScoreValue = 2.25;
                    cur += 0.01;
                    defaultScore[7].MinValue = cur;
                    cur += 4.99;
                    defaultScore[7].MaxValue = cur;
                    break;
                // Nine bands score 4.0 down to 2.0. The 3.75 band sits at index 8, after the 2.0
                // band, so CalcScore checks it last.
                case Metric.DeltaD:
                    defaultScore = new Score[9];
                    defaultScore[0] = new Score();
                    defaultScore[0].ScoreValue = 4.0;
                    defaultScore[0].MinValue = 0.0;
                    defaultScore[0].MaxValue = 0.02;

                    defaultScore[8] = new Score();
                    defaultScore[8].ScoreValue = 3.75;
                    defaultScore[8].MinValue = 0.03;
                    defaultScore[8].MaxValue = 0.05;

                    defaultScore[1] = new Score();
                    defaultScore[1].ScoreValue = 3.5;
                    defaultScore[1].MinValue = 0.05;
                    defaultScore[1].MaxValue = 0.07;

                    defaultScore[2] = new Score();
                    defaultScore[2].ScoreValue = 3.25;
                    defaultScore[2].MinValue = 0.08;
                    defaultScore[2].MaxValue = 0.1;

                    defaultScore[3] = new Score();
                    defaultScore[3].ScoreValue = 3.0;
                    defaultScore[3].MinValue = 0.11;
                    defaultScore[3].MaxValue = 0.13;

                    defaultScore[4] = new Score();
                    defaultScore[4].ScoreValue = 2.75;
                    defaultScore[4].MinValue = 0.14;
                    defaultScore[4].MaxValue = 0.16;

                    defaultScore[5] = new Score();
                    defaultScore[5].ScoreValue = 2.5;
                    defaultScore[5].MinValue = 0.17;
                    defaultScore[5].MaxValue = 0.19;

                    defaultScore[6] = new Score();
                    defaultScore[6].ScoreValue = 2.25;
                    defaultScore[6].MinValue = 0.20;
                    defaultScore[6].MaxValue = 0.22;

                    defaultScore[7] = new Score();
                    defaultScore[7].ScoreValue = 2;
                    defaultScore[7].MinValue = 0.23;
                    defaultScore[7].MaxValue = 0.25;
                    break;
            } // switch
            return defaultScore;
        } // DefaultScores
    }
}
