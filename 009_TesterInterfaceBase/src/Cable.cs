/*
 * Describes a cable by its media type, a cable type name that a user override can replace, and
 * numbered parameters reached through typed properties that convert enums to int for storage.
 * Serialize writes a version byte, the media byte, the type name, a presence flag and then the
 * parameter collection. Deserialize reads that layout, also accepts an older one that has no
 * version byte, and then fills in missing wavelengths from the backscatter wavelength entries.
 */
using System;
using System.IO;

namespace TesterInterfaceBase
{
public class Cable
{
	// We will need to keep this cable parameters persistent in the measurement test result file.
	// We use parameters collection wich must be able to persist amonf the versions.
	// For that we must keep the following rule:
	// 1. Parameters IDs must be permanent. Never ever change the IDs, only add new ones.
	// 2. We should be able to recognize physical parameter by ID.
	public enum ParamID : int
	{
		NotSet = 0,

		/// <summary>
		/// Members after NotSet take implicit consecutive values, so inserting or reordering one
		/// would renumber every later ID already stored in files; new IDs may only be appended
		/// after the last member.
		/// </summary>
		LengthMeters,           // 1
		End1Name,               // 2
		End2Name,               // 3
		Nvp,                    // 4
		Ir1,                    // 5
		Ir2,                    // 6
		Wavelength1,            // 7
		Wavelength2,            // 8
		CoreSize,               // 9
		Adapters,               // 10
		Splices,                // 11

		ModalBandwidth1,        // 12
		Backscatter1,           // 13
		Backscatter2,           // 14
		Backscatter1WL,         // 15
		Backscatter2WL,         // 16
		TestConnectors,         // 17
		MPOCassettes,           // 18
		FiberCategory,          // 19
		ModalBandwidth2,        // 20
		Wavelength3,            // 21
		Ir3,                    // 22
		ModalBandwidth3,        // 23
		Backscatter3,           // 24
	}

	/// <summary>
	/// m_cableType is the name read from or written to a result, and m_cableTypeModified overrides
	/// it in CableType when non-empty; the setters turn null into "" so the empty-string test there
	/// holds.
	/// </summary>
	protected string m_cableType;
	private MediaType m_mediaType;

	private ParamCollection m_params;
	private string m_cableTypeModified;

	private const Byte MIN_VERSION = 100;
	/// <summary>
	/// Serialize writes this as the first byte, and older data began directly with the media byte,
	/// so the version must stay at 100 or above to be told apart.
	/// </summary>
	private const Byte CURRENT_VERSION = 100;

	public Cable(MediaType media):this()
	{
		m_mediaType = media;
	}

	public Cable()
	{
		m_cableType = "";
		m_cableTypeModified = "";
		m_mediaType = MediaType.NotSet;
		m_params = new ParamCollection();
	}

	public Cable Clone()
	{
		// MemberwiseClone would share the parameter collection, so it is replaced with its own
		// clone; otherwise edits to the copy would change the original.
		Cable c = (Cable)(this.MemberwiseClone());
		c.m_params = m_params.Clone();
		return c;
	}

	public string CableType
	{
		get
		{
			// For example, result name "X" with override "" gives "X", and with override "Y" gives
			// "Y".
			return m_cableTypeModified == "" ? m_cableType : m_cableTypeModified;
		}
	}

	public string CableTypeFromResult
	{
		get
		{
			return m_cableType;
		}
		set
		{
			m_cableType = value != null ? value : "";
		}
	}

	public string CableTypeModified
	{
		get
		{
			return m_cableTypeModified;
		}
		set
		{
			m_cableTypeModified = value != null ? value : "";
		}
	}

	public MediaType Media
	{
		get
		{
			return m_mediaType;
		}
		set
		{
			m_mediaType = value;
		}
	}

	public bool IsCopper()
	{
		return EnumMapper.IsCopper(m_mediaType);
	}

	public bool IsFiber()
	{
		return EnumMapper.IsFiber(m_mediaType);
	}

