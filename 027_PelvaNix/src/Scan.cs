/*
 * Holds one measurement scan: an ordered list of 31-bin spectral readings with one Ref31 per
 * patch, an optional paper reading, defect, ink-registration and color-drive status data, and
 * descriptive fields. A scan is built empty, as a copy, or from a Scan XML element, and ToXmlNode
 * writes the element back. Older 16-bin readings are expanded to 31 bins on load. The calc methods
 * turn a patch reading into Lab, density or CMYK through ColorLib, and the relative variants
 * subtract the paper reading. Placeholder readings marked with -1.0 let isEmptyPatch,
 * NextEmptyPatch and IsComplete tell measured patches from missing ones.
 */
using System;
using System.Collections;
using System.Xml;

using Zalterix.ColorLibrary;

namespace PelvaNix
{
    public class Scan
    {
        /// <summary>
        /// Creation time in DateTime ticks. init() sets it to the current time, so a scan loaded
        /// from XML without a DateTicks element keeps the time it was loaded.
        /// </summary>
        private long m_dateTicks;
        /// <summary>
        /// Ref31 objects in patch order, so index i is patch i. Placeholder entries from
        /// AddEmptyRef31 hold their slot so that later indexes don't shift.
        /// </summary>
        private ArrayList m_ref31s;
        /// <summary>
        /// Null means there is no paper reading: ToXmlNode then omits PaperRef, calcPaperDensity
        /// returns 0, calcPaperCMYK returns null and IsComplete is false.
        /// </summary>
        private Ref31 m_paperRef31;
        private DefectData m_defectData;
        private InkRegistrationData m_inkRegistrationData;
        private ColorDriveXmlStatus m_colorDriveXmlStatus;
       
        private string m_panel = "";
        private string m_comment = "";
        private int m_id = -1; // 1-based. Not part of the measurements. Set by database when it is saved.
        private int m_position = -1; // 1-based. Not part of the measurements. Set by database when it is saved.
        private string m_visualScore = "";
        private string m_submitDate = "";
        private bool m_isDirty; // not part of the measurements. Used to save to data base.

        // For PatchCount results that don't exist yet. 
        const double EMPTY_VAL = -1.0;

        /// <summary>
        /// Starts with no patches, no paper reading and the current time.
        /// </summary>
        public Scan()
        {
            init();
        }

		/// <summary>
		/// Readings and the paper reading are rewrapped in new Ref31 objects by the setters, and
		/// defect and registration data go through their own copy constructors. ColorDriveXmlStatus
		/// and the AniloxValues array are shared with the source. UserName, the roll fields,
		/// MediaSynx, SubmitDate, IsMakeReady and IsDirty are not copied and keep their defaults.
		/// </summary>
		public Scan( Scan inCopy )
		{
            // init() must run first so that m_ref31s exists before the Ref31s setter clears and
            // refills it.
            init();
			ID = inCopy.ID;
			Position = inCopy.Position;
			DateTicks = inCopy.DateTicks;
			Panel = inCopy.Panel;
			Comment = inCopy.Comment;
			PaperRef = inCopy.PaperRef;
			Ref31s = inCopy.Ref31s;
            DefectData = new DefectData( inCopy.DefectData );
            InkRegistrationData = new InkRegistrationData(inCopy.InkRegistrationData);
            ColorDriveXmlStatus = inCopy.ColorDriveXmlStatus;
            ColorDriveData = inCopy.ColorDriveData;
            VisualScore = inCopy.VisualScore;
            AniloxValues = inCopy.AniloxValues;
		}

