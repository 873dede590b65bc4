using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace TesterInterfaceBase
{
    /// <summary>Container for Param objects, the parameters that specify tests and store results.</summary>
    /// <remarks>
    /// This class stores a collection of "parameters" - Param - which are features/settings that defines a test, 
    /// control values for the tester, or result data. Example include cable ID, bidirectional test, reference 
    /// EIL result, fiber type, etc. The purpose of the collection is to store the parameters that describe a test 
    /// so that the test can be reproduced on the tester or to store the results of a test.
    ///
    /// Note: When going back and forth between C and C#, keep in mind that a lot of the Get methods need to throw 
    ///       a "key not found" error, but the C version is expected to return NULL. Keep an eye on this when coding.
    /// </remarks>
    public class ParamCollection : IEnumerable
    {

        private static readonly int DEFAULT_INIT_CAPACITY = 5;

        private List<Param> m_params;

        private const int MIN_VERSION = 1000;    // used to recognize the marker of a version number preceeding the actual number of params (will be current version number)
        private const int VERSION = 1000;

        /// <summary>Create a ParamCollection with the requested (initial) size.</summary>
        /// <param name="initialCapacity">The (initial) size of the collection.</param>
        public ParamCollection(int initialCapacity)
        {
            // Zero or negative capacities fall back to the default rather than throwing from the
            // List constructor.
            if (initialCapacity <= 0) { initialCapacity = DEFAULT_INIT_CAPACITY; }
            m_params = new List<Param>(initialCapacity);
        }

        /// <summary>Create a ParamCollection with the default size.</summary>
        public ParamCollection() { m_params = new List<Param>(DEFAULT_INIT_CAPACITY); }

        /// <summary>Creates a new ParamCollection based on this one and returns it.</summary>
        /// <returns>Returns a new instance of ParamCollection with the same parameters as the original.</returns>
        public ParamCollection Clone()
        {
            // Each element is cloned, so changing a Param in the copy never touches the original
            // collection.
            ParamCollection copy = new ParamCollection();

            // clone each element
            foreach (Param p in m_params)
            {
                copy.m_params.Add(p.Clone());
            }

            return copy;
        }

        /// <summary>Flatten ParamCollection to the writer stream so it can be written to a file.</summary>
        /// <param name="writer">The stream that we want to write binary data to.</param>
        /// <returns>A value from the SerializeStatus enumeration.</returns>
        public SerializeStatus Serialize(BinaryWriter writer)
        {
            if (writer == null) { return SerializeStatus.InternalError; }

            try
            {
                // write the version number for lwData files
                writer.Write(VERSION);

                // Binary write all the parms to the stream
                writer.Write(m_params.Count);

                SerializeStatus ss = SerializeStatus.OK;
                for (int i = 0; i < m_params.Count; ++i)
                {
                    // check for internal error (point in the list without a value?)
                    if (m_params[i] == null) { return SerializeStatus.InternalError; }

                    // Stops at the first failing param, which leaves the stream partly written.
                    ss = m_params[i].Serialize(writer);     // writes the param's value
                    if (ss != SerializeStatus.OK) { return ss; }
                }
            }
            catch { return SerializeStatus.StreamError; }

            return SerializeStatus.OK;
        }

        /// <summary>Recreate the Params from the supplied result archive file.</summary>
        /// <param name="reader">The stream that we want to read binary data from.</param>
        /// <returns>
        /// A value from the SerializeStatus enumeration.
        /// </returns>
        /// <remarks>
        /// This method is a little tricky in that it's also used to read 'legacy' (i.e. pre-binary writing of data) result files. In this
        /// case, The first binary read is supposed to get the version number at the beginning of the file.  If this number is > VERSION, then
        /// something is wrong.  Or, if the file is a legacy file, then this number will actually be the number of params to expect.
        /// This all works because there's never more than 1000 params at the beginning of the file.
        /// </remarks>
        public SerializeStatus Deserialize(BinaryReader reader)
        {
            if (reader == null) { return SerializeStatus.InternalError; }

            try
            {
                // Legacy files have no version field, so this first value is read and then
                // classified.
                int ver = reader.ReadInt32();
                int paramCount = 0;
                // Any value below MIN_VERSION is taken as a legacy param count, for example 12
                // means twelve params follow with no second count.
                if (ver < MIN_VERSION)
                {
                    paramCount = ver;
                    ver = 0;
                }
                else if (ver > VERSION)
                {
                    // Files written by a newer format are refused rather than misread.
                    return SerializeStatus.UnrecognizedVersion;
                }
                else
                {
                    paramCount = reader.ReadInt32();
                }

                // Zero or negative counts leave the existing list untouched, so a reused
                // collection keeps its old params.
                if (paramCount > 0)
                {
                    SerializeStatus ss = SerializeStatus.NotSet;
                    // The list is replaced only once params are expected; a failure part way
                    // through leaves only the params read so far.
                    m_params = new List<Param>(paramCount);

                    for (int i = 0; i < paramCount; i++)
                    {
                        Param newP = null;
                        ss = Param.Deserialize(ref newP, reader);
                        if (ss != SerializeStatus.OK)
                        {
                            return ss;
                        }
                        else { m_params.Add(newP); }
                    }
                }

                return SerializeStatus.OK;
            }
            catch { return SerializeStatus.BadResult; }
        }

        /// <summary>Returns the number of Params in the ParamCollection</summary>
        public int Count
        {
            get { return m_params.Count; }
        }

        //-----------------------------------------------------------------------------
        //  Find
        //
        //! \brief Find the Param with the given ID (which identifies the specific parameter).
        //
        //  Inputs:
        //      id - They identifying term for the item being sought.
        //
        //  Returns:
        //      Returns a param that has the input ID, or NULL if no corresponding
        //      param is found
        //-----------------------------------------------------------------------------
        private Param Find(int id)
        {
            // Linear search that returns the first match; duplicate ids added through Add are
            // reachable only through enumeration.
            foreach (Param p in m_params)
            {
                // Unlike FindIndex, this does not skip null entries.
                if (p.Id == id) { return p; }
            }

            return null;
        }

        //-----------------------------------------------------------------------------
        //  FindIndex
        //
        //! \brief Find the position/index of a given param.
        //
        //  Inputs:
        //      id - Param ID that we need to locate.
        //
        //  Returns:
        //      Returns an int representing the position of a specific param.
        //-----------------------------------------------------------------------------
        private int FindIndex(int id)
        {
            for (int i = 0; i < m_params.Count; ++i)
            {
                if (m_params[i] != null && m_params[i].Id == id)
                {
                    return i;
                }
            }

            // -1 means not found; Remove relies on this value.
            return -1;
        }


        //-----------------------------------------------------------------------------
        //  HasID
        //
        //! \brief Does the idenfified param exist in this collection?
        //
        //  Inputs:
        //      id - Param ID that we need to locate.
        //
        //  Returns:
        //      Returns true if the param exists.
        //-----------------------------------------------------------------------------
        public bool HasID(int id)
        {
            return (Find(id) != null);
        }

        //-----------------------------------------------------------------------------
        //  operator []
        //
        //! \brief Find and return the specified Param from the ParamCollection.
        //
        //  Inputs:
        //      id - Param ID that we need to locate.
        //
        //  Returns:
        //      Returns found param or null if nothing is found.
        //
        //  Note: When going back and forth between C and C#, keep in mind that
        //        a lot of the Get methods need to throw a "key not found" error,
        //        but the C version is expected to return NULL.  Keep an eye on
        //        this when coding.
        //-----------------------------------------------------------------------------
        public Param this[int id]
        {
            // Returns null when the id is missing, never throws.
            get { return this.Find(id); }
        }


        //-----------------------------------------------------------------------------
        //  GetValue
        //
        //! \brief Get the value of an integer param.
        //
        //  Inputs:
        //      id - The id of the value being returned.
        //      defaultVal - The default value returned if error occurs.
        //
        //  Returns:
        //      The retrieved integer value.
        //-----------------------------------------------------------------------------
        public int GetValue(int id, int defaultVal)
        {
            Param p = this.Find(id);
            // The explicit conversion from Param decides what a param of a different type gives
            // back; the default is used only when the id is missing.
            if (p != null) { return (int)p; }
            else { return defaultVal; }
        }

        //-----------------------------------------------------------------------------
        //  GetValue
        //
        //! \brief Get the value of a 64-bit/long integer param.
        //
        //  Inputs:
        //      id - The id of the value being returned.
        //      defaultVal - The default value returned if error occurs.
        //
        //  Returns:
        //      The retrieved long integer value.
        //-----------------------------------------------------------------------------
        public long GetValue(int id, long defaultVal)
        {
            Param p = this.Find(id);
            if (p != null) { return (long)p; } 
            else { return defaultVal; }
        }

        //-----------------------------------------------------------------------------
        //  GetValue
        //
        //! \brief Get the value of a boolean param.
        //
        //  Inputs:
        //      id - The id of the value being returned.
        //      defaultVal - The default value returned if error occurs.
        //
        //  Returns:
        //      The retrieved boolean value.
        //-----------------------------------------------------------------------------
        public bool GetValue(int id, bool defaultVal)
        {
            Param p = this.Find(id);
            if (p != null) { return (bool)p; }
            else { return defaultVal; }
        }

        //-----------------------------------------------------------------------------
        //  GetValue
        //
        //! \brief Get the value of a floating point param.
        //
        //  Inputs:
        //      id - The id of the value being returned.
        //      defaultVal - The default value returned if error occurs.
        //
        //  Returns:
        //      The retrieved floating point value.
        //-----------------------------------------------------------------------------
        public float GetValue(int id, float defaultVal)
        {
            Param p = this.Find(id);
            if (p != null) { return (float)p; }
            else { return defaultVal; }
        }

        //-----------------------------------------------------------------------------
        //  GetValue
        //
        //! \brief Get the value of a double precision floating point param.
        //
        //  Inputs:
        //      id - The identifying term used for the requested item.
        //      defaultVal - The default value returned if error occurs.
        //
        //  Returns:
        //      The requested double precision floating point value.
        //-----------------------------------------------------------------------------
        public double GetValue(int id, double defaultVal)
        {
            Param p = this.Find(id);
            if (p != null) { return (double)p; }
            else { return defaultVal; }
        }

        //-----------------------------------------------------------------------------
        //  GetValue
        //
        //! \brief Get the value of a DateTime param.
        //
        //  Inputs:
        //      id - The id of the value being returned.
        //      defaultVal - The default value returned if error occurs.
        //
        //  Returns:
        //      The retrieved DateTime value.
        //-----------------------------------------------------------------------------
        public DateTime GetValue(int id, DateTime defaultVal)
        {
            Param p = this.Find(id);
            if (p != null) { return (DateTime)p; }
            else { return defaultVal; }
        }

        //-----------------------------------------------------------------------------
        //  GetValue
        //
        //! \brief Get the value of a string param.
        //
        //  Inputs:
        //      id - The identifying term used for the requested item.
        //      defaultVal - The default value returned if error occurs.
        //
        //  Returns:
        //      Returns requested string value.
        //-----------------------------------------------------------------------------
        public string GetValue(int id, string defaultVal)
        {
            Param p = this.Find(id);
            if (p != null) { return (string)p; }
            else { return defaultVal; }
        }


        //-----------------------------------------------------------------------------
        //  Add
        //
        //! \brief Add a new, complete Param to the ParamCollection.
        //
        //  Inputs:
        //      param - Param being added to collection.
        //-----------------------------------------------------------------------------
        public void Add(Param _param)
        {
            // Null params are dropped silently, so Count is unchanged.
            if (_param == null) { return; }
            m_params.Add(_param);
        }


        //-----------------------------------------------------------------------------
        //  Remove
        //
        //! \brief Remove the specified Param from the ParamCollection.
        //
        //  Inputs:
        //      id - Param ID to be removed.
        //-----------------------------------------------------------------------------
        public void Remove(int id)
        {
            int index = this.FindIndex(id);
            // Only the first param with this id is removed.
            if (index != -1) { m_params.RemoveAt(index); }
        }


        //-----------------------------------------------------------------------------
        //  Set
        //
        //! \brief Set a complete Param that will be added to the ParamCollection,
        //         overwriting an existing Param if necessary.
        //
        //  Inputs:
        //      newParam - The parameter being set.
        //-----------------------------------------------------------------------------
        public void Set(Param newParam)
        {
            if (newParam == null) { return; }

            Param oldP = Find(newParam.Id);
            if (oldP != null)
            {
                // The replacement goes to the end of the list, so param order changes.
                m_params.Remove(oldP);
            }

            m_params.Add(newParam);
        }


        //-----------------------------------------------------------------------------
        //  SetValue
        //
        //! \brief Set/create special types of integer params to the ParamCollection.
        //         overwriting the existing param if necessary.
        //
        //  Inputs:
        //      id - Param ID being added/changed/overwritten.
        //      value - Value of the param being changed.
        //-----------------------------------------------------------------------------
        public void SetValue(int id, int value)
        {
            // The same pattern is used in each SetValue: update in place if the type matches,
            // otherwise replace, which moves the id to the end of the list.
            Param oldP = Find(id);
            if (oldP != null)
            {
                // if it's the same type, update it
                IntParam i = oldP as IntParam;
                if (i != null)
                {
                    i.Value = value;
                    return;
                }
                else  // remove the incorrect old Param
                {
                    // A param of a different type under this id is dropped, so the id always ends
                    // up with the requested type.
                    m_params.Remove(oldP);
                }
            }

            IntParam newP = new IntParam(id, value);
            m_params.Add(newP);
        }

        public void SetValue(int id, long value)
        {
            Param oldP = Find(id);
            if (oldP != null)
            {
                // if it's the same type, update it
                LongParam i = oldP as LongParam;
                if (i != null)
                {
                    i.Value = value;
                    return;
                }
                else  // remove the incorrect old Param
                {
                    m_params.Remove(oldP);
                }
            }

            LongParam newP = new LongParam(id, value);
            m_params.Add(newP);
        }

        //-----------------------------------------------------------------------------
        //  SetValue
        //
        //! \brief Set/create special types of boolean params in the ParamCollection.
        //         overwriting the old param if necessary.
        //
        //  Inputs:
        //      id - Param ID being added/changed/overwritten.
        //      value - Value of the param being changed.
        //-----------------------------------------------------------------------------
        public void SetValue(int id, bool value)
        {
            Param oldP = Find(id);
            if (oldP != null)
            {
                // if it's the same type, update it
                BoolParam i = oldP as BoolParam;
                if (i != null)
                {
                    i.Value = value;
                    return;
                }
                else  // remove the incorrect old Param
                {
                    m_params.Remove(oldP);
                }
            }

            BoolParam newP = new BoolParam(id, value);
            m_params.Add(newP);
        }

        //-----------------------------------------------------------------------------
        //  SetValue
        //
        //! \brief Set/create special types of datetime params in the ParamCollection.
        //         overwriting the old param if necessary.
        //
        //  Inputs:
        //      id - Param ID being added/changed/overwritten.
        //      value - Value of the param being changed.
        //-----------------------------------------------------------------------------
        public void SetValue(int id, DateTime value)
        {
            Param oldP = Find(id);
            if (oldP != null)
            {
                // if it's the same type, update it
                DateParam i = oldP as DateParam;
                if (i != null)
                {
                    i.Value = value;
                    return;
                }
                else  // remove the incorrect old Param
                {
                    m_params.Remove(oldP);
                }
            }

            DateParam newP = new DateParam(id, value);
            m_params.Add(newP);
        }

        //-----------------------------------------------------------------------------
        //  SetValue
        //
        //! \brief Set/create special types of measurement params in the ParamCollection.
        //         overwriting the existing param if necessary.
        //
        //  Inputs:
        //      id - The identifying term for the Param being added/changed/overwritten.
        //      val - The value of the Param being added/changed/overwritten.
        //      units - The units (combobox items) of the Param.
        //      precision - The visible digits in the Param.
        //      qualifier - Any qualifying phrases concering the Param.
        //-----------------------------------------------------------------------------
        public void SetValue(int id, double val, MeasUnits units, int precision, MeasParam.ValueQualify qualifier)
        {
            Param oldP = Find(id);
            if (oldP != null)
            {
                // if it's the same type, update it
                MeasParam i = oldP as MeasParam;
                if (i != null)
                {
                    i.Value = val;
                    i.Units = units;
                    i.Precision = precision;
                    i.Qualify = qualifier;
                    return;
                }
                else  // remove the incorrect old Param
                {
                    m_params.Remove(oldP);
                }
            }

            // The constructor takes the qualifier before the precision, which is the reverse of
            // this method's parameter order.
            MeasParam newP = new MeasParam(id, val, units, qualifier, precision);
            m_params.Add(newP);
        }

        //-----------------------------------------------------------------------------
        //  SetValue
        //
        //! \brief Set/create special types for floating point params in the ParamCollection.
        //         overwriting the old param if necessary.
        //
        //  Inputs:
        //      id - Param ID being added/changed/overwritten.
        //      value - Value of the param being changed.
        //-----------------------------------------------------------------------------
        public void SetValue(int id, float value)
        {
            Param oldP = Find(id);
            if (oldP != null)
            {
                // if it's the same type, update it
                FloatParam i = oldP as FloatParam;
                if (i != null)
                {
                    i.Value = value;
                    return;
                }
                else  // remove the incorrect old Param
                {
                    m_params.Remove(oldP);
                }
            }

            FloatParam newP = new FloatParam(id, value);
            m_params.Add(newP);
        }

        //-----------------------------------------------------------------------------
        //  SetValue
        //
        //! \brief Set/create special type of string param in the ParamCollection.
        //         overwriting the old param if necessary.
        //
        //  Inputs:
        //      id - Param ID being added/changed/overwritten.
        //      value - Value of the param being changed.
        //-----------------------------------------------------------------------------
        public void SetValue(int id, string value)
        {
            // changed to allow input of NULL to be set to a blank
            if (value == null) { value = ""; }

            Param oldP = Find(id);
            if (oldP != null)
            {
                // if it's the same type, update it
                StringParam i = oldP as StringParam;
                if (i != null)
                {
                    i.Value = value;
                    return;
                }
                else  // remove the incorrect old Param
                {
                    m_params.Remove(oldP);
                }
            }

            StringParam newP = new StringParam(id, value);
            m_params.Add(newP);
        }

        public IEnumerator GetEnumerator()
        {
            foreach (Param p in m_params)
            {
                yield return p;
            }
        }

        //-----------------------------------------------------------------------------
        //  Matches
        //
        //! \brief Compare Params in this ParamCollection against those in another 
        //         ParamCollection to find matches.
        //
        //  Inputs:
        //      searchQuery - ParamCollection to be compared against (Params being sought, but 
        //                    not a complete list).
        //
        //  Return:
        //      Returns true if all of the input Params are in this ParamCollection,
        //      or false if any input Params were not found/did not match.
        //-----------------------------------------------------------------------------
        public bool Matches(ParamCollection searchQuery)
        {
            // An empty or null query never matches, even though it would match anything by the
            // loop's logic.
            if (searchQuery == null || searchQuery.Count == 0) { return false; }

            foreach (Param p in searchQuery)
            {
                // Uses the Param != operator against the found param; when the id is missing, Find
                // gives null.
                if (p != Find(p.Id)) { return false; }
            }

            return true;
        }


        //-----------------------------------------------------------------------------
        //  IsSameAs
        //
        //! \brief Compare Params in this ParamCollection object against another.
        //
        //  Inputs:
        //      other - Object being compared against.
        //
        //  Returns:
        //      Returns true if the count is the same and each Param in the two
        //      collections matches or is the same.
        //-----------------------------------------------------------------------------
        public bool IsSameAs(ParamCollection other)
        {
            // The count check plus Matches makes the collections equal only if every id in other
            // is found here with an equal value.
            if (other == null || (this.Count != other.Count)) { return false; }

            return Matches(other);
        }




    }   // end of ParamCollection class


}   // end namespace
