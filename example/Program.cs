using System;
using System.Linq;
using DXF.Net;

// Imports the DXF file named on the command line and prints each item of Items with its fields.
class Program
{
    static int Main(string[] args)
    {
        var storage = new DXFStorage();
        if (args.Length != 1 || !new DXFImporter().Import(args[0], storage))
        {
            Console.WriteLine("Could not read the DXF file " + (args.Length > 0 ? args[0] : "(none given)"));
            return 1;
        }
        foreach (DXFEntity item in storage.Items)
        {
            var fields = item.GetType().GetFields().Select(f => f.Name + "=" + f.GetValue(item));
            Console.WriteLine(item.GetType().Name + " " + string.Join(" ", fields));
        }
        return 0;
    }
}
