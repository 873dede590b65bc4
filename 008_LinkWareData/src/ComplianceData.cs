/*
 * Plain data classes with public fields for compliance files. A CU file holds an array of items,
 * each pairing a component list with a test list. An FI file holds groups, each with named items
 * that carry lists of FiSpec limits. FiComplianceList is a separate working structure, not nested
 * in either file class.
 */
using System;
using System.Collections.Generic;
using TesterInterfaceBase;

namespace LinkWareData
{
// JSON classes for Rx based CU compliance
public class CuComplianceItem
{
	public string[] CompList;
    public string[] TestList;
}

/// <summary>
/// Besides its CU item list, the file carries creator, creation and version fields as plain
/// strings.
/// </summary>
public class CompCuFile
{
    public string CreatedBy;
    public string CreatedByCompany;
    public string CreatedOn;
    public string Version;

    public CuComplianceItem [] CuCompliantList;
}

// JSON classes for Rx based FI compliance
public class FiSpec {
	public double LossWL1;
	public double LossWL2;
	public double LengthM;
	public int MbwMin;
	public int MbwMax;
	public int MbsMax;
}

public class FiComplianceItem
{
	public string Name;
	public FiSpec[] SpecList;
}

public class FiComplianceGroup
{
	public string Name;
    public string Type;

	public FiComplianceItem[] CompList;
}

public class FiComplianceList {
    public List<string> stdList;
    public int maxMbs;
    public int maxMbsIndex;
    public FiberCoreType coreType;
}

/// <summary>
/// Adds three database version strings to the same header fields as the CU file.
/// </summary>
public class CompFiFile
{
    public string CreatedBy;
    public string CreatedByCompany;
    public string CreatedOn;
    public string Version;

    public string DspDbVersion;
    public string DtxDbVersion;
    public string MantisDbVersion;

    public FiComplianceGroup [] FiCompliantList;
}
} // namespace LinkWareData
