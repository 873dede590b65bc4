using System;

namespace TesterInterfaceBase
{
	/// <summary>
	/// Best fit line
	/// </summary>
	public class BestFitLine
	{
		/// <summary>
		/// Chooses how Calculate moves from the previous index range to a new one, either by
		/// adjusting the running sums at one or both ends or by rebuilding them from scratch.
		/// </summary>
		public enum UpdateMode
		{
			NoChange,
			ExpandBegin,
			ExpandEnd,
			ShrinkBegin,
			ShrinkEnd,
			ExpandBeginEnd,
			ShrinkBeginEnd,
			ExpandBeginShrinkEnd,
			ShrinkBeginExpandEnd,
			Recalculate
		}

		/// <summary>
		/// The slope and offset give the fitted line y = slope * x + offset. Both are NaN until a
		/// fit succeeds.
		/// </summary>
		double m_offset;

		double m_slope;

		/// <summary>
		/// These are the X values of the first and last index of the fitted range, not of the first
		/// and last valid points.
		/// </summary>
		double m_xStartLine;

		double m_xEndLine;

		int m_crossovers;

		double m_uncertY;

		double m_uncertSlope;

		/// <summary>
		/// Running sums over valid points only. Calculate adds or subtracts edge points from these
		/// instead of rescanning the whole range.
		/// </summary>
		double m_sumX;

		double m_sumY;

		double m_sumXY;

		double m_sumX2;

		int m_n;

		/// <summary>
		/// Inclusive index range of the last successful fit. HowToUpdate compares new ranges
		/// against it.
		/// </summary>
		int m_firstIndex;

		int m_lastIndex;

		bool m_valid;

		/// <summary>
		/// Default constructor
		/// </summary>
		public BestFitLine()
		{
			// reset all the values
			Reset();
		}

		/// <summary>
		/// Copy constructor
		/// </summary>
		/// <param name="toCopy"></param>
		public BestFitLine( BestFitLine toCopy )
		{
			// A null source gives the same state as the default constructor.
			if ( toCopy != null )
			{
				// Max performance - directly copy the private members
				m_offset = toCopy.m_offset;
				m_slope = toCopy.m_slope;
				m_xStartLine = toCopy.m_xStartLine;
				m_xEndLine = toCopy.m_xEndLine;
				m_crossovers = toCopy.m_crossovers;
				m_uncertSlope = toCopy.m_uncertSlope;
				m_uncertY = toCopy.m_uncertY;
				m_sumX = toCopy.m_sumX;
				m_sumY = toCopy.m_sumY;
				m_sumXY = toCopy.m_sumXY;
				m_sumX2 = toCopy.m_sumX2;
				m_n = toCopy.m_n;
				m_firstIndex = toCopy.m_firstIndex;
				m_lastIndex = toCopy.m_lastIndex;
				m_valid = toCopy.m_valid;
			}
			else
			{
				Reset();
			}
		}

		/// <summary>
		/// Reset all the values and invalidate the best fit
		/// </summary>
		public void Reset()
		{ 
			// The stored indices are left alone. HowToUpdate tests m_valid first, so they are not
			// used until the next fit.
			m_offset = Double.NaN;
			m_slope = Double.NaN;
			m_xStartLine = Double.NaN;
			m_xEndLine = Double.NaN;
			m_crossovers = 0;
			m_uncertSlope = 0;
			m_uncertY = 0;
			m_sumX = 0;
			m_sumY = 0;
			m_sumXY = 0;
			m_sumX2 = 0;
			m_n = 0;
			m_valid = false;
		}

		/// <summary>
		/// Check if the best fit line is valid
		/// </summary>
		public bool IsValid
		{
            get { return m_valid; }
		}

		/// <summary>
		/// Best fit line slope
		/// </summary>
		public double Slope
		{
            get { return m_slope; }
		}

		/// <summary>
		/// Get the best fit line parameters
		/// </summary>
		/// <returns></returns>
		public LineParams LineParameters
		{
            get
            {
                return new LineParams(m_slope, m_xStartLine, m_xEndLine); 
            }
        }


		/// <summary>
		/// Best fit line slope magnitude
		/// </summary>
		public double  SlopeMagnitude
		{
            get { return m_slope >= 0 ? m_slope : -(m_slope); }
		}


