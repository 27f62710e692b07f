// Stand-in for SQL Server, for this project's runs and tests only (SQL Server can't be had here).
// A small TDS server on 127.0.0.1 that speaks the part of the protocol Mono's System.Data.SqlClient
// uses, and hands every stored-procedure call on to the PostgreSQL function of the same name in
// the project's database (db/) through Npgsql: procedure dbo.SPMOB_X is the function spmob_x, its
// parameters go by name without @ (lower case); the function's rows (or each refcursor) come back as the
// result sets the code reads, and an output parameter takes the column of its name in the first row.
// Usage: SqlServerStub PORT "NPGSQL CONNECTION STRING"
using System.Net;
using System.Net.Sockets;
using System.Text;

var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
listener.Start();
Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{args[0]}");
while (true)
{
    var client = listener.AcceptTcpClient();
    new Thread(() => new Session(client, args[1]).Run()) { IsBackground = true }.Start();
}

/// An RPC parameter as sent: its name, key (function argument / column name), output flag, type and value.
record Param(string Name, string Key, bool Output, TdsType Type, object Value);

/// One client connection.
class Session(TcpClient client, string pgConnection)
{
    readonly NetworkStream stream = client.GetStream();
    int packetSize = 4096;

    public void Run()
    {
        try
        {
            using (client)
                while (ReadMessage(out byte type) is { } message)
                    switch (type)
                    {
                        case 0x12: Send(PreloginReply()); break;
                        case 0x10: Send(LoginReply(message)); break;
                        case 0x03: Send(RpcReply(message)); break;
                        case 0x01: Send(Error("SQL batches are not handed on by the stand-in: call stored procedures", "", 0xFD)); break;
                        default: throw new NotSupportedException($"TDS packet type {type}");
                    }
        }
        catch (Exception e) { Console.Error.WriteLine($"connection dropped: {e.Message}"); }
    }

    /// The body of the next message (its packets joined), or null when the client has gone.
    /// The reset flag of a pooled connection (status 0x08/0x10) needs nothing: no session state is kept,
    /// each call takes a fresh connection from Npgsql's pool.
    byte[] ReadMessage(out byte type)
    {
        var body = new MemoryStream();
        var header = new byte[8];
        type = 0;
        while (true)
        {
            if (stream.ReadAtLeast(header, 8, throwOnEndOfStream: false) < 8) return null;
            type = header[0];
            var part = new byte[(header[2] << 8 | header[3]) - 8];
            stream.ReadExactly(part);
            body.Write(part);
            if ((header[1] & 0x01) != 0) return body.ToArray(); // status 0x01: last packet of the message
        }
    }

    /// Sends a reply (packet type 4) in packets of the negotiated size.
    void Send(byte[] message)
    {
        int room = packetSize - 8;
        for (int offset = 0, id = 1; ; offset += room, id++)
        {
            int n = Math.Min(room, message.Length - offset);
            bool last = offset + n == message.Length;
            var packet = new byte[n + 8];
            packet[0] = 0x04; packet[1] = (byte)(last ? 1 : 0);
            packet[2] = (byte)((n + 8) >> 8); packet[3] = (byte)(n + 8); packet[6] = (byte)id;
            Array.Copy(message, offset, packet, 8, n);
            stream.Write(packet);
            if (last) return;
        }
    }

    static byte[] PreloginReply() =>
    [
        0x00, 0, 11, 0, 6,          // VERSION at 11, 6 bytes
        0x01, 0, 17, 0, 1,          // ENCRYPTION at 17, 1 byte
        0xFF,
        11, 0, 0x0C, 0x38, 0, 0,    // 11.0.3128
        2,                          // encryption not supported: the client logs in in clear
    ];

    byte[] LoginReply(byte[] login)
    {
        int size = BitConverter.ToInt32(login, 8);
        string database = Encoding.Unicode.GetString(login, BitConverter.ToUInt16(login, 68), 2 * BitConverter.ToUInt16(login, 70));
        var w = new TdsWriter();
        w.EnvChange(1, database, "master");
        w.Token(0xE3, t => { t.Write((byte)7); t.Write((byte)5); t.Write(TdsType.Collation); t.Write((byte)0); });
        w.EnvChange(4, size.ToString(), packetSize.ToString());
        w.Token(0xAD, t =>
        {
            t.Write((byte)1);                       // T-SQL
            t.Write(new byte[] { 0x74, 0, 0, 4 });  // TDS 7.4
            t.BVarChar("Microsoft SQL Server");
            t.Write(new byte[] { 11, 0, 0x0C, 0x38 });
        });
        w.Done(0xFD, 0, 0);
        packetSize = size;
        return w.ToArray();
    }

