using System;
using System.Collections.Generic;
using System.IO;

namespace TesterInterfaceBase
{
  #region EventMapTable
  /// <summary>
  /// Event map for one test direction. Locations count from the port end. Launch and tail indices
  /// are -1 when absent. Hidden groups and span fields index into m_mapEvents, so they must be
  /// updated whenever the list changes.
  /// </summary>
  public class EventMapTable : OtdrSerializer
  {
    // length and loss
    private MeasParam m_fiberLength, m_overallLoss;
    
    // list of events in the event map
    private List<EventMapEvent> m_mapEvents = null;

    // indices into the list of events for the launch and tail events (if exist)
    // for desktop viewing
    private int m_launchEventIdx, m_tailEventIdx;

    private FiberEnd m_portEnd;
    private string m_end1Name, m_end2Name;
    private bool m_isFaultMap;

    // for Span
    private MeasParam m_spanStart = null;
    private MeasParam m_spanStop = null;
    private MeasParam m_spanStartToEvent = null;
    private MeasParam m_spanStopToEvent = null;
    private bool m_spanStartsBeforeOrAtPort = false; // used by FTB display code to indicate Span extends before port
    private bool m_spanEndsAtOrAfterEnd = false; // used by FTB display code to indicate Span extends to or beyond end of fiber

    // class for storing information on Hidden groups (Hidden, HiddenEnd) in a single event map
    // used in desktop code only for populating the fault map view
    public class HiddenGroup
    {
      /// <summary>
      /// Group bounds are inclusive indices into the event list. Inserts and span trims shift them,
      /// so they only stay valid while the list does.
      /// </summary>
      public int FirstEventIdx;
      public int LastEventIdx;

      public HiddenGroup() { }

      public HiddenGroup(int firstEvntIdx, int lastEvntIdx)
      {
        FirstEventIdx = firstEvntIdx;
        LastEventIdx = lastEvntIdx;
      }

      public HiddenGroup Clone()
      {
        return new HiddenGroup(FirstEventIdx, LastEventIdx);
      }
    };
    private List<HiddenGroup> m_hiddenGroups = null;

    // OtdrSerializer Overrides
    protected override int CurrentVersion { get { return 1; } }

    // delegate for creation of this serializer object by OtdrSerializer.PackUnpack for Pass 3 map data

    static public OtdrSerializer CreateNewObject()
    {
      return new EventMapTable();
    }
    
    public EventMapTable()
    {
      m_portEnd = FiberEnd.End1;
      m_mapEvents = new List<EventMapEvent>();
      m_hiddenGroups = new List<HiddenGroup>();
      m_launchEventIdx = -1;
      m_tailEventIdx = -1;
      m_end1Name = "";
      m_end2Name = "";
    }

    public EventMapTable Clone()
    {
      EventMapTable newObj = new EventMapTable();

      newObj.m_fiberLength = m_fiberLength != null ? (MeasParam)m_fiberLength.Clone() : null;
      newObj.m_overallLoss = m_overallLoss != null ? (MeasParam)m_overallLoss.Clone() : null;

      foreach (EventMapEvent mapEvent in m_mapEvents)
      {
        // Null entries are dropped from the copy, so the launch and tail indices copied below can
        // be off when the source held nulls.
        EventMapEvent newMapEvent = mapEvent != null ? (EventMapEvent)mapEvent.Clone() : null;
        if (newMapEvent != null)
          newObj.m_mapEvents.Add(newMapEvent);
      }
      newObj.m_launchEventIdx = m_launchEventIdx;
      newObj.m_tailEventIdx = m_tailEventIdx;

      newObj.m_portEnd = m_portEnd;
      newObj.m_end1Name = m_end1Name;
      newObj.m_end2Name = m_end2Name;
      newObj.m_isFaultMap = m_isFaultMap;

      newObj.m_spanStart = m_spanStart != null ? m_spanStart.Clone() as MeasParam : null;
      newObj.m_spanStop = m_spanStop != null ? m_spanStop.Clone() as MeasParam : null;
      newObj.m_spanStartToEvent = m_spanStartToEvent != null ? m_spanStartToEvent.Clone() as MeasParam : null;
      newObj.m_spanStopToEvent = m_spanStopToEvent != null ? m_spanStopToEvent.Clone() as MeasParam : null;

      foreach (HiddenGroup hg in m_hiddenGroups)
        newObj.AddHiddenGroup(hg.FirstEventIdx, hg.LastEventIdx);

      return newObj;
    }

    protected override void PackUnpackData(ref SerializeStatus status,
          BinaryWriter writer, BinaryReader reader, int version)
    {
      // Field order is the stream format; reordering these breaks files written with version 1.
      PackUnpack(ref m_launchEventIdx, writer, reader);
      PackUnpack(ref m_tailEventIdx, writer, reader);
      PackUnpack(ref m_isFaultMap, writer, reader);

      PackUnpack(ref m_portEnd, writer, reader);
      PackUnpack(ref m_end1Name, writer, reader);
      PackUnpack(ref m_end2Name, writer, reader);

      PackUnpack(ref m_hiddenGroups, writer, reader);

      PackUnpack(ref m_fiberLength, ref status, writer, reader);
      PackUnpack(ref m_overallLoss, ref status, writer, reader);

      // The events are not unpacked once an earlier field has failed.
      if (status != SerializeStatus.OK)
        return;

      List<OtdrSerializer> eventMapEvents = new List<OtdrSerializer>();

      eventMapEvents.AddRange(m_mapEvents);
      PackUnpack(eventMapEvents, ref status, EventMapEvent.CreateNewObject,
                    writer, reader, "EventMap Event");
      // When writing, the list is a copy holding the current events. When reading, the unpacked
      // events are appended to whatever list is already held, so unpack into a new table.
      if (reader != null) // if unpacking, for each unpacked item add it to our event list
        foreach (OtdrSerializer eventMapEvent in eventMapEvents)
          m_mapEvents.Add((EventMapEvent)eventMapEvent);
    }

