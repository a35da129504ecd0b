/*
 * The control's COM interface, joining its methods and events; CoClass makes new
 * ScriptableControl() create a ScriptableControlClass.
 */
namespace comLib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    [ComImport()]
    [Guid("A129934E-EB94-402F-9389-7E8E0324D77D")]
    [CoClass(typeof(ScriptableControlClass))]
    public interface ScriptableControl : IScriptableControl, _IScriptableControlEvents_Event {
    }
}
