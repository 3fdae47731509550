// Stand-in for the engine's post-processing stack, which is not here: the two members its files use.
using System;

namespace UnityEngine.PostProcessing;

public static class GraphicsUtils
{
    public static void Destroy(Object obj) => Object.Destroy(obj);
}

public class GetSetAttribute : Attribute
{
    public GetSetAttribute(string name)
    {
    }
}