    private void PackUnpack(ref FiberEnd end, BinaryWriter writer, BinaryReader reader)
    {
      if (writer != null)
        writer.Write((byte)end);
      else
      {
        byte endValue = reader.ReadByte();
        // A byte that is not a defined FiberEnd value is read as NotSet instead of being cast
        // through.
        end = Enum.IsDefined(typeof(FiberEnd), (int)endValue) ? (FiberEnd)endValue : FiberEnd.None;
      }
    }

    private void PackUnpack(ref List<HiddenGroup> hgList, BinaryWriter writer, BinaryReader reader)
    {
      // Reading appends to the existing group list; the count read from the stream decides how
      // many groups are appended.
      int hgCount = hgList.Count;

      PackUnpack(ref hgCount, writer, reader);
      for (int i = 0; i < hgCount; i++)
        if (writer != null)
        {
          writer.Write(hgList[i].FirstEventIdx);
          writer.Write(hgList[i].LastEventIdx);
        }
        else
        {
          HiddenGroup hg = new HiddenGroup();
          PackUnpack(ref hg.FirstEventIdx, writer, reader);
          PackUnpack(ref hg.LastEventIdx, writer, reader);
          hgList.Add(hg);
        }
    }

    #region Added/Overridden
    public void GetWavelengths(SortedWavelengthList wavelengths)
    {
      if (wavelengths == null || m_mapEvents == null)
        return;

      // The foreach casts each entry to MergedEvent. The scan stops once two wavelengths have been
      // collected.
      foreach (MergedEvent mapEvent in m_mapEvents)
      {
        if (mapEvent != null)
          mapEvent.GetWavelengths(wavelengths);
        if (wavelengths.Count == 2)
          return;
      }
    }

    public void SetGetWavelengthDelegate(OtdrTest.WavelengthByIndex getWavelengthDelegate)
    {
      if (getWavelengthDelegate == null)
        return;

      foreach (EventMapEvent mapEvent in m_mapEvents)
      {
        if (mapEvent != null)
          mapEvent.GetWavelengthDelegate = getWavelengthDelegate;
      }
    }

    public void AddEvent(MergedEvent mapEvent)
    {
      // Deleted events are never added. A launch or tail records the index it is about to take,
      // and a later launch or tail overwrites that index.
      if (mapEvent == null || mapEvent.IsDeleted)
        return;

      if (mapEvent.Type == OtdrEvent.EventType.Launch)
        m_launchEventIdx = m_mapEvents.Count;
      else if (mapEvent.Type == OtdrEvent.EventType.Tail)
        m_tailEventIdx = m_mapEvents.Count;
      m_mapEvents.Add(new EventMapEvent(mapEvent));
    }

    // insert events in between :
    public void InsertEvent(int i, MergedEvent mapEvent)
    {
      // An index equal to Count appends. Launch, tail and hidden group indices at or after the
      // insert are shifted by one.
      if (mapEvent == null || i < 0 || i > m_mapEvents.Count)
        return;
      m_mapEvents.Insert(i, new EventMapEvent(mapEvent));
      AdjustHiddenGroupsForAddedEvent(i);
      if (m_launchEventIdx >= i)
        m_launchEventIdx++;
      if (m_tailEventIdx >= i)
        m_tailEventIdx++;
    }

    public void AddHiddenGroup(int firstEventIdx, int lastEventIdx)
    {
      HiddenGroup hg = new HiddenGroup();

      hg.FirstEventIdx = firstEventIdx;
      hg.LastEventIdx = lastEventIdx;
      m_hiddenGroups.Add(hg);
    }

    // properties
    public MeasParam FiberLength
    {
      get { return m_fiberLength; }
      set { m_fiberLength = value; }
    }

    public MeasParam OverallLoss
    {
      get { return m_overallLoss; }
      set { m_overallLoss = value; }
    }

    public FiberEnd PortEnd
    {
      get { return m_portEnd; }
      set { m_portEnd = value; }
    }

    public string End1Name
    {
      get { return m_end1Name; }
      set { m_end1Name = value; }
    }

    public string End2Name
    {
      get { return m_end2Name; }
      set { m_end2Name = value; }
    }

    public string TopEndName
    {
      // The top end is the one away from the port: End2 when the port is End1 or NotSet, and End1
      // when the port is End2.
      get { return m_portEnd == FiberEnd.End2 ? m_end1Name : m_end2Name; }
    }

    public string BottomEndName
    {
      get { return m_portEnd == FiberEnd.End2 ? m_end2Name : m_end1Name; }
    }

    public bool IsFaultMap
    {
      get { return m_isFaultMap; }
      set { m_isFaultMap = value; }
    }

    // is this a span? If yes then methods below return useful info
    public bool IsSpan
    {
      get { return m_spanStart != null && m_spanStart.IsValid; }
    }

    public MeasParam SpanStartLocation
    {
      get { return m_spanStart; }
    }

    public MeasParam SpanStopLocation
    {
      get { return m_spanStop; }
    }

