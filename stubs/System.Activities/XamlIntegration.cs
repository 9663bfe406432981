// Stand-in of the Windows Workflow Foundation 4 runtime (System.Activities): workflow XAML. Loading
// (ActivityXamlServices.Load, CreateBuilderReader) and writing (CreateBuilderWriter) go through
// System.Xaml: the XAML object writer builds the stand-in's activities, the XAML object reader and XML
// writer write them. A workflow file's root (<Activity x:Class> with x:Members) becomes an
// ActivityBuilder, and a DynamicActivity when loaded to run. Argument and expression text ("[name]"
// or a literal) becomes a Visual Basic expression or a Literal. Designer-only markup (mc:Ignorable
// namespaces) and expression imports are dropped: the stand-in compiles no expressions.
using System.Activities.Expressions;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Markup;
using System.Xaml;
using System.Xaml.Schema;
using System.Xml;
using System.Xml.Linq;
using Microsoft.VisualBasic.Activities;

[assembly: XmlnsDefinition(System.Activities.XamlIntegration.ActivityXamlServices.ActivitiesNamespace, "System.Activities")]
[assembly: XmlnsDefinition(System.Activities.XamlIntegration.ActivityXamlServices.ActivitiesNamespace, "System.Activities.Statements")]
[assembly: XmlnsDefinition(System.Activities.XamlIntegration.ActivityXamlServices.ActivitiesNamespace, "System.Activities.Expressions")]
[assembly: XmlnsDefinition(System.Activities.XamlIntegration.ActivityXamlServices.ActivitiesNamespace, "Microsoft.VisualBasic.Activities")]

namespace System.Activities
{
    public class DynamicActivityProperty
    {
        public string Name { get; set; }

        public Type Type { get; set; }

        public object Value { get; set; }
    }

    internal sealed class DynamicActivityPropertyCollection : KeyedCollection<string, DynamicActivityProperty>
    {
        protected override string GetKeyForItem(DynamicActivityProperty item)
        {
            return item.Name;
        }
    }

    [ContentProperty("Implementation")]
    public sealed class ActivityBuilder
    {
        public string Name { get; set; }

        public KeyedCollection<string, DynamicActivityProperty> Properties { get; } = new DynamicActivityPropertyCollection();

        public Activity Implementation { get; set; }
    }

    // A workflow loaded from XAML: its x:Members are its arguments, its body its implementation.
    public sealed class DynamicActivity : Activity
    {
        public string Name { get; set; }

        public KeyedCollection<string, DynamicActivityProperty> Properties { get; } = new DynamicActivityPropertyCollection();

        public new Func<Activity> Implementation
        {
            get { return base.Implementation; }
            set { base.Implementation = value; }
        }

        protected override void CacheMetadata(ActivityMetadata metadata)
        {
            Collection<RuntimeArgument> arguments = new Collection<RuntimeArgument>();
            foreach (DynamicActivityProperty property in Properties)
            {
                if (property.Type == null || !property.Type.IsGenericType || !typeof(Argument).IsAssignableFrom(property.Type))
                {
                    continue;
                }
                Type open = property.Type.GetGenericTypeDefinition();
                ArgumentDirection direction = open == typeof(InArgument<>) ? ArgumentDirection.In : open == typeof(OutArgument<>) ? ArgumentDirection.Out : ArgumentDirection.InOut;
                Argument argument = property.Value as Argument;
                if (argument == null)
                {
                    argument = Argument.Create(property.Type.GetGenericArguments()[0], direction);
                    property.Value = argument;
                }
                RuntimeArgument runtimeArgument = new RuntimeArgument(property.Name, argument.ArgumentType, direction);
                metadata.Bind(argument, runtimeArgument);
                arguments.Add(runtimeArgument);
            }
            metadata.SetArgumentsCollection(arguments);
        }
    }

    public static class WorkflowInspectionServices
    {
        public static void CacheMetadata(Activity rootActivity)
        {
            if (rootActivity == null)
            {
                throw new ArgumentNullException("rootActivity");
            }
            // A tree already cached (run or inspected) is left as it is, as the real one leaves it:
            // caching it again would give its running activities new runtime arguments.
            if (rootActivity.Id == null)
            {
                ActivityExecutor.CacheMetadata(rootActivity, true);
            }
        }

