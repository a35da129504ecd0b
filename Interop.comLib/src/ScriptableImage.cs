/*
 * The image's COM interface; through CoClass, new ScriptableImage() creates a
 * ScriptableImageClass.
 */
namespace comLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("F3875995-5865-4C5E-ADB6-91CE2B96BAB0")]
    [CoClass(typeof(ScriptableImageClass))]
    public interface ScriptableImage : IScriptableImage {
    }
}
