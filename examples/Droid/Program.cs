/*
 * Runs DroidStart, then writes each line of its report to the console.
 */
namespace Droid
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            DroidStart.Run();
            foreach (var line in DroidStart.Report())
            {
                Console.WriteLine(line);
            }
        }
    }
}