    public bool IsSpanBeforeOrAtFiberStart
    {
      get { return m_spanStartsBeforeOrAtPort; }
    }

    public bool IsSpanEndAfterEndEvent
    {
      get { return m_spanEndsAtOrAfterEnd; }
    }

    public int GetEventCount()
    {
      return m_mapEvents.Count;
    }

    public int EventCount
    {
      get { return GetEventCount(); }
    }

    public int FullFiberEventCount
    {
      get { return m_mapEvents.Count; }
    }

    // eventIdx is 0 based index
    public MergedEvent GetEvent(int eventIdx)
    {
      if (!ValidEventIdx(eventIdx))
        return null;
      return m_mapEvents[eventIdx];
    }

    // Goes through list of events and removes those that are marked deleted
    // doesn't worry about preserving launch/tail indices because this method is currently
    // only called on events, not on launch or tail.
    public void PurgeTableOfDeletedEvents()
    {
      bool done = false;
      while (!done)
      {
        done = true;
        // Restarts from the start after each removal, which costs quadratic time when many events
        // are marked deleted.
        for (int i = 0; i < m_mapEvents.Count; i++)
        {
          if (m_mapEvents[i] != null && m_mapEvents[i].IsDeleted)
          {
            done = false;
            m_mapEvents.RemoveAt(i);
            break;
          }
        }
      }
    }

    // These methods are used by the OTDR viewers (Fast view, Real time event map view and Traces view)
    // where only a single event map is being viewed...they will get the event type, location, and measurements
    // (Loss, Reflectance and Attn Coef) for a single event within that event map.
    public OtdrEvent.EventType GetEventType(int eventIdx)
    {
      if (!ValidEventIdx(eventIdx))
        return OtdrEvent.EventType.NotSet;

      return m_mapEvents[eventIdx].Type;
    }

    public int GetSplitterRatio(int eventIdx)
    {
      if (!ValidEventIdx(eventIdx))
        return 0;

      return m_mapEvents[eventIdx].SplitterRatio;
    }

    public ResultStatus GetEventStatus(int eventIdx)
    {
      if (!ValidEventIdx(eventIdx))
        return ResultStatus.NotSet;

      return m_mapEvents[eventIdx].Status;
    }

    public MeasParam GetLocation(int eventIdx)
    {
      if (!ValidEventIdx(eventIdx))
        return null;

      return m_mapEvents[eventIdx].Location;
    }

    public ResultStatus GetLossStatus(int eventIdx)
    {
      if (!ValidEventIdx(eventIdx))
        return ResultStatus.NotSet;

      return m_mapEvents[eventIdx].LossStatus;
    }

    public ResultStatus GetReflectanceStatus(int eventIdx)
    {
      if (!ValidEventIdx(eventIdx))
        return ResultStatus.NotSet;

      return m_mapEvents[eventIdx].ReflectanceStatus;
    }

    public ResultStatus GetAttnCoefStatus(int eventIdx)
    {
      if (!ValidEventIdx(eventIdx))
        return ResultStatus.NotSet;

      return m_mapEvents[eventIdx].AttnCoefStatus;
    }

    public MeasParam GetLoss(int eventIdx)
    {
      SingleMeasurement measurement = ValidEventIdx(eventIdx) ? m_mapEvents[eventIdx].GetWorstLoss() : null;
      return measurement == null ? null : measurement.Measured;
    }

    public MeasParam GetReflectance(int eventIdx)
    {
      SingleMeasurement measurement = ValidEventIdx(eventIdx) ? m_mapEvents[eventIdx].GetWorstReflectance() : null;
      return measurement == null ? null : measurement.Measured;
    }

    public MeasParam GetAttnCoef(int eventIdx)
    {
      SingleMeasurement measurement = ValidEventIdx(eventIdx) ? m_mapEvents[eventIdx].GetWorstAttnCoef() : null;
      return measurement == null ? null : measurement.Measured;
    }

    public List<HiddenGroup> HiddenGroups
    {
      get { return m_hiddenGroups; }
    }

    public bool IsInLaunchOrTail(int eventIdx)
    {
      if (ValidEventIdx(eventIdx))
        return ((m_launchEventIdx != -1 && eventIdx <= m_launchEventIdx) ||
                (m_tailEventIdx != -1 && eventIdx > m_tailEventIdx));
      else
        return false;
    }

    // test if index is valid
    public bool ValidEventIdx(int eventIdx)
    {
      return (eventIdx >= 0 && eventIdx < EventCount);
    }

