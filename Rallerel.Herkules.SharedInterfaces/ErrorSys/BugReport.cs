/*
 * Holds a bug report as a header plus call stack, screenshot and module lists, and copies it to
 * and from an XML file. The constructor creates all four parts, so the getters never return null
 * and callers fill the lists in place. SaveToXml writes Header, CallStack, ScreenShots and
 * ModuleList under one BugReport root. LoadFromXml finds those sections by tag name anywhere in
 * the document, so their order in the file does not matter when reading.
 */
using System;
using System.Xml;
using System.Text; 
using System.Windows.Forms;
using Rallerel.Herkules.SharedInterfaces.ErrorSys;

namespace Rallerel.Herkules.SharedInterfaces.ErrorSys 
{
	public class BugReport
	{
		private BugReportHeader _header;
		private BugReportScreenShotItemList _screenShots;
		private BugReportCallStackItemList _callstack;
		private BugReportModuleItemList _moduleList;

		public BugReport()
		{
			_header = new BugReportHeader();
			_screenShots = new BugReportScreenShotItemList();
			_callstack = new BugReportCallStackItemList();
			_moduleList = new BugReportModuleItemList();

		}

		public BugReportHeader Header
		{
			get
			{
				return _header;
			}
		}
		public BugReportScreenShotItemList ScreenShots
		{
			get
			{
				return _screenShots;
			}
		}
		public BugReportCallStackItemList Callstack
		{
			get
			{
				return _callstack;
			}
		}
		public BugReportModuleItemList ModuleList
		{
			get
			{
				return _moduleList;
			}
		}

		/// <summary>
		/// Builds a fresh report from the file. Each header field comes from the first element with
		/// its tag anywhere in the document, and a missing tag leaves that field null. Errors from
		/// XmlDocument.Load, such as a missing file or malformed XML, reach the caller.
		/// </summary>
		static public BugReport LoadFromXml(string fileName)
		{
			BugReport On = new BugReport();
			XmlDocument doc = new XmlDocument();
			// Without a resolver, DTDs and external entities named in the file are not fetched.
			doc.XmlResolver = null;
			doc.Load(fileName);

			// BugReport->Header
			XmlNodeList lazyLoadQuery = doc.GetElementsByTagName("ErrorText");
			if( lazyLoadQuery.Count>0)
			{
				On.Header.ErrorText = lazyLoadQuery[0].InnerText;
			}
			lazyLoadQuery = doc.GetElementsByTagName("ProgrammName");
			if( lazyLoadQuery.Count>0)
			{
				On.Header.ProgrammName = lazyLoadQuery[0].InnerText;
			}
			lazyLoadQuery = doc.GetElementsByTagName("ProgrammVersion");
			if( lazyLoadQuery.Count>0)
			{
				On.Header.ProgrammVersion = lazyLoadQuery[0].InnerText;
			}
			lazyLoadQuery = doc.GetElementsByTagName("ProgrammSerial");
			if( lazyLoadQuery.Count>0)
			{
				On.Header.ProgrammSerial = lazyLoadQuery[0].InnerText;
			}
			lazyLoadQuery = doc.GetElementsByTagName("ProgrammID");
			if( lazyLoadQuery.Count>0)
			{
				On.Header.ProgrammID = lazyLoadQuery[0].InnerText;
			}

			// BugReport->Callstack
			lazyLoadQuery = doc.GetElementsByTagName("CallStack");
			if( lazyLoadQuery.Count>0)
			{
				XmlNode csNode = lazyLoadQuery[0];
				// Every child of the first CallStack element becomes one item, whatever its tag.
				// Inside an item, values are looked up by element name, so their order is free and
				// a missing one keeps its default.
				foreach(XmlNode node in csNode.ChildNodes)
				{
					BugReportCallStackItem csItem = new BugReportCallStackItem();
					XmlElement lqElement =null;
					lqElement = node["FunctionName"];
					if( lqElement != null)
					{
						csItem.FunctionName = lqElement.InnerText;
					}
					lqElement = node["SourceFileName"];
					if( lqElement != null)
					{
						csItem.SourceFileName = lqElement.InnerText;
					}
					lqElement = node["Line"];
					if( lqElement != null)
					{
						// int.Parse throws on text that is not an integer, including an empty
						// element, and that aborts the whole load.
						csItem.LineNumber = int.Parse(lqElement.InnerText);
					}
					lqElement = node["ThreadId"];
					if( lqElement != null)
					{
						csItem.ThreadId = int.Parse(lqElement.InnerText);
					}
					On.Callstack.Add(csItem);
				}
			}
			
			// BugReport->ModuleList
			lazyLoadQuery = doc.GetElementsByTagName("ModuleList");
			if( lazyLoadQuery.Count>0)
			{
				XmlNode modNode = lazyLoadQuery[0];
				// Same pattern as the call stack: one module item per child node of the first
				// ModuleList element.
				foreach(XmlNode node in modNode.ChildNodes)
				{
					BugReportModuleItem modItem = new BugReportModuleItem();
					XmlElement lqElement =null;
					lqElement = node["ModuleName"];
					if( lqElement != null)
					{
						modItem.ModuleName = lqElement.InnerText;
					}
					lqElement = node["ModuleVersion"];
					if( lqElement != null)
					{
						modItem.ModuleVersion = lqElement.InnerText;
					}
					lqElement = node["ModuleDescription"];
					if( lqElement != null)
					{
						modItem.ModuleDescription = lqElement.InnerText;
					}
					On.ModuleList.Add(modItem);
				}
			}

			// BugReport->ScreenShots
			lazyLoadQuery = doc.GetElementsByTagName("ScreenShots");
			if( lazyLoadQuery.Count>0)
			{
				XmlNode modNode = lazyLoadQuery[0];
				foreach(XmlNode node in modNode.ChildNodes)
				{
					BugReportScreenShotItem modItem = new BugReportScreenShotItem();
					XmlElement lqElement =null;
					lqElement = node["MonitorIndex"];
					if( lqElement != null)
					{
						// As with Line, non-integer text here throws and stops the load.
						modItem.MonitorIndex = int.Parse(lqElement.InnerText);
					}
					lqElement = node["FileName"];
					if( lqElement != null)
					{
						modItem.FileName = lqElement.InnerText;
					}
					On.ScreenShots.Add(modItem);
				}
			}

			return On;
		}

