// Stand-in for using the phone by hand: starts the app's launcher activity, reads input lines from standard input
// and prints the screen after each.
using System;
using Android.App;

namespace AndroidHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var type = Type.GetType(args.Length > 0 ? args[0] : "Prilarex.Droid.MainActivity, Prilarex.Droid", true);
            var phone = new Phone(() => (Activity)Activator.CreateInstance(type));
            Console.WriteLine(phone.Start());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Console.WriteLine("> " + line);
                Console.WriteLine(phone.Send(line));
            }
            phone.Stop();
            return 0;
        }
    }
}
