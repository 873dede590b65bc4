using System;
using System.Linq;
using System.Drawing;
using System.Threading;

using System.IO;
using System.Windows.Forms;
using TesterInterfaceBase;

namespace LinkWare
{
    /// <summary>
    /// Inherits from ReportWriterGraphic and writes LinkWare report pages as PDF pages.
    /// </summary>
    public class PdfWriter : ReportWriterGraphic
    {
        private TrackerPdfDocument m_trackerPdfDoc;     // PDF document used to add new pages of LinkWare generated Reports.
        private string m_filePath;                                   // The path of the PDF file to write
        private bool m_landscape;                                    // Landscape or Portrait, set by counterpart function to 'PrepareOutputPage'.
        private int m_pdfDocCount;
        private int m_pdfPageCount;
        private bool m_writeFailure;
        private string m_errorMsg;

        public static int MaxPageCount => 1000;

        /// <summary>
        /// Constructor takes the output type.
        /// </summary>
        /// <param name="type"></param>
        public PdfWriter(ReportWriter.OutputType type)
            : base(type)
        {
        }

        /// <summary>
        /// Stores the file path from the passed in config and creates the PDF document.
        /// </summary>
        /// <param name="reportParams"></param>
        public override bool Start(ReportWriterConfig reportParams)
        {
            if (reportParams == null)
            {
                // A null config is treated as success so callers continue without output.
                return true; // Return Ok and do nothing
            }

            try
            {
                // With one record per PDF the path is taken as is; otherwise it is normalized and
                // old numbered copies are deleted.
                m_filePath = !reportParams.OneRecPerPDF ? ProcessFilePath(reportParams.FilePath) :
                    reportParams.FilePath;
                if (string.IsNullOrEmpty(m_filePath))
                {
                    Err.Display(ErrorID.FileWriteErr, ErrSeverity.NonFatal, reportParams.FilePath, reportParams.FilePath);
                    return false;
                }
                m_trackerPdfDoc = new TrackerPdfDocument(TxtLang.Language); // creates render target
                InitGraphics(m_trackerPdfDoc); // setup common drawing category objects
                m_pdfPageCount = 0;
                m_pdfDocCount = 1;
            }
            catch (Exception ex) // unlikely, but happens.
            {
                Err.Display(ErrorID.FileWriteErr, ErrSeverity.NonFatal, ex.Message, ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Process the passed in file path.  Remove any .pdf part.  And delete copies of the pdf file.
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string ProcessFilePath(string filePath)
        {
            try
            {
                string ext = Path.GetExtension(filePath);
                if (string.IsNullOrEmpty(ext) == false)
                {
                    // Replace removes every occurrence of the extension text, not only the
                    // trailing one.
                    filePath = filePath.Replace(ext, "");
                }

                int lastIndex = filePath.Length - 1;
                // A trailing "(n)" with one to three digits is removed so "report(12)" maps back
                // to "report".
                if (filePath.Substring(lastIndex, 1) == ")")
                {
                    if (lastIndex - 2 > 0 && filePath.Substring(lastIndex - 2, 1) == "(")
                    {
                        filePath = filePath.Substring(0, lastIndex - 2);
                    }
                    else if (lastIndex - 3 > 0 && filePath.Substring(lastIndex - 3, 1) == "(")
                    {
                        filePath = filePath.Substring(0, lastIndex - 3);
                    }
                    else if (lastIndex - 4 > 0 && filePath.Substring(lastIndex - 4, 1) == "(")
                    {
                        filePath = filePath.Substring(0, lastIndex - 4);
                    }
                }

                // delete existing .pdf files
                if (File.Exists(filePath + ".pdf"))
                {
                    File.Delete(filePath + ".pdf");
                }
                // Deletion stops at the first missing number or after MaxPageCount copies, so a
                // gap in numbering leaves later files in place.
                for (int i = 1; File.Exists(string.Format("{0}({1}).pdf", filePath, i)) && i <= MaxPageCount; i++)
                {
                    File.Delete(string.Format("{0}({1}).pdf", filePath, i));
                }
                return filePath + ".pdf";
            }
            catch { return ""; }
        }

        private bool StartNewPdfDocument()
        {
            string tmpFilePath = m_filePath;

            // The current document is written under "(n).pdf" before the base path is restored for
            // the next document.
            if (m_filePath.IndexOf(".pdf") != -1)
                m_filePath = m_filePath.Replace(".pdf", $"({m_pdfDocCount}).pdf");
            else
                return false;

            if (!Finish())
                return false;

            m_filePath = tmpFilePath;
            ++m_pdfDocCount;

            m_trackerPdfDoc = new TrackerPdfDocument(TxtLang.Language);
            InitGraphics(m_trackerPdfDoc);
            m_pdfPageCount = 0;

            return true;
        }

        /// <summary>
        /// Called before a new page is to be output. The passed in object contains orientation and other setting needed.
        /// </summary>
        /// <param name="pageParams"></param>
        public override void PrepareOutputPage(ReportWriterConfig pageParams)
        {
            if (pageParams == null)
                return;
            
            m_landscape = pageParams.Landscape;
        }

        public override ReportPage NewReportPage()
        {
            // Every MaxPageCount pages (1000) the current file is written and a new document is
            // begun.
            if (m_pdfPageCount == MaxPageCount)
            {
                if (!StartNewPdfDocument())
                    return null;
            }

            if (m_trackerPdfDoc != null && m_trackerPdfDoc.AddPage(m_landscape) == TrackerPdfDocument.PdfResult.OK)
            {
                ++m_pdfPageCount;
                return new ReportPage(m_graphics.PageSize, m_measureText, m_convertX, m_convertY);
            }

            return null;
        }

        protected override void OutputImage(ReportImage imageElement)
        {
            if (imageElement == null || m_trackerPdfDoc == null)
                return;

            // get the image to display
            System.Drawing.Image img = imageElement.ImageItem;
            if (img != null)
            {
                m_trackerPdfDoc.AddImage(img, imageElement.Name);
                m_trackerPdfDoc.DrawImage(img, imageElement.GetImageRenderRectangle());
            }
        }

        /// <summary>
        /// Called after all pages have been generated.
        /// </summary>
        public override bool Finish()
        {
            if (m_trackerPdfDoc == null)
                return false;

            // Writing runs on a separate thread while this thread polls every 500 ms and pumps UI
            // events so the window stays responsive.
            var writerThread = new Thread(WritePdf);
            writerThread.Start();

            while (writerThread.IsAlive)
            {
                Thread.Sleep(500);
                Application.DoEvents();
            }

            m_trackerPdfDoc.Dispose();
            m_trackerPdfDoc = null;

            if (m_writeFailure)
                Err.Display(ErrorID.FileWriteErr, ErrSeverity.NonFatal, m_errorMsg, "");

            return !m_writeFailure;
        }

        private void WritePdf()
        {
            if (!string.IsNullOrEmpty(m_filePath))
            {
                string tmpPath = m_filePath;
                // From the second document on, the file name gets its number, unless
                // StartNewPdfDocument already added it.
                if (m_pdfDocCount > 1)
                {
                    string numberString = $"({m_pdfDocCount}).pdf";
                    if (m_filePath.IndexOf(numberString) == -1)
                    {
                        tmpPath = m_filePath.Replace(".pdf", numberString);
                    }
                }

                if (m_trackerPdfDoc.WriteDocument(tmpPath, false) != TrackerPdfDocument.PdfResult.OK)
                {
                    m_errorMsg = m_trackerPdfDoc.ExceptionMsg;
                    m_writeFailure = true;
                }
            }
        }
    }
}
