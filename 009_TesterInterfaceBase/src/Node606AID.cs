/*
 * Identifies a node by a level and a name. The constructors never leave the name null or empty: an
 * empty name becomes "ROOT" at Root level and "NOT-SET" otherwise. IsSameAs matches two IDs when
 * both fields are equal.
 */
namespace TesterInterfaceBase
{
    public class Node606AID
    {
        private Node606ALevel m_level;
        private string m_name;
        public const string DEFAULT = "NOT-SET";
        public const string DEFAULT_ROOT = "ROOT";

        /// <summary>Constructor for empty/uninitialized type</summary>
        public Node606AID()
        {
            m_level = Node606ALevel.NotSet;
            m_name = DEFAULT;
        }

        public Node606AID(Node606ALevel type, string name)
        {
            m_level = type;
            if (!string.IsNullOrEmpty(name))
               m_name = name;
            else
            {
                if (type == Node606ALevel.Root)
                    m_name = DEFAULT_ROOT;
                else
                    m_name = DEFAULT;
            }
        }

        public Node606ALevel Level
        {
            get { return m_level; }
            set { m_level = value; }
        }

        /// <summary>
        /// The setter stores the value as given, with none of the constructor's defaulting.
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        /// <summary>
        /// A null argument gives false; names compare by ordinal, case-sensitive string equality.
        /// </summary>
        public bool IsSameAs(Node606AID other)
        {
            if (other == null)
                return false;

            return (m_level == other.m_level && m_name == other.m_name);
        }
    }
}
