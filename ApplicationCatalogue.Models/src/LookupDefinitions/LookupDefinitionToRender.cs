/*
 * Static properties that each build a new lookup definition describing one dropdown control: its
 * caption, control id, form field name, placeholder text, whether several values may be picked,
 * whether a value is required, and sometimes an "add" link. Every getter constructs a fresh
 * instance on each read, so a caller can fill Options or change settings without touching what
 * another caller gets. ReferenceTableInstanceType is the one definition here that fills its own
 * options, from the InstanceType enum, sorted by caption; the rest leave Options empty for the
 * caller to fill. SystemDataServerIPAddress returns a LookupDefinition of IPAddressSelectOptions
 * instead of this class, so its options also carry a ServerId. Where a definition sets no Name or
 * ControlId, as with the application group, CPU type and load balancer ones, that string stays
 * null.
 */
using ApplicationCatalogue.Models.Enumerations;
using MVC.Utilities.Helpers;
using System;

namespace ApplicationCatalogue.Models.LookupDefinitions;

/// <seealso cref="ApplicationCatalogue.Models.LookupDefinitions.LookupDefinition&lt;ApplicationCatalogue.Models.LookupDefinitions.ExtendedSelectOption&gt;" />
public class LookupDefinitionToRender: LookupDefinition<ExtendedSelectOption>
{
    /// <summary>
    /// Gets the apply application group.
    /// </summary>
    /// <value>The apply application group.</value>
    public static LookupDefinitionToRender ReferenceTableApplicationGroup { get => new LookupDefinitionToRender()
    {
        Caption = "Application Group:",
        MultiSelect = false,
        Name = "ApplicationGroupId",
        Required = true
    }; }

    /// <summary>
    /// Gets the hosted in options.
    /// </summary>
    /// <value>The hosted in options.</value>
    public static LookupDefinitionToRender ReferenceTableCloudProvider { get => new LookupDefinitionToRender()
    {
        Caption = "Hosted in:",
        ControlId = "CloudProvider",
        MultiSelect = false,
        Name = "CloudProviderId",
        PlaceHolder = "Select a provider from the list (optional)",
        Required = false
    }; }

    /// <summary>
    /// Gets the cpu architecture.
    /// </summary>
    /// <value>The cpu architecture.</value>
    public static LookupDefinitionToRender ReferenceTableCPUType { get => new LookupDefinitionToRender()
    {
        Caption = "CPU Architecture:",
        ControlId = "CPUArchitectureId",
        MultiSelect = false,
        PlaceHolder = "Please select a CPU Architecture",
        Required = true
    }; }

    /// <summary>
    /// Gets the DotNet frameworks.
    /// </summary>
    /// <value>The DotNet frameworks.</value>
    public static LookupDefinitionToRender ReferenceTableDotNetFramework { get => new LookupDefinitionToRender()
    {
        Caption = ".NET Frameworks:",
        ControlId = "ddlDotNetFramework",
        CustomRenderer = true,
        MultiSelect = true,
        Name = "DotNetFramework",
        PlaceHolder = "Please select the frameworks used",
        Required = false
    }; }

    /// <summary>
    /// Gets the instance types.
    /// </summary>
    /// <value>The instance types.</value>
    public static LookupDefinitionToRender ReferenceTableInstanceType
    {
        // The options are rebuilt from the enum on every read, so each caller gets its own list
        // and can edit it freely.
        get
        {
            // AdditionalStyles has only a getter, so this collection initializer adds
            // "instance-type" to the list the new object already holds rather than assigning a new
            // list.
            LookupDefinitionToRender Returnvalue = new LookupDefinitionToRender()
            {
                AdditionalStyles = { "instance-type" },
                Caption = "Instance Type:",
                ControlId = "ddlInstanceType",
                MultiSelect = false,
                Name = "InstanceType",
                Required = true
            };

            // One option is produced for each value that Enum.GetValues returns for InstanceType.
            foreach (InstanceType Value in Enum.GetValues(typeof(InstanceType)))
            {
                // The option comes from Options.New() and is typed as ExtendedSelectOption, so the
                // Caption, Value, Id and DataItems set below are all available on it.
                var Option = Returnvalue.Options.New();
                // The visible caption is the enum value's display string from EnumHelper, not its
                // identifier, and it is also the key the sort below uses.
                Option.Caption = EnumHelper.GetDisplayString(Value);
                // Value and Id both take the enum's underlying integer; a member whose value is 3
                // yields Value 3 and Id 3.
                Option.Value = (int)Value;
                Option.Id = (int)Value;
                // The entry "data-item-style" stores the display style EnumHelper gives for this
                // enum value in the option's DataItems dictionary.
                Option.DataItems.Add("data-item-style", EnumHelper.GetDisplayStyle(Value));
            }

            // The sort compares captions ordinally and ignores case, so the list follows display
            // text rather than enum number; captions "b" and "A" end up ordered "A", "b".
            Returnvalue.Options.Sort((Left, Right) => string.Compare(Left.Caption, Right.Caption, StringComparison.OrdinalIgnoreCase));

            // The caller receives a definition whose options are already filled and sorted.
            return Returnvalue;
        }
    }

