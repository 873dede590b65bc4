#region Imports

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using System.Xml.Xsl;

#endregion

namespace LinkWare
{
    /// <summary>
    /// Class to support the writing of Xml files that are used for exporting
    /// Test Results. The class writes Xml formatted files.
    /// </summary>
    public class XmlExportWriter
    {
        /// <summary>
        /// Define the action to take if a file already exists.
        /// </summary>
        public enum ExistFileAction
        {
            Overwrite = 0,
            RenameExisting,
            Rename
        }

        public string ErrMessage
        {
            get { return m_errMessage; }
        }

        string m_folder;				//root location of the Output Folder
        bool m_valid;					//is everything ready, valid folder etc.
        XmlWriter m_xmlWriter;
        string m_xmlFilePath;			//Full path to XML file we are writing
        int m_openElements;				//number of open elments that need to be closed
        string m_errMessage;

        /// <summary>
        /// Constructor
        /// </summary>
        public XmlExportWriter()
        {
            m_valid = false;        //is everything ready, valid folder etc.
            m_openElements = 0;
        }

        /// <summary>
        /// Initialize the XmlWriter by giving it the folder to which
		/// we will be writing Xml files.
        /// </summary>
        public bool Initialize(string folder)
        {
            // Any file still open is finished before the folder changes, so its elements are
            // closed in the old location.
            FinishXmlFile();

            m_valid = false;

            m_folder = "";

            if (folder != null)
            {
                // A missing folder leaves the writer invalid and every later write call does
                // nothing; a null folder does the same without the check.
                if (!Directory.Exists(folder)) return false;
                m_folder = folder;
                m_valid = true;
            }

			return m_valid;
        }

        /// <summary>
        /// Start writing a new XML file that will have the same name as 
		/// the given file name, but will have an xml extension.
        /// </summary>
        /// <param name="fileName">Name of the source file, e.g. loop1.trc</param>
        /// <param name="actionIfExists">What to do when the xml file already exists.</param>
        public bool StartXmlFile(string fileName, ExistFileAction actionIfExists)
        {
            if (!m_valid || string.IsNullOrEmpty(fileName))
            {
                return false;
            }

            //Close any existing Xml file that is already open.
            FinishXmlFile();

			m_xmlFilePath = "";

			try
			{
				// Only the base name of the source is kept and made filename-safe, so "loop1.trc"
				// becomes "loop1.xml" in the output folder, whatever folder the source came from.
				string fileBase = Path.GetFileNameWithoutExtension(fileName);
				fileBase = ToolBox.GetValidFilename(fileBase);
				fileName = fileBase + ".xml";
				string filePath = Path.Combine(m_folder, fileName);

				//If the file already exists then take the recommended action
				if (File.Exists(filePath))
				{
                    switch (actionIfExists)
					{
						// Overwrite deletes the old file first; if the delete fails the catch
						// below returns false and no writer is opened.
						case ExistFileAction.Overwrite:
							File.Delete(filePath);
							break;
						case ExistFileAction.RenameExisting:
						case ExistFileAction.Rename:
							string newFilePath = "";
							// Tries base(0).xml through base(99).xml and takes the first free
							// name; if all 100 exist the start fails and nothing is renamed or
							// created.
							for (int i = 0; i < 100; i++)
							{
								string newFileName = string.Format("{0}({1}).xml", fileBase, i);
								string path = Path.Combine(m_folder, newFileName);

								if (!File.Exists(path))
								{
									newFilePath = path;
									break;
								}
							}

							if (newFilePath == "") return false;

							// RenameExisting moves the old file aside and keeps the plain name for
							// the new output; Rename leaves the old file and writes to the
							// numbered name instead.
							if (actionIfExists == ExistFileAction.RenameExisting)
							{
								File.Move(filePath, newFilePath);
							}
							else
							{
								filePath = newFilePath;
							}
							break;
					}
				}

				//Save the full path of the output file we are writing.
                m_xmlFilePath = filePath;

				//Initialize all writing to the file
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
				m_xmlWriter = XmlWriter.Create(m_xmlFilePath, settings);
				if (m_xmlWriter == null) return false;

				//Add the XML processing instruction
                m_xmlWriter.WriteProcessingInstruction("xml", "version=\"1.0\" encoding=\"utf-8\"");

				return true;
			}
			catch
			{
				return false;
			}
        }

