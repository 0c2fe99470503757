/*
 * One growable buffer serves both directions. Writes append at m_count, and reads move m_pos
 * forward up to m_count. Clear drops the content, Init rewinds only the read cursor, and Replace
 * loads a received array for reading. All typed Marshal and Unmarshal calls go through Write and
 * Read, which handle byte order and bounds.
 */
using System;
using System.Text;

/// <summary>
/// The message codec's byte buffer. Numbers are big-endian (network order), bool is one byte,
/// strings are a ushort byte count followed by UTF-8, lists are written by the messages themselves
/// as a ushort count followed by the elements. Reading past the end throws.
/// </summary>
public class OctetsStream
{
    private byte[] m_buffer = new byte[64];
    private int m_count = 0;
    private int m_pos = 0;

    /// <summary>
    /// Only the read cursor rewinds; written bytes stay and can be read again.
    /// </summary>
    public void Init()
    {
        m_pos = 0;
    }

    public void Clear()
    {
        m_count = 0;
        m_pos = 0;
    }

    public void Replace(byte[] data)
    {
        // The array is held, not copied, so the caller's later changes show in reads until a write
        // resizes the buffer.
        m_buffer = data == null ? new byte[0] : data;
        m_count = m_buffer.Length;
        m_pos = 0;
    }

    public byte[] GetBytes()
    {
        byte[] bytes = new byte[m_count];
        Buffer.BlockCopy(m_buffer, 0, bytes, 0, m_count);
        return bytes;
    }

    private void Write(ulong v, int size)
    {
        // Capacity doubles, or grows to the exact need if that is larger. For example, a 64-byte
        // buffer holding 62 bytes grows to 128 for an 8-byte write.
        if (m_count + size > m_buffer.Length)
        {
            Array.Resize(ref m_buffer, Math.Max(m_buffer.Length * 2, m_count + size));
        }
        // The highest byte goes first, so ushort 0x1234 becomes 0x12, 0x34.
        for (int i = size - 1; i >= 0; i--)
        {
            m_buffer[m_count++] = (byte)(v >> (i * 8));
        }
    }

    private ulong Read(int size)
    {
        // The bound is checked before anything is consumed, so a failed read leaves m_pos
        // unchanged.
        if (m_pos + size > m_count)
        {
            throw new FormatException("OctetsStream: read of " + size + " bytes at " + m_pos + " past the end " + m_count);
        }
        ulong v = 0;
        for (int i = 0; i < size; i++)
        {
            v = (v << 8) | m_buffer[m_pos++];
        }
        return v;
    }

    public OctetsStream Marshal(byte v) { Write(v, 1); return this; }
    /// <summary>
    /// Signed values are written as their two's-complement bits; for example, short −2 becomes 0xFF
    /// 0xFE, and the matching Unmarshal casts them back.
    /// </summary>
    public OctetsStream Marshal(sbyte v) { Write((byte)v, 1); return this; }
    public OctetsStream Marshal(bool v) { Write(v ? 1UL : 0UL, 1); return this; }
    public OctetsStream Marshal(short v) { Write((ushort)v, 2); return this; }
    public OctetsStream Marshal(ushort v) { Write(v, 2); return this; }
    public OctetsStream Marshal(int v) { Write((uint)v, 4); return this; }
    public OctetsStream Marshal(uint v) { Write(v, 4); return this; }
    public OctetsStream Marshal(long v) { Write((ulong)v, 8); return this; }
    public OctetsStream Marshal(ulong v) { Write(v, 8); return this; }
    /// <summary>
    /// A float travels as its raw 4-byte IEEE bit pattern, not as text.
    /// </summary>
    public OctetsStream Marshal(float v) { Write((uint)BitConverter.SingleToInt32Bits(v), 4); return this; }

    public OctetsStream Marshal(string v)
    {
        // Null is written as an empty string, so it reads back as "" and not as null.
        byte[] bytes = Encoding.UTF8.GetBytes(v == null ? string.Empty : v);
        // The limit counts UTF-8 bytes, not characters; for example, "é" takes 2 bytes.
        if (bytes.Length > ushort.MaxValue)
        {
            throw new ArgumentException("OctetsStream: string longer than " + ushort.MaxValue + " bytes");
        }
        Write((ushort)bytes.Length, 2);
        foreach (byte b in bytes)
        {
            Write(b, 1);
        }
        return this;
    }

    public OctetsStream Marshal(IMarshal v)
    {
        return v.Marshal(this);
    }

    public byte Unmarshal_byte() { return (byte)Read(1); }
    public sbyte Unmarshal_sbyte() { return (sbyte)(byte)Read(1); }
    public bool Unmarshal_bool() { return Read(1) != 0; }
    public short Unmarshal_short() { return (short)(ushort)Read(2); }
    public ushort Unmarshal_ushort() { return (ushort)Read(2); }
    public int Unmarshal_int() { return (int)(uint)Read(4); }
    public uint Unmarshal_uint() { return (uint)Read(4); }
    public long Unmarshal_long() { return (long)Read(8); }
    public ulong Unmarshal_ulong() { return Read(8); }
    public float Unmarshal_float() { return BitConverter.Int32BitsToSingle((int)(uint)Read(4)); }

    public string Unmarshal_string()
    {
        // The two length bytes are consumed before the body check, so a failure here leaves m_pos
        // past them.
        int len = (int)Read(2);
        if (m_pos + len > m_count)
        {
            throw new FormatException("OctetsStream: string of " + len + " bytes at " + m_pos + " past the end " + m_count);
        }
        string s = Encoding.UTF8.GetString(m_buffer, m_pos, len);
        m_pos += len;
        return s;
    }
}
