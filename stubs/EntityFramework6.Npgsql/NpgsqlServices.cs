// Stand-in for the EntityFramework6.Npgsql package, which no registry here serves:
// the EF6 provider for PostgreSQL, with only what QMS's queries and SaveChanges call.
// It writes SQL for EF's command trees and hands that SQL and its parameters to Npgsql.
using System;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Xml;

namespace Npgsql
{
    public class NpgsqlServices : DbProviderServices
    {
        public static readonly NpgsqlServices Instance = new NpgsqlServices();

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // The real provider gets the manifest token by asking the server over the connection;
            // this stub always throws, so the token must already be named in the model's ssdl.
            throw new NotSupportedException("The ssdl names the ProviderManifestToken.");
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new NpgsqlManifest();
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new NpgsqlCommand();
            command.CommandText = new SqlWriter(command).Write(commandTree);
            return CreateCommandDefinition(command);
        }
    }

    class NpgsqlManifest : DbXmlEnabledProviderManifest
    {
        /// <summary>
        /// This manifest declares only int4 and text, where the real provider's manifest maps the
        /// full range of PostgreSQL types.
        /// </summary>
        const string Types = "<ProviderManifest Namespace='Npgsql' xmlns='http://schemas.microsoft.com/ado/2006/04/edm/providermanifest'><Types>"
            + "<Type Name='int4' PrimitiveTypeKind='Int32'/><Type Name='text' PrimitiveTypeKind='String'><FacetDescriptions>"
            + "<MaxLength Constant='true' DefaultValue='1073741823'/><Unicode Constant='true' DefaultValue='true'/><FixedLength Constant='true' DefaultValue='false'/>"
            + "</FacetDescriptions></Type></Types><Functions/></ProviderManifest>";

        public NpgsqlManifest() : base(XmlReader.Create(new StringReader(Types)))
        {
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            var kind = ((PrimitiveType)storeType.EdmType).PrimitiveTypeKind;
            var edmType = PrimitiveType.GetEdmPrimitiveType(kind);
            return kind == PrimitiveTypeKind.String ? TypeUsage.CreateStringTypeUsage(edmType, true, false) : TypeUsage.CreateDefaultTypeUsage(edmType);
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            // The real manifest maps each EDM type to a PostgreSQL type; this stub throws for
            // every call.
            throw new NotSupportedException();
        }

        protected override XmlReader GetDbInformation(string informationType)
        {
            throw new NotSupportedException();
        }
    }

    class SqlWriter
    {
        readonly NpgsqlCommand command;

        public SqlWriter(NpgsqlCommand command)
        {
            this.command = command;
        }

        public string Write(DbCommandTree tree)
        {
            foreach (var p in tree.Parameters)
                command.Parameters.Add(new NpgsqlParameter(p.Key, ((PrimitiveType)p.Value.EdmType).PrimitiveTypeKind == PrimitiveTypeKind.Int32 ? DbType.Int32 : DbType.String));
            var query = tree as DbQueryCommandTree;
            if (query != null)
                return Sql(query.Query);
            var insert = tree as DbInsertCommandTree;
            if (insert != null)
                return "INSERT INTO " + Table(insert.Target) + " (" + string.Join(", ", insert.SetClauses.Cast<DbSetClause>().Select(c => Column(c.Property)))
                    + ") VALUES (" + string.Join(", ", insert.SetClauses.Cast<DbSetClause>().Select(c => Sql(c.Value))) + ")" + Returning(insert.Returning);
            var update = tree as DbUpdateCommandTree;
            if (update != null)
                return "UPDATE " + Table(update.Target) + " SET " + string.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(c => Column(c.Property) + " = " + Sql(c.Value)))
                    + " WHERE " + Sql(update.Predicate) + Returning(update.Returning);
            var delete = (DbDeleteCommandTree)tree;
            return "DELETE FROM " + Table(delete.Target) + " WHERE " + Sql(delete.Predicate);
        }

        string Sql(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                    return "SELECT * FROM " + Quote(((DbScanExpression)e).Target.Name);
                case DbExpressionKind.Filter:
                    var filter = (DbFilterExpression)e;
                    return "SELECT * FROM " + From(filter.Input) + " WHERE " + Sql(filter.Predicate);
                case DbExpressionKind.Project:
                    var project = (DbProjectExpression)e;
                    return "SELECT " + Sql(project.Projection) + " FROM " + From(project.Input);
                case DbExpressionKind.Limit:
                    var limit = (DbLimitExpression)e;
                    return Sql(limit.Argument) + " LIMIT " + Sql(limit.Limit);
                case DbExpressionKind.NewInstance:
                    var row = (RowType)e.ResultType.EdmType;
                    return string.Join(", ", ((DbNewInstanceExpression)e).Arguments.Select((a, i) => Sql(a) + " AS " + Quote(row.Properties[i].Name)));
                case DbExpressionKind.Property:
                    var property = (DbPropertyExpression)e;
                    return Sql(property.Instance) + "." + Quote(property.Property.Name);
                case DbExpressionKind.VariableReference:
                    return Quote(((DbVariableReferenceExpression)e).VariableName);
                case DbExpressionKind.ParameterReference:
                    return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.Constant:
                    var name = "p" + command.Parameters.Count;
                    command.Parameters.AddWithValue(name, ((DbConstantExpression)e).Value);
                    return "@" + name;
                case DbExpressionKind.Null:
                    return "NULL";
                case DbExpressionKind.IsNull:
                    return "(" + Sql(((DbIsNullExpression)e).Argument) + " IS NULL)";
                case DbExpressionKind.Equals:
                    return Binary(e, " = ");
                case DbExpressionKind.And:
                    return Binary(e, " AND ");
                case DbExpressionKind.Or:
                    return Binary(e, " OR ");
            }
            // Any expression kind missing from this switch throws, whereas the real SQL generator
            // also handles joins, sorting, functions and other kinds.
            throw new NotSupportedException(e.ExpressionKind.ToString());
        }

        string Binary(DbExpression e, string op)
        {
            var binary = (DbBinaryExpression)e;
            return "(" + Sql(binary.Left) + op + Sql(binary.Right) + ")";
        }

        string From(DbExpressionBinding input)
        {
            return "(" + Sql(input.Expression) + ") AS " + Quote(input.VariableName);
        }

        string Table(DbExpressionBinding target)
        {
            return Quote(((DbScanExpression)target.Expression).Target.Name) + " AS " + Quote(target.VariableName);
        }

        static string Column(DbExpression property)
        {
            return Quote(((DbPropertyExpression)property).Property.Name);
        }

        string Returning(DbExpression returning)
        {
            return returning == null ? "" : " RETURNING " + Sql(returning);
        }

        static string Quote(string name)
        {
            return "\"" + name + "\"";
        }
    }
}
