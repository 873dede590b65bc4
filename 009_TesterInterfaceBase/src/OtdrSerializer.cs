using System;
using System.IO;
using System.Collections.Generic;

namespace TesterInterfaceBase
{
    /// <summary>
    /// Base class for serializable OTDR objects (such as OtdrOverallResults).  Each derived
    /// class keeps its own serialization version, and implements the PackUnpackData
    /// method to pack data specific to that class into the binary output, or unpack the
    /// data from the input.  The packing and un-packing is always in the same sequence
    /// </summary>
    public abstract class OtdrSerializer
    {
        protected abstract int CurrentVersion
        {
            get;
        }

        protected abstract void PackUnpackData(ref SerializeStatus status, BinaryWriter writer, BinaryReader reader,
            int version);

        /// <summary>
        /// Public pack/unpack method for any object derived from this class.  This should always
        /// be called whenever the object encounters an error for an appropriate action to be taken
        /// (such as returning an error code, not writing further data to a binary stream, or cleaning
        /// up objects created to hold data in a partially completed state).
        /// </summary>
        /// <param name="status"></param>
        /// <param name="writer"></param>
        /// <param name="reader"></param>
        /// <param name="context"></param>
        public void PackUnpack(ref SerializeStatus status, BinaryWriter writer, BinaryReader reader, string context)
        {
            // An earlier failure stops all later packing, so a chain of calls ends at the first
            // error.
            if (status != SerializeStatus.OK)
            {
                return;
            }
            // The code goes on into the try block even after this error; with neither stream
            // given, the version step does nothing.
            if (writer == null && reader == null)
            {
                Log.ErrMsg("Writer or Reader not specified");
                status = SerializeStatus.InternalError;
            }
            try
            {
                // The version byte always comes first. On read it is replaced by the stored value,
                // which PackUnpackData then uses to choose the layout.
                byte version = (byte)CurrentVersion;
                PackUnpack(ref version, writer, reader);
                // At this time, this is pointless, but just in case we have a format
                // that changes in the future.
                if (reader != null && version > CurrentVersion)
                {
                    status = SerializeStatus.UnrecognizedVersion;
                    return;
                }
                PackUnpackData(ref status, writer, reader, version);
            }
            catch (Exception e)
            {
                Log.ExceptionMsg(e, context);
                status = SerializeStatus.StreamError;
            }
        }

        public delegate OtdrSerializer CreateSerializerObject();

        // ValueTypes

        /// <summary>
        /// Based on information in the OtdrSerializer object, either pack the object into the binary stream
        /// using the BinaryWriter object, or unpack (de-serialize) the object from the binary
        /// stream using the binary reader object.  The pack/unpack operation is implemented
        /// in each derived class.
        /// </summary>
        /// <param name="val">Valid object to be packed, or, for de-serialization, the object into
        /// which data will be un-packed.</param>
        /// <param name="writer">Binary writer to write data into or null for de-serialization.</param>
        /// <param name="reader">Binary reader from which to read data, or null for serialization.</param>
        public static void PackUnpack(ref byte val, BinaryWriter writer, BinaryReader reader)
        {
            // With both streams null the value is left unchanged; writer wins if both are given.
            if (writer != null)                                                     // If we're packing
            {
                writer.Write(val);                                                     // Store the object
            }
            else if (reader != null)
            {
                val = reader.ReadByte();
            }
        }

        public static void PackUnpack(ref int val, BinaryWriter writer, BinaryReader reader)
        {
            if (writer != null)                                                     // If we're packing
            {
                writer.Write(val);                                                     // Store the object
            }
            else if (reader != null)
            {
                val = reader.ReadInt32();
            }
        }

        public static void PackUnpack(ref float val, BinaryWriter writer, BinaryReader reader)
        {
            if (writer != null)                                                     // If we're packing
            {
                writer.Write(val);                                                     // Store the object
            }
            else if (reader != null)
            {
                val = reader.ReadSingle();
            }
        }

        public static void PackUnpack(ref double val, BinaryWriter writer, BinaryReader reader)
        {
            if (writer != null)                                                     // If we're packing
            {
                writer.Write(val);                                                     // Store the object
            }
            else if (reader != null)
            {
                val = reader.ReadDouble();
            }
        }

