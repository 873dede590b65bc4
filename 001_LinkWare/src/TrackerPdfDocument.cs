/*
 * Renders drawing calls made through IGraphics into a PDF built with the PDFXC library, one page
 * at a time, and writes the result to a file. The constructor creates the document, AddPage opens
 * a page, the IGraphics methods draw on it, and WriteDocument saves and releases it; after that
 * the object can no longer draw. Caller coordinates have y growing downward and are flipped with
 * PdfY into PDF space. Lines are collected into an open path that is stroked only when another
 * operation, a pen change or a new page calls EndDrawMode. Images can be registered once by name
 * with AddImage and placed again later.
 */
using PDFXC;

namespace LinkWare
{
  public class TrackerPdfDocument : IGraphics
  {
    // On Mono Bitmap.GetHbitmap returns a GDI+ bitmap handle, released by GdipDisposeImage.
    [System.Runtime.InteropServices.DllImport("gdiplus.dll", EntryPoint = "GdipDisposeImage")]
    public static extern bool DeleteObject(System.IntPtr hObject);

    /// <summary>
    /// Result codes for the public operations. InvalidDoc means the constructor failed or the
    /// document was already written, and InvalidPage means no page is open.
    /// </summary>
    public enum PdfResult
    {
      OK,
      InvalidDoc,
      InvalidPage,
      WriteError
    };

    /// <summary>
    /// Handle of the library document. It stays valid only while m_validDoc is true.
    /// </summary>
    private int m_pdfDoc;
    /// <summary>
    /// Handle of the page that drawing goes to. Each AddPage replaces it.
    /// </summary>
    private int m_page;
    private bool m_landscape;
    private int m_pageCount;
    private TxtLang.Lang m_language;
    /// <summary>
    /// False after a failed constructor, or after Dispose or WriteDocument. While it is false,
    /// every drawing call does nothing.
    /// </summary>
    private bool m_validDoc;
    private bool m_validPage;
    /// <summary>
    /// Raw library codes from document creation and the last AddPage, kept so DocumentError and
    /// PageError can log them.
    /// </summary>
    private int m_docRes;
    private int m_pageRes;
    private string m_exceptionMsg;
    /// <summary>
    /// Pen state last sent to the library. SetPen compares against these values so it only emits
    /// changes.
    /// </summary>
    private System.Drawing.Color m_currentPenColor;
    private float m_currentPenWidth;
    private System.Drawing.Drawing2D.DashStyle m_currentPenDashStyle;
    /// <summary>
    /// True while lines drawn by DrawLine sit in an open path that has not been stroked yet.
    /// </summary>
    private bool m_drawmode;
    /// <summary>
    /// Maps an image name to the library image ID, so named images are added to the document only
    /// once.
    /// </summary>
    System.Collections.Generic.Dictionary<string, int> m_reusedImages;
    /// <summary>
    /// Image that the next DrawImage will place, as set by AddImage. DrawImage resets it after each
    /// placement.
    /// </summary>
    private int m_currentImageID;
    private const int INVALID_IMAGE_ID = -1;
    public TrackerPdfDocument(TxtLang.Lang language)
    {
      m_language = language;
      try
      {
        string appKey = "YOUR-PDFXC-APP-KEY";
        string userKey = "YOUR-PDFXC-USER-KEY";
        m_docRes = PDFXC_Funcs.PXC_NewDocument(out m_pdfDoc, appKey, userKey);

        // If creation fails or throws, m_validDoc stays false and every later call reports or
        // ignores the invalid document. ExceptionMsg exposes the exception text.
        if (IS_DS_SUCCESSFUL(m_docRes))
        {
          int compressionLevel = 90;
          bool doCompressText = true;
          bool doCompressImages = false; //the PDFXC_Funcs.PXC_AddImageFromHBITMAP looks like it only does flated images.
          PDFXC_Funcs.PXC_EnableLinkAnalyzer(m_pdfDoc, true);
          PDFXC_Funcs.PXC_SetCompression(m_pdfDoc, doCompressText, doCompressImages,
            PDFXC_Funcs.PXC_CompressionType.ComprType_C_NoCompress,
            compressionLevel,
            PDFXC_Funcs.PXC_CompressionType.ComprType_I_LZW,
            PDFXC_Funcs.PXC_CompressionType.ComprType_C_NoCompress);

          m_currentPenColor = System.Drawing.Color.Black;
          m_currentPenWidth = 1;
          m_currentPenDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

          m_reusedImages = new System.Collections.Generic.Dictionary<string, int>();
          m_currentImageID = INVALID_IMAGE_ID;
          m_validDoc = true;
        }
      }
      catch (System.Exception e)
      {
        m_exceptionMsg = e.Message;
      }
    }

