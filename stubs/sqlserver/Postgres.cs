// The PostgreSQL side of the SQL Server stand-in (see Program.cs): calls the function that stands
// for a stored procedure and reads what it returns.
using Npgsql;

/// A result: column names, the CLR types Npgsql gives them, and the rows.
class Table
{
    public string[] Names;
    public Type[] Types;
    public List<object[]> Rows = [];

    public Table Without(List<int> columns)
    {
        var keep = Enumerable.Range(0, Names.Length).Except(columns).ToArray();
        return new Table
        {
            Names = keep.Select(i => Names[i]).ToArray(),
            Types = keep.Select(i => Types[i]).ToArray(),
            Rows = Rows.Select(row => keep.Select(i => row[i]).ToArray()).ToList(),
        };
    }
}

static class Postgres
{
    // return type, argument names, modes and types of the function
    const string FunctionInfo = """
        select p.prorettype::regtype::text, coalesce(p.proargnames, '{}'), coalesce(p.proargmodes::text[], '{}'),
               coalesce(p.proallargtypes, p.proargtypes::oid[])::regtype[]::text[]
        from pg_proc p where p.proname = $1 and pg_function_is_visible(p.oid)
        """;

    /// Calls `function` with the arguments in named notation, each cast to the type the function declares.
    /// Returns its result sets (none for void, one per cursor for SETOF refcursor) and the number of rows it returned.
    public static (List<Table> Tables, long Count) Call(string connection, string function, List<(string Name, object Value)> args)
    {
        using var pg = new NpgsqlConnection(connection);
        pg.Open();
        string returns;
        var declared = new Dictionary<string, string>();
        using (var info = new NpgsqlCommand(FunctionInfo, pg) { Parameters = { new() { Value = function } } })
        using (var r = info.ExecuteReader())
        {
            if (!r.Read()) throw new InvalidOperationException($"Could not find stored procedure '{function}'.");
            returns = r.GetString(0);
            string[] names = r.GetFieldValue<string[]>(1), modes = r.GetFieldValue<string[]>(2), types = r.GetFieldValue<string[]>(3);
            for (int i = 0; i < names.Length; i++)
                if (modes.Length == 0 || modes[i] is "i" or "b" or "v") declared[names[i]] = types[i];
        }

        using var call = new NpgsqlCommand { Connection = pg };
        var list = new List<string>();
        foreach (var (name, value) in args)
        {
            call.Parameters.Add(new NpgsqlParameter { Value = value });
            list.Add($"\"{name}\" => ${call.Parameters.Count}" + (declared.TryGetValue(name, out var type) ? "::" + type : ""));
        }
        string invoke = $"\"{function}\"({string.Join(", ", list)})";
        if (returns == "void")
        {
            call.CommandText = $"select {invoke}";
            call.ExecuteNonQuery();
            return ([], 0);
        }
        call.CommandText = $"select * from {invoke}";
        if (returns != "refcursor")
        {
            var table = Read(call);
            return ([table], table.Rows.Count);
        }
        using var tx = pg.BeginTransaction(); // cursors live until the transaction ends
        var cursors = Read(call);
        var tables = cursors.Rows.Select(c => Read(new NpgsqlCommand($"fetch all from \"{c[0]}\"", pg, tx))).ToList();
        tx.Commit();
        return (tables, cursors.Rows.Count);
    }

    static Table Read(NpgsqlCommand command)
    {
        using var r = command.ExecuteReader();
        var t = new Table { Names = new string[r.FieldCount], Types = new Type[r.FieldCount] };
        for (int i = 0; i < r.FieldCount; i++) { t.Names[i] = r.GetName(i); t.Types[i] = r.GetFieldType(i); }
        while (r.Read())
        {
            var row = new object[r.FieldCount];
            r.GetValues(row);
            t.Rows.Add(row);
        }
        return t;
    }
}
