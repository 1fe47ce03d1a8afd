using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using Zalterix.ColorLibrary;
using Zalterix.ZalterixDevices;
using Zalterix.Object;
using PelvaNix;
using ColorLibrary = Zalterix.ZalterixDevices.ColorLibrary;

namespace SelmeRia
{
	/// <summary>
	/// CIE CxF3 (Color Exchange File) 
	/// This is a very primitive implementation, purpose built 
	/// just for the sake of importing and exporting color library files and other 
	/// color objects. Basic read and write capabilities are implemented, however 
	/// only colorimetric reflectance type measurements are recognized (not sensory, or densitometric values).
	/// </summary>
	/// 
	public class CXF3File
	{
		public string Prefix { get; set; }

		public const int UNLIMITED = -1;  // FOr specifying the maximum number to read in.  

		private XmlDocument doc; 


		// Status Values
		public const Byte  StandardStatus = 0;
		/// <summary>
		/// These values are compared against SDMeasurement.Status on export to pick the ObjectType.
		/// </summary>
		public const Byte  TrialStatus = 241;
		public const Byte  SubstrateStatus = 242;

		private const string NameSpaceURI = "http://colorexchangeformat.com/CxF3-core";

		public const string MEASTYPE_SPECTRUM = "Spectrum_Reflectance";
		public const string MEASTYPE_COLORIMETRIC = "Colorimetric_Reflectance";

		class ColorSpec
		{
			public string id;
			public IlluminantType illum;   // illuminant/observer
			public ObserverType obs;
			public FilterType filter;
			public double wl_start;  // starting wavelength for remission values
			public double wl_incr;    // wavelenghth increment for remissions
			public string deviceIlluminations;  // For higher rigor, leave in string format rather than parsing out the individual string attributes
			public bool validForImport;
			public string measurementType; 

			public ColorSpec()
			{
				illum = IlluminantType.D50;
				obs = ObserverType.CIE_1931;
				filter = FilterType.STATUS_T_FILTER;
				wl_start = 400;
				wl_incr = 10;
				deviceIlluminations = "M0_Incandescent";
				validForImport = true;
				measurementType = CXF3File.MEASTYPE_SPECTRUM;
			}

			public string DeviceFilter
			{
				get
				 {
					 // The M3 condition writes Filter_None and is told apart from M0 only by
					 // DevicePolarization. The import side uses the same pairing.
					 switch(deviceIlluminations)
					 {
						 case "M0_Incandescent":
							 return "Filter_None";
						 case "M1_Daylight":
							 return "Filter_UVD65";
						 case "M2_UVExcluded":
							 return "Filter_UVExcluded";
						 case "M3_Polarized":
							 return "Filter_None";
						 default:
							 return "Filter_None";
					 }
				}
			}

			public string DevicePolarization
			{
				get
				{
					if(deviceIlluminations == "M3_Polarized")
						return "true";
					else
						return "false";
				}
			}
		}

		ArrayList m_colorSpecList;   

		
		private ColorLibraryCollection m_colorLibraryCollection;
		public ColorLibraryCollection ColorLibraries

        {
            get { return m_colorLibraryCollection; }
			internal set { m_colorLibraryCollection = value; }
        }

		/// <summary>
		/// This is stamped on an imported measurement whose spec names no known device illumination,
		/// and on PantoneLive imports. It stays at its default, M0_Incandescent,
		/// unless RetrieveColorLibraries sets it first.
		/// </summary>
		MeasurementConditionType selectedMeasurementCondition;  // For mapping the Colors to the corresponding Illuminations (if the file only has one illumination per object).
	
		string m_pathName = "";
		public string PathName
		{
			get { return m_pathName; }
		}

		int m_maxColors = UNLIMITED;

		ColorObject[] m_pantonePalette;
	    public ColorObject[] PantonePalette { get { return m_pantonePalette; } }

		private string[] m_filteredObjectTypes;  //only values that belong to this array will be added to the output collection

		/// <summary>
		/// Utility method to find the CxF3 name space URI declared on the document element.
		/// Returns the empty string if none is found. 
		/// </summary>
		/// <param name="doc">The XML document to search</param>
		/// <returns>The name space URI</returns>
		public static string XMLFindNameSpaceURI(XmlDocument doc)
		{
			string nameSpaceURI = "";

			XmlNode docElement = doc.DocumentElement;

			for(int i=0; i < docElement.Attributes.Count; i++)
			{
				// The match needs an "xmlns:prefix" declaration. A plain default xmlns has no
				// "xmlns" prefix, so it is not found here.
				if(docElement.Attributes[i].Prefix == "xmlns" && docElement.Attributes[i].Value.ToUpper().Contains("CXF3"))
				{
					nameSpaceURI = docElement.Attributes[i].Value;
					break;
				}
			}

			return nameSpaceURI;
		}

		/// <summary>
		/// Utility method to search an XmlDocument node for an attribute based on its 
		/// Local Name. Returns the empty string if not found. 
		/// </summary>
		/// <param name="node">The XML node to search</param>
		/// <param name="localName">the local name of the attribute</param>
		/// <returns>Value of the attribute</returns>
		public static string XMLFindAttributeValueByLocalName(XmlNode node, string localName)
		{
			for(int i=0; i<node.Attributes.Count; i++)
			{
				if(node.Attributes[i].LocalName == localName)
				{
					return node.Attributes[i].Value;
				}
			}

			// If we didn't find any attribute with this local name then return the empty sting.
			// This meant that there was no Name defined for the object.
			return "";
		}



		/// <summary>
		/// Searches children of the input XML doc for a child node based on its 
		/// local name. 
		/// </summary>
		/// <param name="node">XmlNode to search</param>
		/// <param name="localName">Local name of the node being searched for</param>
		/// <returns>May be null if node is not found.</returns>
		private static XmlNode XMLFindChildNodeByLocalName(XmlNode node, string localName )
		{
			for(int i=0; i<node.ChildNodes.Count; i++)
			{
				if (node.ChildNodes[i].LocalName == localName)
					return node.ChildNodes[i];
			}
			return null;
		}

		/// <summary>
		/// Determines whether the input file is a CxF3 format file
		/// by inspecting the attribute describing the file name space URI.
		/// The URI will be contained in all CxF3 files. 
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		public static bool IsCxF3Format(string filePath)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(filePath);

			XmlNode docElement = doc.DocumentElement;

			// Does this file contain a NameSpaceURI that includes the .... Scheme
			for(int i=0; i<docElement.Attributes.Count; i++)
			{
				// Any attribute value containing CXF3, in any case, counts, and not only namespace
				// declarations. Load throws on malformed XML.
				if( docElement.Attributes[i].Value.ToUpper().Contains("CXF3"))
					return true;
			}

			return false;
		}


		private CXF3File()
		{
			init();
			clear();
		}

		private CXF3File init()
		{
			m_colorSpecList = new ArrayList();
			m_colorLibraryCollection = new ColorLibraryCollection();
			m_pantonePalette = new ColorObject [0];

			return this;
		}

		private void clear()
		{
			m_colorLibraryCollection.Clear();
			m_colorSpecList.Clear();
			m_pantonePalette = null;
		}

		public CXF3File (ColorObject std, bool pantoneLive = false,
			IlluminantType illum = IlluminantType.Unknown, ObserverType obs = ObserverType.Unknown, 
			MeasurementConditionType measCond = MeasurementConditionType.M0)
		{
			init();
			//Create a color library as a holding collection for measurements
			ColorLibrary cl = new ColorLibrary("ChromaQA Sample");

			// Add master measurement -- should always have illuminant/observer conditions and remission data
			SDMeasurement meas = null;
			// The master measurement keeps its own conditions. Each drawdown copies the master's
			// illuminant, observer, filter and condition, so setColorSpecList groups them under
			// one spec.
			meas = std.ToMeasurement(pantoneLive, illum, obs, measCond);
			cl.Measurements.Add(meas);

			// Add drawdowns -- only remissions needed, copy data exactly from master measurement
			foreach(ColorDrawDown dd in std.DrawDownValues)
			{
				SDMeasurement dd_spec = PelvaNix.ColorLib.NewSDMeasurement();
				// A failure while copying the filter is ignored, and the drawdown keeps its
				// default filter.
				try
				{
					dd_spec.Filter = meas.Filter;
				}
				catch (Exception)
				{}
				dd_spec.Illuminant = meas.Illuminant;
				dd_spec.Observer = meas.Observer;
				dd_spec.Polfilter = meas.Polfilter;
				dd_spec.MeasurementCondition = meas.MeasurementCondition;
				dd_spec.Name = dd.Name;
				dd_spec.Info = System.Text.Encoding.UTF8.GetBytes(dd.Name);
				// The drawdown values are paired with the fixed 31-point wavelength table, so
				// Ref31 is expected to hold 31 values.
				dd_spec.RemissionValue = Zalterix.Object.ColorLib.CreateRemission31(dd.Ref31.Values, PelvaNix.ColorLib.Ref31WaveLengths);
				dd_spec.DeltaEFormula = dd.DeltaEFormula;
				// Drawdowns are written out as Trial objects through createObjectXMLNode.
				dd_spec.Status = TrialStatus;
				cl.Measurements.Add(dd_spec);
			}
			this.m_colorLibraryCollection = new ColorLibraryCollection();
			this.m_colorLibraryCollection.Add(cl);
		}

