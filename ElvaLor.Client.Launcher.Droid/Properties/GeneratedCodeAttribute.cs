namespace System.CodeDom.Compiler
{
    /// <summary>
    /// Stands in for the framework's attribute in this assembly only: two parts of the generated
    /// Resource class carry it, and the framework's own is allowed once per class.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    internal sealed class GeneratedCodeAttribute : Attribute
    {
        public GeneratedCodeAttribute(string tool, string version)
        {
        }
    }
}
