/*
 * Assigns each named entity a name that is unique within its group of short names sharing the same
 * text before any trailing digits. Entities are grouped by that base, their numeric suffixes are
 * parsed and repeated ones bumped to unused values, and the results are stored by SdId for
 * GetComSignalName.
 */
using torneTec.SystemDesk.DomainModel.AUTOSAR.GenericStructure.GeneralTemplateClasses;
using System;
using System.Collections.Generic;
using System.Linq;
namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin
{
    public class UniqueNameHandler
    {
        private readonly Dictionary<Guid, string> names;
        public UniqueNameHandler()
        {
            names = new();
        }
        public void AddNamedEntities(IEnumerable<IReferrable> namedEntities)
        {
            // Grouping key strips trailing digits, so "Sig", "Sig1" and "Sig22" share key "Sig".
            foreach (var grouping in namedEntities.ToLookup(entity => entity.ShortName.Value.TrimEnd("0123456789".ToCharArray())))
            {
                var uniqueNames = AssureUniqueNames(grouping).ToList();
                int i = 0;
                foreach (var namedEntity in grouping)
                {
                    // Dictionary.Add throws if the same SdId is added twice, including across
                    // calls.
                    names.Add(namedEntity.SdId, uniqueNames[i]);
                    i++;
                }
            }
        }
        private static IEnumerable<string> AssureUniqueNames(IGrouping<string, IReferrable> grouping)
        {
            // A suffix that is empty or not a valid int becomes null.
            List<int?> numbers = grouping.Select(p => ParseToNullableInt(p.ShortName.Value.Substring(grouping.Key.Length))).ToList();
            // make numbers unique
            for (int i = 1; i < numbers.Count; i++)
            {
                // Only a value already seen earlier is changed. Example: "Sig", "Sig", "Sig1" give
                // [null, null, 1]; the second null moves to 1, is taken, then 2, yielding "Sig",
                // "Sig2", "Sig1".
                if (numbers.IndexOf(numbers[i]) < i)
                {
                    var number = numbers[i];
                    while (numbers.Contains(number))
                    {
                        number = number == null ? 1 : number + 1;
                    }
                    numbers[i] = number;
                }
            }
            // A null number formats as empty text, leaving just the base.
            return numbers.Select(p => $"{grouping.Key}{p}");
        }
        private static int? ParseToNullableInt(string value)
        {
            if (int.TryParse(value, out var result))
            {
                return result;
            }
            else
            {
                return null;
            }
        }
        public string? GetComSignalName(IReferrable namedEntity)
        {
            // With nothing registered the raw short name is returned; once any names exist,
            // unregistered entities get null.
            if (names.Count == 0) return namedEntity.ShortName.Value;
            if (names.TryGetValue(namedEntity.SdId, out var name))
            {
                return name;
            }
            else
            {
                return null;
            }
        }
    }
}