		public CXF3File (ColorLibraryCollection clc) 
		{
			init();
			m_colorLibraryCollection = clc;
		}

		public CXF3File (MainColor[] colors)
		{
			init();
			ColorLibrary cl = new ColorLibrary("ChromaQA Standards");

			if (cl.Measurements == null)
				cl.Measurements = new MeasurementCollection();
			cl.Measurements.Clear();
			for(int i=0; i<colors.Length; i++)
			{
				cl.Measurements.Add(colors[i].ToMeasurement());
			}

			// Add the measurement collection to the Color Library Collection
			this.m_colorLibraryCollection = new ColorLibraryCollection();
			this.m_colorLibraryCollection.Add(cl);
		}

		public CXF3File(string xml, string pantonePaletteId, string pantoneColorId = null, ColorBook drawDowns = null)
		{
			init();

			doc = new XmlDocument();
			try
			{
				doc.LoadXml(xml);
				// Any failure in parsing or walking the palette yields an empty array, never null,
				// and doc stays set.
				this.m_pantonePalette = pantoneLiveColorObjectsArray(pantonePaletteId, pantoneColorId, drawDowns);
			}
			catch (Exception)
			{
				this.m_pantonePalette = new ColorObject[0];
			}
		}

		private ColorLibrary colorLibraryFromObjectCollection(XmlNode objCollection, bool pantoneLive = false)
		{
			ColorLibrary cl = new ColorLibrary();
			cl.Name = CXF3File.XMLFindAttributeValueByLocalName(objCollection, "Name");

			for(int i=0; i < objCollection.ChildNodes.Count; i++)
			{
				// The limit counts child nodes of any kind, including whitespace or non-Object
				// nodes. It is not a count of imported colours.
				if(m_maxColors != UNLIMITED && i >= m_maxColors)
					break;

				XmlNode colorObjNode = objCollection.ChildNodes[i];
				if(colorObjNode.LocalName.Equals("Object"))
				{
					string objectType = CXF3File.XMLFindAttributeValueByLocalName(colorObjNode, "ObjectType");
					// Tint objects are skipped only in pantoneLive mode.
					if(pantoneLive && objectType.Trim() == "Tint")
						continue;

					// only add the object types that pass the filter (if any)
					if(m_filteredObjectTypes != null && Array.IndexOf(m_filteredObjectTypes, objectType) == -1)
						continue;

					SDMeasurement meas = measurementFromObject(colorObjNode);
					if(meas != null)
						cl.Measurements.Add(meas);
				}
			}
			return cl;
		}

		public bool LoadXmlString(string name, string xml, bool pantoneLive = false)
		{
			doc = new XmlDocument();
			try
			{
				doc.LoadXml(xml);
			}
			catch (Exception)
			{
				return false;
			}
			if(!LoadXmlDoc(pantoneLive))
				return false;
		   
			m_pathName = name;
			return true;
		}

		public bool LoadXmlDoc(bool pantoneLive = false)
		{
			// Now go through the Xml document to create a measurement collection / color library
			XmlNode docElement = doc.DocumentElement;
			// Find the resources element
			XmlNode resources = CXF3File.XMLFindChildNodeByLocalName(docElement, "Resources");
			if( resources != null )
			{
				List<XmlNode> colorSpecs = new List<XmlNode>();
				XmlNode tempNode;
				for(int i=0; i<resources.ChildNodes.Count; i++)
				{
					tempNode = resources.ChildNodes[i];
					if(tempNode.LocalName.Equals("ColorSpecificationCollection"))
					{
						XmlNode specCollection = tempNode;
						colorSpecs.Add(specCollection);
					}
				}
				// This is never null. When no ColorSpecificationCollection exists the spec list
				// becomes empty, and every colour value then fails the import check.
				if (colorSpecs != null)
					m_colorSpecList = this.createColorSpecList(colorSpecs.ToArray());

				// find the options collection element
				XmlNode objCollection = CXF3File.XMLFindChildNodeByLocalName(resources, "ObjectCollection");
				if(objCollection != null)
				{
					ColorLibrary cl = colorLibraryFromObjectCollection(objCollection, pantoneLive);
					// The first ObjectCollection under Resources is the only one read. Each
					// successful call appends another library to the collection.
					this.m_colorLibraryCollection.Add(cl);
					return true;
				}
			}
			return false;
		}

		public int retrieveColorSpecifications()
		{
			int specCount = 0;
			// Now go through the Xml document to create a measurement collection / color library
			XmlNode docElement = doc.DocumentElement;
			// Find the resources element
			XmlNode resources = CXF3File.XMLFindChildNodeByLocalName(docElement, "Resources");
			if( resources != null )
			{
				List<XmlNode> colorSpecs = new List<XmlNode>();
				XmlNode tempNode;
				for(int i=0; i<resources.ChildNodes.Count; i++)
				{
					tempNode = resources.ChildNodes[i];
					if(tempNode.LocalName.Equals("ColorSpecificationCollection"))
					{
						XmlNode specCollection = tempNode;
						colorSpecs.Add(specCollection);
					}
				}
				if (colorSpecs != null)
					m_colorSpecList = this.createColorSpecList(colorSpecs.ToArray());

				specCount = m_colorSpecList.Count;
			}

			return specCount;
		}

		public bool RetrieveColorLibraries(string deviceIllumination)
		{           
			// An unrecognised string leaves selectedMeasurementCondition unchanged. Every spec
			// still gets marked invalid, because none matches the input.
			if(deviceIllumination.Equals("M0_Incandescent"))
				selectedMeasurementCondition = MeasurementConditionType.M0;
			else if (deviceIllumination.Equals("M1_Daylight"))
				selectedMeasurementCondition = MeasurementConditionType.M1;
			else if(deviceIllumination.Equals("M2_UVExcluded"))
				selectedMeasurementCondition = MeasurementConditionType.M2;
			else if(deviceIllumination.Equals("M3_Polarized"))
				selectedMeasurementCondition = MeasurementConditionType.M3;

			for(int i=0; i<m_colorSpecList.Count; i++)
			{
				ColorSpec spec = (ColorSpec)m_colorSpecList[i];
				// Marking is one-way, since nothing here sets validForImport back to true. Calling
				// again with a different illumination narrows further instead of replacing the
				// selection.
				if(spec != null && !spec.deviceIlluminations.Equals(deviceIllumination)) // If the Device Illumination setting of this ColorSpec does not match the input illumination, we will NOT need to import 
				{
					spec.validForImport = false;
				}
			}

			// Now go through the Xml document to create a measurement collection / color library
			XmlNode docElement = doc.DocumentElement;
			// Find the resources element
			XmlNode resources = CXF3File.XMLFindChildNodeByLocalName(docElement, "Resources");
			if( resources != null )
			{

				// find the options collection element
				XmlNode objCollection = CXF3File.XMLFindChildNodeByLocalName(resources, "ObjectCollection");
				if(objCollection != null)
				{
					// pantoneLive is not passed here, so Tint objects are not skipped on this
					// path.
					ColorLibrary cl = colorLibraryFromObjectCollection(objCollection);
					this.m_colorLibraryCollection.Add(cl);
					return true;
				}
			}
			return false;
		}

		public List<string> retrieveListDeviceIlluminations()
		{
			List<string> deviceIllumList = new List<string>();

			for(int i =0; i<m_colorSpecList.Count; i++)
			{
				if(m_colorSpecList[i] != null)
				{
					ColorSpec spec = (ColorSpec)m_colorSpecList[i];
					if(!deviceIllumList.Contains(spec.deviceIlluminations))
					{
						deviceIllumList.Add(spec.deviceIlluminations);
					}
				}
			}
			return deviceIllumList;
		}

		private Zalterix.Object.ColorObject[] pantoneLiveColorObjectsArray(string paletteID, string colorID, Zalterix.Object.ColorBook drawDowns)
		{
			 // Now go through the Xml document to create a measurement collection / color library
			XmlNode docElement = doc.DocumentElement;

			// Find the resources element
			XmlNode resources = CXF3File.XMLFindChildNodeByLocalName(docElement, "Resources");

			// This uses only the first ColorSpecificationCollection, whereas LoadXmlDoc merges all
			// of them. It throws if Resources or the collection is missing, and the constructor
			// catches that.
			XmlNode specCollection = XMLFindChildNodeByLocalName(resources, "ColorSpecificationCollection");
			m_colorSpecList = createColorSpecList(specCollection);

			if( resources != null )
			{
				// find the options collection element
				XmlNode objCollection = CXF3File.XMLFindChildNodeByLocalName(resources, "ObjectCollection");
				if(objCollection != null)
				{
					ColorObject[] co = pantoneLiveColorObjectsFromObjectCollection(objCollection, paletteID, colorID, drawDowns);
					if (co != null)
						return co;
				}
			}
			return null;
		}