		/// <summary>
		/// Reads known child elements by name and ignores all others, and each parsed value
		/// replaces its init() default. Non-numeric ID, Position or DateTicks text makes Parse
		/// throw FormatException.
		/// </summary>
		public Scan( XmlNode node )
		{
			init();

            for(int i=0; i<node.ChildNodes.Count; i++) 
            {
                XmlNode childNode = node.ChildNodes[i];
                if(childNode.Name.Equals("ID"))
                {
                    ID = Int32.Parse( childNode.InnerText );
                }
                if(childNode.Name.Equals("Position"))
                {
                    Position = Int32.Parse( childNode.InnerText );
                }
                if(childNode.Name.Equals("DateTicks"))
                {
                    DateTicks = Int64.Parse( childNode.InnerText );
                }
                else if(childNode.Name.Equals("Panel"))
                {
                    Panel = childNode.InnerText;
                }
                else if(childNode.Name.Equals("Comment"))
                {
                    Comment = childNode.InnerText;
                }
                else if(childNode.Name.Equals("PaperRef"))
                {
                    // Text with fewer than 31 comma-separated values is read as a 16-bin reading
                    // and expanded to 31 bins. For example, 16 values split into 16 parts and take
                    // the Ref16 path.
                    if(childNode.InnerText.Split(',').Length<31)
                    {
                        Ref16 ref16 = new Ref16( childNode.InnerText );
                        PaperRef = new Ref31( ColorLib.Ref16ToRef31( ref16.Values ) );
                    }
                    else
                    {
                        PaperRef = new Ref31( childNode.InnerText );
                    }
                }
                else if(childNode.Name.Equals("Ref31s"))
                {
                    // Each child holds one patch reading, appended in document order. A file with
                    // both Ref31s and Ref16s elements gets both sets, one after the other.
                    for(int n=0; n<childNode.ChildNodes.Count; n++)
                    {
                        Ref31 ref31 = new Ref31( childNode.ChildNodes[n].InnerText );
                        AddRef31( ref31.Values );
                    }
                }
                else if(childNode.Name.Equals("Ref16s")) // for backwards compatibility // converting to 31 filter bins
                {
                    for(int n=0; n<childNode.ChildNodes.Count; n++)
                    {
                        Ref16 ref16 = new Ref16( childNode.ChildNodes[n].InnerText );
                        AddRef31( ColorLib.Ref16ToRef31( ref16.Values ) );
                    }
                }
                else if(childNode.Name.Equals("DefectData")) 
                { 
                    // GetElementsByTagName finds Defect elements at any depth under DefectData. An
                    // absent or empty list leaves the DefectData from init() untouched.
                    XmlNodeList defectList = ((XmlElement)childNode).GetElementsByTagName("Defect");
                    if(defectList!=null && defectList.Count>0)
                    {
                        m_defectData.Defects = new Defect[defectList.Count];
                        for(int j=0; j<m_defectData.Defects.Length; j++)
                        {
                            m_defectData.Defects[j] = new Defect( defectList.Item(j) );
                        }
                    }
                }
                else if(childNode.Name.Equals("InkRegistrationData"))
                {
                    // Same pattern as DefectData: the array is replaced only when at least one
                    // InkRegistration element is found.
                    XmlNodeList regList = ((XmlElement)childNode).GetElementsByTagName("InkRegistration");
                    if(regList!=null && regList.Count>0)
                    {
                        m_inkRegistrationData.InkRegistrations = new InkRegistration[regList.Count];
                        for(int j=0; j<m_inkRegistrationData.InkRegistrations.Length; j++)
                        {
                            m_inkRegistrationData.InkRegistrations[j] = new InkRegistration( regList.Item(j) );
                        }
                    }
                }
                else if (childNode.Name.Equals("ColorDriveXmlStatus"))
                {
                    ColorDriveXmlStatus = new ColorDriveXmlStatus(childNode);
                }
                else if (childNode.Name.Equals("VisualScore"))
                {
                    VisualScore = childNode.InnerText;
                }
            }
        }

