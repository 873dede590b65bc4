/*
 * Holds the details of one tester connection: platform, model, display name, Main flag, serial
 * number, software version, port, and free-form parameter and context strings. Each property is a
 * plain get/set over its backing field with no checks, so values stay at their type's default
 * until a caller assigns them.
 */
namespace TesterInterfaceBase.Communication
{
    public class TesterConnectInfo
    {
        private ResultPlatform m_platform;
        private TesterModel m_model;
        private string m_displayName;
        private bool m_main;
        private string m_sn;
        private string m_swVer;
        private string m_port;
        private string m_parameter;
        private string m_context;

        public ResultPlatform Platform { get { return m_platform; } set { m_platform = value; } }
        public TesterModel Model { get { return m_model; } set { m_model = value; } }
        public string DisplayName { get { return m_displayName; } set { m_displayName = value; } }
        public bool Main { get { return m_main; } set { m_main = value; } }
        public string SerialNumber { get { return m_sn; } set { m_sn = value; } }
        public string SoftwareVersion { get { return m_swVer; } set { m_swVer = value; } }
        public string Port { get { return m_port; } set { m_port = value; } }
        public string Parameter { get { return m_parameter; } set { m_parameter = value; } }
        public string Context { get { return m_context; } set { m_context = value; } }

    }  // End of class TesterConnectInfo

}  // End of namespace TesterInterfaceBase.Communication
