// TDS encoding for the SQL Server stand-in (see Program.cs): message reader and writer, and the
// TYPE_INFO / value encodings of the types that Mono's SqlClient sends and the stand-in sends back.
using System.Globalization;
using System.Numerics;
using System.Runtime.InteropServices;
using System.Text;

/// Reads a TDS message body (little-endian).
class TdsReader(byte[] b)
{
    int pos;
    public bool More => pos < b.Length;
    public byte Byte() => b[pos++];
    public byte[] Bytes(int n) { var r = b.AsSpan(pos, n).ToArray(); pos += n; return r; }
    public ushort UInt16() => BitConverter.ToUInt16(Bytes(2));
    public int Int32() => BitConverter.ToInt32(Bytes(4));
    public ulong UInt64() => BitConverter.ToUInt64(Bytes(8));
    public void Skip(int n) => pos += n;
    public string Chars(int n) => Encoding.Unicode.GetString(Bytes(2 * n));
}

/// Writes a TDS message body (little-endian).
class TdsWriter() : BinaryWriter(new MemoryStream())
{
    public byte[] ToArray() => ((MemoryStream)OutStream).ToArray();
    public void BVarChar(string s) { Write((byte)s.Length); Write(Encoding.Unicode.GetBytes(s)); }
    public void UsVarChar(string s) { Write((ushort)s.Length); Write(Encoding.Unicode.GetBytes(s)); }

    /// A token whose body follows its USHORT length (ENVCHANGE, LOGINACK, ERROR).
    public void Token(byte token, Action<TdsWriter> body)
    {
        var t = new TdsWriter();
        body(t);
        var bytes = t.ToArray();
        Write(token); Write((ushort)bytes.Length); Write(bytes);
    }

    public void EnvChange(byte type, string newValue, string oldValue) =>
        Token(0xE3, t => { t.Write(type); t.BVarChar(newValue); t.BVarChar(oldValue); });

    /// DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF); status 0x01 more, 0x02 error, 0x10 count, 0x20 attention.
    public void Done(byte token, ushort status, long count) { Write(token); Write(status); Write((ushort)0); Write(count); }
}

/// A TDS TYPE_INFO and the encoding of its values.
class TdsType
{
    public const byte IntN = 0x26, BitN = 0x68, FltN = 0x6D, DecimalN = 0x6A, NumericN = 0x6C, DateTimeN = 0x6F,
        DateTime2N = 0x2A, NVarChar = 0xE7, NChar = 0xEF, BigVarChar = 0xA7, BigChar = 0xAF;
    /// <summary>
    /// Every string column and every string output parameter goes out with this one fixed
    /// collation, whatever the PostgreSQL column uses; SQL Server sends each column's own
    /// collation.
    /// </summary>
    public static readonly byte[] Collation = [0x09, 0x04, 0xD0, 0x00, 0x34]; // SQL_Latin1_General_CP1_CI_AS
    static readonly DateTime SqlEpoch = new(1900, 1, 1);

    public byte Code;
    public int Length;          // byte length; 0xFFFF for (n)varchar(max), sent as PLP
    public byte Precision, Scale;

    bool IsString => Code is NVarChar or NChar or BigVarChar or BigChar;
    /// <summary>
    /// Single-byte strings are always read and written as Latin-1 here, while SQL Server chooses
    /// the code page from the collation sent with the value.
    /// </summary>
    Encoding Encoding => Code is NVarChar or NChar ? Encoding.Unicode : Encoding.Latin1;

    public static TdsType Read(TdsReader r)
    {
        var t = new TdsType { Code = r.Byte() };
        switch (t.Code)
        {
            case IntN: case BitN: case FltN: case DateTimeN: t.Length = r.Byte(); break;
            case DecimalN: case NumericN: t.Length = r.Byte(); t.Precision = r.Byte(); t.Scale = r.Byte(); break;
            case DateTime2N: t.Scale = r.Byte(); break;
            // The five collation bytes of an incoming string parameter are skipped, so the
            // client's collation has no effect on decoding.
            case NVarChar: case NChar: case BigVarChar: case BigChar: t.Length = r.UInt16(); r.Skip(5); break;
            // Only the listed type codes are accepted; a parameter of any other type fails the
            // whole call here, while SQL Server accepts the rest of its types.
            default: throw new NotSupportedException($"TDS type 0x{t.Code:X2} is not supported by the stand-in");
        }
        return t;
    }

    /// The type sent for a PostgreSQL column, from the CLR type Npgsql gives it (and the values, for a numeric's scale).
    public static TdsType For(Type clr, IEnumerable<object> values)
    {
        if (clr == typeof(short)) return new() { Code = IntN, Length = 2 };
        if (clr == typeof(int)) return new() { Code = IntN, Length = 4 };
        if (clr == typeof(long)) return new() { Code = IntN, Length = 8 };
        if (clr == typeof(bool)) return new() { Code = BitN, Length = 1 };
        if (clr == typeof(float)) return new() { Code = FltN, Length = 4 };
        if (clr == typeof(double)) return new() { Code = FltN, Length = 8 };
        // Decimal columns always go out with precision 38 and the largest scale found among the
        // values, not the declared precision and scale that SQL Server reports.
        if (clr == typeof(decimal))
            return new() { Code = DecimalN, Length = 17, Precision = 38,
                           Scale = values.OfType<decimal>().Select(d => d.Scale).DefaultIfEmpty((byte)0).Max() };
        if (clr == typeof(DateTime) || clr == typeof(DateOnly) || clr == typeof(DateTimeOffset))
            return new() { Code = DateTime2N, Scale = 7 };
        // Any other CLR type becomes nvarchar(max) text through Convert.ToString, where SQL Server
        // would send the column's own type.
        return new() { Code = NVarChar, Length = 0xFFFF };
    }