		public ColorObject[] pantoneLiveColorObjectShellsArray()
		{
			// Now go through the Xml document to create a measurement collection / color library
			XmlNode docElement = doc.DocumentElement;

			// Find the resources element
			XmlNode resources = CXF3File.XMLFindChildNodeByLocalName(docElement, "Resources");

			if( resources != null )
			{
				// find the options collection element
				XmlNode objCollection = CXF3File.XMLFindChildNodeByLocalName(resources, "ObjectCollection");
				if (objCollection != null)
				{
					ColorObject[] co = colorObjectShellsFromObjectCollection(objCollection);
					if (co != null)
						return co;
				}
			}
			return null;
		}

		public ColorObject GetPantoneLiveColorObjectForJob(ColorObject[] colorsAvailable, string colorID)
		{
			foreach(ColorObject co in colorsAvailable)
			{
				if (co.PantoneColorID == colorID)
					return co;
			}

			return null;
		}

		private ColorObject[] pantoneLiveColorObjectsFromObjectCollection(XmlNode objCollection, string paletteID, string colorID, Zalterix.Object.ColorBook drawDowns)
		{
			// Draw-downs are copied from the first book colour whose PantoneColorID equals this
			// object's GUID.
			bool importDrawDowns = (drawDowns != null ? true : false);
			List<ColorObject> colorObjectList = new List<ColorObject>();
			bool limitToJobs = !string.IsNullOrEmpty(colorID);

			for(int i=0; i < objCollection.ChildNodes.Count; i++)
			{
				XmlNode colorObjNode = objCollection.ChildNodes[i];
				if(colorObjNode.LocalName.Equals("Object"))
				{
					string colorObjID = CXF3File.XMLFindAttributeValueByLocalName(colorObjNode, "GUID");
					if(limitToJobs && colorObjID != colorID)
						continue;
					ColorObject co = new ColorObject();
					co.Name = CXF3File.XMLFindAttributeValueByLocalName(colorObjNode,"Name");
					string objectType = CXF3File.XMLFindAttributeValueByLocalName(colorObjNode,"ObjectType");
					if(objectType.Trim() == "Tint")
						continue;
					co.PantonePaletteID = paletteID;
					co.PantoneColorID = colorObjID;

					// process and load draw-downs
					if(importDrawDowns)
					{
						for (int j=0; j<drawDowns.ColorCount; j++)
						{
							if (drawDowns.Colors[j].PantoneColorID == co.PantoneColorID )
							{
								co.DrawDownValues = drawDowns.Colors[j].DrawDownValues;
								break;  // we found our colorDrawDown, no need to continue
							}
						}
					}

					// Only "Standard" sets the type and "Substrate" skips the object. Any other
					// type keeps the ColorObject default.
					if(CXF3File.XMLFindAttributeValueByLocalName(colorObjNode,"ObjectType").Trim() == "Standard")
						co.ObjectType = ColorObjectType.Standard;
					else if (CXF3File.XMLFindAttributeValueByLocalName(colorObjNode,"ObjectType").Trim() == "Substrate")
						continue;

					XmlNode colorValues = CXF3File.XMLFindChildNodeByLocalName(colorObjNode, "ColorValues");

					// for now assume that there is only one illuminant type and observer pair per object
					// (although there are legitimately other cases)
					IlluminantType illum;
					ObserverType obs;
					MeasurementConditionType mc;
					illumObsMeasCondFromObject(colorObjNode, out illum, out obs, out mc);

					double[] remission;
					// Constructor for efficient storage of the remission values.
					ReflectanceSpectrum rs;
					// Handle these string to double conversions by inspecting the conversion outputs 'manually'
					double tempDouble;


					ColorSpecification colorSpec = new ColorSpecification();
					colorSpec.IlluminantType = illum;
					colorSpec.ObserverType = obs;
					colorSpec.MeasurementConditionType = mc;

					List<ColorValue> colorValueList = new List<ColorValue>();  //will occupy ColorSpecification.ColorValues after it is populated

					// the 'ReflectanceSpectrum' node should contain a text string
					// of the reflectance spectrum
					string[] rsStr = CXF3File.XMLFindChildNodeByLocalName(colorValues, "ReflectanceSpectrum").InnerText.Split(new char[]{' ', '\n', '\r', '\t'}, StringSplitOptions.RemoveEmptyEntries);

					// At least 33 tokens is read as a spectrum that carries leading entries
					// before the 31 values. Tokens 2 through 32 are taken, so a 36-token list
					// keeps indices 2..32 and drops the rest. Shorter lists are kept whole at
					// their own length.
					if(rsStr.Length >= 2+31)  // avoid wavelengths (starting at 300nm)
					{
						remission = new double[31];
						for(int j=2; j<2+31; j++) //start at 2 to bypass wavelengths
						{
							// An unparsable token leaves tempDouble at 0, so a bad entry becomes a
							// zero remission rather than an error.
							Double.TryParse(rsStr[j], NumberStyles.Any, CultureInfo.InvariantCulture, out tempDouble);
							remission[j-2] = tempDouble;
						}
					}
					else
					{
						remission = new double[rsStr.Length];
						for(int j=0; j<rsStr.Length; j++)
						{
							Double.TryParse(rsStr[j], NumberStyles.Any, CultureInfo.InvariantCulture, out tempDouble);
							remission[j] = tempDouble;
						}
					}

					rs = new ReflectanceSpectrum(remission);
					// Construct the ColorValue, passing in the ColorSpecification and ReflectanceSpectrum
					// objects to build the ColorValue object.
					colorValueList.Add(new ColorValue(colorSpec, rs));
	
					// find the sRGB if present
					XmlNode colorSRGB = CXF3File.XMLFindChildNodeByLocalName(colorValues, "ColorSRGB");
					if( colorSRGB != null)
					{
						// Now find the sRGB values
						XmlNode xrgb = CXF3File.XMLFindChildNodeByLocalName(colorSRGB, "R");
						XmlNode xgrn = CXF3File.XMLFindChildNodeByLocalName(colorSRGB, "G");
						XmlNode xblu = CXF3File.XMLFindChildNodeByLocalName(colorSRGB, "B");

						if( xrgb != null && xgrn != null && xblu != null)
						{
							int r, g, b;
							Int32.TryParse(xrgb.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture, out r);
							Int32.TryParse(xgrn.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture, out g);
							Int32.TryParse(xblu.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture, out b);
							co.RGB = new RGB(r,g,b);
						}
					}

					// Convert the List<ColorValue> to an Array
					ColorValue[] cvArray = new ColorValue[colorValueList.Count];

					for(int j=0; j < colorValueList.Count; j++)
					{
						cvArray[j] = colorValueList[j];
					}

					co.ColorValues = cvArray;
					colorObjectList.Add(co);
					// When a colour ID is given, the first matching non-Tint object ends the scan,
					// so at most one object is returned.
					if (limitToJobs)
						break;
				}
			}

			return colorObjectList.ToArray();
		}
		private ColorObject[] colorObjectShellsFromObjectCollection(XmlNode objCollection) 
		{
			List<ColorObject> co = new List<ColorObject>();
			for(int i=0; i < objCollection.ChildNodes.Count; i++)
			{
				XmlNode colorObjNode = objCollection.ChildNodes[i];
				if(colorObjNode.LocalName.Equals("Object"))
				{
					ColorObject colorObj = new ColorObject();
					colorObj.Name = CXF3File.XMLFindAttributeValueByLocalName(colorObjNode,"Name");
					// Shells store the object GUID in PantonePaletteID, not PantoneColorID.
					colorObj.PantonePaletteID = XMLFindAttributeValueByLocalName(colorObjNode,"GUID");
					co.Add(colorObj);
				}
			}
			return co.ToArray();
		}