    public void Dispose()
    {
      if (m_validDoc)
      {
        PDFXC_Funcs.PXC_ReleaseDocument(m_pdfDoc);
      }
      m_validDoc = false;
      m_validPage = false;
    }

    public int PageCount
    {
      get { return m_pageCount; }
    }

    /// <summary>
    /// Opens a new page. The previous page stays in the document, and drawing continues on the new
    /// page.
    /// </summary>
    public PdfResult AddPage(bool landscape)
    {
      using (TesterInterfaceBase.Log.StartContext("Adding Page"))
      {
        if (!m_validDoc)
          return DocumentError();
        // Strokes any lines still pending on the old page before m_page is replaced.
        EndDrawMode();
        m_validPage = false;
        m_landscape = landscape;
        System.Drawing.Size size = PageSize;
        try
        {
          m_pageRes = PDFXC_Funcs.PXC_AddPage(m_pdfDoc,
              size.Width, size.Height, out m_page);
          if (IS_DS_FAILED(m_pageRes))
            return PageError();
          m_pageCount++;
          m_validPage = true;
          return PdfResult.OK;
        }
        catch (System.Exception ex)
        {
          TesterInterfaceBase.Log.ErrMsg(string.Format("Pdf lib add page exception: {0}", ex.Message));
          m_exceptionMsg = ex.Message;
          return PdfResult.InvalidPage;
        }
      }
    }

    /// <summary>
    /// Writes the document to filePath and always releases it afterwards, even if the write fails.
    /// The instance cannot be reused, so a second call returns InvalidDoc.
    /// </summary>
    public PdfResult WriteDocument(string filePath, bool launchDoc)
    {
      using (TesterInterfaceBase.Log.StartContext(string.Format("Writing PDF Doc")))
      {
        if (!m_validDoc)
          return DocumentError();
        if (!m_validPage)
          return PageError();
        try
        {
          EndDrawMode();
          int launchOption = 0;
          // Sets the flag only when the caller asks for the file to be launched.
          if (launchDoc) launchOption |= 8;
          int writeRes = PDFXC_Funcs.PXC_WriteDocumentExA(m_pdfDoc, filePath, filePath.Length, launchOption, "");
          // Releasing here clears m_validDoc, so a later Dispose does not release the document a
          // second time.
          int releaseRes = PDFXC_Funcs.PXC_ReleaseDocument(m_pdfDoc);
          m_validDoc = false;
          m_validPage = false;
          if (IS_DS_FAILED(writeRes))
          {
            TesterInterfaceBase.Log.ErrMsg(string.Format("Pdf library WriteDocument Error: 0x{0:x}", writeRes));
            return PdfResult.WriteError;
          }
          // A failed release is only logged, because the file has already been written.
          if (IS_DS_FAILED(releaseRes))
          {
            TesterInterfaceBase.Log.ErrMsg(string.Format("Pdf library ReleaseDocument Error: 0x{0:x}", releaseRes));
          }
          return PdfResult.OK;
        }
        catch (System.Exception e)
        {
          TesterInterfaceBase.Log.ErrMsg(string.Format("Pdf library WriteDocument exception: {0}", e.Message));
          m_exceptionMsg = e.Message;
          return PdfResult.WriteError;
        }
      }
    }
    public string ExceptionMsg
    {
      get { return m_exceptionMsg; }
    }

    private PdfResult DocumentError()
    {
      TesterInterfaceBase.Log.ErrMsg(string.Format("Pdf Library New Document error: 0x{0}", m_docRes));
      return PdfResult.InvalidDoc;
    }

    private PdfResult PageError()
    {
      // Reports m_pageCount + 1 because the count is only incremented after a successful add.
      TesterInterfaceBase.Log.ErrMsg(string.Format("Pdf library AddPage error for page {0}: 0x{1:x}", m_pageCount + 1, m_pageRes));
      return PdfResult.InvalidPage;
    }

