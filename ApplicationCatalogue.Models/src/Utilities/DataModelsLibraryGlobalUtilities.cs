/*
 * Builds a map from each ReferenceTable enum value to an open generic type closed over the
 * matching ReferenceTable class exported from this assembly.
 */
using ApplicationCatalogue.Models.Enumerations;
using Data.Access.Interfaces.Generics;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace ApplicationCatalogue.Models.Utilities;

public static class DataModelsLibraryGlobalUtilities
{
    public const int DefaultSQLServerPort = 1433;
    /// <summary>
    /// Fourteen is the length of "ReferenceTable", so Substring removes that prefix:
    /// ReferenceTableCPUType leaves "CPUType".
    /// </summary>
    public const int ReferenceTableStringLength = 14;

    public static Dictionary<ReferenceTable, Type> GetReferenceTableClasses(Type AccessReferenceTableDataGenericType)
    {
        Dictionary<ReferenceTable, Type> ReturnValue = new Dictionary<ReferenceTable, Type>();

        Assembly Assemb = Assembly.GetExecutingAssembly();

        IEnumerable<Type> ReferenceTables =
            Assemb
                .ExportedTypes
                .Where(T => Regex.IsMatch(T.Name, @"^ReferenceTable"));

        ReferenceTable PossibleValue;

        foreach (Type T in ReferenceTables)
        {
            // A type whose leftover name does not parse as a ReferenceTable member is skipped and
            // gets no entry.
            if (!Enum.TryParse(T.Name.Substring(ReferenceTableStringLength), out PossibleValue))
            {
                continue;
            }

            Type[] GenericTypes =
            [
                T
            ];

            // MakeGenericType closes the given generic type over the class found, for example
            // AccessReferenceTableDataGenericType<ReferenceTableCPUType>.
            Type GenericClassType = AccessReferenceTableDataGenericType.MakeGenericType(GenericTypes);

            ReturnValue.Add(PossibleValue, GenericClassType);
        }

        return ReturnValue;
    }
}