        public static void PackUnpack(ref bool val, BinaryWriter writer, BinaryReader reader)
        {
            if (writer != null)                                                     // If we're packing
            {
                writer.Write(val);                                                     // Store the object
            }
            else if (reader != null)
            {
                val = reader.ReadBoolean();
            }
        }

        // Note that BinaryWriter.Write(string) always uses UTF-8 encoding; BinaryReader.ReadString()
        // expects the same.  Should anything else (such as UniCode) be needed, and additional serializer
        // routine is required to make the encoding type explicit.
        public static void PackUnpack(ref string val, BinaryWriter writer, BinaryReader reader)
        {
            if (writer != null)                                                     // If we're packing
            {
                // The string is length-prefixed; a null val throws here and ends up as StreamError
                // in the caller.
                writer.Write(val);                                                     // Store the object
            }
            else if (reader != null)
            {
                val = reader.ReadString();
            }
        }

        public static void PackUnpack(ref DateTime val, BinaryWriter writer, BinaryReader reader)
        {
            if (writer != null)                                                     // If we're packing
            {
                // Only Ticks are stored, so DateTimeKind is lost and a read value always comes
                // back Unspecified.
                writer.Write(val.Ticks);                                                     // Store the object
            }
            else if (reader != null)
            {
                val = new DateTime(reader.ReadInt64());
            }
        }

        public static void PackUnpack(ref ResultStatus status, BinaryWriter writer, BinaryReader reader)
        {
            if (writer != null)                                                     // If we're packing
            {
                writer.Write((byte)status);                                                     // Store the object
            }
            else if (reader != null)
            {
                int b = (int)reader.ReadByte();
                // An unknown byte becomes Invalid rather than an undefined enum value.
                status = Enum.IsDefined(typeof(ResultStatus), b) ? (ResultStatus)b : ResultStatus.Invalid;
            }
        }

        public static void PackUnpack(ref FiberEnd end, BinaryWriter writer, BinaryReader reader)
        {
            if (writer != null)                                                     // If we're packing
            {
                writer.Write((byte)end);                                                     // Store the object
            }
            else if (reader != null)
            {
                int b = (int)reader.ReadByte();
                // An unknown byte falls back to FiberEnd.End1.
                end = Enum.IsDefined(typeof(FiberEnd), b) ? (FiberEnd)b : FiberEnd.End1;
            }
        }

        // Pack or unpack objects based on the OtdrSerializer interface 

        /// <summary>
        /// Pack or unpack a MeasParam object to or from a binary stream.
        /// </summary>
        /// <param name="param">MeasParam object to serialize to the binary stream or 
        /// deserialize from the same.</param>
        /// <param name="status">Current serialize status.  Method does nothing unless
        /// this status is "OK".</param>
        /// <param name="writer">BinaryWriter object if serializing, null if deserializing.</param>
        /// <param name="reader">BinaryReader object if deserializing, null if serializing.</param>
        public static void PackUnpack(ref MeasParam param,
            ref SerializeStatus status, BinaryWriter writer, BinaryReader reader)
        {
            if (status != SerializeStatus.OK)
            {
                return;
            }
            if (writer != null)                                                     // If we're packing
            {
                // A presence flag comes before every nullable object, so null round-trips as null.
                writer.Write(param != null);
                if (param != null)
                {
                    status = param.Serialize(writer);
                }
            }
            else if (reader != null)
            {
                param = null;
                if (reader.ReadBoolean())
                {
                    Param prm = null;
                    status = Param.Deserialize(ref prm, reader);
                    if (status == SerializeStatus.OK)
                    {
                        // A parameter of another Param type reads as null while status stays OK.
                        param = prm as MeasParam;
                    }
                }
            }
        }