        // The activities the given one holds (children, implementation, argument expressions and
        // variable defaults); an activity not yet in a cached tree is cached as a root first.
        public static IEnumerable<Activity> GetActivities(Activity activity)
        {
            if (activity == null)
            {
                throw new ArgumentNullException("activity");
            }
            if (activity.Id == null)
            {
                ActivityExecutor.CacheMetadata(activity, false);
            }
            return ActivityExecutor.OwnedActivities(activity);
        }
    }
}

namespace System.Activities.XamlIntegration
{
    public static class ActivityXamlServices
    {
        internal const string ActivitiesNamespace = "http://schemas.microsoft.com/netfx/2009/xaml/activities";

        public static Activity Load(Stream stream)
        {
            return Load(XmlReader.Create(stream));
        }

        public static Activity Load(XmlReader xmlReader)
        {
            return ToActivity(WorkflowXaml.Load(XDocument.Load(xmlReader), new XamlSchemaContext(), true));
        }

        public static Activity Load(XamlReader xamlReader)
        {
            return ToActivity(WorkflowXaml.Load(WorkflowXaml.ToXml(xamlReader), xamlReader.SchemaContext, true));
        }

        // A reader of the workflow as an ActivityBuilder (to edit it and write it back).
        public static XamlReader CreateBuilderReader(XamlReader innerReader)
        {
            // Property defaults stay text here: Mono's XAML object writer can't convert an argument
            // given as text into an object-typed member.
            object builder = WorkflowXaml.Load(WorkflowXaml.ToXml(innerReader), innerReader.SchemaContext, false);
            return new ArgumentReader(new XamlObjectReader(builder, innerReader.SchemaContext));
        }

        // A writer that takes an ActivityBuilder and writes it to the inner writer as a workflow
        // file's <Activity x:Class> root.
        public static XamlWriter CreateBuilderWriter(XamlWriter innerWriter)
        {
            return new BuilderWriter(innerWriter);
        }

        private static Activity ToActivity(object loaded)
        {
            ActivityBuilder builder = loaded as ActivityBuilder;
            if (builder == null)
            {
                return (Activity)loaded;
            }
            DynamicActivity activity = new DynamicActivity { Name = builder.Name };
            Activity implementation = builder.Implementation;
            activity.Implementation = implementation == null ? (Func<Activity>)null : () => implementation;
            foreach (DynamicActivityProperty property in builder.Properties)
            {
                activity.Properties.Add(property);
            }
            return activity;
        }
    }

    // Argument values in XAML text: "[expression]" or a literal.
    internal sealed class ArgumentTextConverter : TypeConverter
    {
        private readonly Type argumentType;

        public ArgumentTextConverter()
        {
        }

        // Type descriptors create the converter with the argument type it converts to.
        public ArgumentTextConverter(Type argumentType)
        {
            this.argumentType = argumentType;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string);
        }

