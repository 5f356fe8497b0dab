// Stand-in for the Windows Phone 8 SDK's markup compiler. For each .xaml with an x:Class it writes the
// partial class's field for each x:Name, typed by its element, and InitializeComponent(), which calls
// Application.LoadComponent. Elements resolve as the stand-in's loader resolves them: the default namespace
// under System.Windows, and a clr-namespace under its own name.
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.CodeAnalysis;

namespace XamlCompiler
{
    [Generator]
    public class XamlCompiler : IIncrementalGenerator
    {
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        public void Initialize(IncrementalGeneratorInitializationContext context)
        {
            var views = context.AdditionalTextsProvider.Where(file => file.Path.EndsWith(".xaml"))
                .Combine(context.AnalyzerConfigOptionsProvider.Combine(context.CompilationProvider));
            context.RegisterSourceOutput(views, (output, view) =>
            {
                XElement root = XElement.Parse(view.Left.GetText().ToString());
                string className = (string)root.Attribute(X + "Class");
                if (className == null)
                    return;
                view.Right.Left.GlobalOptions.TryGetValue("build_property.projectdir", out string projectDir);
                Compilation compilation = view.Right.Right;
                string path = view.Left.Path.Substring(projectDir.Length).Replace('\\', '/');
                int dot = className.LastIndexOf('.');

                var code = new StringBuilder();
                code.AppendLine("namespace " + className.Substring(0, dot) + " {");
                code.AppendLine("    partial class " + className.Substring(dot + 1) + " {");
                foreach (XElement element in root.Descendants().Where(e => e.Attribute(X + "Name") != null))
                    code.AppendLine("        internal global::" + TypeOf(compilation, element.Name) + " " + (string)element.Attribute(X + "Name") + ";");
                code.AppendLine("        private bool _contentLoaded;");
                code.AppendLine("        public void InitializeComponent() {");
                code.AppendLine("            if (_contentLoaded) return;");
                code.AppendLine("            _contentLoaded = true;");
                // Unlike the SDK's generated InitializeComponent, which after LoadComponent sets
                // each named field through FindName, this one calls only LoadComponent.
                code.AppendLine("            global::System.Windows.Application.LoadComponent(this, new global::System.Uri(\"/" + compilation.AssemblyName + ";component/" + path + "\", global::System.UriKind.Relative));");
                code.AppendLine("        }");
                code.AppendLine("    }");
                code.AppendLine("}");
                output.AddSource(Path.GetFileName(path) + ".g.cs", code.ToString());
            });
        }

        private static string TypeOf(Compilation compilation, XName name)
        {
            string ns = name.NamespaceName.StartsWith("clr-namespace:") ? name.NamespaceName.Substring("clr-namespace:".Length).Split(';')[0] : "System.Windows";
            INamespaceSymbol space = ns.Split('.').Aggregate(compilation.GlobalNamespace, (parent, part) => parent?.GetNamespaceMembers().FirstOrDefault(n => n.Name == part));
            // An element whose type is not found here gets a field typed object, where the SDK's
            // markup compiler stops with an error.
            return Find(space, name.LocalName)?.ToDisplayString() ?? "object";
        }

        private static INamedTypeSymbol Find(INamespaceSymbol space, string name)
        {
            return space == null ? null : space.GetTypeMembers(name).FirstOrDefault(t => t.DeclaredAccessibility == Accessibility.Public)
                ?? space.GetNamespaceMembers().Select(n => Find(n, name)).FirstOrDefault(t => t != null);
        }
    }
}
