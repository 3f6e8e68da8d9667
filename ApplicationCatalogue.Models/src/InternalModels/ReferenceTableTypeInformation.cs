using System;
using Data.Access.Models.Generics;
using Data.Access.Interfaces.Generics;

namespace ApplicationCatalogue.Models.InternalModels;

/// <summary>
/// Not used for user information, only for internal use.
/// </summary>
internal sealed class ReferenceTableTypeInformation: DataItem<int> {
    /// <summary>
    /// The model type matched to the reference table named in TableName.
    /// </summary>
    public Type ClassType { get; set; }
    public string TableName { get; set; }
}
