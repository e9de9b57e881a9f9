// Stand-in for SQL Server (stubs/): SQL Server can't be had here, so the program's EF6 model runs on SQLite.
// Registered from App.config (<entityFramework codeConfigurationType="SqliteShimConfiguration, SqlServerOnSqlite">).
// It adds: TimeSpan columns ("time"), DbFunctions.TruncateTime, StartsWith("") matching every row, isnull() in raw SQL,
// and a MigrationSqlGenerator so DbMigrator.Update() can create and change the schema.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Common.CommandTrees.ExpressionBuilder;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure.Interception;
using System.Data.Entity.Migrations.Model;
using System.Data.Entity.Migrations.Sql;
using System.Data.SQLite;
using System.Data.SQLite.EF6;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;

public class SqliteShimConfiguration : DbConfiguration
{
    public SqliteShimConfiguration()
    {
        SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
        SetProviderServices("System.Data.SQLite", SqliteShimServices.Instance);
        SetMigrationSqlGenerator("System.Data.SQLite", () => new SqliteMigrationSqlGenerator());
        AddInterceptor(new SqlServerFunctionsInterceptor());
    }
}

// Wraps the EF6 provider of System.Data.SQLite and adds the "time" store type.
public class SqliteShimServices : DbProviderServices
{
    public static readonly SqliteShimServices Instance = new SqliteShimServices();
    // System.Data.SQLite.EF6's own services class is internal; SQLiteProviderFactory.GetService would
    // fetch it but calls a method that System.Data.SQLite 1.0.111 lacks, so read the field directly.
    static readonly DbProviderServices Inner = (DbProviderServices)typeof(SQLiteProviderFactory).Assembly
        .GetType("System.Data.SQLite.EF6.SQLiteProviderServices").GetField("Instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);

    static SqliteShimServices()
    {
        SQLiteConnection.Changed += OnConnectionChanged;
        SQLiteFunction.RegisterFunction("TruncateTime", 1, FunctionType.Scalar, null, (SQLiteInvokeDelegate)TruncateTime, null);
    }

    protected override string GetDbProviderManifestToken(DbConnection connection)
        => Inner.GetProviderManifestToken(connection);

    protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        => new TimeManifest(Inner.GetProviderManifest(manifestToken));

    protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest manifest, DbCommandTree tree)
    {
        tree = TimeConstants.Rewrite(tree);
        DbCommand command = Inner.CreateCommandDefinition(((TimeManifest)manifest).Inner, tree).CreateCommand();
        // Computed columns (CASE, coalesce) have no declared type in SQLite. "TYPES a,b;" before a
        // SELECT is a System.Data.SQLite extension that names them, so the "time" reader below runs.
        var query = tree as DbQueryCommandTree;
        var row = query == null ? null : ((CollectionType)query.Query.ResultType.EdmType).TypeUsage.EdmType as RowType;
        if (row != null && row.Properties.Any(p => IsTime(p.TypeUsage)))
            command.CommandText = "TYPES " + string.Join(",", row.Properties.Select(p => IsTime(p.TypeUsage) ? "time" : "")) + ";\n" + command.CommandText;
        return CreateCommandDefinition(command);
    }

    // Query parameters get their values here; SQLite cannot bind a TimeSpan, so send text.
    protected override void SetDbParameterValue(DbParameter parameter, TypeUsage parameterType, object value)
    {
        if (value is TimeSpan)
        {
            parameter.DbType = DbType.String;
            value = TimeText((TimeSpan)value);
        }
        parameter.Value = value;
    }

    // SQLite creates the file on first open, so the database always "exists".
    protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        => true;

    internal static bool IsTime(TypeUsage type)
        => (type.EdmType as PrimitiveType)?.PrimitiveTypeKind == PrimitiveTypeKind.Time;

    // Stored as text "hh:mm:ss" or "hh:mm:ss.fffffff": sorts and compares correctly for 00:00..23:59 like SQL Server time.
    internal static string TimeText(TimeSpan value)
        => value.ToString("c", CultureInfo.InvariantCulture);

    static void OnConnectionChanged(object sender, ConnectionEventArgs e)
    {
        var connection = sender as SQLiteConnection;
        if (connection == null || e.EventType != SQLiteConnectionEventType.Opened)
            return;
        connection.Flags |= SQLiteConnectionFlags.UseConnectionReadValueCallbacks;
        connection.SetTypeCallbacks("time", SQLiteTypeCallbacks.Create(null, ReadTime, null, null));
    }