	public bool IsTwistedPair()
	{
		return EnumMapper.IsTwistedPair(m_mediaType);
	}

	public bool IsCoax()
	{
		return EnumMapper.IsCoax(m_mediaType);
	}

	public bool IsWireless()
	{
		return EnumMapper.IsWireless(m_mediaType);
	}

	public float Meters
	{
		get
		{
			// float.NaN is the fallback for every float property here, and Deserialize relies on
			// float.IsNaN to detect a missing wavelength.
			return m_params.GetValue((int)ParamID.LengthMeters, float.NaN);
		}
		set
		{
			m_params.SetValue((int)ParamID.LengthMeters, value);
		}
	}
		
	public float NVP
	{
		get
		{
			return m_params.GetValue((int)ParamID.Nvp, float.NaN);
		}
		set
		{
			m_params.SetValue((int)ParamID.Nvp, value);
		}
	}

	public string End1Name
	{
		get
		{
			return m_params.GetValue((int)ParamID.End1Name, "");
		}
		set
		{
			m_params.SetValue((int)ParamID.End1Name, value);
		}
	}

	public string End2Name
	{
		get
		{
			return m_params.GetValue((int)ParamID.End2Name,"");
		}
		set
		{
			m_params.SetValue((int)ParamID.End2Name, value);
		}
	}

	public string GetEndName(End end)
	{
		switch (end)
		{
			case TesterInterfaceBase.End.End1:
				return End1Name;
			case TesterInterfaceBase.End.End2:
				return End2Name;
			default:
				return "";
		}
	}

	public float IndexOfRefraction1
	{
		get
		{
			return m_params.GetValue((int)ParamID.Ir1, float.NaN);
		}
		set
		{
			m_params.SetValue((int)ParamID.Ir1, value);
		}
	}

	public float IndexOfRefraction2
	{
		get
		{
			return m_params.GetValue((int)ParamID.Ir2, float.NaN);
		}
		set
		{
			m_params.SetValue((int)ParamID.Ir2, value);
		}
	}

	public float IndexOfRefraction3
	{
		get
		{
			return m_params.GetValue((int)ParamID.Ir3, float.NaN);
		}
		set
		{
			m_params.SetValue((int)ParamID.Ir3, value);
		}
	}

	public float GetIndexOfRefraction(int i)
	{
		// The index is zero-based, so 0 to 2 select IndexOfRefraction1 to 3; any other index
		// returns 0 rather than NaN.
		switch (i)
		{
			case 0: return IndexOfRefraction1;
			case 1: return IndexOfRefraction2;
			case 2: return IndexOfRefraction3;
			default: return 0;
		}
	}

	public float Wavelength1
	{
		get
		{
			return m_params.GetValue((int)ParamID.Wavelength1, float.NaN);
		}
		set
		{
			m_params.SetValue((int)ParamID.Wavelength1, value);
		}
	}

	public float Wavelength2
	{
		get
		{
			return m_params.GetValue((int)ParamID.Wavelength2, float.NaN);
		}
		set
		{
			m_params.SetValue((int)ParamID.Wavelength2, value);
		}
	}

	public float Wavelength3
	{
		get
		{
			return m_params.GetValue((int)ParamID.Wavelength3, float.NaN);
		}
		set
		{
			m_params.SetValue((int)ParamID.Wavelength3, value);
		}
	}

	public FiberCoreType CoreType
	{
		get
		{
			return (FiberCoreType)m_params.GetValue((int)ParamID.CoreSize, 0);
		}
		set
		{
			m_params.SetValue((int)ParamID.CoreSize, (int)value);
		}
	}

	public FiberCoreType FiberMode
	{
		get
		{
			FiberCoreType coreType = CoreType;
			// Both multimode core sizes collapse into Multimode, and any other core type is
			// returned unchanged.
			if (coreType == FiberCoreType.Multimode_50 || coreType == FiberCoreType.Multimode_62_5)
				return FiberCoreType.Multimode;
			else
				return coreType;
		}
	}

