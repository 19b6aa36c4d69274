namespace System.Windows.Forms.Components
{
    /// <summary>
    /// How the program's message windows appear.
    /// </summary>
    public enum AnimateMsgStyle
    {
        None,
        Flash
    }

    public static class MsgUtil
    {
        public static AnimateMsgStyle MsgStyle { get; set; }
    }
}
