// Part of the EntityFramework6.Npgsql stand-in: turns EF6 command trees into PostgreSQL SQL.
// Structured values (entities, rows, join records) are flattened into columns named by their
// property paths ("Extent1.Name"); a scalar collection's single column is named "X".
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Npgsql
{
    internal sealed class PgSqlGenerator
    {
        private abstract class Scope { }
        private sealed class TableScope : Scope { public string Alias; }
        private sealed class RecordScope : Scope { public Dictionary<string, Scope> Members = new Dictionary<string, Scope>(); }

        private Dictionary<string, Scope> _sym = new Dictionary<string, Scope>();
        private bool _dml;
        private int _alias;
        public readonly List<ParamProto> DmlParams = new List<ParamProto>();
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public string Generate(DbCommandTree tree)
        {
            switch (tree)
            {
                case DbQueryCommandTree q:
                    return q.Query.ResultType.EdmType is CollectionType ? Query(q.Query) : "SELECT " + Sql(q.Query) + " AS \"X\"";
                case DbInsertCommandTree i:
                {
                    _dml = true;
                    var t = Target(i.Target);
                    var cols = i.SetClauses.Cast<DbSetClause>().ToList();
                    var sb = new StringBuilder("INSERT INTO " + t);
                    if (cols.Count == 0) sb.Append(" DEFAULT VALUES");
                    else sb.Append(" (").Append(string.Join(", ", cols.Select(c => Q(((DbPropertyExpression)c.Property).Property.Name))))
                        .Append(") VALUES (").Append(string.Join(", ", cols.Select(c => Sql(c.Value)))).Append(")");
                    return sb.Append(Returning(i.Returning)).ToString();
                }
                case DbUpdateCommandTree u:
                {
                    _dml = true;
                    var t = Target(u.Target);
                    var sets = u.SetClauses.Cast<DbSetClause>().Select(c => Q(((DbPropertyExpression)c.Property).Property.Name) + " = " + Sql(c.Value)).ToList();
                    if (sets.Count == 0)
                    {
                        var k = Q(((EntitySetBase)((DbScanExpression)u.Target.Expression).Target).ElementType.KeyMembers[0].Name);
                        sets.Add(k + " = " + k);
                    }
                    return "UPDATE " + t + " SET " + string.Join(", ", sets) + " WHERE " + Sql(u.Predicate) + Returning(u.Returning);
                }
                case DbDeleteCommandTree d:
                    _dml = true;
                    return "DELETE FROM " + Target(d.Target) + " WHERE " + Sql(d.Predicate);
                case DbFunctionCommandTree f:
                    return "SELECT * FROM " + FuncName(f.EdmFunction) + "(" + string.Join(", ", f.EdmFunction.Parameters.Select(p => "@" + p.Name)) + ")";
            }
            throw new NotSupportedException("Command tree " + tree.GetType().Name);
        }

        private string Target(DbExpressionBinding b)
        {
            _sym[b.VariableName] = new TableScope { Alias = b.VariableName };
            return Table(((DbScanExpression)b.Expression).Target) + " AS " + Q(b.VariableName);
        }

        private string Returning(DbExpression r)
        {
            if (r == null) return "";
            return " RETURNING " + string.Join(", ", Cols(r).Select(c => c.Item2 + " AS " + Q(ColName(c.Item1))));
        }

        // ---------- names and types ----------
        internal static string Q(string id) => "\"" + id.Replace("\"", "\"\"") + "\"";
        private static string ColName(string path) => path.Length == 0 ? "X" : path;
        private string Fresh() => "_t" + (++_alias);

        private static string Table(EntitySetBase es)
        {
            var schema = es.Schema ?? (es.MetadataProperties.TryGetValue("Schema", false, out var s) ? s.Value as string : null) ?? "dbo";
            var table = es.Table ?? es.Name;
            return Q(schema) + "." + Q(table);
        }

        private static string FuncName(EdmFunction f) =>
            Q(f.Schema ?? "dbo") + "." + Q(f.StoreFunctionNameAttribute ?? f.Name);

        private static IEnumerable<EdmProperty> Props(TypeUsage t) => ((StructuralType)t.EdmType).Members.OfType<EdmProperty>();
        private static bool IsStructured(TypeUsage t) => t.EdmType is RowType || t.EdmType is EntityType || t.EdmType is ComplexType;

        private static IEnumerable<string> Flatten(TypeUsage t)
        {
            if (!IsStructured(t)) { yield return ""; yield break; }
            foreach (var p in Props(t))
                foreach (var sub in Flatten(p.TypeUsage))
                    yield return sub.Length == 0 ? p.Name : p.Name + "." + sub;
        }

        private static PrimitiveTypeKind Kind(TypeUsage t)
        {
            var et = t.EdmType;
            if (et is EnumType en) et = en.UnderlyingType;
            if (et is PrimitiveType pt) return pt.PrimitiveTypeKind;
            throw new NotSupportedException("Type " + et.FullName);
        }

        internal static DbType DbTypeOf(TypeUsage t)
        {
            switch (Kind(t))
            {
                case PrimitiveTypeKind.Binary: return DbType.Binary;
                case PrimitiveTypeKind.Boolean: return DbType.Boolean;
                case PrimitiveTypeKind.Byte: return DbType.Byte;
                case PrimitiveTypeKind.SByte: case PrimitiveTypeKind.Int16: return DbType.Int16;
                case PrimitiveTypeKind.Int32: return DbType.Int32;
                case PrimitiveTypeKind.Int64: return DbType.Int64;
                case PrimitiveTypeKind.DateTime: return DbType.DateTime;
                case PrimitiveTypeKind.DateTimeOffset: return DbType.DateTimeOffset;
                case PrimitiveTypeKind.Time: return DbType.Time;
                case PrimitiveTypeKind.Decimal: return DbType.Decimal;
                case PrimitiveTypeKind.Double: return DbType.Double;
                case PrimitiveTypeKind.Single: return DbType.Single;
                case PrimitiveTypeKind.Guid: return DbType.Guid;
                default: return DbType.String;
            }
        }

        private static string PgType(TypeUsage t)
        {
            switch (Kind(t))
            {
                case PrimitiveTypeKind.Binary: return "bytea";
                case PrimitiveTypeKind.Boolean: return "boolean";
                case PrimitiveTypeKind.Byte: case PrimitiveTypeKind.SByte: case PrimitiveTypeKind.Int16: return "smallint";
                case PrimitiveTypeKind.Int32: return "integer";
                case PrimitiveTypeKind.Int64: return "bigint";
                case PrimitiveTypeKind.DateTime: return "timestamp";
                case PrimitiveTypeKind.DateTimeOffset: return "timestamptz";
                case PrimitiveTypeKind.Time: return "time";
                case PrimitiveTypeKind.Decimal: return "numeric";
                case PrimitiveTypeKind.Double: return "double precision";
                case PrimitiveTypeKind.Single: return "real";
                case PrimitiveTypeKind.Guid: return "uuid";
                default: return "text";
            }
        }

        private string Const(object v, TypeUsage t)
        {
            if (_dml)
            {
                var name = "p" + DmlParams.Count;
                DmlParams.Add(new ParamProto(name, DbTypeOf(t), v, true));
                return "@" + name;
            }
            switch (Kind(t))
            {
                case PrimitiveTypeKind.Boolean: return (bool)v ? "TRUE" : "FALSE";
                case PrimitiveTypeKind.Int32: { var i = Convert.ToInt32(v); return i < 0 ? "(" + i + ")" : i.ToString(Inv); }
                case PrimitiveTypeKind.Byte: case PrimitiveTypeKind.SByte: case PrimitiveTypeKind.Int16: case PrimitiveTypeKind.Int64:
                    return "CAST(" + Convert.ToInt64(v).ToString(Inv) + " AS " + PgType(t) + ")";
                case PrimitiveTypeKind.Decimal: return "CAST(" + ((decimal)v).ToString(Inv) + " AS numeric)";
                case PrimitiveTypeKind.Double: case PrimitiveTypeKind.Single:
                {
                    var d = Convert.ToDouble(v);
                    var s = double.IsNaN(d) ? "'NaN'" : double.IsPositiveInfinity(d) ? "'Infinity'" : double.IsNegativeInfinity(d) ? "'-Infinity'" : d.ToString("R", Inv);
                    return "CAST(" + s + " AS " + PgType(t) + ")";
                }
                case PrimitiveTypeKind.String: return "CAST(" + Str((string)v) + " AS text)";
                case PrimitiveTypeKind.DateTime: return "CAST('" + ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.ffffff", Inv) + "' AS timestamp)";
                case PrimitiveTypeKind.DateTimeOffset: return "CAST('" + ((DateTimeOffset)v).ToString("yyyy-MM-dd HH:mm:ss.ffffffzzz", Inv) + "' AS timestamptz)";
                case PrimitiveTypeKind.Time: return "CAST('" + ((TimeSpan)v).ToString("c", Inv) + "' AS time)";
                case PrimitiveTypeKind.Guid: return "CAST('" + v + "' AS uuid)";
                case PrimitiveTypeKind.Binary: return "decode('" + BitConverter.ToString((byte[])v).Replace("-", "") + "', 'hex')";
            }
            throw new NotSupportedException("Constant of type " + t.EdmType.FullName);
        }

        private static string Str(string s) => "'" + s.Replace("'", "''") + "'";

        // ---------- relational expressions ----------
        private (string, Scope) From(DbExpression e, string v)
        {
            switch (e)
            {
                case DbScanExpression s:
                    return (Table(s.Target) + " AS " + Q(v), new TableScope { Alias = v });
                case DbFunctionExpression f when f.ResultType.EdmType is CollectionType:
                    return (FuncName(f.Function) + "(" + string.Join(", ", f.Arguments.Select(Sql)) + ") AS " + Q(v), new TableScope { Alias = v });
                case DbJoinExpression j:
                {
                    var (l, ls) = BindFrom(j.Left);
                    var (r, rs) = BindFrom(j.Right);
                    var kind = j.ExpressionKind == DbExpressionKind.LeftOuterJoin ? " LEFT OUTER JOIN " : j.ExpressionKind == DbExpressionKind.FullOuterJoin ? " FULL OUTER JOIN " : " INNER JOIN ";
                    var rec = new RecordScope();
                    rec.Members[j.Left.VariableName] = ls; rec.Members[j.Right.VariableName] = rs;
                    return ("(" + l + kind + r + " ON " + Sql(j.JoinCondition) + ")", rec);
                }
                case DbCrossJoinExpression c:
                {
                    var rec = new RecordScope();
                    var parts = new List<string>();
                    foreach (var b in c.Inputs) { var (s, sc) = BindFrom(b); parts.Add(s); rec.Members[b.VariableName] = sc; }
                    return ("(" + string.Join(" CROSS JOIN ", parts) + ")", rec);
                }
                case DbApplyExpression a:
                {
                    var (l, ls) = BindFrom(a.Input);
                    string r; Scope rs;
                    if (a.Apply.Expression is DbFunctionExpression) (r, rs) = From(a.Apply.Expression, a.Apply.VariableName);
                    else { r = "(" + Query(a.Apply.Expression) + ") AS " + Q(a.Apply.VariableName); rs = new TableScope { Alias = a.Apply.VariableName }; }
                    _sym[a.Apply.VariableName] = rs;
                    var rec = new RecordScope();
                    rec.Members[a.Input.VariableName] = ls; rec.Members[a.Apply.VariableName] = rs;
                    return a.ExpressionKind == DbExpressionKind.OuterApply
                        ? ("(" + l + " LEFT JOIN LATERAL " + r + " ON TRUE)", rec)
                        : ("(" + l + " CROSS JOIN LATERAL " + r + ")", rec);
                }
                default:
                    return ("(" + Query(e) + ") AS " + Q(v), new TableScope { Alias = v });
            }
        }

        private (string, Scope) BindFrom(DbExpressionBinding b)
        {
            var r = From(b.Expression, b.VariableName);
            _sym[b.VariableName] = r.Item2;
            return r;
        }

        private string SelectList(DbExpression e) =>
            IsStructured(e.ResultType)
                ? string.Join(", ", Cols(e).Select(c => c.Item2 + " AS " + Q(ColName(c.Item1))))
                : Sql(e) + " AS \"X\"";

        private string OrderBy(IList<DbSortClause> keys) =>
            " ORDER BY " + string.Join(", ", keys.Select(k => Key(k.Expression) + (k.Ascending ? " ASC NULLS FIRST" : " DESC NULLS LAST")));

        private string Key(DbExpression e) => e is DbConstantExpression ? "CAST(" + Sql(e) + " AS " + PgType(e.ResultType) + ")" : Sql(e);

        private string Query(DbExpression e)
        {
            var saved = new Dictionary<string, Scope>(_sym);
            try { return QueryCore(e); }
            finally { _sym = saved; }
        }

        private string QueryCore(DbExpression e)
        {
            switch (e)
            {
                case DbFilterExpression f:
                {
                    var (from, _) = BindFrom(f.Input);
                    return "SELECT " + SelectList(f.Input.Variable) + " FROM " + from + " WHERE " + Sql(f.Predicate);
                }
                case DbProjectExpression p:
                {
                    string from, order = "";
                    if (p.Input.Expression is DbSortExpression s)
                    {
                        Scope sc;
                        (from, sc) = BindFrom(s.Input);
                        _sym[p.Input.VariableName] = sc;
                        order = OrderBy(s.SortOrder);
                    }
                    else (from, _) = BindFrom(p.Input);
                    return "SELECT " + SelectList(p.Projection) + " FROM " + from + order;
                }
                case DbSortExpression s:
                {
                    var (from, _) = BindFrom(s.Input);
                    return "SELECT " + SelectList(s.Input.Variable) + " FROM " + from + OrderBy(s.SortOrder);
                }
                case DbSkipExpression k:
                    return Skip(k, "");
                case DbLimitExpression l:
                {
                    if (l.Argument is DbSortExpression s)
                    {
                        var (from, _) = BindFrom(s.Input);
                        var lim = l.WithTies ? " FETCH FIRST (" + Sql(l.Limit) + ") ROWS WITH TIES" : " LIMIT " + Sql(l.Limit);
                        return "SELECT " + SelectList(s.Input.Variable) + " FROM " + from + OrderBy(s.SortOrder) + lim;
                    }
                    if (l.Argument is DbSkipExpression k) return Skip(k, " LIMIT " + Sql(l.Limit));
                    return "SELECT * FROM (" + Query(l.Argument) + ") AS " + Q(Fresh()) + " LIMIT " + Sql(l.Limit);
                }
                case DbDistinctExpression d:
                    return "SELECT DISTINCT * FROM (" + Query(d.Argument) + ") AS " + Q(Fresh());
                case DbUnionAllExpression u:
                    return "(" + Query(u.Left) + ") UNION ALL (" + Query(u.Right) + ")";
                case DbGroupByExpression g:
                {
                    var (from, sc) = From(g.Input.Expression, g.Input.VariableName);
                    _sym[g.Input.VariableName] = sc; _sym[g.Input.GroupVariableName] = sc;
                    var names = Props(((CollectionType)g.ResultType.EdmType).TypeUsage).Select(p => p.Name).ToList();
                    var items = new List<string>();
                    int n = 0;
                    foreach (var k in g.Keys) items.Add(Sql(k) + " AS " + Q(names[n++]));
                    foreach (var a in g.Aggregates) items.Add(Aggregate(a) + " AS " + Q(names[n++]));
                    var sql = "SELECT " + string.Join(", ", items) + " FROM " + from;
                    if (g.Keys.Count > 0) sql += " GROUP BY " + string.Join(", ", g.Keys.Select(Key));
                    return sql;
                }
                case DbNewInstanceExpression n when n.ResultType.EdmType is CollectionType nct:
                    if (n.Arguments.Count == 0)
                        return "SELECT " + string.Join(", ", Flatten(nct.TypeUsage).Select(c => "NULL AS " + Q(ColName(c)))) + " WHERE FALSE";
                    return string.Join(" UNION ALL ", n.Arguments.Select(a => "(SELECT " + SelectList(a) + ")"));
                case DbScanExpression _: case DbFunctionExpression _: case DbJoinExpression _: case DbCrossJoinExpression _: case DbApplyExpression _:
                    if (e.ResultType.EdmType is CollectionType ct)
                    {
                        var v = Fresh();
                        var (from, sc) = From(e, v);
                        _sym[v] = sc;
                        var cols = ScopeCols(sc, ct.TypeUsage);
                        return "SELECT " + string.Join(", ", cols.Select(c => c.Item2 + " AS " + Q(ColName(c.Item1)))) + " FROM " + from;
                    }
                    return "SELECT " + Sql(e) + " AS \"X\"";
                default:
                    // Kinds not matched above, such as EXCEPT and INTERSECT, throw in this stub,
                    // whereas the EntityFramework6.Npgsql provider's own generator translates
                    // those set operations.
                    throw new NotSupportedException("Expression kind " + e.ExpressionKind + " is not supported by the EntityFramework6.Npgsql stand-in");
            }
        }

        private string Skip(DbSkipExpression k, string limit)
        {
            var (from, _) = BindFrom(k.Input);
            return "SELECT " + SelectList(k.Input.Variable) + " FROM " + from + OrderBy(k.SortOrder) + limit + " OFFSET " + Sql(k.Count);
        }

        private string Aggregate(DbAggregate a)
        {
            if (!(a is DbFunctionAggregate fa)) throw new NotSupportedException("Aggregate " + a.GetType().Name);
            var arg = string.Join(", ", fa.Arguments.Select(Sql));
            var d = fa.Distinct ? "DISTINCT " : "";
            string f;
            switch (fa.Function.Name)
            {
                case "Count": case "BigCount": f = "count"; break;
                case "Sum": f = "sum"; break;
                case "Max": f = "max"; break;
                case "Min": f = "min"; break;
                case "Avg": f = "avg"; break;
                default: throw new NotSupportedException("Aggregate function " + fa.Function.FullName);
            }
            return "CAST(" + f + "(" + d + arg + ") AS " + PgType(a.ResultType) + ")";
        }

        // ---------- structured values ----------
        private List<(string, string)> ScopeCols(Scope s, TypeUsage t)
        {
            if (s is TableScope ts) return Flatten(t).Select(p => (p, Q(ts.Alias) + "." + Q(ColName(p)))).ToList();
            var rec = (RecordScope)s;
            var res = new List<(string, string)>();
            foreach (var p in Props(t))
                foreach (var c in ScopeCols(rec.Members[p.Name], p.TypeUsage))
                    res.Add((c.Item1.Length == 0 ? p.Name : p.Name + "." + c.Item1, c.Item2));
            return res;
        }

        private List<(string, string)> Cols(DbExpression e)
        {
            switch (e)
            {
                case DbVariableReferenceExpression v:
                    if (!_sym.TryGetValue(v.VariableName, out var s)) throw new InvalidOperationException("Unbound variable " + v.VariableName);
                    return ScopeCols(s, v.ResultType);
                case DbPropertyExpression p:
                {
                    var pre = p.Property.Name + ".";
                    return Cols(p.Instance).Where(c => c.Item1.StartsWith(pre, StringComparison.Ordinal))
                        .Select(c => (c.Item1.Substring(pre.Length), c.Item2)).ToList();
                }
                case DbNewInstanceExpression n:
                {
                    var res = new List<(string, string)>();
                    var props = Props(n.ResultType).ToList();
                    for (int i = 0; i < props.Count; i++)
                    {
                        var a = n.Arguments[i];
                        if (IsStructured(a.ResultType))
                            res.AddRange(Cols(a).Select(c => (props[i].Name + "." + c.Item1, c.Item2)));
                        else res.Add((props[i].Name, Sql(a)));
                    }
                    return res;
                }
                case DbNullExpression nl:
                    return Flatten(nl.ResultType).Select(p => (p, "NULL")).ToList();
            }
            throw new NotSupportedException("Structured expression " + e.ExpressionKind);
        }

        // ---------- scalar expressions ----------
        private string Sql(DbExpression e)
        {
            switch (e)
            {
                case DbConstantExpression c: return Const(c.Value, c.ResultType);
                case DbNullExpression _: return _dml ? "NULL" : "CAST(NULL AS " + PgType(e.ResultType) + ")";
                case DbParameterReferenceExpression p: return "@" + p.ParameterName;
                case DbVariableReferenceExpression _:
                case DbPropertyExpression _:
                    if (e is DbPropertyExpression pe && !IsStructured(e.ResultType))
                    {
                        var col = Cols(pe.Instance).FirstOrDefault(c => c.Item1 == pe.Property.Name);
                        if (col.Item2 == null) throw new InvalidOperationException("Column " + pe.Property.Name + " not found");
                        return col.Item2;
                    }
                    {
                        var cols = Cols(e);
                        if (cols.Count == 1 && cols[0].Item1.Length == 0) return cols[0].Item2;
                        return "ROW(" + string.Join(", ", cols.Select(c => c.Item2)) + ")";
                    }
                case DbComparisonExpression c:
                {
                    string op;
                    switch (c.ExpressionKind)
                    {
                        case DbExpressionKind.Equals: op = " = "; break;
                        case DbExpressionKind.NotEquals: op = " <> "; break;
                        case DbExpressionKind.LessThan: op = " < "; break;
                        case DbExpressionKind.LessThanOrEquals: op = " <= "; break;
                        case DbExpressionKind.GreaterThan: op = " > "; break;
                        default: op = " >= "; break;
                    }
                    return "(" + Sql(c.Left) + op + Sql(c.Right) + ")";
                }
                case DbAndExpression a: return "(" + Sql(a.Left) + " AND " + Sql(a.Right) + ")";
                case DbOrExpression o: return "(" + Sql(o.Left) + " OR " + Sql(o.Right) + ")";
                case DbNotExpression n:
                    if (n.Argument is DbIsEmptyExpression ie) return "EXISTS (" + Query(ie.Argument) + ")";
                    return "(NOT " + Sql(n.Argument) + ")";
                case DbIsEmptyExpression ie2: return "(NOT EXISTS (" + Query(ie2.Argument) + "))";
                case DbIsNullExpression i: return "(" + Sql(i.Argument) + " IS NULL)";
                case DbLikeExpression l:
                    return "(" + Sql(l.Argument) + " LIKE " + Sql(l.Pattern) + (l.Escape is DbNullExpression ? "" : " ESCAPE " + Sql(l.Escape)) + ")";
                case DbArithmeticExpression a:
                {
                    if (a.ExpressionKind == DbExpressionKind.UnaryMinus) return "(-" + Sql(a.Arguments[0]) + ")";
                    string op;
                    switch (a.ExpressionKind)
                    {
                        case DbExpressionKind.Plus: op = " + "; break;
                        case DbExpressionKind.Minus: op = " - "; break;
                        case DbExpressionKind.Multiply: op = " * "; break;
                        case DbExpressionKind.Divide: op = " / "; break;
                        default: op = " % "; break;
                    }
                    return "(" + Sql(a.Arguments[0]) + op + Sql(a.Arguments[1]) + ")";
                }
                case DbCaseExpression c:
                {
                    var sb = new StringBuilder("CASE");
                    for (int i = 0; i < c.When.Count; i++) sb.Append(" WHEN ").Append(Sql(c.When[i])).Append(" THEN ").Append(Sql(c.Then[i]));
                    return sb.Append(" ELSE ").Append(Sql(c.Else)).Append(" END").ToString();
                }
                case DbCastExpression c: return "CAST(" + Sql(c.Argument) + " AS " + PgType(c.ResultType) + ")";
                case DbFunctionExpression f: return Function(f);
                case DbElementExpression el: return "(" + Query(el.Argument) + ")";
                case DbInExpression ine:
                    return ine.List.Count == 0 ? "FALSE" : "(" + Sql(ine.Item) + " IN (" + string.Join(", ", ine.List.Select(Sql)) + "))";
                case DbQuantifierExpression q:
                {
                    var saved = new Dictionary<string, Scope>(_sym);
                    try
                    {
                        var (from, _) = BindFrom(q.Input);
                        var pred = Sql(q.Predicate);
                        return q.ExpressionKind == DbExpressionKind.Any
                            ? "EXISTS (SELECT 1 FROM " + from + " WHERE " + pred + ")"
                            : "(NOT EXISTS (SELECT 1 FROM " + from + " WHERE (NOT " + pred + ") OR (" + pred + ") IS NULL))";
                    }
                    finally { _sym = saved; }
                }
            }
            throw new NotSupportedException("Expression kind " + e.ExpressionKind + " is not supported by the EntityFramework6.Npgsql stand-in");
        }

        private string Function(DbFunctionExpression f)
        {
            var fn = f.Function;
            var a = f.Arguments.Select(Sql).ToList();
            if (fn.NamespaceName != "Edm")
            {
                if (fn.BuiltInAttribute) throw new NotSupportedException("Store function " + fn.FullName + " is not supported by the EntityFramework6.Npgsql stand-in");
                return FuncName(fn) + "(" + string.Join(", ", a) + ")";
            }
            string r;
            switch (fn.Name)
            {
                case "Concat": return "(" + a[0] + " || " + a[1] + ")";
                case "ToUpper": return "upper(" + a[0] + ")";
                case "ToLower": return "lower(" + a[0] + ")";
                case "Trim": return "btrim(" + a[0] + ")";
                case "Substring": return "substr(" + a[0] + ", " + a[1] + ", " + a[2] + ")";
                case "Contains": return "(strpos(" + a[0] + ", " + a[1] + ") > 0)";
                case "StartsWith": return "starts_with(" + a[0] + ", " + a[1] + ")";
                case "EndsWith": return "(right(" + a[0] + ", length(" + a[1] + ")) = " + a[1] + ")";
                case "Length": r = "length(" + a[0] + ")"; break;
                case "IndexOf": r = "strpos(" + a[1] + ", " + a[0] + ")"; break;
                case "CurrentDateTime": return "LOCALTIMESTAMP";
                case "Year": case "Month": case "Day":
                    r = "date_part('" + fn.Name.ToLowerInvariant() + "', " + a[0] + ")"; break;
                case "TruncateTime": r = "date_trunc('day', " + a[0] + ")"; break;
                case "AddYears": case "AddMonths": case "AddDays":
                    r = "(" + a[0] + " + " + a[1] + " * INTERVAL '1 " + fn.Name.Substring(3).TrimEnd('s').ToLowerInvariant() + "')"; break;
                case "DiffDays": r = "(CAST(" + a[1] + " AS date) - CAST(" + a[0] + " AS date))"; break;
                case "Abs": r = "abs(" + a[0] + ")"; break;
                case "Round": r = a.Count == 1 ? "round(" + a[0] + ")" : "round(CAST(" + a[0] + " AS numeric), " + a[1] + ")"; break;
                default: throw new NotSupportedException("Canonical function " + fn.FullName + " is not supported by the EntityFramework6.Npgsql stand-in");
            }
            return "CAST(" + r + " AS " + PgType(f.ResultType) + ")";
        }
    }
}