		/// <summary>
		/// Crossover ratio of the residuals
		/// </summary>
		public double CrossoverRatio
		{
            get 
            { 
				// Crossovers are counted over the index range but divided by the count of valid
				// points. For example, 4 crossovers over 10 points gives 0.4. With no points the
				// ratio is 0.
				return ( m_n > 0 ? ( (double) m_crossovers / (double) m_n ) : 0 ); 
			}
		}

		/// <summary>
		/// Y residual uncertainty, 99% confidence
		/// </summary>
		public double UncertaintyY
		{
            get { return m_uncertY; }
		}


		/// <summary>
		/// Uncertainty of the slope, 99% confidence
		/// </summary>
		public double UncertaintySlope
		{
            get { return m_uncertSlope; }
		}

		/// <summary>
		/// Number of points in the best fit line
		/// excluding points that were invalid
		/// </summary>
		public int Count
		{
            get { return m_n; }
		}

		/// <summary>
		/// Convenience function to compute the line from the
		/// best fit for a given X coordinate
		/// </summary>
		/// <param name="x"></param>
		/// <returns></returns>
		public double GetY(double x)
		{
			// Returns NaN, never a number, whenever the fit is invalid or x is NaN.
			return ( (m_valid && !Double.IsNaN(x) && !Double.IsNaN(m_slope) && !Double.IsNaN(m_offset)) ? ( m_slope * x + m_offset ) : Double.NaN );
		}


		/// <summary>
		/// Best fit line calculate
		/// </summary>
		/// <param name="series">Series measurement</param>
		/// <param name="idxFirst">First index in range</param>
		/// <param name="idxLast">Last index in range</param>
		public void Calculate(SeriesMeasurement series, int idxFirst, int idxLast)
		{
			if ( series == null )
			{
				// done 
				Reset();
				return;
			}

			// if anything changed
			bool doneSums = false;

			// see how best to update the best fit
			UpdateMode mode = HowToUpdate( series, idxFirst, idxLast );

			// Each combined case keeps only the first step's result in doneSums. An incremental
			// update that touches no valid point keeps the existing fit.
			switch ( mode)
			{
				// do a full range calculation
				case UpdateMode.Recalculate :
				{
					// resets the best fit
					Reset();
					// does the calculation
					doneSums = AddPointsToBestFit( series, idxFirst, idxLast );
					break;
				}
				// expands the range at the beginning
				case UpdateMode.ExpandBegin :
				{
					doneSums = AddPointsToBestFit( series, idxFirst, m_firstIndex - 1 );
					break;
				}
				// expands the range at the end
				case UpdateMode.ExpandEnd :
				{
					doneSums = AddPointsToBestFit( series, m_lastIndex + 1, idxLast );
					break;
				}
				// expands the range at both ends
				case UpdateMode.ExpandBeginEnd :
				{
					doneSums = AddPointsToBestFit( series, idxFirst, m_firstIndex - 1 );
					// The second step's return value is ignored, so an end with no valid points
					// does not invalidate the fit.
					AddPointsToBestFit( series, m_lastIndex + 1, idxLast );
					break;
				}
				// shrinks the range at the front
				case UpdateMode.ShrinkBegin :
				{
					doneSums = DelPointsFromBestFit( series, m_firstIndex, idxFirst - 1 );
					break;
				}
				// shrinks the range at the end
				case UpdateMode.ShrinkEnd :
				{
					doneSums = DelPointsFromBestFit( series, idxLast + 1, m_lastIndex );
					break;
				}
				// shrinks the range at both ends
				case UpdateMode.ShrinkBeginEnd :
				{
					doneSums = DelPointsFromBestFit( series, m_firstIndex, idxFirst - 1 );
					DelPointsFromBestFit( series, idxLast + 1, m_lastIndex );
					break;
				}
				// extend the range at the front and shrink it at the end
				case UpdateMode.ExpandBeginShrinkEnd :
				{
					doneSums = AddPointsToBestFit( series, idxFirst, m_firstIndex - 1 );
					DelPointsFromBestFit( series, idxLast + 1, m_lastIndex );
					break;
				}
				// shrink the range at the front and extend it at the end
				case UpdateMode.ShrinkBeginExpandEnd :
				{
					doneSums = DelPointsFromBestFit( series, m_firstIndex, idxFirst - 1 );
					AddPointsToBestFit( series, m_lastIndex + 1, idxLast );
					break;
				}
				// do nothing
				case UpdateMode.NoChange :
				{
					return;
				}
			}

			// no more calculation necessary 
			if ( ( doneSums || mode != UpdateMode.Recalculate ) && m_n > 5 )
			{
				// calculate the slope
				m_slope = ( m_n * m_sumXY - m_sumX * m_sumY ) / ( m_n * m_sumX2 - m_sumX * m_sumX );
				// calculate the offset
				m_offset = ( m_sumY - m_slope * m_sumX ) / m_n;
				// now valid
				m_valid = true;

				// update indices
				m_firstIndex = idxFirst;
				// These indices are stored only after success, so the next incremental update is
				// measured from this range.
				m_lastIndex = idxLast;

				// the extremes of the line
				m_xStartLine = series.GetX( idxFirst );
				// The extent of the line comes from the requested indices, even if the edge points
				// are NaN.
				m_xEndLine = series.GetX( idxLast );

				// calculate crossovers
				m_crossovers = 0;
				// A crossover is a sign change or a zero between consecutive residuals. Roughly
				// half the steps cross for random scatter, while few cross when a straight line
				// fits curved data.
				double previousDy = Double.NaN;
				// calculate the residuals
				double sumDy2 = 0;
				for ( int i = m_firstIndex; i <= m_lastIndex; i++ )
				{
					double y = series.GetY( i );
					double bfY = ( m_slope * series.GetX( i ) ) + m_offset;
					double thisDy = y - bfY;
					if ( Double.IsNaN( thisDy ) )
						continue;
					// compute residual crossovers 
					if ( i > m_firstIndex )
					{
						// check if we have a crossover
						m_crossovers += ( ( thisDy * previousDy ) <= 0 ? 1 : 0 );
					}

					// sum the square of the Y deltas;
					sumDy2 += ( thisDy * thisDy );
					previousDy = thisDy;
				}

				// 2.6 is close to the two-sided 99% normal factor, about 2.576. Dividing by m_n -
				// 2 accounts for the two fitted parameters, and m_n > 5 keeps that divisor
				// positive.
				m_uncertY = 2.6f * Math.Sqrt( ( sumDy2 / ( m_n - 2 ) ) );
				// store uncertainty 
				m_uncertSlope = m_uncertY / Math.Sqrt( m_sumX2 - m_sumX * m_sumX / m_n );
			}
			else
			{
				// not enough good data
				Reset();
			}
		}