        // Without the argument type, the text is converted by the stand-in's XAML loader, which
        // knows it from the member.
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object argument;
            string text = value as string;
            if (text != null && argumentType != null && WorkflowXaml.TryConvert(text, argumentType, out argument))
            {
                return argument;
            }
            throw new NotSupportedException("Argument text is converted by ActivityXamlServices, which knows the argument's type.");
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            Argument argument = value as Argument;
            if (argument != null && destinationType == typeof(string))
            {
                return WorkflowXaml.ToText(argument.Expression);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    internal static class WorkflowXaml
    {
        private static readonly XNamespace Activities = ActivityXamlServices.ActivitiesNamespace;
        private static readonly XNamespace Xaml = XamlLanguage.Xaml2006Namespace;
        private static readonly XNamespace Compatibility = "http://schemas.openxmlformats.org/markup-compatibility/2006";

        internal static object Load(XDocument document, XamlSchemaContext schemaContext, bool convertValues)
        {
            Dictionary<string, string> defaults = Prepare(document);
            NameGenericTypesByClrNamespace(document, schemaContext);
            ConvertingWriter writer = new ConvertingWriter(schemaContext);
            // Read from text: Mono's XAML reader resolves x:TypeArguments prefixes through an XML
            // reader that resolves namespaces itself, which an XDocument's reader doesn't.
            XmlReader xml = XmlReader.Create(new StringReader(document.ToString(SaveOptions.DisableFormatting)));
            XamlServices.Transform(new XamlXmlReader(xml, schemaContext), writer, false);
            object result = writer.Result;

            ActivityBuilder builder = result as ActivityBuilder;
            if (builder != null)
            {
                foreach (KeyValuePair<string, string> entry in defaults.Where(x => builder.Properties.Contains(x.Key)))
                {
                    builder.Properties[entry.Key].Value = entry.Value;
                }
                if (convertValues)
                {
                    ConvertPropertyValues(builder.Properties);
                }
            }
            return result;
        }

        // A property value written as text becomes an argument of the property's type.
        internal static void ConvertPropertyValues(IEnumerable<DynamicActivityProperty> properties)
        {
            foreach (DynamicActivityProperty property in properties)
            {
                object value;
                string text = property.Value as string;
                if (text != null && property.Type != null && TryConvert(text, property.Type, out value))
                {
                    property.Value = value;
                }
            }
        }

        // The XML the reader reads. Mono's XAML XML reader misreads a workflow file's root (it takes
        // the body element for a member), so the XML it was made over is read directly.
        internal static XDocument ToXml(XamlReader reader)
        {
            XamlXmlReader xmlReader = reader as XamlXmlReader;
            if (xmlReader != null)
            {
                object parser = typeof(XamlXmlReader).GetField("parser", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(xmlReader);
                XmlReader xml = parser?.GetType().GetProperty("Reader", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(parser, null) as XmlReader;
                if (xml != null)
                {
                    return new XDocument(XElement.Load(xml));
                }
            }
            StringWriter text = new StringWriter(CultureInfo.InvariantCulture);
            XamlServices.Transform(reader, new XamlXmlWriter(text, reader.SchemaContext));
            return XDocument.Parse(text.ToString());
        }

        // Puts a workflow file in the form the XAML reader builds: designer markup and expression
        // imports out, the <Activity x:Class> root as an ActivityBuilder. Returns the property
        // defaults the root sets ("Class.Property" attributes).
        private static Dictionary<string, string> Prepare(XDocument document)
        {
            XElement root = document.Root;
            HashSet<string> ignorable = new HashSet<string>();
            foreach (XElement element in root.DescendantsAndSelf())
            {
                foreach (XAttribute attribute in element.Attributes(Compatibility + "Ignorable"))
                {
                    foreach (string prefix in attribute.Value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        XNamespace ns = element.GetNamespaceOfPrefix(prefix);
                        if (ns != null)
                        {
                            ignorable.Add(ns.NamespaceName);
                        }
                    }
                }
            }
            Func<XName, bool> dropped = name => name.Namespace == Compatibility || ignorable.Contains(name.NamespaceName)
                || name.LocalName.StartsWith("TextExpression.", StringComparison.Ordinal) || name.LocalName.StartsWith("VisualBasic.Settings", StringComparison.Ordinal);
            root.DescendantsAndSelf().Attributes().Where(x => !x.IsNamespaceDeclaration && dropped(x.Name)).ToList().ForEach(x => x.Remove());
            root.Descendants().Where(x => dropped(x.Name)).ToList().ForEach(x => x.Remove());

            Dictionary<string, string> defaults = new Dictionary<string, string>();
            if (root.Name != Activities + "Activity")
            {
                return defaults;
            }
            root.Name = Activities + "ActivityBuilder";
            XAttribute className = root.Attribute(Xaml + "Class");
            if (className != null)
            {
                string shortName = className.Value.Substring(className.Value.LastIndexOf('.') + 1) + ".";
                foreach (XAttribute attribute in root.Attributes().Where(x => !x.IsNamespaceDeclaration && x.Name.LocalName.StartsWith(shortName, StringComparison.Ordinal)).ToList())
                {
                    defaults[attribute.Name.LocalName.Substring(shortName.Length)] = attribute.Value;
                    attribute.Remove();
                }
                root.SetAttributeValue("Name", className.Value);
                className.Remove();
            }
            XElement members = root.Element(Xaml + "Members");
            if (members != null)
            {
                members.Name = Activities + "ActivityBuilder.Properties";
                foreach (XElement member in members.Elements().ToList())
                {
                    if (member.Name == Xaml + "Property")
                    {
                        member.Name = Activities + "DynamicActivityProperty";
                        member.Elements().Remove();
                    }
                    else
                    {
                        member.Remove();
                    }
                }
            }
            return defaults;
        }

        // Mono's XAML reader finds a generic type (x:TypeArguments) by its CLR namespace only: such
        // an element named in an XML namespace mapped by XmlnsDefinition (and its property elements)
        // is renamed into its clr-namespace.
        private static void NameGenericTypesByClrNamespace(XDocument document, XamlSchemaContext schemaContext)
        {
            foreach (XElement element in document.Root.DescendantsAndSelf().Where(x => x.Attribute(Xaml + "TypeArguments") != null).ToList())
            {
                XNamespace ns = element.Name.Namespace;
                if (ns.NamespaceName.StartsWith("clr-namespace:", StringComparison.Ordinal) || ns == Xaml)
                {
                    continue;
                }
                int count = element.Attribute(Xaml + "TypeArguments").Value.Split(',').Length;
                string clrName = element.Name.LocalName + "`" + count;
                Type definition = schemaContext.GetAllXamlTypes(ns.NamespaceName).Select(x => x.UnderlyingType)
                    .FirstOrDefault(x => x != null && x.IsGenericTypeDefinition && x.Name == clrName);
                if (definition == null)
                {
                    continue;
                }
                XNamespace clr = "clr-namespace:" + definition.Namespace + ";assembly=" + definition.Assembly.GetName().Name;
                string propertyPrefix = element.Name.LocalName + ".";
                foreach (XElement property in element.Elements().Where(x => x.Name.Namespace == ns && x.Name.LocalName.StartsWith(propertyPrefix, StringComparison.Ordinal)))
                {
                    property.Name = clr + property.Name.LocalName;
                }
                element.Name = clr + element.Name.LocalName;
            }
        }

        // ---- argument and expression text ----

        internal static bool TryConvert(string text, Type type, out object value)
        {
            value = null;
            if (type == null || !type.IsGenericType)
            {
                return false;
            }
            Type open = type.GetGenericTypeDefinition();
            Type valueType = type.GetGenericArguments()[0];
            if (open == typeof(InArgument<>) || open == typeof(OutArgument<>) || open == typeof(InOutArgument<>))
            {
                Argument argument = (Argument)Activator.CreateInstance(type);
                if (text.Length > 0)
                {
                    argument.Expression = open == typeof(InArgument<>) ? ValueExpression(text, valueType) : ReferenceExpression(text, valueType);
                }
                value = argument;
                return true;
            }
            if (open == typeof(Activity<>))
            {
                bool reference = valueType.IsGenericType && valueType.GetGenericTypeDefinition() == typeof(Location<>);
                value = reference ? ReferenceExpression(text, valueType.GetGenericArguments()[0]) : ValueExpression(text, valueType);
                return true;
            }
            return false;
        }

        private static bool IsExpression(string text)
        {
            return text.StartsWith("[", StringComparison.Ordinal) && text.EndsWith("]", StringComparison.Ordinal);
        }

        private static ActivityWithResult ValueExpression(string text, Type type)
        {
            if (IsExpression(text))
            {
                return (ActivityWithResult)Activator.CreateInstance(typeof(VisualBasicValue<>).MakeGenericType(type), text.Substring(1, text.Length - 2));
            }
            object literal = type == typeof(string) ? text : TypeDescriptor.GetConverter(type).ConvertFromInvariantString(text);
            return (ActivityWithResult)Activator.CreateInstance(typeof(Literal<>).MakeGenericType(type), literal);
        }

        private static ActivityWithResult ReferenceExpression(string text, Type type)
        {
            string name = IsExpression(text) ? text.Substring(1, text.Length - 2) : text;
            return (ActivityWithResult)Activator.CreateInstance(typeof(VisualBasicReference<>).MakeGenericType(type), name);
        }

        internal static string ToText(ActivityWithResult expression)
        {
            if (expression == null)
            {
                return string.Empty;
            }
            Type type = expression.GetType();
            Type open = type.IsGenericType ? type.GetGenericTypeDefinition() : null;
            if (open == typeof(Literal<>))
            {
                object value = type.GetProperty("Value").GetValue(expression, null);
                return value == null ? string.Empty : value as string ?? TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value);
            }
            if (open == typeof(VisualBasicValue<>) || open == typeof(VisualBasicReference<>))
            {
                return "[" + type.GetProperty("ExpressionText").GetValue(expression, null) + "]";
            }
            if (open == typeof(VariableValue<>) || open == typeof(VariableReference<>))
            {
                return "[" + ((Variable)type.GetProperty("Variable", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(expression, null)).Name + "]";
            }
            throw new NotSupportedException(string.Format("Expression '{0}' ({1}) can't be written to XAML.", expression.DisplayName, type));
        }

        // The XAML name of a type, declaring the namespaces it needs in prefixes (namespace -> prefix).
        internal static string TypeName(Type type, XamlSchemaContext schemaContext, Dictionary<string, string> prefixes)
        {
            XamlType xamlType = schemaContext.GetXamlType(type);
            string ns = xamlType.PreferredXamlNamespace;
            string prefix;
            if (!prefixes.TryGetValue(ns, out prefix))
            {
                prefix = "p" + prefixes.Count;
                prefixes[ns] = prefix;
            }
            string name = xamlType.Name.Split('`')[0];
            if (xamlType.TypeArguments != null && xamlType.TypeArguments.Count > 0)
            {
                name += "(" + string.Join(", ", xamlType.TypeArguments.Select(x => TypeName(x.UnderlyingType, schemaContext, prefixes))) + ")";
            }
            return prefix.Length == 0 ? name : prefix + ":" + name;
        }
    }

    // Builds objects from XAML nodes like the XAML object writer, converting the text of members whose
    // type the stand-in knows (arguments, expressions, Type).
    internal class ConvertingWriter : XamlWriter
    {
        private readonly XamlSchemaContext schemaContext;
        private readonly XamlObjectWriter writer;
        private readonly Stack<XamlMember> members = new Stack<XamlMember>();
        private readonly Stack<XamlType> objects = new Stack<XamlType>();
        private readonly Dictionary<string, string> namespaces = new Dictionary<string, string> { { "x", XamlLanguage.Xaml2006Namespace } };

        internal ConvertingWriter(XamlSchemaContext schemaContext)
        {
            this.schemaContext = schemaContext;
            writer = new XamlObjectWriter(schemaContext);
        }

        public override XamlSchemaContext SchemaContext
        {
            get { return schemaContext; }
        }

        internal object Result
        {
            get { return writer.Result; }
        }

        public override void WriteNamespace(NamespaceDeclaration namespaceDeclaration)
        {
            namespaces[namespaceDeclaration.Prefix] = namespaceDeclaration.Namespace;
            writer.WriteNamespace(namespaceDeclaration);
        }

        // Mono's XAML reader leaves generic types (x:TypeArguments) unknown, and their members with
        // them: they are resolved here.
        public override void WriteStartObject(XamlType type)
        {
            if (type.UnderlyingType == null && type.TypeArguments != null && type.TypeArguments.Count > 0)
            {
                Type resolved = ResolveType(NameOf(type));
                type = resolved == null ? type : schemaContext.GetXamlType(resolved);
            }
            objects.Push(type);
            writer.WriteStartObject(type);
        }

        public override void WriteGetObject()
        {
            objects.Push(members.Peek().Type);
            writer.WriteGetObject();
        }

        public override void WriteEndObject()
        {
            objects.Pop();
            writer.WriteEndObject();
        }

        public override void WriteStartMember(XamlMember xamlMember)
        {
            XamlType current = objects.Count == 0 ? null : objects.Peek();
            if (current != null && current.UnderlyingType != null)
            {
                if (xamlMember == XamlLanguage.UnknownContent || xamlMember == XamlLanguage.Initialization && current.ContentProperty != null && !current.UnderlyingType.IsValueType)
                {
                    xamlMember = current.ContentProperty ?? xamlMember;
                }
                else if (!xamlMember.IsDirective && !xamlMember.IsAttachable && xamlMember.DeclaringType != null && xamlMember.DeclaringType.UnderlyingType == null)
                {
                    // The most derived property of the name (Variable<T>.Name, not LocationReference.Name).
                    string name = xamlMember.Name;
                    PropertyInfo property = current.UnderlyingType.GetProperties().Where(x => x.Name == name)
                        .OrderByDescending(x => Depth(x.DeclaringType)).FirstOrDefault();
                    xamlMember = property == null ? current.GetMember(name) ?? xamlMember : new XamlMember(property, schemaContext);
                }
            }
            members.Push(xamlMember);
            writer.WriteStartMember(xamlMember);
        }

        private static int Depth(Type type)
        {
            return type == null ? 0 : 1 + Depth(type.BaseType);
        }

        private static XamlTypeName NameOf(XamlType type)
        {
            return new XamlTypeName(type.PreferredXamlNamespace, type.Name, type.TypeArguments == null ? new XamlTypeName[0] : type.TypeArguments.Select(NameOf).ToArray());
        }

        public override void WriteEndMember()
        {
            members.Pop();
            writer.WriteEndMember();
        }

        public override void WriteValue(object value)
        {
            string text = value as string;
            XamlType owner = objects.Count == 0 ? null : objects.Peek();
            XamlType memberType = members.Count == 0 ? null : members.Peek() == XamlLanguage.Initialization ? owner : members.Peek().Type;
            Type type = memberType == null ? null : memberType.UnderlyingType;
            object converted;
            if (text != null && members.Peek().Name == "Expression" && owner.UnderlyingType != null && typeof(Argument).IsAssignableFrom(owner.UnderlyingType))
            {
                // An argument's content: <InArgument x:TypeArguments="x:String">[name]</InArgument>.
                writer.WriteValue(WorkflowXaml.TryConvert(text, owner.UnderlyingType, out converted) ? ((Argument)converted).Expression : value);
            }
            else if (text != null && type == typeof(Type))
            {
                writer.WriteValue(ResolveType(text));
            }
            else if (text != null && WorkflowXaml.TryConvert(text, type, out converted))
            {
                writer.WriteValue(converted);
            }
            else
            {
                writer.WriteValue(value);
            }
        }

        private Type ResolveType(string text)
        {
            Type type = ResolveType(XamlTypeName.Parse(text, new NamespaceResolver(namespaces)));
            if (type == null)
            {
                throw new XamlObjectWriterException(string.Format("Type '{0}' can't be resolved.", text));
            }
            return type;
        }

        // Mono's schema context finds no generic type by name: its definition is looked up among
        // the namespace's types and closed here.
        private Type ResolveType(XamlTypeName name)
        {
            if (name.TypeArguments.Count == 0)
            {
                XamlType type = schemaContext.GetXamlType(name);
                return type == null ? null : type.UnderlyingType;
            }
            string clrName = name.Name + "`" + name.TypeArguments.Count;
            Type definition = schemaContext.GetAllXamlTypes(name.Namespace).Select(x => x.UnderlyingType)
                .FirstOrDefault(x => x != null && x.IsGenericTypeDefinition && x.Name == clrName);
            Type[] arguments = name.TypeArguments.Select(ResolveType).ToArray();
            return definition == null || arguments.Contains(null) ? null : definition.MakeGenericType(arguments);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ((IDisposable)writer).Dispose();
            }
            base.Dispose(disposing);
        }

        private sealed class NamespaceResolver : IXamlNamespaceResolver
        {
            private readonly Dictionary<string, string> namespaces;

            internal NamespaceResolver(Dictionary<string, string> namespaces)
            {
                this.namespaces = namespaces;
            }

            public string GetNamespace(string prefix)
            {
                string ns;
                return namespaces.TryGetValue(prefix, out ns) ? ns : null;
            }

            public IEnumerable<NamespaceDeclaration> GetNamespacePrefixes()
            {
                return namespaces.Select(x => new NamespaceDeclaration(x.Value, x.Key));
            }
        }
    }

    // Reads the nodes of an object with its arguments as argument objects, not text: the XAML
    // object writer that builds them again can't convert the text.
    internal sealed class ArgumentReader : XamlReader
    {
        private readonly XamlReader reader;
        private readonly Stack<XamlMember> members = new Stack<XamlMember>();
        private readonly Stack<XamlType> objects = new Stack<XamlType>();
        private object value;

        internal ArgumentReader(XamlReader reader)
        {
            this.reader = reader;
        }

        public override bool Read()
        {
            bool read = reader.Read();
            value = reader.Value;
            switch (reader.NodeType)
            {
                case XamlNodeType.StartObject:
                    objects.Push(reader.Type);
                    break;
                case XamlNodeType.GetObject:
                    objects.Push(null);
                    break;
                case XamlNodeType.EndObject:
                    objects.Pop();
                    break;
                case XamlNodeType.StartMember:
                    members.Push(reader.Member);
                    break;
                case XamlNodeType.EndMember:
                    members.Pop();
                    break;
                case XamlNodeType.Value:
                    // An argument held by a member of a wider type is initialized from its text.
                    XamlType type = members.Peek() == XamlLanguage.Initialization ? objects.Peek() : members.Peek().Type;
                    object argument;
                    if (value is string && type != null && WorkflowXaml.TryConvert((string)value, type.UnderlyingType, out argument))
                    {
                        value = argument;
                    }
                    break;
            }
            return read;
        }

        public override XamlNodeType NodeType { get { return reader.NodeType; } }
        public override bool IsEof { get { return reader.IsEof; } }
        public override NamespaceDeclaration Namespace { get { return reader.Namespace; } }
        public override XamlType Type { get { return reader.Type; } }
        public override object Value { get { return value; } }
        public override XamlMember Member { get { return reader.Member; } }
        public override XamlSchemaContext SchemaContext { get { return reader.SchemaContext; } }
    }

    // CreateBuilderWriter: rebuilds the ActivityBuilder from the nodes it is given, and when closed
    // writes it to the inner writer as <Activity x:Class="Name"> with x:Members and its body.
    internal sealed class BuilderWriter : ConvertingWriter
    {
        private XamlWriter innerWriter;

        internal BuilderWriter(XamlWriter innerWriter) : base(innerWriter.SchemaContext)
        {
            this.innerWriter = innerWriter;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && innerWriter != null)
            {
                XamlWriter inner = innerWriter;
                innerWriter = null;
                ActivityBuilder builder = Result as ActivityBuilder;
                if (builder != null)
                {
                    Write(inner, builder);
                }
                inner.Close();
            }
            base.Dispose(disposing);
        }

        private static void Write(XamlWriter inner, ActivityBuilder builder)
        {
            XamlSchemaContext schemaContext = inner.SchemaContext;
            WorkflowXaml.ConvertPropertyValues(builder.Properties);
            Dictionary<string, string> prefixes = new Dictionary<string, string> { { ActivityXamlServices.ActivitiesNamespace, string.Empty }, { XamlLanguage.Xaml2006Namespace, "x" } };
            List<KeyValuePair<string, string>> properties = builder.Properties.Select(x => new KeyValuePair<string, string>(x.Name, WorkflowXaml.TypeName(x.Type, schemaContext, prefixes))).ToList();
            foreach (KeyValuePair<string, string> prefix in prefixes)
            {
                inner.WriteNamespace(new NamespaceDeclaration(prefix.Key, prefix.Value));
            }

            BuilderRootType root = new BuilderRootType(schemaContext);
            inner.WriteStartObject(root);
            if (builder.Name != null)
            {
                inner.WriteStartMember(XamlLanguage.Class);
                inner.WriteValue(builder.Name);
                inner.WriteEndMember();
            }
            if (properties.Count > 0)
            {
                inner.WriteStartMember(XamlLanguage.Members);
                foreach (KeyValuePair<string, string> property in properties)
                {
                    inner.WriteStartObject(XamlLanguage.Property);
                    inner.WriteStartMember(XamlLanguage.Property.GetMember("Name"));
                    inner.WriteValue(property.Key);
                    inner.WriteEndMember();
                    inner.WriteStartMember(XamlLanguage.Property.GetMember("Type"));
                    inner.WriteValue(property.Value);
                    inner.WriteEndMember();
                    inner.WriteEndObject();
                }
                inner.WriteEndMember();
            }
            if (builder.Implementation != null)
            {
                inner.WriteStartMember(root.ContentProperty);
                XamlObjectReader reader = new XamlObjectReader(builder.Implementation, schemaContext);
                while (reader.Read() && reader.NodeType == XamlNodeType.NamespaceDeclaration)
                {
                }
                CopyObject(reader, inner);
                inner.WriteEndMember();
            }
            inner.WriteEndObject();
        }

        // Copies the object the reader is on (StartObject or GetObject) with its members; text
        // members first, so that Mono's XAML XML writer writes them as attributes (it reads no text
        // in a property element back).
        private static void CopyObject(XamlReader reader, XamlWriter inner)
        {
            XamlType owner = reader.NodeType == XamlNodeType.StartObject ? reader.Type : null;
            inner.WriteNode(reader);
            HashSet<string> written = new HashSet<string>();
            List<NodeRecorder> elements = new List<NodeRecorder>();
            while (reader.Read() && reader.NodeType != XamlNodeType.EndObject)
            {
                XamlMember member = reader.Member;
                reader.Read();
                // A member without a value (x:Null) is left out, and so is a property hidden by a
                // derived one of the same name (Variable<T>.Default), which Mono's XAML object
                // reader reads twice.
                if (reader.NodeType == XamlNodeType.StartObject && reader.Type == XamlLanguage.Null || !member.IsDirective && !written.Add(member.Name))
                {
                    Skip(reader);
                    continue;
                }
                if (reader.NodeType == XamlNodeType.Value)
                {
                    // A text member declared on a base type is written as the object's own: Mono's
                    // XAML XML writer would qualify it with the base type's namespace.
                    inner.WriteStartMember(owner != null && !member.IsDirective && !member.IsAttachable && member.DeclaringType != owner ? new XamlMember(member.Name, owner, false) : member);
                    inner.WriteValue(reader.Value);
                    reader.Read();
                    inner.WriteEndMember();
                    continue;
                }
                NodeRecorder nodes = new NodeRecorder(inner.SchemaContext);
                bool items = reader.NodeType == XamlNodeType.GetObject && owner != null && member != owner.ContentProperty;
                // The items of a collection property other than the content are written in a
                // member of no type: for a collection member, Mono's XAML XML writer drops the
                // property element (the XAML reader puts them back into the collection).
                nodes.WriteStartMember(items ? new XamlMember(member.Name, owner, false) : member);
                for (; reader.NodeType != XamlNodeType.EndMember; reader.Read())
                {
                    if (reader.NodeType == XamlNodeType.Value)
                    {
                        nodes.WriteValue(reader.Value);
                    }
                    else if (items && reader.NodeType == XamlNodeType.GetObject)
                    {
                        reader.Read();
                        for (reader.Read(); reader.NodeType != XamlNodeType.EndMember; reader.Read())
                        {
                            CopyObject(reader, nodes);
                        }
                        reader.Read();
                    }
                    else
                    {
                        CopyObject(reader, nodes);
                    }
                }
                nodes.WriteEndMember();
                elements.Add(nodes);
            }
            foreach (NodeRecorder nodes in elements)
            {
                nodes.Replay(inner);
            }
            inner.WriteEndObject();
        }

        // Reads past the rest of the member whose first node the reader is on.
        private static void Skip(XamlReader reader)
        {
            for (int depth = 0; ; reader.Read())
            {
                if (reader.NodeType == XamlNodeType.StartMember)
                {
                    depth++;
                }
                else if (reader.NodeType == XamlNodeType.EndMember && depth-- == 0)
                {
                    return;
                }
            }
        }

        // Keeps nodes to write them later (Mono has no XamlNodeList).
        private sealed class NodeRecorder : XamlWriter
        {
            private readonly XamlSchemaContext schemaContext;
            private readonly List<Action<XamlWriter>> nodes = new List<Action<XamlWriter>>();

            internal NodeRecorder(XamlSchemaContext schemaContext)
            {
                this.schemaContext = schemaContext;
            }

            public override XamlSchemaContext SchemaContext { get { return schemaContext; } }
            public override void WriteStartObject(XamlType type) { nodes.Add(x => x.WriteStartObject(type)); }
            public override void WriteGetObject() { nodes.Add(x => x.WriteGetObject()); }
            public override void WriteEndObject() { nodes.Add(x => x.WriteEndObject()); }
            public override void WriteStartMember(XamlMember xamlMember) { nodes.Add(x => x.WriteStartMember(xamlMember)); }
            public override void WriteEndMember() { nodes.Add(x => x.WriteEndMember()); }
            public override void WriteValue(object value) { nodes.Add(x => x.WriteValue(value)); }
            public override void WriteNamespace(NamespaceDeclaration namespaceDeclaration) { nodes.Add(x => x.WriteNamespace(namespaceDeclaration)); }

            internal void Replay(XamlWriter writer)
            {
                nodes.ForEach(x => x(writer));
            }
        }

        // <Activity>, whose content is the workflow's body.
        private sealed class BuilderRootType : XamlType
        {
            private readonly XamlMember implementation;

            internal BuilderRootType(XamlSchemaContext schemaContext) : base(typeof(Activity), schemaContext)
            {
                implementation = new XamlMember("Implementation", this, false);
            }

            protected override XamlMember LookupContentProperty()
            {
                return implementation;
            }
        }
    }
}