    // This method gets the worst event in the event map by comparing the worst loss event and
    // worst reflectance event.  If either loss or reflectance are bad then the lower of the two
    // return -1 if no event is found with any measurement
    public int GetWorstEventIndex()
    {
      SingleMeasurement worstLoss = null;
      int worstLossEvnt = -1;
      for (int i = 0; i < EventCount; i++)
      {
        MergedEvent evnt = GetEvent(i);
        SingleMeasurement lossMeasment = evnt != null ? evnt.GetWorstLoss() : null;
        if (lossMeasment != null &&
            lossMeasment.Measured != null && 
            lossMeasment.Measured.IsValid)
        {
          // Only the first event with a strictly worse result replaces the current one, so ties
          // keep the earlier event.
          if (worstLoss == null ||
              lossMeasment.IsWorseThan(worstLoss))
          {
            worstLoss = lossMeasment;
            worstLossEvnt = i;
          }
        }
      }

      SingleMeasurement worstReflectance = null;
      int worstReflectanceEvnt = -1;
      for (int i = 0; i < EventCount; i++)
      {
        MergedEvent evnt = GetEvent(i);
        SingleMeasurement reflectanceMeasurement = evnt != null ? evnt.GetWorstReflectance() : null;

        if (reflectanceMeasurement != null &&
            reflectanceMeasurement.Measured != null && 
            reflectanceMeasurement.Measured.IsValid)
        {
          if (worstReflectance == null ||
              reflectanceMeasurement.IsWorseThan(worstReflectance))
          {
            worstReflectance = reflectanceMeasurement;
            worstReflectanceEvnt = i;
          }
        }
      }

      if (worstLoss != null && 
          worstReflectance != null)
      {
        // A failing reflectance wins only when the worst loss did not also fail; otherwise the
        // worst loss event is returned.
        if (worstReflectance.Status == ResultStatus.Fail && 
            worstLoss.Status != ResultStatus.Fail)
          return worstReflectanceEvnt;
        else
          return worstLossEvnt;
      }
      else if (worstLoss != null)
        return worstLossEvnt;
      else if (worstReflectance != null) 
        return worstReflectanceEvnt;
      else
        return -1;
    }

    // span versions of these have event end directly adjacent to span end, measured from left (start of span) or right (end of span)
    // i.e. SpanStart --> Length --> Event
    public MeasParam SpanLengthToEvent(bool fromStartOfSegment)
    {
      return fromStartOfSegment ? m_spanStartToEvent : m_spanStopToEvent;
    }
    #endregion

    // This method creates a copy of the current event map but in the other direction: end2 (tail event) to end 1 (launch).
    // The variable list of events is created in reverse order from last to first (tail event to launch event)
    // and then the locations are flipped so that they counts down from max distance to zero.
    // This method is only called by the Merge method below which is only called in two cases: (1) FTB, where there has to 
    // always be first an event map seen from end1 and then (after retest from end 2) a second event map from end2, and 
    // in this case the event map from end2 will later be turned around to consider it to be an event map from end1, and
    // (2) desktop code that is merging from the 2 fiber ends.
    private EventMapTable Flip()
    {
      // Only End2 maps are flipped; any other map is returned as the same instance, not a copy.
      if (m_portEnd != FiberEnd.End2)
        return this;

      int endEventIdx = m_tailEventIdx != -1 ? m_tailEventIdx : (m_mapEvents.Count - 1);
      if (endEventIdx < 0)
        return null;

      MeasParam endLocation = GetLocation(endEventIdx);
      if (endLocation == null || !endLocation.IsValid)
        return null;

      EventMapTable evntMapTbl = new EventMapTable();
      evntMapTbl.m_fiberLength = m_fiberLength != null ? (MeasParam)m_fiberLength.Clone() : null;
      evntMapTbl.m_overallLoss = m_overallLoss != null ? (MeasParam)m_overallLoss.Clone() : null;
      // The flipped copy keeps End2 as its port end even though its locations now count from end1.
      evntMapTbl.m_portEnd = FiberEnd.End2;
      evntMapTbl.m_end1Name = m_end1Name;
      evntMapTbl.m_end2Name = m_end2Name;
      evntMapTbl.m_isFaultMap = m_isFaultMap;

      // all event locations are now (temporarily) relative to end2, we need them to be relative to end1
      // case PP 165008: flipping the map means we need to flip the value range of the events -- the tail event keeps
      // its location but the rest of them go second trace end location descending from the tail location.
      // Since we add events at index 0 (as we work backwards through original map), the event map is created in descending order
      double endLoc = endLocation.Value;
      int idx = 0;
      // The original list is walked from last to first and appended, so the new list runs from the
      // old tail down to the old launch. Each location becomes endLoc minus its old value, which
      // puts the list in ascending order from end1. Example: endLoc 10 and events at 0, 4, 10
      // become 10, 6, 0, stored as 0, 6, 10.
      for (int i = m_mapEvents.Count - 1; i >= 0; i--)
      {
        if (m_mapEvents[i] == null)
          continue;
        EventMapEvent mapEvntFlipd = new EventMapEvent(m_mapEvents[i].FlipLocation(endLoc));
        if (mapEvntFlipd != null)
        {
          evntMapTbl.m_mapEvents.Add(mapEvntFlipd);
          if (mapEvntFlipd.Type == OtdrEvent.EventType.Launch)
            evntMapTbl.m_launchEventIdx = idx;
          else if (mapEvntFlipd.Type == OtdrEvent.EventType.Tail)
            evntMapTbl.m_tailEventIdx = idx;
          idx++;
        }
      }
      return evntMapTbl;
    }

    // This method merges the otherEventMap (evntMapTblEnd2) taken from end2 of a fiber with this EventMapTable
    // (which is taken from end1 of a fiber). 
    //
    // The assumption is that
    // 1) port ends are opposite, because FTB always does end 1 test first and then at end 2 (because of our optical connectors)
    // 2) it is only called for full fiber event maps, because FTB gets from FPGA AND because desktop clears the span in the
    // Measure Span dialog before setting the event map from a file
    //
    // Note: because FTB allows selection of launch and tail event type, the tail event, while always at the end event location of the
    // fiber, may not be the last event in the map because the tail may be selected to be in the middle of the fiber map!
    //
    // HiddenGroups support:
    //
    // This routine also updates HiddenGroups array, basically there can be only one HG per each range of hidden events.
    // Events positions won't actually move within an evntMapTable but they have to be converted to be from End1
    // Function called from PostRcv1, in FTB.
    // IsMerged flag is set for all events and HG groups.

