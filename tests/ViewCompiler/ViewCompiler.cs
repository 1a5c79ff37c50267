using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Web.Configuration;
using System.Web.Razor;
using System.Web.WebPages.Razor;
using System.Web.WebPages.Razor.Configuration;
using System.Xml.Linq;
using Microsoft.CSharp;

/// <summary>
/// Compiles every view of an application folder as ASP.NET's Razor build provider does under Mono:
/// the host that Views/web.config names (with its page base type and namespaces) generates the code,
/// and the CodeDom C# compiler compiles it against the assemblies of bin/ and those of the root
/// web.config. Prints each error with the view's path and line; exits 1 on any error.
/// </summary>
public static class ViewCompiler
{
    public static int Main(string[] args)
    {
        if (args.Length != 1)
        {
            Console.Error.WriteLine("usage: mono ViewCompiler.exe <application folder>");
            return 2;
        }
        var app = Path.GetFullPath(args[0]).TrimEnd('/');
        var bin = Path.Combine(app, "bin");
        AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
        {
            var file = Path.Combine(bin, new AssemblyName(e.Name).Name + ".dll");
            return File.Exists(file) ? Assembly.LoadFrom(file) : null;
        };
        var razor = (RazorWebSectionGroup)ConfigurationManager.OpenMappedExeConfiguration(
            new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(app, "Views/web.config") },
            ConfigurationUserLevel.None).GetSectionGroup(RazorWebSectionGroup.GroupName);
        // As WebRazorHostFactory.CreateHostFromConfig, whose type lookup needs a hosted BuildManager.
        var factory = (WebRazorHostFactory)Activator.CreateInstance(Type.GetType(razor.Host.FactoryType, true));
        var provider = new CSharpCodeProvider(new Dictionary<string, string> { ["CompilerVersion"] = "v4.0" });
        var output = Path.Combine(Path.GetTempPath(), "views-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(output);
        var errors = new List<string>();
        var views = Directory.GetFiles(Path.Combine(app, "Views"), "*.cshtml", SearchOption.AllDirectories)
            .Select(v => v.Substring(app.Length + 1)).OrderBy(v => v, StringComparer.Ordinal).ToArray();
        try
        {
            // Each view's code goes to a file of its own (<index>.cs), as Mono's AssemblyBuilder does.
            var files = new List<string>();
            for (var i = 0; i < views.Length; i++)
            {
                var host = factory.CreateHost("~/" + views[i], Path.Combine(app, views[i]));
                host.DefaultPageBaseClass = razor.Pages.PageBaseType;
                foreach (NamespaceInfo import in razor.Pages.Namespaces)
                    host.NamespaceImports.Add(import.Namespace);
                GeneratorResults result;
                using (var reader = new StreamReader(host.PhysicalPath))
                    result = new RazorTemplateEngine(host).GenerateCode(reader, host.DefaultClassName, host.DefaultNamespace, host.PhysicalPath);
                errors.AddRange(result.ParserErrors.Select(e => $"{views[i]}({e.Location.LineIndex + 1},{e.Location.CharacterIndex + 1}): error: {e.Message}"));
                // The build provider stops at a parser error; the C# compiler would stop at its code.
                if (!result.Success)
                    continue;
                files.Add(Path.Combine(output, i + ".cs"));
                using (var writer = new StreamWriter(files.Last()))
                    provider.GenerateCodeFromCompileUnit(result.GeneratedCode, writer, new CodeGeneratorOptions());
            }

            // The assemblies of <compilation> in Mono's root web.config and the application's, then bin/.
            var rootWebConfig = Path.Combine(Path.GetDirectoryName(RuntimeEnvironment.SystemConfigurationFile), "web.config");
            var references = new[] { rootWebConfig, Path.Combine(app, "Web.config") }
                .SelectMany(c => XDocument.Load(c).Descendants("compilation").Elements("assemblies").Elements("add"))
                .Select(a => (string)a.Attribute("assembly")).Where(a => a != "*")
                .Select(a => Assembly.Load(a).Location)
                .Concat(Directory.GetFiles(bin, "*.dll")).ToArray();
            var parameters = new CompilerParameters(references, Path.Combine(output, "views.dll"))
            {
                WarningLevel = 4,
                CompilerOptions = "/nowarn:0169",
                TempFiles = new TempFileCollection(output),
            };
            var compiled = provider.CompileAssemblyFromFile(parameters, files.ToArray());
            // An error in the view's text has its line there; one in code Razor wrote has it in <index>.cs.
            foreach (CompilerError e in compiled.Errors)
            {
                if (e.IsWarning)
                    continue;
                var generated = Regex.Match(e.FileName ?? "", @"/(\d+)\.cs$");
                var where = generated.Success ? $"{views[int.Parse(generated.Groups[1].Value)]}(generated code, line {e.Line})"
                    : e.FileName != null && e.FileName.StartsWith(app + "/") ? $"{e.FileName.Substring(app.Length + 1)}({e.Line},{e.Column})" : e.FileName;
                errors.Add($"{where}: error {e.ErrorNumber}: {e.ErrorText}");
            }
        }
        finally
        {
            Directory.Delete(output, true);
        }
        errors.ForEach(Console.WriteLine);
        Console.WriteLine($"{views.Length} views, {errors.Count} errors");
        return errors.Count == 0 ? 0 : 1;
    }
}
