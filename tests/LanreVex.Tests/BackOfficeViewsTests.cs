using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using Xunit;

public class BackOfficeViewsTests
{
    static readonly string Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../.."));
    static readonly string App = Path.Combine(Root, "LanreVex.BackOffice/src");

    // tests/ViewCompiler under Mono: the views compiled as the application's Razor host does.
    [Fact]
    public void EveryView_CompilesUnderMonosRazorHost()
    {
        var configuration = new DirectoryInfo(AppContext.BaseDirectory).Parent.Name;
        var compiler = Path.Combine(Root, $"tests/ViewCompiler/bin/ViewCompiler/{configuration}/net48/ViewCompiler.exe");
        using var process = Process.Start(new ProcessStartInfo("mono", $"\"{compiler}\" \"{App}\"") { RedirectStandardOutput = true, RedirectStandardError = true });
        var output = process.StandardOutput.ReadToEndAsync();
        var errors = process.StandardError.ReadToEnd();
        process.WaitForExit();

        Assert.True(process.ExitCode == 0, output.Result + errors);
    }

    // The view of each View/PartialView call of a controller action, as MVC looks it up: the name
    // passed (a constant), else the action's; a path from the root, else Views/<Controller>/ or
    // Views/Shared/. A call in an action of a base controller counts for every controller that
    // derives from it. The calls are bound by Roslyn against the built back office and Mono's
    // reference assemblies, so View(string name) and View(object model) are told apart.
    [Fact]
    public void EveryViewThatAControllerReturns_Exists()
    {
        var trees = Directory.GetFiles(Path.Combine(App, "Controllers"), "*.cs", SearchOption.AllDirectories)
            .Select(f => CSharpSyntaxTree.ParseText(File.ReadAllText(f), new CSharpParseOptions(preprocessorSymbols: new[] { "DEBUG", "TRACE" }), f));
        var bin = Directory.GetFiles(Path.Combine(App, "bin"), "*.dll");
        var references = bin.Concat(Directory.GetFiles("/usr/lib/mono/4.8-api", "*.dll").Concat(Directory.GetFiles("/usr/lib/mono/4.8-api/Facades", "*.dll"))
            .Where(f => !bin.Any(b => Path.GetFileName(b) == Path.GetFileName(f)))).Select(f => MetadataReference.CreateFromFile(f));
        var compilation = CSharpCompilation.Create("Controllers", trees, references, new CSharpCompilationOptions(OutputKind.DynamicallyLinkedLibrary));
        var controllers = compilation.SyntaxTrees.SelectMany(t => t.GetRoot().DescendantNodes().OfType<ClassDeclarationSyntax>()
            .Select(c => compilation.GetSemanticModel(t).GetDeclaredSymbol(c))).Where(c => !c.IsAbstract && c.Name.EndsWith("Controller")).Distinct(SymbolEqualityComparer.Default).Cast<INamedTypeSymbol>().ToList();

        var missing = new SortedSet<string>();
        var calls = 0;
        foreach (var tree in compilation.SyntaxTrees)
        {
            var model = compilation.GetSemanticModel(tree);
            foreach (var call in tree.GetRoot().DescendantNodes().OfType<InvocationExpressionSyntax>())
            {
                if (model.GetSymbolInfo(call).Symbol is not IMethodSymbol { Name: "View" or "PartialView" } view || view.ContainingType.ToString() != "System.Web.Mvc.Controller")
                    continue;
                calls++;
                var action = model.GetDeclaredSymbol(call.Ancestors().OfType<MethodDeclarationSyntax>().First());
                var nameArgument = view.Parameters.FirstOrDefault()?.Name == "viewName" ? call.ArgumentList.Arguments[0].Expression : null;
                var name = nameArgument == null ? (string)action.GetAttributes().FirstOrDefault(a => a.AttributeClass.Name == "ActionNameAttribute")?.ConstructorArguments[0].Value ?? action.Name
                    : model.GetConstantValue(nameArgument).Value as string;
                if (name == null || nameArgument == null && action.DeclaredAccessibility != Accessibility.Public)
                    continue; // a name computed at run time, or a helper's call whose action is its caller's
                foreach (var controller in controllers.Where(c => Derives(c, action.ContainingType)))
                {
                    var folder = controller.Name.Substring(0, controller.Name.Length - "Controller".Length);
                    var found = name.StartsWith("~/") ? File.Exists(Path.Combine(App, name.Substring(2)))
                        : File.Exists(Path.Combine(App, "Views", folder, name + ".cshtml")) || File.Exists(Path.Combine(App, "Views/Shared", name + ".cshtml"));
                    if (!found)
                        missing.Add($"{controller.Name}.{action.Name}: {name}");
                }
            }
        }

        Assert.True(calls > 250, calls + " calls found");
        Assert.True(missing.Count == 0, missing.Count + " views missing:\n" + string.Join("\n", missing));
    }

    static bool Derives(INamedTypeSymbol type, INamedTypeSymbol baseType)
    {
        for (; type != null; type = type.BaseType)
            if (SymbolEqualityComparer.Default.Equals(type, baseType))
                return true;
        return false;
    }
}