	public FiberCategory CategoryFiber
	{
		get
		{
			return (FiberCategory)m_params.GetValue((int)ParamID.FiberCategory, 0);
		}
		set
		{
			m_params.SetValue((int)ParamID.FiberCategory, (int)value);
		}
	}

	public float CoreSize
	{
		get
		{
			switch (CoreType)
			{
				case FiberCoreType.Singlemode:      return 9;
				case FiberCoreType.Multimode_50:    return 50;
				case FiberCoreType.Multimode_62_5:  return 62.5f;
				default: return 0;
			}
		}
		set
		{
			// The value is scaled by ten and truncated so that 62.5 can be matched as an integer:
			// 9 gives 90, 50 gives 500 and 62.5 gives 625. Any other value, such as 62.49 (624),
			// sets NotSet.
			switch ((int)(value * 10))
			{
				case 90: CoreType = FiberCoreType.Singlemode; break;
				case 500: CoreType = FiberCoreType.Multimode_50; break;
				case 625: CoreType = FiberCoreType.Multimode_62_5; break;
				default: CoreType = FiberCoreType.NotSet; break;
			}
		}
	}

	public int Adapters
	{
		get
		{
			// Counts fall back to -1, which keeps an absent value distinct from a stored count of
			// 0.
			return m_params.GetValue((int)ParamID.Adapters, -1);
		}
		set
		{
			m_params.SetValue((int)ParamID.Adapters, value);
		}
	}

	public int Splices
	{
		get
		{
			return m_params.GetValue((int)ParamID.Splices, -1);
		}
		set
		{
			m_params.SetValue((int)ParamID.Splices, value);
		}
	}

	public int TestConnectors
	{
		get
		{
			return m_params.GetValue((int)ParamID.TestConnectors, -1);
		}
		set
		{
			m_params.SetValue((int)ParamID.TestConnectors, value);
		}
	}

	public int MPOCassettes
	{
		get
		{
			return m_params.GetValue((int)ParamID.MPOCassettes, -1);
		}
		set
		{
			m_params.SetValue((int)ParamID.MPOCassettes, value);
		}
	}

	public int ModalBandwidth1
	{
		get
		{
			return m_params.GetValue((int)ParamID.ModalBandwidth1, 0);
		}
		set
		{
			m_params.SetValue((int)ParamID.ModalBandwidth1, value);
		}
	}

	public int ModalBandwidth2
	{
		get
		{
			return m_params.GetValue((int)ParamID.ModalBandwidth2, 0);
		}
		set
		{
			m_params.SetValue((int)ParamID.ModalBandwidth2, value);
		}
	}

	public int ModalBandwidth3
	{
		get
		{
			return m_params.GetValue((int)ParamID.ModalBandwidth3, 0);
		}
		set
		{
			m_params.SetValue((int)ParamID.ModalBandwidth3, value);
		}
	}

	public float BackScatter1
	{
		get
		{
			return m_params.GetValue((int)ParamID.Backscatter1, float.NaN);
		}
		set
		{
			m_params.SetValue((int)ParamID.Backscatter1, value);
		}
	}

	public float BackScatter2
	{
		get
		{
			return m_params.GetValue((int)ParamID.Backscatter2, float.NaN);
		}
		set
		{
			m_params.SetValue((int)ParamID.Backscatter2, value);
		}
	}

	public float BackScatter3
	{
		get
		{
			return m_params.GetValue((int)ParamID.Backscatter3, float.NaN);
		}
		set
		{
			m_params.SetValue((int)ParamID.Backscatter3, value);
		}
	}

	/// <summary>
	/// Read-only and private, because only Deserialize reads these entries.
	/// </summary>
	private float BackScatter1Wavelength
	{
		get
		{
			return m_params.GetValue((int)ParamID.Backscatter1WL, float.NaN);
		}
	}

	private float BackScatter2Wavelength
	{
		get
		{
			return m_params.GetValue((int)ParamID.Backscatter2WL, float.NaN);
		}
	}

