// Stand-in for PDFXC (PDFXC_Funcs, the wrapper of a native Windows PDF writer that is not served), written from
// the program's one caller (TrackerPdfDocument): only the functions it calls, writing real PDF through PDFsharp.
// Documents, pages, fonts and images are int handles; coordinates are PDF points with the origin at the bottom
// left; a result with the high bit set is a failure, as the caller's IS_DS_SUCCESSFUL tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace PDFXC
{
  public static class PDFXC_Funcs
  {
    public struct PXC_PointF
    {
      public float x;
      public float y;
    }

    public enum PXC_CompressionType
    {
      ComprType_C_NoCompress,
      ComprType_I_LZW
    }

    // Values as PDFsharp's XFillMode and XLineJoin, which they are cast to.
    public enum PXC_FillRule
    {
      FillRule_Winding = 1
    }

    public enum PXC_LineJoin
    {
      LineJoin_Round = 1
    }

    private const int OK = 0;
    private const int WarnNotLaunched = 0x02CA0001;                 // written, but no viewer could be started
    private static readonly int ErrHandle = unchecked((int)0x82CA0001); // no document/page/font/image of that handle
    private static readonly int ErrFailed = unchecked((int)0x82CA0002); // the work threw (bad font, file not writable ...)

    private class Doc
    {
      public PdfDocument Pdf = new PdfDocument();
      public List<int> Handles = new List<int>();
      public Dictionary<string, int> Fonts = new Dictionary<string, int>();
      public bool LinkAnalyzer;
    }

    private class Font
    {
      public string Name;
      public XFontStyleEx Style;
    }

    private class Page
    {
      public Doc Doc;
      public PdfPage Pdf;
      private XGraphics m_gfx;
      public XGraphicsPath Path;
      public XPoint Current;
      public XColor StrokeColor = XColors.Black;
      public XBrush Fill = XBrushes.Black;
      public double LineWidth = 1;
      public XLineJoin LineJoin;
      public double[] Dash;
      public double DashPhase;
      public XFont Font;

      public XGraphics Gfx
      {
        get { return m_gfx ?? (m_gfx = XGraphics.FromPdfPage(Pdf, XGraphicsPdfPageOptions.Append)); }
      }
      public void EndGraphics()
      {
        if (m_gfx != null) m_gfx.Dispose();
        m_gfx = null;
      }
      public double Y(double pdfY) { return Pdf.Height.Point - pdfY; }
      public XGraphicsPath Figures { get { return Path ?? (Path = new XGraphicsPath()); } }
      public XPen Pen()
      {
        XPen pen = new XPen(StrokeColor, LineWidth) { LineJoin = LineJoin };
        if (Dash != null)
        {
          // XPen takes dash lengths in line widths; the library takes them in points.
          double unit = LineWidth > 0 ? LineWidth : 1;
          pen.DashStyle = XDashStyle.Custom;
          pen.DashPattern = new double[] { Dash[0] / unit, Dash[1] / unit };
          pen.DashOffset = DashPhase / unit;
        }
        return pen;
      }
    }

    private static readonly Dictionary<int, object> s_handles = new Dictionary<int, object>();
    private static int s_lastHandle;

    static PDFXC_Funcs()
    {
      if (GlobalFontSettings.FontResolver == null)
        GlobalFontSettings.FontResolver = new InstalledFontResolver();
    }

    private static int NewHandle(Doc owner, object item)
    {
      lock (s_handles)
      {
        s_handles[++s_lastHandle] = item;
        owner.Handles.Add(s_lastHandle);
        return s_lastHandle;
      }
    }

    private static T Get<T>(int handle) where T : class
    {
      lock (s_handles)
      {
        object item;
        s_handles.TryGetValue(handle, out item);
        return item as T;
      }
    }

    private static int OnPage(int page, Action<Page> work)
    {
      Page p = Get<Page>(page);
      if (p == null) return ErrHandle;
      try
      {
        work(p);
        return OK;
      }
      catch (Exception)
      {
        return ErrFailed;
      }
    }

    private static XColor Color(int colorRef)
    {
      return XColor.FromArgb(colorRef & 0xFF, (colorRef >> 8) & 0xFF, (colorRef >> 16) & 0xFF);
    }

    // The stand-in has no licence of its own: the keys are not looked at.
    public static int PXC_NewDocument(out int doc, string appKey, string userKey)
    {
      Doc d = new Doc();
      doc = NewHandle(d, d);
      return OK;
    }

    public static int PXC_ReleaseDocument(int doc)
    {
      Doc d = Get<Doc>(doc);
      if (d == null) return ErrHandle;
      lock (s_handles)
      {
        foreach (int handle in d.Handles) s_handles.Remove(handle);
      }
      d.Pdf.Dispose();
      return OK;
    }

    public static int PXC_EnableLinkAnalyzer(int doc, bool enable)
    {
      Doc d = Get<Doc>(doc);
      if (d == null) return ErrHandle;
      d.LinkAnalyzer = enable;
      return OK;
    }

    // PDFsharp always deflates images; of the rest only the text (content stream) compression is taken.
    public static int PXC_SetCompression(int doc, bool compressText, bool compressImages, PXC_CompressionType colorCompression,
      int jpegQuality, PXC_CompressionType indexedCompression, PXC_CompressionType monoCompression)
    {
      Doc d = Get<Doc>(doc);
      if (d == null) return ErrHandle;
      d.Pdf.Options.CompressContentStreams = compressText;
      return OK;
    }

    public static int PXC_AddPage(int doc, double width, double height, out int page)
    {
      page = 0;
      Doc d = Get<Doc>(doc);
      if (d == null) return ErrHandle;
      PdfPage pdfPage = d.Pdf.AddPage();
      pdfPage.Width = XUnit.FromPoint(width);
      pdfPage.Height = XUnit.FromPoint(height);
      page = NewHandle(d, new Page { Doc = d, Pdf = pdfPage });
      return OK;
    }

    // Option bit 8 opens the written file in the default viewer.
    public static int PXC_WriteDocumentExA(int doc, string fileName, int fileNameLength, int options, string reserved)
    {
      Doc d = Get<Doc>(doc);
      if (d == null) return ErrHandle;
      string path = fileNameLength >= 0 && fileNameLength < fileName.Length ? fileName.Substring(0, fileNameLength) : fileName;
      try
      {
        lock (s_handles)
        {
          foreach (int handle in d.Handles)
            if (s_handles[handle] is Page) ((Page)s_handles[handle]).EndGraphics();
        }
        d.Pdf.Save(path);
      }
      catch (Exception)
      {
        return ErrFailed;
      }
      if ((options & 8) != 0)
      {
        try
        {
          System.Diagnostics.Process.Start(path);
        }
        catch (Exception)
        {
          return WarnNotLaunched;
        }
      }
      return OK;
    }

    // Weight 600 and above is bold. One handle per face and document.
    public static int PXC_AddFontW(int doc, int weight, bool italic, string fontName, out int font)
    {
      font = 0;
      Doc d = Get<Doc>(doc);
      if (d == null) return ErrHandle;
      XFontStyleEx style = (weight >= 600 ? XFontStyleEx.Bold : XFontStyleEx.Regular) | (italic ? XFontStyleEx.Italic : XFontStyleEx.Regular);
      string key = fontName + "|" + style;
      if (!d.Fonts.TryGetValue(key, out font))
      {
        font = NewHandle(d, new Font { Name = fontName, Style = style });
        d.Fonts.Add(key, font);
      }
      return OK;
    }

    public static int PXC_SetCurrentFont(int page, int font, double size)
    {
      Font f = Get<Font>(font);
      if (f == null) return ErrHandle;
      return OnPage(page, p => p.Font = new XFont(f.Name, size, f.Style));
    }

    // The point is the top left of the text, as the caller flips its top-down point; it is moved on past the text.
    // With the link analyzer on, web addresses in the text become links.
    public static int PXC_TextOutW(int page, ref PXC_PointF origin, string text, int length)
    {
      Page p = Get<Page>(page);
      if (p == null) return ErrHandle;
      if (p.Font == null) return ErrFailed;
      string s = length >= 0 && length < text.Length ? text.Substring(0, length) : text;
      try
      {
        XGraphics gfx = p.Gfx;
        gfx.DrawString(s, p.Font, p.Fill, origin.x, p.Y(origin.y), XStringFormats.TopLeft);
        if (p.Doc.LinkAnalyzer)
        {
          foreach (Match m in Regex.Matches(s, @"(https?://|www\.)\S+"))
          {
            double left = origin.x + gfx.MeasureString(s.Substring(0, m.Index), p.Font).Width;
            double height = p.Font.GetHeight();
            XRect area = new XRect(left, origin.y - height, gfx.MeasureString(m.Value, p.Font).Width, height);
            p.Pdf.AddWebLink(new PdfRectangle(area), m.Value.StartsWith("www.") ? "http://" + m.Value : m.Value);
          }
        }
        origin.x += (float)gfx.MeasureString(s, p.Font).Width;
        return OK;
      }
      catch (Exception)
      {
        return ErrFailed;
      }
    }

    public static int PXC_GetStringWidthW(int page, string text, int length, out double width)
    {
      width = 0;
      Page p = Get<Page>(page);
      if (p == null) return ErrHandle;
      if (p.Font == null) return ErrFailed;
      string s = length >= 0 && length < text.Length ? text.Substring(0, length) : text;
      width = p.Gfx.MeasureString(s, p.Font).Width;
      return OK;
    }

    public static int PXC_MoveTo(int page, double x, double y)
    {
      return OnPage(page, p => { p.Figures.StartFigure(); p.Current = new XPoint(x, p.Y(y)); });
    }

    public static int PXC_LineTo(int page, double x, double y)
    {
      return OnPage(page, p =>
      {
        XPoint to = new XPoint(x, p.Y(y));
        p.Figures.AddLine(p.Current, to);
        p.Current = to;
      });
    }

    public static int PXC_Rect(int page, double left, double top, double right, double bottom)
    {
      return OnPage(page, p =>
      {
        p.Figures.StartFigure();
        p.Path.AddRectangle(Math.Min(left, right), p.Y(Math.Max(top, bottom)), Math.Abs(right - left), Math.Abs(top - bottom));
      });
    }

    public static int PXC_Polygon(int page, PXC_PointF[] points, int count, bool close)
    {
      return OnPage(page, p =>
      {
        XPoint[] pts = new XPoint[count];
        for (int i = 0; i < count; i++) pts[i] = new XPoint(points[i].x, p.Y(points[i].y));
        p.Figures.StartFigure();
        p.Path.AddLines(pts);
        if (close) p.Path.CloseFigure();
        p.Current = pts[count - 1];
      });
    }

    public static int PXC_StrokePath(int page, bool close)
    {
      return OnPage(page, p =>
      {
        if (p.Path == null) return;
        if (close) p.Path.CloseFigure();
        p.Gfx.DrawPath(p.Pen(), p.Path);
        p.Path = null;
      });
    }

    public static int PXC_FillPath(int page, bool close, bool stroke, PXC_FillRule rule)
    {
      return OnPage(page, p =>
      {
        if (p.Path == null) return;
        if (close) p.Path.CloseFigure();
        p.Path.FillMode = (XFillMode)rule;
        if (stroke) p.Gfx.DrawPath(p.Pen(), p.Fill, p.Path);
        else p.Gfx.DrawPath(p.Fill, p.Path);
        p.Path = null;
      });
    }

    public static int PXC_SetFillColor(int page, int color)
    {
      return OnPage(page, p => p.Fill = new XSolidBrush(Color(color)));
    }

    public static int PXC_SetStrokeColor(int page, int color)
    {
      return OnPage(page, p => p.StrokeColor = Color(color));
    }

    public static int PXC_SetLineWidth(int page, double width)
    {
      return OnPage(page, p => p.LineWidth = width);
    }

    public static int PXC_SetLineJoin(int page, PXC_LineJoin join)
    {
      return OnPage(page, p => p.LineJoin = (XLineJoin)join);
    }

    // Dash and gap lengths and the phase in points.
    public static int PXC_SetDash(int page, double dash, double gap, double phase)
    {
      return OnPage(page, p => { p.Dash = new double[] { dash, gap }; p.DashPhase = phase; });
    }

    public static int PXC_NoDash(int page)
    {
      return OnPage(page, p => p.Dash = null);
    }

    // The handle is read as a bitmap (under Mono a GDI+ bitmap); the mask is not applied (the caller passes none).
    public static int PXC_AddImageFromHBITMAP(int doc, IntPtr bitmap, IntPtr mask, out int image)
    {
      image = 0;
      Doc d = Get<Doc>(doc);
      if (d == null) return ErrHandle;
      try
      {
        MemoryStream png = new MemoryStream();
        using (System.Drawing.Bitmap bmp = System.Drawing.Image.FromHbitmap(bitmap))
          bmp.Save(png, System.Drawing.Imaging.ImageFormat.Png);
        png.Position = 0;
        image = NewHandle(d, XImage.FromStream(png));
        return OK;
      }
      catch (Exception)
      {
        return ErrFailed;
      }
    }

    // (x, y) is the image's top left corner in PDF space, as the caller passes its rectangle's top edge.
    public static int PXC_PlaceImage(int page, int image, double x, double y, double width, double height)
    {
      XImage img = Get<XImage>(image);
      if (img == null) return ErrHandle;
      return OnPage(page, p => p.Gfx.DrawImage(img, x, p.Y(y), width, height));
    }

    public static int PXC_CloseImage(int doc, int image)
    {
      Doc d = Get<Doc>(doc);
      if (d == null || Get<XImage>(image) == null) return ErrHandle;
      lock (s_handles)
      {
        s_handles.Remove(image);
        d.Handles.Remove(image);
      }
      return OK;
    }

    // PDFsharp finds no fonts by itself here: every family is mapped to the DejaVu TrueType fonts
    // (Debian's fonts-dejavu-core), monospaced, serif or sans by its name.
    private class InstalledFontResolver : IFontResolver
    {
      private const string FontDir = "/usr/share/fonts/truetype/dejavu/";

      public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
      {
        string family = familyName.ToLowerInvariant();
        string kind = Regex.IsMatch(family, "mono|courier|consol|fixed") ? "SansMono"
          : !family.Contains("sans") && Regex.IsMatch(family, "serif|times|georgia|garamond|simsun|mingliu|batang") ? "Serif" : "Sans";
        string style = (isBold ? "Bold" : "") + (isItalic ? (kind == "Serif" ? "Italic" : "Oblique") : "");
        return new FontResolverInfo("DejaVu" + kind + (style.Length > 0 ? "-" + style : ""));
      }

      public byte[] GetFont(string faceName)
      {
        return File.ReadAllBytes(FontDir + faceName + ".ttf");
      }
    }
  }
}
