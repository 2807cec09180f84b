// Part of the stand-in for the Office object models (no Office type): keeps a document's object model
// in a file of the stand-in's own format, the XML that DataContractSerializer writes. Each class that
// holds a document's state is a [DataContract] with its state in [DataMember] fields; references between
// the objects (a sheet's workbook, a chart's sheet) are kept, so a document saved in one process opens
// with the same content in another.
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml;

namespace Microsoft.Office.Core.StandIn
{
    public static class DocumentFile
    {
        public static void Save(object document, string path)
        {
            using (var stream = File.Create(path))
            using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true }))
                Serializer(document.GetType()).WriteObject(writer, document);
        }

        /// <summary>Throws for a file that is missing or not in this format, as Office does for a file it can't read.</summary>
        public static T Open<T>(string path)
        {
            using (var stream = File.OpenRead(path))
            using (var reader = XmlReader.Create(stream))
                return (T)Serializer(typeof(T)).ReadObject(reader);
        }

        static DataContractSerializer Serializer(Type type)
        {
            // Every data contract of the model's assembly and of this one may stand where the model
            // declares a base class or object.
            var known = new[] { type.Assembly, typeof(DocumentFile).Assembly }.Distinct().SelectMany(a => a.GetTypes())
                .Where(t => t.IsDefined(typeof(DataContractAttribute), false) && !t.IsGenericTypeDefinition);
            return new DataContractSerializer(type, known, int.MaxValue, false, true, null);
        }
    }
}
