using System;
using System.Collections.Generic;
using Wkt.NET;
using Wkt.NET.Enum;
using Wkt.NET.Serialization;

namespace WktExample
{
    /// <summary>
    /// Reads each argument as WKT text, or standard input when there is none, and prints the tree
    /// and the tree written back.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var trees = new List<object>();
            if (args.Length == 0)
                trees.Add(WktConvert.Deserialize(Console.OpenStandardInput()));
            foreach (string text in args)
                trees.Add(WktConvert.Deserialize(text));

            var serializer = new WktSerializer();
            var parentheses = WktSerializationSettings.CreateDefaultSettings();
            parentheses.ArraySerializeType = ArraySerializeType.Parentheses;

            foreach (object tree in trees)
            {
                Console.WriteLine("{0}: {1}", tree.GetType().Name, tree);
                Console.WriteLine("  written:        {0}", serializer.Serialize(tree));
                Console.WriteLine("  in parentheses: {0}", serializer.Serialize(tree, parentheses));
            }
        }
    }
}
