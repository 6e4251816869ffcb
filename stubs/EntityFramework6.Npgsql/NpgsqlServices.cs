// Stand-in for the package EntityFramework6.Npgsql (the EF6 provider for PostgreSQL), which is not served here.
// Only what EF calls: manifest token and manifest (EF's own SQL Server 2008 manifest), command definitions
// (query, insert/update/delete and function command trees turned into PostgreSQL SQL run by Npgsql) and
// database-exists. Every identifier is quoted; each expression binding becomes a nested SELECT ... AS "Var".
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Globalization;
using System.Linq;

namespace Npgsql
{
    public sealed class NpgsqlServices : DbProviderServices
    {
        public static NpgsqlServices Instance { get; } = new NpgsqlServices();

        protected override string GetDbProviderManifestToken(DbConnection connection) => "2008";

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) =>
            System.Data.Entity.SqlServer.SqlProviderServices.Instance.GetProviderManifest("2008");

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var g = new PgSqlGenerator();
            var sql = g.Generate(commandTree);
            var ps = commandTree.Parameters.Select(p => new ParamProto(p.Key, PgSqlGenerator.DbTypeOf(p.Value), null, false)).ToList();
            ps.AddRange(g.DmlParams);
            return new PgCommandDefinition(sql, ps);
        }

        protected override void SetDbParameterValue(DbParameter parameter, TypeUsage parameterType, object value) =>
            parameter.Value = value ?? DBNull.Value;

        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            if (connection.State == ConnectionState.Open) return true;
            try { connection.Open(); connection.Close(); return true; }
            catch (PostgresException e) when (e.SqlState == "3D000") { return false; }
        }
    }

    internal sealed class ParamProto
    {
        public readonly string Name; public readonly DbType Type; public readonly object Value; public readonly bool HasValue;
        public ParamProto(string n, DbType t, object v, bool hv) { Name = n; Type = t; Value = v; HasValue = hv; }
    }

    internal sealed class PgCommandDefinition : DbCommandDefinition
    {
        private readonly string _sql; private readonly List<ParamProto> _ps;
        public PgCommandDefinition(string sql, List<ParamProto> ps) { _sql = sql; _ps = ps; }
        public override DbCommand CreateCommand()
        {
            var cmd = new NpgsqlCommand(_sql);
            foreach (var p in _ps)
                cmd.Parameters.Add(new NpgsqlParameter(p.Name, p.Type) { Value = p.HasValue ? p.Value ?? DBNull.Value : DBNull.Value });
            return cmd;
        }
    }
}
