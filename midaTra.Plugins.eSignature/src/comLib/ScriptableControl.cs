// The signing control's interop type, embedded in this assembly like the delegates in
// _IScriptableControlEvents_EventHandlers.cs, with only the members the plugin uses. No file
// gives the control's interface identifier or its dispatch ids, and no signing control can be
// reached here, so neither can be checked: the Guid below is unverified, and calls go through
// IDispatch by member name.
namespace comLib
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The ScriptableControl interface of the signing control
    /// </summary>
    [ComImport]
    [Guid("5D1F6B2E-3A47-4C8B-9E21-7F0A4C6D8B13")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeIdentifier("b40c9834-2a16-49d8-977a-c34cfebcbc60", "comLib.ScriptableControl")]
    public interface ScriptableControl
    {
        object version { get; }

        object certificateCount { get; }

        object setSetting(ref object settingKey, ref object settingValue);

        object getModelList();

        object setModel(ref object modelId);

        object getCertificates(ref object password);

        object setCertificateIndex(ref object certificateIndex, ref object password);

        object getCertificateIndex();

        object sign(ref object url, ref object urlParams, ref object password);

        void clearSettings();

        object get_showOnlyConnected();

        void set_showOnlyConnected(ref object value);

        event _IScriptableControlEvents_onErrorEventHandler onError;

        event _IScriptableControlEvents_onErrorMessageEventHandler onErrorMessage;
    }
}
