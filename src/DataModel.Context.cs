/*
 * Exposes an existing database to Entity Framework 6 code: tables and views become DbSet
 * properties, and stored procedures and one composable function become typed methods on a single
 * DbContext. When the model is first built, OnModelCreating switches off database initialization,
 * fixes table naming and keys, and then uses reflection over this class's own procedure wrappers
 * to register each class row type of an ObjectResult<T> result as a complex type, before adding
 * the Functions convention. Each wrapper turns its arguments into named ObjectParameters, sending
 * a typed NULL for a missing value, and runs the procedure through the ObjectContext underneath.
 * On the client side the wrappers keep no state between calls; they share only the context and its
 * connection.
 */
namespace Common
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.ModelConfiguration.Conventions;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Linq;
    
    /// <summary>
    /// One instance wraps one ObjectContext and one connection. DbContext does not support use from
    /// several threads at once, so each unit of work is meant to create, use and dispose its own
    /// instance rather than share one.
    /// </summary>
    public class DataModel : DbContext
    {
        /// <summary>
        /// The "name=" form makes Entity Framework look for a connection string called DataModel in
        /// the application's configuration file. If that entry is missing it throws rather than
        /// falling back to a database chosen by convention.
        /// </summary>
        public DataModel()
            : base("name=DataModel")
        {
        }
    
        /// <summary>
        /// Entity Framework calls this once per context type, when the model is first needed, and
        /// caches the model, so every instance in the process shares it and edits here apply only
        /// after a restart. The steps run in a fixed order: initialization is switched off (a null
        /// initializer), names and keys are set, the reflection loop registers procedure row
        /// classes as complex types, and only then is the Functions convention added.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // The model is built from the classes: tables and views named as the classes in schema dbo
            Database.SetInitializer<DataModel>(null);
            // Entities with no schema of their own resolve to dbo. With the null initializer just
            // above, Entity Framework neither creates nor checks the schema. Each mapped table and
            // view must therefore already exist with matching columns; a mismatch surfaces only
            // when a query runs, not at start-up.
            modelBuilder.HasDefaultSchema("dbo");
            // With the pluralizing convention in place, a class such as Customer would map to a
            // table named Customers. With it removed, Customer maps to Customer, so every class
            // name here has to equal its table or view name exactly.
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
            // A key must be named here wherever the key property breaks the Id or ClassName+Id
            // convention. For InvoiceStatu the convention looks for Id or InvoiceStatuId, so
            // InvoiceStatusId is never found on its own, and without this line model building
            // stops with an error that the entity has no key.
            modelBuilder.Entity<InvoiceStatu>().HasKey(e => e.InvoiceStatusId);
            modelBuilder.Entity<CustomerWorkloadBag>().HasKey(e => e.WorkloadBagId);
            modelBuilder.Entity<DispatchPackage>().HasKey(e => e.DispatchItemId);
            modelBuilder.Entity<DispatchStatu>().HasKey(e => e.DispatchStatusId);
            // Same rule as above: the convention would expect WorkloadItemsAuditId for class
            // WorkloadItemsAudit, but the property is WorkloadItemAuditId, so the key is set
            // explicitly. WorkloadsAudit on the next line works the same way with WorkloadAuditId.
            modelBuilder.Entity<WorkloadItemsAudit>().HasKey(e => e.WorkloadItemAuditId);
            modelBuilder.Entity<WorkloadsAudit>().HasKey(e => e.WorkloadAuditId);
            // diagram_id matches neither Id nor sysdiagramId, so this key must also be given
            // explicitly.
            modelBuilder.Entity<sysdiagram>().HasKey(e => e.diagram_id);
            // DeliveryId is the key but is not generated by the database, although an int key
            // would otherwise be treated as an identity column. A caller must set DeliveryId
            // before SaveChanges. A new DispatchOperator left with the default is inserted with
            // key 0, and two new rows with the same value clash in the context or at insert.
            modelBuilder.Entity<DispatchOperator>().HasKey(e => e.DeliveryId).Property(e => e.DeliveryId).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // C# does not allow a member with the same name as its enclosing type, so class VAT
            // keeps the value in property VAT1, mapped here to column VAT. The value itself is the
            // key: each distinct rate is one row, and because a tracked entity's key cannot be
            // modified, changing a rate means removing the row and adding a new one.
            modelBuilder.Entity<VAT>().HasKey(e => e.VAT1).Property(e => e.VAT1).HasColumnName("VAT");
            // Views have no key of their own, yet every entity needs one, so the columns chosen
            // here decide identity. In a tracked query, rows that share the key values are
            // materialized as the same object. A key that is not unique in the view therefore
            // returns repeated copies of the first such row instead of the real rows.
            modelBuilder.Entity<vwClosedCustomerWorkload>().HasKey(e => e.WorkloadItemId);
            modelBuilder.Entity<vwOpenCustomerWorkload>().HasKey(e => e.WorkloadItemId);
            // With CustomerId alone as the key, a tracked query over this view yields at most one
            // distinct object per customer, whatever else differs between its rows.
            modelBuilder.Entity<vwCustomerBagsWaitingCounting>().HasKey(e => e.CustomerId);
            modelBuilder.Entity<vwCustomerInventory>().HasKey(e => e.CustomerInventoryId);
            modelBuilder.Entity<vwCustomerInventoryForWorkload>().HasKey(e => e.CustomerInventoryId);
            // Composite keys keep the order of the anonymous type's members. Find expects key
            // values in that order, for example Find(workloadId, inventoryItemTypeId) here;
            // swapping them looks up a different row or none.
            modelBuilder.Entity<vwCustomerInventoryWorkload>().HasKey(e => new { e.WorkloadId, e.InventoryItemTypeId });
            modelBuilder.Entity<vwDeliveryNoteCategoriesByBagSeal>().HasKey(e => e.DispatchId);
            modelBuilder.Entity<vwDeliveryNoteCategoriesByBagSeal2>().HasKey(e => e.DispatchId);
            modelBuilder.Entity<vwDispatchBagPackageContent>().HasKey(e => new { e.DispatchId, e.PackageId });
            // Five columns make up this key. Two rows that agree on Date, Name, Type, ItemType and
            // Size come back as one object repeated, so every row is returned only if that
            // combination stays distinct within the view.
            modelBuilder.Entity<vwExcelDataDump>().HasKey(e => new { e.Date, e.Name, e.Type, e.ItemType, e.Size });
            modelBuilder.Entity<vwInventoryItem>().HasKey(e => e.InventoryItemTypeId);
            modelBuilder.Entity<vwInventoryItemType>().HasKey(e => new { e.Category, e.ItemType });
            modelBuilder.Entity<vwInvoiceBagSealCategory>().HasKey(e => new { e.DispatchId, e.Category });
            // Keyed per invoice and item type. This view and the condemned-count view on the next
            // line use the same two-column shape, so each gives one object per InvoiceId and
            // InventoryItemTypeId pair.
            modelBuilder.Entity<vwInvoiceCountsRecon>().HasKey(e => new { e.InvoiceId, e.InventoryItemTypeId });
            modelBuilder.Entity<vwInvoiceCountsCondemned>().HasKey(e => new { e.InvoiceId, e.InventoryItemTypeId });
            modelBuilder.Entity<vwPackageContent>().HasKey(e => e.PackageId);
            modelBuilder.Entity<vwPackagesReadyForDispatch>().HasKey(e => e.PackageId);
            modelBuilder.Entity<vwWorkloadCategoryTypeCount>().HasKey(e => new { e.WorkloadId, e.Category, e.ItemType });
            // Both status report views are keyed on WorkloadStatusId. Each therefore yields one
            // object per status in a tracked query, so any per-status totals must already be
            // aggregated in the view.
            modelBuilder.Entity<vwWorkloadStatusReport>().HasKey(e => e.WorkloadStatusId);
            modelBuilder.Entity<vwWorkloadStatusReportWithCount>().HasKey(e => e.WorkloadStatusId);
            modelBuilder.Entity<vwInvoicesReadyToPrint>().HasKey(e => e.InvoiceId);
            modelBuilder.Entity<vwInvoiceItemCount>().HasKey(e => e.InvoiceId);
            // Keyed on InvoiceId even though the view concerns dispatches. Several rows for one
            // invoice would collapse into a single object when tracked.
            modelBuilder.Entity<vwDispatchesOutForDelivery>().HasKey(e => e.InvoiceId);
            modelBuilder.Entity<vwCustomerBagsReadyToDispatch>().HasKey(e => e.DispatchId);
            // The key includes the Dispatch property alongside CustomerId and WorkloadId. Find on
            // this set takes its values in exactly that order.
            modelBuilder.Entity<vwDispatchesReadyToPrint>().HasKey(e => new { e.CustomerId, e.WorkloadId, e.Dispatch });

            // The stored procedures: their result classes and function imports
            foreach (var resultType in typeof(DataModel).GetMethods().Select(m => m.ReturnType)
                .Where(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(ObjectResult<>))
                .Select(t => t.GetGenericArguments()[0]).Where(t => t.IsClass && t != typeof(string)).Distinct())
                typeof(DbModelBuilder).GetMethod("ComplexType").MakeGenericMethod(resultType).Invoke(modelBuilder, null);
            // The loop above scans this class's public methods and keeps return types of the form
            // ObjectResult<T>. It registers each T that is a class other than string through
            // DbModelBuilder.ComplexType<T>(), called by reflection because T is known only at run
            // time. For example, AcceptCustomerBag yields AcceptCustomerBag_Result, and
            // WorkloadInventory_Result, returned by two methods, is registered once thanks to
            // Distinct. ObjectResult<string> and ObjectResult<int?> are skipped, as are int and
            // IQueryable returns. Because the scan uses typeof(DataModel), methods declared only
            // in a subclass are not seen. After registration, the Functions convention is added to
            // the builder.
            modelBuilder.Conventions.Add(new Functions());
        }
    
        /// <summary>
        /// DbContext fills each public settable DbSet property with a set when an instance is
        /// created, so none of these needs assigning. Each set reads and writes the dbo table or
        /// view that has the same name as its class.
        /// </summary>
        public virtual DbSet<DriverAction> DriverActions { get; set; }
        public virtual DbSet<DriverLog> DriverLogs { get; set; }
        public virtual DbSet<Setting> Settings { get; set; }
        public virtual DbSet<Dispatch> Dispatches { get; set; }
        /// <summary>
        /// Invoices and the other table sets are change-tracked. Entities loaded through them are
        /// written back on SaveChanges, while rows returned by the procedure wrappers below are
        /// not.
        /// </summary>
        public virtual DbSet<Invoice> Invoices { get; set; }
        public virtual DbSet<InvoiceStatu> InvoiceStatus { get; set; }
        public virtual DbSet<Location> Locations { get; set; }
        public virtual DbSet<OperatorLogin> OperatorLogins { get; set; }
        public virtual DbSet<OperatorRole> OperatorRoles { get; set; }
        public virtual DbSet<Package> Packages { get; set; }
        public virtual DbSet<Action> Actions { get; set; }
        public virtual DbSet<BagReference> BagReferences { get; set; }
        public virtual DbSet<BillingProfile> BillingProfiles { get; set; }
        public virtual DbSet<CustomerInventory> CustomerInventories { get; set; }
        public virtual DbSet<CustomerInventoryAudit> CustomerInventoryAudits { get; set; }
        public virtual DbSet<CustomerLoginLog> CustomerLoginLogs { get; set; }
        public virtual DbSet<CustomerLogin> CustomerLogins { get; set; }
        public virtual DbSet<Customer> Customers { get; set; }
        public virtual DbSet<CustomerWorkloadBag> CustomerWorkloadBags { get; set; }
        public virtual DbSet<DispatchPackage> DispatchPackages { get; set; }
        public virtual DbSet<DispatchStatu> DispatchStatus { get; set; }
        public virtual DbSet<InventoryItem> InventoryItems { get; set; }
        public virtual DbSet<InventoryItemTypeCategory> InventoryItemTypeCategories { get; set; }
        public virtual DbSet<InventoryItemType> InventoryItemTypes { get; set; }
        public virtual DbSet<InventoryItemTypeSize> InventoryItemTypeSizes { get; set; }
        public virtual DbSet<InvoiceBag> InvoiceBags { get; set; }
        public virtual DbSet<InvoiceItem> InvoiceItems { get; set; }
        public virtual DbSet<WorkloadItem> WorkloadItems { get; set; }
        public virtual DbSet<WorkloadItemsAudit> WorkloadItemsAudits { get; set; }
        public virtual DbSet<Workload> Workloads { get; set; }
        public virtual DbSet<WorkloadsAudit> WorkloadsAudits { get; set; }
        public virtual DbSet<WorkloadStatus> WorkloadStatuses { get; set; }
        public virtual DbSet<WorkloadType> WorkloadTypes { get; set; }
        /// <summary>
        /// The vw sets read views. Their identity follows the keys chosen in OnModelCreating, not
        /// any constraint in the database, so duplicate key values in a view show up as repeated
        /// objects.
        /// </summary>
        public virtual DbSet<vwClosedCustomerWorkload> vwClosedCustomerWorkloads { get; set; }
        public virtual DbSet<vwCustomerBagsWaitingCounting> vwCustomerBagsWaitingCountings { get; set; }
        public virtual DbSet<vwCustomerInventory> vwCustomerInventories { get; set; }
        public virtual DbSet<vwCustomerInventoryForWorkload> vwCustomerInventoryForWorkloads { get; set; }
        public virtual DbSet<vwCustomerInventoryWorkload> vwCustomerInventoryWorkloads { get; set; }
        public virtual DbSet<vwDeliveryNoteCategoriesByBagSeal> vwDeliveryNoteCategoriesByBagSeals { get; set; }
        public virtual DbSet<vwDispatchBagPackageContent> vwDispatchBagPackageContents { get; set; }
        public virtual DbSet<vwExcelDataDump> vwExcelDataDumps { get; set; }
        public virtual DbSet<vwInventoryItem> vwInventoryItems { get; set; }
        public virtual DbSet<vwInventoryItemType> vwInventoryItemTypes { get; set; }
        public virtual DbSet<vwInvoiceBagSealCategory> vwInvoiceBagSealCategories { get; set; }
        public virtual DbSet<vwInvoiceCountsRecon> vwInvoiceCountsRecons { get; set; }
        public virtual DbSet<vwOpenCustomerWorkload> vwOpenCustomerWorkloads { get; set; }
        public virtual DbSet<vwPackageContent> vwPackageContents { get; set; }
        public virtual DbSet<vwPackagesReadyForDispatch> vwPackagesReadyForDispatches { get; set; }
        public virtual DbSet<vwWorkloadCategoryTypeCount> vwWorkloadCategoryTypeCounts { get; set; }
        public virtual DbSet<vwWorkloadStatusReport> vwWorkloadStatusReports { get; set; }
        public virtual DbSet<vwWorkloadStatusReportWithCount> vwWorkloadStatusReportWithCounts { get; set; }
        public virtual DbSet<vwInvoicesReadyToPrint> vwInvoicesReadyToPrints { get; set; }
        public virtual DbSet<vwInvoiceItemCount> vwInvoiceItemCounts { get; set; }
        /// <summary>
        /// Backed by the diagram table, with diagram_id as its key as configured above.
        /// </summary>
        public virtual DbSet<sysdiagram> sysdiagrams { get; set; }
        public virtual DbSet<vwDispatchesOutForDelivery> vwDispatchesOutForDeliveries { get; set; }
        public virtual DbSet<vwCustomerBagsReadyToDispatch> vwCustomerBagsReadyToDispatches { get; set; }
        public virtual DbSet<vwInvoiceCountsCondemned> vwInvoiceCountsCondemneds { get; set; }
        public virtual DbSet<vwInvoicesReadyToPrint2> vwInvoicesReadyToPrint2 { get; set; }
        public virtual DbSet<vwDeliveryNoteCategoriesByBagSeal2> vwDeliveryNoteCategoriesByBagSeal2 { get; set; }
        public virtual DbSet<vwDispatchesReadyToPrint> vwDispatchesReadyToPrints { get; set; }
        /// <summary>
        /// A DispatchOperator added through this set must carry its own DeliveryId, since the key
        /// is configured as not generated by the database.
        /// </summary>
        public virtual DbSet<DispatchOperator> DispatchOperators { get; set; }
        /// <summary>
        /// Keyed by the VAT value itself, so Find(x) returns the row whose VAT column equals x, or
        /// null when there is none.
        /// </summary>
        public virtual DbSet<VAT> VATs { get; set; }
    
        /// <summary>
        /// Every procedure wrapper follows one pattern. A value that is present becomes an
        /// ObjectParameter carrying it. A null becomes an ObjectParameter holding only the CLR
        /// type, which reaches the procedure as a NULL of that type rather than being left out. The
        /// returned result streams from an open data reader: it can be enumerated once, a second
        /// enumeration throws, and until it is fully read or disposed, the connection cannot run
        /// another command unless multiple active result sets are enabled.
        /// </summary>
        public virtual ObjectResult<AcceptCustomerBag_Result> AcceptCustomerBag(Nullable<int> customerId, string uniqueReference, Nullable<int> operatorLoginId)
        {
            // The name given to each ObjectParameter, here CustomerId, must match the function
            // import's parameter name in the model, since parameters are bound by name and not by
            // position. Renaming a C# argument is harmless; renaming the string is not.
            var customerIdParameter = customerId.HasValue ?
                new ObjectParameter("CustomerId", customerId) :
                new ObjectParameter("CustomerId", typeof(int));
    
            var uniqueReferenceParameter = uniqueReference != null ?
                new ObjectParameter("UniqueReference", uniqueReference) :
                new ObjectParameter("UniqueReference", typeof(string));
    
            var operatorLoginIdParameter = operatorLoginId.HasValue ?
                new ObjectParameter("OperatorLoginId", operatorLoginId) :
                new ObjectParameter("OperatorLoginId", typeof(int));
    
            // The cast reaches the ObjectContext underneath this DbContext, which is where
            // function imports run. The first argument is the function import's name. Rows are
            // shaped into AcceptCustomerBag_Result, the complex type the reflection loop
            // registered, and as complex-type rows they are not tracked, so changing them saves
            // nothing.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<AcceptCustomerBag_Result>("AcceptCustomerBag", customerIdParameter, uniqueReferenceParameter, operatorLoginIdParameter);
        }
    
        /// <summary>
        /// packages carries everything in one string, which is passed unchanged. No splitting or
        /// validation happens here, so its layout is whatever the procedure accepts; an empty
        /// string goes as an empty value, a null as NULL.
        /// </summary>
        public virtual ObjectResult<CreateDispatch_Result> CreateDispatch(string packages, string bagSeal, Nullable<int> operatorLoginId)
        {
            var packagesParameter = packages != null ?
                new ObjectParameter("Packages", packages) :
                new ObjectParameter("Packages", typeof(string));
    
            var bagSealParameter = bagSeal != null ?
                new ObjectParameter("BagSeal", bagSeal) :
                new ObjectParameter("BagSeal", typeof(string));
    
            var operatorLoginIdParameter = operatorLoginId.HasValue ?
                new ObjectParameter("OperatorLoginId", operatorLoginId) :
                new ObjectParameter("OperatorLoginId", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<CreateDispatch_Result>("CreateDispatch", packagesParameter, bagSealParameter, operatorLoginIdParameter);
        }
    
        /// <summary>
        /// All four counts are independent nullable ints. Passing itemCountStain as null sends
        /// NULL, not 0, so the procedure can tell a missing stain count from a stain count of zero.
        /// </summary>
        public virtual ObjectResult<CreatePackage_Result> CreatePackage(Nullable<int> invoiceItemId, Nullable<int> itemCount, Nullable<int> itemCountStain, Nullable<int> operatorLoginId)
        {
            var invoiceItemIdParameter = invoiceItemId.HasValue ?
                new ObjectParameter("InvoiceItemId", invoiceItemId) :
                new ObjectParameter("InvoiceItemId", typeof(int));
    
            var itemCountParameter = itemCount.HasValue ?
                new ObjectParameter("ItemCount", itemCount) :
                new ObjectParameter("ItemCount", typeof(int));
    
            var itemCountStainParameter = itemCountStain.HasValue ?
                new ObjectParameter("ItemCountStain", itemCountStain) :
                new ObjectParameter("ItemCountStain", typeof(int));
    
            var operatorLoginIdParameter = operatorLoginId.HasValue ?
                new ObjectParameter("OperatorLoginId", operatorLoginId) :
                new ObjectParameter("OperatorLoginId", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<CreatePackage_Result>("CreatePackage", invoiceItemIdParameter, itemCountParameter, itemCountStainParameter, operatorLoginIdParameter);
        }
    
        /// <summary>
        /// customerLoginId and workloadTypeId are ints, while workloadItems and reference are
        /// strings sent exactly as given. Any list packed into workloadItems is interpreted only by
        /// the procedure.
        /// </summary>
        public virtual ObjectResult<CreateWorkload_Result> CreateWorkload(Nullable<int> customerLoginId, Nullable<int> workloadTypeId, string workloadItems, string reference)
        {
            var customerLoginIdParameter = customerLoginId.HasValue ?
                new ObjectParameter("CustomerLoginId", customerLoginId) :
                new ObjectParameter("CustomerLoginId", typeof(int));
    
            var workloadTypeIdParameter = workloadTypeId.HasValue ?
                new ObjectParameter("WorkloadTypeId", workloadTypeId) :
                new ObjectParameter("WorkloadTypeId", typeof(int));
    
            var workloadItemsParameter = workloadItems != null ?
                new ObjectParameter("WorkloadItems", workloadItems) :
                new ObjectParameter("WorkloadItems", typeof(string));
    
            var referenceParameter = reference != null ?
                new ObjectParameter("Reference", reference) :
                new ObjectParameter("Reference", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<CreateWorkload_Result>("CreateWorkload", customerLoginIdParameter, workloadTypeIdParameter, workloadItemsParameter, referenceParameter);
        }
    
        /// <summary>
        /// Sends the workload and the operator by name. If the procedure raises an error, it
        /// surfaces as an exception while the command executes, before any row of
        /// FinishCounting_Result is read.
        /// </summary>
        public virtual ObjectResult<FinishCounting_Result> FinishCounting(Nullable<int> workloadId, Nullable<int> operatorLoginId)
        {
            var workloadIdParameter = workloadId.HasValue ?
                new ObjectParameter("WorkloadId", workloadId) :
                new ObjectParameter("WorkloadId", typeof(int));
    
            var operatorLoginIdParameter = operatorLoginId.HasValue ?
                new ObjectParameter("OperatorLoginId", operatorLoginId) :
                new ObjectParameter("OperatorLoginId", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<FinishCounting_Result>("FinishCounting", workloadIdParameter, operatorLoginIdParameter);
        }
    
        /// <summary>
        /// Takes the same two parameters under the same names as FinishCounting but runs a
        /// different function import with its own row class, so the two calls cannot be swapped
        /// without changing what runs.
        /// </summary>
        public virtual ObjectResult<GenerateInvoiceFromWorkloadCounts_Result> GenerateInvoiceFromWorkloadCounts(Nullable<int> workloadId, Nullable<int> operatorLoginId)
        {
            var workloadIdParameter = workloadId.HasValue ?
                new ObjectParameter("WorkloadId", workloadId) :
                new ObjectParameter("WorkloadId", typeof(int));
    
            var operatorLoginIdParameter = operatorLoginId.HasValue ?
                new ObjectParameter("OperatorLoginId", operatorLoginId) :
                new ObjectParameter("OperatorLoginId", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<GenerateInvoiceFromWorkloadCounts_Result>("GenerateInvoiceFromWorkloadCounts", workloadIdParameter, operatorLoginIdParameter);
        }
    
        /// <summary>
        /// Takes only a customer id. A null id is sent as NULL, and what comes back in that case is
        /// decided entirely by the procedure.
        /// </summary>
        public virtual ObjectResult<GetCustomerInventory_Result> GetCustomerInventory(Nullable<int> customerId)
        {
            var customerIdParameter = customerId.HasValue ?
                new ObjectParameter("CustomerId", customerId) :
                new ObjectParameter("CustomerId", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<GetCustomerInventory_Result>("GetCustomerInventory", customerIdParameter);
        }
    
        /// <summary>
        /// Combines the customer and workload filters in one call. Either may be null
        /// independently, and each null goes as an int-typed NULL.
        /// </summary>
        public virtual ObjectResult<GetCustomerInventoryByCustomerIdWorkloadId_Result> GetCustomerInventoryByCustomerIdWorkloadId(Nullable<int> customerId, Nullable<int> workloadId)
        {
            var customerIdParameter = customerId.HasValue ?
                new ObjectParameter("CustomerId", customerId) :
                new ObjectParameter("CustomerId", typeof(int));
    
            var workloadIdParameter = workloadId.HasValue ?
                new ObjectParameter("WorkloadId", workloadId) :
                new ObjectParameter("WorkloadId", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<GetCustomerInventoryByCustomerIdWorkloadId_Result>("GetCustomerInventoryByCustomerIdWorkloadId", customerIdParameter, workloadIdParameter);
        }
    
        /// <summary>
        /// Same single CustomerId parameter as GetCustomerInventory, but it runs a different
        /// function import with a different row class.
        /// </summary>
        public virtual ObjectResult<GetCustomerInventoryForWorkload_Result> GetCustomerInventoryForWorkload(Nullable<int> customerId)
        {
            var customerIdParameter = customerId.HasValue ?
                new ObjectParameter("CustomerId", customerId) :
                new ObjectParameter("CustomerId", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<GetCustomerInventoryForWorkload_Result>("GetCustomerInventoryForWorkload", customerIdParameter);
        }
    
        /// <summary>
        /// guid is a string, not System.Guid, so its text is sent as given. Formatting and parsing
        /// are left to the procedure, and a value that cannot be matched simply produces whatever
        /// rows the procedure returns.
        /// </summary>
        public virtual ObjectResult<GetCustomerLoginFromGuid_Result> GetCustomerLoginFromGuid(string guid)
        {
            var guidParameter = guid != null ?
                new ObjectParameter("Guid", guid) :
                new ObjectParameter("Guid", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<GetCustomerLoginFromGuid_Result>("GetCustomerLoginFromGuid", guidParameter);
        }
    
        /// <summary>
        /// Returns rows shaped for printing one invoice. The single InvoiceId parameter is sent by
        /// name.
        /// </summary>
        public virtual ObjectResult<GetInvoiceForPrinter_Result> GetInvoiceForPrinter(Nullable<int> invoiceId)
        {
            var invoiceIdParameter = invoiceId.HasValue ?
                new ObjectParameter("InvoiceId", invoiceId) :
                new ObjectParameter("InvoiceId", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<GetInvoiceForPrinter_Result>("GetInvoiceForPrinter", invoiceIdParameter);
        }
    
        /// <summary>
        /// One WorkloadId parameter. The rows come back as GetWorkloadInventory_Result, which is a
        /// different class from the shared WorkloadInventory_Result used by the invoice and
        /// dispatch variants.
        /// </summary>
        public virtual ObjectResult<GetWorkloadInventory_Result> GetWorkloadInventory(Nullable<int> workloadId)
        {
            var workloadIdParameter = workloadId.HasValue ?
                new ObjectParameter("WorkloadId", workloadId) :
                new ObjectParameter("WorkloadId", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<GetWorkloadInventory_Result>("GetWorkloadInventory", workloadIdParameter);
        }
    
        /// <summary>
        /// The method name and the row class differ here: rows come back as
        /// WorkloadInventory_Result, the same class GetWorkloadInventoryForDispatch uses. Each
        /// property of that class needs a matching column in both procedures' results, or reading
        /// fails when the reader lacks a column.
        /// </summary>
        public virtual ObjectResult<WorkloadInventory_Result> GetWorkloadInventoryForInvoice(Nullable<int> invoiceId)
        {
            var invoiceIdParameter = invoiceId.HasValue ?
                new ObjectParameter("InvoiceId", invoiceId) :
                new ObjectParameter("InvoiceId", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<WorkloadInventory_Result>("GetWorkloadInventoryForInvoice", invoiceIdParameter);
        }
    
        /// <summary>
        /// The email address, password and IP address all pass through unchanged. This method
        /// neither hashes nor checks anything; the outcome of the login is only what the
        /// LoginCustomer_Result rows report.
        /// </summary>
        public virtual ObjectResult<LoginCustomer_Result> LoginCustomer(string emailAddress, string password, string iPAddress)
        {
            var emailAddressParameter = emailAddress != null ?
                new ObjectParameter("EmailAddress", emailAddress) :
                new ObjectParameter("EmailAddress", typeof(string));
    
            var passwordParameter = password != null ?
                new ObjectParameter("Password", password) :
                new ObjectParameter("Password", typeof(string));
    
            var iPAddressParameter = iPAddress != null ?
                new ObjectParameter("IPAddress", iPAddress) :
                new ObjectParameter("IPAddress", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<LoginCustomer_Result>("LoginCustomer", emailAddressParameter, passwordParameter, iPAddressParameter);
        }
    
        /// <summary>
        /// Username and password are sent as given, with a null for either sent as a string-typed
        /// NULL. The result rows come back as LoginOperator_Result.
        /// </summary>
        public virtual ObjectResult<LoginOperator_Result> LoginOperator(string username, string password)
        {
            var usernameParameter = username != null ?
                new ObjectParameter("Username", username) :
                new ObjectParameter("Username", typeof(string));
    
            var passwordParameter = password != null ?
                new ObjectParameter("Password", password) :
                new ObjectParameter("Password", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<LoginOperator_Result>("LoginOperator", usernameParameter, passwordParameter);
        }
    
        /// <summary>
        /// The non-generic ExecuteFunction returns an int, the affected-row count the database
        /// reports for the call, rather than a result set. The parameter names here are lowercase
        /// and must match the function import exactly as written.
        /// </summary>
        public virtual int PLSendMail(string server, string from, string recipients, string subject, string body)
        {
            var serverParameter = server != null ?
                new ObjectParameter("server", server) :
                new ObjectParameter("server", typeof(string));
    
            var fromParameter = from != null ?
                new ObjectParameter("from", from) :
                new ObjectParameter("from", typeof(string));
    
            var recipientsParameter = recipients != null ?
                new ObjectParameter("recipients", recipients) :
                new ObjectParameter("recipients", typeof(string));
    
            var subjectParameter = subject != null ?
                new ObjectParameter("subject", subject) :
                new ObjectParameter("subject", typeof(string));
    
            var bodyParameter = body != null ?
                new ObjectParameter("body", body) :
                new ObjectParameter("body", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("PLSendMail", serverParameter, fromParameter, recipientsParameter, subjectParameter, bodyParameter);
        }
    
        /// <summary>
        /// The fingerprint bytes are sent as one binary parameter. A null array becomes a NULL
        /// typed as byte[], since no value is available to infer the type from.
        /// </summary>
        public virtual ObjectResult<SaveFingerprint_Result> SaveFingerprint(Nullable<int> operatorLoginId, byte[] fingerprint)
        {
            var operatorLoginIdParameter = operatorLoginId.HasValue ?
                new ObjectParameter("OperatorLoginId", operatorLoginId) :
                new ObjectParameter("OperatorLoginId", typeof(int));
    
            var fingerprintParameter = fingerprint != null ?
                new ObjectParameter("Fingerprint", fingerprint) :
                new ObjectParameter("Fingerprint", typeof(byte[]));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<SaveFingerprint_Result>("SaveFingerprint", operatorLoginIdParameter, fingerprintParameter);
        }
    
        /// <summary>
        /// DbFunction ties this method to the composable function Split in the DataModel namespace.
        /// That lets a call to it appear inside a LINQ to Entities query and be translated there
        /// instead of being run on its own.
        /// </summary>
        [DbFunction("DataModel", "Split")]
        public virtual IQueryable<string> Split(string s, string delimiter)
        {
            var sParameter = s != null ?
                new ObjectParameter("S", s) :
                new ObjectParameter("S", typeof(string));
    
            var delimiterParameter = delimiter != null ?
                new ObjectParameter("Delimiter", delimiter) :
                new ObjectParameter("Delimiter", typeof(string));
    
            // CreateQuery builds an Entity SQL query in which @S and @Delimiter bind to the
            // parameters named S and Delimiter. Nothing runs until the IQueryable is enumerated.
            // Before that, it can be joined or filtered with other sets so the whole query
            // executes as one command.
            return ((IObjectContextAdapter)this).ObjectContext.CreateQuery<string>("[DataModel].[Split](@S, @Delimiter)", sParameter, delimiterParameter);
        }
    
        /// <summary>
        /// The three costs pass as ints. A null cost is sent as NULL, so how a missing cost is
        /// treated, whether kept or cleared, is decided by the procedure and not here.
        /// </summary>
        public virtual ObjectResult<UpdateCustomerInventory_Result> UpdateCustomerInventory(Nullable<int> customerId, Nullable<int> inventoryItemTypeId, Nullable<int> costGeneralWash, Nullable<int> costRepeatWash, Nullable<int> costStainWash, Nullable<int> operatorLoginId)
        {
            var customerIdParameter = customerId.HasValue ?
                new ObjectParameter("CustomerId", customerId) :
                new ObjectParameter("CustomerId", typeof(int));
    
            var inventoryItemTypeIdParameter = inventoryItemTypeId.HasValue ?
                new ObjectParameter("InventoryItemTypeId", inventoryItemTypeId) :
                new ObjectParameter("InventoryItemTypeId", typeof(int));
    
            var costGeneralWashParameter = costGeneralWash.HasValue ?
                new ObjectParameter("CostGeneralWash", costGeneralWash) :
                new ObjectParameter("CostGeneralWash", typeof(int));
    
            var costRepeatWashParameter = costRepeatWash.HasValue ?
                new ObjectParameter("CostRepeatWash", costRepeatWash) :
                new ObjectParameter("CostRepeatWash", typeof(int));
    
            var costStainWashParameter = costStainWash.HasValue ?
                new ObjectParameter("CostStainWash", costStainWash) :
                new ObjectParameter("CostStainWash", typeof(int));
    
            var operatorLoginIdParameter = operatorLoginId.HasValue ?
                new ObjectParameter("OperatorLoginId", operatorLoginId) :
                new ObjectParameter("OperatorLoginId", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<UpdateCustomerInventory_Result>("UpdateCustomerInventory", customerIdParameter, inventoryItemTypeIdParameter, costGeneralWashParameter, costRepeatWashParameter, costStainWashParameter, operatorLoginIdParameter);
        }
    
        /// <summary>
        /// isActive and isLockedOut are nullable bools. A null flag goes as a bool-typed NULL, not
        /// as false, so passing null and passing false may lead to different outcomes in the
        /// procedure.
        /// </summary>
        public virtual ObjectResult<UpdateCustomerLogin_Result> UpdateCustomerLogin(Nullable<int> customerId, string emailAddress, string password, Nullable<bool> isActive, Nullable<bool> isLockedOut)
        {
            var customerIdParameter = customerId.HasValue ?
                new ObjectParameter("CustomerId", customerId) :
                new ObjectParameter("CustomerId", typeof(int));
    
            var emailAddressParameter = emailAddress != null ?
                new ObjectParameter("EmailAddress", emailAddress) :
                new ObjectParameter("EmailAddress", typeof(string));
    
            var passwordParameter = password != null ?
                new ObjectParameter("Password", password) :
                new ObjectParameter("Password", typeof(string));
    
            var isActiveParameter = isActive.HasValue ?
                new ObjectParameter("IsActive", isActive) :
                new ObjectParameter("IsActive", typeof(bool));
    
            var isLockedOutParameter = isLockedOut.HasValue ?
                new ObjectParameter("IsLockedOut", isLockedOut) :
                new ObjectParameter("IsLockedOut", typeof(bool));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<UpdateCustomerLogin_Result>("UpdateCustomerLogin", customerIdParameter, emailAddressParameter, passwordParameter, isActiveParameter, isLockedOutParameter);
        }
    
        /// <summary>
        /// Sends the bag's unique reference together with the login and the workload. A null
        /// reference goes as a string-typed NULL.
        /// </summary>
        public virtual ObjectResult<UpdateCustomerWorkloadBag_Result> UpdateCustomerWorkloadBag(Nullable<int> customerLoginId, Nullable<int> workloadId, string uniqueReference)
        {
            var customerLoginIdParameter = customerLoginId.HasValue ?
                new ObjectParameter("CustomerLoginId", customerLoginId) :
                new ObjectParameter("CustomerLoginId", typeof(int));
    
            var workloadIdParameter = workloadId.HasValue ?
                new ObjectParameter("WorkloadId", workloadId) :
                new ObjectParameter("WorkloadId", typeof(int));
    
            var uniqueReferenceParameter = uniqueReference != null ?
                new ObjectParameter("UniqueReference", uniqueReference) :
                new ObjectParameter("UniqueReference", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<UpdateCustomerWorkloadBag_Result>("UpdateCustomerWorkloadBag", customerLoginIdParameter, workloadIdParameter, uniqueReferenceParameter);
        }
    
        /// <summary>
        /// Returns only the affected-row count. No row data or new id comes back, so a caller that
        /// needs the result must read InventoryItemTypes afterwards.
        /// </summary>
        public virtual int UpdateInventoryItemType(string category, string itemType, string size, Nullable<int> inventoryItemTypeId)
        {
            var categoryParameter = category != null ?
                new ObjectParameter("Category", category) :
                new ObjectParameter("Category", typeof(string));
    
            var itemTypeParameter = itemType != null ?
                new ObjectParameter("ItemType", itemType) :
                new ObjectParameter("ItemType", typeof(string));
    
            var sizeParameter = size != null ?
                new ObjectParameter("Size", size) :
                new ObjectParameter("Size", typeof(string));
    
            var inventoryItemTypeIdParameter = inventoryItemTypeId.HasValue ?
                new ObjectParameter("InventoryItemTypeId", inventoryItemTypeId) :
                new ObjectParameter("InventoryItemTypeId", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("UpdateInventoryItemType", categoryParameter, itemTypeParameter, sizeParameter, inventoryItemTypeIdParameter);
        }
    
        /// <summary>
        /// Records a count for one item type on one invoice. count is a nullable int, so null and 0
        /// reach the procedure as different values.
        /// </summary>
        public virtual ObjectResult<UpdateInvoiceItemCount_Result> UpdateInvoiceItemCount(Nullable<int> invoiceId, Nullable<int> inventoryItemTypeId, Nullable<int> count, Nullable<int> operatorLoginId)
        {
            var invoiceIdParameter = invoiceId.HasValue ?
                new ObjectParameter("InvoiceId", invoiceId) :
                new ObjectParameter("InvoiceId", typeof(int));
    
            var inventoryItemTypeIdParameter = inventoryItemTypeId.HasValue ?
                new ObjectParameter("InventoryItemTypeId", inventoryItemTypeId) :
                new ObjectParameter("InventoryItemTypeId", typeof(int));
    
            var countParameter = count.HasValue ?
                new ObjectParameter("Count", count) :
                new ObjectParameter("Count", typeof(int));
    
            var operatorLoginIdParameter = operatorLoginId.HasValue ?
                new ObjectParameter("OperatorLoginId", operatorLoginId) :
                new ObjectParameter("OperatorLoginId", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<UpdateInvoiceItemCount_Result>("UpdateInvoiceItemCount", invoiceIdParameter, inventoryItemTypeIdParameter, countParameter, operatorLoginIdParameter);
        }
    
        /// <summary>
        /// Password and shift are strings sent as given. operatorRoleId is the only numeric
        /// parameter.
        /// </summary>
        public virtual ObjectResult<UpdateOperatorLogin_Result> UpdateOperatorLogin(string username, string password, Nullable<int> operatorRoleId, string operatorShift)
        {
            var usernameParameter = username != null ?
                new ObjectParameter("Username", username) :
                new ObjectParameter("Username", typeof(string));
    
            var passwordParameter = password != null ?
                new ObjectParameter("Password", password) :
                new ObjectParameter("Password", typeof(string));
    
            var operatorRoleIdParameter = operatorRoleId.HasValue ?
                new ObjectParameter("OperatorRoleId", operatorRoleId) :
                new ObjectParameter("OperatorRoleId", typeof(int));
    
            var operatorShiftParameter = operatorShift != null ?
                new ObjectParameter("OperatorShift", operatorShift) :
                new ObjectParameter("OperatorShift", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<UpdateOperatorLogin_Result>("UpdateOperatorLogin", usernameParameter, passwordParameter, operatorRoleIdParameter, operatorShiftParameter);
        }
    
        /// <summary>
        /// Takes both a customerLoginId and an operatorLoginId. Either may be null, and each null
        /// is sent as an int-typed NULL, so the procedure sees which kind of login made the change.
        /// </summary>
        public virtual ObjectResult<UpdateWorkloadItem_Result> UpdateWorkloadItem(Nullable<int> workloadId, Nullable<int> customerInventoryId, Nullable<int> itemCount, Nullable<int> customerLoginId, Nullable<int> operatorLoginId)
        {
            var workloadIdParameter = workloadId.HasValue ?
                new ObjectParameter("WorkloadId", workloadId) :
                new ObjectParameter("WorkloadId", typeof(int));
    
            var customerInventoryIdParameter = customerInventoryId.HasValue ?
                new ObjectParameter("CustomerInventoryId", customerInventoryId) :
                new ObjectParameter("CustomerInventoryId", typeof(int));
    
            var itemCountParameter = itemCount.HasValue ?
                new ObjectParameter("ItemCount", itemCount) :
                new ObjectParameter("ItemCount", typeof(int));
    
            var customerLoginIdParameter = customerLoginId.HasValue ?
                new ObjectParameter("CustomerLoginId", customerLoginId) :
                new ObjectParameter("CustomerLoginId", typeof(int));
    
            var operatorLoginIdParameter = operatorLoginId.HasValue ?
                new ObjectParameter("OperatorLoginId", operatorLoginId) :
                new ObjectParameter("OperatorLoginId", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<UpdateWorkloadItem_Result>("UpdateWorkloadItem", workloadIdParameter, customerInventoryIdParameter, itemCountParameter, customerLoginIdParameter, operatorLoginIdParameter);
        }
    
        /// <summary>
        /// Shares WorkloadInventory_Result with GetWorkloadInventoryForInvoice, so both procedures
        /// must return every column that class maps.
        /// </summary>
        public virtual ObjectResult<WorkloadInventory_Result> GetWorkloadInventoryForDispatch(Nullable<int> dispatchId)
        {
            var dispatchIdParameter = dispatchId.HasValue ?
                new ObjectParameter("DispatchId", dispatchId) :
                new ObjectParameter("DispatchId", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<WorkloadInventory_Result>("GetWorkloadInventoryForDispatch", dispatchIdParameter);
        }
    
        /// <summary>
        /// Sends a single CustomerId parameter. Whatever filtering by invoice the rows reflect
        /// happens inside the procedure.
        /// </summary>
        public virtual ObjectResult<GetCustomerInvoiceById_Result> GetCustomerInvoiceById(Nullable<int> customerId)
        {
            var customerIdParameter = customerId.HasValue ?
                new ObjectParameter("CustomerId", customerId) :
                new ObjectParameter("CustomerId", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<GetCustomerInvoiceById_Result>("GetCustomerInvoiceById", customerIdParameter);
        }
    
        /// <summary>
        /// Has the same parameter list as UpdateInvoiceItemCount, while the function import and row
        /// class differ. Swapping the two calls changes which procedure runs without any compile
        /// error.
        /// </summary>
        public virtual ObjectResult<UpdateInvoiceItemBadCount_Result> UpdateInvoiceItemBadCount(Nullable<int> invoiceId, Nullable<int> inventoryItemTypeId, Nullable<int> count, Nullable<int> operatorLoginId)
        {
            var invoiceIdParameter = invoiceId.HasValue ?
                new ObjectParameter("InvoiceId", invoiceId) :
                new ObjectParameter("InvoiceId", typeof(int));
    
            var inventoryItemTypeIdParameter = inventoryItemTypeId.HasValue ?
                new ObjectParameter("InventoryItemTypeId", inventoryItemTypeId) :
                new ObjectParameter("InventoryItemTypeId", typeof(int));
    
            var countParameter = count.HasValue ?
                new ObjectParameter("Count", count) :
                new ObjectParameter("Count", typeof(int));
    
            var operatorLoginIdParameter = operatorLoginId.HasValue ?
                new ObjectParameter("OperatorLoginId", operatorLoginId) :
                new ObjectParameter("OperatorLoginId", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<UpdateInvoiceItemBadCount_Result>("UpdateInvoiceItemBadCount", invoiceIdParameter, inventoryItemTypeIdParameter, countParameter, operatorLoginIdParameter);
        }
    
        /// <summary>
        /// Runs its own function import with one InvoiceId parameter and its own row class,
        /// independent of GetWorkloadInventoryForInvoice. Changes to either procedure do not affect
        /// the other.
        /// </summary>
        public virtual ObjectResult<GetWorkloadInventoryForInvoice_backup_20140820_Result> GetWorkloadInventoryForInvoice_backup_20140820(Nullable<int> invoiceId)
        {
            var invoiceIdParameter = invoiceId.HasValue ?
                new ObjectParameter("InvoiceId", invoiceId) :
                new ObjectParameter("InvoiceId", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<GetWorkloadInventoryForInvoice_backup_20140820_Result>("GetWorkloadInventoryForInvoice_backup_20140820", invoiceIdParameter);
        }
    
        /// <summary>
        /// The diagram wrappers call the database's diagram procedures. owner_id and version are
        /// ints, and definition goes as binary, with a null array sent as a byte[]-typed NULL. Each
        /// wrapper returns only the affected-row count.
        /// </summary>
        public virtual int sp_alterdiagram(string diagramname, Nullable<int> owner_id, Nullable<int> version, byte[] definition)
        {
            var diagramnameParameter = diagramname != null ?
                new ObjectParameter("diagramname", diagramname) :
                new ObjectParameter("diagramname", typeof(string));
    
            var owner_idParameter = owner_id.HasValue ?
                new ObjectParameter("owner_id", owner_id) :
                new ObjectParameter("owner_id", typeof(int));
    
            var versionParameter = version.HasValue ?
                new ObjectParameter("version", version) :
                new ObjectParameter("version", typeof(int));
    
            var definitionParameter = definition != null ?
                new ObjectParameter("definition", definition) :
                new ObjectParameter("definition", typeof(byte[]));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("sp_alterdiagram", diagramnameParameter, owner_idParameter, versionParameter, definitionParameter);
        }
    
        public virtual int sp_creatediagram(string diagramname, Nullable<int> owner_id, Nullable<int> version, byte[] definition)
        {
            var diagramnameParameter = diagramname != null ?
                new ObjectParameter("diagramname", diagramname) :
                new ObjectParameter("diagramname", typeof(string));
    
            var owner_idParameter = owner_id.HasValue ?
                new ObjectParameter("owner_id", owner_id) :
                new ObjectParameter("owner_id", typeof(int));
    
            var versionParameter = version.HasValue ?
                new ObjectParameter("version", version) :
                new ObjectParameter("version", typeof(int));
    
            var definitionParameter = definition != null ?
                new ObjectParameter("definition", definition) :
                new ObjectParameter("definition", typeof(byte[]));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("sp_creatediagram", diagramnameParameter, owner_idParameter, versionParameter, definitionParameter);
        }
    
        /// <summary>
        /// Identifies the diagram by name and owner only. Either may be null, in which case it is
        /// sent as NULL.
        /// </summary>
        public virtual int sp_dropdiagram(string diagramname, Nullable<int> owner_id)
        {
            var diagramnameParameter = diagramname != null ?
                new ObjectParameter("diagramname", diagramname) :
                new ObjectParameter("diagramname", typeof(string));
    
            var owner_idParameter = owner_id.HasValue ?
                new ObjectParameter("owner_id", owner_id) :
                new ObjectParameter("owner_id", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("sp_dropdiagram", diagramnameParameter, owner_idParameter);
        }
    
        public virtual int sp_helpdiagramdefinition(string diagramname, Nullable<int> owner_id)
        {
            var diagramnameParameter = diagramname != null ?
                new ObjectParameter("diagramname", diagramname) :
                new ObjectParameter("diagramname", typeof(string));
    
            var owner_idParameter = owner_id.HasValue ?
                new ObjectParameter("owner_id", owner_id) :
                new ObjectParameter("owner_id", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("sp_helpdiagramdefinition", diagramnameParameter, owner_idParameter);
        }
    
        /// <summary>
        /// Returns an int count, like the other diagram wrappers, even though it is a lookup. No
        /// rows from it reach the caller.
        /// </summary>
        public virtual int sp_helpdiagrams(string diagramname, Nullable<int> owner_id)
        {
            var diagramnameParameter = diagramname != null ?
                new ObjectParameter("diagramname", diagramname) :
                new ObjectParameter("diagramname", typeof(string));
    
            var owner_idParameter = owner_id.HasValue ?
                new ObjectParameter("owner_id", owner_id) :
                new ObjectParameter("owner_id", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("sp_helpdiagrams", diagramnameParameter, owner_idParameter);
        }
    
        /// <summary>
        /// Sends both the current name and the new name as separate string parameters under their
        /// own names.
        /// </summary>
        public virtual int sp_renamediagram(string diagramname, Nullable<int> owner_id, string new_diagramname)
        {
            var diagramnameParameter = diagramname != null ?
                new ObjectParameter("diagramname", diagramname) :
                new ObjectParameter("diagramname", typeof(string));
    
            var owner_idParameter = owner_id.HasValue ?
                new ObjectParameter("owner_id", owner_id) :
                new ObjectParameter("owner_id", typeof(int));
    
            var new_diagramnameParameter = new_diagramname != null ?
                new ObjectParameter("new_diagramname", new_diagramname) :
                new ObjectParameter("new_diagramname", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("sp_renamediagram", diagramnameParameter, owner_idParameter, new_diagramnameParameter);
        }
    
        /// <summary>
        /// Takes no parameters, so ExecuteFunction is given only the function import's name.
        /// </summary>
        public virtual int sp_upgraddiagrams()
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("sp_upgraddiagrams");
        }
    
        /// <summary>
        /// Parameter names keep their p_ prefixes and must match the function import as written.
        /// The int returned is the affected-row count, not a delivery status.
        /// </summary>
        public virtual int SendMail(string p_strSubject, string p_strRecipients, string p_from_address, string p_strBody, string p_cc)
        {
            var p_strSubjectParameter = p_strSubject != null ?
                new ObjectParameter("p_strSubject", p_strSubject) :
                new ObjectParameter("p_strSubject", typeof(string));
    
            var p_strRecipientsParameter = p_strRecipients != null ?
                new ObjectParameter("p_strRecipients", p_strRecipients) :
                new ObjectParameter("p_strRecipients", typeof(string));
    
            var p_from_addressParameter = p_from_address != null ?
                new ObjectParameter("p_from_address", p_from_address) :
                new ObjectParameter("p_from_address", typeof(string));
    
            var p_strBodyParameter = p_strBody != null ?
                new ObjectParameter("p_strBody", p_strBody) :
                new ObjectParameter("p_strBody", typeof(string));
    
            var p_ccParameter = p_cc != null ?
                new ObjectParameter("p_cc", p_cc) :
                new ObjectParameter("p_cc", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("SendMail", p_strSubjectParameter, p_strRecipientsParameter, p_from_addressParameter, p_strBodyParameter, p_ccParameter);
        }
    
        /// <summary>
        /// Takes no parameters and streams GetCustomerPricingPercentages_Result rows.
        /// </summary>
        public virtual ObjectResult<GetCustomerPricingPercentages_Result> GetCustomerPricingPercentages()
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<GetCustomerPricingPercentages_Result>("GetCustomerPricingPercentages");
        }
    
        /// <summary>
        /// Takes only the operator and returns a count, not rows, so any per-item outcome of the
        /// update is not visible to the caller.
        /// </summary>
        public virtual int UpdateCustomerInventoryByPercentages(Nullable<int> operatorLoginId)
        {
            var operatorLoginIdParameter = operatorLoginId.HasValue ?
                new ObjectParameter("OperatorLoginId", operatorLoginId) :
                new ObjectParameter("OperatorLoginId", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("UpdateCustomerInventoryByPercentages", operatorLoginIdParameter);
        }
    
        /// <summary>
        /// Keyed by a delivery id sent as an int. Rows come back in their own result class, not in
        /// WorkloadInventory_Result.
        /// </summary>
        public virtual ObjectResult<GetWorkloadInventoryForDispatches_Result> GetWorkloadInventoryForDispatches(Nullable<int> deliveryId)
        {
            var deliveryIdParameter = deliveryId.HasValue ?
                new ObjectParameter("DeliveryId", deliveryId) :
                new ObjectParameter("DeliveryId", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<GetWorkloadInventoryForDispatches_Result>("GetWorkloadInventoryForDispatches", deliveryIdParameter);
        }
    
        /// <summary>
        /// Five wrappers from here on take the same dispatchIds string but call different function
        /// imports. This one returns only a count, while UpdateDeliveryId and the three
        /// UpdateDispatchDelivery variants return rows.
        /// </summary>
        public virtual int UpdateDispatchDeliveryId(string dispatchIds)
        {
            var dispatchIdsParameter = dispatchIds != null ?
                new ObjectParameter("DispatchIds", dispatchIds) :
                new ObjectParameter("DispatchIds", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("UpdateDispatchDeliveryId", dispatchIdsParameter);
        }
    
        public virtual ObjectResult<UpdateDeliveryId_Result> UpdateDeliveryId(string dispatchIds)
        {
            var dispatchIdsParameter = dispatchIds != null ?
                new ObjectParameter("DispatchIds", dispatchIds) :
                new ObjectParameter("DispatchIds", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<UpdateDeliveryId_Result>("UpdateDeliveryId", dispatchIdsParameter);
        }
    
        /// <summary>
        /// The three UpdateDispatchDelivery methods all shape rows into
        /// UpdateDispatchDelivery_Result, so each property of that class needs a matching column in
        /// all three procedures' results.
        /// </summary>
        public virtual ObjectResult<UpdateDispatchDelivery_Result> UpdateDispatchDelivery(string dispatchIds)
        {
            var dispatchIdsParameter = dispatchIds != null ?
                new ObjectParameter("DispatchIds", dispatchIds) :
                new ObjectParameter("DispatchIds", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<UpdateDispatchDelivery_Result>("UpdateDispatchDelivery", dispatchIdsParameter);
        }
    
        public virtual ObjectResult<UpdateDispatchDelivery_Result> UpdateDispatchDelivery1(string dispatchIds)
        {
            var dispatchIdsParameter = dispatchIds != null ?
                new ObjectParameter("DispatchIds", dispatchIds) :
                new ObjectParameter("DispatchIds", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<UpdateDispatchDelivery_Result>("UpdateDispatchDelivery1", dispatchIdsParameter);
        }
    
        public virtual ObjectResult<UpdateDispatchDelivery_Result> UpdateDispatchDelivery2(string dispatchIds)
        {
            var dispatchIdsParameter = dispatchIds != null ?
                new ObjectParameter("DispatchIds", dispatchIds) :
                new ObjectParameter("DispatchIds", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<UpdateDispatchDelivery_Result>("UpdateDispatchDelivery2", dispatchIdsParameter);
        }
    
        /// <summary>
        /// Here dispatchId is a string, unlike the int id used by GetWorkloadInventoryForDispatch,
        /// so the value goes to the procedure as text and is not checked as a number.
        /// </summary>
        public virtual ObjectResult<GetWorkloadInventoryForDispatches2016_Result> GetWorkloadInventoryForDispatches2016(string dispatchId)
        {
            var dispatchIdParameter = dispatchId != null ?
                new ObjectParameter("DispatchId", dispatchId) :
                new ObjectParameter("DispatchId", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<GetWorkloadInventoryForDispatches2016_Result>("GetWorkloadInventoryForDispatches2016", dispatchIdParameter);
        }
    
        /// <summary>
        /// Takes the dispatch id as a string and returns only the affected-row count.
        /// </summary>
        public virtual int UpdateCondemnedPrintedForDispatches(string dispatchId)
        {
            var dispatchIdParameter = dispatchId != null ?
                new ObjectParameter("DispatchId", dispatchId) :
                new ObjectParameter("DispatchId", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("UpdateCondemnedPrintedForDispatches", dispatchIdParameter);
        }
    
        /// <summary>
        /// bagIds is one string passed unchanged. Any several ids it carries are separated out by
        /// the procedure, not here.
        /// </summary>
        public virtual ObjectResult<GetDeliveryNoteCategoriesByBagSeal_Result> GetDeliveryNoteCategoriesByBagSeal(string bagIds)
        {
            var bagIdsParameter = bagIds != null ?
                new ObjectParameter("BagIds", bagIds) :
                new ObjectParameter("BagIds", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<GetDeliveryNoteCategoriesByBagSeal_Result>("GetDeliveryNoteCategoriesByBagSeal", bagIdsParameter);
        }
    
        public virtual ObjectResult<GetWorkloadInventoryForDelivery_Result> GetWorkloadInventoryForDelivery(Nullable<int> deliveryId)
        {
            var deliveryIdParameter = deliveryId.HasValue ?
                new ObjectParameter("DeliveryId", deliveryId) :
                new ObjectParameter("DeliveryId", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<GetWorkloadInventoryForDelivery_Result>("GetWorkloadInventoryForDelivery", deliveryIdParameter);
        }
    
        /// <summary>
        /// The parameter name is spelled Customerid with a lowercase i, and it must match the
        /// function import exactly as written.
        /// </summary>
        public virtual ObjectResult<GetDispatchesReadyToPrint_Result> GetDispatchesReadyToPrint(Nullable<int> customerid)
        {
            var customeridParameter = customerid.HasValue ?
                new ObjectParameter("Customerid", customerid) :
                new ObjectParameter("Customerid", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<GetDispatchesReadyToPrint_Result>("GetDispatchesReadyToPrint", customeridParameter);
        }
    
        /// <summary>
        /// Both dates travel as strings with no DateTime conversion here, so their format must be
        /// one the procedure accepts. A null for either date is sent as NULL.
        /// </summary>
        public virtual ObjectResult<GetDispatchesReadyToExport_Result> GetDispatchesReadyToExport(string startDate, string endDate)
        {
            var startDateParameter = startDate != null ?
                new ObjectParameter("startDate", startDate) :
                new ObjectParameter("startDate", typeof(string));
    
            var endDateParameter = endDate != null ?
                new ObjectParameter("endDate", endDate) :
                new ObjectParameter("endDate", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<GetDispatchesReadyToExport_Result>("GetDispatchesReadyToExport", startDateParameter, endDateParameter);
        }
    
        /// <summary>
        /// With ObjectResult&lt;string&gt;, each row yields the single string from its column, with
        /// no complex type involved, which is why the registration loop skips string. The parameter
        /// name is workloadId in camel case.
        /// </summary>
        public virtual ObjectResult<string> GetCustomerEmail(Nullable<int> workloadId)
        {
            var workloadIdParameter = workloadId.HasValue ?
                new ObjectParameter("workloadId", workloadId) :
                new ObjectParameter("workloadId", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<string>("GetCustomerEmail", workloadIdParameter);
        }
    
        /// <summary>
        /// With ObjectResult&lt;int?&gt;, a row whose value is NULL yields null. Read with
        /// FirstOrDefault, an empty result and a NULL row both give null and cannot be told apart.
        /// </summary>
        public virtual ObjectResult<Nullable<int>> CheckCustomerInventoryCost(string itemType, Nullable<int> workloadid)
        {
            var itemTypeParameter = itemType != null ?
                new ObjectParameter("itemType", itemType) :
                new ObjectParameter("itemType", typeof(string));
    
            var workloadidParameter = workloadid.HasValue ?
                new ObjectParameter("workloadid", workloadid) :
                new ObjectParameter("workloadid", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Nullable<int>>("CheckCustomerInventoryCost", itemTypeParameter, workloadidParameter);
        }
    
        /// <summary>
        /// Adds an itemTypeCategory string to the itemType and workloadid of
        /// CheckCustomerInventoryCost and runs a separate function import.
        /// </summary>
        public virtual ObjectResult<Nullable<int>> CheckCustomerInventoryItemCost(string itemType, string itemTypeCategory, Nullable<int> workloadid)
        {
            var itemTypeParameter = itemType != null ?
                new ObjectParameter("itemType", itemType) :
                new ObjectParameter("itemType", typeof(string));
    
            var itemTypeCategoryParameter = itemTypeCategory != null ?
                new ObjectParameter("itemTypeCategory", itemTypeCategory) :
                new ObjectParameter("itemTypeCategory", typeof(string));
    
            var workloadidParameter = workloadid.HasValue ?
                new ObjectParameter("workloadid", workloadid) :
                new ObjectParameter("workloadid", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Nullable<int>>("CheckCustomerInventoryItemCost", itemTypeParameter, itemTypeCategoryParameter, workloadidParameter);
        }
    
        /// <summary>
        /// Takes the item type as an int id instead of a string. Otherwise it behaves as the two
        /// cost checks above.
        /// </summary>
        public virtual ObjectResult<Nullable<int>> CheckCustomerInventoryItemSizeCost(Nullable<int> itemTypeId, Nullable<int> workloadid)
        {
            var itemTypeIdParameter = itemTypeId.HasValue ?
                new ObjectParameter("itemTypeId", itemTypeId) :
                new ObjectParameter("itemTypeId", typeof(int));
    
            var workloadidParameter = workloadid.HasValue ?
                new ObjectParameter("workloadid", workloadid) :
                new ObjectParameter("workloadid", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Nullable<int>>("CheckCustomerInventoryItemSizeCost", itemTypeIdParameter, workloadidParameter);
        }
    
        /// <summary>
        /// Same shape as GetCustomerEmail: one camel-case workloadId parameter and a stream of
        /// plain strings.
        /// </summary>
        public virtual ObjectResult<string> GetCustomerCCEmail(Nullable<int> workloadId)
        {
            var workloadIdParameter = workloadId.HasValue ?
                new ObjectParameter("workloadId", workloadId) :
                new ObjectParameter("workloadId", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<string>("GetCustomerCCEmail", workloadIdParameter);
        }
    
        /// <summary>
        /// Mixes an int deliveryId with a string dispatchId. Each is nulled independently, and only
        /// a count comes back.
        /// </summary>
        public virtual int UpdateCondemnedPrintedForDelivery(Nullable<int> deliveryId, string dispatchId)
        {
            var deliveryIdParameter = deliveryId.HasValue ?
                new ObjectParameter("DeliveryId", deliveryId) :
                new ObjectParameter("DeliveryId", typeof(int));
    
            var dispatchIdParameter = dispatchId != null ?
                new ObjectParameter("DispatchId", dispatchId) :
                new ObjectParameter("DispatchId", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("UpdateCondemnedPrintedForDelivery", deliveryIdParameter, dispatchIdParameter);
        }
    
        /// <summary>
        /// Takes dates as strings, like GetDispatchesReadyToExport, with the same rule that the
        /// procedure decides which formats it accepts.
        /// </summary>
        public virtual ObjectResult<GetDuplicatePrelists_Result> GetDuplicatePrelists(string startDate, string endDate)
        {
            var startDateParameter = startDate != null ?
                new ObjectParameter("startDate", startDate) :
                new ObjectParameter("startDate", typeof(string));
    
            var endDateParameter = endDate != null ?
                new ObjectParameter("endDate", endDate) :
                new ObjectParameter("endDate", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<GetDuplicatePrelists_Result>("GetDuplicatePrelists", startDateParameter, endDateParameter);
        }
    
        /// <summary>
        /// Returns only the affected-row count. No row data comes back, so a caller that needs the
        /// stored record must read DispatchOperators by DeliveryId afterwards.
        /// </summary>
        public virtual int CreateDeliveryOperator(Nullable<int> deliveryId, Nullable<int> operatorLoginId, string deviceName, string posPrinter)
        {
            var deliveryIdParameter = deliveryId.HasValue ?
                new ObjectParameter("DeliveryId", deliveryId) :
                new ObjectParameter("DeliveryId", typeof(int));
    
            var operatorLoginIdParameter = operatorLoginId.HasValue ?
                new ObjectParameter("OperatorLoginId", operatorLoginId) :
                new ObjectParameter("OperatorLoginId", typeof(int));
    
            var deviceNameParameter = deviceName != null ?
                new ObjectParameter("DeviceName", deviceName) :
                new ObjectParameter("DeviceName", typeof(string));
    
            var posPrinterParameter = posPrinter != null ?
                new ObjectParameter("PosPrinter", posPrinter) :
                new ObjectParameter("PosPrinter", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("CreateDeliveryOperator", deliveryIdParameter, operatorLoginIdParameter, deviceNameParameter, posPrinterParameter);
        }
    
        /// <summary>
        /// Returns a stream of plain strings, one per row. The parameter name keeps its p_ prefix.
        /// </summary>
        public virtual ObjectResult<string> rptOutstandingOrders(Nullable<int> p_CustomerID)
        {
            var p_CustomerIDParameter = p_CustomerID.HasValue ?
                new ObjectParameter("p_CustomerID", p_CustomerID) :
                new ObjectParameter("p_CustomerID", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<string>("rptOutstandingOrders", p_CustomerIDParameter);
        }
    
        /// <summary>
        /// Both dates are strings passed as given. A null customer id or date is sent as a NULL of
        /// its type, and the rows come back as rptOutstandingOrders_Items_Result.
        /// </summary>
        public virtual ObjectResult<rptOutstandingOrders_Items_Result> rptOutstandingOrders_Items(Nullable<int> p_CustomerID, string p_StartDate, string p_EndDate)
        {
            var p_CustomerIDParameter = p_CustomerID.HasValue ?
                new ObjectParameter("p_CustomerID", p_CustomerID) :
                new ObjectParameter("p_CustomerID", typeof(int));
    
            var p_StartDateParameter = p_StartDate != null ?
                new ObjectParameter("p_StartDate", p_StartDate) :
                new ObjectParameter("p_StartDate", typeof(string));
    
            var p_EndDateParameter = p_EndDate != null ?
                new ObjectParameter("p_EndDate", p_EndDate) :
                new ObjectParameter("p_EndDate", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<rptOutstandingOrders_Items_Result>("rptOutstandingOrders_Items", p_CustomerIDParameter, p_StartDateParameter, p_EndDateParameter);
        }
    }
}
