// Stand-in for the DSharp compiler's and the Ace build tool's attributes: markers only, read by
// nothing at run time on this machine.
namespace System
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class ScriptNameAttribute : Attribute
    {
        public ScriptNameAttribute()
        {
        }

        public ScriptNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public bool PreserveCase { get; set; }
        public bool PreserveName { get; set; }
    }
}

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class ScriptImportAttribute : Attribute
    {
    }
}

namespace Ace.CompilerServices
{
    /// <summary>Namespace of the Ace compiler services; the parts import it for the build tool.</summary>
    internal static class CompilerServicesNamespace
    {
    }
}

namespace Ace.Library.Build.CompilerServices.Attributes
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RegisterLibraryInitialiserAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public sealed class RegisterTypeAttribute : Attribute
    {
        public RegisterTypeAttribute(string key)
        {
            Key = key;
        }

        public string Key { get; }
    }
}

namespace Ace.Library.Build.CompilerServices.Attributes.Manifest
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ManifestSectionBuilderAttribute : Attribute
    {
        public ManifestSectionBuilderAttribute(string sectionName)
        {
            SectionName = sectionName;
        }

        public string SectionName { get; }
    }
}

namespace Ace.Library.Build.CompilerServices.Attributes.Actions
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class RegisterActionServiceAttribute : Attribute
    {
        public RegisterActionServiceAttribute(string name, string key)
        {
            Name = name;
            Key = key;
        }

        public string Name { get; }
        public string Key { get; }
    }
}
