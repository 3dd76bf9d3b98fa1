// The engine stand-in: UNET's NetworkWriter and NetworkReader over a byte buffer (little-endian
// values, and a packed uint32 whose length grows with the value), and SyncListStruct<T>.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine.Networking
{
    public class NetworkWriter
    {
        readonly MemoryStream stream = new MemoryStream();
        readonly BinaryWriter writer;

        public NetworkWriter() { writer = new BinaryWriter(stream); }

        public void Write(ushort value) { writer.Write(value); }
        public void Write(int value) { writer.Write(value); }
        public void Write(float value) { writer.Write(value); }
        public void Write(bool value) { writer.Write(value); }
        public void Write(Vector3 value) { Write(value.x); Write(value.y); Write(value.z); }
        public void Write(Quaternion value) { Write(value.x); Write(value.y); Write(value.z); Write(value.w); }

        /// <summary>1 byte up to 240, 2 up to 2287, 3 up to 67823, 4 up to 16777215, else 5.</summary>
        public void WritePackedUInt32(uint value)
        {
            if (value <= 240) { writer.Write((byte)value); return; }
            if (value <= 2287) { writer.Write((byte)((value - 240) / 256 + 241)); writer.Write((byte)((value - 240) % 256)); return; }
            if (value <= 67823) { writer.Write((byte)249); writer.Write((byte)((value - 2288) / 256)); writer.Write((byte)((value - 2288) % 256)); return; }
            int bytes = value <= 16777215 ? 3 : 4;
            writer.Write((byte)(247 + bytes));
            for (int i = 0; i < bytes; i++) writer.Write((byte)(value >> (8 * i)));
        }

        public byte[] ToArray() { writer.Flush(); return stream.ToArray(); }
    }

    public class NetworkReader
    {
        readonly BinaryReader reader;

        public NetworkReader(byte[] buffer) { reader = new BinaryReader(new MemoryStream(buffer)); }

        public ushort ReadUInt16() { return reader.ReadUInt16(); }
        public int ReadInt32() { return reader.ReadInt32(); }
        public float ReadSingle() { return reader.ReadSingle(); }
        public bool ReadBoolean() { return reader.ReadBoolean(); }
        public Vector3 ReadVector3() { return new Vector3(ReadSingle(), ReadSingle(), ReadSingle()); }
        public Quaternion ReadQuaternion() { return new Quaternion(ReadSingle(), ReadSingle(), ReadSingle(), ReadSingle()); }

        public uint ReadPackedUInt32()
        {
            // Reading past the end throws BinaryReader's EndOfStreamException, and a bad prefix
            // throws an IOException. UNET's reader throws IndexOutOfRangeException in both cases.
            byte a0 = reader.ReadByte();
            if (a0 <= 240) return a0;
            if (a0 <= 248) return 240 + 256u * (uint)(a0 - 241) + reader.ReadByte();
            if (a0 == 249) return 2288 + 256u * reader.ReadByte() + reader.ReadByte();
            int bytes = a0 - 247;
            if (bytes < 3 || bytes > 4) throw new IOException("bad packed uint32 prefix " + a0);
            uint value = 0;
            for (int i = 0; i < bytes; i++) value |= (uint)reader.ReadByte() << (8 * i);
            return value;
        }
    }

    public abstract class SyncListStruct<T> where T : struct
    {
        readonly List<T> items = new List<T>();

        public ushort Count { get { return (ushort)items.Count; } }
        /// <summary>
        /// Clear only empties the list. UNET's SyncList.Clear also queues a clear operation for
        /// clients and runs the list's callback.
        /// </summary>
        public void Clear() { items.Clear(); }
        public void AddInternal(T item) { items.Add(item); }
        public T GetItem(int i) { return items[i]; }

        public abstract void SerializeItem(NetworkWriter writer, T item);
        public abstract T DeserializeItem(NetworkReader reader);
    }
}
