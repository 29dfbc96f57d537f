/*
 * Shuffles a list in place, drawing from one shared Random.
 */
using System;
using System.Collections.Generic;

namespace KpopQuiz.Core.Services
{
    public static class ListExtensions
    {
        private static readonly Random rand = new Random();

        /// <summary>
        /// Fisher-Yates shuffle in place.
        /// </summary>
        public static void Shuffle<T>(this IList<T> list)
        {
            for (int i = list.Count - 1; i > 0; i--)
            {
                // j runs from 0 to i inclusive, so an item may stay put. This makes every order
                // equally likely.
                int j = rand.Next(i + 1);
                T temp = list[i];
                list[i] = list[j];
                list[j] = temp;
            }
        }
    }
}
