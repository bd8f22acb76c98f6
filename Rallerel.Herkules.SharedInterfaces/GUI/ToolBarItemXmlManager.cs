/*
 * Converts an array of ToolDisplayProperties to an XML document and back. SaveFile builds a
 * ToolBarItems root with three lists in fixed order, ToolList, ToolBarList and MenuList, then
 * writes one ToolBarItem per tool. Toolbars and menu items are stored once each in their own
 * lists, and tools refer to them by Guid. LoadFromXml and LoadFromFile parse a document, find the
 * three lists by position and rebuild each tool, resolving those Guid references with XPath
 * lookups. Every public call replaces the shared XmlFile and list-node fields, so calls on one
 * instance must not overlap.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using System.Collections;
using System.Drawing.Imaging;

using Rallerel.Herkules.SharedInterfaces.Resourcen;

namespace Rallerel.Herkules.SharedInterfaces.GUI
{
	// <summary>
	// Zusammenfassung für ToolBarItemXmlManager.
	// </summary>
	public class ToolBarItemXmlManager
	{
		#region Constructor
		/// <summary>
		/// Nothing is set up here; each SaveFile or Load call builds all the state it uses.
		/// </summary>
		public ToolBarItemXmlManager()
		{
			
		}
		#endregion
		#region Methods
		/// <summary>
		/// Speichert eine Definition der ToolBar in eindef. XML-Datei
		/// 
		/// </summary>
		/// <param name="FileName">Datei in der die Einstellungen gespeichert werden sollen</param>
		/// <param name="Items">Die ToolBar Items</param>
		public void SaveFile(string FileName,ToolDisplayProperties[] Items)
		{
			// A fresh document on every call drops anything left from an earlier save or load.
			XmlFile = new XmlDocument();
			XmlNode xRootElement = XmlFile.CreateElement("ToolBarItems");
			XmlFile.AppendChild(xRootElement);

			// The declaration is inserted before the root, which has already been appended, so
			// Save writes it first.
			XmlDeclaration xml = XmlFile.CreateXmlDeclaration("1.0", "utf-8", "yes");
			XmlFile.InsertBefore(xml, xRootElement);

			// The three lists are appended in this order because Load finds them only by child
			// position 0, 1 and 2.
			ToolListNode = XmlFile.CreateElement("ToolList");
			XmlFile.DocumentElement.AppendChild(ToolListNode);

			ToolBarListNode = XmlFile.CreateElement("ToolBarList");
			XmlFile.DocumentElement.AppendChild(ToolBarListNode);

			MenuListNode = XmlFile.CreateElement("MenuList");
			XmlFile.DocumentElement.AppendChild(MenuListNode);

			// A tool whose ToolId is already in ToolList is skipped, so with two items sharing an
			// id only the first is written.
			foreach(ToolDisplayProperties s in Items)
			{
				AddToolBarItem(s);				
			}

			// Save writes the document to the given path, replacing any existing file.
			XmlFile.Save(FileName);
		}

		public ToolDisplayProperties[] LoadFromXml(string Xml)
		{
			XmlFile=new XmlDocument();
			// With no resolver set, parsing does not fetch external resources such as a DTD.
			XmlFile.XmlResolver=null;
			// LoadXml takes XML text, not a file path; LoadFromFile is the path-based variant.
			XmlFile.LoadXml(Xml);
			return Load();
		}

		public ToolDisplayProperties[] LoadFromFile(string FileName)
		{
			XmlFile = new XmlDocument();
			XmlFile.XmlResolver = null;
			XmlFile.Load(FileName);
			return Load();
		}

		private ToolDisplayProperties[] Load()
		{
			ToolDisplayProperties[] Tools;
			// Any other root name is rejected. A valid root must also have the three lists as its
			// first three child nodes, in the order SaveFile writes them.
			if(XmlFile.DocumentElement.LocalName == "ToolBarItems")
			{
				ToolListNode = XmlFile.DocumentElement.ChildNodes[0];
				ToolBarListNode = XmlFile.DocumentElement.ChildNodes[1];
				MenuListNode = XmlFile.DocumentElement.ChildNodes[2];
				Tools = LoadToolBarItems();
			}
			else
			{
				throw new XmlException("Keine gültige ToolItem XML Datei");
			}

			return Tools;
		}

		#endregion
		#region Load

		/// <summary>
		/// Builds one ToolDisplayProperties per ToolBarItem element, in document order. Child
		/// elements are matched by name, unknown names are ignored and missing ones leave the
		/// property as ToolDisplayProperties initializes it. Bad enum names, Guids or base64 text
		/// make the whole load throw.
		/// </summary>
		private ToolDisplayProperties[] LoadToolBarItems()
		{
			ArrayList Tools=new ArrayList();

			foreach(XmlNode xToolNode in ToolListNode.ChildNodes)
			{
				ToolDisplayProperties ToolTemp = new ToolDisplayProperties();
				foreach(XmlNode xToolChilds in xToolNode.ChildNodes)
				{
					if(xToolChilds.Name == "caption")
					{
						ToolTemp.Caption = xToolChilds.InnerText;
					}
					else if(xToolChilds.Name == "toolType")
					{
						// Enum.Parse reads the name written by ToString on save, for example
						// "Button".
						ToolTemp.ToolType = (ToolType)Enum.Parse(typeof(ToolType),xToolChilds.InnerText);
					}
					else if(xToolChilds.Name == "shortCut")
					{
						// SaveFile leaves out shortCut when it is Shortcut.None, so a missing
						// element here corresponds to None on save.
						ToolTemp.ShortCut = (Shortcut)Enum.Parse(typeof(Shortcut),xToolChilds.InnerText);
					}
					else if(xToolChilds.Name == "toolId")
					{
						ToolTemp.ToolId = new Guid(xToolChilds.InnerText);
					}
					else if(xToolChilds.Name == "toolTip")
					{
						ToolTemp.ToolTip = xToolChilds.InnerText;
					}
					else if(xToolChilds.Name == "smallImage")
					{
						// The MemoryStream is kept open because an Image created by
						// Image.FromStream needs its stream for the image's lifetime.
						byte[] imageData = Convert.FromBase64String(xToolChilds.InnerText);
						System.IO.MemoryStream Memory = new System.IO.MemoryStream(imageData);
						ToolTemp.SmallImage = (Bitmap)Image.FromStream(Memory);						
					}
					else if(xToolChilds.Name == "largeImage")
					{
						byte[] imageData = Convert.FromBase64String(xToolChilds.InnerText);
						System.IO.MemoryStream Memory = new System.IO.MemoryStream(imageData);
						ToolTemp.LargeImage = (Bitmap)Image.FromStream(Memory);						
						
					}
					else if(xToolChilds.Name == "toolBarId")
					{
						// The whole tool node is passed so that the group indexes stored on this
						// tool can be read, whichever order its children come in.
						ToolTemp.ToolBar = LoadToolBarSettings(new Guid(xToolChilds.InnerText),xToolNode);
					}
					else if(xToolChilds.Name == "menuItemId")
					{
						// Returns null when no MenuItem has this id, leaving the tool without a
						// menu.
						ToolTemp.Menu = LoadMenuItem(new Guid(xToolChilds.InnerText));
					}					
					
				}
				Tools.Add(ToolTemp);				
			}
			// Converts the untyped ArrayList into a typed array, keeping the document order.
			return (ToolDisplayProperties[])Tools.ToArray(typeof(ToolDisplayProperties)) ;
		}

		/// <summary>
		/// Ids are compared as exact strings; both writing and lookup use Guid.ToString, so the
		/// formats match.
		/// </summary>
		private XmlNodeList FindToolBarItem(Guid toolBarItemId)
		{
			string xPath="/ToolBarItems/ToolList/ToolBarItem[attribute::id='"+toolBarItemId.ToString()+"']";
			return XmlFile.SelectNodes(xPath);
		}

		/// <summary>
		/// Writes one ToolBarItem unless one with the same id attribute already exists, in which
		/// case the call does nothing.
		/// </summary>
		private void AddToolBarItem(ToolDisplayProperties toolBarItem)
		{ 
			//Find the ToolBarItem by its ID...

			XmlNodeList TempNodes = FindToolBarItem(toolBarItem.ToolId);

			if(TempNodes.Count == 0)
			{

				//  < ToolBarItem id="00000000-0000-0000-0000-000000000001">
				XmlNode ToolBarItem = XmlFile.CreateElement("ToolBarItem");
				// The id attribute is what FindToolBarItem matches; Load reads the toolId child
				// element instead.
				XmlAttribute tAttribute2 = XmlFile.CreateAttribute("id");
				tAttribute2.Value = toolBarItem.ToolId.ToString();
				XmlAttribute tAttribute3 = XmlFile.CreateAttribute("name");
				tAttribute3.Value = toolBarItem.Caption;
				ToolBarItem.Attributes.Append(tAttribute2);
				ToolBarItem.Attributes.Append(tAttribute3);
				//    < caption > TestCaption</caption>
                                XmlNode node = XmlFile.CreateElement("caption");
                                node.InnerText = toolBarItem.Caption;
                                ToolBarItem.AppendChild(node);
                                //    < toolType > Button</toolType>
                                node = XmlFile.CreateElement("toolType");
                                node.InnerText = toolBarItem.ToolType.ToString();
                                ToolBarItem.AppendChild(node);
                                //    < shortCut > CtrlN</shortCut>
                                if (toolBarItem.ShortCut != Shortcut.None)
                                {
                                    node = XmlFile.CreateElement("shortCut");
                                    node.InnerText = toolBarItem.ShortCut.ToString();
                                    ToolBarItem.AppendChild(node);
                                }
                                //    < toolId> 761b6a11-0c7e-11da-9d1b-e1e1f5cb9f8d</toolId>
                                node = XmlFile.CreateElement("toolId");
                                node.InnerText = toolBarItem.ToolId.ToString();
                                ToolBarItem.AppendChild(node);
                                //    < toolTip > New File</toolTip>
                                if (toolBarItem.ToolTip != null)
                                {
                                    node = XmlFile.CreateElement("toolTip");
                                    node.InnerText = toolBarItem.ToolTip;
                                    ToolBarItem.AppendChild(node);
                                }
                                //    <smallImage>AA..basd</smalllImage>
                                if (toolBarItem.SmallImage != null)
                                {
                                    node = XmlFile.CreateElement("smallImage");
                                    // The image is saved as PNG into memory and stored as base64
                                    // text.
                                    System.IO.MemoryStream Memory = new System.IO.MemoryStream();
                                    toolBarItem.SmallImage.Save(Memory, ImageFormat.Png);
                                    // ToArray returns the PNG data only, without the unused rest of
                                    // the stream's buffer.
                                    byte[] imageData = Memory.ToArray();

                                    node.InnerText = Convert.ToBase64String(imageData);
                                    ToolBarItem.AppendChild(node);
                                }
                                //    <largeImage>AA..basd</largeImage>
                                if (toolBarItem.LargeImage != null)
                                {
                                    node = XmlFile.CreateElement("largeImage");
                                    System.IO.MemoryStream Memory = new System.IO.MemoryStream();
                                    // Same encoding as the small image, so both decode the same
                                    // way in LoadToolBarItems.
                                    toolBarItem.LargeImage.Save(Memory, ImageFormat.Png);
                                    byte[] imageData = Memory.ToArray();
                                    node.InnerText = Convert.ToBase64String(imageData);
                                    ToolBarItem.AppendChild(node);
                                }
                                //    <toolBarId>761b6a12-0c7e-11da-9d1b-e1e1f5cb9f8d</toolBarId>
                                if (toolBarItem.ToolBar != null)
                                {
                                    // The group indexes are stored on the tool item, not on the
                                    // toolbar entry. For example, two tools on one toolbar with
                                    // GroupIndex 1 and 2 produce a single ToolBar entry, and each
                                    // tool keeps its own index.
                                    node = XmlFile.CreateElement("toolBarId");
                                    node.InnerText = toolBarItem.ToolBar.ToolBarId.ToString();
                                    ToolBarItem.AppendChild(node);
                                    node = XmlFile.CreateElement("toolBarGroupIndex");
                                    node.InnerText = toolBarItem.ToolBar.GroupIndex.ToString();
                                    ToolBarItem.AppendChild(node);
                                    node = XmlFile.CreateElement("toolBarGroupInternalIndex");
                                    node.InnerText = toolBarItem.ToolBar.GroupInternalIndex.ToString();
                                    ToolBarItem.AppendChild(node);
                                    // Adds the toolbar to ToolBarList only the first time its id
                                    // is seen.
                                    AddToolBar(toolBarItem.ToolBar);
                                }
                                if (toolBarItem.Menu != null)
                                {
                                    // AddMenuItem also adds the menu's whole parent chain.
                                    node = XmlFile.CreateElement("menuItemId");
                                    node.InnerText = toolBarItem.Menu.MenuItemId.ToString();
                                    ToolBarItem.AppendChild(node);
                                    AddMenuItem(toolBarItem.Menu);
                                }


				// Appended only after all children are built; the duplicate check for later tools
				// finds it from this point on.
				ToolListNode.AppendChild(ToolBarItem);
			}
		}

		/// <summary>
		/// Returns null when no ToolBar has this id. Id and caption come from the shared ToolBar
		/// entry, and the group indexes come from the tool's own node.
		/// </summary>
		private ToolBarSettings LoadToolBarSettings(Guid toolBarId,XmlNode toolItemNode)
		{
			ToolBarSettings result=null;

			XmlNodeList TempNode = FindToolBar(toolBarId);

			if(TempNode.Count>0)
			{
				result=new ToolBarSettings();
				
				// Only the first match is used; AddToolBar never writes two entries with the same
				// id.
				foreach(XmlNode node in TempNode[0].ChildNodes)
				{
					if(node.Name == "toolBarId")
					{
						result.ToolBarId = new Guid(node.InnerText);						
					}
					else if(node.Name == "toolBarName")
					{
						result.Caption = node.InnerText;
					}
				}
				foreach(XmlNode node in toolItemNode.ChildNodes )
				{
					if(node.Name == "toolBarGroupIndex")
					{
						// int.Parse throws FormatException if the text is not a number.
						result.GroupIndex=int.Parse(node.InnerText);
					}
					else if(node.Name =="toolBarGroupInternalIndex")
					{
						result.GroupInternalIndex=int.Parse(node.InnerText);
					}

				}
			}
			return  result;
		}
		private XmlNodeList FindToolBar(Guid toolBarId)
		{
			// @id is the short form of attribute::id used by the other finders.
			string xPath="/ToolBarItems/ToolBarList/ToolBar[@id='"+toolBarId.ToString()+"']";
			return XmlFile.SelectNodes(xPath);
		}
		/// <summary>
		/// The id is written both as an attribute, which FindToolBar matches, and as a toolBarId
		/// child element, which LoadToolBarSettings reads.
		/// </summary>
		private void AddToolBar(ToolBarSettings toolBar)
		{
			
			if(FindToolBar(toolBar.ToolBarId).Count == 0)
			{
				XmlNode ToolBarNode = XmlFile.CreateElement("ToolBar");
				XmlAttribute tAttribute2 = XmlFile.CreateAttribute("id");
				tAttribute2.Value = toolBar.ToolBarId.ToString();
				XmlAttribute tAttribute3 = XmlFile.CreateAttribute("name");
				tAttribute3.Value = toolBar.Caption;
				ToolBarNode.Attributes.Append(tAttribute2);
				ToolBarNode.Attributes.Append(tAttribute3);

				XmlNode node = XmlFile.CreateElement("toolBarId");
				node.InnerText = toolBar.ToolBarId.ToString();
				ToolBarNode.AppendChild(node);

				node = XmlFile.CreateElement("toolBarName");
				node.InnerText = toolBar.Caption;
				ToolBarNode.AppendChild(node);
				
				ToolBarListNode.AppendChild(ToolBarNode);


			}
		}

		/// <summary>
		/// Resolves the parent chain recursively, building a new MenuSettings at every level. Two
		/// items with the same parent therefore get two separate parent objects after loading.
		/// </summary>
		private MenuSettings LoadMenuItem(Guid menuItemId)
		{
			MenuSettings result=null;
			XmlNodeList TempNode = FindMenuItem(menuItemId);

			if(TempNode.Count>0)
			{
				result=new MenuSettings();
				foreach(XmlNode node in TempNode[0].ChildNodes)
				{
					if(node.Name == "menuItemId")
					{
						result.MenuItemId = new Guid(node.InnerText);
					}
					else if(node.Name == "menuItemName")
					{
						result.Caption = node.InnerText;
					}
					else if(node.Name == "groupIndex")
					{
						result.GroupIndex=int.Parse(node.InnerText);
					}
					else if(node.Name =="groupInternalIndex")
					{
						result.GroupInternalIndex=int.Parse(node.InnerText);
					}
					else if(node.Name == "parentMenuItemId")
					{
						// An unknown parent id gives a null ParentMenuItem rather than an error.
						result.ParentMenuItem=LoadMenuItem(new Guid(node.InnerText));
					}

				}
			}
			return  result;
		}
		private XmlNodeList FindMenuItem(Guid menuItemId)
		{
			string xPath="/ToolBarItems/MenuList/MenuItem[attribute::id='"+menuItemId.ToString()+"']";
			return XmlFile.SelectNodes(xPath);
		}
		/// <summary>
		/// The parent is added before this item's element is appended, so parents come before their
		/// children in MenuList. For example, "Open" with parent "File" writes File first, then
		/// Open. If the item already exists, its parents are skipped too, because they were added
		/// along with it.
		/// </summary>
		private void AddMenuItem(MenuSettings menuItem)
		{
			if(FindMenuItem(menuItem.MenuItemId).Count == 0)
			{
				XmlNode ToolBarNode = XmlFile.CreateElement("MenuItem");
				XmlAttribute tAttribute2 = XmlFile.CreateAttribute("id");
				tAttribute2.Value = menuItem.MenuItemId.ToString();
				XmlAttribute tAttribute3 = XmlFile.CreateAttribute("name");
				tAttribute3.Value = menuItem.Caption;
				ToolBarNode.Attributes.Append(tAttribute2);
				ToolBarNode.Attributes.Append(tAttribute3);

				XmlNode node = XmlFile.CreateElement("menuItemId");
				node.InnerText = menuItem.MenuItemId.ToString();
				ToolBarNode.AppendChild(node);

				node = XmlFile.CreateElement("menuItemName");
				node.InnerText = menuItem.Caption;
				ToolBarNode.AppendChild(node);

				node = XmlFile.CreateElement("groupIndex");
				node.InnerText = menuItem.GroupIndex.ToString();
				ToolBarNode.AppendChild(node);

				node = XmlFile.CreateElement("groupInternalIndex");
				node.InnerText = menuItem.GroupInternalIndex.ToString();
				ToolBarNode.AppendChild(node);

				if(menuItem.ParentMenuItem!=null)
				{
					node = XmlFile.CreateElement("parentMenuItemId");
					node.InnerText = menuItem.ParentMenuItem.MenuItemId.ToString();
					ToolBarNode.AppendChild(node);

					AddMenuItem(menuItem.ParentMenuItem);
				}
				MenuListNode.AppendChild(ToolBarNode);
			}
			
		}
		#endregion
		#region Member Variables
		/// <summary>
		/// State shared by all methods: SaveFile or Load sets these fields, and the private helpers
		/// read and append to them.
		/// </summary>
		XmlDocument XmlFile;
		XmlNode ToolListNode;
		XmlNode ToolBarListNode;
		XmlNode MenuListNode;
		#endregion
	}
}
