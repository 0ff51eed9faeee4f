/*
 * Declares a data-free marker attribute that can be applied only to fields and properties.
 */
using System;

namespace BenchmarkDotNet.Attributes
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class ParamsAllValuesAttribute : Attribute
    {
        public ParamsAllValuesAttribute() { }
    }
}