    // GetValue() on a column typed "time" returns a TimeSpan (EF materializes TimeSpan with GetValue).
    static void ReadTime(SQLiteConvert convert, SQLiteDataReader reader, SQLiteConnectionFlags flags,
        SQLiteReadEventArgs args, string typeName, int index, object userData, out bool complete)
    {
        var e = args as SQLiteReadValueEventArgs;
        complete = e != null && e.MethodName == "GetValue" && !reader.IsDBNull(index);
        if (complete)
            e.Value.Value = TimeSpan.Parse(reader.GetString(index), CultureInfo.InvariantCulture);
    }

    // DbFunctions.TruncateTime(x): same text format System.Data.SQLite uses when it binds a DateTime.
    static object TruncateTime(string name, object[] args)
    {
        if (args[0] == null || args[0] is DBNull)
            return null;
        return SQLiteConvert.ToDateTime(args[0].ToString(), SQLiteDateFormats.ISO8601, DateTimeKind.Unspecified, null).Date;
    }
}

// The SQLite manifest plus one store type: "time" <-> Edm.Time.
public class TimeManifest : DbXmlEnabledProviderManifest
{
    public readonly DbProviderManifest Inner;
    readonly PrimitiveType time;

    public TimeManifest(DbProviderManifest inner) : base(XmlReader.Create(new StringReader(
        "<ProviderManifest Namespace='" + inner.NamespaceName + "' xmlns='http://schemas.microsoft.com/ado/2006/04/edm/providermanifest'>" +
        "<Types><Type Name='time' PrimitiveTypeKind='Time'><FacetDescriptions>" +
        "<Precision Minimum='0' Maximum='7' DefaultValue='7' Constant='false' /></FacetDescriptions></Type></Types></ProviderManifest>")))
    {
        Inner = inner;
        time = StoreTypeNameToStorePrimitiveType["time"];
    }

    public override ReadOnlyCollection<PrimitiveType> GetStoreTypes()
        => Inner.GetStoreTypes().Concat(new[] { time }).ToList().AsReadOnly();

    public override ReadOnlyCollection<EdmFunction> GetStoreFunctions()
        => Inner.GetStoreFunctions();

    public override ReadOnlyCollection<FacetDescription> GetFacetDescriptions(EdmType edmType)
        => edmType.Name == "time" ? base.GetFacetDescriptions(time) : Inner.GetFacetDescriptions(edmType);

    public override TypeUsage GetEdmType(TypeUsage storeType)
        => storeType.EdmType.Name == "time" // by name: EF compares models built from other manifest instances
            ? TypeUsage.CreateTimeTypeUsage(PrimitiveType.GetEdmPrimitiveType(PrimitiveTypeKind.Time), null)
            : Inner.GetEdmType(storeType);

    public override TypeUsage GetStoreType(TypeUsage edmType)
        => SqliteShimServices.IsTime(edmType) ? TypeUsage.CreateDefaultTypeUsage(time) : Inner.GetStoreType(edmType);

    protected override XmlReader GetDbInformation(string informationType)
        => Inner.GetInformation(informationType);
}

// The SQLite SQL generators throw on TimeSpan constants (literals in LINQ, values in INSERT/UPDATE).
// Replace each with CAST('hh:mm:ss' AS time); the SQLite generator writes a cast as its argument.
public class TimeConstants : DefaultExpressionVisitor
{
    public override DbExpression Visit(DbConstantExpression expression)
        => expression.Value is TimeSpan
            ? DbExpressionBuilder.Constant(SqliteShimServices.TimeText((TimeSpan)expression.Value)).CastTo(expression.ResultType)
            : (DbExpression)expression;

    // StartsWith(p) arrives as IndexOf(p, s) = 1, i.e. CHARINDEX, which is 0 for p = ""; SQL Server's
    // LIKE 'p%' matches every row then. Test SUBSTR(s, 1, LENGTH(p)) = p instead (still case-sensitive).
    public override DbExpression Visit(DbComparisonExpression expression)
    {
        var indexOf = expression.Left as DbFunctionExpression;
        if (expression.ExpressionKind != DbExpressionKind.Equals || indexOf?.Function.FullName != "Edm.IndexOf" || !1.Equals((expression.Right as DbConstantExpression)?.Value))
            return base.Visit(expression);
        var pattern = indexOf.Arguments[0].Accept(this);
        return indexOf.Arguments[1].Accept(this).Left(pattern.Length()).Equal(pattern);
    }

