namespace ZENTANIX
{
    /// <summary>
    /// Editor of the radio's basic information.
    /// </summary>
    public class WfmBasInfo : WfmBase
    {
    }

    /// <summary>
    /// Editor of the radio's basic settings.
    /// </summary>
    public class WfmBaseSet : WfmBase
    {
    }

    /// <summary>
    /// Editor of the radio's alert tones.
    /// </summary>
    public class WfmToneSet : WfmBase
    {
    }

    /// <summary>
    /// Editor of the radio's menu settings.
    /// </summary>
    public class WfmMenuSet : WfmBase
    {
    }

    /// <summary>
    /// Editor of the radio's side keys.
    /// </summary>
    public class WfmBtnSet : WfmBase
    {
    }

    /// <summary>
    /// Editor of the radio's DTMF system.
    /// </summary>
    public class WfmDtmfSys : WfmBase
    {
    }

    /// <summary>
    /// Editor of the radio's DTMF code sequences.
    /// </summary>
    public class WfmDTMFCodeSeq : WfmBase
    {
    }

    /// <summary>
    /// Editor of the radio's remote control codes.
    /// </summary>
    public class WfmRemoteCtrl : WfmBase
    {
    }

    /// <summary>
    /// Editor of the radio's DMR settings.
    /// </summary>
    public class WfmDMRSet : WfmBase
    {
    }

    /// <summary>
    /// Editor of the radio's DMR messages.
    /// </summary>
    public class WfmDmrMsg : WfmBase
    {
    }

    /// <summary>
    /// Editor of the radio's DMR encryption keys.
    /// </summary>
    public class WfmDmrEncrypt : WfmBase
    {
    }

    /// <summary>
    /// Editor of the radio's channel encryption.
    /// </summary>
    public class WfmChannelEncrypt : WfmBase
    {
    }

    /// <summary>
    /// Editor of the radio's GPS settings.
    /// </summary>
    public class WfmGPSSystem : WfmBase
    {
    }
}
