using System.Linq;
using System.Drawing;


namespace LinkWare
{
	// -------------------------------------------------------------------------
	// This container class is used to contain multiple ReportPageStrips.
	//
	// This is a bit of a "fake" ReportElement, in that is is intentionally
	// a mixture of a ReportElement itself and one of the inner ReportPageStrips.
	//		1) It is a ReportElement, since it contains any element (since 
	//		   a ReportPageStrip can contains multiple ReportElements).
	//		2) It is also intended to be part of a PageStrip, as that is what
	//		   it emulates, or encapsulates. As such, it forwards certain
	//		   calls to its inner PageStrip, to make it appear to behave like
	//		   a normal PageStrip.
	//
	// This ReportElementContainer is intended to appear like a stack of
	// adjacent ReportElement's, all treated as one large ReportElement
	// in terms of anchoring, positioning, etc.
	// -------------------------------------------------------------------------
	public class ReportElementContainer : ReportElement
	{
		/// <summary>
		/// The inner strip holds every contained element; while it is null the container reports
		/// zero size and ignores placement.
		/// </summary>
		private ReportPageStrip m_pageStrip = null;
		/// <summary>
		/// Page that actually builds new elements; only settable, so creation methods fail until it
		/// is assigned.
		/// </summary>
		private ReportPage m_page = null; 

		public ReportElementContainer(ReportWriter.TextMeasurer measureText,
										ReportWriter.ConvertToReportUnits convertX,
										ReportWriter.ConvertToReportUnits convertY) 
					: base(measureText, convertX, convertY)
		{
		}

		public ReportPage Page
		{
			set
			{
				m_page = value;
			}
		}

		public ReportPageStrip PageStrip
		{
			get
			{
				return m_pageStrip;
			}
			set
			{
				m_pageStrip = value;
			}
		}


		// -----------------------------------------------------------------
		// ReportElement overrides.
		//
		// These methods forward positioning and sizing to the inner
		// PageStrip, which holds the contained ReportElements.
		// -----------------------------------------------------------------
		//		SetLocation     -- position the ReportElement's within
		//		GetSize
		//		GetWidth
		//		GetHeight

		public override void SetLocation(PointF loc)
		{
			// Without an inner strip there is nothing to position, so the location is silently
			// dropped.
			if (m_pageStrip != null)
			{
				// We have been placed into our owning Page container.
				// Therefore position our inner strip to be at the specified 
				// *top/left* position.
				SizeF size = m_pageStrip.GetSize();
				// Bounds are exactly the strip's own size at the given top/left, so the strip lays
				// its elements out without stretching.
				RectangleF bounds = new RectangleF(loc, size);
				m_pageStrip.PositionElements(bounds);
			}
		}

		public override SizeF GetSize()
		{
			// An unattached container reports SizeF.Empty so it takes no space in the outer
			// strip's layout.
			if (m_pageStrip != null)
			{
				return m_pageStrip.GetSize();
			}
			else
			{
				return SizeF.Empty;
			}
		}

		public override float GetWidth()
		{
			if (m_pageStrip != null)
			{
				// Width and height are recomputed from the strip each call, so they track elements
				// added after creation.
				return m_pageStrip.GetSize().Width; 
			}
			else
			{
				return 0;
			}
		}

		public override float GetHeight()
		{
			if (m_pageStrip != null)
			{
				return m_pageStrip.GetSize().Height;
			}
			else
			{
				return 0;
			}
		}