    /// A stored-procedure call: ALL_HEADERS, the name, option flags, then each parameter.
    byte[] RpcReply(byte[] message)
    {
        var w = new TdsWriter();
        string procedure = "";
        try
        {
            var r = new TdsReader(message);
            r.Skip(r.Int32() - 4);
            int nameLength = r.UInt16();
            if (nameLength == 0xFFFF) throw new NotSupportedException("RPC by procedure id (CommandType.Text with parameters)");
            procedure = r.Chars(nameLength);
            r.UInt16();
            var parameters = new List<Param>();
            while (r.More)
            {
                string name = r.Chars(r.Byte());
                byte status = r.Byte();             // 0x01 output, 0x02 default (value null: leave it out)
                var type = TdsType.Read(r);
                var value = type.ReadValue(r);
                if ((status & 0x02) == 0)
                    parameters.Add(new Param(name, name.TrimStart('@').TrimEnd().ToLowerInvariant(), (status & 0x01) != 0, type, value));
            }
            string function = procedure.Split('.')[^1].Trim('[', ']').ToLowerInvariant();
            var outputs = parameters.Where(p => p.Output).ToList();
            var (tables, count) = Postgres.Call(pgConnection, function,
                parameters.Where(p => !p.Output).Select(p => (p.Key, p.Value)).ToList());

            // output parameters are the first row's columns of the same name; what's left goes out as a result set
            var values = new Dictionary<string, object>();
            if (outputs.Count > 0 && tables.Count > 0)
            {
                var first = tables[0];
                var taken = Enumerable.Range(0, first.Names.Length).Where(i => outputs.Any(p => p.Key == first.Names[i].ToLowerInvariant())).ToList();
                foreach (int i in taken) values[first.Names[i].ToLowerInvariant()] = first.Rows.Count > 0 ? first.Rows[0][i] : DBNull.Value;
                tables[0] = first.Without(taken);
            }
            foreach (var table in tables.Where(t => t.Names.Length > 0))
            {
                var types = table.Names.Select((_, i) => TdsType.For(table.Types[i], table.Rows.Select(row => row[i]))).ToArray();
                w.Write((byte)0x81); w.Write((ushort)types.Length);  // COLMETADATA
                for (int i = 0; i < types.Length; i++)
                {
                    w.Write(0); w.Write((ushort)1);                   // user type, flags: nullable
                    types[i].WriteInfo(w);
                    w.BVarChar(table.Names[i]);
                }
                foreach (var row in table.Rows)
                {
                    w.Write((byte)0xD1);                              // ROW
                    for (int i = 0; i < types.Length; i++) types[i].WriteValue(w, row[i]);
                }
                w.Done(0xFF, 0x01, table.Rows.Count);
            }
            foreach (var p in outputs)
            {
                w.Write((byte)0xAC);                                  // RETURNVALUE
                w.Write((ushort)parameters.IndexOf(p)); w.BVarChar(p.Name); w.Write((byte)1);
                w.Write(0); w.Write((ushort)0);                       // user type, flags
                p.Type.WriteInfo(w);
                p.Type.WriteValue(w, values.GetValueOrDefault(p.Key, DBNull.Value));
            }
            w.Write((byte)0x79); w.Write(0);                          // RETURNSTATUS 0
            w.Done(0xFE, 0x10, count);
        }
        catch (Exception e)
        {
            string text = e is Npgsql.PostgresException pe ? pe.MessageText : e.Message;
            Console.Error.WriteLine($"{procedure}: {text}");
            return Error(text, procedure, 0xFE);
        }
        return w.ToArray();
    }

    /// An ERROR token (severity 16: a SqlException with the message), then DONE / DONEPROC with its error bit.
    static byte[] Error(string text, string procedure, byte done)
    {
        var w = new TdsWriter();
        w.Token(0xAA, t =>
        {
            t.Write(50000); t.Write((byte)1); t.Write((byte)16);      // number, state, class
            t.UsVarChar(text); t.BVarChar("sqlserver-stand-in"); t.BVarChar(procedure); t.Write(1);
        });
        w.Done(done, 0x02, 0);
        return w.ToArray();
    }
}