		/// <summary>
		/// Reads the color specifications and creates an array list of the parameters. 
		/// </summary>
		/// <param name="cspecCollection"></param>
		/// <returns></returns>
		private ArrayList createColorSpecList(XmlNode cspecCollection)
		{
			ArrayList clist = new ArrayList();

			for(int i=0; i < cspecCollection.ChildNodes.Count; i++)
			{
				XmlNode cspecNode = cspecCollection.ChildNodes[i];
				if(cspecNode.LocalName == "ColorSpecification")
				{
					ColorSpec cspec = new ColorSpec();

					// id string
					cspec.id = CXF3File.XMLFindAttributeValueByLocalName(cspecNode,"Id");

					// defaults in case not found.
					cspec.illum = IlluminantType.D50;
					cspec.obs = ObserverType.CIE_1931;
					cspec.filter = FilterType.NONE_FILTER;
					cspec.wl_start = 400;
					cspec.wl_incr = 10;
					cspec.deviceIlluminations = "M0_Incandescent";

					// tristimulus spec node:
					XmlNode tstimSpecNode = XMLFindChildNodeByLocalName(cspecNode, "TristimulusSpec");
					if(tstimSpecNode != null)
					{
						// illumimant type node
						XmlNode illumTypeNode = XMLFindChildNodeByLocalName(tstimSpecNode,"Illuminant");
						if(illumTypeNode != null)
						{
							cspec.illum = illuminantTypeFromXmlValue(illumTypeNode.InnerText);
						}

                        // observer type
                        XmlNode observerTypeNode = XMLFindChildNodeByLocalName(tstimSpecNode, "Observer");
                        if (observerTypeNode != null) {

                            cspec.obs = observerTypeFromXmlValue(observerTypeNode.InnerText);
						}
					}


					// parse MeasurementSpec node
					XmlNode measurementSpecNode = CXF3File.XMLFindChildNodeByLocalName(cspecNode, "MeasurementSpec");
					if(measurementSpecNode != null)
					{
						// Measurement Type
						XmlNode measurementTypeNode = CXF3File.XMLFindChildNodeByLocalName(measurementSpecNode,"MeasurementType");
						if(measurementTypeNode != null)
						{
							cspec.measurementType = measurementTypeNode.InnerText;
						}

						// wavelength range node:
						XmlNode wlrNode = CXF3File.XMLFindChildNodeByLocalName(measurementSpecNode, "WavelengthRange");
						if(wlrNode != null)
						{

							double tempVal = 0;
							// starting wl
	
							if(double.TryParse(CXF3File.XMLFindAttributeValueByLocalName(wlrNode,"StartWL"), 
								NumberStyles.Any, CultureInfo.InvariantCulture, out tempVal))
							{
								cspec.wl_start = tempVal;
							}
							// wl increment
							if(double.TryParse(CXF3File.XMLFindAttributeValueByLocalName(wlrNode,"Increment"), 
								NumberStyles.Any, CultureInfo.InvariantCulture, out tempVal))
							{
								cspec.wl_incr = tempVal;
							}
						}
						// Device node
						XmlNode deviceNode = CXF3File.XMLFindChildNodeByLocalName(measurementSpecNode,"Device");
						cspec.deviceIlluminations = parseDeviceIlluminationsFromXmlNode(deviceNode, cspec.id);
					}


					// add to list
					clist.Add(cspec);
				}
			}
			return clist;
		}
		private ArrayList createColorSpecList(XmlNode[] cspecCollection)
		{
			ArrayList clist = new ArrayList();
			foreach(XmlNode csc in cspecCollection)
			{
				for(int i=0; i < csc.ChildNodes.Count; i++)
				{
					XmlNode cspecNode = csc.ChildNodes[i];
					if(cspecNode.LocalName == "ColorSpecification")
					{
						ColorSpec cspec = new ColorSpec();

						// id string
						cspec.id = CXF3File.XMLFindAttributeValueByLocalName(cspecNode,"Id");

						// defaults in case not found.
						cspec.illum = IlluminantType.D50;
						cspec.obs = ObserverType.CIE_1931;
						cspec.filter = FilterType.NONE_FILTER;
						cspec.wl_start = 400;
						cspec.wl_incr = 10;
						cspec.deviceIlluminations = "M0_Incandescent";

						// tristimulus spec node:
						XmlNode tstimSpecNode = XMLFindChildNodeByLocalName(cspecNode, "TristimulusSpec");
						if(tstimSpecNode != null)
						{
							// illumimant type node
							XmlNode illumTypeNode = XMLFindChildNodeByLocalName(tstimSpecNode,"Illuminant");
							if(illumTypeNode != null)
							{
								cspec.illum = CXF3File.illuminantTypeFromXmlValue(illumTypeNode.InnerText);
							}

                            // observer type
                            XmlNode observerTypeNode = XMLFindChildNodeByLocalName(tstimSpecNode, "Observer");
                            if (observerTypeNode != null) {

                                cspec.obs = CXF3File.observerTypeFromXmlValue(observerTypeNode.InnerText);
							}
						}


						// parse MeasurementSpec node
						XmlNode measurementSpecNode = CXF3File.XMLFindChildNodeByLocalName(cspecNode, "MeasurementSpec");
						if(measurementSpecNode != null)
						{
							// Measurement Type
							XmlNode measurementTypeNode = CXF3File.XMLFindChildNodeByLocalName(measurementSpecNode, "MeasurementType");
							if (measurementTypeNode != null)
							{
								cspec.measurementType = measurementTypeNode.InnerText;
							}

							// wavelength range node:
							XmlNode wlrNode = CXF3File.XMLFindChildNodeByLocalName(measurementSpecNode, "WavelengthRange");
							if(wlrNode != null)
							{

								double tempVal = 0;
								// starting wl
	
								if(double.TryParse(CXF3File.XMLFindAttributeValueByLocalName(wlrNode,"StartWL"), 
									NumberStyles.Any, CultureInfo.InvariantCulture, out tempVal))
								{
									cspec.wl_start = tempVal;
								}
								// wl increment
								if(double.TryParse(CXF3File.XMLFindAttributeValueByLocalName(wlrNode,"Increment"), 
									NumberStyles.Any, CultureInfo.InvariantCulture, out tempVal))
								{
									cspec.wl_incr = tempVal; 
								}
							}
							// Device node
							XmlNode deviceNode = CXF3File.XMLFindChildNodeByLocalName(measurementSpecNode, "Device");
							cspec.deviceIlluminations = parseDeviceIlluminationsFromXmlNode(deviceNode, cspec.id);
						}

						// add to list
						clist.Add(cspec);
					}
				}
			}
			return clist;
		}
		private string parseDeviceIlluminationsFromXmlNode(XmlNode deviceNode, string specID)
		{
			// DeviceIllumination text wins. Otherwise Filter and Polarization must both be present
			// to map to an M condition. An unknown filter value leaves the result empty but still
			// counts as specified.
			bool specified = false;
			string deviceIllum = "";
			
			XmlNode xmlDeviceIlluminationNode;
			if(deviceNode != null)
			{
				xmlDeviceIlluminationNode = XMLFindChildNodeByLocalName(deviceNode, "DeviceIllumination");
				if (xmlDeviceIlluminationNode != null){
					deviceIllum = xmlDeviceIlluminationNode.InnerText;
					specified = true;
				}
				else
				{
					XmlNode devFilterNode = XMLFindChildNodeByLocalName(deviceNode, "DeviceFilter");
					XmlNode devPolNode = XMLFindChildNodeByLocalName(deviceNode, "DevicePolarization");
					if(devFilterNode!= null && devPolNode != null)
					{
						if(devFilterNode.InnerText.ToUpper() == "FILTER_NONE")
						{
							if(devPolNode.InnerText.ToUpper() == "TRUE")
								deviceIllum = "M3_Polarized";
							else
								deviceIllum = "M0_Incandescent";
						}
						else if (devFilterNode.InnerText.ToUpper() == "FILTER_UVD65")
						{
							deviceIllum = "M1_Daylight";
						}
						else if (devFilterNode.InnerText.ToUpper() == "FILTER_UVEXCLUDED")
						{
							deviceIllum = "M2_UVExcluded";
						}
						specified = true;
					}
				}
			}
			// Fallback used if inconsistent CXF3 structure
			if (!specified)
			{
				if (specID.Contains("M0"))
					deviceIllum = "M0_Incandescent";
				else if (specID.Contains("M1"))
					deviceIllum = "M1_Daylight";
				else if (specID.Contains("M2"))
					deviceIllum = "M2_UVExcluded";
				else if (specID.Contains("M3"))
					deviceIllum = "M3_Polarized";
			}

			return deviceIllum;
		}