    /// <summary>
    /// Library results signal failure through the top bit, so any negative int counts as failed.
    /// </summary>
    private static bool IS_DS_SUCCESSFUL(int x) { return ((x) & 0x80000000) == 0; }
    public static bool IS_DS_FAILED(int x) { return ((x) & 0x80000000) != 0; }
    /// <summary>
    /// Packs the red channel into the low byte. For example, r=0x12, g=0x34, b=0x56 gives 0x563412.
    /// </summary>
    public static int RGB(byte r, byte g, byte b) { return b << 16 | g << 8 | r; }
    
    private int PageWidth
    {
      get
      {
        // Landscape swaps width and height, so portrait is 612 by 792 units and landscape is 792
        // by 612.
        int width = m_landscape ? 792 : 612;
        return width;
      }
    }
    private int PageHeight
    {
      get
      {
        int height = m_landscape ? 612 : 792;
        return height;
      }
    }

    /// <summary>
    /// Flips a top-down y into PDF space, where y grows upward. On a portrait page, y=100 becomes
    /// 692.
    /// </summary>
    private float PdfY(float y)
    {
      return PageHeight - y;
    }

    private int ColorRGB(System.Drawing.Color color)
    {
      return RGB(color.R, color.G, color.B);
    }

    /// <summary>
    /// Only solid brushes keep their color; any other brush type fills white.
    /// </summary>
    private int BrushColorRGB(System.Drawing.Brush brush)
    {
      System.Drawing.SolidBrush solidBrush = brush as System.Drawing.SolidBrush;
      return ColorRGB(solidBrush != null ? solidBrush.Color : System.Drawing.Color.White);
    }
    
    #region IGraphics methods
    /// <summary>
    /// One unit is one PDF point, so sizes are in points at 72 per inch.
    /// </summary>
    public float DpiX
    {
      get
      {
        return 72f;
      }
    }

    public float DpiY
    {
      get
      {
        return 72f;
      }
    }

    public System.Drawing.GraphicsUnit PageUnits
    {
      get
      {
        return System.Drawing.GraphicsUnit.Pixel;
      }
    }

    public System.Drawing.Size PageSize
    {
      get { return new System.Drawing.Size(PageWidth, PageHeight); }
    }

    /// <summary>
    /// Places the image chosen by a preceding AddImage call, or adds this image on the spot when
    /// none is pending. Only Bitmap instances are placed.
    /// </summary>
    public void DrawImage(System.Drawing.Image image, System.Drawing.RectangleF rect)
    {
      if (m_validPage && image != null && !rect.IsEmpty)
      {
        EndDrawMode();
        bool newImageID = false;
        if (m_currentImageID == INVALID_IMAGE_ID)
        {
          AddImage(image, ""); //Call AddImage if the image was not set by a previous call (name is unused)
          newImageID = true;
        }
        System.Drawing.Bitmap bitmap = image as System.Drawing.Bitmap;
        if (bitmap != null)
        {
          double lowerLeftX = rect.X;
          // The rectangle's Y is converted with PdfY and passed as the lower-left corner along
          // with the width and height.
          double lowerLeftY = PdfY(rect.Y);
          int res = PDFXC_Funcs.PXC_PlaceImage(m_page, m_currentImageID,
            lowerLeftX, lowerLeftY, rect.Width, rect.Height);
          if (IS_DS_FAILED(res))
          {
            TesterInterfaceBase.Log.ErrMsg(string.Format("Pdf lib place image error: 0x{0:x}", res));
          }
          // Only an image added within this call is closed. Named images registered earlier stay
          // open so they can be placed again.
          if (newImageID) PDFXC_Funcs.PXC_CloseImage(m_pdfDoc, m_currentImageID);
          m_currentImageID = INVALID_IMAGE_ID;
        }
      }
    }