    public bool Merge(EventMapTable evntMapTblEnd2)
    {
      // A merge needs an End1 map on this side, an End2 map on the other, and events in both;
      // otherwise false is returned and nothing changes.
      if (evntMapTblEnd2 == null || evntMapTblEnd2.PortEnd != FiberEnd.End2 ||
          m_portEnd != FiberEnd.End1 || m_mapEvents.Count == 0 || evntMapTblEnd2.m_mapEvents.Count == 0)
        return false;

      // Flip returns null when the end2 map has no valid end location, and the merge is refused in
      // that case.
      EventMapTable evntMapTblEnd2Flipped = evntMapTblEnd2.Flip();
      if (evntMapTblEnd2Flipped == null)
        return false;

      // Do the ends match, within a certain error?
      int lastIdx = m_tailEventIdx != -1 ? m_tailEventIdx : (m_mapEvents.Count - 1);
      // After flipping, the end2 launch holds the largest location, so it is compared against this
      // map's tail or last event. Both ends must match, or the merge is refused.
      int lastIdxFlippedEvntMap = evntMapTblEnd2Flipped.m_launchEventIdx != -1 ? 
                            evntMapTblEnd2Flipped.m_launchEventIdx : (evntMapTblEnd2Flipped.m_mapEvents.Count - 1);

      EventMapEvent endEnd1 = m_mapEvents[lastIdx];
      EventMapEvent endEnd2 = evntMapTblEnd2Flipped.m_mapEvents[lastIdxFlippedEvntMap];
      if (!MergedEvent.EndofFiberSameLocations(endEnd1, endEnd2))
        return false;

      // use the differences between the two maps to update the events in event map 1
      // the strategy is to traverse both maps in parallel (event by event) from end of fiber to start of fiber
      // and compare the locations to find matches. If the location is the same - the match adds to the count at that location.
      // If the map1 location doesn't exist in map2, that's no problem - we add nothing to the count at that location.
      // But if the map2 location is before the map1 event location then we need to insert a place holder
      // event into event map 1 to match the one in how map 2.
      // Operation stops when both traces are at same location (usually means start of fiber but doesn't have to if
      // one map started pulse way before the other).

      int i = m_launchEventIdx != -1 ? m_launchEventIdx : 0;
      // In the flipped end2 map, the tail sorts first, so it plays the part of the launch when
      // walking from the end1 side.
      int j = evntMapTblEnd2Flipped.m_tailEventIdx != -1 ? evntMapTblEnd2Flipped.m_tailEventIdx : 0;
      // Both maps are walked from launch toward end in ascending location. When the locations
      // match, both cursors advance. When an event exists only in map 2, it is copied into map 1.
      // When an event exists only in map 1, it is kept as it is.
      while (i <= lastIdx && j <= lastIdxFlippedEvntMap)
      {
        EventMapEvent evnt1 = m_mapEvents[i];
        EventMapEvent evnt2 = evntMapTblEnd2Flipped.m_mapEvents[j];
        if (MergedEvent.SameLocations(evnt1, evnt2))
        {
          evnt1.MergeEnd2(evnt2); // increment counts and become merged event
          i++;
          j++;
        }
        else if (MergedEvent.SecondIsBeforeFirst(evnt1, evnt2)) // then insert a location entry into map 1
        {
          evnt2.InitForAveraging();
          // evnt2 is inserted by reference, not as a copy, so it is shared with the flipped map.
          // Every index at or after i shifts by one, which is why the hidden groups, lastIdx and
          // the tail index are all bumped here.
          m_mapEvents.Insert(i, evnt2); // since both maps have launch at index 0, the map 2 launch index is always less than or equal to map 1
          AdjustHiddenGroupsForAddedEvent(i);
          i++;
          lastIdx++; // since we inserted an event, last index grows by 1
          j++;
          if (m_tailEventIdx != -1)
            m_tailEventIdx++;
        }
        else if (MergedEvent.SecondIsAfterFirst(evnt1, evnt2))
        {
          evnt1.InitForAveraging();
          i++;
        }
        else
        {
          if (evnt1 == null || evnt1.Location == null || !evnt1.Location.IsValid)
            i++;
          if (evnt2 == null || evnt2.Location == null || !evnt2.Location.IsValid)
            j++;
        }
      }

      // done merging, now lets average
      bool averaged = false;
      i = m_launchEventIdx != -1 ? m_launchEventIdx : 0;
      // Events are paired with their right-hand neighbour. When AverageLoss reports that it
      // averaged the pair, both events are consumed, so no event is averaged twice.
      while (i <= lastIdx)
      {
        EventMapEvent evnt1 = m_mapEvents[i];
        // The last event before lastIdx has no partner, so null is passed for it.
        EventMapEvent evnt2 = i < lastIdx ? m_mapEvents[i+1] : null;
        evnt1.AverageLoss(evnt2, ref averaged);
        if (averaged)
          i += 2;
        else
          i++;
      }
      // Runs after all insertions, so the group bounds it trims are already shifted to their final
      // indices.
      UpdateHiddenGroups();
      return true;
    }