		/// <summary>
		/// Check how to update the best fit - are we randomly shrinking and expanding, equally shrinking and 
		/// expanding or expanding/shrinking one end
		/// </summary>
		/// <param name="series">Array of x,y pairs</param>
		/// <param name="firstIndex">First index in range</param>
		/// <param name="lastIndex">Last index in range</param>
		/// <returns>Update mode</returns>
		UpdateMode HowToUpdate( SeriesMeasurement series, int firstIndex, int lastIndex )
		{
			// no series or no range given
			if ( series == null || firstIndex == -1 || lastIndex == -1 )
				return UpdateMode.NoChange;

			// check if we have a best fit line constructed yet 
			if ( !m_valid || firstIndex >= m_lastIndex || lastIndex <= m_firstIndex )
				return UpdateMode.Recalculate;

			// check if the ranges are the same
			if ( firstIndex == m_firstIndex && lastIndex == m_lastIndex )
				return UpdateMode.NoChange;

			// random sizing - if the amount by which we walked the low ends
			// are greater than half of the original count we just recalculate
			int lowDiff = m_firstIndex - firstIndex;
			// For example, a previous range of 10..50 with 41 points and a new range of 8..52
			// gives lowDiff 2 and highDiff 2. Their total of 4 is not above 20, so the result is
			// ExpandBeginEnd. A total above half the point count forces a full recalculation.
			int highDiff = lastIndex - m_lastIndex;
			// only update if the ranges difference is smaller than half
			// of the total point count
			if ( Math.Abs( lowDiff ) + Math.Abs( highDiff ) > ( m_n / 2 ) )
				return UpdateMode.Recalculate;

			// check the sizing on both ends
			if ( lowDiff > 0 )
			{
				// expand the lower end
				if ( highDiff == 0 )
					return UpdateMode.ExpandBegin;
				else 
				if ( highDiff > 0 )
					return UpdateMode.ExpandBeginEnd;
				else
					return UpdateMode.ExpandBeginShrinkEnd;
			}
			else
			if ( lowDiff < 0 )
			{
				// shrink the lower end
				if ( highDiff == 0 )
					return UpdateMode.ShrinkBegin;
				else 
				if ( highDiff > 0 )
					return UpdateMode.ShrinkBeginExpandEnd;
				else
					return UpdateMode.ShrinkBeginEnd;
			}
			else
			{
				// high difference only
				return ( highDiff > 0 ) ? UpdateMode.ExpandEnd : UpdateMode.ShrinkEnd;
			}
		}