        /// <summary>
        /// Writes ID, Position, DateTicks, Ref31s, Panel, Comment, PaperRef (only when set),
        /// DefectData, InkRegistrationData, VisualScore and ColorDriveXmlStatus. The constructor
        /// reads by name, so this order is not needed to load the element back. Readings are
        /// written only in 31-bin form, and ColorDriveData, AniloxValues, UserName and the roll
        /// fields are not written.
        /// </summary>
        public XmlNode ToXmlNode( XmlDocument doc )
        {
            XmlElement scanNode = doc.CreateElement("Scan");

            XmlElement idNode = doc.CreateElement("ID");
            idNode.InnerText = ID.ToString();
            scanNode.AppendChild( idNode );

            XmlElement posNode = doc.CreateElement("Position");
            posNode.InnerText = Position.ToString();
            scanNode.AppendChild( posNode );

            XmlElement dateNode = doc.CreateElement("DateTicks");
            dateNode.InnerText = DateTicks.ToString();
            scanNode.AppendChild( dateNode );

            XmlElement ref31sNode = doc.CreateElement("Ref31s");
            for(int i=0; i<m_ref31s.Count; i++)
            {
                XmlElement patchNode = doc.CreateElement("Ref31");
                Ref31 ref31 = (Ref31)m_ref31s[i];
                patchNode.InnerText = ref31.ToString();
                ref31sNode.AppendChild( patchNode );
            }
            scanNode.AppendChild( ref31sNode );

            XmlElement panelNode = doc.CreateElement("Panel");
            panelNode.InnerText = Panel;
            scanNode.AppendChild( panelNode );

            XmlElement commentNode = doc.CreateElement("Comment");
            commentNode.InnerText = Comment;
            scanNode.AppendChild( commentNode );

            if(m_paperRef31!=null)
            {
                XmlElement paperNode = doc.CreateElement("PaperRef");
                paperNode.InnerText = m_paperRef31.ToString();
                scanNode.AppendChild( paperNode );
            }

            XmlNode defectNode = m_defectData.ToXmlNode(doc);
            scanNode.AppendChild( defectNode );

            XmlNode inkRegNode = m_inkRegistrationData.ToXmlNode(doc);
            scanNode.AppendChild(inkRegNode);

            XmlElement visualScoreNode = doc.CreateElement("VisualScore");
            visualScoreNode.InnerText = VisualScore;
            scanNode.AppendChild(visualScoreNode);

            XmlNode colorDriveXmlStatusNode = ColorDriveXmlStatus.ToXmlNode(doc);
            scanNode.AppendChild(colorDriveXmlStatusNode);

            return scanNode;
        }

        public string UserName { get; set; }

        public int RollNumber { get; set; }

        public string RollDescription { get; set; }

        /// <summary>
        /// init() sets this to -1.
        /// </summary>
        public int RollDistance_mm { get; set; }
        
        public string ColorDriveData { get; set; }

        public string MediaSynx { get; set; }

        public object[] AniloxValues { get; set; }

        /// <summary>
        /// Joins with commas the ticks, patch count, every reading, Panel, Comment, the paper
        /// reading (empty text when null), ID and Position.
        /// </summary>
        public override string ToString()
        {
            string str = m_dateTicks.ToString();
            str += ",";
            str += PatchCount.ToString();
            for(int i=0; i<PatchCount; i++)
            {
                str += ",";
                str += ((Ref31)m_ref31s[i]).ToString();
            }
            str += ",";
            str += Panel;
            str += ",";
            str += Comment;
            str += ",";
            if (PaperRef != null) str += PaperRef.ToString();
            str += ",";
            str += ID.ToString();
            str += ",";
            str += Position.ToString();

            return str;
        }

        public bool IsDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }



        // ------------------------------------------------------------------
        public long DateTicks { get { return m_dateTicks; } set { m_dateTicks = value; } }

		/// <summary>
		/// The getter returns the live list. The setter clears it and then appends a new Ref31
		/// built from each entry's Values, so every entry must be a Ref31 or the cast throws
		/// InvalidCastException.
		/// </summary>
		public ArrayList Ref31s 
		{ 
			get { return m_ref31s; } 
			set 
			{ 
				m_ref31s.Clear(); 
				for( int i=0; i<value.Count; i++ )
				{
					Ref31 ref31 = (Ref31)value[i];
					AddRef31( ref31.Values );
				}
			} 
		}
        public Ref31 PaperRef
        {
            get { return m_paperRef31; }
            // Stores a Ref31 newly built from the given one rather than the caller's object, and
            // null clears the paper reading.
            set { m_paperRef31 = (value==null)?null : new Ref31( value ); }
        }

		/// <summary>
		/// Unlike the density and CMYK methods this has no range check, so a bad index throws
		/// ArgumentOutOfRangeException from the ArrayList indexer.
		/// </summary>
		public Lab calcLab( int index, IlluminantType illum, ObserverType obs )
		{
			return ColorLib.Ref31ToLab( ((Ref31)m_ref31s[index]).Values, illum, obs );
		}