    // returns location relative to end1 of fiber
    // return NaN if location is invalid (which happens if end2 test fails)
    public double GetEnd1Location()
    {
      // End1 maps already count from end1. For End2 maps, end1 lies at the end or tail event's
      // location.
      if (m_portEnd == FiberEnd.End1)
        return 0;
      else if (m_portEnd == FiberEnd.None)
        return Double.NaN;

      int endEventIdx = m_tailEventIdx != -1 ? m_tailEventIdx : (EventCount - 1);
      MergedEvent endEvent = GetEvent(endEventIdx);
      if (endEvent == null || endEvent.Location == null || !endEvent.Location.IsValid)
        return Double.NaN;

      return endEvent.Location.Value;
    }

    // return the launch event, or the first event if there is no launch event
    public MergedEvent LaunchOrPortEvent
    {
      get { return GetEvent(m_launchEventIdx != -1 ? m_launchEventIdx : 0); }
    }

    // return the tail event if the file is from Port End2, else the End event if Port is End1
    // This is the definition that was used by FPGA code in FpgaResultForFTBView::setDataFromEventMapTbl as of March 30, 2015
    public MergedEvent TailOrEndEvent
    {
      get
      {
        // if there is a tail event, we are in end2 of a full fiber test (or in end1 of an end2 test)...
        if (m_tailEventIdx != -1)
          return GetEvent(m_tailEventIdx);

        // if there is no tail event, we should look for an end event instead, and start looking from the worst case at the last event in the event map
        for (int i = EventCount - 1; i >= 0; i--)
        {
          MergedEvent eventMapEvent = GetEvent(i);
          if (eventMapEvent != null && eventMapEvent.Type == OtdrEvent.EventType.End)
            return eventMapEvent;
        }
        // no tail or end event, return null
        return null;
      }
    }

    public double GetEventLocationRelativeToEnd1(int i)
    {
      MergedEvent evnt = GetEvent(i);
      if (evnt == null || evnt.Location == null || !evnt.Location.IsValid)
        return Double.NaN;
      double loc = evnt.Location.Value;

      double end1Loc = GetEnd1Location();
      // With no usable end location, the stored location is returned as it is.
      if (Double.IsNaN(end1Loc) || end1Loc <= 0)
        return loc;

      return end1Loc - loc;
    }

    // find the event closest to the normalized location parameter
    // the location parameter is measured from end1 unless locAlwaysRelativeToEnd1 is false
    public int FindClosestEventIndex(double location, bool locAlwaysRelativeToEnd1 = true)
    {
      if (Double.IsNaN(location))
        return -1;
       
      bool needToConvertEvntToEnd1 = false;
      double end1Loc = 0;
      if (locAlwaysRelativeToEnd1)
      {
        end1Loc = GetEnd1Location();
        // Locations are mirrored only for an End2 map with a valid positive end location; End1
        // gives 0 and NotSet gives NaN, so those are used as stored.
        needToConvertEvntToEnd1 = !Double.IsNaN(end1Loc) && end1Loc > 0;
      }

      double closestDist = Double.NaN;
      int closestIdx = -1;

      // find the first event that is not closer than its previous event
      for (int i = 0; i < EventCount; i++)
      {
        MergedEvent evnt = GetEvent(i);
        if (evnt == null || evnt.Location == null || !evnt.Location.IsValid)
          continue;
        double evntLoc = evnt.Location.Value;
        if (needToConvertEvntToEnd1)
          evntLoc = end1Loc - evntLoc;
        // Absolute distance from the target. The scan stops at the first event that is not closer
        // than the best so far, which assumes locations only rise or only fall along the list.
        double dist = (evntLoc > location) ?  (evntLoc - location) : (location - evntLoc);

        if (Double.IsNaN(closestDist) || dist < closestDist)
        {
          closestDist = dist;
          closestIdx = i;
        }
        else 
          return closestIdx; // previous valid event is the one we are searching for...
      }

      // Return -1 if all the events are invalid (yes we'll loop through 500 events if they are all invalid but
      // that is a rare case, usually means there were no events found at all by the OTDR)
      if (Double.IsNaN(closestDist))
        return -1;

      // if we made it this far, all valid events are closer and closer to test location being checked
      return closestIdx; // the last valid one is the one closest
    }

    // Find the index of the event in an event map that comes just after (to the right of) the location parameter
    public int FindInsertEventIndex(MeasParam locationOfEventToInsert)
    {
      if (locationOfEventToInsert != null && locationOfEventToInsert.IsValid)
      {
        for (int i = 0; i < m_mapEvents.Count; i++)
        {
          if (m_mapEvents[i] != null && m_mapEvents[i].Location != null && m_mapEvents[i].Location.IsValid)
          {
            // The incoming location is converted to each event's units before comparing, and the
            // converted value is carried into later comparisons.
            if (locationOfEventToInsert.Units != m_mapEvents[i].Location.Units) // convert so that we have consistent units in the compare
              locationOfEventToInsert = MeasUnitConverter.ConvertLengthUnits(locationOfEventToInsert, m_mapEvents[i].Location.Units);
            // Returns the first valid event past the location. When no event lies past it, -1 is
            // returned, and ModifyEvent then adds nothing.
            if (m_mapEvents[i].Location > locationOfEventToInsert)
              return i;
          }
        }
      }

      return -1;
    }