    public static DbCommandTree Rewrite(DbCommandTree tree)
    {
        var v = new TimeConstants();
        var query = tree as DbQueryCommandTree;
        if (query != null)
            return new DbQueryCommandTree(query.MetadataWorkspace, query.DataSpace, query.Query.Accept(v), true,
                query.UseDatabaseNullSemantics, query.DisableFilterOverProjectionSimplificationForCustomFunctions);
        var insert = tree as DbInsertCommandTree;
        if (insert != null)
            return new DbInsertCommandTree(insert.MetadataWorkspace, insert.DataSpace, insert.Target,
                Rewrite(insert.SetClauses, v), insert.Returning);
        var update = tree as DbUpdateCommandTree;
        if (update != null)
            return new DbUpdateCommandTree(update.MetadataWorkspace, update.DataSpace, update.Target,
                update.Predicate.Accept(v), Rewrite(update.SetClauses, v), update.Returning);
        return tree;
    }

    static ReadOnlyCollection<DbModificationClause> Rewrite(IEnumerable<DbModificationClause> clauses, TimeConstants v)
        => clauses.Cast<DbSetClause>()
            .Select(c => (DbModificationClause)DbExpressionBuilder.SetClause(c.Property, c.Value.Accept(v)))
            .ToList().AsReadOnly();
}

// Raw SQL written for SQL Server: isnull(a, b) is a keyword in SQLite, so rename it to ifnull;
// "dbo." / "[dbo]." would name an attached database in SQLite, so drop it.
public class SqlServerFunctionsInterceptor : DbCommandInterceptor
{
    static readonly Regex IsNull = new Regex(@"\bisnull\s*\(", RegexOptions.IgnoreCase);
    static readonly Regex Dbo = new Regex(@"(\[dbo\]|\bdbo)\.", RegexOptions.IgnoreCase);

    public override void ReaderExecuting(DbCommand command, DbCommandInterceptionContext<DbDataReader> context) { Fix(command); }
    public override void ScalarExecuting(DbCommand command, DbCommandInterceptionContext<object> context) { Fix(command); }
    public override void NonQueryExecuting(DbCommand command, DbCommandInterceptionContext<int> context) { Fix(command); }

    static void Fix(DbCommand command)
    {
        command.CommandText = Dbo.Replace(IsNull.Replace(command.CommandText, "ifnull("), "");
    }
}

// Migrations for SQLite. Table names drop the schema ("dbo.EEmployees" -> [EEmployees]) because the
// SQLite query generator ignores schemas too. SQLite cannot alter columns or add constraints to an
// existing table: AlterColumn is skipped (SQLite does not enforce column types or lengths anyway) and
// foreign keys are written inside CREATE TABLE when the table is created in the same migration.
public class SqliteMigrationSqlGenerator : MigrationSqlGenerator
{
    public override IEnumerable<MigrationStatement> Generate(IEnumerable<MigrationOperation> migrationOperations, string providerManifestToken)
    {
        ProviderManifest = SqliteShimServices.Instance.GetProviderManifest(providerManifestToken);
        var operations = migrationOperations.ToList();
        var foreignKeys = operations.OfType<AddForeignKeyOperation>().ToList();
        var sql = new List<string>();
        foreach (var operation in operations)
        {
            switch (operation)
            {
                case CreateTableOperation o:
                    sql.Add(CreateTable(o, foreignKeys.Where(f => Name(f.DependentTable) == Name(o.Name))));
                    break;
                case AddColumnOperation o:
                    sql.Add("ALTER TABLE " + Name(o.Table) + " ADD COLUMN " + Column(o.Column, true));
                    break;
                case DropTableOperation o:
                    sql.Add("DROP TABLE " + Name(o.Name));
                    break;
                case CreateIndexOperation o:
                    sql.Add("CREATE " + (o.IsUnique ? "UNIQUE " : "") + "INDEX " + IndexName(o.Table, o.Name) + " ON " + Name(o.Table) + " (" + Names(o.Columns) + ")");
                    break;
                case DropIndexOperation o:
                    sql.Add("DROP INDEX IF EXISTS " + IndexName(o.Table, o.Name));
                    break;
                case SqlOperation o:
                    sql.Add(o.Sql);
                    break;
                case HistoryOperation o:
                    sql.AddRange(o.CommandTrees.Select(HistorySql));
                    break;
                case AlterColumnOperation _:
                case AddForeignKeyOperation _:
                case DropForeignKeyOperation _:
                // SQLite has no stored procedures; the program calls none of those its migrations create.
                case CreateProcedureOperation _:
                case DropProcedureOperation _:
                    break;
                default:
                    throw new NotSupportedException("SQLite migrations do not support " + operation.GetType().Name);
            }
        }
        return sql.Select(s => new MigrationStatement { Sql = s });
    }