        /// <summary>
        /// On the final Xml file that was just written to, this will close
        /// all open elements and then close the file.
        /// </summary>
        public void FinishXmlFile()
        {
            // Safe to call repeatedly; after the first call the writer is null and this does
            // nothing.
            if (m_xmlWriter != null)
            {
                // Closes every element opened with StartOpenElement, innermost first, so the file
                // is well formed even if callers forgot to end them.
                while (m_openElements > 0)
                {
                    EndOpenElement();
                }

                //Close the Xml file we were writing
                m_xmlWriter.Flush();
                m_xmlWriter.Close();
                m_xmlWriter = null;
            }
        }

		/// <summary>
		/// Return the full path of the file we have been writing to.
		/// </summary>
		public string FilePath
		{
			get { return m_xmlFilePath; } 
		}

		/// <summary>
		/// Return the Folder where we are writing the output files.
		/// </summary>
		public string Folder
		{
			get { return m_folder; }
		}

        /// <summary>
        /// Write an xml-stylesheet processing instruction that references
        /// the given xsl file.
        /// </summary>
        public void AddStyleSheetReference(string xlsFile)
        {
            // Must be called before the first StartOpenElement, since a processing instruction
            // after the root element is written inside it.
            if (m_valid && m_xmlWriter != null)
            {
                string type = string.Format("type=\"text/xsl\" href=\"{0}\"", xlsFile);
                m_xmlWriter.WriteProcessingInstruction("xml-stylesheet", type);
            }
        }

        /// <summary>
        /// Start writing an open element.
        /// NOTE: The element stays open until it is closed with EndOpenElement.
        /// You cannot create a StyleSheetReference after your first open element.
        /// </summary>
        /// <returns>The current number of Open Elements not written.</returns>
        public int StartOpenElement(string elementName)
        {
            if (m_valid && m_xmlWriter != null && !string.IsNullOrEmpty(elementName))
            {
                m_xmlWriter.WriteStartElement(elementName);
                // Counted only when an element was actually started, so the count always matches
                // what EndOpenElement can close.
                m_openElements++;
            }

            return m_openElements;
        }

        /// <summary>
        /// End a previously opened element.
        /// </summary>
        /// <returns>The current number of Open Elements not written.</returns>
        public int EndOpenElement()
        {
            // Extra calls beyond the open count are ignored rather than unbalancing the document.
            if (m_openElements > 0 && m_valid && m_xmlWriter != null)
            {
                m_xmlWriter.WriteEndElement();
                m_openElements--;
            }

            return m_openElements;
        }

