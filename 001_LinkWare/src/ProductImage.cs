namespace LinkWare
{
    /// <summary>
    /// Index of a source picture in ImportDialog's imageList1, in the order of its keys (close.bmp,
    /// lw.bmp, dtx.bmp ...). FUSION and ARROYO have no picture of their own and show the designer's
    /// default tester picture (DTX).
    /// </summary>
    public enum ProductImage
    {
        CLOSE = 0,
        LF_PC = 1,
        DTX = 2,
        DSP = 3,
        OMNI = 4,
        DSX = 5,
        OPTIFIBER = 6,
        CERTIFIBER = 7,
        SIMPLIFIBER = 8,
        LW_LIVE = 9,
        USB = 10,
        FUSION = DTX,
        ARROYO = DTX
    }

    /// <summary>
    /// Index of a destination picture in ImportDialog's imageList2 (close.bmp, project.bmp ...).
    /// </summary>
    public enum ComponentImage
    {
        CLOSE = 0,
        PROJECT = 1,
        SITE = 2,
        BUILDING = 3,
        FLOOR = 4,
        CLOSET = 5,
        RACK = 6,
        PATCH = 7
    }
}
