/*
 * Records one SQLite error as an id, a detail text, a context and a list of log lines. Set
 * replaces everything and starts the log with one line, AddLogDetail appends more lines, and Clear
 * resets the id to NotSet. Log lines are kept only while a non-empty context is set.
 */
namespace SQLiteSpace
{
  public class SQLiteErr
  {
    private SQLiteTbl.SQLiteErrID m_errID = SQLiteTbl.SQLiteErrID.NotSet;
    private string m_errDetail;
    private string m_context;
    private System.Collections.Generic.List<string> m_logDetail = new System.Collections.Generic.List<string>(3);

    public SQLiteErr()
    {
      this.m_errID = SQLiteTbl.SQLiteErrID.NotSet;
      this.m_errDetail = "";
      this.m_context = "";
      this.m_logDetail = new System.Collections.Generic.List<string>(3);
    }

    public void Set(
      SQLiteTbl.SQLiteErrID errID,
      string errDetail,
      string context,
      string logDetail)
    {
      this.m_errID = errID;
      // Null or empty detail and context are stored as empty strings.
      this.m_errDetail = !string.IsNullOrEmpty(errDetail) ? errDetail : "";
      this.m_context = !string.IsNullOrEmpty(context) ? context : "";
      this.m_logDetail.Clear();
      // Without a context the log stays empty. With one, logDetail is added even when null or
      // empty, unlike in AddLogDetail.
      if (!(this.m_context != ""))
        return;
      this.m_logDetail.Add(logDetail);
    }

    public void AddLogDetail(string logDetail)
    {
      if (!(this.m_context != "") || string.IsNullOrEmpty(logDetail))
        return;
      this.m_logDetail.Add(logDetail);
    }

    public void Clear()
    {
      this.m_errID = SQLiteTbl.SQLiteErrID.NotSet;
      this.m_errDetail = "";
      this.m_context = "";
      this.m_logDetail.Clear();
    }

    public SQLiteTbl.SQLiteErrID ID => this.m_errID;

    public string Detail => this.m_errDetail;

    public string Context => this.m_context;

    /// <summary>
    /// Returns the internal list itself, so a caller's changes alter this error's log.
    /// </summary>
    public System.Collections.Generic.List<string> LogDetail => this.m_logDetail;
  }
}