    /// <summary>
    /// Gets the operating system.
    /// </summary>
    /// <value>The operating system.</value>
    public static LookupDefinitionToRender ReferenceTableOperatingSystem { get => new LookupDefinitionToRender()
    {
        Caption = "Operating System:",
        ControlId = "ddlOperationSystem",
        MultiSelect = false,
        Name = "OperatingSystemId",
        Required = false
    }; }

    /// <summary>
    /// Gets the reference table serverless provider.
    /// </summary>
    /// <value>The reference table serverless provider.</value>
    public static LookupDefinitionToRender ReferenceTableServerlessProvider { get => new LookupDefinitionToRender()
    {
        Caption = "Serverless Provider",
        ControlId = "ddlServerlessProvider",
        MultiSelect = false,
        Name = "ServerlessProviderId",
        Required = false
    }; }

    /// <summary>
    /// Gets the languages.
    /// </summary>
    /// <value>The languages.</value>
    public static LookupDefinitionToRender ReferenceTableLanguages { get => new LookupDefinitionToRender()
    {
        AddItem = new LookupAddItem()
        {
            Caption = "Add Language",
            ModalId = "mdlAddLanguage",
            TogglesModal = true
        },
        Caption = "Languages Used:",
        ControlId = "ddlLanguagesUsed",
        MultiSelect = true,
        Name = "LanguagesUsed",
        Required = true
    }; }

    /// <summary>
    /// Gets the apply virtualisation software.
    /// </summary>
    /// <value>The apply virtualisation software.</value>
    public static LookupDefinitionToRender ReferenceTableVirtualizationSoftware { get => new LookupDefinitionToRender()
    {
        Caption = "Virtual Machine Software",
        ControlId = "ddlVirtualServerSoftware",
        MultiSelect = false,
        Name = "VirtualizationSoftwareId",
        Required = false
    }; }

    /// <summary>
    /// Gets the database servers.
    /// </summary>
    /// <value>The database servers.</value>
    public static LookupDefinitionToRender ServerRoleDatabaseServer { get => new LookupDefinitionToRender()
    {
        Caption = "Database Servers:",
        ControlId = "ddlDatabaseSerer",
        MultiSelect = false,
        Name = "DatabaseServerId",
        Required = false
    }; }

    /// <summary>
    /// Gets the load balanced by.
    /// </summary>
    /// <value>The load balanced by.</value>
    public static LookupDefinitionToRender ServerRoleLoadBalancer { get => new LookupDefinitionToRender()
    {
        Caption = "Load balanced by:",
        MultiSelect = false,
        Name = "LoadBalancedBy",
        Required = false
    }; }

    /// <summary>
    /// Gets the systems.
    /// </summary>
    /// <value>The systems.</value>
    public static LookupDefinitionToRender SystemDataApplication { get => new LookupDefinitionToRender()
    {
        Caption = "Applications:",
        ControlId = "ddlApplications",
        MultiSelect = true,
        Name = "AssociatedApplications",
        PlaceHolder = "List of available applications",
        Required = false
    }; }

    /// <summary>
    /// Gets the apply associated solution.
    /// </summary>
    /// <value>The associated solution.</value>
    public static LookupDefinitionToRender SystemDataApplicationSolution { get => new LookupDefinitionToRender()
    {
        AddItem = new LookupAddItem()
        {
            Caption = "Add Solution",
            Controller = "Solutions",
            TogglesModal = false
        },
        Caption = "Solution:",
        ControlId = "ddlSolution",
        MultiSelect = false,
        Name = "SolutionId",
        PlaceHolder = "Select the solution that this application belongs to",
        Required = true
    }; }

        /// <summary>
        /// Gets the product specialist.
        /// </summary>
        /// <value>The product specialist.</value>
        public static LookupDefinitionToRender SystemDataApplicationProductSpecialist { get => new LookupDefinitionToRender()
    {
        Caption = "Product Specialists:",
        ControlId = "ddlProductSpecialists",
        MultiSelect = true,
        Name = "ProductSpecialists",
        PlaceHolder = "Application Contacts",
        Required = false,
        CustomRenderer = true
    }; }

    /// <summary>
    /// Gets the server ip address.
    /// </summary>
    /// <value>The server ip address.</value>
    public static LookupDefinition<IPAddressSelectOptions> SystemDataServerIPAddress { get => new LookupDefinition<IPAddressSelectOptions>()
    {
        Caption = "IP Address:",
        ControlId = "ddlIPAddress",
        Hint = "* means fixed IP Address, and leave blank if the site is not bound to a specific address",
        MultiSelect = false,
        Name = "LinkedIPAddress",
        PlaceHolder = "Select the IP Address this site is bound to.",
        Required = false
    }; }
}
