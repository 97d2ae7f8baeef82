/*
 * Runs a few of the Common library's helpers one after another and prints each result to the
 * console. It then logs a sample exception chain and prints the folder the log file is written to.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Common;
using Common.MVVM;

namespace Example
{
    /// <summary>
    /// A caller's use of a few of the library's jobs, printing what comes back.
    /// </summary>
    internal class Program
    {
        private static void Main()
        {
            Console.WriteLine("Today: " + Globals.CurrentDateString + " " + Globals.CurrentTimeString);

            List<int> covers = new() { 2, 4, 6 };
            // Only the first element matching the predicate is replaced, so the list becomes 2, 5,
            // 6.
            covers.Replace(c => c == 4, 5);
            Console.WriteLine("Covers: " + string.Join(", ", covers) + "; 5 is between 1 and 6: " + 5.IsBetween(1, 6));
            Console.WriteLine("Shift of 485 minutes: " + 485.ToHourMinuteFormat());
            Console.WriteLine("Order as JSON: " + JsonSerializeClass.JsonSerialize(new { Table = 4, Placed = new DateTime(2024, 5, 6, 19, 30, 0) }));

            BindableModel dish = new();
            TrulyObservableCollection<BindableModel> dishes = new List<BindableModel> { dish }.ToTrulyObservableCollection();
            dishes.ItemChanged += () => Console.WriteLine("Dishes changed");
            // Setting a property on an item the collection holds raises ItemChanged, so this line
            // prints "Dishes changed".
            dish.IsDeleted = true;

            // Appends an entry to ErrorLog.txt holding the outer message and the inner exception's
            // message.
            HandleException.FoundException(new InvalidOperationException("Printer not found", new TimeoutException("No answer")));
            Console.WriteLine("Error logged to ErrorLog.txt in " + Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Sentinal"));
        }
    }
}