    string CreateTable(CreateTableOperation table, IEnumerable<AddForeignKeyOperation> foreignKeys)
    {
        var key = table.PrimaryKey;
        var lines = new List<string>();
        foreach (var column in table.Columns)
        {
            // SQLite autoincrement needs exactly "integer primary key" on the column itself.
            if (column.IsIdentity && key != null && key.Columns.Count == 1 && key.Columns[0] == column.Name)
            {
                lines.Add(Quote(column.Name) + " integer NOT NULL PRIMARY KEY AUTOINCREMENT");
                key = null;
            }
            else
                lines.Add(Column(column, false));
        }
        if (key != null)
            lines.Add("PRIMARY KEY (" + Names(key.Columns) + ")");
        foreach (var fk in foreignKeys)
            lines.Add("FOREIGN KEY (" + Names(fk.DependentColumns) + ") REFERENCES " + Name(fk.PrincipalTable)
                + (fk.PrincipalColumns.Any() ? " (" + Names(fk.PrincipalColumns) + ")" : "")
                + (fk.CascadeDelete ? " ON DELETE CASCADE" : ""));
        return "CREATE TABLE " + Name(table.Name) + " (\n  " + string.Join(",\n  ", lines) + "\n)";
    }

    string Column(ColumnModel column, bool adding)
    {
        string type = column.StoreType ?? ProviderManifest.GetStoreType(column.TypeUsage).EdmType.Name;
        if (column.MaxLength != null)
            type += "(" + column.MaxLength + ")";
        else if (column.Type == PrimitiveTypeKind.Decimal)
            type += "(" + (column.Precision ?? 18) + "," + (column.Scale ?? 0) + ")";
        string sql = Quote(column.Name) + " " + type;
        if (column.IsNullable == false)
            sql += " NOT NULL";
        object defaultValue = column.DefaultValue;
        // Like SQL Server's generator: a new NOT NULL column needs a default for the existing rows.
        if (defaultValue == null && adding && column.IsNullable == false)
            defaultValue = column.ClrDefaultValue;
        if (defaultValue != null)
            sql += " DEFAULT " + Literal(defaultValue);
        return sql;
    }

    // __MigrationHistory insert/delete: let the provider write the DML, then inline the parameters.
    static string HistorySql(DbModificationCommandTree tree)
    {
        DbCommand command = SqliteShimServices.Instance.CreateCommandDefinition(tree).CreateCommand();
        string sql = command.CommandText;
        foreach (DbParameter p in command.Parameters.Cast<DbParameter>().OrderByDescending(p => p.ParameterName.Length))
            sql = sql.Replace(p.ParameterName, Literal(p.Value));
        return sql;
    }

    static string Literal(object value)
    {
        if (value == null || value is DBNull) return "NULL";
        if (value is byte[]) return "X'" + BitConverter.ToString((byte[])value).Replace("-", "") + "'";
        if (value is bool) return (bool)value ? "1" : "0";
        if (value is DateTime) return "'" + ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture) + "'";
        if (value is TimeSpan) return "'" + SqliteShimServices.TimeText((TimeSpan)value) + "'";
        if (value is string || value is Guid) return "'" + value.ToString().Replace("'", "''") + "'";
        return Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    static string Name(string name) { return Quote(name.Substring(name.LastIndexOf('.') + 1)); }
    static string IndexName(string table, string index) { return Quote(table.Substring(table.LastIndexOf('.') + 1) + "_" + index); }
    static string Quote(string name) { return "[" + name + "]"; }
    static string Names(IEnumerable<string> names) { return string.Join(", ", names.Select(Quote)); }
}