		/// <summary>
		/// Calculate the best fit params sans reseting the state in this object
		/// </summary>
		/// <returns>true if enough points are present in the best fit line</returns>
		public bool CalculateSlope()
		{
			// Needs more than 5 valid points. Only the slope and offset are refreshed. The range,
			// the extent, the crossovers and the uncertainties keep their earlier values.
			if ( m_n > 5 )
			{
				// calculate the slope
				m_slope = ( m_n * m_sumXY - m_sumX * m_sumY ) / ( m_n * m_sumX2 - m_sumX * m_sumX );
				// calculate the offset
				m_offset = ( m_sumY - m_slope * m_sumX ) / m_n;
				// now valid
				m_valid = true;
				return true;
			}

			return false;
		}

		/// <summary>
		/// Add points to the best fit line 
		/// </summary>
		/// <param name="series">Series Measurement</param>
		/// <param name="firstIndex">First index</param>
		/// <param name="lastIndex">Last index</param>
		public bool AddPointsToBestFit(SeriesMeasurement series, int firstIndex, int lastIndex)
		{
			if ( series == null )
				return false;

			bool doneSums = false;

			// The range is inclusive. If firstIndex > lastIndex nothing is added and the method
			// returns false. Points with NaN in X or Y are skipped and are not counted in m_n.
			for ( int i = firstIndex; i <= lastIndex; i++ )
			{
				// get the x and y values
				double x = series.GetX( i );
				double y = series.GetY( i );

				// if a valid point - both X and Y are valid
				if ( !Double.IsNaN( x ) && !Double.IsNaN( y ) )
				{
					m_sumX += x;
					m_sumY += y;
					m_sumXY += ( x * y );
					m_sumX2 += ( x * x );
					m_n++;
					// done that
					doneSums = true;
				}
			}
			return doneSums;
        }

		/// <summary>
		/// Delete points from the best fit line
		/// </summary>
		/// <param name="series">Series Measurement</param>
		/// <param name="firstIndex">First index</param>
		/// <param name="lastIndex">Last index</param>
        public bool DelPointsFromBestFit(SeriesMeasurement series, int firstIndex, int lastIndex)
		{
			if ( series == null )
				return false;

			bool doneSums = false;

			// This must remove exactly the points that were added earlier. It uses the same NaN
			// test as AddPointsToBestFit, so skipped points are never subtracted.
			for ( int i = firstIndex; i <= lastIndex; i++ )
			{
				// get the x and y values
				double x = series.GetX( i );
				double y = series.GetY( i );

				// if a valid point - both X and Y are valid
				if ( !Double.IsNaN( x ) && !Double.IsNaN( y ) )
				{
					// remove from sum
					m_sumX -= x;
					m_sumY -= y;
					m_sumXY -= ( x * y );
					m_sumX2 -= ( x * x );
					m_n--;
					// done that
					doneSums = true;
				}
			}

			return doneSums;
        }
    }

	/// <summary>
	/// Holds the extent of the line. For example, slope 0.2 from X1 10 to X2 60 gives DeltaX 50 and
	/// DeltaY 10.
	/// </summary>
	public class LineParams
	{
        public LineParams(double slope, double x1, double x2)
        {
            X1 = x1;
            X2 = x2;
            Slope = slope;
        }
        public double X1, X2;
        public double Slope;
        public double DeltaX
        {
            get { return X2 - X1; }
        }
        public double DeltaY
        {
            get { return Slope * DeltaX; }
        }
    }
}
