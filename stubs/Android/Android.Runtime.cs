// Stand-in for Mono.Android's Android.Runtime.
using System;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public static class ResourceIdManager
    {
        // The ids in Resource.Designer.cs are final on the stand-in device.
        public static void UpdateIdValues()
        {
        }
    }
}
