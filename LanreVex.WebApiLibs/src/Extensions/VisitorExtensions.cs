/*
 * Flattens a LINQ expression tree into a string made only of JSON-serialised values.
 * CreateFromExpression picks a visitor for each node, and every visitor's Visit recurses through
 * the factory into its child nodes and concatenates what they return. Text comes only from
 * ConstantVisitor and the static branch of MemberVisitor; parameters, operators, member names and
 * unhandled nodes contribute nothing. For x => x.Age > 18 && x.Name == "Bob" the result is
 * 18"Bob".
 */
namespace LanreVex.WebApiLibs.Extensions;
using Newtonsoft.Json;
using System;
using System.Linq.Expressions;

/// <summary>
/// Base of all visitors; it keeps the node only to report NodeType, while each subclass keeps its
/// own typed copy for traversal.
/// </summary>
public abstract class VisitorExtensions
{
    private readonly Expression node;
    public abstract string Visit();
    protected VisitorExtensions(Expression node)
    {
        this.node = node;
    }

    public ExpressionType NodeType => this.node.NodeType;

    public static VisitorExtensions CreateFromExpression(Expression node)
    {
        // Binary
        if (node is BinaryExpression) { return new BinaryVisitor((BinaryExpression)node); }
        // Unary
        if (node is UnaryExpression) { return new UnaryVisitor((UnaryExpression)node); }

        // Binary and unary nodes are matched by class first because each class covers many node
        // types, such as Add, Equal, Convert and Quote. The switch handles the remaining kinds by
        // NodeType, and its casts rely on each of those NodeTypes implying that class.
        switch (node.NodeType)
        {
            case ExpressionType.Constant: return new ConstantVisitor((ConstantExpression)node);
            case ExpressionType.Lambda: return new LambdaVisitor((LambdaExpression)node);
            case ExpressionType.Parameter: return new ParameterVisitor((ParameterExpression)node);
            case ExpressionType.Call: return new MethodCallVisitor((MethodCallExpression)node);
            case ExpressionType.MemberAccess:
                return new MemberVisitor((MemberExpression)node);
            case ExpressionType.Conditional:
                return new ConditionalVisitor((ConditionalExpression)node);
        }

        // Unhandled node types add nothing to the string.
        Console.Error.WriteLine($"Node not processed yet: {node.NodeType}");
        // Returning a visitor rather than throwing lets the caller's concatenation carry on past
        // this node.
        return new UnhandledVisitor(node);
    }
}
public class UnhandledVisitor : VisitorExtensions
{
    public UnhandledVisitor(Expression node) : base(node)
    {
    }

    public override string Visit()
    {
        return string.Empty;
    }
}
public class LambdaVisitor : VisitorExtensions
{
    private readonly LambdaExpression node;
    public LambdaVisitor(LambdaExpression node) : base(node)
    {
        this.node = node;
    }

    /// <summary>
    /// Parameters are visited first, but ParameterVisitor returns empty text, so only the body adds
    /// output; a quoted lambda passed to a method reaches here through UnaryVisitor.
    /// </summary>
    public override string Visit()
    {
        string returnVal = string.Empty;

        foreach (var p in node.Parameters)
        {
            var val = VisitorExtensions.CreateFromExpression(p);
            returnVal += val.Visit();
        }

        var body = VisitorExtensions.CreateFromExpression(node.Body);
        returnVal += body.Visit();

        return returnVal;
    }
}
public class BinaryVisitor : VisitorExtensions
{
    private readonly BinaryExpression node;
    public BinaryVisitor(BinaryExpression node) : base(node)
    {
        this.node = node;
    }

    public override string Visit()
    {
        string returnVal = string.Empty;
        // Left operand text comes before right; the operator and any Conversion lambda are not
        // represented.
        if (node.Left != null)
        {
            var left = VisitorExtensions.CreateFromExpression(node.Left);
            returnVal += left.Visit();
        }

        if (node.Right != null)
        {
            var right = VisitorExtensions.CreateFromExpression(node.Right);
            returnVal += right.Visit();
        }

        return returnVal;
    }
}
public class ParameterVisitor : VisitorExtensions
{
    private readonly ParameterExpression node;
    public ParameterVisitor(ParameterExpression node) : base(node)
    {
        this.node = node;
    }

    public override string Visit()
    {
        // In the case of a parameter, we are not interested in the content
        return string.Empty;
    }
}
public class ConstantVisitor : VisitorExtensions
{
    private readonly ConstantExpression node;
    public ConstantVisitor(ConstantExpression node) : base(node)
    {
        this.node = node;
    }

    public override string Visit()
    {
        // Uses Json.NET formatting, so strings come out quoted, numbers bare and null as null.
        return JsonConvert.SerializeObject(node.Value);
    }
}
public class MethodCallVisitor : VisitorExtensions
{
    private readonly MethodCallExpression node;
    public MethodCallVisitor(MethodCallExpression node) : base(node)
    {
        this.node = node;
    }

    public override string Visit()
    {
        string returnVal = string.Empty;

        // Only the arguments are visited; the instance the method is called on and the method name
        // add nothing.
        foreach (var z in node.Arguments)
        {
            var val = VisitorExtensions.CreateFromExpression(z);
            returnVal += val.Visit();
        }

        return returnVal;
    }
}
public class MemberVisitor : VisitorExtensions
{
    private readonly MemberExpression node;
    public MemberVisitor(MemberExpression node) : base(node)
    {
        this.node = node;
    }

    public override string Visit()
    {
        // A static member has no target expression, so its current value is serialised instead.
        if (node.Expression == null)
        {
            // Wraps the member access in a parameterless lambda, then compiles and invokes it on
            // every visit to read the current value.
            return JsonConvert.SerializeObject(Expression.Lambda(node).Compile().DynamicInvoke());
        }

        // For an instance member the owner expression is visited instead, so a member of a
        // parameter yields nothing and a member of a constant yields that whole serialised
        // constant.
        var expr = VisitorExtensions.CreateFromExpression(node.Expression);
        return expr.Visit();
    }
}

public class ConditionalVisitor : VisitorExtensions
{
    private readonly ConditionalExpression node;
    public ConditionalVisitor(ConditionalExpression node) : base(node)
    {
        this.node = node;
    }

    public override string Visit()
    {
        string returnVal = string.Empty;


        // IfFalse is emitted before IfTrue, and the Test expression is never visited.
        if (node.IfFalse != null)
        {
            var ex = VisitorExtensions.CreateFromExpression(node.IfFalse);
            returnVal += ex.Visit();
        }
        if (node.IfTrue != null)
        {
            var ex = VisitorExtensions.CreateFromExpression(node.IfTrue);
            returnVal += ex.Visit();
        }

        return returnVal;
    }
}

public class UnaryVisitor : VisitorExtensions
{
    private readonly UnaryExpression node;
    public UnaryVisitor(UnaryExpression node) : base(node)
    {
        this.node = node;
    }

    public override string Visit()
    {
        // Casts, negations and quotes pass straight through to their operand.
        var operand = VisitorExtensions.CreateFromExpression(node.Operand);
        return operand.Visit();
    }
}
