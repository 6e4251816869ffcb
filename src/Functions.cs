/*
 * Builds, for each qualifying DataModel method, a store function, a function import and the
 * mapping between them while the model is created. Apply decides composability from the return
 * type, and Kind and StoreType turn CLR types into conceptual and store primitives.
 */
using System;
using System.Data.Entity.Core.Mapping;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Linq;
using System.Reflection;

namespace Common;

/// <summary>
/// Adds DataModel's stored procedures to the code-first model: for each DataModel method that calls
/// ExecuteFunction (or CreateQuery on a function), a store function in schema dbo, a function import
/// named as the method and the mapping between them. Split is composable (a table-valued function).
/// </summary>
public class Functions : IStoreModelConvention<EntityContainer>
{
    public void Apply(EntityContainer item, DbModel model)
    {
        // First() throws if the store model has no entity types.
        var storeNamespace = model.StoreModel.EntityTypes.First().NamespaceName;
        // IsSpecialName drops property accessors; generic returns include ObjectResult<T> and
        // IQueryable<T>.
        var methods = typeof(DataModel).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
            .Where(m => !m.IsSpecialName && (m.ReturnType == typeof(int) || m.ReturnType.IsGenericType));
        foreach (var method in methods)
        {
            // Only IQueryable<T> gives a composable function; int and ObjectResult<T> do not.
            var composable = method.ReturnType.IsGenericType && method.ReturnType.GetGenericTypeDefinition() == typeof(IQueryable<>);
            // E.g. ObjectResult<GetCustomerInventory_Result> gives GetCustomerInventory_Result;
            // int gives null.
            var resultType = method.ReturnType == typeof(int) ? null : method.ReturnType.GetGenericArguments()[0];
            var parameters = method.GetParameters();

            // Composable results are one-column rows (Item), so the element type must be primitive
            // for Kind to map it.
            var storeReturn = composable
                ? new[] { FunctionParameter.Create("ReturnType", RowType.Create(new[] { EdmProperty.CreatePrimitive("Item", (PrimitiveType)StoreType(model, resultType)) }, null).GetCollectionType(), ParameterMode.ReturnValue) }
                : null;
            var storeFunction = EdmFunction.Create(method.Name, storeNamespace, DataSpace.SSpace, new EdmFunctionPayload
            {
                Schema = "dbo",
                StoreFunctionName = method.Name,
                IsComposable = composable,
                Parameters = parameters.Select(p => FunctionParameter.Create(p.Name, StoreType(model, p.ParameterType), ParameterMode.In)).ToArray(),
                ReturnParameters = storeReturn
            }, null);
            model.StoreModel.AddItem(storeFunction);

            EdmType returnType = null;
            // Uses the conceptual complex type with the same simple name, else a primitive, e.g.
            // int? gives Int32.
            if (resultType != null)
                returnType = (EdmType)model.ConceptualModel.ComplexTypes.FirstOrDefault(c => c.Name == resultType.Name) ?? PrimitiveType.GetEdmPrimitiveType(Kind(resultType));
            // Import parameters take conceptual primitive types, while the store function's
            // parameters take provider store types.
            var functionImport = EdmFunction.Create(method.Name, model.ConceptualModel.Container.Name, DataSpace.CSpace, new EdmFunctionPayload
            {
                IsFunctionImport = true,
                IsComposable = composable,
                Parameters = parameters.Select(p => FunctionParameter.Create(p.Name, PrimitiveType.GetEdmPrimitiveType(Kind(p.ParameterType)), ParameterMode.In)).ToArray(),
                ReturnParameters = returnType == null ? null : new[] { FunctionParameter.Create("ReturnType", returnType.GetCollectionType(), ParameterMode.ReturnValue) }
            }, null);
            model.ConceptualModel.Container.AddFunctionImport(functionImport);

            // Composable mapping for IQueryable<T> methods, non-composable otherwise, neither with
            // explicit result mappings.
            model.ConceptualToStoreMapping.AddFunctionImportMapping(composable
                ? new FunctionImportMappingComposable(functionImport, storeFunction, new FunctionImportResultMapping(), model.ConceptualToStoreMapping)
                : new FunctionImportMappingNonComposable(functionImport, storeFunction, new FunctionImportResultMapping[0], model.ConceptualToStoreMapping));
        }
    }

    static PrimitiveTypeKind Kind(Type type)
    {
        type = Nullable.GetUnderlyingType(type) ?? type;
        // Nullable<T> is unwrapped first; TypeCode names pick the kind, e.g. string gives String,
        // and a Guid (TypeCode Object) makes Enum.Parse throw.
        return type == typeof(byte[]) ? PrimitiveTypeKind.Binary : (PrimitiveTypeKind)Enum.Parse(typeof(PrimitiveTypeKind), Type.GetTypeCode(type).ToString());
    }

    static EdmType StoreType(DbModel model, Type type)
    {
        // Maps the default-facet EDM primitive to the provider manifest's store type.
        return model.ProviderManifest.GetStoreType(TypeUsage.CreateDefaultTypeUsage(PrimitiveType.GetEdmPrimitiveType(Kind(type)))).EdmType;
    }
}
