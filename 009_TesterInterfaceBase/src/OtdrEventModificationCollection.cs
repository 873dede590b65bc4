/*
 * Keeps an ordered list of OTDR event modifications, matched by wavelength, fiber end and
 * originating location, and turns it into a byte array and back through OtdrSerializer.
 * AddOrReplaceModification uses FindIndex to find a match; it then replaces the match, removes it
 * for an undo-type modification, or appends the new item when nothing matches. Merge sends each
 * item of another collection through that path, while Append adds every item without matching.
 * IsSameAs compares item by item in stored order. Pack and Unpack wrap the serializer, which calls
 * PackUnpackData to write or read the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace TesterInterfaceBase
{
    public class OtdrEventModificationCollection : OtdrSerializer, IEnumerable
    {
        private List<OtdrEventModification> m_modifications;

        public int Count { get { return m_modifications.Count; } }

        protected override int CurrentVersion { get { return 1; } }

        public OtdrEventModificationCollection()
        {
            m_modifications = new List<OtdrEventModification>();
        }

        /// <summary>
        /// Each item is added as its own Clone rather than shared by reference with this
        /// collection.
        /// </summary>
        public OtdrEventModificationCollection Clone()
        {
            OtdrEventModificationCollection otdrEventModCollection = new OtdrEventModificationCollection();
            foreach (var mod in m_modifications)
                otdrEventModCollection.m_modifications.Add(mod.Clone());

            return otdrEventModCollection;
        }

        public IEnumerator GetEnumerator()
        {
            foreach (OtdrEventModification mod in m_modifications)
                yield return mod;
        }

        /// <summary>
        /// other must not be null. A later item matching an earlier one overwrites it, and an
        /// undo-type item removes its match.
        /// </summary>
        public void Merge(OtdrEventModificationCollection other)
        {
            foreach (OtdrEventModification mod in other)
                AddOrReplaceModification(mod);
        }

        public void Append(OtdrEventModificationCollection eventModCollection)
        {
            foreach (OtdrEventModification mod in eventModCollection)
                m_modifications.Add(mod);
        }

        /// <summary>
        /// Null is ignored. An undo-type modification with no match is appended, because the undo
        /// check only runs when FindIndex finds an index.
        /// </summary>
        public void AddOrReplaceModification(OtdrEventModification modification)
        {
            if (modification != null)
            {
                int index = FindIndex(modification);
                if (index == -1)
                {
                    m_modifications.Add(modification);
                }
                else
                {
                    if (modification.IsUndoModificationType)
                        m_modifications.RemoveAt(index);
                    else
                        m_modifications[index] = modification;
                }
            }
        }

        /// <summary>
        /// An out-of-range index returns null instead of throwing.
        /// </summary>
        public OtdrEventModification GetModifcation(int i)
        {
            if (i < 0 || i >= m_modifications.Count)
                return null;

            return m_modifications[i];
        }

        /// <summary>
        /// The same instance, or two nulls, counts as not different; exactly one null counts as
        /// different.
        /// </summary>
        public static bool AreDifferent(OtdrEventModificationCollection mods1, OtdrEventModificationCollection mods2)
        {
            if (Object.ReferenceEquals(mods1, mods2))
                return false;

            if (mods1 == null || mods2 == null)
                return true;

            return (!mods1.IsSameAs(mods2));
        }

        /// <summary>
        /// Order matters: the same items in another order compare as unequal. IsSameModification is
        /// called on each stored item, so stored items must not be null.
        /// </summary>
        public bool IsSameAs(OtdrEventModificationCollection other)
        {
            if (other == null || other.Count != this.Count)
                return false;

            for (int i = 0; i < m_modifications.Count; i++)
            {
                if (!m_modifications[i].IsSameModification(other.m_modifications[i]))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the first stored item with the same wavelength and end whose originating
        /// location lies within 0.001 of mod's, measured in mod's length units. Null input, an
        /// invalid location or no match gives -1. Example: mod at 1500.0 m and a stored item
        /// converted to 1500.0004 m match; a stored item at 1500.002 m does not.
        /// </summary>
        public int FindIndex(OtdrEventModification mod)
        {
            if (mod != null && mod.LocationIsValid)
            {
                double distance = mod.OriginatingLocation.Value;
                for (int i = 0; i < m_modifications.Count; i++)
                {
                    if (m_modifications[i] != null && m_modifications[i].LocationIsValid &&
                        m_modifications[i].Wavelength == mod.Wavelength &&
                        m_modifications[i].End == mod.End)
                    {
                        //determine if the values match, need to make sure the units are comparrable
                        OtdrEventModification tmpMod = m_modifications[i].Clone();
                        // A clone is converted so the stored item keeps its own units.
                        tmpMod.ConvertLengthUnits(mod.Location.Units == MeasUnits.Meters);
                        double storedDistance = tmpMod.OriginatingLocation.Value;
                        // 0.001f is a float widened to double, so the window is about ±0.001 in
                        // the units chosen above.
                        if (storedDistance >= (distance - 0.001f) && storedDistance <= (distance + 0.001f))
                            return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns null when the serializer reports a status other than OK or throws. The exception
        /// is logged, not rethrown.
        /// </summary>
        public byte[] Pack()
        {
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter writer = new BinaryWriter(ms))
            {
                try
                {
                    SerializeStatus status = SerializeStatus.OK;
                    OtdrSerializer serializable = this;
                    OtdrSerializer.PackUnpack(ref serializable, ref status, null, writer, null, "OtdrEventModifications");

                    // Flush pushes buffered bytes into the stream before ToArray reads it.
                    writer.Flush();

                    if (status == SerializeStatus.OK)
                        return ms.ToArray();
                }
                catch(Exception ex)
                {
                    Log.ErrMsg("Exception while packing OtdrEventModifications: " + ex.ToString());
                }
                return null;
            }
        }

        /// <summary>
        /// Null input returns null. The delegate builds the empty collection that the serializer
        /// fills. A status other than OK or an exception gives null, and the exception is logged.
        /// </summary>
        public static OtdrEventModificationCollection Unpack(byte[] serializedData)
        {
            if (serializedData == null)
                return null;

            using (MemoryStream ms = new MemoryStream(serializedData))
            using (BinaryReader reader = new BinaryReader(ms))
            {

                try
                {
                    SerializeStatus status = SerializeStatus.OK;
                    OtdrSerializer serializable = null;


                    OtdrSerializer.PackUnpack(ref serializable, ref status, delegate () { return new OtdrEventModificationCollection(); }, null, reader, "OtdrEventMods");
                    return status == SerializeStatus.OK ? serializable as OtdrEventModificationCollection : null;
                }
                catch (Exception ex)
                {
                    Log.ErrMsg("Exception while unpacking OtdrEventMods: " + ex.ToString());
                    return null;
                }
            }
        }

        /// <summary>
        /// Writes when writer is set and reads when reader is set. The typed list is copied into a
        /// List&lt;OtdrSerializer&gt; because the shared PackUnpack works on that type; after a
        /// read, the items are cast back and appended.
        /// </summary>
        protected override void PackUnpackData(ref SerializeStatus status, BinaryWriter writer, BinaryReader reader, int version)
        {
            List<OtdrSerializer> mods = new List<OtdrSerializer>();

            mods.AddRange(m_modifications);

            OtdrSerializer.PackUnpack(mods, ref status, delegate () { return new OtdrEventModification(); }, writer, reader, "OtdrEventModificationCollection");

            if (reader != null)
            {
                foreach (var serializer in mods)
                {
                    m_modifications.Add(serializer as OtdrEventModification);
                }
            }
        }

        /// <summary>
        /// Builds one header line with the count, then one indented line per item, each ending in
        /// CR LF.
        /// </summary>
        public override string ToString()
        {
            string str = string.Format("Modifications (Count = {0}):\r\n", m_modifications.Count);

            foreach (OtdrEventModification em in m_modifications)
            {
                str += string.Format("  {0}\r\n", em);
            }

            return str;
        }

    }
}
