using SQLiteSpace;

namespace TesterInterfaceBase
{
    public abstract class SQLiteTblKona : SQLiteTbl
    {
        protected bool m_error = false;
        public bool GetError() { return m_error; }
        public void ClearError() { m_error = false; }

        // Derived classes that do database I/O call this function to report database errors to the caller.
        protected override void SetError(SQLiteErrID id, SQLiteErrType type, string detail)
        {
            // The flag is set on every report.
            m_error = true;

            // Create application-level error ID and severity based on caller's parameters.
            ErrorID errId = ErrorID.NotSet;
            switch (id)
            {
                case SQLiteErrID.GeneralErr: errId = ErrorID.DatabaseErr; break;
                case SQLiteErrID.ConnectErr: errId = ErrorID.DatabaseConnectErr; break;
                case SQLiteErrID.InternalErr: errId = ErrorID.InternalErr; break;
                case SQLiteErrID.OpenErr: errId = ErrorID.DatabaseOpenErr; break;
                case SQLiteErrID.UpdateErr: errId = ErrorID.DatabaseUpdateErr; break;
                // SQLite error IDs that are not listed here are dropped without any report.
                default: return;
            }
            // Error types that are not listed stay at Warning.
            ErrSeverity errSeverity = ErrSeverity.Warning;
            switch (type)
            {
                case SQLiteErrType.DataError:
                    errSeverity = ErrSeverity.NonFatal;
                    break;
                case SQLiteErrType.AccessError:
                    errSeverity = ErrSeverity.FatalNoRetry;
                    break;
            }
            // The message is queued for later display rather than shown at this point.
            Err.DisplayLater(errId, errSeverity, detail);
        }
    }
}