		public double calcAbsDensity( int index, FilterType fs )
		{
            // An index out of range yields 0.0 instead of throwing.
            if (index < 0 || index >= m_ref31s.Count) return 0.0;
            return ColorLib.Ref31ToDensity(((Ref31)m_ref31s[index]).Values, fs );
		}

		public double[] calcAbsCMYK( int index, FilterType fs )
		{
            // An index out of range yields four zeros.
            if (index < 0 || index >= m_ref31s.Count) return new double[] {0.0, 0.0, 0.0, 0.0};
            return ColorLib.Ref31ToCMYK(((Ref31)m_ref31s[index]).Values, fs );
		}

		/// <summary>
		/// Subtracts the paper density and clamps the result to 0..10. For example, a patch of 1.45
		/// against paper of 0.07 gives 1.38, while a patch of 0.05 against paper of 0.07 gives
		/// -0.02, which is clamped to 0. With no paper reading the paper term is 0, so the absolute
		/// density comes back.
		/// </summary>
		public double calcRelDensity( int index, FilterType fs )
		{
			double density = calcAbsDensity( index, fs );
			density -= calcPaperDensity( fs );
			density = Math.Max( 0.0f, density );
			density = Math.Min( 10.0f, density );
			return density;
		}

		/// <summary>
		/// Subtracts the paper CMYK channel by channel with no clamping, so results can be
		/// negative. With no paper reading the absolute values come back unchanged.
		/// </summary>
		public double[] calcRelCMYK( int index, FilterType fs )
		{
			double[] cmy = calcAbsCMYK( index, fs );
			double[] paperCmy = calcPaperCMYK( fs );
            if (paperCmy != null)
            {
                cmy[0] -= paperCmy[0];
                cmy[1] -= paperCmy[1];
                cmy[2] -= paperCmy[2];
                cmy[3] -= paperCmy[3];
            }
			return cmy;
		}

		public double calcPaperDensity( FilterType fs )
		{
			if( m_paperRef31 == null ) return 0.0;
			return ColorLib.Ref31ToDensity( m_paperRef31.Values, fs );
		}

		public double[] calcPaperCMYK( FilterType fs )
		{
			if( m_paperRef31 == null ) return null;
			return ColorLib.Ref31ToCMYK( m_paperRef31.Values, fs );
		}

        // ----------------------------------------------------------
        // UI calls for add and remove patches
        // Normally patches are added by getting the data from the spectro density meter
        public void AddEmptyRef31( )
        {
            // Every bin gets EMPTY_VAL, so the placeholder holds a patch slot until SetRef31
            // replaces it with measured data.
            double[] values = new double[31];
            for (int i = 0; i < values.Length; i++) values[i] = EMPTY_VAL;
            m_ref31s.Add(new Ref31( values ) );
        }
        public void AddRef31( double[] ref31 )
        {
            m_ref31s.Add(new Ref31( ref31 ) );
        }
        public void AddRef31(double[] ref31, int startIndex)
        {
            m_ref31s.Add(new Ref31(ref31, startIndex));
        }

        /// <summary>
        /// Pads with placeholder patches up to index and then replaces that slot. For example, with
        /// 2 patches, SetRef31(4, v) adds empties at 2, 3 and 4 and replaces 4, leaving 5 patches
        /// with 2 and 3 still empty. A negative index changes nothing.
        /// </summary>
        public void SetRef31( int index, double[] ref31)
        {
            for (int i = m_ref31s.Count; i <= index; i++) 
                AddEmptyRef31();
            if (index >= 0 && index < m_ref31s.Count) m_ref31s[index] = new Ref31(ref31);
        }
        /// <summary>
        /// Pads the same way as the overload above, and startIndex is passed on to the Ref31
        /// constructor.
        /// </summary>
        public void SetRef31(int index, double[] ref31, int startIndex)
        {
            for (int i = m_ref31s.Count; i <= index; i++)
                AddEmptyRef31();
            if (index >= 0 && index < m_ref31s.Count) m_ref31s[index] = new Ref31(ref31, startIndex);
        }