		/// <summary>
		/// Writes the whole report and returns true on success. It returns false when the file
		/// cannot be created or when any later write throws.
		/// </summary>
		public bool SaveToXml(string fileName)
		{
			XmlTextWriter xtw= null;
			try
			{
				try
				{
					// Creates or overwrites the file, encoded as ISO-8859-1.
					xtw = new XmlTextWriter(fileName,Encoding.GetEncoding("iso-8859-1"));
				}
				catch(Exception ex)
				{
					// If the file cannot be created, the user gets a message box and the method
					// returns false.
					MessageBox.Show("Fehler beim Öffnen der XML-Datei: "+ex.Message,Application.ProductName,MessageBoxButtons.OK,MessageBoxIcon.Error);
					return false;
				}
                
				if(xtw !=null)
				{
					xtw.Formatting = System.Xml.Formatting.Indented;
					xtw.Indentation = 3;
					xtw.IndentChar = ' ';
					// Passing true marks the XML declaration standalone="yes".
					xtw.WriteStartDocument(true);
					xtw.WriteComment("Norvex Bugreport");
					xtw.WriteStartElement("BugReport");
					xtw.WriteAttributeString("version","1.0");
					
					// BugReport->Header
					xtw.WriteStartElement("Header");
					
					xtw.WriteElementString("ErrorText",this.Header.ErrorText);
					xtw.WriteElementString("ProgrammName",this.Header.ProgrammName);
					xtw.WriteElementString("ProgrammVersion",this.Header.ProgrammVersion);
					xtw.WriteElementString("ProgrammSerial",this.Header.ProgrammSerial);
					xtw.WriteElementString("ProgrammID",this.Header.ProgrammID);

					xtw.WriteEndElement(); // BugReport->Header

					// BugReport->Callstack
					xtw.WriteStartElement("CallStack");

					foreach(BugReportCallStackItem bri in this.Callstack)
					{
						xtw.WriteStartElement("CallStackItem");
					
						xtw.WriteElementString("FunctionName",bri.FunctionName);
						xtw.WriteElementString("SourceFileName",bri.SourceFileName);
						// Numbers go out as decimal text so that LoadFromXml can parse them back
						// with int.Parse.
						xtw.WriteElementString("Line",bri.LineNumber.ToString());
						xtw.WriteElementString("ThreadId",bri.ThreadId.ToString());

						xtw.WriteEndElement(); // BugReport->Callstack->CallStack item
					}
						
					xtw.WriteEndElement(); // BugReport->Callstack
					
					// BugReport->ScreenShots
					xtw.WriteStartElement("ScreenShots");

					foreach(BugReportScreenShotItem bri in this.ScreenShots)
					{
						xtw.WriteStartElement("ScreenShotsItem");
					
						xtw.WriteElementString("MonitorIndex",bri.MonitorIndex.ToString());
						xtw.WriteElementString("FileName",bri.FileName);

						xtw.WriteEndElement(); // BugReport->ScreenShots->ScreenShots item
					}
						
					xtw.WriteEndElement(); // BugReport->ScreenShots

					// BugReport->ModuleList
					xtw.WriteStartElement("ModuleList");

					foreach(BugReportModuleItem bri in this.ModuleList)
					{
						xtw.WriteStartElement("ModuleListItem");
					
						xtw.WriteElementString("ModuleName",bri.ModuleName);
						xtw.WriteElementString("ModuleVersion",bri.ModuleVersion);
						xtw.WriteElementString("ModuleDescription",bri.ModuleDescription);

						xtw.WriteEndElement(); // BugReport->ModuleList->ModuleList item
					}
						
					xtw.WriteEndElement(); // BugReport->ModuleList
					
					xtw.WriteEndElement(); // BugReport
					xtw.WriteEndDocument();
					// Close flushes the buffered output; without it the file may be left
					// incomplete.
					xtw.Close();
				}
			}
			catch
			{
				// Releases the file handle after a failed write; the partly written file stays on
				// disk.
				if (xtw != null)
					xtw.Close();
				return false;
			}
			return true;
		}
	}

}