    /// <summary>
    /// Adds one segment to the open path without stroking it. The segment is drawn later by
    /// EndDrawMode, or by SetPen when a different pen arrives.
    /// </summary>
    public void DrawLine(System.Drawing.Pen pen, System.Drawing.PointF pt1, System.Drawing.PointF pt2)
    {
      if (m_validPage)
      {
        SetPen(pen);
        m_drawmode = true;
        float x0 = pt1.X;
        float y0 = PdfY(pt1.Y);
        float x1 = pt2.X;
        float y1 = PdfY(pt2.Y);

        IS_DS_SUCCESSFUL(PDFXC_Funcs.PXC_MoveTo(m_page, x0, y0));
        IS_DS_SUCCESSFUL(PDFXC_Funcs.PXC_LineTo(m_page, x1, y1));
      }
    }
    /// <summary>
    /// Draws the four edges clockwise from the top-left corner as separate segments that share the
    /// same pen.
    /// </summary>
    public void DrawRectangle(System.Drawing.Pen pen, System.Drawing.RectangleF rect)
    {
      if (m_validPage && pen != null)
      {
        float left = rect.Left;
        float right = rect.Right;
        float top = rect.Top;
        float bottom = rect.Bottom;
        System.Drawing.PointF pt1 = rect.Location;
        System.Drawing.PointF pt2 = new System.Drawing.PointF(right, top);
        System.Drawing.PointF pt3 = new System.Drawing.PointF(right, bottom);
        System.Drawing.PointF pt4 = new System.Drawing.PointF(left, bottom);
        DrawLine(pen, pt1, pt2);
        DrawLine(pen, pt2, pt3);
        DrawLine(pen, pt3, pt4);
        // For example, a pen 4 wide lifts the start of the closing left edge by 2, so it overlaps
        // the top edge's thickness and leaves no notch in the corner.
        if (pen.Width > 1) pt1.Y -= pen.Width / 2;//Adjust for thick lines
        DrawLine(pen, pt4, pt1);
      }
    }
    /// <summary>
    /// Draws a connected polyline with rounded joins and strokes it at once. After each LineTo it
    /// moves back to the same point, so the next segment starts there.
    /// </summary>
    public void DrawLines(System.Drawing.Pen pen, System.Drawing.PointF[] pts)
    {
      if (m_validPage)
      {
        PDFXC_Funcs.PXC_SetLineJoin(m_page, PDFXC_Funcs.PXC_LineJoin.LineJoin_Round);
        SetPen(pen);
        m_drawmode = true;
        PDFXC_Funcs.PXC_MoveTo(m_page, pts[0].X, PdfY(pts[0].Y));
        for (int point = 1; point < pts.Length; point++)
        {
          PDFXC_Funcs.PXC_LineTo(m_page, pts[point].X, PdfY(pts[point].Y));
          PDFXC_Funcs.PXC_MoveTo(m_page, pts[point].X, PdfY(pts[point].Y));
        }
        EndDrawMode();
      }
    }
    /// <summary>
    /// Strokes whatever path is pending. Every operation that sets fill or font state, or places
    /// content, calls this first so queued lines are drawn before it.
    /// </summary>
    private void EndDrawMode()
    {
      if (m_drawmode)
      {
        PDFXC_Funcs.PXC_StrokePath(m_page, false);
        m_drawmode = false;
      }
    }

    /// <summary>
    /// The false literal binds to the private bool overload, not to the StringFormat one, so the
    /// font is always set from the font argument.
    /// </summary>
    public void DrawString(string s, System.Drawing.Font font, System.Drawing.Brush brush,
      System.Drawing.PointF point)
    {
      EndDrawMode();
      DrawString(s, font, brush, point, false);
    }
    public void DrawString(string s, System.Drawing.Font font, System.Drawing.Brush brush,
      System.Drawing.PointF point, System.Drawing.StringFormat format)
    {
      if (m_validPage)
      {
        EndDrawMode();
        bool useCurrentFont = false;
        // Center and Far shift point.X by the measured width. For example, a width of 100 moves
        // the text left by 50 or by 100.
        if (format != null && format.Alignment != System.Drawing.StringAlignment.Near)
        {
          //Adjust point.X by width-based formatting
          System.Drawing.SizeF measuredTextSize = MeasureText(s, font);
          // MeasureText has already set this font on the page, so the private overload skips
          // setting it again.
          useCurrentFont = true;

          if (format.Alignment == System.Drawing.StringAlignment.Center)
          {
            point.X -= measuredTextSize.Width / 2;
          }
          else if (format.Alignment == System.Drawing.StringAlignment.Far)
          {
            point.X -= measuredTextSize.Width;
          }
        }
        DrawString(s, font, brush, point, useCurrentFont);
      }
    }
    private void DrawString(string s, System.Drawing.Font font, System.Drawing.Brush brush,
      System.Drawing.PointF point, bool useCurrentFont)
    {
      // Null fonts and empty strings draw nothing. A null brush keeps the previous fill color.
      if (m_validPage && font != null && !string.IsNullOrEmpty(s))
      {
        if (brush != null) PDFXC_Funcs.PXC_SetFillColor(m_page, BrushColorRGB(brush));
        if (!useCurrentFont) SetFont(font);

        PDFXC_Funcs.PXC_PointF pdfPoint;
        pdfPoint.x = point.X;
        pdfPoint.y = PdfY(point.Y);
        PDFXC_Funcs.PXC_TextOutW(m_page, ref pdfPoint, s, -1);
      }
    }
    public void FillRectangle(System.Drawing.Brush brush, System.Drawing.RectangleF rect)
    {
      if (m_validPage && brush != null && !rect.IsEmpty)
      {
        EndDrawMode();
        PDFXC_Funcs.PXC_SetFillColor(m_page, BrushColorRGB(brush));
        // Passes the rectangle's left and right edges together with its top and bottom after the y
        // flip.
        PDFXC_Funcs.PXC_Rect(m_page, rect.Left, PdfY(rect.Top), rect.Right, PdfY(rect.Bottom));
        PDFXC_Funcs.PXC_FillPath(m_page, false, false, PDFXC_Funcs.PXC_FillRule.FillRule_Winding);
      }
    }

