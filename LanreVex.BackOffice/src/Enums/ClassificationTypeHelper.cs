/*
 * Lists three classification choices, each pairing a one-letter id with a localized label: the
 * combined choice, primary and secondary.
 */
using System.Collections.Generic;
using LanreVex_Data.Localizations;

namespace LanreVex.BackOffice.Enums
{
    public class ClassificationTypeHelper
    {
        /// <summary>
        /// The labels are read from Localizer.Loc once, at class initialisation. Values returns a
        /// fresh list on each call, in the order All, Primary, Secondary.
        /// </summary>
        public static readonly ClassificationTypeData All = new ClassificationTypeData("O", Localizer.Loc.PrimaryAndSecondaryClassif);
        public static readonly ClassificationTypeData Primary = new ClassificationTypeData("P", Localizer.Loc.PrimaryClassification);
        public static readonly ClassificationTypeData Secondary = new ClassificationTypeData("S", Localizer.Loc.SecondaryClassification);

        public static IEnumerable<ClassificationTypeData> Values => new List<ClassificationTypeData> { All, Primary, Secondary };
    }

    public class ClassificationTypeData
    {
        public ClassificationTypeData(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public string Id { get; private set; }
        public string Name { get; private set; }
    }
}
