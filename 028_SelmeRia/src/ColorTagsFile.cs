using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Zalterix.Object;
using Zalterix.ColorLibrary;
using System.Collections;


namespace SelmeRia
{
	public class TagType
	{
		public string Name;
		public List<string> ValueList;
		public TagType()
		{
		}
	}

	public class Tag
	{
		public string Name;
		public string Value;
	}

	public class ColorTagSet
	{
		public string ColorName;
		public Tag[] Tags;
		public bool ContainsNameValuePair(string name, string value)
		{
			foreach (Tag tag in Tags)
			{
			    if (tag.Name == name && tag.Value== value) { return true; }
			}
			return false;
		}
	}

	public class ColorTagSetNameComparer : IComparer<ColorTagSet>
	{
		public int Compare(ColorTagSet set1, ColorTagSet set2)
		{
			return set1.ColorName.CompareTo(set2.ColorName);
		}
	}





	public partial class ColorTagsFile
	{
		private TagType[] m_tagTypes;
		private List<ColorTagSet> m_tagSetList;
		public string LastError;

		public TagType[] TagTypes {
			get { return m_tagTypes; }
		}

		public List<ColorTagSet> TagSetList {
			get { return m_tagSetList; }
		}
		public ColorTagsFile(string filePath)
		{
			m_tagTypes = Array.Empty<TagType>();
			m_tagSetList = new List<ColorTagSet>();
			LastError = string.Empty;
			Load(filePath);
		}

		private bool Load(string filePath, StreamReader reader = null)
		{
			bool res = false;
			try
			{
				using (StreamReader sr = reader ?? new StreamReader(filePath))
				{
					if (sr == null)
					{
						throw new Exception("Error opening file");
					}
					//Read Headers
					string line = sr.ReadLine();

					//check for lines with no cells
					if (line == null)
						throw new Exception("File is missing headers.");

					// The first column must be "MCD Name" and every further header cell becomes
					// one tag type, so a header with only that column gives zero tag types.
					string[] cell = splitLine(line);

					//make sure there's an 'MCD Name' as first column, throw if not...
					string cellOne = string.Empty;
					if (cell.Length != 0) 
						cellOne = cell[0].Trim();

					// Compared case-insensitively after trimming; an empty header line leaves
					// cellOne empty and fails here.
					if (cellOne.ToUpper() != "MCD NAME")
						throw new Exception("File is missing column: 'MCD Name'");
					//create TagType array of one less than cell
					this.m_tagTypes = new TagType[cell.Length - 1];

					for (int i = 0; i < m_tagTypes.Length; i++)
					{
						m_tagTypes[i] = new TagType();                                              //make new tagtype at index i
						m_tagTypes[i].Name = cell[i + 1].Trim();
						m_tagTypes[i].ValueList = new List<string>();
					}

					// Read tags & Color tag sets.
					while (true)
					{
						line = sr.ReadLine();
						if (line == null) { break; }
						cell = splitLine(line);
						
						// A blank line splits to one empty cell, so it is skipped by the
						// whitespace check rather than failing.
						string colorName = cell[0].Trim(); 
						//skip rows without a color name

                        if (!string.IsNullOrWhiteSpace(colorName))
						{
							ColorTagSet set = new ColorTagSet();
							set.ColorName = colorName;
							// Tags always has one slot per tag type, whatever the row's cell
							// count, so consumers can index it by tag type position.
							set.Tags = new Tag[m_tagTypes.Length];
							//get colors and tags
							for (int i = 1; i < cell.Length; i++)
							{
								// A row with more cells than tag types overruns Tags here, and the
								// exception ends the load with LastError set.
								string typeValue = cell[i].Trim();
								set.Tags[i-1] = new Tag();
								set.Tags[i-1].Name = m_tagTypes[i - 1].Name;
								set.Tags[i-1].Value = typeValue;
                                
                                //need to keep track of what tag_type_value can be stored in the ruler list
								if (!string.IsNullOrWhiteSpace(typeValue) && !m_tagTypes[i - 1].ValueList.Contains(typeValue))
								{
									m_tagTypes[i - 1].ValueList.Add(typeValue);
								}//store the tag type values in a list which can be used to dynamically change the combobox content
							}

							// Pads short rows: with 4 tag types and a row of 3 cells, i runs 3..4
							// and fills Tags[2] and Tags[3] with empty values.
							for (int i = cell.Length; i <= set.Tags.Length; i++) //fill in empty cells if there is less color tags than tag types
							{
								set.Tags[i-1] = new Tag();
								set.Tags[i-1].Name = m_tagTypes[i - 1].Name;
								set.Tags[i-1].Value = string.Empty;
							}
							m_tagSetList.Add(set);
						}
					}
				}

				// Sorting happens once after all rows so value lists come out ordinal-free of file
				// order.
				for (int i = 0; i < m_tagTypes.Length; i++) //sort type lists
				{
					m_tagTypes[i].ValueList.Sort();
				}
				res = true;
			}
			catch (Exception ex)
			{
				// Load never throws; callers must check LastError, and tags read before the
				// failure stay in the lists.
				LastError = ex.Message;
			}
			return res;
		}

		/// <summary>
		/// Quotes toggle a state in which commas do not split; the quote characters themselves are
		/// dropped from the cell text.
		/// </summary>
		private string[] splitLine(string line)
		{
            //check for cells which contain commas in csv
            if (line.Contains("\""))
			{
                bool inQuotationMarks = false;
				List<string> result = new List<string>(); //string list automatically expands instead of writing to empty array
				StringBuilder entry = new StringBuilder();
				for (int i = 0; i < line.Length; i++)
				{
					if (line[i] == '"')												//if is a quotation mark: flag and only start splitting again after flagged off
					{
                        inQuotationMarks = !inQuotationMarks;                                 //flip bool
						
						// A closing quote as the last character flushes the final cell, since no
						// trailing comma follows it.
						if(i==(line.Length-1) && !inQuotationMarks) 
						{
							result.Add(entry.ToString());
							entry.Clear();
						}
					}
					else if (line[i] == ',' && !inQuotationMarks)
					{
						result.Add(entry.ToString());   //on split add entry to result list
						entry.Clear();
					}
					else if(i==(line.Length-1) && !inQuotationMarks)
					{
						entry.Append(line[i]); //on last one add entry to result list
						result.Add(entry.ToString());
						entry.Clear();
					}
					else
					{
						entry.Append(line[i]);
					}       
				}
				return result.ToArray();
			}

			// Lines without quotes use a plain split, which does keep a trailing empty cell.
			return line.Split(',');
		}

		public static ColorTagsFile FromString(string str)
		{
			using (var ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(str)))
			using (var sr = new StreamReader(ms))
			{
				return FromStreamReader(sr);
			}
		}

		public static ColorTagsFile FromStream(Stream stream)
		{
			using (var sr = new StreamReader(stream))
			{
				return FromStreamReader(sr);
			}
		}

		public static ColorTagsFile FromFile(string filePath)
		{
			using (var f = File.OpenText(filePath))
			{
				return FromStreamReader(f);
			}
		}


    }
}
