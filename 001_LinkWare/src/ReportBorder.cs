/*
 * Describes a report border and how much space each of its sides takes, in three kinds: plain pen
 * lines, filled bars edged by optional pens, and text characters. The abstract base keeps four
 * side flags and two unit-conversion delegates supplied by the caller, and each subclass answers
 * the per-side and total sizes from its pens, bar widths or measured glyphs. Clone builds a new
 * object with the same delegates and copies the rest through CopyTo. The line and character kinds
 * accept settings in CopyFrom only from a border of their own kind.
 */
using System.Drawing;

namespace LinkWare
{
	public abstract class ReportBorder
	{
        #region Data members
        protected bool m_drawLeft;
        protected bool m_drawRight;
        protected bool m_drawTop;
        protected bool m_drawBottom;
        /// <summary>
        /// Delegates that turn a value given in ReportUnits into report units. The bar setters use
        /// them, and IsValid requires both.
        /// </summary>
        protected ReportWriter.ConvertToReportUnits m_convertX;
        protected ReportWriter.ConvertToReportUnits m_convertY;
        #endregion Data members

        #region Construction
        public abstract ReportBorder Clone();

        public ReportBorder(ReportWriter.ConvertToReportUnits convertX,
                            ReportWriter.ConvertToReportUnits convertY)
		{
			m_convertX = convertX;
			m_convertY = convertY;
			// No side is drawn until a setter or an Include* property turns it on.
			m_drawLeft = false;
			m_drawRight = false;
			m_drawTop = false;
			m_drawBottom = false;
		}
		#endregion Construction
        
		#region Methods
		public abstract float GetLeftWidth();
		public abstract float GetRightWidth();
		public abstract float GetTopHeight();
		public abstract float GetBottomHeight();
		public abstract float GetTotalHeight();
		public abstract float GetTotalWidth();
        #endregion Methods

        #region Utilities
        /// <summary>
        /// False when either conversion delegate is missing, and SetBars and SetBar then store
        /// nothing.
        /// </summary>
        protected bool IsValid()
        {
            return ( m_convertX != null && m_convertY != null );
        }

        /// <summary>
        /// Copies only the side flags, because each Clone hands the conversion delegates to the new
        /// object's constructor.
        /// </summary>
        protected void CopyTo(ReportBorder other)
        {
            other.m_drawLeft = m_drawLeft;
            other.m_drawRight = m_drawRight;
            other.m_drawTop = m_drawTop;
            other.m_drawBottom = m_drawBottom;
        }

        /// <summary>
        /// A null source is ignored. This base version copies only the flags and accepts a border
        /// of any kind.
        /// </summary>
        public virtual void CopyFrom(ReportBorder other)
        {
            if ( other != null )
            {
                m_drawLeft = other.m_drawLeft;
                m_drawRight = other.m_drawRight;
                m_drawTop = other.m_drawTop;
                m_drawBottom = other.m_drawBottom;
            }
        }
        #endregion Utilities
        
        #region Properties
        public bool IncludeLeftSide
		{
			get { return m_drawLeft; }
			set { m_drawLeft = value; }
		}

		public bool IncludeRightSide
		{
			get { return m_drawRight; }
			set { m_drawRight = value; }
		}

		public bool IncludeTopSide
		{
			get { return m_drawTop; }
			set { m_drawTop = value; }
		}

		public bool IncludeBottomSide
		{
			get { return m_drawBottom; }
			set { m_drawBottom = value; }
		}
		#endregion Properties
	}

    public class ReportBorderLine : ReportBorder
    {
        #region Data members
        protected Pen m_pen;
        #endregion Data members

        #region Construction
        public ReportBorderLine(ReportWriter.ConvertToReportUnits convertX, 
                                ReportWriter.ConvertToReportUnits convertY) :
                                base(convertX, convertY)
        {
           
        }

        public override ReportBorder Clone()
        {
            // Because newBorder is typed ReportBorderLine, the more specific
            // CopyTo(ReportBorderLine) overload is chosen, so the pen is copied along with the
            // flags.
            ReportBorderLine newBorder = new ReportBorderLine(m_convertX, m_convertY);
            CopyTo(newBorder);
            return newBorder;
        }