    public int FindEventIndex(MeasParam location, double tolerance = 1, bool isEventCompareTolerance = true)
    {
      if (location != null && location.IsValid)
      {
        // Searches in the event's own coordinates, without converting to end1.
        int idx = FindClosestEventIndex(location.Value, false);
        if (idx != -1)
        {
          EventMapEvent evnt = m_mapEvents[idx];
          if (evnt != null && evnt.Location != null && evnt.Location.IsValid)
          {
            double testTolerance = tolerance;
            if (isEventCompareTolerance)
              testTolerance += evnt.LocationTolerance;
            // The match window is tolerance, plus the event's own location tolerance when
            // isEventCompareTolerance is set. Example: tolerance 1 and event tolerance 0.5 accept
            // any location within ±1.5.
            if (evnt.Location.Value >= location.Value - testTolerance && 
                evnt.Location.Value <= location.Value + testTolerance)
              return idx;
          }
        }
      }

      return -1;
    }

    public int FindEventIndex(MeasParam location, double tolerance, bool isEventCompareTolerance,
                              ref OtdrEvent.EventType eventType, ref int splitterRatio, ref OtdrEventModification eventMod)
    {
      int idx = FindEventIndex(location, tolerance, isEventCompareTolerance);
      if (idx != -1)
      {
        eventType = m_mapEvents[idx].Type;
        // This writes into the caller's location object, snapping it to the found event.
        location.Value = m_mapEvents[idx].Location.Value; // in case tolerance > 0 make sure that the found location is returned, not just matched
        splitterRatio = m_mapEvents[idx].SplitterRatio;
        eventMod = m_mapEvents[idx].Modification;
      }

      return idx;
    }

    // Generally caller is attempting to set the distance to end so we make a new location when the current end location is less than the input location
    public MeasParam ConvertLocationToOtherEnd(MeasParam location)
    {
      if (location != null && location.IsValid)
      {
        MergedEvent evntToConvert = TailOrEndEvent;
        if (evntToConvert != null && evntToConvert.LocationIsValid && evntToConvert.Location >= location)
        {
          // This assigns the tail or end event's location and returns the new value. Nothing is
          // converted here, and null is returned when the end event lies before the given
          // location.
          return evntToConvert.Location = location;
        }
      }
      return null; // don't do anything, return null
    }

    // The measurement values that the caller (user) can modify directly are:
    // * Loss
    // * Reflectance
    // * Event Location
    // * Event Type
    // * Loss Threshold
    // * Reflectance Threshold
    // Since the thresholds are invalid when there is no measurement for loss or reflectance, 
    // we only check for changes in one of the following sets:
    //    modifiedEvent.Location, modifiedEvent.Loss, and modifiedEvent.EventType for insert
    //    modifiedEvent.Location, modifiedEvent.Loss, modifiedEvent.LossThreshold, modifiedEvent.EventType, modifiedEvent.Reflectance, modifiedEvent.ReflectanceThreshold for modify
    public void ModifyEvent(MergedEvent modifiedMergedEvent, double findEventTolerance, bool isEventCompareTolerance)
    {
      if (modifiedMergedEvent == null || modifiedMergedEvent.Location == null || 
          !modifiedMergedEvent.Location.IsValid || !modifiedMergedEvent.IsModified)
        return;

      EventMapEvent modifiedEvent = new EventMapEvent(modifiedMergedEvent);
      int idx = FindEventIndex(modifiedEvent.Location, findEventTolerance, isEventCompareTolerance);
      // A location with no event inside tolerance is treated as an insert; otherwise the event
      // found is replaced.
      bool isAdd = (idx == -1);
      OtdrEvent.EventType eventType = modifiedEvent.Modification.EventTypeNew;
      if (!modifiedEvent.Modification.ConvertModificationType(!isAdd, eventType, 0))
        return;
      if (isAdd)
      {
        idx = FindInsertEventIndex(modifiedEvent.Location);
        if (idx == -1)
          return;
        m_mapEvents.Insert(idx, modifiedEvent);
        AdjustHiddenGroupsForAddedEvent(idx);
        if (m_launchEventIdx >= idx)
          m_launchEventIdx++;
        if (m_tailEventIdx >= idx)
          m_tailEventIdx++;
      }
      else
        m_mapEvents[idx] = modifiedEvent;
      
      // A modification that marks the event deleted removes it at once, along with any other
      // events marked deleted.
      if (modifiedEvent.IsDeleted)
        PurgeTableOfDeletedEvents();
    }

    // call this one when you are going to add a merged event at a given index in the middle of the event map
    // it will adjust the hidden group indices that come after it.
    private void AdjustHiddenGroupsForAddedEvent(int insertIdx)
    {
      foreach (HiddenGroup hg in m_hiddenGroups)
      {
        if (hg == null)
          continue;
        if (hg.FirstEventIdx >= insertIdx)
          hg.FirstEventIdx++;
        if (hg.LastEventIdx >= insertIdx)
          hg.LastEventIdx++;
      }
    }

    // call this one AFTER you've added all the new HG into the event map.
    // The group end event index is adjusted to end at the last hidden or hidden end event of the group;
    // groups without such an event after their first event are dropped.
    private void UpdateHiddenGroups()
    {
      List<HiddenGroup> updatedHiddenGroups = new List<HiddenGroup>();
      foreach (HiddenGroup hg in m_hiddenGroups)
      {
        if (hg == null)
          continue;
        int tmpLastEventIdx = hg.LastEventIdx;
        for (int i = hg.LastEventIdx; i > hg.FirstEventIdx; i--)
        {
          MergedEvent evnt = GetEvent(i);
          if (evnt != null && (evnt.Type == OtdrEvent.EventType.Hidden || evnt.Type == OtdrEvent.EventType.HiddenEnd))
          {
            hg.LastEventIdx = tmpLastEventIdx;
            updatedHiddenGroups.Add(hg);
            break;
          }

          tmpLastEventIdx--;
        }
      }
      m_hiddenGroups = updatedHiddenGroups;
    }

