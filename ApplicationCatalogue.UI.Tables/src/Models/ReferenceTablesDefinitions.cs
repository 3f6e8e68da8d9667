/*
 * Defines the tables that list reference-table entries, with one definition class per entry type
 * and a static class of factory methods that construct them. Each definition constructor adds its
 * columns through AddColumn, given a heading and a function that turns one entry into cell text.
 * It then adds the row buttons with AddButtonColumn, passing the enum member for that table. Text
 * taken from entries is HTML-encoded before it reaches the cell, while counts, dates and icon
 * markup are built as HTML. The model types are written with their full namespace because this
 * file does not import it.
 */
using System;
using System.Collections.Generic;
using System.Net;

using ApplicationCatalogue.Models.Data.Base;
using ApplicationCatalogue.Models.Display;
using ApplicationCatalogue.UI.Tables.Models.Base;
using ApplicationCatalogue.UI.Tables.Models.ReferenceTableDefinitions;

using Data.Access.Interfaces;

using MVC.Utilities.Helpers;

namespace ApplicationCatalogue.UI.Tables.Models
{
    /// <summary>
    /// The constructor is private and is never called here, so the class serves only as a holder
    /// for the static factory methods below.
    /// </summary>
    public class ReferenceTableDefinition: BaseTableDefinition<BaseListItem>
    {
        //--------------------------------------------------

        private ReferenceTableDefinition(IDataItems<BaseListItem> DataItems) : base(DataItems) { }

        //--------------------------------------------------

        public static ReferenceTableDefinitionReferenceTableApplicationGroup ReferenceTableApplicationGroup(IDataItems<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableApplicationGroup> DataItems) { return new ReferenceTableDefinitionReferenceTableApplicationGroup(DataItems); }

        public static ReferenceTableDefinitionReferenceTableCloudProvider ReferenceTableCloudProvider(IDataItems<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableCloudProvider> DataItems) { return new ReferenceTableDefinitionReferenceTableCloudProvider(DataItems); }

        public static ReferenceTableDefinitionReferenceTableCPUType ReferenceTableCPUType(IDataItems<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableCPUType> DataItems) { return new ReferenceTableDefinitionReferenceTableCPUType(DataItems); }

        public static ReferenceTableDefinitionReferenceTableDotNetFramework ReferenceTableDotNetFramework(IDataItems<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableDotNetFramework> DataItems) { return new ReferenceTableDefinitionReferenceTableDotNetFramework(DataItems); }

        public static ReferenceTableDefinitionReferenceTableInstanceType ReferenceTableInstanceType(IDataItems<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableInstanceType> DataItems) { return new ReferenceTableDefinitionReferenceTableInstanceType(DataItems); }

        public static ReferenceTableDefinitionReferenceTableLanguages ReferenceTableLanguages(IDataItems<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableLanguages> DataItems) { return new ReferenceTableDefinitionReferenceTableLanguages(DataItems); }

        public static ReferenceTableDefinitionReferenceTableMessageQueueProvider ReferenceTableMessageQueueProvider(IDataItems<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableMessageQueueProvider> DataItems) { return new ReferenceTableDefinitionReferenceTableMessageQueueProvider(DataItems); }

        public static ReferenceTableDefinitionReferenceTableOperatingSystem ReferenceTableOperatingSystem(IDataItems<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableOperatingSystem> DataItems) { return new ReferenceTableDefinitionReferenceTableOperatingSystem(DataItems); }

        public static ReferenceTableDefinitionReferenceTableServerlessProvider ReferenceTableServerlessProvider(IDataItems<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableServerlessProvider> DataItems) { return new ReferenceTableDefinitionReferenceTableServerlessProvider(DataItems); }

        public static ReferenceTableDefinitionReferenceTableServerRole ReferenceTableServerRole(IDataItems<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableServerRole> DataItems) { return new ReferenceTableDefinitionReferenceTableServerRole(DataItems); }

        public static ReferenceTableDefinitionReferenceTableThirdPartyDependencies ReferenceTableThirdPartyDependencies(IDataItems<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableThirdPartyDependency> DataItems) { return new ReferenceTableDefinitionReferenceTableThirdPartyDependencies(DataItems); }

        public static ReferenceTableDefinitionReferenceTableVirtualizationSoftware ReferenceTableVirtualizationSoftware(IDataItems<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableVirtualizationSoftware> DataItems) { return new ReferenceTableDefinitionReferenceTableVirtualizationSoftware(DataItems); }
    }
}