        protected void CopyTo(ReportBorderLine other)
        {
            if ( other == null )
            {
                return;
            }
            base.CopyTo(other);
            // Only the Pen reference is assigned, so both borders hold the same pen object.
            other.m_pen = m_pen;
        }

        public override void CopyFrom(ReportBorder other)
        {
            // A border of another kind is ignored entirely, side flags included.
            ReportBorderLine otherL = other as ReportBorderLine;
            if ( otherL != null )
            {
                base.CopyFrom(other);
                m_pen = otherL.m_pen;
            }
        }
        #endregion Construction
        
        #region Methods
        public Pen Pen
        {
            get { return m_pen; }
            set { m_pen = value; }
        }
        
        public void SetLines(Pen pen, bool drawL, bool drawR, bool drawT, bool drawB)
        {
            m_pen = pen;
            m_drawLeft = drawL;
            m_drawRight = drawR;
            m_drawTop = drawT;
            m_drawBottom = drawB;
        }

        /// <summary>
        /// A side counts only when its flag is on and a pen is set. Its size is the pen width as
        /// stored, with no unit conversion.
        /// </summary>
        public override float GetLeftWidth()
        {
            if ( !m_drawLeft || m_pen == null )
            {
                return 0;
            }
            else
            {
                return m_pen.Width;
            }
        }

        public override float GetRightWidth()
        {
            if ( !m_drawRight || m_pen == null )
            {
                return 0;
            }
            else
            {
                return m_pen.Width;
            }
        }

        public override float GetTopHeight()
        {
            if ( !m_drawTop || m_pen == null )
                {
                return 0;
            }
            else
            {
                return m_pen.Width;
            }
        }

        public override float GetBottomHeight()
        {
            if ( !m_drawBottom || m_pen == null )
            {
                return 0;
            }
            else
            {
                return m_pen.Width;
            }
        }

        /// <summary>
        /// Example: a pen of width 2 with top and bottom on gives 4, and with only top on it gives
        /// 2.
        /// </summary>
        public override float GetTotalHeight()
        {
            float height = 0;
            if ( m_pen != null )
            {
                if ( m_drawTop )
                {
                    height += m_pen.Width;
                }
                if ( m_drawBottom )
                {
                    height += m_pen.Width;
                }
            }
            return height;
        }

        public override float GetTotalWidth()
        {
            float width = 0;
            if ( m_pen != null )
            {
                if ( m_drawLeft )
                {
                    width += m_pen.Width;
                }
                if ( m_drawRight )
                {
                    width += m_pen.Width;
                }
            }
            return width;
        }
        #endregion Methods
    }

    public class ReportBorderBar : ReportBorder
	{
		#region Data members
        protected Pen m_innerPen;
        protected Pen m_outerPen;
        protected Brush m_borderBrush;
        protected float m_left;
        protected float m_right;
        protected float m_top;
        protected float m_bottom;
		#endregion Data members

		#region Construction
		public ReportBorderBar(ReportWriter.ConvertToReportUnits convertX, 
                               ReportWriter.ConvertToReportUnits convertY) :
							   base(convertX, convertY)
		{
		}
		