	public FiberCategory GetFiberCategoryDerived()
	{
		// Ignores the stored FiberCategory. For example, a 62.5 core with 180 gives OM1_160, and a
		// 50 core with 2000 gives OM3. A 50 core with 300, a bandwidth of 0, or any other core
		// falls through to NotSpecified.
		int modalBandwidth = ModalBandwidth1;
		FiberCoreType fCoreType = CoreType;
		if (modalBandwidth > 0)
		{
			if (fCoreType == FiberCoreType.Multimode_62_5)
			{
				if (modalBandwidth >= 200)
					return FiberCategory.OM1;
				else if (modalBandwidth >= 160)
					return FiberCategory.OM1_160;
			}
			if (fCoreType == FiberCoreType.Multimode_50)
			{
				if (modalBandwidth >= 3500)
					return FiberCategory.OM4;
				else if (modalBandwidth >= 1500)
					return FiberCategory.OM3;
				else if (modalBandwidth >= 500)
					return FiberCategory.OM2;
				else if (modalBandwidth >= 400)
					return FiberCategory.OM2_400;
			}
		}
		return FiberCategory.NotSpecified;
	}

	public ParamCollection Parameters
	{
		get
		{
			// Returns the live collection, so changes made through it alter this cable.
			return m_params;
		}
	}

	public virtual bool IsSameAs(Cable rhs)
	{
		if (rhs == null) return false;
		if (this == rhs) return true;
		// Compare physically only

		if (this.Media != rhs.Media) return false;
		// Compares the effective name, so an override on one side and not the other makes the
		// cables differ.
		if (this.CableType != rhs.CableType) return false;
		if (!this.Parameters.IsSameAs(rhs.Parameters)) return false;
		return true;
	}

	public virtual SerializeStatus Serialize(BinaryWriter writer)
	{
		if (writer == null)
			return SerializeStatus.InternalError;
		try
		{
			writer.Write((Byte)CURRENT_VERSION);
			writer.Write((Byte)m_mediaType);

			// Only the result name is written, so CableTypeModified is not stored.
			writer.Write(m_cableType);

			// The flag lets Deserialize stop before reading a collection when none was written.
			if (m_params.Count == 0)
			{
				writer.Write(false);
				return SerializeStatus.OK;
			}
			else
			{
				writer.Write(true);
				return m_params.Serialize(writer);

			}
		}
		catch
		{
			return SerializeStatus.StreamError;
		}
	}

	public virtual SerializeStatus Deserialize(BinaryReader reader)
	{
		if (reader == null)
			return SerializeStatus.InternalError;

		try
		{
			Byte version = reader.ReadByte();
			// A first byte below 100 is the media byte of the older layout, so no second byte is
			// read. A byte above 100 is a newer format that this code rejects.
			if (version < 100) // could be a version 1
			{
				m_mediaType = (MediaType)version;
				version = 0;
			}
			else
			{
				if (version > 100)
					return SerializeStatus.UnrecognizedVersion;
				m_mediaType = (MediaType)reader.ReadByte();
			}

			m_cableType = reader.ReadString();
			// m_params is not cleared on this path.
			if (!reader.ReadBoolean()) // No parameter set exists
				return SerializeStatus.OK;
			SerializeStatus status = m_params.Deserialize(reader);
			if (status != SerializeStatus.OK)
				return status;
			// This is needed for OTDR v5 compatibility (when 
			// wavelength parameters were kept separately in Test)
			if (float.IsNaN(this.Wavelength1) && !float.IsNaN(this.BackScatter1Wavelength))
				this.Wavelength1 = this.BackScatter1Wavelength;
			if (float.IsNaN(this.Wavelength2) && !float.IsNaN(this.BackScatter2Wavelength))
				this.Wavelength2 = this.BackScatter2Wavelength;
			return status;
		}
		catch
		{
			// Covers BinaryReader end-of-stream and decoding failures, so a truncated record
			// returns StreamError with the fields read so far already assigned.
			return SerializeStatus.StreamError;
		}
	}


}
}
