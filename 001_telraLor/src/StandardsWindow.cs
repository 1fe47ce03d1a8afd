/*
 * Builds, renders and edits a tree of color standards in which each TreeNode carries a
 * ColorBranchTreeNode tag whose Type marks it as root, library, color book, locked color book or
 * color item. Library and book objects from the database are turned into child nodes, and after an
 * import or refresh those same objects are copied back into the tags and the library's ColorBooks
 * array. The selected node drives which workbench panel is visible, what the properties panel
 * shows and which tree actions are enabled. Owner drawing paints a color swatch beside each color
 * item, so the child order of book nodes must stay in step with the book's Colors array.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Xml.Serialization;
using Zalterix.ColorLibrary;
using Zalterix.CommonControls;
using Zalterix.DradeVio;
using Zalterix.Object;
using Zalterix.Proxy;
using Zalterix.Utility;
using Zalterix.Vision.Data;
using telraLor.Strings;
using Color = System.Drawing.Color;
using Cursors = System.Windows.Forms.Cursors;
using Font = System.Drawing.Font;
using FormWindowState = System.Windows.Forms.FormWindowState;
using Size = System.Drawing.Size;
using StringFormat = System.Drawing.StringFormat;
using Zalterix.Extensions;

namespace telraLor
{
	public partial class StandardsWindow : Form
	{
		#region Private Methods
		/// <summary>
		/// Rebuilds one library node in place from a freshly loaded library: the tag takes the new
		/// name and object, every existing book child is dropped, and each book in lib.ColorBooks
		/// is added again through loadColorBookFromDb. Nodes whose tag is not a library are left
		/// untouched, and a null node or tag does nothing.
		/// </summary>
		private void updateLibraryFromDb(TreeNode tn, ColorLibrary lib)
		{
			if (tn != null)
			{
				ColorBranchTreeNode cbtnode = (ColorBranchTreeNode)tn.Tag;

				if (cbtnode != null)
				{
					if (cbtnode.Type == NodeType.Library)
					{
						cbtnode.Name = lib.Name;
						cbtnode.Clib = lib;

						// delete all the child nodes
						tn.Nodes.Clear();

						// now recreate
						foreach (ColorBook cb in lib.ColorBooks)
						{
							loadColorBookFromDb(tn, cb);
						}
					}
				}
			}
		}
		/// <summary>
		/// Looks only at the libraries directly under rootTreeNode. It selects the book with the
		/// given Id inside the library with the given Id and optionally expands it. The outer break
		/// stops at the first library whose Id matches, so a matching book is never looked for in a
		/// later library.
		/// </summary>
		private void setSelectedColorBookNodeByAssetId(int parentlibId, int colorBookId, bool expandNode)
		{
			if (rootTreeNode != null)
			{
				foreach (TreeNode libnode in rootTreeNode.Nodes)
				{
					ColorBranchTreeNode cbtn = (ColorBranchTreeNode)libnode.Tag;

					if (cbtn != null)
					{
						// check library first
						if (cbtn.Type == NodeType.Library)
						{
							if (cbtn.Clib.Id == parentlibId)
							{
								// check child colorbooks
								foreach (TreeNode cbnode in libnode.Nodes)
								{
									ColorBranchTreeNode cb = (ColorBranchTreeNode)cbnode.Tag;

									if (cb != null)
									{
										if (cb.Type == NodeType.ColorBook)
										{
											if (cb.CBook.Id == colorBookId)
											{
												colorTreeView.SelectedNode = cbnode;

												if (expandNode)
													colorTreeView.SelectedNode.Expand();

												break;
											}
										}
									}
								}

								break;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Appends a book node and its color item children under a library node. Any other parent
		/// type, or a node without a tag, adds nothing.
		/// </summary>
		private void loadColorBookFromDb(TreeNode node, ColorBook cb)
		{
			if (node != null && node.Tag != null)
			{
				if (((ColorBranchTreeNode)node.Tag).Type == NodeType.Library)
				{
					TreeNode colorBookNode = new TreeNode(cb.Name);

					if (colorBookNode != null)
					{
						ColorBranchTreeNode item = new ColorBranchTreeNode(NodeType.ColorBook, cb.Name, cb);
						colorBookNode.Tag = item;
						colorBookNode.ImageIndex = GetNodeTypeForBook(cb);
						colorBookNode.SelectedImageIndex = GetNodeTypeForBook(cb);

						node.Nodes.Add(colorBookNode);

						// Null entries in Colors get no node, so the child index of a color node
						// counts only the non-null entries that come before it.
						for (int i = 0; i < cb.Colors.Length; i++)
						{
							if (cb.Colors[i] == null)
								continue;
							
                            ColorObject co = cb.Colors[i];
							TreeNode colorNode = new TreeNode(cb.Colors[i].Name);
							// Image index 3 is the color item icon; the same index is used
							// wherever color nodes are created in this class.
							colorNode.ImageIndex = 3;
							colorNode.SelectedImageIndex = 3;
							ColorBranchTreeNode obj = new ColorBranchTreeNode(NodeType.ColorItem, cb.Colors[i].Name, co);
							colorNode.Tag = obj;

							colorBookNode.Nodes.Add(colorNode);
						}
					}
				}
			}
		}
		/// <summary>
		/// update a given tree node with the given CBook information
		/// </summary>
		/// <param name="bookNode"></param>
		private void updateColorBookNode(TreeNode bookNode, ColorBook cb)
		{
			if (bookNode == null) return;

			// if the nodes are expanded, collapse them
			bool expanded = bookNode.IsExpanded;
			if (expanded)
				bookNode.Collapse();

			// delete all colors so we can repopulate the list
			bookNode.Nodes.Clear();

			// update the color book object 
			ColorBranchTreeNode item = (ColorBranchTreeNode)bookNode.Tag;
			if (bookNode.Parent?.Tag != null)
			{
				ColorBranchTreeNode colorLibraryNode = (ColorBranchTreeNode)bookNode.Parent.Tag;
				ColorLibrary originatingLib = colorLibraryNode.Clib;
				// A library with no book array receives one holding just this book; a library that
				// already has books is not changed here.
				if (originatingLib != null && originatingLib.ColorBooks == null)
				{
					originatingLib.ColorBooks = new[] { cb };
				}
			}


			item.CBook = cb;
			// create and add new nodes for the color items
			var bookNodes = cb.Colors.Where(color => color != null).Select(color => new TreeNode(color.Name)
				{
					ImageIndex = 3,
					SelectedImageIndex = 3,
					Tag = new ColorBranchTreeNode(NodeType.ColorItem, color.Name, color) { CObject = color }
				})
				.ToArray();

			bookNode.Nodes.AddRange(bookNodes);

			// update book node and book icon
			bookNode.ImageIndex = GetNodeTypeForBook(cb);
			bookNode.SelectedImageIndex = GetNodeTypeForBook(cb);

			// The standalone book icon is kept in step with the node icon, so it always reflects
			// the book that was updated last.
			bookIcon.ImageIndex = GetNodeTypeForBook(cb);

			// show the nodes if they were expanded before
			if (expanded)
			{
				bookNode.Expand();
			}
		}
		/// <summary>
		/// Starts in-place label editing only for a user allowed to edit standards, and only on the
		/// selected node when that node is not the root or a color item, which leaves libraries and
		/// books. LabelEdit stays on after this call, and the edit is not restarted if one is
		/// already running.
		/// </summary>
		private void beginNodeRename(TreeNode tn)
		{
			if (!UserUtils.CanEditStandardsBranch(ChromaDatabase.GlobalChromaDatabase.User))
				return;

			// only allow the currently selected color library name to be changed
			if (tn != colorTreeView.SelectedNode || isRootNode(tn) || isColorItemNode(tn))
				return;

			colorTreeView.LabelEdit = true;
			if (!tn.IsEditing)
			{
				tn.BeginEdit();
			}

		}
		/// <summary>
		/// Import a book as a child of the selected node
		/// </summary>
		/// <param name="name"></param>
		/// <param name="cbook"></param>
		public void importNewColorBook(string name, ColorBook cbook)
		{
			// The selected node must be a library; for any other selection nothing is uploaded,
			// but the controls are still refreshed at the end.
			TreeNode libNode = colorTreeView.SelectedNode;
			if (libNode != null)
			{
				if (cbook == null)
					return;

				ColorBranchTreeNode libItem = libNode.Tag as ColorBranchTreeNode;
				if (libItem != null)
				{
					if (libItem.Type == NodeType.Library)
					{
						// load the color book into the node
						string newCBName = name;
						ColorBranchTreeNode node = libItem;

						if (node.Type == NodeType.Library)
						{
							this.Cursor = Cursors.WaitCursor;

							// set up stuff for the wait dialog
							WaitDlg dlg = new WaitDlg();
							dlg.Show();
							dlg.Message = "Uploading color book...";
							dlg.ProgressBar.Style = ProgressBarStyle.Continuous;
							dlg.ProgressBar.Show();
							dlg.SetProgressPercentage(10);

							// addColorBookToDb returns -1 when the upload fails; in that case no
							// node is added and only the cursor and dialog are restored.
							int cbId = -1;
							cbook.Name = newCBName;
							cbId = addColorBookToDb(node.Clib.Id, cbook);

							if (cbId != -1)
							{
								dlg.SetProgressPercentage(20);
								dlg.Message = "Refreshing standards tree...";
								// The book is reloaded from the database by its new Id, so the
								// tree shows the stored version rather than the object that was
								// passed in.
								cbook = ChromaDatabase.GlobalChromaDatabase.RetrieveColorBookLite(cbId, cbook.Name, false);

								if (cbook == null)
								{
									this.Cursor = Cursors.Default;
									dlg.Close();
									MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
									return;
								}

								// The Id from the upload is applied again to the reloaded book, so
								// the lookups below find it by Id.
								cbook.Id = cbId;

								ColorBranchTreeNode colorBookNode = new ColorBranchTreeNode(NodeType.ColorBook, cbook.Name, cbook);
								TreeNode colorBookTreeNode = new TreeNode(cbook.Name)
								{
									Tag = colorBookNode,
									ImageIndex = GetNodeTypeForBook(cbook),
									SelectedImageIndex = GetNodeTypeForBook(cbook)
								};
								libNode.Nodes.Add(colorBookTreeNode);

								// create and add new nodes for the color items
								var bookNodes = cbook.Colors.Select(color => new TreeNode(color.Name)
									{
										ImageIndex = 3,
										SelectedImageIndex = 3,
										Tag = new ColorBranchTreeNode(NodeType.ColorItem, color.Name, color)
									}).ToArray();

								colorBookTreeNode.Nodes.AddRange(bookNodes);

								ColorLibrary originatingLibrary = node.Clib;
								// Keeps the library's book array in step with the tree: an empty
								// array gets the new book, otherwise it is appended unless a book
								// with the same Id is already there, and then the stored entry's
								// ColorCount is set from the reloaded colors.
								if (originatingLibrary.ColorBooks == null || originatingLibrary.ColorBooks.Length < 1)
								{
									originatingLibrary.ColorBooks = new[] { colorBookNode.CBook };
								}

								var colorBook = originatingLibrary.ColorBooks.ToList()
									.Find(x => x.Id == colorBookNode.CBook.Id);
								if (colorBook == null)
								{
									var bks = originatingLibrary.ColorBooks.ToList();
									bks.Add(colorBookNode.CBook);
									originatingLibrary.ColorBooks = bks.ToArray();
								}
								colorBook = originatingLibrary.ColorBooks.FirstOrDefault(i => i.Id == colorBookNode.CBook.Id);
								colorBook.ColorCount = cbook.Colors.Length;
								colorBookNode.Clib = originatingLibrary;

								// set the selected color book so the properties dlg will be updated
								colorTreeView.SelectedNode = libNode;
								libNode.Expand();
								updatePropertiesDlg(colorTreeView.SelectedNode);

								// redisplay workbench view to include newly created color book
								loadBookGridView(libNode);
							}

							// restore cursor to default
							this.Cursor = Cursors.Default;

							dlg.Close();
						}
					}
				}
			}

			updateControls(false, false);
		}
		/// <summary>
		/// Returns baseText unless a direct child of stn already uses that text, and then tries
		/// baseText plus a number in parentheses until one is free. The counter rises before each
		/// retry, so the first numbered try is "(1)": children "Book" and "Book(1)" give "Book(2)".
		/// A null stn returns baseText unchanged.
		/// </summary>
		public string RetrieveUniqueNodeName(TreeNode stn, string baseText)
		{
			int tntCount = 0;
			string newName = baseText;

			bool bCount = false;
			bool bUnique = true;

			if (stn != null)
			{
				do
				{
					bCount = false;
					if (!bUnique)
						newName = baseText + "(" + tntCount.ToString() + ")";

					for (int i = 0; i < stn.Nodes.Count; i++)
					{
						if (stn.Nodes[i].Text == newName)
						{
							bUnique = false;
							bCount = true;
							tntCount++;
							break;
						}
					}
				}
				while (bCount);
			}

			return newName;
		}
		/// <summary>
		/// Shows the panel that belongs to the node type and records it in activeWorkbenchView: 0
		/// for root, 1 for a library, 2 for either kind of book. The delta E details view is hidden
		/// on every switch, and its button text is reset to match. Color items and nodes without a
		/// tag leave the panels as they are.
		/// </summary>
		private void updateSelectedWorkbenchView(TreeNode tn)
		{
			ColorBranchTreeNode cbTreeNode = tn.Tag as ColorBranchTreeNode;
			if (cbTreeNode != null)
			{
				switch (cbTreeNode.Type)
				{
					case NodeType.Root:
						deltaEDetailsView.Hide();
						showDeltaEDetailsButton.Text = MasterLocalizationList.ShowDeltaEDetails;
						bookPanel.Hide();
						libraryListPanel.Hide();
						rootBrowserPanel.Show();
						activeWorkbenchView = 0;
						break;

					case NodeType.Library:
						deltaEDetailsView.Hide();
						showDeltaEDetailsButton.Text = MasterLocalizationList.ShowDeltaEDetails;
						rootBrowserPanel.Hide();
						bookPanel.Hide();
						libraryListPanel.Show();
						activeWorkbenchView = 1;
						break;

					case NodeType.ColorBook:
					case NodeType.ColorBookLocked:
						deltaEDetailsView.Hide();
						showDeltaEDetailsButton.Text = MasterLocalizationList.ShowDeltaEDetails;
						rootBrowserPanel.Hide();
						bookPanel.Show();
						libraryListPanel.Hide();
						activeWorkbenchView = 2;
						break;
				}
			}
		}
		/// <summary>
		/// Update the Properties dlg, based on selections
		/// </summary>
		/// <param name="tn"></param>
		private void updatePropertiesDlg(TreeNode tn)
		{
			// Layout is suspended while the labels, values and buttons are switched, and resumed
			// once the value heights have been recomputed below.
			this.propertiesPanel.SuspendLayout();

			ColorBranchTreeNode cbtn = tn.Tag as ColorBranchTreeNode;
			int originalHeight = tableLayoutPanel1.Height;

			// set up this local data here so there can't be any weird refire stuff
			if (cbtn.CBook != null)
			{
				// m_bookFieldSetArray is only replaced when the tag holds a book, so for other
				// nodes it keeps the sets of the last book shown.
				m_bookFieldSetArray = ColorFieldSet.CleanColorFieldSets(cbtn.CBook.ColorFieldSetArray);
			}
			// Print technology and anilox values are cleared first and refilled only in the
			// colorant set branch, so any other selection leaves them null.
			m_printTechnology = null;
			m_aniloxVolume = null;
			m_aniloxVolumeUnits = null;

			switch (cbtn.Type)
			{
				case NodeType.Root:
					typeTextBox.Visible = false;
					typeTextBox.Text = StringConstants.Root;
					nameTextBox.Text = tn.Text;

					propertiesImage.Image = propertiesImageList.Images[0];
					propertiesImage.BackColor = Color.White;
					propertiesLabel1.Visible = false;
					propertiesValue1.Visible = false;
					propertiesLabel2.Visible = false;
					propertiesValue2.Visible = false;
					propertiesLabel3.Visible = false;
					propertiesValue3.Visible = false;
					propertiesLabel4.Visible = false;
					propertiesValue4.Visible = false;

					editPropertyButton1.Enabled = false;
					editPropertyButton1.Visible = false;
					editPropertyButton2.Enabled = false;
					editPropertyButton2.Visible = false;
					break;

				case NodeType.Library:
					typeTextBox.Visible = false;
					typeTextBox.Text = StringConstants.Library;
					nameTextBox.Text = tn.Text;

					propertiesImage.Image = this.propertiesImageList.Images[1];
					propertiesImage.BackColor = Color.White;
					propertiesLabel1.Visible = true;
					propertiesLabel1.Text = StringConstants.Books;
					propertiesValue1.Visible = true;
					propertiesValue1.Text = tn.Nodes.Count.ToString();
					propertiesLabel2.Visible = true;
					propertiesLabel2.Text = StringConstants.Groups;
					propertiesValue2.Visible = true;
					propertiesValue2.Text = loadGroups(ChromaDatabase.GroupsToCSVString(cbtn.Clib.Groups));
					editPropertyButton1.Enabled = true;
					editPropertyButton1.Visible = true;
					editPropertyButton2.Enabled = false;
					editPropertyButton2.Visible = false;
					propertiesLabel3.Visible = false;
					propertiesValue3.Visible = false;
					propertiesLabel4.Visible = false;
					propertiesValue4.Visible = false;
					break;

				case NodeType.ColorBook:
					{
						typeTextBox.Visible = false;
						typeTextBox.Text = StringConstants.ColorBook;
						nameTextBox.Text = tn.Text;

						int cbtype = GetNodeTypeForBook(cbtn.CBook);
						propertiesImage.Image = propertiesImageList.Images[cbtype];
						propertiesImage.BackColor = Color.White;
						// m_isLoading is raised only while SelectedBookIsColorantSet is assigned
						// and then set back to its earlier value, so code that checks the flag
						// treats this assignment as loading rather than a user change.
						bool old = m_isLoading;
						m_isLoading = true;
						SelectedBookIsColorantSet = cbtn.CBook.IsColorantSet;
						m_isLoading = old;
						propertiesLabel1.Visible = true;
						propertiesLabel1.Text = StringConstants.Colors;
						propertiesValue1.Visible = true;
						propertiesValue1.Text = tn.Nodes.Count.ToString();
						propertiesLabel2.Visible = true;
						propertiesLabel2.Text = MasterLocalizationList.DefaultTags;
						propertiesValue2.Visible = true;
						propertiesValue2.Text = makeFieldNamesCSVString(m_bookFieldSetArray);
						editPropertyButton1.Visible = true;
						if (cbtn.CBook.IsColorantSet)
						{
							propertiesLabel3.Visible = true;
							propertiesLabel3.Text = MasterLocalizationList.PrintTechnology;
							propertiesValue3.Visible = true;
							m_printTechnology = cbtn.CBook.PrintTechnology;
							switch (cbtn.CBook.PrintTechnology)
							{
								case PrintTechnologyType.Other:
									propertiesValue3.Text = MasterLocalizationList.Other;
									break;
								case PrintTechnologyType.Flexo:
									propertiesValue3.Text = MasterLocalizationList.Flexo;
									break;
								case PrintTechnologyType.Offset:
									propertiesValue3.Text = MasterLocalizationList.Offset;
									break;
								case PrintTechnologyType.Gravure:
									propertiesValue3.Text = MasterLocalizationList.Gravure;
									break;
								case null:
									propertiesValue3.Text = MasterLocalizationList.NotSet;
									break;
								// A print technology value outside the listed cases throws here,
								// after part of the panel has already been updated.
								default:
									throw new ArgumentOutOfRangeException();
							}
							editPropertyButton2.Enabled = true;
							editPropertyButton2.Visible = true;
							// Anilox volume and units are shown and stored only for flexo; a null
							// volume shows the Not Set text instead of a number.
							if (cbtn.CBook.PrintTechnology == PrintTechnologyType.Flexo)
							{
								m_aniloxVolume = cbtn.CBook.AniloxVolume;
								m_aniloxVolumeUnits = cbtn.CBook.AniloxVolumeUnits;
								propertiesLabel4.Text = MasterLocalizationList.AniloxVolume;
								propertiesValue4.Text = cbtn.CBook.AniloxVolume == null
									? MasterLocalizationList.NotSet
									:
									$"{cbtn.CBook.AniloxVolume} {cbtn.CBook.AniloxVolumeUnitsString}";
								propertiesLabel4.Visible = true;
								propertiesValue4.Visible = true;
							}
							else
							{
								m_aniloxVolume = null;
								m_aniloxVolumeUnits = null;
								propertiesLabel4.Visible = false;
								propertiesValue4.Visible = false;
							}
						}
						else
						{
							propertiesLabel3.Visible = false;
							propertiesValue3.Visible = false;
							propertiesLabel4.Visible = false;
							propertiesValue4.Visible = false;
							editPropertyButton2.Enabled = false;
							editPropertyButton2.Visible = false;
						}
					}
					break;

				case NodeType.ColorBookLocked:
					typeTextBox.Visible = false;
					typeTextBox.Text = StringConstants.ColorBook;
					nameTextBox.Text = tn.Text;

					propertiesImage.Image = propertiesImageList.Images[4];
					propertiesImage.BackColor = Color.White;
					propertiesLabel1.Visible = true;
					propertiesLabel1.Text = StringConstants.Colors;
					propertiesValue1.Visible = true;
					propertiesValue1.Text = tn.Nodes.Count.ToString();
					propertiesLabel2.Visible = false;
					propertiesValue2.Visible = false;
					editPropertyButton1.Enabled = false;
					editPropertyButton1.Visible = false;
					editPropertyButton2.Enabled = false;
					editPropertyButton2.Visible = false;
					propertiesLabel3.Visible = false;
					propertiesValue3.Visible = false;
					propertiesLabel4.Visible = false;
					propertiesValue4.Visible = false;
					break;

				case NodeType.ColorItem:
					typeTextBox.Visible = false;
					typeTextBox.Text = StringConstants.Color;
					nameTextBox.Text = tn.Text;

					propertiesImage.Image = null;
					// A color item tag that already holds a color is used as it is; otherwise the
					// color is taken from the parent book's Colors array at this node's child
					// index and cached on the tag.
					if (cbtn.CObject != null)
					{
						ColorObject co = ((ColorBranchTreeNode)tn.Tag).CObject;

						if (co != null)
						{
							cbtn.CObject = co;
							propertiesImage.BackColor = co.GetColor();
						}
					}
					else if (tn.Parent != null)
					{
						#region Load Selected Color Set Defaults
						ColorObject co = ((ColorBranchTreeNode)tn.Parent.Tag).CBook.Colors[tn.Index];

						// When no color is found the database error is shown and the switch ends
						// early, so the value rows keep whatever the previous selection left in
						// them.
						if (co == null)
						{
							MessageBox.Show(ChromaDatabase.GlobalChromaDatabase.LastError);
							break;
						}

						cbtn.CObject = co;
						propertiesImage.BackColor = co.GetColor();
						#endregion Load Selected Color Set Defaults

					}

					propertiesLabel1.Text = MasterLocalizationList.Labs;
					propertiesLabel1.Visible = true;
					propertiesValue1.Text = concatLabValues(cbtn);
					propertiesValue1.Visible = true;

					propertiesLabel2.Text = "Ch";
					propertiesLabel2.Visible = true;
					propertiesValue2.Text = concatChValues(cbtn);
					propertiesValue2.Visible = true;
					propertiesValue2.Height = propertiesValue1.Height;

					editPropertyButton1.Enabled = false;
					editPropertyButton1.Visible = false;

					propertiesLabel3.Text = StringConstants.IllumObs;
					propertiesLabel3.Visible = true;
					propertiesValue3.Text = illumObsItemName(cbtn);
					propertiesValue3.Visible = true;
					break;

				default:
					typeTextBox.Visible = false;
					nameTextBox.Text = string.Empty;

					propertiesImage.Image = this.propertiesImageList.Images[3];
					propertiesImage.BackColor = Color.White;
					propertiesLabel1.Visible = false;
					propertiesLabel2.Visible = false;
					propertiesLabel3.Visible = false;
					propertiesLabel4.Visible = false;
					propertiesValue1.Visible = false;
					propertiesValue2.Visible = false;
					propertiesValue3.Visible = false;
					propertiesValue4.Visible = false;

					editPropertyButton1.Enabled = false;
					editPropertyButton1.Visible = false;
					editPropertyButton2.Enabled = false;
					editPropertyButton2.Visible = false;
					break;
			}

			// Limits the height of the tag and group value so the visible rows still fit in the
			// table's height from before this update. For example, an original height of 200,
			// value 1 visible with height 20 and margin 6, values 3 and 4 hidden, and a value 2
			// margin of 6 give a maximum of 200 - 26 - 6 = 168. A width of 0 leaves the width
			// unlimited.
			int otherpropertiesheight = (propertiesValue1.Visible ? propertiesValue1.Height + propertiesValue1.Margin.Vertical : 0) +
									   (propertiesValue3.Visible ? propertiesValue3.Height + propertiesValue3.Margin.Vertical : 0) +
									   (propertiesValue4.Visible ? propertiesValue4.Height + propertiesValue4.Margin.Vertical : 0) +
									   propertiesValue2.Margin.Vertical;
			propertiesValue2.MaximumSize = new Size(0, originalHeight - otherpropertiesheight);
			

			this.propertiesPanel.ResumeLayout();
		}
		/// <summary>
		/// make a string that represents the field names, sorted by fieldset order
		/// </summary>
		/// <param name="fieldSetArray"> array of field sets with information</param>
		/// <returns> string representation of the sorted fields </returns>
		private string makeFieldNamesCSVString(ColorFieldSet[] fieldSetArray)
		{
			// The counter i only advances for field sets that have fields, so sets with null
			// ColorFields add no text and leave no gap in the "Tag Set n" numbering.
			string fieldNamesCSV = string.Empty;
			int i = 1;
			for (int j = 0; j < fieldSetArray.Length; j++)
			{
				if (fieldSetArray[j].ColorFields != null)
					fieldNamesCSV += "Tag Set " + i + ": ";
			    if (fieldSetArray[j].ColorFields != null)
			    {
				    foreach (ColorField field in fieldSetArray[j].ColorFields)
				    {
					    fieldNamesCSV += field.Name;
					    fieldNamesCSV += "=";
					    // Only the first value of each field is shown, as Name=Value.
					    fieldNamesCSV += field.Values[0];
					    fieldNamesCSV += COLOR_ITEM_PROP_COMMA;
				    }
			        i++;
			    }
            }

			// Each field is followed by the separator constant, so the trailing commas and spaces
			// are trimmed from the end; an array with no fields gives an empty string.
			return fieldNamesCSV.TrimEnd(new char[] { ',', ' ' });
		}
		/// <summary>
		/// Despite the parameter name, each comma-separated entry is compared with group names, not
		/// ids. Results follow the order of the current user's Groups, and names the user does not
		/// belong to are dropped. For example, "B, A, Z" with user groups A, B, C gives "A" and "B"
		/// in that order, joined by the separator.
		/// </summary>
		private string loadGroups(string selectedIDs)
		{
			int count = 0;
			string groupNames = "";
			int availableGroupsCount = ChromaDatabase.GlobalChromaDatabase.User.Groups.Length;
			string[] selectedGroupIDs = selectedIDs.Split(',');

			for (int i = 0; i < availableGroupsCount; i++)
			{
				if (Contains(selectedGroupIDs, ChromaDatabase.GlobalChromaDatabase.User.Groups[i].Name))
				{
					if (count > 0) groupNames += COLOR_ITEM_PROP_COMMA;
					groupNames += ChromaDatabase.GlobalChromaDatabase.User.Groups[i].Name;
					count++;
				}
			}

			return groupNames;
		}
		/// <summary>
		/// Entries are trimmed before the comparison, so " Sales" matches "Sales", but the match is
		/// case-sensitive.
		/// </summary>
		private bool Contains(string[] selectedGroupIDs, string Name)
		{
			for (int i = 0; i < selectedGroupIDs.Count(); i++)
			{
				string SGID = selectedGroupIDs[i].Trim();
				if (SGID == Name) return true;
			}
			return false;
		}
		private string concatLabValues(ColorBranchTreeNode cbtn)
		{
			string labStr = "";

			if (cbtn != null && cbtn.Type == NodeType.ColorItem)
			{
				// get the colorvalues from the cobject
				if (cbtn.CObject != null)
				{
					// GetLabch supplies L, a, b at indexes 0 to 2 and C, h at 3 and 4. Each value
					// is rounded to two places with decimal.Round, which rounds a midpoint to
					// even, so 52.345 shows as "52.34". Tags that are not color items or have no
					// color give an empty string.
					double[] lch = cbtn.CObject.GetLabch();

					decimal L = (decimal)lch[0];
					decimal a = (decimal)lch[1];
					decimal b = (decimal)lch[2];

					labStr = decimal.Round(L, 2).ToString("F2") + COLOR_ITEM_PROP_COMMA;
					labStr += decimal.Round(a, 2).ToString("F2") + COLOR_ITEM_PROP_COMMA;
					labStr += decimal.Round(b, 2).ToString("F2");
				}
			}

			return labStr;
		}
		private string illumObsItemName(ColorBranchTreeNode cbtn)
		{
			string labStr = "";

			if (cbtn != null && cbtn.Type == NodeType.ColorItem)
			{
				// get the colorvalues from the cobject
				if (cbtn.CObject != null)
				{
					IlluminantType illumType = cbtn.CObject.GetIlluminantType();
					ObserverType obsType = cbtn.CObject.GetObserverType();

					// Produces the illuminant and observer enum names joined by a slash, or an
					// empty string when the node is not a color item or has no color.
					labStr = $"{illumType.ToString():S}/{obsType.ToString():S}";
				}
			}

			return labStr;
		}
		private string concatChValues(ColorBranchTreeNode cbtn)
		{
			string labStr = "";

			if (cbtn != null && cbtn.Type == NodeType.ColorItem)
			{
				// get the colorvalues from the cobject
				if (cbtn.CObject != null)
				{
					double[] lch = cbtn.CObject.GetLabch();

					// C and h come from the same GetLabch array as the Lab values and use the same
					// rounding and two-decimal format.
					decimal C = (decimal)lch[3];
					decimal h = (decimal)lch[4];

					labStr = decimal.Round(C, 2).ToString("F2") + COLOR_ITEM_PROP_COMMA;
					labStr += decimal.Round(h, 2).ToString("F2");
				}
			}

			return labStr;
		}
		/// <summary>
		/// load the book data grid with the colors or book selectors for selected libary
		/// </summary>
		/// <param name="tn"></param>
		private void loadSelectedWorkbenchView(TreeNode tn)
		{
			// loadedLibraryNode is cleared before every dispatch, so only the library loading path
			// can set it again. Locked and unlocked books load the same way, and focus goes back
			// to the tree so keyboard navigation goes on there.
			ColorBranchTreeNode cbtn = tn.Tag as ColorBranchTreeNode;

			if (cbtn != null)
			{
				this.loadedLibraryNode = null;

				switch (cbtn.Type)
				{
					case NodeType.Root:
						break;

					case NodeType.Library:
						{
							#region show library book selectors
							loadBookGridView(tn);
							#endregion show library book selectors
						}
						break;

					case NodeType.ColorBook:
						{
							#region show book
							loadColorBook(tn, false);
							#endregion show book
						}
						break;

					case NodeType.ColorBookLocked:
						{
							#region show book
							loadColorBook(tn, false);
							#endregion show book
						}
						break;
				}

				colorTreeView.Focus();
			}
		}
		/// <summary>
		/// update the node and the label using the preferred node font
		/// so the text is correct and the node selected color spans the entire tree view pane
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void colorTreeView_DrawNode(object sender, DrawTreeNodeEventArgs e)
		{
			// DrawDefault starts as true, so any node that leaves early (no tag, zero X bounds,
			// not visible) or fails before the flag is cleared is drawn by the control itself.
			e.DrawDefault = true;
			try
			{
				ColorBranchTreeNode tn = e.Node.Tag as ColorBranchTreeNode;

				// While a rename is in progress the node text can be empty, and the cached name is
				// drawn in its place for libraries and books.
				if (e.Node.Text == "" && CachRenameNodeText != null)
				{
					if (tn.Type == NodeType.Library || tn.Type == NodeType.ColorBook)
					{
						e.Node.Text = CachRenameNodeText;
					}
				}

				if (tn != null)
				{
					if (e.Node.Bounds.X == 0) return;
					if (!e.Node.IsVisible) return;

					// update label editing status
					checkLabelEdit(e.Node);

					// don't use default draw
					e.DrawDefault = false;

					bool selected = e.Node.IsEditing || e.Node.IsSelected;
					System.Drawing.Brush textBrush = Zalterix.Utilities.TextBrush;
					System.Drawing.Brush nodeBrush = selected ? Zalterix.Utilities.HiliteBrush : new System.Drawing.SolidBrush(e.Node.TreeView.BackColor);
					System.Drawing.Rectangle nodeRect = e.Bounds;
					// The highlight rectangle is stretched to the right edge of the form, so the
					// selection color fills the whole row and not just the label.
					nodeRect.Width = this.Width - nodeRect.Left;

					// draw selection/editing highlight
					e.Graphics.FillRectangle(nodeBrush, nodeRect);

					// color swatch if its a color item node
					if (tn.Type == NodeType.ColorItem)
					{
						System.Drawing.Rectangle swatchRect = e.Node.Bounds;
						// The swatch sits just left of the label, COLOR_SWATCH_WIDTH pixels wide,
						// and is inset 4 pixels from the top of the row.
						swatchRect.X -= COLOR_SWATCH_WIDTH;
						swatchRect.Width = COLOR_SWATCH_WIDTH;
						swatchRect.Y += 4;
						swatchRect.Height -= 4;

						// The swatch color is looked up by the node's position in its parent, so
						// child order must match the order of the non-null entries in the book's Colors array.
						ColorObject cobj = ((((ColorBranchTreeNode)e.Node.Parent.Tag).CBook).Colors.Where(c => c != null).ElementAt(e.Node.Index));
						System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(cobj.GetColor());

						e.Graphics.FillRectangle(brush, swatchRect);

						brush.Dispose();
					}

					// draw node's text
					System.Drawing.Font nodeFont = e.Node.NodeFont;
					if (nodeFont == null) nodeFont = ((System.Windows.Forms.TreeView)sender).Font;

					// The text is drawn from tn.Label rather than the node text, 7 pixels right of
					// the row start after the inflate and shift, and centered vertically.
					System.Drawing.Rectangle strRect = System.Drawing.Rectangle.Inflate(e.Bounds, 2, 0);
					strRect.X += 5;
					strRect.Width += TREEVIEW_NODE_WIDTH_OFFSET;
					System.Drawing.StringFormat strFormat = new System.Drawing.StringFormat();
					strFormat.LineAlignment = System.Drawing.StringAlignment.Center;

					e.Graphics.DrawString(tn.Label, nodeFont, textBrush, strRect, strFormat);

					// draw surrounding line accross the treeview
					System.Drawing.Point pStart = new System.Drawing.Point(0, e.Bounds.Bottom - 1);
					// A gray line along the bottom of each row across the full width separates the
					// nodes.
					System.Drawing.Point pEnd = new System.Drawing.Point(this.Width - 1, e.Bounds.Bottom - 1);
					e.Graphics.DrawLine(Zalterix.Utilities.GrayOutlinePen, pStart, pEnd);
				}
			}
			catch (Exception ex)
			{
				// Drawing errors are only written to the console, so a failing node is left partly
				// drawn instead of stopping the paint.
				Console.WriteLine("ColorBranchTreeView: " + ex.Message);
			}
		}
		/// <summary>
		/// Helper method to return a node's bounds, to account for labels which
		/// are truncated, this method will construct a graphics from the current
		/// tree view control and returns a updated rectangle to use in some certain
		/// situations.
		/// </summary>
		/// <param name="node"></param>
		/// <returns></returns>
		private System.Drawing.Rectangle NodeBounds(TreeNode node, string nodeText)
		{
			// get the bounds.
			System.Drawing.Rectangle nodeBounds = node.Bounds;

			// create a graphics.
			System.Drawing.Graphics g = colorTreeView.CreateGraphics();

			// get the width of the node.
			int nodeWidth = (int)g.MeasureString(nodeText, node.NodeFont).Width + 6;

			// shift over the bounds and inflate.
			nodeBounds.Offset(nodeWidth, 0);
			nodeBounds = System.Drawing.Rectangle.Inflate(nodeBounds, nodeWidth, 0);

			// dispose the graphics
			g.Dispose();

			return nodeBounds;
		}

		/// <summary>
		/// Each of these type checks returns false for a null node or a tag that is not a
		/// ColorBranchTreeNode. isColorBookNode matches only unlocked books, so locked books fail
		/// every check below except the library and root ones.
		/// </summary>
		private bool isRootNode(TreeNode tn)
		{
			bool isRoot = false;
			if (tn != null)
			{
				ColorBranchTreeNode cbtn = tn.Tag as ColorBranchTreeNode;

				if (cbtn != null)
				{
					if (cbtn.Type == NodeType.Root)
						isRoot = true;
				}
			}

			return isRoot;
		}
		private bool isColorBookNode(TreeNode tn)
		{
			bool isColorBook = false;
			if (tn != null)
			{
				ColorBranchTreeNode cbtn = tn.Tag as ColorBranchTreeNode;

				if (cbtn != null)
				{
					if (cbtn.Type == NodeType.ColorBook)
						isColorBook = true;
				}
			}

			return isColorBook;
		}
		private bool isLibraryNode(TreeNode tn)
		{
			bool isLibrary = false;
			if (tn != null)
			{
				ColorBranchTreeNode cbtn = tn.Tag as ColorBranchTreeNode;

				if (cbtn != null)
				{
					if (cbtn.Type == NodeType.Library)
						isLibrary = true;
				}
			}

			return isLibrary;
		}
		private bool isColorItemNode(TreeNode tn)
		{
			bool isColorItem = false;
			if (tn != null)
			{
				ColorBranchTreeNode cbtn = tn.Tag as ColorBranchTreeNode;

				if (cbtn != null)
				{
					if (cbtn.Type == NodeType.ColorItem)
						isColorItem = true;
				}
			}

			return isColorItem;
		}

		/// <summary>
		/// Each of these enable helpers looks only at the current selection: root allows a new
		/// library; a library allows a new book, a book import and delete; an unlocked book allows
		/// export and delete; tag import also needs the book not to be a colorant set.
		/// </summary>
		private bool treeViewNewLibraryButtonEnabled()
		{
			bool enabled = false;

			if (isRootNode(colorTreeView.SelectedNode))
				enabled = true;

			return enabled;
		}
		private bool treeViewNewColorBookButtonEnabled()
		{
			bool enabled = false;

			if (isLibraryNode(colorTreeView.SelectedNode))
				enabled = true;

			return enabled;
		}
		private bool treeViewImportTagsButtonEnabled()
		{
			bool enabled = false;

			if (isColorBookNode(colorTreeView.SelectedNode) && !SelectedBookIsColorantSet)
				enabled = true;

			return enabled;
		}
		private bool treeViewImportColorBookButtonEnabled()
		{
			bool enabled = false;

			if (isLibraryNode(colorTreeView.SelectedNode))
				enabled = true;

			return enabled;
		}
		private bool treeViewExportColorBookButtonEnabled()
		{
			bool enabled = false;

			if (isColorBookNode(colorTreeView.SelectedNode))
				enabled = true;

			return enabled;
		}
		private bool treeViewDeleteButtonEnabled()
		{
			bool enabled = false;

			if (isLibraryNode(colorTreeView.SelectedNode))
			{
				enabled = true;
			}
			else if (isColorBookNode(colorTreeView.SelectedNode))
			{
				enabled = true;
			}
			return enabled;
		}
		#endregion Private Methods

	}
}