namespace ApplicationCatalogue.UI.Tables.Models.ReferenceTableDefinitions
{
    /// <summary>
    /// Adds three columns: the encoded group name, the encoded description, and the number of
    /// applications in the group.
    /// </summary>
    public class ReferenceTableDefinitionReferenceTableApplicationGroup : BaseReferenceTableDefinition<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableApplicationGroup>
    {
        public ReferenceTableDefinitionReferenceTableApplicationGroup(IDataItems<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableApplicationGroup> DataItems) : base(DataItems)
        {
            // The name is encoded so that characters such as < or & in a stored value show as text
            // rather than as markup.
            AddColumn("Group Name", T => WebUtility.HtmlEncode(T.GroupName));
            AddColumn("Description", T => WebUtility.HtmlEncode(T.GroupDescription));
            // UsageCount is a number, so ToString produces no markup and needs no encoding.
            AddColumn("Number of Applications in Group", T => T.UsageCount.ToString());
            // Passes true here, as does every other definition in this file except the .NET
            // framework table, which passes false.
            AddButtonColumn(ApplicationCatalogue.Models.Enumerations.ReferenceTable.ApplicationGroup, true);
        }
    }

    /// <summary>
    /// Adds the encoded provider name, a usage count under a literal heading, and the button
    /// column.
    /// </summary>
    public class ReferenceTableDefinitionReferenceTableCloudProvider : BaseReferenceTableDefinition<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableCloudProvider>
    {
        public ReferenceTableDefinitionReferenceTableCloudProvider(IDataItems<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableCloudProvider> DataItems) : base(DataItems)
        {
            AddColumn("Cloud Provider", T => WebUtility.HtmlEncode(T.ProviderName));
            AddColumn("Usage", T => T.UsageCount.ToString());
            AddButtonColumn(ApplicationCatalogue.Models.Enumerations.ReferenceTable.CloudProvider, true);
        }
    }

    /// <summary>
    /// Follows the same name, usage and buttons pattern as the cloud provider table, keyed on CPU
    /// architecture.
    /// </summary>
    public class ReferenceTableDefinitionReferenceTableCPUType : BaseReferenceTableDefinition<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableCPUType>
    {
        public ReferenceTableDefinitionReferenceTableCPUType(IDataItems<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableCPUType> DataItems) : base(DataItems)
        {
            AddColumn("CPU Architecture", T => WebUtility.HtmlEncode(T.CPUArchitecture));
            AddColumn("Usage", T => T.UsageCount.ToString());
            AddButtonColumn(ApplicationCatalogue.Models.Enumerations.ReferenceTable.CPUType, true);
        }
    }

    public class ReferenceTableDefinitionReferenceTableDotNetFramework : BaseReferenceTableDefinition<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableDotNetFramework>
    {
        public ReferenceTableDefinitionReferenceTableDotNetFramework(IDataItems<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableDotNetFramework> DataItems) : base(DataItems)
        {
            AddColumn(".NET Version", T => WebUtility.HtmlEncode(T.DotNetVersion));
            // The date cell comes from GetDateDisplayWithStyle, given the entry's DisplayClass,
            // and is not encoded here, so that helper's output goes into the cell as markup.
            AddColumn("End of support (if known)", T => GetDateDisplayWithStyle(T.EndOfSupport, T.DisplayClass));
            // UsageCountTitle is the shared heading for usage columns; the application group,
            // cloud provider, CPU type, instance type and language tables use their own literal
            // headings instead.
            AddColumn(UsageCountTitle, T => T.UsageCount.ToString());
            AddButtonColumn(ApplicationCatalogue.Models.Enumerations.ReferenceTable.DotNetFramework, false);
        }
    }

    public class ReferenceTableDefinitionReferenceTableInstanceType : BaseReferenceTableDefinition<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableInstanceType>
    {
        public ReferenceTableDefinitionReferenceTableInstanceType(IDataItems<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableInstanceType> DataItems) : base(DataItems)
        {
            // Builds an icon followed by the encoded type name, with the icon's CSS class looked
            // up from the entry's Id.
            AddColumn("Instance Type", T => {
                // Casting an int to an enum does no range check. An Id of 3, for example, becomes
                // the member whose value is 3, and an Id with no matching member still produces an
                // enum value that is passed to GetDisplayStyle.
                var InstanceType = (ApplicationCatalogue.Models.Enumerations.InstanceType)T.Id;
                // Only the type name is encoded; the style string from EnumHelper is placed in the
                // class attribute as returned, followed by me-1.
                return "<i class=\"" + EnumHelper.GetDisplayStyle(InstanceType) + " me-1\"></i>" + WebUtility.HtmlEncode(T.InstanceType);
            });

            // Unlike most tables here, this one labels its usage column Count.
            AddColumn("Count", T => T.UsageCount.ToString());
            AddButtonColumn(ApplicationCatalogue.Models.Enumerations.ReferenceTable.InstanceType, true);
        }
    }