    private bool ValidGroupIdx(int groupIdx)
    {
      return (groupIdx >= 0 && groupIdx < m_hiddenGroups.Count);
    }

    // Updates length and loss measurements in an events map (usually done when span measured)
    public void UpdateLossAndLength(MeasParam length, MeasParam loss)
    {
      m_fiberLength = length;
      m_overallLoss = loss;
    }

    public void ApplySpan(OtdrSpanLocation spanLocation, MeasParam spanLoss)
    {
      // Every span field is reset before validation, so applying an invalid span leaves the table
      // with no span (IsSpan false) but still holds the events already filtered out by any earlier
      // span.
      m_spanStart = null;
      m_spanStop = null;
      m_spanStartToEvent = null;
      m_spanStopToEvent = null;
      m_spanStartsBeforeOrAtPort = false;
      m_spanEndsAtOrAfterEnd = false;

      if (spanLocation == null || !spanLocation.IsValid)
        return;

      m_spanStart = spanLocation.Start;
      m_spanStop = spanLocation.Stop;
      double spanStart = m_spanStart.Value;
      double spanStop = m_spanStop.Value;
      int firstSpanIdx = -1;
      int lastSpanIdx = -1;

      if (m_mapEvents.Count > 0)
        m_spanStartsBeforeOrAtPort = MeasParam.LessThanOrEqualsWithinPrecision(m_spanStart, m_mapEvents[0].Location);

      List<EventMapEvent> listOfSpanEvntsOnly = new List<EventMapEvent>();
      for (int i = 0; i < m_mapEvents.Count; i++)
      {
        double evntLoc = m_mapEvents[i].Location != null && m_mapEvents[i].Location.IsValid ? m_mapEvents[i].Location.Value : Double.NaN;
        // special case for Ticket 166032 that was caused by not limiting the precision of the Measure Span dialog so
        // 35.332874999999998688671672534942626953125 was converted into 35.33287 and this created a span where the end
        // was less than a centimeter (<.001 km) below the end event.

        // On FTB we get the loss results for the entire fiber and then for spans we don't send any new FPGA commands
        // So we figure out what events were in the span.
        if (double.IsNaN(evntLoc) || evntLoc < (spanStart - 0.001f))
          continue;
        else if (evntLoc > (spanStop + 0.001f))
          break;

        listOfSpanEvntsOnly.Add(m_mapEvents[i]);

        if (firstSpanIdx == -1)
          firstSpanIdx = i;
        lastSpanIdx = i;
          
        // if an event in our span is an end event, mark the span as ending near fiber end
        if (m_mapEvents[i].Type == OtdrEvent.EventType.End)
          m_spanEndsAtOrAfterEnd = true;
      }
      
      m_mapEvents = listOfSpanEvntsOnly;

      // when events are flipped during merge, they can be closer to end stop than end start
      if (m_mapEvents.Count > 0)
        m_spanStartToEvent = m_mapEvents[0].Location - m_spanStart;
      if (m_mapEvents.Count > 0)
      {
        int lastEventIdx = m_mapEvents.Count - 1;
        m_spanStopToEvent = m_spanStop - m_mapEvents[lastEventIdx].Location;
      }

      List<HiddenGroup> updatedHiddenGroups = new List<HiddenGroup>();
      if (m_hiddenGroups != null && m_hiddenGroups.Count > 0)
      {
        foreach (HiddenGroup hg in m_hiddenGroups)
        {
          // If no event fell inside the span, firstSpanIdx and lastSpanIdx stay -1, and every
          // group with FirstEventIdx >= 0 takes this break, so the list ends up empty.
          if (hg.LastEventIdx < firstSpanIdx) // before span start
            continue;
          else if (hg.FirstEventIdx > lastSpanIdx) // after span end
            break;
          // Group indices are rebased to the span list. A group that starts at or before the first
          // span event is clamped to 0, and one that runs past the last span event is clamped to
          // the span's last index. Example: span events 3..7 and group 2..5 give 0..2.
          int hgFirstIdx = hg.FirstEventIdx <= firstSpanIdx ? 0 : (hg.FirstEventIdx - firstSpanIdx);
          int hgLastIdx = hg.LastEventIdx < lastSpanIdx ? (hg.LastEventIdx - firstSpanIdx) : (lastSpanIdx-firstSpanIdx);
          // A group clipped down to a single event is dropped, so a kept group always covers at
          // least two events.
          if ((hgLastIdx - hgFirstIdx) >= 1)
            updatedHiddenGroups.Add(new HiddenGroup(hgFirstIdx, hgLastIdx));
        }
      }

      m_hiddenGroups = updatedHiddenGroups;
      // Launch and tail indices are rebased by the count of events dropped before the span; an
      // index that fell before the span becomes -1. The index is not checked against the end of
      // the span, so a tail past the span stays out of range for the new list and is turned away
      // by ValidEventIdx.
      m_launchEventIdx = m_launchEventIdx >= firstSpanIdx ? (m_launchEventIdx - firstSpanIdx) : -1;
      m_tailEventIdx = m_tailEventIdx >= firstSpanIdx ? (m_tailEventIdx - firstSpanIdx) : -1;

      // From here on the length and loss describe the span, not the whole fiber.
      m_fiberLength = spanLocation.Length;
      m_overallLoss = spanLoss;
    }
  }
  #endregion
}
