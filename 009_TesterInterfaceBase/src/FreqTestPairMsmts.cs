/*
 * Holds up to four measurements for one pair: worst margin and worst value at the main and remote
 * ends. GetMeasurement and SetMeasurement choose a slot from the end and the worstMargin flag.
 * WorstMarginMeasurement compares every filled slot, and GetStatus combines the two slots of one
 * end into a single status. Being a struct, it is copied on assignment, so SetMeasurement on a
 * copy leaves the original unchanged.
 */
namespace TesterInterfaceBase
{
  public struct FreqTestPairMsmts
  {
    public SingleMeasurement mainWorstMargin;
    public SingleMeasurement mainWorstValue;
    public SingleMeasurement remoteWorstMargin;
    public SingleMeasurement remoteWorstValue;

    public SingleMeasurement WorstMarginMeasurement
    {
      get
      {
        SingleMeasurement singleMeasurement1 = null;
        // Slots are visited in field order. A later slot replaces the current pick only when
        // IsMarginLessThan returns true against it. The result is null when all four slots are
        // null.
        foreach (SingleMeasurement singleMeasurement2 in new SingleMeasurement[4]
        {
          this.mainWorstMargin,
          this.mainWorstValue,
          this.remoteWorstMargin,
          this.remoteWorstValue
        })
        {
          if (singleMeasurement2 != null && (singleMeasurement1 == null || singleMeasurement2.IsMarginLessThan(singleMeasurement1)))
            singleMeasurement1 = singleMeasurement2;
        }
        return singleMeasurement1;
      }
    }

    public SingleMeasurement GetMeasurement(CopperEnd end, bool worstMargin)
    {
      if (end == CopperEnd.Main && worstMargin)
        return this.mainWorstMargin;
      if (end == CopperEnd.Main && !worstMargin)
        return this.mainWorstValue;
      if (end == CopperEnd.Remote && worstMargin)
        return this.remoteWorstMargin;
      // An end other than Main or Remote gives null.
      return end == CopperEnd.Remote && !worstMargin ? this.remoteWorstValue : null;
    }

    public void SetMeasurement(SingleMeasurement sm, CopperEnd end, bool worstMargin)
    {
      if (end == CopperEnd.Main && worstMargin)
        this.mainWorstMargin = sm;
      else if (end == CopperEnd.Main && !worstMargin)
        this.mainWorstValue = sm;
      else if (end == CopperEnd.Remote && worstMargin)
      {
        this.remoteWorstMargin = sm;
      }
      else
      {
        // An end other than Main or Remote changes nothing.
        if (end != CopperEnd.Remote || worstMargin)
          return;
        this.remoteWorstValue = sm;
      }
    }

    /// <summary>
    /// Starts at NotSet and keeps the lowest Status value among the end's non-null slots. With no
    /// filled slot, or an end other than Main or Remote, NotSet is returned.
    /// </summary>
    public ResultStatus GetStatus(CopperEnd end)
    {
      ResultStatus resultStatus = ResultStatus.NotSet;
      if (end == CopperEnd.Main)
      {
        if (this.mainWorstMargin != null && this.mainWorstMargin.Status < resultStatus)
          resultStatus = this.mainWorstMargin.Status;
        if (this.mainWorstValue != null && this.mainWorstValue.Status < resultStatus)
          resultStatus = this.mainWorstValue.Status;
      }
      else if (end == CopperEnd.Remote)
      {
        if (this.remoteWorstMargin != null && this.remoteWorstMargin.Status < resultStatus)
          resultStatus = this.remoteWorstMargin.Status;
        if (this.remoteWorstValue != null && this.remoteWorstValue.Status < resultStatus)
          resultStatus = this.remoteWorstValue.Status;
      }
      return resultStatus;
    }

    public bool HasRemoteMeasurement => this.remoteWorstMargin != null || this.remoteWorstValue != null;
  }
}
