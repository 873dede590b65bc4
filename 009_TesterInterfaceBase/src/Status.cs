/*
 * Holds a test result code in a value type that can be built from a raw integer, maps any
 * undefined code to NotSet, and answers whether the result is set, passing, failing, warning or
 * starred, and which colour shows it. The integer constants expose the codes so callers can pass
 * them through the implicit conversion, and equality compares the stored code alone.
 */
using System;
using System.Drawing;

namespace TesterInterfaceBase
{
	public struct Status
	{
		/// <summary>
		/// The numeric values are the codes the constants and constructor use, so Enum.IsDefined
		/// accepts exactly 0 through 7.
		/// </summary>
		private enum StatusEnum
		{
			Fail = 0,
			FailStar = 1,
			Warning = 2,
			PassStar = 3,
			Pass = 4,
			Invalid = 5,
			NotSet = 6,
			PassAcceptable = 7
		}

		// don't change the order of these

		private StatusEnum m_status;

		// constants
		public static int Pass {get{return ((int)StatusEnum.Pass);} }
		public static int PassStar {get{return ((int)StatusEnum.PassStar);} }
		public static int Fail {get{return ((int)StatusEnum.Fail);} }
		public static int FailStar {get{return ((int)StatusEnum.FailStar);} }
		public static int Warning {get{return ((int)StatusEnum.Warning);} }
		public static int NotSet {get{return ((int)StatusEnum.NotSet);} }
		public static int Invalid {get{return ((int)StatusEnum.Invalid);} }
		public static int PassAcceptable {get{return ((int)StatusEnum.PassAcceptable);} }

		// constructor
		public Status(int statVal)
		{
			// For example, new Status(9) or a Status assigned -1 both store NotSet, so the query
			// methods only ever see a named code; a default(Status) holds 0, which is Fail.
			if(Enum.IsDefined(typeof(StatusEnum), statVal))
			{
				m_status = (StatusEnum)statVal;
			}
			else
			{
				m_status = StatusEnum.NotSet;
			}
		}

		// converters

		// implicit is safe -- there is no data lost in conversion
		public static implicit operator Status (int statVal)
		{
			return new Status(statVal);
		}

		// comparison functions

		public static bool operator == (Status lhs, Status rhs)
		{
			return lhs.m_status == rhs.m_status;
		}

		public static bool operator != (Status lhs, Status rhs)
		{
			return lhs.m_status != rhs.m_status;
		}

		// data conversion

		// can't be an implicit conversion because of data loss
		public int StatusColorRB()
		{
			// Only the two fail codes give red; Warning, the pass codes, Invalid and NotSet all
			// give black.
			switch(m_status)
			{
				case StatusEnum.Fail:
				case StatusEnum.FailStar:
					return Color.Red.ToArgb();
				default:
					return Color.Black.ToArgb();
			}
		}

		public bool IsSetAndValid()
		{
			if(m_status == StatusEnum.Invalid || m_status == StatusEnum.NotSet)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		public bool IsPassing()
		{
			// Warning, Invalid and NotSet count as neither passing nor failing.
			return ((m_status == StatusEnum.Pass)||
			        (m_status == StatusEnum.PassStar)||
			        (m_status == StatusEnum.PassAcceptable));
		}

		public bool IsFailing()
		{
			return ((m_status == StatusEnum.Fail)||
				    (m_status == StatusEnum.FailStar));
		}

		public bool IsFailingOrWarning()
		{
			return ((m_status == StatusEnum.Fail)||
				    (m_status == StatusEnum.FailStar)||
			        (m_status == StatusEnum.Warning));
		}

		public bool IsStarStatus()
		{
			return ((m_status == StatusEnum.PassStar)||
			        (m_status == StatusEnum.FailStar));
		}

		/// <summary>
		/// Warning, PassStar and PassAcceptable share blue, so only a plain Pass shows green.
		/// </summary>
		public int StatusColorRGB()
		{
			switch(m_status)
			{
				case StatusEnum.Fail:
				case StatusEnum.FailStar:
					return Color.Red.ToArgb();
				case StatusEnum.Warning:
				case StatusEnum.PassStar:
				case StatusEnum.PassAcceptable:
					return Color.Blue.ToArgb();
				case StatusEnum.Pass:
					return Color.Green.ToArgb();
				default:
					return Color.Black.ToArgb();
			}
		}

		/// <summary>
		/// Unlike StatusColorRGB, Warning falls to black here with Invalid and NotSet.
		/// </summary>
		public int StatusColorPassGrFailRd()
		{
			switch(m_status)
			{
			case StatusEnum.Fail:
			case StatusEnum.FailStar:
				return Color.Red.ToArgb();
			case StatusEnum.PassStar:
			case StatusEnum.Pass:
			case StatusEnum.PassAcceptable:
				return Color.Green.ToArgb();
			default:
				return Color.Black.ToArgb();
			}
		}

	 // end of Status
	}
} // end of namespace TesterInterfaceBase
