/*
 * Static extension helpers: an inclusive range check, copying a List into observable collections,
 * formatting a date or a minute count as text, replacing a list item chosen by a predicate, and
 * pulling the digits out of a string. The methods are independent of each other and share no
 * state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;

namespace Common
{
    public static class Extensions
    {
        /// <summary>
        /// Both bounds are inclusive under the default comparer, so 5.IsBetween(1, 5) is true.
        /// </summary>
        public static bool IsBetween<T>(this T item, T start, T end)
        {
            return Comparer<T>.Default.Compare(item, start) >= 0
            && Comparer<T>.Default.Compare(item, end) <= 0;
        }

        public static ObservableCollection<T> ToObservableCollection<T>(this List<T> items)
        {
            // Items are added one at a time, in list order.
            ObservableCollection<T> _output = new ObservableCollection<T>();

            foreach (T item in items)
            {
                _output.Add(item);
            }

            return _output;
        }

        public static TrulyObservableCollection<T> ToTrulyObservableCollection<T>(this List<T> items)
        {
            TrulyObservableCollection<T> _output = new TrulyObservableCollection<T>();

            foreach (T item in items)
            {
                _output.Add(item);
            }

            return _output;
        }

        public static string TimeFromNow(this DateTime p_DateTime)
        {
            // Days come from the floored TotalDays, while hours and minutes are components of the
            // span; a span of 1 day 2h 30m 20s reads "1 days 2 hours 31 minutes from now."
            TimeSpan ts = p_DateTime - DateTime.Now;
            return Convert.ToInt32(Math.Floor(ts.TotalDays)) + " days " + ts.Hours + " hours " +
                   (ts.Minutes + 1) + " minutes from now.";
        }

        public static void Replace<T>(this List<T> list,Predicate<T> oldItemSelector, T newItem)
        {
            // Only the first match is replaced; with no match FindIndex gives -1 and the indexer
            // throws.
            var index = list.FindIndex(oldItemSelector);
            list[index] = newItem;
        }

        public static string ExtractNumeric(this string FormatedString)
        {
            string Numeric = string.Empty;
            Regex r = new Regex(@"\d+");
            Match m = r.Match(FormatedString);

            // Every run of digits is joined, so "(555) 123-4567" gives "5551234567", and "-1.5"
            // gives "15".
            while (m.Success)
            {
                Numeric += m.Value;
                m = m.NextMatch();
            }

            //Handle empty
            if (Numeric.Length == 0)
            {
                return "0";
            }

            return Numeric;
        }

        public static string ToHourMinuteFormat(this int p_Minutes)
        {
            try
            {
                int hrs = 0;
                int mins = 0;

                // Zero or negative input stays "00:00"; 125 gives "02:05", and 6000 gives "100:00"
                // because padding only lengthens single digits.
                if (p_Minutes > 0)
                {
                    hrs = p_Minutes / 60;
                    mins = p_Minutes % 60;
                }

                string H = hrs.ToString();
                string M = mins.ToString();

                if (H.Length == 1)
                {
                    H = "0" + H;
                }

                if(M.Length == 1)
                {
                    M = "0" + M;
                }

                return H + ":" + M;
            }
            catch
            {
                return "Could not format value(Minute to Hour Minutes)";
            }
        }
    }
}