		// -----------------------------------------------------------------
		// Element "creation" methods. Each new element is created by the
		// page and added to the inner PageStrip.
		public ReportImage NewImage(Image img,ReportPageStrip.Corner anchorWithinStrip)
		{
			// Returns null rather than throwing; callers must check the result before use.
			if ((m_page == null) || (m_pageStrip == null))
			{
				return null;	// should NOT happen...
			}

			// The false argument keeps the page from placing the element itself, since the inner
			// strip owns it instead.
			ReportImage rImage = m_page.NewImage(img, anchorWithinStrip, false);
			// Adding to the inner strip is what makes the element count toward this container's
			// size and position.
			m_pageStrip.Elements.Add(rImage);

			return rImage;
		}
		public ReportImage NewImage(byte [] img, ReportPageStrip.Corner anchorWithinStrip)
		{
			if ((m_page == null) || (m_pageStrip == null))
			{
				return null;	// should NOT happen...
			}

			ReportImage rImage = m_page.NewImage(img == null ? null : Image.FromStream(new System.IO.MemoryStream(img)), anchorWithinStrip, false);
			m_pageStrip.Elements.Add(rImage);

			return rImage;
		}
		public ReportGraph NewGraph(ReportPageStrip.Corner anchorWithinStrip)
		{
			if ((m_page == null) || (m_pageStrip == null))
			{
				return null;	// should NOT happen...
			}

			ReportGraph rGraph = m_page.NewGraph(anchorWithinStrip, false);
			m_pageStrip.Elements.Add(rGraph);

			return rGraph;
		}
		public ReportGraphWriter NewGraphWriter(ReportPageStrip.Corner anchorWithinStrip)
		{
			if ((m_page == null) || (m_pageStrip == null))
			{
				return null;	// should NOT happen...
			}

			ReportGraphWriter rWriter = m_page.NewGraphWriter(anchorWithinStrip, false);
			m_pageStrip.Elements.Add(rWriter);

			return rWriter;
		}
		public ReportTable NewTable(ReportPageStrip.Corner anchorWithinStrip)
		{
			if ((m_page == null) || (m_pageStrip == null))
			{
				return null;	// should NOT happen...
			}

			ReportTable rTable = m_page.NewTable(anchorWithinStrip, false);
			m_pageStrip.Elements.Add(rTable);

			return rTable;
		}
		public ReportText NewText(bool outlineBorder, ReportPageStrip.Corner anchorWithinStrip)
		{
			if ((m_page == null) || (m_pageStrip == null))
			{
				return null;	// should NOT happen...
			}

			ReportText rText = m_page.NewText(outlineBorder, anchorWithinStrip, false);
			m_pageStrip.Elements.Add(rText);

			return rText;
		}
		public ReportEventMap NewEventMap(ReportPageStrip.Corner anchorWithinStrip)
		{
			if ((m_page == null) || (m_pageStrip == null))
			{
				return null;	// should NOT happen...
			}

			ReportEventMap rEventMap = m_page.NewEventMapDrawer(anchorWithinStrip, false);
			m_pageStrip.Elements.Add(rEventMap);

			return rEventMap;
		}

		
		/// <summary>
		/// Nested containers let vertical and horizontal stacks be combined, each sized and placed
		/// as one element.
		/// </summary>
		public ReportElementContainer NewVerticalContainer(ReportPageStrip.Corner anchorWithinStrip)
		{
			return NewContainer(ReportPageStrip.Orientation.Vertical, anchorWithinStrip);
		}

		public ReportElementContainer NewHorizontalContainer(ReportPageStrip.Corner anchorWithinStrip)
		{
			return NewContainer(ReportPageStrip.Orientation.Horizontal, anchorWithinStrip);
		}

		/// <summary>
		/// Shared by both orientation helpers; the new container inherits this container's page and
		/// is added to this strip.
		/// </summary>
		private ReportElementContainer NewContainer(ReportPageStrip.Orientation orientation, ReportPageStrip.Corner anchorWithinStrip)
		{
			if ((m_page == null) || (m_pageStrip == null))
			{
				return null;	// should NOT happen...
			}

			// Create a new PageStrip to sit within this ReportElement. This
			// new PageStrip can have its elements arranged either horizontally
			// or vertically.
			ReportPageStrip newPageStrip = new ReportPageStrip(orientation, m_measureText, m_convertX, m_convertY);

			// Set the new Strip's spacing parameters from the Container's
			// ReportElement parameters, matching the "outer" Page strip's
			// parameters.
			// NOTE: We do this instead of copying the Container element's
			//		 parameters so that the ElementContainer has some space
			//		 separating it from the "outer" PageStrip that contains
			//		 it, to keep it from "grouping" with the other Elements
			//		 in the PageStrip in an odd way.
			newPageStrip.SetSpacingToNextStrip(m_pageStrip.SpacingToNextStrip,ReportUnits.ReportPageUnits);
			// Element spacing is taken from the enclosing strip too, so nested stacks keep the
			// same gaps between items.
			newPageStrip.SetElementSpacing(m_pageStrip.ElementSpacing,ReportUnits.ReportPageUnits);

			// Create a new ElementContainer, to hold the newly-created
			// PageStrip
			ReportElementContainer rElementContainer = new ReportElementContainer(m_measureText, m_convertX, m_convertY);
			// Anchor corner decides where the nested container sits within this container's strip.
			rElementContainer.StripAnchorCorner = anchorWithinStrip;
			// The page must be passed down or the nested container's own creation methods will all
			// return null.
			rElementContainer.Page = m_page;		// keep a reference...
			rElementContainer.PageStrip = newPageStrip;

			// Added last, after its strip is set, so sizing the outer strip never sees a container
			// with no inner strip.
			m_pageStrip.Elements.Add(rElementContainer);

			return rElementContainer;
		}

	} // end of class ReportElementContainer
}
