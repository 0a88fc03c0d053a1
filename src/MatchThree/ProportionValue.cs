using System.Collections.Generic;
using System.Linq;

namespace MatchThree
{
    public class ProportionValue<T>
    {
        public double Proportion { get; set; }
        public T Value { get; set; }
    }

    public static class ProportionValue
    {
        public static ProportionValue<T> Create<T>(double proportion, T value)
        {
            return new ProportionValue<T> { Proportion = proportion, Value = value };
        }

        /// <summary>
        /// Picks one value with a chance of its proportion over the sum of all proportions, so the
        /// proportions need not add up to 1. Weights 10, 15, 30, 30 give the first value 10 in 85.
        /// </summary>
        public static T ChooseByRandom<T>(this IEnumerable<ProportionValue<T>> collection)
        {
            var values = collection.ToList();
            var roll = UnityEngine.Random.Range(0f, (float)values.Sum(x => x.Proportion));
            foreach (var item in values)
            {
                if (roll < item.Proportion)
                {
                    return item.Value;
                }
                roll -= (float)item.Proportion;
            }
            return values.Last().Value;
        }
    }
}
