namespace comLib
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The _IScriptableControlEvents_onErrorEventHandler delegate
    /// </summary>
    [TypeIdentifier("b40c9834-2a16-49d8-977a-c34cfebcbc60", "comLib._IScriptableControlEvents_onErrorEventHandler")]
    public delegate void _IScriptableControlEvents_onErrorEventHandler([MarshalAs(UnmanagedType.Struct)] ref object pErrorCode);

    /// <summary>
    /// The _IScriptableControlEvents_onErrorMessageEventHandler delegate
    /// </summary>
    [TypeIdentifier("b40c9834-2a16-49d8-977a-c34cfebcbc60", "comLib._IScriptableControlEvents_onErrorMessageEventHandler")]
    public delegate void _IScriptableControlEvents_onErrorMessageEventHandler([MarshalAs(UnmanagedType.Struct)] ref object pErrorCode);
}