    public void FillPolygon(System.Drawing.Brush brush, System.Drawing.PointF[] pts)
    {
      // Needs at least three points; fewer draws nothing.
      if (m_validPage && brush != null && pts != null && pts.Length > 2)
      {
        EndDrawMode();
        PDFXC_Funcs.PXC_SetFillColor(m_page, BrushColorRGB(brush));
        PDFXC_Funcs.PXC_PointF[] points = new PDFXC_Funcs.PXC_PointF[pts.Length];
        for (int ptCount = 0; ptCount < pts.Length; ptCount++)
        {
          points[ptCount] = new PDFXC_Funcs.PXC_PointF();
          points[ptCount].x = pts[ptCount].X;
          points[ptCount].y = PdfY(pts[ptCount].Y);
        }
        // The path is filled only when the polygon was built successfully.
        if (IS_DS_SUCCESSFUL(PDFXC_Funcs.PXC_Polygon(m_page, points, pts.Length, true)))
          PDFXC_Funcs.PXC_FillPath(m_page, false, false, PDFXC_Funcs.PXC_FillRule.FillRule_Winding);
      }
    }

    public float TextSizeCorrection
    {
      set
      {
      }
    }

    /// <summary>
    /// Returns Empty when no page is open, because the font and the width lookup both work against
    /// the current page.
    /// </summary>
    public System.Drawing.SizeF MeasureText(string s, System.Drawing.Font font)
    {
      if (m_validPage && !string.IsNullOrEmpty(s) && font != null)
      {
        SetFont(font);
        double width;
        PDFXC_Funcs.PXC_GetStringWidthW(m_page, s, -1, out width);
        // One unit of padding is added to each side. For example, a 12 point font gives a height
        // of 13.
        return new System.Drawing.SizeF((float)(width + 1), font.SizeInPoints + 1);
      }
      return System.Drawing.SizeF.Empty;
    }

    public void DrawGraph(Graph g, System.Drawing.RectangleF rect)
    {
      if (m_validPage)
      {
        EndDrawMode();
        if (g != null)
        {
          // Renders at about 1.5 times the target size for sharper output. A width of 100 gives
          // (int)301.5 = 301, and 301 / 2 = 150 after integer division.
          int width = (int)((rect.Width + 0.5f) * 3f) / 2;
          int height = (int)((rect.Height + 0.5f) * 3f) / 2;

          System.Drawing.Image image = g.DrawImage(width, height, DpiX);
          DrawImage(image, rect);
          image.Dispose();
        }
      }
    }

