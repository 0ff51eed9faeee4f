/*
 * Checks by reflection that ParamsAllValuesAttribute can be placed once on fields and properties.
 * Also runs Program.Main with console output and error captured, then compares what was printed
 * with the system name, fixed FPU values and a final result. The invariant culture is set before
 * Main runs so that the printed double uses a dot.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using BenchmarkDotNet.Attributes;
using Xunit;

public class ParamsAllValuesAttributeTests
{
    private class Marked
    {
        [ParamsAllValues] public int Field = 1;
        [ParamsAllValues] public int Property { get; set; }
    }

    [Fact]
    public void MarksFieldsAndPropertiesOnceEach()
    {
        // GetMembers returns only public members, so the auto-property's private backing field is
        // not counted next to Field.
        var marked = typeof(Marked).GetMembers().Where(m => m.IsDefined(typeof(ParamsAllValuesAttribute)));
        Assert.Equal(["Field", "Property"], marked.Select(m => m.Name).Order());
        var usage = typeof(ParamsAllValuesAttribute).GetCustomAttribute<AttributeUsageAttribute>()!;
        Assert.Equal(AttributeTargets.Field | AttributeTargets.Property, usage.ValidOn);
        Assert.False(usage.AllowMultiple);
    }
}

public class ProgramTests
{
    [Fact]
    public void MainPrintsSystemFpuAndResult()
    {
        TextWriter output = Console.Out, error = Console.Error;
        StringWriter printed = new(), errors = new();
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Console.SetOut(printed);
        Console.SetError(errors);
        // Input is redirected, so the closing Console.ReadKey throws.
        Assert.Throws<InvalidOperationException>(Program.Main);
        // The real writers are put back before the assertions below, so a failing check leaves the
        // console as it was.
        Console.SetOut(output);
        Console.SetError(error);
        string text = printed.ToString();
        // The first printed line must be the quoted PRETTY_NAME value from /etc/os-release.
        Assert.Contains($"PRETTY_NAME=\"{text.Split('\n')[0]}\"", File.ReadAllText("/etc/os-release"));
        Assert.Contains("FPU control word: 0000001F\nFPU rounding mode: 00000000\n", text);
        Assert.EndsWith("final result: 7.705323332120247\n", text);
        Assert.Equal("", errors.ToString());
    }
}