		/// <summary>
		/// Stores nothing and returns false when the delegates are missing, the brush is null or
		/// any size is negative; zero sizes are accepted. Sizes pass through the conversion
		/// delegates, while the pens are stored as given and may be null.
		/// </summary>
		public bool SetBars(Brush brush, Pen outerPen, Pen innerPen,  float left, float right, float top, float bottom, ReportUnits units)
		{
			if ( IsValid() && brush != null && left >= 0 && right >= 0 && top >= 0 && bottom >= 0 )
			{
                m_borderBrush = brush;
                m_innerPen = innerPen;
                m_outerPen = outerPen;
                m_left = m_convertX(left, units);
                m_right = m_convertX(right, units);
                m_top = m_convertY(top, units);
                m_bottom = m_convertY(bottom, units);
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Same checks as SetBars but with no result: invalid input leaves the brush and sizes as
		/// they were, and the pens are not touched.
		/// </summary>
		public void SetBar(Brush brush, float left, float right, float top, float bottom, ReportUnits units)
		{
			if ( IsValid() && brush != null && left >= 0 && right >= 0 && top >= 0 && bottom >= 0 )
			{
                m_borderBrush = brush;
                m_left = m_convertX(left, units);
                m_right = m_convertX(right, units);
                m_top = m_convertY(top, units);
                m_bottom = m_convertY(bottom, units);
			}
		}
	
		public override ReportBorder Clone()
		{
			ReportBorderBar newBorder = new ReportBorderBar(m_convertX, m_convertY);
			CopyTo(newBorder);
			return newBorder;
		}

		/// <summary>
		/// Copies the pens, brush and converted sizes on top of the side flags. CopyFrom is not
		/// overridden in this class, so copying into a bar through CopyFrom brings over only the
		/// flags.
		/// </summary>
		protected void CopyTo(ReportBorderBar other)
		{
			if ( other == null )
			{
				return;
			}
			base.CopyTo(other);
			other.m_outerPen = m_outerPen;
			other.m_innerPen = m_innerPen;
			other.m_borderBrush = m_borderBrush;
			other.m_left = m_left;
			other.m_right = m_right;
			other.m_top = m_top;
			other.m_bottom = m_bottom;
		}
		#endregion Constuction
        
		#region Methods
        public void SetInnerPen(Pen insidePen)
        {
            m_innerPen = insidePen;
        }
        #endregion Methods

        #region Properties
        public Pen InnerPen
        {
            get { return m_innerPen; }
        }

		public Pen OuterPen
		{
			get { return m_outerPen; }
            set { m_outerPen = value; }
		}

		public Brush Brush
		{
			get { return m_borderBrush; }
		}

		public float Left
		{
			get { return m_left; }
		}

		public float Right
		{
			get { return m_right; }
		}

		public float Top
		{
			get { return m_top; }
		}

		public float Bottom
		{
			get { return m_bottom; }
		}
        #endregion Properties

        #region Utilities
        /// <summary>
        /// Each side adds both pen widths to its bar size, whether or not that side's flag is set.
        /// Example: left 5 with an outer pen of 1 and an inner pen of 0.5 gives 6.5.
        /// </summary>
        public override float GetLeftWidth()
        {
            return m_left + ( m_outerPen != null ? m_outerPen.Width : 0) + ( m_innerPen != null ? m_innerPen.Width : 0);
        }

        public override float GetRightWidth()
        {
            return m_right + ( m_outerPen != null ? m_outerPen.Width : 0) + ( m_innerPen != null ? m_innerPen.Width : 0);
        }

        public override float GetTopHeight()
        {
            return m_top + ( m_outerPen != null ? m_outerPen.Width : 0) + ( m_innerPen != null ? m_innerPen.Width : 0);
        }

        public override float GetBottomHeight()
        {
            return m_bottom + ( m_outerPen != null ? m_outerPen.Width : 0) + ( m_innerPen != null ? m_innerPen.Width : 0);
        }

        /// <summary>
        /// Counts each pen twice, once for the top and once for the bottom. Example: top 4, bottom
        /// 6, an outer pen of 1 and no inner pen give 4 + 6 + 1 + 1 = 12.
        /// </summary>
        public override float GetTotalHeight()
        {
			float height = 0;

			height += m_top + m_bottom;
			if ( m_outerPen != null )
			{
				height += m_outerPen.Width;
				height += m_outerPen.Width;
			}

			if ( m_innerPen != null )
			{
				height += m_innerPen.Width;
				height += m_innerPen.Width;
			}

			return height;
        }

        public override float GetTotalWidth()
        {
			float width = 0;

			width += m_left + m_right;
			if ( m_outerPen != null )
			{
				width += m_outerPen.Width;
				width += m_outerPen.Width;
			}

			if ( m_innerPen != null )
			{
				width += m_innerPen.Width;
				width += m_innerPen.Width;
			}
			
			return width;
        }
        #endregion Utilities
    }

    public class ReportBorderChar : ReportBorder
	{
		#region Data members
        private Font m_font;
        private Brush m_brush;
        /// <summary>
        /// Caller-supplied delegate that sizes a string in a given font; every size this border
        /// reports comes from it.
        /// </summary>
        private ReportWriter.TextMeasurer m_measureText;
        #endregion Data members

        #region Construction
        public ReportBorderChar(ReportWriter.ConvertToReportUnits convertX, 
                                ReportWriter.ConvertToReportUnits convertY,
                                ReportWriter.TextMeasurer measureText) :
				                base(convertX, convertY)
        {
            m_measureText = measureText;
        }

        public override ReportBorder Clone()
        {
            ReportBorderChar newBorder = new ReportBorderChar(m_convertX, m_convertY, 
                                                              m_measureText);
            CopyTo(newBorder);
            return newBorder;
        }

        /// <summary>
        /// Copies the font and brush references along with the side flags, and a null target is
        /// ignored.
        /// </summary>
        public void CopyTo(ReportBorderChar other)
        {
            if ( other != null )
            {
                base.CopyTo(other);
                other.m_font = m_font;
                other.m_brush = m_brush;
            }
        }

        public override void CopyFrom(ReportBorder other)
        {
            // Copies only from another character border; anything else leaves this one unchanged.
            ReportBorderChar otherC = other as ReportBorderChar;
            if ( otherC != null )
            {
                base.CopyFrom(other);
                m_font = otherC.m_font;
                m_brush = otherC.m_brush;
            }
        }
		#endregion Construction
        
		#region Methods
        public void SetSides(Font font, Brush brush,
                             bool left, bool right, bool top, bool bottom)
        {
            m_font = font;
            m_brush = brush;
            m_drawLeft = left;
            m_drawRight = right;
            m_drawTop = top;
            m_drawBottom = bottom;
        }
        #endregion Methods

        #region Properties
        public Font Font
        {
            get { return m_font; }
            set { m_font = value; }
        }

        public Brush Brush
        {
            get { return m_brush; }
            set { m_brush = value; }
        }
        #endregion Properties

        #region Utilities
        /// <summary>
        /// A side's size is one measured vertical bar for left and right, or one measured dash for
        /// top and bottom, in m_font.
        /// </summary>
        public override float GetLeftWidth()
        {
            if ( m_drawLeft )
			{
				SizeF size = m_measureText("|", m_font);
				return size.Width;
			}
            return 0;
        }

        public override float GetRightWidth()
        {
            if ( m_drawRight )
			{
				SizeF size = m_measureText("|", m_font);
				return size.Width;
			}
            return 0;
        }

        public override float GetTopHeight()
        {
            if ( m_drawTop )
			{
				SizeF size = m_measureText("-", m_font);
				return size.Height;
			}
            return 0;
        }

        public override float GetBottomHeight()
        {
            if ( m_drawBottom )
			{
				SizeF size = m_measureText("-", m_font);
				return size.Height;
			}
            return 0;
        }

        /// <summary>
        /// Measures the dash once and adds its height for each enabled horizontal side. The result
        /// is 0 when no measuring delegate was given.
        /// </summary>
        public override float GetTotalHeight()
        {
            float height = 0;
            if ( m_measureText != null )
            {
                SizeF size = m_measureText("-", m_font);
                if ( m_drawTop )
                {
                    height += size.Height;
                }
                if ( m_drawBottom )
                {
                    height += size.Height;
                }
            }
            return height;
        }

        /// <summary>
        /// Same as GetTotalHeight, but uses the width of the vertical bar for the left and right
        /// sides.
        /// </summary>
        public override float GetTotalWidth()
        {
            float width = 0;
            if ( m_measureText != null )
            {
                SizeF size = m_measureText("|", m_font);
                if ( m_drawLeft )
                {
                    width += size.Width;
                }
                if ( m_drawRight )
                {
                    width += size.Width;
                }
            }
            return width;
        }
        #endregion Utilities  
    }
}
