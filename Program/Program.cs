using System;
using System.Runtime.InteropServices;
using System.Management;

public class Program
{
    public static ulong RAND_START = 9980881428851469302ul;
    public static double LOW = 5;
    public static double HIGH = 10;

    // _controlfp imports from msvcrt
    [DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl)]
    private static extern uint _controlfp(uint newcw, uint mask);
    
    public static double Double()
    {
        // The ulong-to-double conversion rounds to the nearest representable double, since a
        // double holds only 53 significant bits; G17 prints enough digits to show that rounded
        // value exactly.
        double val = RAND_START;
        
        Console.WriteLine($"val: {val:G17}");
        // ulong.MaxValue also rounds, to 2^64, so the quotient is always below 1 for any
        // seed short of ulong.MaxValue; a seed that rounds up to 2^64 gives exactly 1.
        return val / ulong.MaxValue;
    }
    
    public static double Double(double low, double high)
    {
        double unboundedResult = Double();
        Console.WriteLine($"unbounded: {unboundedResult:G17}");
        
        double range = high - low;
        Console.WriteLine($"range: {range:G17}");
        
        // With LOW 5 and HIGH 10, range is 5, so a fraction of 0.5 maps to 7.5.
        return unboundedResult * range + low;
    }
    
    public static void Main()
    {
        // Print system debug information
        Console.WriteLine(QueryHardwareInfo("Win32_OperatingSystem", "Caption"));
        Console.WriteLine(RuntimeInformation.OSDescription);
        Console.WriteLine(RuntimeInformation.FrameworkDescription);
        Console.WriteLine(RuntimeInformation.ProcessArchitecture);
        
        // Check FPU control word - showing current state
        // Query current FPU control word without changing it (mask=0)
        uint currentControl = _controlfp(0, 0);
        Console.WriteLine($"FPU control word: {currentControl:X8}");
        // Bits 8 and 9 (mask 0x300) hold the rounding-control field of the control word.
        Console.WriteLine($"FPU rounding mode: {currentControl & 0x300:X8}");
        
        double result = Double(LOW, HIGH);
        Console.WriteLine($"final result: {result}");
        
        Console.ReadKey();
    }
    
    static object? QueryHardwareInfo(string wmiClass, string property)
    {
        try
        {
            using var searcher = new ManagementObjectSearcher($"select {property} from {wmiClass}");
            using var results = searcher.Get();
            foreach (var result in results)
            {
                foreach (var prop in result.Properties)
                {
                    // Returns the first property of the first result only; no results gives null.
                    return prop.Value;
                }
            }
            return null;
        }
        catch (Exception ex)
        {
            Console.Error.WriteLine(ex);
            return null;
        }
    }
}