    /// <summary>
    /// With a name already in m_reusedImages, it only selects the stored ID and does not compare
    /// the image. Without a name, it adds a new copy on every call.
    /// </summary>
    public void AddImage(System.Drawing.Image image, string name)
    {
      // note: cannot use 'using...' here.  We need these images and fonts to last until we release the pdf doc, and then they can be garbage collected.
      if (m_validPage && image != null)
      {
        if (!string.IsNullOrEmpty(name) && m_reusedImages.ContainsKey(name))
        {
          m_currentImageID = m_reusedImages[name];
        }
        else
        {
          EndDrawMode();
          System.Drawing.Bitmap bitmap = image as System.Drawing.Bitmap;
          if (bitmap != null)
          {
            // The handle is needed only while the library copies the bitmap, and is freed right
            // after the add.
            System.IntPtr bmpHandle = bitmap.GetHbitmap();
            System.IntPtr maskHandle = new System.IntPtr(); //masking not working so we will use no mask
            int res = PDFXC_Funcs.PXC_AddImageFromHBITMAP(m_pdfDoc, bmpHandle, maskHandle, out m_currentImageID);
            if (IS_DS_SUCCESSFUL(res))
            {
              if (!string.IsNullOrEmpty(name))
              {
                m_reusedImages.Add(name, m_currentImageID);
              }
            }
            else
            {
              // A failed add leaves no image pending.
              m_currentImageID = INVALID_IMAGE_ID;
              TesterInterfaceBase.Log.ErrMsg(string.Format("Pdf lib add image error: 0x{0}", res));
            }
            DeleteObject(bmpHandle);
          }
        }
      }
    }
    #endregion
    #region Private methods
    /// <summary>
    /// Adds the font to the document and makes it current on the page. It returns false for a null
    /// font or a failed library call.
    /// </summary>
    private bool SetFont(System.Drawing.Font font)
    {
      if (font != null)
      {
        string fontName = font.Name;
        float size = font.SizeInPoints;
        // For these languages the face is replaced, and sizes above 8 are reduced. For example, a
        // 10 point Korean font becomes 8.5, while an 8 point font stays 8.
        switch (m_language)
        {
          case TxtLang.Lang.ChineseS: fontName = "SimSun"; if (size > 8) size = size - 1; break;
          case TxtLang.Lang.ChineseT: fontName = "MingLiU"; if (size > 8) size = size - 1; break;
          case TxtLang.Lang.Japanese: fontName = "MS Gothic"; if (size > 8) size = size - 1; break;
          case TxtLang.Lang.Korean: fontName = "Batang"; if (size > 8) size = size - 1.5f; break;
          case TxtLang.Lang.Thai: fontName = "Leelawadee"; if (size > 8) size = size - 1.5f; break;
        }
        int fontHandle;
        // A bold font maps to weight 700 and a regular one to 400.
        if (IS_DS_SUCCESSFUL(PDFXC_Funcs.PXC_AddFontW(m_pdfDoc, font.Bold ? 700 : 400, font.Italic, fontName, out fontHandle)))
          return IS_DS_SUCCESSFUL(PDFXC_Funcs.PXC_SetCurrentFont(m_page, fontHandle, size));
      }
      return false;
    }
    /// <summary>
    /// Each change strokes the pending path once before the new setting is applied, so earlier
    /// segments keep the pen they were drawn with. The stroked flag prevents a second stroke for
    /// the same call.
    /// </summary>
    private void SetPen(System.Drawing.Pen pen)
    {
      if (pen != null)
      {
        bool stroked = false;
        if (pen.Color != m_currentPenColor)
        {
          m_currentPenColor = pen.Color;
          PDFXC_Funcs.PXC_StrokePath(m_page, false);
          stroked = true;
          PDFXC_Funcs.PXC_SetStrokeColor(m_page, ColorRGB(m_currentPenColor));
        }
        if (pen.Width != m_currentPenWidth)
        {
          m_currentPenWidth = pen.Width;
          if (!stroked)
          {
            PDFXC_Funcs.PXC_StrokePath(m_page, false);
            stroked = true;
          }
          PDFXC_Funcs.PXC_SetLineWidth(m_page, m_currentPenWidth);
        }
        if (pen.DashStyle != m_currentPenDashStyle)
        {
          if (!stroked)
          {
            PDFXC_Funcs.PXC_StrokePath(m_page, false);
            stroked = true;
          }
          m_currentPenDashStyle = pen.DashStyle;
          // Dash patterns are fixed for each style, and any style not listed draws solid.
          switch (m_currentPenDashStyle)
          {
            case System.Drawing.Drawing2D.DashStyle.Dot: PDFXC_Funcs.PXC_SetDash(m_page, 2, 2, 0); break;
            case System.Drawing.Drawing2D.DashStyle.Dash: PDFXC_Funcs.PXC_SetDash(m_page, 12, 4, 0); break;
            case System.Drawing.Drawing2D.DashStyle.DashDot: PDFXC_Funcs.PXC_SetDash(m_page, 2, 2, 12); break;
            case System.Drawing.Drawing2D.DashStyle.DashDotDot: PDFXC_Funcs.PXC_SetDash(m_page, 3, 2, 13); break;
            default: PDFXC_Funcs.PXC_NoDash(m_page); break;
          }
        }
      }
    }
    #endregion
  }
}