        public static void PackUnpack(ref SingleMeasurement msmt,
            ref SerializeStatus status, BinaryWriter writer, BinaryReader reader)
        {
            if (status != SerializeStatus.OK)
            {
                return;
            }
            if (writer != null)                                                     // If we're packing
            {
                writer.Write(msmt != null);
                if (msmt != null)
                {
                    status = msmt.Serialize(writer);
                }
            }
            else if (reader != null)
            {
                // When the flag is false msmt is left unchanged, unlike the MeasParam overload,
                // which sets it to null.
                if (reader.ReadBoolean())
                {
                    SingleMeasurement m2 = new SingleMeasurement();
                    msmt = null;
                    status = m2.Deserialize(reader);
                    if (status == SerializeStatus.OK)
                    {
                        msmt = m2;
                    }
                }
            }
        }

        /// <summary>
        /// Pack or unpack from a binary stream an object derived from OtdrSerializer.
        /// </summary>
        /// <param name="obj">OtdrSerializer object to serialize to the binary stream or 
        /// deserialize from the same.</param>
        /// <param name="status">Current serialize status.  Method does nothing unless
        /// this status is "OK".</param>
        /// <param name="writer">BinaryWriter object if serializing, null if deserializing.</param>
        /// <param name="reader">BinaryReader object if deserializing, null if serializing.</param>
        public static void PackUnpack(ref OtdrSerializer obj,
            ref SerializeStatus status, CreateSerializerObject createObject, BinaryWriter writer,
            BinaryReader reader, string context)
        {
            if (status != SerializeStatus.OK)
            {
                return;     // When there is an error this procedure does nothing
            }
            if (writer != null)                         // If we're packing
            {
                writer.Write(obj != null);
                if (obj != null)
                {
                    context = "Serializing " + context;
                    obj.PackUnpack(ref status, writer, null, context);     // Serialize the object
                }
            }
            else if (reader != null)                                                     // we're unpacking...
            {
                if (reader.ReadBoolean())
                {
                    obj = null;
                    if (createObject != null)
                    {
                        // The factory decides the concrete type, because the stream itself holds
                        // no type tag.
                        obj = createObject();                                                   // Create an object of the proper type
                        if (obj != null)
                        {
                            context = "Deserializing " + context;
                            obj.PackUnpack(ref status, null, reader, context);
                        }
                    }
                    // A missing factory, or one that returns null, is reported as InternalError.
                    if (obj == null)                                                 // IF we still have a null object, set a status to say something bad happened
                    {
                        status = SerializeStatus.InternalError;
                    }
                }
            }
        }

        /// <summary>
        /// Pack or unpack a list of items.
        /// </summary>
        /// <param name="list"></param>
        /// <param name="status"></param>
        /// <param name="createObject"></param>
        /// <param name="writer"></param>
        /// <param name="reader"></param>
        /// <param name="context"></param>
        public static void PackUnpack(List<OtdrSerializer> list, ref SerializeStatus status,
            OtdrSerializer.CreateSerializerObject createObject, BinaryWriter writer, BinaryReader reader, string context)
        {
            if (status != SerializeStatus.OK)
            {
                return;
            }
            context = ((writer != null) ? "Serializing " :
                            ((reader != null) ? "Deserializing " : "")) + context;

            if (list == null)
            {
                using (Log.StartContext(context))
                {
                    Log.ErrMsg("list argument is null");
                }
                status = SerializeStatus.InternalError;
                return;
            }

            int count = list.Count;
            // The count is written first; on read it replaces list.Count, and items are appended
            // to whatever the list already holds.
            PackUnpack(ref count, writer, reader);
            for (int i = 0; i < count; i++)
            {
                if (writer != null)
                {
                    if (list[i] != null)
                    {
                        list[i].PackUnpack(ref status, writer, null, context);
                    }
                    else
                    {
                        Log.ErrMsg("list contains an unpexected null object");
                        status = SerializeStatus.InternalError;
                        return;
                    }
                }
                else if (reader != null)
                {
                    // createObject is called without a null check here, so the list form needs a
                    // factory whenever it reads.
                    OtdrSerializer obj = createObject();
                    obj.PackUnpack(ref status, null, reader, context);
                    // An item that fails is not added, and the loop stops, so the list keeps only
                    // the items read before the failure.
                    if (status == SerializeStatus.OK)
                    {
                        list.Add(obj);
                    }
                }
                if (status != SerializeStatus.OK)
                {
                    return;
                }
            }
        }
    }
}