		private bool isSpecValidToImport(string specID)
		{
			for(int i=0; i<m_colorSpecList.Count; i++)
			{
				ColorSpec cs = (ColorSpec)m_colorSpecList[i];
				if(cs.id == specID)
					return cs.validForImport;
			}
			return false;
		}
		private SDMeasurement measurementFromObject(XmlNode colorObj)
		{
			bool anyValuesFound = false;
			SDMeasurement cm = PelvaNix.ColorLib.NewDefaultMeasurement;

			string name = CXF3File.XMLFindAttributeValueByLocalName(colorObj, "Name");
			cm.Name = name;
			cm.Info = System.Text.Encoding.UTF8.GetBytes(name);

			// process ColorValues node
			XmlNode colorValues = CXF3File.XMLFindChildNodeByLocalName(colorObj, "ColorValues");

			// Only color values whose color specification is valid for import are used.

			if(colorValues != null)
			{
				// Each child is checked against the spec list. A child whose ColorSpecification id
				// is absent from the list is skipped, because isSpecValidToImport returns false
				// for unknown ids.
				for(int i=0; i<colorValues.ChildNodes.Count; i++)  // one ColorValues node per each color specification
				{
					string cSpec = CXF3File.XMLFindAttributeValueByLocalName(colorValues.ChildNodes[i], "ColorSpecification");
					//first verify that the spec list tells us that we are importing the right thing
					if(isSpecValidToImport(cSpec))
					{
						// A later child of the same kind overwrites the earlier one. Illuminant
						// and observer end up from whichever Reflectance or Lab child came last.
						if(colorValues.ChildNodes[i].LocalName == "ReflectanceSpectrum")
						{
							anyValuesFound = true;
							cm.RemissionValue = remissionFromReflectanceSpectrum(colorValues.ChildNodes[i]);
							cm.Illuminant = illuminantTypeFromColorSpecID(cSpec);
							cm.Observer = observerTypeFromColorSpecID(cSpec);
							cm.MeasurementCondition = measurementConditionFromColorSpecID(cSpec);
						}
						else if (colorValues.ChildNodes[i].LocalName == "ColorCIELab")
						{
							anyValuesFound = true;
							cm.Illuminant = illuminantTypeFromColorSpecID(cSpec);
							cm.Observer = observerTypeFromColorSpecID(cSpec);
							cm.LabValue = labFromColorCIELab(colorValues.ChildNodes[i]);
							cm.MeasurementCondition = measurementConditionFromColorSpecID(cSpec);
						}
						else if (colorValues.ChildNodes[i].LocalName == "ColorDensity")
						{
							anyValuesFound = true;
							cm.CMYKValue = cmykFromColorDensity(colorValues.ChildNodes[i]);
						}
					}  // finish if that verifies this color value conforms to the spec list we are importing
				} // end for
			} // end if(colorValues != null)
			
			// Objects with no importable value are dropped by returning null, and the caller then
			// skips adding them.
			if(!anyValuesFound)
				return null;

			return cm;
		}
		private bool illumObsMeasCondFromObject(XmlNode colorObj, out IlluminantType illum, out ObserverType obs, out MeasurementConditionType mc)
		{
			bool valFound = false;
			illum = IlluminantType.D50;
			obs = ObserverType.CIE_1931;
			mc = MeasurementConditionType.M0;

			XmlNode colorValues = CXF3File.XMLFindChildNodeByLocalName(colorObj, "ColorValues");
			if(colorValues != null)
			{
				for(int i=0; i<colorValues.ChildNodes.Count; i++)
				{
					string cSpec = CXF3File.XMLFindAttributeValueByLocalName(colorValues.ChildNodes[i], "ColorSpecification");
					//first verify that the spec list tells us that we are importing the right thing
					if(isSpecValidToImport(cSpec))
					{
						valFound = true;
						illum = illuminantTypeFromColorSpecID(cSpec);
						obs = observerTypeFromColorSpecID(cSpec);
						mc = selectedMeasurementCondition;
						// Only the first importable colour value decides illuminant, observer and
						// condition for the object. The defaults D50/2°/M0 are used when none
						// qualifies.
						break;  // only consider the first measurement found
					}
				}
			}
			return valFound;
		}

