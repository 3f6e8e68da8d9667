/*
 * Two numbered enumerations. ReferenceTable lists the lookup tables, and each one is tagged with a
 * display name and an icon style string. SystemData lists four other kinds of data. Both start at
 * 1, so a variable of either type holding the default value 0 matches no member.
 */
namespace ApplicationCatalogue.Models.Enumerations
{
    /// <summary>
    /// Only the first member has an explicit number and the rest count up from it, so
    /// ArtificialIntelligenceBot is 13. Inserting a member anywhere but the end renumbers every
    /// member after it; for example, one added after CloudProvider would move CPUType from 3 to 4.
    /// </summary>
    public enum ReferenceTable
    {
        [MVC.Utilities.Attributes.EnumValueDisplay(Name = "Application Group", StyleName = "fa-light fa-object-group")]
        ApplicationGroup = 1,
        [MVC.Utilities.Attributes.EnumValueDisplay(Name = "Cloud Provider", StyleName = "fa-solid fa-cloud-question")]
        CloudProvider,
        [MVC.Utilities.Attributes.EnumValueDisplay(Name = "CPU Architecture", StyleName = "fa-duotone fa-solid fa-microchip")]
        CPUType,
        [MVC.Utilities.Attributes.EnumValueDisplay(Name = ".NET Framework", StyleName = "fa-light fa-file-binary")]
        DotNetFramework,
        [MVC.Utilities.Attributes.EnumValueDisplay(Name = "Instance Type", StyleName = "fa-light fa-server")]
        InstanceType,
        /// <summary>
        /// MessageQueueProvider, OperatingSystem, ServerlessProvider and ServerRole share the same
        /// style string, so only their names tell them apart.
        /// </summary>
        [MVC.Utilities.Attributes.EnumValueDisplay(Name = "Message Queue Provider", StyleName = "fa-light fa-file-invoice")]
        MessageQueueProvider,
        [MVC.Utilities.Attributes.EnumValueDisplay(Name = "Operating System", StyleName = "fa-light fa-file-invoice")]
        OperatingSystem,
        [MVC.Utilities.Attributes.EnumValueDisplay(Name = "Serverless Provider", StyleName = "fa-light fa-file-invoice")]
        ServerlessProvider,
        /// <summary>
        /// This member names the server role reference table; the separate ServerRole enum in this
        /// namespace lists the roles themselves.
        /// </summary>
        [MVC.Utilities.Attributes.EnumValueDisplay(Name = "Server Role", StyleName = "fa-light fa-file-invoice")]
        ServerRole,
        [MVC.Utilities.Attributes.EnumValueDisplay(Name = "Virtualization Software", StyleName = "fa-thin fa-server")]
        VirtualizationSoftware,
        [MVC.Utilities.Attributes.EnumValueDisplay(Name = "Third Party Dependencies", StyleName = "fa-light fa-code-branch fa-flip-vertical")]
        ThirdPartyDependency,
        [MVC.Utilities.Attributes.EnumValueDisplay(Name = "Programming Languages", StyleName = "fa-regular fa-language")]
        Languages,
        [MVC.Utilities.Attributes.EnumValueDisplay(Name = "Artificial Intelligence Provider", StyleName = "fa-regular fa-user-robot")]
        ArtificialIntelligenceBot
    }

    public enum SystemData
    {
        /// <summary>
        /// Values run from 1 to 4 in declaration order.
        /// </summary>
        Application = 1,
        ApplicationProductSpecialist,
        ServerIPAddress,
        ApplicationSolution
    }
}