    public class ReferenceTableDefinitionReferenceTableLanguages : BaseReferenceTableDefinition<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableLanguages>
    {
        public ReferenceTableDefinitionReferenceTableLanguages(IDataItems<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableLanguages> DataItems) : base(DataItems)
        {
            // Name and version appear as separate encoded columns, so two entries with the same
            // language but different versions take up two rows.
            AddColumn("Language", R => WebUtility.HtmlEncode(R.Name));
            AddColumn("Version", R => WebUtility.HtmlEncode(R.Version));
            // The format #,##0 adds group separators under the current culture, so with comma
            // grouping 1234 shows as 1,234 and 0 shows as 0. The other tables use plain ToString.
            AddColumn("Used by", R => R.UsageCount.ToString("#,##0"));
            AddButtonColumn(ApplicationCatalogue.Models.Enumerations.ReferenceTable.Languages, true);
        }
    }

    public class ReferenceTableDefinitionReferenceTableMessageQueueProvider : BaseReferenceTableDefinition<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableMessageQueueProvider>
    {
        public ReferenceTableDefinitionReferenceTableMessageQueueProvider(IDataItems<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableMessageQueueProvider> DataItems) : base(DataItems)
        {
            // Follows the shared pattern: the encoded provider name, the usage count under the
            // shared heading, and the button column.
            AddColumn("Message Queue Provider", T => WebUtility.HtmlEncode(T.ProviderName));
            AddColumn(UsageCountTitle, T => T.UsageCount.ToString());
            AddButtonColumn(ApplicationCatalogue.Models.Enumerations.ReferenceTable.MessageQueueProvider, true);
        }
    }


    public class ReferenceTableDefinitionReferenceTableOperatingSystem : BaseReferenceTableDefinition<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableOperatingSystem>
    {
        public ReferenceTableDefinitionReferenceTableOperatingSystem(IDataItems<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableOperatingSystem> DataItems) : base(DataItems)
        {
            // The operating system name is encoded in the same way as the other text columns.
            AddColumn("Operating System", T => WebUtility.HtmlEncode(T.OperatingSystem));
            AddColumn(UsageCountTitle, T => T.UsageCount.ToString());
            AddButtonColumn(ApplicationCatalogue.Models.Enumerations.ReferenceTable.OperatingSystem, true);
        }
    }

    public class ReferenceTableDefinitionReferenceTableServerlessProvider : BaseReferenceTableDefinition<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableServerlessProvider>
    {
        public ReferenceTableDefinitionReferenceTableServerlessProvider(IDataItems<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableServerlessProvider> DataItems) : base(DataItems)
        {
            // Has the same layout as the message queue provider table, keyed on the serverless
            // provider enum member.
            AddColumn("Serverless Provider", T => WebUtility.HtmlEncode(T.ProviderName));
            AddColumn(UsageCountTitle, T => T.UsageCount.ToString());
            AddButtonColumn(ApplicationCatalogue.Models.Enumerations.ReferenceTable.ServerlessProvider, true);
        }
    }

    public class ReferenceTableDefinitionReferenceTableServerRole : BaseReferenceTableDefinition<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableServerRole>
    {
        public ReferenceTableDefinitionReferenceTableServerRole(IDataItems<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableServerRole> DataItems) : base(DataItems)
        {
            // The role name is encoded, and the remaining columns follow the shared pattern.
            AddColumn("Server Role", T => WebUtility.HtmlEncode(T.RoleName));
            AddColumn(UsageCountTitle, T => T.UsageCount.ToString());
            AddButtonColumn(ApplicationCatalogue.Models.Enumerations.ReferenceTable.ServerRole, true);
        }
    }

    public class ReferenceTableDefinitionReferenceTableVirtualizationSoftware : BaseReferenceTableDefinition<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableVirtualizationSoftware>
    {
        public ReferenceTableDefinitionReferenceTableVirtualizationSoftware(IDataItems<ApplicationCatalogue.Models.ReferenceTables.ReferenceTableVirtualizationSoftware> DataItems) : base(DataItems)
        {
            AddColumn("Product Name", R => WebUtility.HtmlEncode(R.ProductName));
            // The null-coalescing operator turns a missing cloud provider into an empty string, so
            // entries without a provider get a blank cell.
            AddColumn("Cloud Provider", R => WebUtility.HtmlEncode(R.CloudProvider ?? ""));
            // Uses the same date helper as the .NET framework table, styled by this entry's
            // DisplayClass.
            AddColumn("License Expiry", R => GetDateDisplayWithStyle(R.LicenseExpiry, R.DisplayClass));
            AddColumn(UsageCountTitle, T => T.UsageCount.ToString());
            AddButtonColumn(ApplicationCatalogue.Models.Enumerations.ReferenceTable.VirtualizationSoftware, true);
        }
    }
}
