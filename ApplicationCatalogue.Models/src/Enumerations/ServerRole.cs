/*
 * Lists the kinds of server role, numbered 1 to 11 in declaration order, each with a display name
 * and an icon style. Nine roles also carry PageTitles with four strings. Utility and BlobStore
 * carry no PageTitles, so those two have display data but no page title text.
 */
using ApplicationCatalogue.Models.Attributes;
using MVC.Utilities.Attributes;
using System.Collections.Generic;

namespace ApplicationCatalogue.Models.Enumerations
{
    public enum ServerRole
    {
        /// <summary>
        /// The PageTitles strings are separate from Name and repeat or adapt it. The fourth
        /// argument is empty for every role that has the attribute.
        /// </summary>
        [EnumValueDisplay(Name = "Database Servers", StyleName = "fa-solid fa-database"), PageTitles("Database Servers", "Database Server", "Add Database Servers", "")]
        DatabaseServer = 1,
        [EnumValueDisplay(Name = "Docker Servers", StyleName = "fa-brands fa-docker"), PageTitles("Docker Servers", "Docker Server", "Add Docker Servers", "")]
        DockerServer,
        [EnumValueDisplay(Name = "Message Queue Hosts", StyleName = "fa-regular fa-messages"), PageTitles("Message Queue Hosts", "Message Queue Host", "Add Message Queue Host", "")]
        MessageQueueHost,
        /// <summary>
        /// Name spells "Email" while the PageTitles strings spell "EMail", so each spelling appears
        /// wherever its own attribute is read.
        /// </summary>
        [EnumValueDisplay(Name = "Email Servers", StyleName = "fa-regular fa-envelopes"), PageTitles("EMail Servers", "EMail Server", "Add EMail Servers", "")]
        EMailServer,
        [EnumValueDisplay(Name = "Web Servers", StyleName = "fa-solid fa-earth-europe"), PageTitles("Web Servers", "Web Server", "Add Web Servers", "")]
        WebServer,
        [EnumValueDisplay(Name = "Load Balancers", StyleName = "fa-solid fa-scale-balanced"), PageTitles("Load Balancers", "Load Balancer", "Add Load Balancer", "")]
        LoadBalancer,
        /// <summary>
        /// Shares its icon style with DockerServer, so only the name tells the two apart.
        /// </summary>
        [EnumValueDisplay(Name = "Docker Instances", StyleName = "fa-brands fa-docker"), PageTitles("Docker Instances", "Docker Instance", "Add Docker Instance", "")]
        DockerInstance,
        [EnumValueDisplay(Name = "Deployment Slots", StyleName = "fa-regular fa-check-to-slot"), PageTitles("Deployment Slots", "Deployment Slot", "Add Deployment Slot", "")]
        DeploymentSlot,
        [EnumValueDisplay(Name = "Virtual Machine Hosts", StyleName = "fa-thin fa-server"), PageTitles("Virtual Machine Hosts", "Virtual Machine Host", "Add Virtual Machine Host", "")]
        VirtualMachineHost,
        [EnumValueDisplay(Name = "Utility", StyleName = "fa-regular fa-utility-pole")]
        Utility,
        [EnumValueDisplay(Name = "Blob Storage", StyleName = "fa-regular fa-warehouse")]
        BlobStore,
    }
}
