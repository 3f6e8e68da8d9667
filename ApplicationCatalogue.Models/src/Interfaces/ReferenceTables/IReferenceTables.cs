/*
 * Defines one interface per reference table. Each extends the empty IReferenceTable, which is
 * itself IDataItem<int>, so code can handle any table's values by their int id and then read the
 * table-specific columns. Several tables share a shape, such as the three with a ProviderName, yet
 * keep separate interfaces so they cannot be mixed.
 */
using ApplicationCatalogue.Models.Interfaces.UI_Interfaces;
using Data.Access.Interfaces.Generics;
using System;

namespace ApplicationCatalogue.Models.Interfaces.ReferenceTables
{
    /// <summary>
    /// The contract shared by every reference table value and its save model
    /// </summary>
    public interface IReferenceTable : IDataItem<int>
    {
    }

    public interface IReferenceTableApplicationGroup : IReferenceTable, IDataItem<int>
    {
        string GroupDescription { get; set; }
        string GroupName { get; set; }
    }

    public interface IReferenceTableCPUType : IReferenceTable, IDataItem<int>
    {
        string CPUArchitecture { get; set; }
    }

    public interface IReferenceTableCloudProvider : IReferenceTable, IDataItem<int>
    {
        string ProviderName { get; set; }
    }

    /// <summary>
    /// Besides the product name, it stores a default instance name and port, the port as an int.
    /// </summary>
    public interface IReferenceTableDatabaseSoftware : IReferenceTable, IDataItem<int>
    {
        string DefaultInstanceName { get; set; }
        int DefaultInstancePort { get; set; }
        string ProductName { get; set; }
    }

    /// <summary>
    /// EndOfSupport is nullable, so a version may have no end date recorded.
    /// </summary>
    public interface IReferenceTableDotNetFramework : IReferenceTable, IDataItem<int>
    {
        DateTime? EndOfSupport { get; set; }
        string DotNetVersion { get; set; }
    }
    public interface IReferenceTableInstanceType : IReferenceTable, IDataItem<int>
    {
        /// <summary>
        /// InstanceType is a string here, unlike the InstanceType type that servers, databases and
        /// sites use.
        /// </summary>
        string InstanceType { get; set; }
    }

    public interface IReferenceTableLanguage : IReferenceTable, IDataItem<int>
    {
        string Name { get; set; }
        string Notes { get; set; }
        string Version { get; set; }
    }

    public interface IReferenceTableMessageQueueProvider : IReferenceTable, IDataItem<int>
    {
        string ProviderName { get; set; }
    }

    public interface IReferenceTableOperatingSystem : IReferenceTable, IDataItem<int>
    {
        string OperatingSystem { get; set; }
    }


    public interface IReferenceTableServerRole : IReferenceTable, IDataItem<int>
    {
        string RoleName { get; set; }
    }

    public interface IReferenceTableServerlessProvider : IReferenceTable, IDataItem<int>
    {
        string ProviderName { get; set; }
    }

    public interface IReferenceTableThirdPartyDependency : IReferenceTable, IDataItem<int>
    {
        string DependencyName { get; set; }
        string Notes { get; set; }
    }

    public interface IReferenceTableVirtualizationSoftware : IReferenceTable, IDataItem<int>
    {
        /// <summary>
        /// CloudProviderId is a nullable int, so a product may have no value there. LicenseExpiry
        /// is likewise optional.
        /// </summary>
        int? CloudProviderId { get; set; }
        DateTime? LicenseExpiry { get; set; }
        string Notes { get; set; }
        string ProductName { get; set; }
    }
}