    public void WriteInfo(TdsWriter w)
    {
        w.Write(Code);
        switch (Code)
        {
            case DecimalN: case NumericN: w.Write((byte)Length); w.Write(Precision); w.Write(Scale); break;
            case DateTime2N: w.Write(Scale); break;
            case NVarChar: case NChar: case BigVarChar: case BigChar: w.Write((ushort)Length); w.Write(Collation); break;
            default: w.Write((byte)Length); break;
        }
    }

    /// A parameter value; DBNull.Value for NULL.
    public object ReadValue(TdsReader r)
    {
        if (IsString)
        {
            if (Length == 0xFFFF) // PLP: total length, then chunks up to a zero-length one
            {
                if (r.UInt64() == ulong.MaxValue) return DBNull.Value;
                var all = new MemoryStream();
                for (int n; (n = r.Int32()) != 0;) all.Write(r.Bytes(n));
                return Encoding.GetString(all.ToArray());
            }
            int len = r.UInt16();
            return len == 0xFFFF ? DBNull.Value : Encoding.GetString(r.Bytes(len));
        }
        int size = r.Byte();
        if (size == 0) return DBNull.Value;
        var b = r.Bytes(size);
        switch (Code)
        {
            case IntN: return size switch { 1 => b[0], 2 => BitConverter.ToInt16(b), 4 => BitConverter.ToInt32(b), _ => BitConverter.ToInt64(b) };
            case BitN: return b[0] != 0;
            case FltN: return size == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b);
            case DecimalN: case NumericN: // sign (1: positive), then the unscaled magnitude
                var bits = decimal.GetBits((decimal)new BigInteger(b.AsSpan(1), isUnsigned: true));
                return new decimal(bits[0], bits[1], bits[2], b[0] == 0, Scale);
            case DateTimeN: // days since 1900-01-01, then 1/300 s since midnight
                return SqlEpoch.AddDays(BitConverter.ToInt32(b)).AddTicks((long)Math.Round(BitConverter.ToUInt32(b, 4) * 100000.0 / 3));
            default: // DateTime2N: time in units of 10^-scale s, then 3 bytes of days since 0001-01-01
                var time = new byte[8];
                Array.Copy(b, time, size - 3);
                int days = b[size - 3] | b[size - 2] << 8 | b[size - 1] << 16;
                return new DateTime(days * TimeSpan.TicksPerDay + BitConverter.ToInt64(time) * (long)Math.Pow(10, 7 - Scale));
        }
    }

    public void WriteValue(TdsWriter w, object v)
    {
        bool isNull = v == null || v is DBNull;
        if (IsString)
        {
            var bytes = isNull ? null : Encoding.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture));
            if (Length == 0xFFFF)
            {
                if (isNull) { w.Write(ulong.MaxValue); return; }
                w.Write((ulong)bytes.Length);
                if (bytes.Length > 0) { w.Write(bytes.Length); w.Write(bytes); }
                w.Write(0);
                return;
            }
            if (isNull) { w.Write((ushort)0xFFFF); return; }
            int len = Math.Min(bytes.Length, Length);
            w.Write((ushort)len); w.Write(bytes, 0, len);
            return;
        }
        if (isNull) { w.Write((byte)0); return; }
        switch (Code)
        {
            case IntN: w.Write((byte)Length); w.Write(BitConverter.GetBytes(Convert.ToInt64(v)), 0, Length); break;
            case BitN: w.Write((byte)1); w.Write(Convert.ToBoolean(v)); break;
            case FltN:
                w.Write((byte)Length);
                if (Length == 4) w.Write(Convert.ToSingle(v)); else w.Write(Convert.ToDouble(v));
                break;
            case DecimalN: case NumericN:
                var bits = decimal.GetBits(Convert.ToDecimal(v));
                int scale = (bits[3] >> 16) & 0xFF;
                var m = new BigInteger(MemoryMarshal.AsBytes(bits.AsSpan(0, 3)), isUnsigned: true);
                m = scale <= Scale ? m * BigInteger.Pow(10, Scale - scale)
                                   : (m + 5 * BigInteger.Pow(10, scale - Scale - 1)) / BigInteger.Pow(10, scale - Scale);
                var magnitude = new byte[16];
                m.TryWriteBytes(magnitude, out _, isUnsigned: true);
                w.Write((byte)17); w.Write((byte)(bits[3] < 0 ? 0 : 1)); w.Write(magnitude);
                break;
            case DateTimeN:
                var d = ToDateTime(v);
                w.Write((byte)8); w.Write((d.Date - SqlEpoch).Days); w.Write((uint)Math.Round(d.TimeOfDay.Ticks * 3 / 100000.0));
                break;
            default: // DateTime2N
                var t = ToDateTime(v);
                int timeLength = Scale <= 2 ? 3 : Scale <= 4 ? 4 : 5;
                w.Write((byte)(timeLength + 3));
                w.Write(BitConverter.GetBytes(t.TimeOfDay.Ticks / (long)Math.Pow(10, 7 - Scale)), 0, timeLength);
                w.Write(BitConverter.GetBytes(t.Ticks / TimeSpan.TicksPerDay), 0, 3);
                break;
        }
    }

    static DateTime ToDateTime(object v) => v switch
    {
        DateTime d => d.Kind == DateTimeKind.Utc ? d.ToLocalTime() : d,
        DateOnly d => d.ToDateTime(TimeOnly.MinValue),
        DateTimeOffset o => o.LocalDateTime,
        _ => Convert.ToDateTime(v, CultureInfo.InvariantCulture),
    };
}