		private Zalterix.ColorLibrary.Remission remissionFromReflectanceSpectrum(XmlNode rsNode)  // Never returns null
		{
			string cspecID = CXF3File.XMLFindAttributeValueByLocalName(rsNode,"ColorSpecification");

			string startwl_str = CXF3File.XMLFindAttributeValueByLocalName(rsNode, "StartWL");
			double wl_start =0;
			if(!string.IsNullOrWhiteSpace(startwl_str))
			{
				// This parses with the current culture, unlike the invariant-culture parses
				// elsewhere. A value such as "400.5" can parse differently on machines with comma
				// decimals.
				double.TryParse(startwl_str, out wl_start);
			}
			// An attribute of 0, an unparsable one or a missing one all fall back to the spec's
			// start wavelength. A real start of 0 therefore cannot be expressed.
			if(wl_start == 0) // No wavelength start was given, check color specification
			{
				wl_start = wavelengthStartFromColorSpecID(cspecID);
			}
			double wl_incr = wavelengthIncrementFromColorSpecID(cspecID);

			char[] separators = new char[]{' ', '\n', '\r', '\t'};
			// Empty tokens between consecutive separators are discarded.
			string[] remap_strs = rsNode.InnerText.Trim().Split(separators, StringSplitOptions.RemoveEmptyEntries);

			double[] remission = new double[remap_strs.Length];
			double[] wls = new double[remap_strs.Length];
			
			for(int i=0; i<remap_strs.Length; i++)
			{
				// Wavelengths are derived from start and step. For example, start 400 and step 10
				// give 400, 410, ..., 700 for 31 values.
				wls[i] = wl_start + i*wl_incr;
				double outVal;
				double.TryParse(remap_strs[i],NumberStyles.Any, CultureInfo.InvariantCulture, out outVal);
				remission[i] = outVal;
			}
			return Zalterix.Object.ColorLib.CreateRemission31(remission, wls);
		}
		private Zalterix.ColorLibrary.IlluminantType illuminantTypeFromColorSpecID(string specID)
		{
			IlluminantType retType = IlluminantType.D50;

			for(int i=0; i<m_colorSpecList.Count; i++)
			{
				ColorSpec cs = (ColorSpec)m_colorSpecList[i];
				if(cs.id == specID)
				{
					retType = cs.illum;
					break;
				}
			}
			return retType;
		}
		private Zalterix.ColorLibrary.ObserverType observerTypeFromColorSpecID(string specID)
		{
			ObserverType retType = ObserverType.CIE_1931;

			for(int i=0; i<m_colorSpecList.Count; i++)
			{
				ColorSpec cs = (ColorSpec)m_colorSpecList[i];
				if(cs.id == specID)
				{
					retType = cs.obs;
					break;
				}
			}
			return retType;
		}
		private Zalterix.ColorLibrary.FilterType filterTypeFromColorSpecID(string specID)
		{
			FilterType retType =  FilterType.STATUS_T_FILTER;

			for(int i=0; i<m_colorSpecList.Count; i++)
			{
				ColorSpec cs = (ColorSpec)m_colorSpecList[i];
				if(cs.id == specID)
				{
					retType = cs.filter;
					break;
				}
			}
			return retType;
		}
		private MeasurementConditionType measurementConditionFromColorSpecID(string specID)
		{
			for(int i=0; i<m_colorSpecList.Count; i++)
			{
				ColorSpec cs = (ColorSpec)m_colorSpecList[i];
				if(cs.id == specID)
				{
					if(cs.deviceIlluminations == "M0_Incandescent")
						return MeasurementConditionType.M0;
					else if(cs.deviceIlluminations == "M1_Daylight")
						return MeasurementConditionType.M1;
					else if(cs.deviceIlluminations == "M2_UVExcluded")
						return MeasurementConditionType.M2;
					else if(cs.deviceIlluminations == "M3_Polarized")
						return MeasurementConditionType.M3;
					break;
				}
			}
			return selectedMeasurementCondition;
		}
		private double wavelengthStartFromColorSpecID(string specID)
		{
			double wl_start = 400;

			for(int i=0; i<m_colorSpecList.Count; i++)
			{
				ColorSpec cs = (ColorSpec)m_colorSpecList[i];
				if(cs.id == specID)
				{
					wl_start = cs.wl_start;
					break;
				}
			}
			return wl_start;
		}
		private double wavelengthIncrementFromColorSpecID(string specID)
		{
			double wl_incr = 10;

			for(int i=0; i<m_colorSpecList.Count; i++)
			{
				ColorSpec cs = (ColorSpec)m_colorSpecList[i];
				if(cs.id == specID)
				{
					wl_incr = cs.wl_incr;
					break;
				}
			}
			return wl_incr;
		}
		private Zalterix.ColorLibrary.CMYK cmykFromColorDensity(XmlNode densNode)
		{
			double tempVal = 0.0;
			string type = "BLACK";
			FilterType ft = FilterType.NONE_FILTER;

			for(int i=0; i<densNode.ChildNodes.Count; i++)
			{
				if(densNode.ChildNodes[i].Name.ToUpper() == "DENSITY")
				{
					// Only the last Density, Filter and Status children count. A single density
					// value is stored in one channel chosen by Filter, and anything other than
					// CYAN, MAGENTA or YELLOW goes to K.
					double.TryParse(densNode.ChildNodes[i].InnerText.Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out tempVal);
				}
				else if(densNode.ChildNodes[i].Name.ToUpper() == "FILTER")
				{
					type = densNode.ChildNodes[i].InnerText.Trim().ToUpper();
				}
				else if(densNode.ChildNodes[i].Name.ToUpper() == "STATUS")
				{
					string temp = densNode.ChildNodes[i].InnerText.Trim();
					if(temp.ToUpper() == "T")
						ft = FilterType.STATUS_T_FILTER;
					else if(temp.ToUpper() == "E")
						ft = FilterType.STATUS_E_FILTER;
					else if(temp.ToUpper() == "I")
						ft = FilterType.STATUS_I_FILTER;
				}
			}

			// Create the CMYK Object
			Zalterix.ColorLibrary.CMYK cmyk = new Zalterix.ColorLibrary.CMYK();
			cmyk.Filter = ft;

			if(type == "CYAN")
				cmyk.C = tempVal;
			else if(type == "MAGENTA")
				cmyk.M = tempVal;
			else if(type == "YELLOW")
				cmyk.Y = tempVal;
			else
				cmyk.K = tempVal;
			
			return cmyk;
		}
		private Zalterix.ColorLibrary.Lab labFromColorCIELab(XmlNode labNode)
		{
			string cspecID = CXF3File.XMLFindAttributeValueByLocalName(labNode, "ColorSpecification");

			Zalterix.ColorLibrary.IlluminantType illum = illuminantTypeFromColorSpecID(cspecID);
			Zalterix.ColorLibrary.ObserverType obs = observerTypeFromColorSpecID(cspecID);

			Zalterix.ColorLibrary.Lab lab = new Zalterix.ColorLibrary.Lab();
			for (int i = 0; i < labNode.ChildNodes.Count; i++)
			{
				if (labNode.ChildNodes[i].LocalName == "L")
				{
					// Double.Parse throws on malformed text, unlike the TryParse calls elsewhere.
					// A bad L, A or B value aborts the load, and FromString then returns null.
					lab.L = Double.Parse(labNode.ChildNodes[i].InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
				}
				else if (labNode.ChildNodes[i].LocalName == "A")
				{
					lab.a = Double.Parse(labNode.ChildNodes[i].InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
				}
				else if (labNode.ChildNodes[i].LocalName == "B")
				{
					lab.b = Double.Parse(labNode.ChildNodes[i].InnerText, NumberStyles.Any, CultureInfo.InvariantCulture);
				}
			}

			lab.Illuminant = illum;
			lab.Observer = obs;
			return lab;
		}

        private static IlluminantType illuminantTypeFromXmlValue(string value) {
            if (value == "D50") {
                return IlluminantType.D50;
            } else if (value == "D65") {
                return IlluminantType.D65;
            } else if (value == "A") {
                return IlluminantType.A;
            } else if (value == "C") {
                return IlluminantType.C;
            } else if (value == "F2") {
                return IlluminantType.F2;
            } else if (value == "F7") {
                return IlluminantType.F7;
            } else if (value == "F11") {
                return IlluminantType.F11;
            } else if (value == "T8G") {
                return IlluminantType.T8G;
            }
            return IlluminantType.D50;
        }

        private string XMLValueFromIllumantType(IlluminantType illum) {
            string outstr = "D50";
            switch (illum) {
            case IlluminantType.A:
                outstr = "A";
                break;
            case IlluminantType.C:
                outstr = "C";
                break;
            case IlluminantType.D50:
                outstr = "D50";
                break;
            case IlluminantType.D65:
                outstr = "D65";
                break;
            case IlluminantType.F2:
                outstr = "F2";
                break;
            case IlluminantType.F7:
                outstr = "F7";
                break;
            case IlluminantType.F11:
                outstr = "F11";
                break;
            case IlluminantType.T8G:
                outstr = "T8G";
                break;
            }
            return outstr;
        }

		private static ObserverType observerTypeFromXmlValue(string value)
		{
			if(value == "10_Degree")
				return ObserverType.CIE_1964;
			else
				return ObserverType.CIE_1931;
		}
		
		private string XMLValueFromObserverType(ObserverType obs)
		{
			if(obs == ObserverType.CIE_1964)
				return "10_Degree";
			else 
				return "2_Degree";
		}

		private static Zalterix.ColorLibrary.FilterType filterTypeFromXmlValue(string value)
		{
			return PelvaNix.ColorLib.stringToFilterType(value);
		}

		private string XMLValueFromFilterType(Zalterix.ColorLibrary.FilterType filter)
		{
			return filter.ToString();
		}


		// XML Document Creation Funtions /////////////////////////////////////////////////////////////////

		

		/// <summary>
		/// Creates the XML element to represent this ColorLibraryCollection
		/// this should be called immediately before saving, as it will update 
		/// the Color-Specification Collection to match the colors it contains.
		/// </summary>
		/// <returns></returns>
		public XmlElement ToXMLElement(string creator, XmlDocument doc, bool includeXmlns = true)
		{
			// The spec list is rebuilt from the measurements before any node is written.
			// createObjectCollectionXMLNode looks up ids in this list, so it must come first.
			setColorSpecList(m_colorLibraryCollection);

			// With a null or empty Prefix the elements go into the default namespace, which
			// matches the plain xmlns attribute set below.
			XmlElement topEl = doc.CreateElement(Prefix, "CxF", CXF3File.NameSpaceURI);

			if (includeXmlns == true)
			{
				topEl.SetAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");
				if (!string.IsNullOrWhiteSpace(Prefix))
					topEl.SetAttribute("xmlns:" + Prefix, CXF3File.NameSpaceURI);
				else
					topEl.SetAttribute("xmlns", CXF3File.NameSpaceURI);
			}

			topEl.AppendChild(createFileInfoXMLNode(doc, creator));
			topEl.AppendChild(createResourcesXMLNode(doc));

			return topEl;
		}

		public void Save(string filePath, string creator)
		{
			XmlDocument doc = new XmlDocument();
			XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
			doc.AppendChild(xmldecl);

			XmlElement e = ToXMLElement(creator, doc, true);
			doc.AppendChild(e);
			doc.Save(filePath);

			this.m_pathName = filePath;
		}

		public string ToXmlString(string creator)
		{
			XmlDocument doc = new XmlDocument();
			XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
			doc.AppendChild(xmldecl);

			XmlElement e = ToXMLElement(creator, doc, true);
			doc.AppendChild(e);
			return doc.OuterXml;
		}

		// Assign the computed string node to the Id attribute for the 'ColorSpecification' node
		private void setColorSpecList(ColorLibraryCollection clibCollection)
		{
			// Ids restart at CS0 on every save. They are only stable within one output document.
			m_colorSpecList.Clear();

			int specCounter = 0;
			string preID = "CS";

			for(int cl_idx = 0; cl_idx < clibCollection.Count; cl_idx++)
			{
				ColorLibrary cl = clibCollection[cl_idx];

				for(int m_idx = 0; m_idx < cl.Measurements.Count; m_idx++)
				{
					ColorSpec cspec = new ColorSpec();
					// Start 400 and step 10 are fixed for export. They must match the StartWL of
					// 400 written on every ReflectanceSpectrum.
					cspec.wl_start = 400;
					cspec.wl_incr = 10;
					cspec.illum = cl.Measurements[m_idx].Illuminant;
					cspec.obs = cl.Measurements[m_idx].Observer;
					cspec.filter = cl.Measurements[m_idx].Filter;

					// A condition outside M0..M3 keeps the constructor default of M0_Incandescent.
					if(cl.Measurements[m_idx].MeasurementCondition == MeasurementConditionType.M0)
						cspec.deviceIlluminations = "M0_Incandescent";
					else if(cl.Measurements[m_idx].MeasurementCondition == MeasurementConditionType.M1)
						cspec.deviceIlluminations = "M1_Daylight";
					else if(cl.Measurements[m_idx].MeasurementCondition == MeasurementConditionType.M2)
						cspec.deviceIlluminations = "M2_UVExcluded";
					else if(cl.Measurements[m_idx].MeasurementCondition == MeasurementConditionType.M3)
						cspec.deviceIlluminations = "M3_Polarized";

					// One spec is made per distinct combination. A measurement with both remission
					// and Lab writes both values under a single spec typed as spectrum.
					cspec.measurementType = PelvaNix.ColorLib.hasValidRemissionValue(cl.Measurements[m_idx]) ? MEASTYPE_SPECTRUM : MEASTYPE_COLORIMETRIC;

					if(!doesSpecAlreadyExist(cspec))
					{
						// create a string that uniquely identifies this cspec;
						cspec.id = preID + specCounter.ToString();
						specCounter++;
						m_colorSpecList.Add(cspec);
					}
				}
			}
		}
		// returns TRUE if currently defined list of color specs includes this exact color spec
		private bool doesSpecAlreadyExist(ColorSpec cspec)
		{
			for(int i=0; i<m_colorSpecList.Count; i++)
			{
				ColorSpec testspec = (ColorSpec)m_colorSpecList[i];
				// wl_start and wl_incr are not compared because export fixes them.
				if(	cspec.illum == testspec.illum &&
					cspec.obs == testspec.obs &&
					cspec.filter == testspec.filter &&
					cspec.deviceIlluminations.Equals(testspec.deviceIlluminations) &&
					cspec.measurementType == testspec.measurementType)
					return true;
			}
			return false;
		}
		// SERIALIZATION TO XML NODES

		private XmlNode createFileInfoXMLNode(XmlDocument doc, string creator)
		{
			XmlElement f = doc.CreateElement(Prefix, "FileInformation", CXF3File.NameSpaceURI);

			XmlElement p = doc.CreateElement(Prefix, "Creator", CXF3File.NameSpaceURI);
			p.InnerText = creator;
			f.AppendChild(p);

			XmlElement p2 = doc.CreateElement(Prefix, "CreationDate", CXF3File.NameSpaceURI);
			p2.InnerText = this.dateTimeString(System.DateTime.Now);   
			f.AppendChild(p2);

			return f;
		}

		private XmlNode createResourcesXMLNode(XmlDocument doc)
		{
			XmlElement f = doc.CreateElement(Prefix, "Resources", CXF3File.NameSpaceURI);

			XmlNode objCollection = createObjectCollectionXMLNode(doc);
			f.AppendChild(objCollection);

			XmlNode cspecCollection = createColorSpecCollectionXMLNode(doc);
			f.AppendChild(cspecCollection);

			return f;
		}

		private XmlNode createColorSpecCollectionXMLNode(XmlDocument doc)
		{
			XmlElement f = doc.CreateElement(Prefix, "ColorSpecificationCollection", CXF3File.NameSpaceURI);

			for(int i=0; i<m_colorSpecList.Count; i++)
			{
				XmlNode cspec = createColorSpecXMLNode(doc, (ColorSpec)m_colorSpecList[i]);
				f.AppendChild(cspec);
			}

			return f;
		}

		// CREATE XML NODE FOR COLORSPEC -- SAME FOR ALL COLOR OBJECTS
		private XmlNode createColorSpecXMLNode(XmlDocument doc, ColorSpec cspec)
		{
			XmlElement f = doc.CreateElement(Prefix, "ColorSpecification", CXF3File.NameSpaceURI);
			f.SetAttribute("Id", cspec.id);

			XmlNode tstimspec = createTristimulusSpecXMLNode(doc, cspec);
			f.AppendChild(tstimspec);

			XmlNode measspec = createMeasurementSpecXMLNode(doc, cspec);
			f.AppendChild(measspec);

			return f;
		}
		/// <summary>
		/// Creates an XmlNode from ColorSpec that represents the 'TristimulusSpec' node in the CxF3 file
		/// </summary>
		/// <param name="doc"></param>
		/// <param name="cspec"></param>
		/// <returns></returns>
		private XmlNode createTristimulusSpecXMLNode(XmlDocument doc, ColorSpec cspec)
		{
			XmlElement f = doc.CreateElement(Prefix, "TristimulusSpec", CXF3File.NameSpaceURI);

			XmlElement p = doc.CreateElement(Prefix, "Illuminant", CXF3File.NameSpaceURI);
			p.InnerText = this.XMLValueFromIllumantType(cspec.illum);   // value from cspec
			f.AppendChild(p);

			XmlElement p2 = doc.CreateElement(Prefix, "Observer", CXF3File.NameSpaceURI);
			p2.InnerText = this.XMLValueFromObserverType(cspec.obs);  // value from cspec
			f.AppendChild(p2);

			// Options:  E308_Table6, Numerical, or Data_File.  Value hardcoded here...
			// the content of these should correspond to the indicated publication
			// for E308_Table6, Numerical, values would be comma separated strings
			XmlElement p3 = doc.CreateElement(Prefix, "Method", CXF3File.NameSpaceURI);
			p3.InnerText = "E308_Table6";
			f.AppendChild(p3);

			return f;
		}

		/// <summary>
		/// Creation funciton for the 'MeasurementSpec' node.
		/// </summary>
		/// <param name="doc"></param>
		/// <param name="cspec"></param>
		/// <returns></returns>
		private XmlNode createMeasurementSpecXMLNode(XmlDocument doc, ColorSpec cspec)
		{
			XmlElement f = doc.CreateElement(Prefix, "MeasurementSpec", CXF3File.NameSpaceURI);

			XmlElement p = doc.CreateElement(Prefix, "MeasurementType", CXF3File.NameSpaceURI);
			p.InnerText = cspec.measurementType; // value from cspec
			f.AppendChild(p);

			XmlElement p2 = doc.CreateElement(Prefix, "GeometryChoice", CXF3File.NameSpaceURI);
		
			XmlElement singleAngle = doc.CreateElement(Prefix, "SingleAngle", CXF3File.NameSpaceURI);
			XmlElement singleAngleConfiguration = doc.CreateElement(Prefix, "SingleAngleConfiguration", CXF3File.NameSpaceURI);
			singleAngleConfiguration.InnerText = "Annular"; //hardcoded
			singleAngle.AppendChild(singleAngleConfiguration);

			XmlElement illuminationAngle = doc.CreateElement(Prefix, "IlluminationAngle", CXF3File.NameSpaceURI);
			illuminationAngle.InnerText = "45"; //hardcoded
			singleAngle.AppendChild(illuminationAngle);

			XmlElement measurementAngle = doc.CreateElement(Prefix, "MeasurementAngle", CXF3File.NameSpaceURI);
			measurementAngle.InnerText = "0.0";//hardcoded
			singleAngle.AppendChild(measurementAngle);

			p2.AppendChild(singleAngle);
			f.AppendChild(p2);

			// this node is actually 'required' in the CxF3 format, so it will not be null
			XmlElement p3 = doc.CreateElement(Prefix, "WavelengthRange", CXF3File.NameSpaceURI);
			// "F0" rounds to whole nanometres, so an increment such as 2.5 would be written as 3.
			p3.SetAttribute("StartWL", cspec.wl_start.ToString("F0", CultureInfo.InvariantCulture));
			p3.SetAttribute("Increment", cspec.wl_incr.ToString("F0", CultureInfo.InvariantCulture));
			f.AppendChild(p3);

			XmlElement p4 = doc.CreateElement(Prefix, "CalibrationStandard", CXF3File.NameSpaceURI);
			p4.InnerText = "NIST"; //hardcoded
			f.AppendChild(p4);

			XmlElement p5 = doc.CreateElement(Prefix, "Device", CXF3File.NameSpaceURI);

			XmlElement p6 = doc.CreateElement(Prefix, "DeviceFilter", CXF3File.NameSpaceURI);
			p6.InnerText = cspec.DeviceFilter;
			p5.AppendChild(p6);

			XmlElement p7 = doc.CreateElement(Prefix, "DeviceIllumination", CXF3File.NameSpaceURI);
			p7.InnerText = cspec.deviceIlluminations; //parsed from color sepecification
			p5.AppendChild(p7);
			f.AppendChild(p5);

			// DevicePolarization is appended after DeviceIllumination, inside Device. Its order
			// among Device's children follows these append calls.
			XmlElement p8 = doc.CreateElement(Prefix, "DevicePolarization", CXF3File.NameSpaceURI);
			p8.InnerText = cspec.DevicePolarization;//parsed from color specification
			p5.AppendChild(p8);

			return f;
		}

		private XmlNode createObjectCollectionXMLNode(XmlDocument doc)
		{
			XmlElement f = doc.CreateElement(Prefix, "ObjectCollection", CXF3File.NameSpaceURI);

			int count = 0;
			
			for(int i=0; i<m_colorLibraryCollection.Count; i++)
			{   
				ColorLibrary colLib = m_colorLibraryCollection[i];
				for(int j=0; j<colLib.Measurements.Count; j++)
				{
					XmlNode obj = createObjectXMLNode(doc, colLib.Measurements[j], count++);
					f.AppendChild(obj);
				}
			}
			return f;
		}

		private XmlNode createObjectXMLNode(XmlDocument doc, SDMeasurement meas, int index)
		{
			XmlElement f = doc.CreateElement(Prefix, "Object", CXF3File.NameSpaceURI);

			// specify trial only for 241
			switch (meas.Status)
			{
				// Status 241 maps to Trial and 242 to Substrate. Every other status, including 0,
				// is written as Standard.
				case TrialStatus :
					f.SetAttribute ("ObjectType", "Trial");
					break;
				case SubstrateStatus :
					f.SetAttribute ("ObjectType", "Substrate");
					break;
				default :
					f.SetAttribute ("ObjectType", "Standard");
					break;
			}

			// Get the name of the measurement from the Info field first. 
			string tempName = meas.Name;
			// A non-empty Info whose first byte is not zero replaces Name. Imports store the name
			// in Info as UTF-8, so the two normally agree.
			if(meas.Info.Length > 0 && meas.Info[0] != '\0')
			{
				tempName = System.Text.Encoding.UTF8.GetString(meas.Info);
			}

			f.SetAttribute("Name", tempName);
			// Ids are 1-based and run across all libraries, for example C1, C2, C3 for three
			// measurements spread over two libraries.
			f.SetAttribute("Id", string.Format("C{0:D}",index+1));
			// A fresh GUID is issued on every export, so re-saving the same data yields different
			// GUIDs.
			f.SetAttribute("GUID", System.Guid.NewGuid().ToString());

			XmlElement p = doc.CreateElement(Prefix, "CreationDate", CXF3File.NameSpaceURI);
			p.InnerText = this.dateTimeString(System.DateTime.Now);
			f.AppendChild(p);

			XmlNode colorvals = createColorValuesXMLNode(doc,meas);
			f.AppendChild(colorvals);


			return f;
		}

		private XmlNode createColorValuesXMLNode(XmlDocument doc, SDMeasurement meas)
		{
			XmlElement f = doc.CreateElement(Prefix, "ColorValues", CXF3File.NameSpaceURI);

			if(PelvaNix.ColorLib.hasValidRemissionValue(meas))
			{
				XmlNode specRefNode = createSpectralReflectanceXMLNode(doc, meas);
				f.AppendChild(specRefNode);
			}
			if(PelvaNix.ColorLib.hasValidLabValue(meas))
			{
				XmlNode labNode = createCIELabXMLNode(doc, meas);
				f.AppendChild(labNode);
			}
			return f;
		}

		private XmlNode createDensityXMLNode(XmlDocument doc, SDMeasurement meas)
		{
			XmlElement f = doc.CreateElement(Prefix, "ColorDensity", CXF3File.NameSpaceURI);

			string cspecID = findColorSpecID(meas);
			f.SetAttribute("ColorSpecification",cspecID);

			XmlElement c1 = doc.CreateElement(Prefix, "Density", CXF3File.NameSpaceURI);
			// Only this method formats without the invariant culture, so the decimal separator
			// follows the current culture.
			c1.InnerText = Math.Round(meas.CMYKValue.MainDensity, 4).ToString("F4");
			f.AppendChild(c1);

			XmlElement p2 = doc.CreateElement(Prefix, "Status", CXF3File.NameSpaceURI);
			p2.InnerText = "A";  // value hardcoded.
			f.AppendChild(p2);

			XmlElement p3 = doc.CreateElement(Prefix, "Filter", CXF3File.NameSpaceURI);
			p3.InnerText = "Visual";   // value hardcoded.
			f.AppendChild(p3);

			return f;
		}

		private XmlNode createSpectralReflectanceXMLNode(XmlDocument doc, SDMeasurement meas)
		{
			XmlElement f = doc.CreateElement(Prefix, "ReflectanceSpectrum", CXF3File.NameSpaceURI);

			// Find the matching ColorSpec Id
			f.SetAttribute("StartWL", "400");   // value hardcoded.
			string cspecID = findColorSpecID(meas);
			f.SetAttribute("ColorSpecification",cspecID);

			string remList = "";
			// The values are joined by single spaces with 6 decimals. The import side splits on
			// whitespace.
			for(int i=0; i<meas.RemissionValue.Values.Length; i++)
			{
				remList += Math.Round(meas.RemissionValue.Values[i], 6).ToString("F6", CultureInfo.InvariantCulture);
				remList += " ";
			}
			f.InnerText = remList.Trim();

			return f;
		}

		private XmlNode createCIELabXMLNode(XmlDocument doc, SDMeasurement meas)
		{
			XmlElement f = doc.CreateElement(Prefix, "ColorCIELab", CXF3File.NameSpaceURI);

			// Find the matching ColorSpec Id
			string cspecID = findColorSpecID(meas);
			f.SetAttribute("ColorSpecification", cspecID);

			XmlElement lElement = doc.CreateElement(Prefix, "L", CXF3File.NameSpaceURI);
			// Lab values are rounded to 3 decimals with the invariant culture, so re-imported
			// values can differ by up to 0.0005.
			lElement.InnerText = Math.Round(meas.LabValue.L, 3).ToString("F3", CultureInfo.InvariantCulture);
			f.AppendChild(lElement);

			XmlElement aElement = doc.CreateElement(Prefix, "A", CXF3File.NameSpaceURI);
			aElement.InnerText = Math.Round(meas.LabValue.a, 3).ToString("F3", CultureInfo.InvariantCulture); 
			f.AppendChild(aElement);

			XmlElement bElement = doc.CreateElement(Prefix, "B", CXF3File.NameSpaceURI);
			bElement.InnerText = Math.Round(meas.LabValue.b, 3).ToString("F3", CultureInfo.InvariantCulture);
			f.AppendChild(bElement);

			return f;
		}

		private string findColorSpecID(SDMeasurement meas)
		{
			// first check to make sure we even have a colorSpecList to check
			if(m_colorSpecList.Count < 1)  //checking for 0 not very safe...
				return "";

			ColorSpec theSpec = (ColorSpec)m_colorSpecList[0];  //theSpec corresponds with the index of the object with which it appears in the object collection
				
			// The measurement's condition and type are worked out the same way as in
			// setColorSpecList, so an exact match is expected after that method has run.
			string coordsDevIllum = "";  //leave empty if we dont need to assign illuminant based on measurement condition
			for(int i=0; i<m_colorSpecList.Count; i++)
			{
				ColorSpec cs = (ColorSpec)m_colorSpecList[i];
				string measType = PelvaNix.ColorLib.hasValidRemissionValue(meas) ? CXF3File.MEASTYPE_SPECTRUM : CXF3File.MEASTYPE_COLORIMETRIC;

				if(meas.MeasurementCondition == MeasurementConditionType.M0)
					coordsDevIllum = "M0_Incandescent";
				else if(meas.MeasurementCondition == MeasurementConditionType.M1)
					coordsDevIllum = "M1_Daylight";
				else if(meas.MeasurementCondition == MeasurementConditionType.M2)
					coordsDevIllum = "M2_UVExcluded";
				else if(meas.MeasurementCondition == MeasurementConditionType.M3)
					coordsDevIllum = "M3_Polarized";

				if(	meas.Illuminant == cs.illum && 
					meas.Observer == cs.obs && 
					meas.Filter == cs.filter && 
					coordsDevIllum.Equals(cs.deviceIlluminations) &&
					measType == cs.measurementType )
				{
					return cs.id;
				}
			}
			// With no exact match the first spec's id is used, so the value still references an
			// existing spec.
			return theSpec.id;
		}

		private string dateTimeString(DateTime dt)
		{
			// The time is converted to UTC before appending Z, so the suffix is correct whatever
			// the local zone.
			return dt.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ");
		}

		public static CXF3File FromString(string str, string[] filteredObjectTypes = null)
		{
			CXF3File cxf3 = null;
			try
			{
				// The private constructor's clear() sets the palette to null. The second init()
				// call restores an empty palette and fresh collections.
				cxf3 = new CXF3File();
				cxf3.m_filteredObjectTypes = filteredObjectTypes;
				cxf3.init();
				cxf3.doc = new XmlDocument();
				cxf3.doc.LoadXml(str);
				if (cxf3.doc == null)
					return null;
				// The bool result is ignored. A document with no Resources or ObjectCollection
				// still yields an object with no libraries, while parse errors yield null.
				cxf3.LoadXmlDoc();
			}
			catch(Exception)
			{
				cxf3 = null;
			}
			return cxf3;
		}

		public static CXF3File FromStream(Stream stream, string[] filteredObjectTypes = null)
		{
			// Disposing the reader also closes the caller's stream.
			using (StreamReader reader = new StreamReader( stream ))
			{
				return FromStreamReader(reader, filteredObjectTypes);
			}
		}

		public static CXF3File FromStreamReader(StreamReader streamReader, string[] filteredObjectTypes = null)
		{
			return FromString(streamReader.ReadToEnd(), filteredObjectTypes);
		}

		public static CXF3File FromFile(string filePath, string[] filteredObjectTypes = null)
		{
			using (StreamReader streamReader = File.OpenText( filePath ))
			{
				CXF3File cxf3 = CXF3File.FromStreamReader(streamReader, filteredObjectTypes);
				if (cxf3 == null)
					return null;
				// PathName is set only for file loads, to the absolute path. String and stream
				// loads leave it empty.
				cxf3.m_pathName = Path.GetFullPath(filePath);
				return cxf3;
			}
		}

	}
}