        // -------------------------------------------------------------
        // use this to find the next empty patch
        public int NextEmptyPatch(int fromIndex)
        {
            int ret = -1;
            for( int i=fromIndex; i<m_ref31s.Count; i++ )
            {
                if( isEmptyPatch(i) ) 
                {
                    return i;
                }
            }
            return ret;
        }
        // CAREFUL: THIS IS THE LENGTH OF THE ARRAY. SOME PATCHES MIGHT BE MISSING (EMPTY)
        // CALL isEmptyPatch to check for this.
        // or use NonEmptyPatchCount
        public int PatchCount 
        {
            get { return m_ref31s.Count; }
        }
        /// <summary>
        /// Walks all patches on each read, so the cost grows with PatchCount.
        /// </summary>
        public int NonEmptyPatchCount
        {
            get { 
                int count = 0;
                for(int i=0; i<m_ref31s.Count; i++)
                {
                    if(!isEmptyPatch(i)) count++;
                }
                return count;
            }
        }
        // ------------------------------------------------------------
        // private impl
        private void init()
        {
            m_ref31s = new ArrayList();
            m_defectData = new DefectData();
            m_inkRegistrationData = new InkRegistrationData();
            m_visualScore = "";
            m_colorDriveXmlStatus = new ColorDriveXmlStatus();
            m_dateTicks = System.DateTime.Now.Ticks;
            UserName = string.Empty;
            RollNumber = 0;
            RollDescription = string.Empty;
            RollDistance_mm = -1;
            ColorDriveData = string.Empty;
            MediaSynx = string.Empty;
            AniloxValues = new object[0];
        }

        /// <summary>
        /// For example, with 3 patches this is 7 + 4 × Ref31.NumProperties.
        /// </summary>
        public int NumProperties { get { return 7 + Ref31.NumProperties + PatchCount * Ref31.NumProperties; } }

        public InkRegistrationData InkRegistrationData { get { return m_inkRegistrationData; } set { m_inkRegistrationData = value; } }

        public DefectData DefectData { get { return m_defectData; } set { m_defectData = value; } }

        public ColorDriveXmlStatus ColorDriveXmlStatus { get { return m_colorDriveXmlStatus; } set { m_colorDriveXmlStatus = value; } }

        public string VisualScore { get { return m_visualScore; } set { m_visualScore = value; } }

        public int Position { get { return m_position; } set { m_position = value; } }

        public int ID { get { return m_id; } set { m_id = value; } }

        public string Panel { get { return m_panel; } set { m_panel = value; } }

        public string Comment { get { return m_comment; } set { m_comment = value; } }

        public String SubmitDate { get { return m_submitDate; } set { m_submitDate = value; } }

        /// <summary>
        /// A patch counts as empty when its bin at index 7 holds EMPTY_VAL. Only that bin is
        /// checked, so a reading counts as measured as soon as that bin is not -1.0. Indexes
        /// outside the list also count as empty.
        /// </summary>
        public bool isEmptyPatch( int patchIndex )
        {
            if (patchIndex < 0 || patchIndex >= m_ref31s.Count) return true;
            Ref31 ref31 = (Ref31)m_ref31s[patchIndex];
            return ref31.Values[7] == EMPTY_VAL; 
        }
        

        /// <summary>
        /// True only when a paper reading exists, there are at least numPatches patches, and none
        /// of them is empty, including any beyond numPatches. For example, numPatches 4 with 5
        /// patches whose fifth is a placeholder gives false.
        /// </summary>
        public bool IsComplete( int numPatches )
        {
            if (PaperRef == null) return false;
            if (PatchCount < numPatches) return false;
            for (int i = 0; i < PatchCount; i++)
            {
                if (isEmptyPatch(i)) return false;
            }
            return true;
        }

        /// <summary>
        /// Auto-property that defaults to false, so a scan counts as production until it is marked
        /// make-ready. The copy constructor does not carry it over.
        /// </summary>
        public bool IsMakeReady { get; set; }

        public bool IsProduction 
        {
            get 
            {
                return !IsMakeReady;
            }
        }
    }
}