        /// <summary>
        /// Write a single elemnent to the XML file for any open
        /// element.
        /// </summary>
        public void AddElement(string elementName, string elementVal)
        {
            // Empty or null values are dropped, so no empty element is written for them.
            if (m_valid && m_xmlWriter != null &&
                !string.IsNullOrEmpty(elementName) && !string.IsNullOrEmpty(elementVal))
            {
                try
                {
                    // Elements are written only inside an open element, so nothing can be placed
                    // beside the root; failures are swallowed and the element is skipped.
                    if (m_openElements > 0)
                    {
                        m_xmlWriter.WriteElementString(elementName, elementVal);
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// Wite multiple elements to the Xml file.
        /// </summary>
        public void AddElements(Dictionary<string, string> elements)
        {
            if (elements != null && m_valid && m_xmlWriter != null)
            {
                try
                {
                    // Writing stops at the first entry that throws, leaving the earlier entries
                    // written.
                    if (m_openElements > 0)
                    {
                        foreach (KeyValuePair<string, string> data in elements)
                        {
                            m_xmlWriter.WriteElementString(data.Key, data.Value);
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Write an element node that has multiple elements within it.
        /// After the list of elements it will close the node.
        /// </summary>
        public void AddElementNode(string elementNodeName, Dictionary<string, string> elements)
        {
            if (!string.IsNullOrEmpty(elementNodeName) && 
                elements != null && m_valid && m_xmlWriter != null)
            {
                try
                {
                    // If an entry throws after the node was started, the node is left open and is
                    // not counted in the open elements, so FinishXmlFile will not close it.
                    if (m_openElements > 0)
                    {
                        m_xmlWriter.WriteStartElement(elementNodeName);
                        foreach (KeyValuePair<string, string> data in elements)
                        {
                            m_xmlWriter.WriteElementString(data.Key, data.Value);
                        }
                        m_xmlWriter.WriteEndElement();
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Output an XML document to the given file path.
        /// </summary>
        public bool OutputXmlDoc(XmlDocument xmlDoc, string filePath)
        {
            // Only the writer's validity is checked; the file path is used as given and need not
            // be inside the output folder.
            if (!m_valid) return false; 

            FileStream temp = null;
            try
            {
                // A null document still returns true and creates no file.
                if (xmlDoc != null)
                {
					XmlWriterSettings settings = new XmlWriterSettings();
					settings.Indent = true;
                
					// FileMode.Create truncates an existing file at this path.
					temp = new FileStream(filePath, FileMode.Create, FileAccess.Write);
					XmlWriter writer = XmlWriter.Create(temp, settings);
                    if (writer == null) return false;
                    xmlDoc.WriteTo(writer);
					writer.Flush();
					writer.Close();
                    if (temp != null)
                    {
                        temp.Close();
                        temp.Dispose();
                        temp = null;
                    }
				}

                return true;
            }
            catch (Exception ex)
            {
                // The message is kept for ErrMessage; it is not cleared on later successes.
                m_errMessage = ex.Message;
                return false;
            }
			finally
			{
				try
				{
                    if (temp != null) temp.Close();
				}
                catch { }
            }
        }

        /// <summary>
        /// Send in a compressed set of Style Sheet files that will be
        /// uncompressed to a folder named 'form' within the folder that
        /// was specified during this objects Initialize method.
        /// </summary>
        public void OutputStyleSheets(byte[] styleSheetZip)
        {
            // Relies on the folder set by Initialize; when Initialize failed it is empty and
            // nothing is unpacked.
            if (!string.IsNullOrEmpty(m_folder) && styleSheetZip != null)
            {
                // Style sheets always go into a "form" subfolder of the output folder;
                // CreateDirectory does nothing if it already exists.
                string folder = m_folder + "\\form\\";
                Directory.CreateDirectory(folder);
                string folderFull = Path.GetFullPath(folder);

                MemoryStream memStream = new MemoryStream();
                memStream.Write(styleSheetZip, 0, styleSheetZip.Length);

                ZipFile zip = new ZipFile(memStream);
                if (zip != null)
                {
                    foreach (ZipEntry entry in zip)
                    {
                        // Entry sizes are cast to int, so the buffer below holds the entry in
                        // memory at once.
                        int size = (int)entry.Size;
                        // The combined path is resolved to a full path and must still begin with
                        // the form folder; entries whose names climb out of it (for example
                        // "..\\x.xsl") resolve elsewhere and are skipped rather than written.
                        string ssFile = Path.GetFullPath(Path.Combine(folder, entry.Name));
                        if (!ssFile.StartsWith(folderFull, StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        if (entry.IsDirectory)
                        {
                            Directory.CreateDirectory(ssFile);
                            continue;
                        }
                        Directory.CreateDirectory(Path.GetDirectoryName(ssFile));
                        Stream val = zip.GetInputStream(entry);
                        if (val != null)
                        {
                            byte[] xsltBuff = new byte[size];
                            // The whole entry is read with one Read call sized from the entry
                            // header; if fewer bytes come back the file is not written at all, so
                            // a partial style sheet never lands on disk.
                            if (val.Read(xsltBuff, 0, size) == size)
                            {
                                FileStream fs = new FileStream(ssFile, FileMode.Create);
                                fs.Write(xsltBuff, 0, size);
                                fs.Close();
                                fs.Dispose();
                            }
                            val.Close();
                            val.Dispose();
                        }
                    }
                    zip.Close();
                }

                memStream.Dispose();
            }
        }
    }
}
